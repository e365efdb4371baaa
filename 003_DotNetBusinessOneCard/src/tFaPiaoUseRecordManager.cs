/*
 * Reads, inserts, updates and deletes rows of one table as tFaPiaoUseRecordEntity objects,
 * following the same BaseManager and SQLBuilder pattern as the detail manager but with its own
 * column set, such as BuyerCode, BuyerName, Drawer, OrderType and Ticketcount. Add and Update
 * route through AddEntity and UpdateEntity, which share SetEntity for the column list. AddEntity
 * chooses the Id source from Identity, ReturnId and the database type before adding audit columns.
 * The GetUpdateLog overloads compare stored values with new ones and join BuildUpdateLog's output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaPiaoUseRecordManager
    /// </summary>
    public class tFaPiaoUseRecordManager : BaseManager, IBaseManager
    {
        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public tFaPiaoUseRecordManager()
        {
            // The table name, the "Id" key and the Identity flag are fixed here; Identity drives
            // the key branches in AddEntity.
            CurrentTableName = tFaPiaoUseRecordEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tFaPiaoUseRecordEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tFaPiaoUseRecordManager(string tableName)
        {
            // Does not chain to the default constructor, so the key setup is repeated and DbHelper
            // and UserInfo are left unassigned by this constructor.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tFaPiaoUseRecordEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        public tFaPiaoUseRecordManager(IDbHelper dbHelper) : this()
        {
            // this() runs first, so the table defaults are in place before DbHelper is assigned.
            DbHelper = dbHelper;
        }
        
/// <summary>
        /// 在应用程序级构造用户类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tFaPiaoUseRecordManager( BaseUserInfo userInfo ) : this()
        {
            // While UserInfo is null, AddEntity and UpdateEntity skip the user id and name columns
            // but still set the timestamps.
            this.UserInfo = userInfo;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        public tFaPiaoUseRecordManager( IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tFaPiaoUseRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string  tableName ) : this(dbHelper, userInfo)
        {
            // Overrides the entity's default table name, which the chained this() set earlier.
            CurrentTableName = tableName ;
        }
        
        /// <summary>
        /// 在业务表现层构造业务逻辑类
        /// </summary>
        /// <param name="dbHelper">数据操作类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">操作权限信息</param>
        public tFaPiaoUseRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion
        
        #region 代码自动生成
		#region public string Add(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tFaPiaoUseRecordEntity">实体</param>
		/// <returns>返回id</returns>
        public string Add(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        {
            // Relies on the Identity and ReturnId currently stored on the manager, which an
            // earlier three-argument Add may have changed.
            return AddEntity(tFaPiaoUseRecordEntity);
        }
		#endregion
		
        #region public string Add(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, bool identity, bool returnId)

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tFaPiaoUseRecordEntity">实体</param>
        /// <param name="identity">自动增长标识列</param>
        /// <param name="returnId">立刻返回标识列</param>
        /// <returns>返回id</returns>
        public string Add(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, bool identity, bool returnId)
        {
            // Both flags persist on the instance after this call and affect later Add calls on the
            // same manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tFaPiaoUseRecordEntity);
        }

        #endregion

		#region public int Update(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
		/// <summary>
		/// 修改
		/// </summary>		
		/// <param name="tFaPiaoUseRecordEntity">实体</param>		
		/// <returns></returns>
        public int Update(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        {
            return UpdateEntity(tFaPiaoUseRecordEntity);
        }
		#endregion


		#region public tFaPiaoUseRecordEntity GetEntity(string id)
        /// <summary>
        ///  得到一个对象实体
        /// </summary>
        /// <param name="id">唯一标识</param>
        public tFaPiaoUseRecordEntity GetEntity(string id)
        {
            // Throws FormatException for non-numeric text and ArgumentNullException for null
            // before any query runs.
            return GetEntity(Int32.Parse(id));
        }
        #endregion

		#region public tFaPiaoUseRecordEntity GetEntity(int id)
        /// <summary>
        ///  得到一个对象实体
        /// </summary>
        /// <param name="id">唯一标识</param>
        public tFaPiaoUseRecordEntity GetEntity(int id)
        {
            // Builds the entity from the rows GetDataTable returns for Id equal to id.
            tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity= new tFaPiaoUseRecordEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldId, id)));

            return tFaPiaoUseRecordEntity;
        }
        #endregion
		
				
		#region public tFaPiaoUseRecordEntity GetEntityByCode(string code)
        /// <summary>
        ///  根据Code得到一个对象实体
        /// </summary>
        /// <param name="code">编码</param>
        public tFaPiaoUseRecordEntity GetEntityByCode(string code)
        {
            // Looks the row up by the Code column rather than by Id.
            tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity= new tFaPiaoUseRecordEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldCode, code)));

            return tFaPiaoUseRecordEntity;
        }
        #endregion
				

        #region public string AddEntity(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        public string AddEntity(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        {
			// The method's result; it is filled only by the Oracle or SQL Server sequence fetch or
			// by EndInsert on Access or MySQL, and is empty in all other cases.
			string tempIdentity = string.Empty;
			
			#region 设置实体类默认顺序码字段
            // SortCode is filled from BaseClass.GetSequence only when it is null or 0, and the
            // caller's entity is changed in place.
            if (tFaPiaoUseRecordEntity.SortCode == null || tFaPiaoUseRecordEntity.SortCode == 0)// 自动生成的顺序码
            {
				tFaPiaoUseRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
			#endregion

            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper, this.Identity, this.ReturnId);

            sqlBuilder.BeginInsert(CurrentTableName, tFaPiaoUseRecordEntity.FieldId);
			// With Identity off, the Id already on the entity is inserted unchanged.
			if(!Identity)// 自行设定标识列
			{
				sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldId, tFaPiaoUseRecordEntity.Id);
			}
			else // 自动增长标识列
			{
				// With ReturnId off on Oracle or SQL Server, the key comes from a SEQ_ sequence
				// formula inside the INSERT, such as SEQ_TREC.NEXTVAL for a table trec on Oracle,
				// and no key is returned.
				if(ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if(DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tFaPiaoUseRecordEntity.FieldId, "SEQ_"+CurrentTableName.ToUpper()+".NEXTVAL ");
					}
					if(DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tFaPiaoUseRecordEntity.FieldId, "NEXT VALUE FOR SEQ_"+CurrentTableName.ToUpper());
					}
				}
				else
				{
					// With ReturnId on, Oracle and SQL Server fetch the key through
					// BaseSequenceManager before the insert; other database types write no Id
					// column here.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						// A preset Id is kept as is, in which case nothing is fetched and the
						// result stays empty.
						if(tFaPiaoUseRecordEntity.Id == null)
						{
							if(string.IsNullOrEmpty(tempIdentity))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
								tempIdentity = baseSequenceManager.GetSequence(CurrentTableName);
							}
							// The parsed sequence value is stored on the entity and written as the
							// Id, and its text is returned.
							tFaPiaoUseRecordEntity.Id = int.Parse(tempIdentity);
						}
						sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldId, tFaPiaoUseRecordEntity.Id);
					}
				}
			}

            // Shared columns follow the key, so this insert and UpdateEntity write the same set.
            SetEntity(sqlBuilder, tFaPiaoUseRecordEntity);
			
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
			// Both timestamps are set through SetDBNow even when UserInfo is null.
			sqlBuilder.SetDBNow(tFaPiaoUseRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tFaPiaoUseRecordEntity.FieldModifiedOn);

			// On Access and MySQL with Identity on, the key returned by EndInsert becomes the
			// result; if EndInsert returns 8 the method returns "8".
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
                tempIdentity = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				// For other combinations EndInsert's return value is not used.
				sqlBuilder.EndInsert();
			}

            return tempIdentity;
        }
        #endregion

        #region public int UpdateEntity(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int UpdateEntity(tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        {
            // Built without the Identity and ReturnId flags, because the key only filters the
            // update.
            SQLBuilder sqlBuilder = new SQLBuilder( DbHelper );

            sqlBuilder.BeginUpdate(CurrentTableName);

            // All columns in SetEntity are rewritten from the entity, including any the caller did
            // not fill in.
            SetEntity(sqlBuilder, tFaPiaoUseRecordEntity);

            if (UserInfo!=null)
            {
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			// Only the modify columns are refreshed; the create columns keep their stored values.
			sqlBuilder.SetDBNow(tFaPiaoUseRecordEntity.FieldModifiedOn);

            // Targets the row matching the entity's Id and returns EndUpdate's count.
            sqlBuilder.SetWhere(tFaPiaoUseRecordEntity.FieldId, tFaPiaoUseRecordEntity.Id) ;	
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)

        /// <summary>
        /// 设置实体类
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity)
        {
			// Id and the audit columns are excluded; a column added here is written by both
			// inserts and updates.
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldName, tFaPiaoUseRecordEntity.Name);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldCode, tFaPiaoUseRecordEntity.Code);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldApplySys, tFaPiaoUseRecordEntity.ApplySys);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldApplyActiveDate, tFaPiaoUseRecordEntity.ApplyActiveDate);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldApplyDate, tFaPiaoUseRecordEntity.ApplyDate);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldTaxcode, tFaPiaoUseRecordEntity.Taxcode);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldApplyStatus, tFaPiaoUseRecordEntity.ApplyStatus);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldAuditStatus, tFaPiaoUseRecordEntity.AuditStatus);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldKPType, tFaPiaoUseRecordEntity.KPType);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldBuyerCode, tFaPiaoUseRecordEntity.BuyerCode);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldBuyerName, tFaPiaoUseRecordEntity.BuyerName);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldDrawer, tFaPiaoUseRecordEntity.Drawer);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldTaxmoney, tFaPiaoUseRecordEntity.Taxmoney);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldOrderType, tFaPiaoUseRecordEntity.OrderType);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldTicketcount, tFaPiaoUseRecordEntity.Ticketcount);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldEnabled, tFaPiaoUseRecordEntity.Enabled);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldDeletionStateCode, tFaPiaoUseRecordEntity.DeletionStateCode);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldSortCode, tFaPiaoUseRecordEntity.SortCode);
			sqlBuilder.SetValue(tFaPiaoUseRecordEntity.FieldDescription, tFaPiaoUseRecordEntity.Description);
        }

        #endregion
		
        #region public int Delete(int id)
        /// <summary>
        /// 删除指定记录
        /// </summary>
        /// <param name="id">指定记录的ID</param>
        public int Delete(int id)
        {
            // Sends the Id column and value to the base Delete.
            return Delete(new KeyValuePair<string, object>(tFaPiaoUseRecordEntity.FieldId, id));
        }
        #endregion
		

        #region public string GetUpdateLog(tFaPiaoUseRecordEntity newEntity)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="newEntity">更新后的实体</param>
        public string GetUpdateLog(tFaPiaoUseRecordEntity newEntity)
        {
            // Loads the stored row by newEntity's Id, so that Id must belong to an existing row.
            tFaPiaoUseRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Returns an empty log when the types differ, such as when a subclass instance is
            // passed, or when Equals reports the entities as equal.
            if (oldEntity.GetType() != newEntity.GetType()) return updateLog.ToString();
            if (oldEntity.Equals(newEntity)) return updateLog.ToString();

            // Every public property of the entity type is compared, and BuildUpdateLog decides
            // what each pair adds.
            PropertyInfo[] propertys = typeof(tFaPiaoUseRecordEntity).GetProperties();
            foreach (PropertyInfo property in propertys)
            {
                object oldValue = property.GetValue(oldEntity, null);
                object newValue = property.GetValue(newEntity, null);
                updateLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameter">参数(字段名, 字段新值)</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity serves only GetPropertyName; the old value is read from the stored
            // row by GetProperty.
            tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity = new tFaPiaoUseRecordEntity();
            // parameter.Key is used as both the column name and the property name, so the two must
            // match.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tFaPiaoUseRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新内容
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="parameters">参数列表(字段名, 字段新值)</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once for all parameters; an empty list returns an empty string.
            tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Throws NullReferenceException when parameter.Key does not exactly match a public
                // property name, because GetProperty then returns null.
                object oldValue = tFaPiaoUseRecordEntity.GetType().GetProperty(parameter.Key).GetValue(tFaPiaoUseRecordEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, tFaPiaoUseRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
        #endregion
    }
}
