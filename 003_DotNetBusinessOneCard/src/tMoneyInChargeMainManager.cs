/*
 * Saves and loads one table's records through BaseManager. The constructors pick the table name,
 * database helper and user. AddEntity and UpdateEntity build statements with SQLBuilder and share
 * SetEntity for the Code, Name, Type, Enabled, DeletionStateCode, SortCode and Description
 * columns. GetEntity fetches a DataTable by Id or Code and builds the entity from it. The Identity
 * and ReturnId flags on the manager choose how AddEntity gets the key and what it returns.
 * GetUpdateLog turns old and new values into the base class's log text.
 */
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;
using System;
using System.Text;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 充值统计 Manager
    /// </summary>
	public class tMoneyInChargeMainManager : BaseManager, IBaseManager
    {
        /// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeMainManager()
		{
			// All constructors but the string-only one chain here, so each starts with the
			// entity's table name and the "Id" key.
			CurrentTableName = tMoneyInChargeMainEntity.TableName; 
			PrimaryKey = "Id";
		}

        /// <summary>
		/// 类构造函数（指定表名）
		/// </summary>
        public tMoneyInChargeMainManager(string tableName)
		{
			// Only the table name is set; PrimaryKey is not assigned by this constructor.
			CurrentTableName = tableName;
		}

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeMainManager(IDbHelper dbHelper)
            : this()
		{
			this.DbHelper = dbHelper;
		}

        /// <summary>
        /// 当前类对应的表名
        /// </summary>
        public tMoneyInChargeMainManager(BaseUserInfo userInfo)
            : this()
        {
            // A null UserInfo is allowed; the user id and name audit columns are then left out of
            // inserts and updates.
            this.UserInfo = userInfo;
        }

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeMainManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
		{
            this.UserInfo = userInfo;
		}

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
		{
			// Assigned after the chain, so it overrides the default name and also changes the SEQ_
			// sequence name AddEntity builds.
			CurrentTableName = tableName;
		}

        /// <summary>
        /// 当前类对应的表名
        /// </summary>
        public tMoneyInChargeMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

		#region 增加记录 Add(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
		/// <summary>
        /// 增加记录 Add(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
		/// </summary>
        public string Add(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        {
            return AddEntity(tMoneyInChargeMainEntity);
        }

        /// <summary>
        /// 增加记录 Add(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        /// </summary>
        public string Add(tMoneyInChargeMainEntity tMoneyInChargeMainEntity, bool identity, bool returnId)
        {
            // Both flags stay on the instance and affect every later AddEntity call, including
            // ones made through the one-argument Add.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tMoneyInChargeMainEntity);
        }
		#endregion

		#region 更新记录 Update(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
		/// <summary>
        /// 更新记录 Update(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
		/// </summary>
        public int Update(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        {
            return UpdateEntity(tMoneyInChargeMainEntity);
        }
		#endregion

		#region 获取表实体
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeMainEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw before any query runs.
            return this.GetEntity(int.Parse(id));
        }
		
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeMainEntity GetEntity(int id)
        {
            // Looks up by the Id column and lets the entity constructor read the returned
            // DataTable.
            tMoneyInChargeMainEntity tMoneyInChargeMainEntity = new tMoneyInChargeMainEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldId, id)));
			return tMoneyInChargeMainEntity;
        }		
		
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeMainEntity GetEntityByCode(string code)
        {
            // Filters on the Code column rather than the key.
            tMoneyInChargeMainEntity tMoneyInChargeMainEntity = new tMoneyInChargeMainEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldCode, code)));
			return tMoneyInChargeMainEntity;
        }				 

		#endregion

        #region 增加记录 AddEntity(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        public string AddEntity(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        {
            // Remains "" unless a key is fetched from a sequence or returned by EndInsert.
            string id = string.Empty;
            // A SortCode of null or 0 is replaced with BaseClass.GetSequence for this table; a
            // nonzero value, such as 3, is kept.
            if (tMoneyInChargeMainEntity.SortCode == null || tMoneyInChargeMainEntity.SortCode == 0)
            {
                tMoneyInChargeMainEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tMoneyInChargeMainEntity.FieldId);            
			// 如果不是自动增长（非标识列），直接写入主键
			if (!Identity)
			{			
				// Without Identity the key comes only from the entity, so Id must be filled before
				// the call.
				sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldId, tMoneyInChargeMainEntity.Id);
			}
			// 如果自定义主键（需要获取主键，主键是从自定义的序列里取出来的）
			else
			{
			    // 如果不返回ID（一般用 Oracle、DB2 的序列或者是 触发器 或者 全局唯一的序列，不需要关心 ID 的，自动生成有效）
			    if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			    {
			        if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
			        {
			            // Uses the upper-cased table name: "t_demo" gives "SEQ_T_DEMO.NEXTVAL ".
			            // The key is made by the database and not read back, so "" is returned.
			            sqlBuilder.SetFormula(tMoneyInChargeMainEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
			        }
			        if (DbHelper.CurrentDbType == CurrentDbType.DB2)
			        {
			            sqlBuilder.SetFormula(tMoneyInChargeMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
			        }
			    }
			    else
			    {
			        // With ReturnId on Oracle or DB2 this writes a key; for other database types
			        // with Identity nothing is written for Id here.
			        if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			        {
			            // A preset Id is kept and the method still returns ""; only a null Id
			            // leads to a sequence fetch whose value is also returned.
			            if (tMoneyInChargeMainEntity.Id == null)
			            {
			                if (string.IsNullOrEmpty(id))
			                {
			                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
			                    id = baseSequenceManager.GetSequence(CurrentTableName);
			                }
			                // Int32.Parse throws for non-numeric or out-of-range sequence text.
			                tMoneyInChargeMainEntity.Id = Int32.Parse(id);
			            }
			            sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldId, tMoneyInChargeMainEntity.Id);
			        }
			    }
			}
			// Business columns go through the helper that UpdateEntity also uses, so both
			// statements write the same fields.
			this.SetEntity(sqlBuilder, tMoneyInChargeMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // CreateOn is stamped even without a user, and ModifiedOn below is stamped the same
            // way.
            sqlBuilder.SetDBNow(tMoneyInChargeMainEntity.FieldCreateOn);	
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }	
            sqlBuilder.SetDBNow(tMoneyInChargeMainEntity.FieldModifiedOn);	

            // For SqlServer or Access with Identity, the EndInsert value is the new key; a
            // returned 17 yields "17".
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // The sequence value, the EndInsert key, or "".
            return id;
        }
        #endregion

        #region 更新记录 UpdateEntity(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        /// <summary>
        /// 更新记录
        /// </summary>
        public int UpdateEntity(tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        {
            // A plain builder without key flags, since updates never make keys.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Creator columns are not set here, so they keep their inserted values.
            this.SetEntity(sqlBuilder, tMoneyInChargeMainEntity);		
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyInChargeMainEntity.FieldModifiedOn);
            // The row is found by Id, which must be set; EndUpdate's int result is returned.
            sqlBuilder.SetWhere(tMoneyInChargeMainEntity.FieldId, tMoneyInChargeMainEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion  

        #region 设置实体
        /// <summary>
        /// 设置实体SetEntity(SQLBuilder sqlBuilder, tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tMoneyInChargeMainEntity tMoneyInChargeMainEntity)
        {		
			// The single column mapping for insert and update; a new column has to be added here
			// to be stored.
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldCode,tMoneyInChargeMainEntity.Code);		
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldName,tMoneyInChargeMainEntity.Name);		
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldType,tMoneyInChargeMainEntity.Type);		
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldEnabled,tMoneyInChargeMainEntity.Enabled);		
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldDeletionStateCode,tMoneyInChargeMainEntity.DeletionStateCode);		
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldSortCode,tMoneyInChargeMainEntity.SortCode);
			sqlBuilder.SetValue(tMoneyInChargeMainEntity.FieldDescription,tMoneyInChargeMainEntity.Description);	
        }
        #endregion

        #region 删除记录 Delete(int id)
        /// <summary>
        /// 删除记录
        /// </summary>
        public int Delete(int id)
        {
            // Deletes through the base Delete, filtered on the Id column.
            return Delete(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldId, id));
        }
        #endregion

        #region 修改日志 GetUpdateLog
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tMoneyInChargeMainEntity newEntity)
        {
            // Reloads the stored row through GetEntity(string), which parses the Id text with
            // int.Parse.
            tMoneyInChargeMainEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A runtime type mismatch, as with a subclass, skips the comparison and gives "".
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Each public property goes to BuildUpdateLog with old value, new value and
                    // display name.
                    PropertyInfo[] properties = typeof(tMoneyInChargeMainEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldObj = properties[i].GetValue(oldEntity, null);
                        object newObj = properties[i].GetValue(newEntity, null);
                        // 默认的日志格式
                        updateLog.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObj, newObj));
                    }
                }
            }
            // "" when the entities are equal or of different types.
            return updateLog.ToString();
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">修改实体的ID值</param>
        /// <param name="parameter">修改的参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tMoneyInChargeMainEntity newEntity = new tMoneyInChargeMainEntity();
            // The old value comes from the base GetProperty; the new entity is only used for
            // GetPropertyName.
            object oldObj = this.GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">修改实体的ID值</param>
        /// <param name="parameters">修改的参数集</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tMoneyInChargeMainEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each Key must name a public property; otherwise GetProperty returns null and
                // GetValue throws NullReferenceException.
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObj = parameter.Value;
                updateLog.Append(base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            // Log parts follow the order of the parameter list.
            return updateLog.ToString();
        }
        #endregion
    }
}
