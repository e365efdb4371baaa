/*
 * Reads and writes ticket sale discount rows through the inherited BaseManager plumbing, building
 * INSERT and UPDATE statements with SQLBuilder. Constructors fix the table name, the "Id" key
 * column and the Identity flag, and Add can reset Identity and ReturnId, which AddEntity then
 * reads to decide how the Id column gets its value and whether an id string comes back. AddEntity
 * and UpdateEntity both fill the business columns through SetEntity and then add creator or
 * modifier audit columns. The GetUpdateLog overloads load the stored row and pass old and new
 * property values to BuildUpdateLog, concatenating the results into one change log.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	public class TicketSaleDiscountManager : BaseManager, IBaseManager
	{
		#region 构造函数

		/// <summary>
		/// Takes the table name and the identity setting from the entity's static members. The
		/// other constructors chain here first, so these defaults are in place before DbHelper,
		/// UserInfo or a custom table name is applied.
		/// </summary>
		public TicketSaleDiscountManager()
        {
			CurrentTableName = TicketSaleDiscountEntity.TableName;
			PrimaryKey = "Id";
			Identity = TicketSaleDiscountEntity.keyIsIdentity;
        }

		/// <summary>
		/// Does not chain to the default constructor, so only the table name differs; the key
		/// column and Identity flag are set the same way as in the parameterless form.
		/// </summary>
		public TicketSaleDiscountManager( string tableName)
        {
			CurrentTableName = tableName;
	        PrimaryKey = "Id";
	        Identity = TicketSaleDiscountEntity.keyIsIdentity;
        }

        public TicketSaleDiscountManager( IDbHelper dbHelper):this()
        {
            DbHelper = dbHelper;
        }

        public TicketSaleDiscountManager( BaseUserInfo userInfo):this()
        {
            UserInfo = userInfo;
        }

        public TicketSaleDiscountManager( IDbHelper dbHelper, BaseUserInfo userInfo):this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Runs the chain down to the parameterless constructor first, then replaces the default
        /// table name, so the custom table wins.
        /// </summary>
        public TicketSaleDiscountManager( IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper,userInfo)
        {
        	CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table on the base manager for members that read dtOptionInfo; the
        /// table name stays the entity default.
        /// </summary>
        public TicketSaleDiscountManager( IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo):this(dbHelper,userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

		#region 添加
		/// <summary>
		///  创建对象实体
		/// </summary>
		/// <param name="ticketSaleDiscountEntity"></param>
        public String Add(TicketSaleDiscountEntity ticketSaleDiscountEntity)
        {
            return AddEntity(ticketSaleDiscountEntity);
        }

        /// <summary>
        ///  创建对象实体
        /// </summary>
        /// <param name="ticketSaleDiscountEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public String Add(TicketSaleDiscountEntity ticketSaleDiscountEntity,bool identity,bool returnId)
        {
            // Identity and ReturnId are instance state, so values set here also apply to later Add
            // calls on the same manager.
            Identity = identity;
            ReturnId = returnId;

            return AddEntity(ticketSaleDiscountEntity);
        }
		#endregion

		#region 修改
		/// <summary>
		///  修改对象实体
		/// </summary>
		/// <param name="ticketSaleDiscountEntity"></param>
        public int Update(TicketSaleDiscountEntity ticketSaleDiscountEntity)
        {
            return UpdateEntity(ticketSaleDiscountEntity);
        }

		#endregion
		#region 获取对象实体

		/// <summary>
		/// 根据条件获得对象实体
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
        public TicketSaleDiscountEntity GetEntity(string id)
        {
            // int.Parse throws FormatException on a non-numeric id and ArgumentNullException on
            // null, before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
		/// 根据条件获得对象实体
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
        public TicketSaleDiscountEntity GetEntity(int id)
        {
            // Filters the table on the Id column and hands the resulting DataTable to the entity
            // constructor to populate its fields.
            TicketSaleDiscountEntity ticketSaleDiscountEntity = new TicketSaleDiscountEntity(
                GetDataTable(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldId, id))
            );
            return ticketSaleDiscountEntity;
        }


        /// <summary>
        /// 根据条件获得对象实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public TicketSaleDiscountEntity GetEntityByCode(string code)
        {
            // Uses the same lookup as GetEntity but filters on the Code column instead of the key.
            TicketSaleDiscountEntity ticketSaleDiscountEntity = new TicketSaleDiscountEntity(
                GetDataTable(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldCode, code))
            );
            return ticketSaleDiscountEntity;
        }
		#endregion

		#region 数据操作

		/// <summary>
		/// 创建ticketSaleDiscountEntity对象实体
        /// 将传入的参数插入到数据库中
		/// </summary>
		/// <param name="ticketSaleDiscountEntity"></param>
		/// <returns></returns>
        public String AddEntity(TicketSaleDiscountEntity ticketSaleDiscountEntity)
        {
            // Stays empty unless an identity branch below assigns it, so callers can receive an
            // empty string even after a successful insert.
            string id = string.Empty;
            // A missing or zero SortCode is replaced before SetEntity copies it, so the inserted
            // row carries the generated value and the entity passed in is changed too.
            if (ticketSaleDiscountEntity.SortCode == null || ticketSaleDiscountEntity.SortCode == 0)
            {
                ticketSaleDiscountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }           

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketSaleDiscountEntity.FieldId);

            // Without Identity the caller's own Id is inserted as is.
            if (!Identity)
            {
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldId, ticketSaleDiscountEntity.Id);
            }
            else
            {
                // With Identity but no returned id on Oracle or SQL Server, the database assigns
                // the key inside the INSERT. For example, a table named "Ts_Discount" yields
                // "SEQ_TS_DISCOUNT.NEXTVAL " on Oracle and "NEXT VALUE FOR SEQ_TS_DISCOUNT" on SQL
                // Server.
                if(!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketSaleDiscountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                       sqlBuilder.SetFormula(TicketSaleDiscountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor SQL
                    // Server. For other databases this block is skipped and no Id value is set,
                    // which leaves the key to the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if(ticketSaleDiscountEntity.Id==null)
                        {
                            // id is still empty at this point, so a null Id always triggers a
                            // fetch from BaseSequenceManager.
                            if(String.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper,Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }                           
                            // The sequence string must parse as an integer. The parsed value is
                            // written back to the entity, so the caller can read the new key from
                            // it.
                            ticketSaleDiscountEntity.Id = int.Parse(id);
                        }
                        
                        sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldId, ticketSaleDiscountEntity.Id);
                    }
                }
            }

            // Business columns go in first. The audit columns that follow are not part of
            // SetEntity, so inserts and updates can stamp them differently.
            SetEntity(sqlBuilder, ticketSaleDiscountEntity);
            // With no UserInfo, the creator and modifier id and name columns are left out of the
            // INSERT, but the timestamps are still set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleDiscountEntity.FieldCreateOn);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleDiscountEntity.FieldModifiedOn);			
			
            // On SQL Server or MySQL with Identity, the value EndInsert returns becomes the
            // result. For example, with ReturnId on SQL Server and a null Id, a sequence value of
            // "42" becomes Id 42, and the returned string then comes from EndInsert instead of
            // that local id.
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
		/// 修改ticketSaleDiscountEntity对象实体
        /// 更新数据库中的ticketSaleDiscountEntity对象实体
		/// </summary>
		/// <param name="ticketSaleDiscountEntity">修改后的对象实体</param>
        public int UpdateEntity(TicketSaleDiscountEntity ticketSaleDiscountEntity)
        {
            // Builds UPDATE ... SET ... WHERE Id = entity.Id. The Create* columns are never
            // touched here, so the original creator and creation time survive.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, ticketSaleDiscountEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketSaleDiscountEntity.FieldModifiedOn);
			
			// The entity must carry the Id of an existing row, and the return value is what
			// EndUpdate reports.
			sqlBuilder.SetWhere(TicketSaleDiscountEntity.FieldId, ticketSaleDiscountEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update. It writes neither the key nor any audit column, so a new
        /// entity field is only persisted once it is added here.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketSaleDiscountEntity ticketSaleDiscountEntity)
        {            
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCode,ticketSaleDiscountEntity.Code);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldName,ticketSaleDiscountEntity.Name);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldRate,ticketSaleDiscountEntity.Rate);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldRateCondition,ticketSaleDiscountEntity.RateCondition);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldEnabled,ticketSaleDiscountEntity.Enabled);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldDeletionStateCode,ticketSaleDiscountEntity.DeletionStateCode);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldSortCode,ticketSaleDiscountEntity.SortCode);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldDescription,ticketSaleDiscountEntity.Description);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldSFZCheck,ticketSaleDiscountEntity.SFZCheck);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldSFZCondition,ticketSaleDiscountEntity.SFZCondition);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldMinAge,ticketSaleDiscountEntity.MinAge);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldMaxAge,ticketSaleDiscountEntity.MaxAge);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldStaffType,ticketSaleDiscountEntity.StaffType);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCanInput,ticketSaleDiscountEntity.CanInput);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldMobileSaleUse,ticketSaleDiscountEntity.MobileSaleUse);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCanReadsfz,ticketSaleDiscountEntity.CanReadsfz);
		    sqlBuilder.SetValue(TicketSaleDiscountEntity.FieldCodeCondition,ticketSaleDiscountEntity.CodeCondition);
        }			
		
		#endregion
		/// <summary>
        ///  删除数据表中的一行数据
        /// </summary>
        public int Delete(int id)
        {
            // Uses the base Delete with an Id filter and returns its integer result.
            return Delete(new KeyValuePair<string, object>(TicketSaleDiscountEntity.FieldId, id));
        }	

        #region 日志管理方法
        /// <summary>
        /// 取得对象修改日志的Log
        /// </summary>
        /// <param name="newEntity">修改后的对象</param>
        /// <returns>修改日志</returns>

        public string GetUpdateLog(TicketSaleDiscountEntity newEntity)
        {
            // Reloads the stored row through the string overload. A null Id turns into an empty
            // string, which int.Parse rejects.
            TicketSaleDiscountEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Both variables are typed TicketSaleDiscountEntity, so this only fails when a
            // subclass instance is passed.
            if(oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Visits every public property of the entity type and appends whatever
                    // BuildUpdateLog returns for each old and new pair.
                    PropertyInfo[] propertyInfos = typeof(TicketSaleDiscountEntity).GetProperties();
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
            // A fresh entity is built only to resolve the display name for the key through
            // GetPropertyName.
            TicketSaleDiscountEntity newEntity =new TicketSaleDiscountEntity();
            // The old value comes from the base GetProperty lookup by id and key, not from a
            // loaded entity.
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
            // Loads the row once, then reads each old value from that single snapshot.
            TicketSaleDiscountEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each key must be an exact public property name of the entity. Otherwise
                // GetProperty returns null and the GetValue call throws NullReferenceException.
                object propertyValueOld = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object propertyValueNew = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), propertyValueOld, propertyValueNew));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
