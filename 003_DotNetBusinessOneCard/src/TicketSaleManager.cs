/*
 * Manages ticket sale rows with the same inherited BaseManager pattern: constructors choose the
 * table and connection, Add and Update go through AddEntity and UpdateEntity, and SetEntity
 * supplies the column values both share. AddEntity reads the Identity and ReturnId state, which
 * Add can set, to pick how the Id column is filled and whether an id string is returned. Reads
 * filter one table by Id or Code and build a TicketSaleEntity from the result. The GetUpdateLog
 * overloads compare stored values with new ones through BuildUpdateLog to produce a change log.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	public class TicketSaleManager : BaseManager, IBaseManager
	{
		#region 构造函数

		/// <summary>
		/// Sets the table name and "Id" key but leaves Identity at whatever the base manager holds,
		/// so AddEntity's branch depends on that inherited value unless Add sets it.
		/// </summary>
		public TicketSaleManager()
        {
			CurrentTableName = TicketSaleEntity.TableName;
			PrimaryKey = "Id";
        }

		/// <summary>
		/// Sets only the table name. PrimaryKey and Identity keep the base manager's values, unlike
		/// the parameterless form.
		/// </summary>
		public TicketSaleManager( string tableName)
        {
			CurrentTableName = tableName;
        }

        public TicketSaleManager( IDbHelper dbHelper):this()
        {
            DbHelper = dbHelper;
        }

        public TicketSaleManager( BaseUserInfo userInfo):this()
        {
            UserInfo = userInfo;
        }

        public TicketSaleManager( IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the parameterless constructor, so the custom table name set last replaces
        /// the entity default.
        /// </summary>
        public TicketSaleManager( IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper,userInfo)
        {
        	CurrentTableName = tableName;
        }

        public TicketSaleManager( IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper,userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

		#region 添加
		/// <summary>
		///  创建对象实体
		/// </summary>
		/// <param name="ticketSaleEntity"></param>
        public String Add(TicketSaleEntity ticketSaleEntity)
        {
            return AddEntity(ticketSaleEntity);
        }

        /// <summary>
        ///  创建对象实体
        /// </summary>
        /// <param name="ticketSaleEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public String Add(TicketSaleEntity ticketSaleEntity,bool identity,bool returnId)
        {
            // These flags stay on the instance and govern every later AddEntity call on this
            // manager.
            Identity = identity;
            ReturnId = returnId;

            return AddEntity(ticketSaleEntity);
        }
		#endregion

		#region 修改
		/// <summary>
		///  修改对象实体
		/// </summary>
		/// <param name="ticketSaleEntity"></param>
        public int Update(TicketSaleEntity ticketSaleEntity)
        {
            return UpdateEntity(ticketSaleEntity);
        }

		#endregion
		#region 获取对象实体

		/// <summary>
		/// 根据条件获得对象实体
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
        public TicketSaleEntity GetEntity(string id)
        {
            // Non-numeric or null text makes int.Parse throw before the query.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
		/// 根据条件获得对象实体
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
        public TicketSaleEntity GetEntity(int id)
        {
            // One filtered DataTable feeds the entity constructor. The DataTable lookup keys on
            // the Id column, not on the PrimaryKey property.
            TicketSaleEntity ticketSaleEntity = new TicketSaleEntity(
                GetDataTable(new KeyValuePair<string, object>(TicketSaleEntity.FieldId, id))
            );
            return ticketSaleEntity;
        }


        /// <summary>
        /// 根据条件获得对象实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public TicketSaleEntity GetEntityByCode(string code)
        {
            TicketSaleEntity ticketSaleEntity = new TicketSaleEntity(
                GetDataTable(new KeyValuePair<string, object>(TicketSaleEntity.FieldCode, code))
            );
            return ticketSaleEntity;
        }
		#endregion

		#region 数据操作

		/// <summary>
		/// 创建ticketSaleEntity对象实体
        /// 将传入的参数插入到数据库中
		/// </summary>
		/// <param name="ticketSaleEntity"></param>
		/// <returns></returns>
        public String AddEntity(TicketSaleEntity ticketSaleEntity)
        {
            // Left empty unless one of the identity branches assigns it, so the method can return
            // an empty string.
            string id = string.Empty;
            // Fills a null or zero SortCode before the INSERT, changing the caller's entity as
            // well.
            if (ticketSaleEntity.SortCode == null || ticketSaleEntity.SortCode == 0)
            {
                ticketSaleEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }           

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketSaleEntity.FieldId);

            if (!Identity)
            {
                sqlBuilder.SetValue(TicketSaleEntity.FieldId, ticketSaleEntity.Id);
            }
            else
            {
                // Oracle and SQL Server without ReturnId compute the key inside the INSERT. For
                // example, table "Ts_Sale" becomes "SEQ_TS_SALE.NEXTVAL " on Oracle.
                if(!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketSaleEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                       sqlBuilder.SetFormula(TicketSaleEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Other databases with Identity skip setting Id entirely and leave the key to
                    // the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if(ticketSaleEntity.Id==null)
                        {
                            // id is always empty here, so a null Id always draws a new value from
                            // BaseSequenceManager.
                            if(String.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper,Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }                           
                            // Writing the parsed key back lets the caller read the new Id from the
                            // entity after the call.
                            ticketSaleEntity.Id = int.Parse(id);
                        }
                        
                        sqlBuilder.SetValue(TicketSaleEntity.FieldId, ticketSaleEntity.Id);
                    }
                }
            }

            SetEntity(sqlBuilder, ticketSaleEntity);
            // The creator columns are written only when UserInfo is present, while CreateOn is
            // stamped either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleEntity.FieldCreateOn);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleEntity.FieldModifiedOn);			
			
            // On SQL Server or MySQL with Identity, the string form of EndInsert's result is
            // returned. Otherwise the result is discarded and id keeps any sequence value or stays
            // empty.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

		/// <summary>
		/// 修改ticketSaleEntity对象实体
        /// 更新数据库中的ticketSaleEntity对象实体
		/// </summary>
		/// <param name="ticketSaleEntity">修改后的对象实体</param>
        public int UpdateEntity(TicketSaleEntity ticketSaleEntity)
        {
            // Updates every SetEntity column plus the modifier audit columns and leaves the
            // creation columns unchanged.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, ticketSaleEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleEntity.FieldModifiedOn);
			
			// The row to change is matched only by the entity's Id, so a null or stale Id affects
			// no intended row.
			sqlBuilder.SetWhere(TicketSaleEntity.FieldId, ticketSaleEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Supplies the business columns for both insert and update. Id and the audit columns are
        /// handled by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketSaleEntity ticketSaleEntity)
        {            
		    sqlBuilder.SetValue(TicketSaleEntity.FieldName,ticketSaleEntity.Name);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldCode,ticketSaleEntity.Code);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldOperatorID,ticketSaleEntity.OperatorID);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldSaleType,ticketSaleEntity.SaleType);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldTerminalNum,ticketSaleEntity.TerminalNum);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldKind_no,ticketSaleEntity.Kind_no);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldCardNO,ticketSaleEntity.CardNO);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldEnabled,ticketSaleEntity.Enabled);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldDeletionStateCode,ticketSaleEntity.DeletionStateCode);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldSortCode,ticketSaleEntity.SortCode);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldDescription,ticketSaleEntity.Description);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldPrice,ticketSaleEntity.Price);
		    sqlBuilder.SetValue(TicketSaleEntity.FieldPrice2,ticketSaleEntity.Price2);
        }			
		
		#endregion
		/// <summary>
        ///  删除数据表中的一行数据
        /// </summary>
        public int Delete(int id)
        {
            // Removes the row whose Id matches and returns the base Delete result.
            return Delete(new KeyValuePair<string, object>(TicketSaleEntity.FieldId, id));
        }	

        #region 日志管理方法
        /// <summary>
        /// 取得对象修改日志的Log
        /// </summary>
        /// <param name="newEntity">修改后的对象</param>
        /// <returns>修改日志</returns>

        public string GetUpdateLog(TicketSaleEntity newEntity)
        {
            // Reloads the stored row by id for comparison. A null Id becomes an empty string that
            // int.Parse rejects.
            TicketSaleEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            if(oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Walks every public property and appends BuildUpdateLog's output for each old
                    // and new pair.
                    PropertyInfo[] propertyInfos = typeof(TicketSaleEntity).GetProperties();
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        object propertyValueOld = propertyInfos[i].GetValue(oldEntity, null);
                        object propertyValueNew = propertyInfos[i].GetValue(newEntity, null);
                        updateLog.Append(BuildUpdateLog(propertyInfos[i].Name, newEntity.GetPropertyName(propertyInfos[i].Name), propertyValueOld, propertyValueNew));
                    }
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 取得对象修改日志的Log
        /// </summary>
        /// <param name="parameter">修改的属性值</param>
        /// <returns></returns>

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            TicketSaleEntity newEntity =new TicketSaleEntity();
            // The old value is read by key through the base GetProperty, and the empty entity only
            // provides the display name.
            object propertyValueOld = GetProperty(id, parameter.Key);
            object propertyValueNew = parameter.Value;
            return BuildUpdateLog (parameter.Key, newEntity.GetPropertyName( parameter.Key), propertyValueOld, propertyValueNew);
        }

        /// <summary>
        /// 取得对象修改日志的Log
        /// </summary>
        /// <param name="id">对象ID</param>
        /// <param name="parameters">修改的属性值列表</param>
        /// <returns></returns>

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            TicketSaleEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Keys must match public property names exactly, or GetProperty yields null and
                // GetValue throws NullReferenceException.
                object propertyValueOld = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object propertyValueNew = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), propertyValueOld, propertyValueNew));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
