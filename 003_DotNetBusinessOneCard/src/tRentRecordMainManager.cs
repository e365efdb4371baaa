/*
 * Reads and writes rows of one table through the shared BaseManager and SQLBuilder plumbing, keyed
 * by a string Id. Add and Update hand off to AddEntity and UpdateEntity. Both fill the business
 * columns through SetEntity and then stamp audit columns from UserInfo and the database clock.
 * Reads go through GetDataTable, filtered on the Id or Code column. The GetUpdateLog overloads
 * compare stored values with new ones to build change text through BuildUpdateLog.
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
	/// 用户租
	/// </summary>
	public class tRentRecordMainManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Binds the manager to the entity's table, with "Id" as the key column and the entity's
		/// identity flag; the DbHelper and UserInfo constructors chain through here.
		/// </summary>
		public tRentRecordMainManager()
        {
			CurrentTableName = tRentRecordMainEntity.TableName;
			PrimaryKey = "Id";
			Identity = tRentRecordMainEntity.keyIsIdentity;
		}

        /// <summary>
        /// Same settings as the default constructor but for another table, and no DbHelper or
        /// UserInfo is set, so both must be assigned before database calls or audit stamping.
        /// </summary>
        public tRentRecordMainManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tRentRecordMainEntity.keyIsIdentity;
        }

		public tRentRecordMainManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

        public tRentRecordMainManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

		public tRentRecordMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the DbHelper/UserInfo constructor, which sets the entity's own table
        /// name, and only then replaces it with tableName.
        /// </summary>
        public tRentRecordMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			this.CurrentTableName = tableName;
        }

        public tRentRecordMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

		#region 添加操作Add
        /// <summary>
		/// 添加操作
		/// </summary>
		public string Add(tRentRecordMainEntity tRentRecordMainEntity)
        {            
			return AddEntity(tRentRecordMainEntity);
		}

		/// <summary>
		/// 添加操作
		/// </summary>
		public string Add(tRentRecordMainEntity tRentRecordMainEntity, bool identity, bool returnId)
		{
			Identity = identity;
			// ReturnId stays on the manager and is handed to the SQLBuilder that AddEntity
			// creates.
			ReturnId = returnId;
			return AddEntity(tRentRecordMainEntity);
		}
		#endregion

		#region 更新操作Update
        /// <summary>
		/// 更新操作
		/// </summary>
        public int Update(tRentRecordMainEntity tRentRecordMainEntity)
		{
			return UpdateEntity(tRentRecordMainEntity);
		}
		#endregion

		#region 获取实体操作tRentRecordMainEntity GetEntity(string id)
		/// <summary>
		/// 获取实体操作tRentRecordMainEntity
		/// </summary>
		public tRentRecordMainEntity GetEntity(string id)
		{
			// Fetches rows whose Id column equals id and builds the entity from the resulting
			// DataTable.
			tRentRecordMainEntity tRentRecordMainEntity = new tRentRecordMainEntity(GetDataTable(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldId, id)));
			return tRentRecordMainEntity;
		}
		#endregion

		#region 按编号查询记录
		public tRentRecordMainEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column instead of the key.
			tRentRecordMainEntity tRentRecordMainEntity = new tRentRecordMainEntity(GetDataTable(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldCode, code)));
			return tRentRecordMainEntity;
		}
		#endregion

		#region 添加实体AddEntity(tRentRecordMainEntity tRentRecordMainEntity)
		/// <summary>
		/// 添加实体操作
		/// </summary>
		public string AddEntity(tRentRecordMainEntity tRentRecordMainEntity)
		{
            // Holds the key that is returned, which ends up as the caller's Id or a generated
            // GUID.
            string id = string.Empty;
            // Identity is set to false before the builder is created, so the insert always writes
            // the Id column explicitly instead of relying on a database-generated key.
            Identity = false;
            //如果当前表未设置排序号则自动序列号
            if (tRentRecordMainEntity.SortCode == null || tRentRecordMainEntity.SortCode == 0)
            {
                // A SortCode of null or 0 counts as unset and is replaced by BaseClass.GetSequence
                // for the current table name; any other value is kept.
                tRentRecordMainEntity.SortCode = BaseClass.GetSequence(base.CurrentTableName);
            }
            if (tRentRecordMainEntity.Id != null)
            {
                id = tRentRecordMainEntity.Id;
            }
            // The builder takes Identity and ReturnId as they stand at this point, and BeginInsert
            // names the Id column as the table key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tRentRecordMainEntity.FieldId);
            if (!Identity)
            {
				// A null or empty Id gets a new GUID string from BaseBusinessLogic.NewGuid. It is
				// written back to the entity so the caller sees the stored key, while a non-empty
				// Id is inserted unchanged.
				if (string.IsNullOrEmpty(tRentRecordMainEntity.Id))
				{
					id = BaseBusinessLogic.NewGuid();
					tRentRecordMainEntity.Id = id;
				}
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldId, tRentRecordMainEntity.Id);
			}
			else
			{
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
				        sqlBuilder.SetFormula(tRentRecordMainEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(tRentRecordMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if (string.IsNullOrEmpty(tRentRecordMainEntity.Id))
						{
                            if (string.IsNullOrEmpty(id))
                            {
                                DotNet.Business.BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }
							tRentRecordMainEntity.Id = id;
						}
						sqlBuilder.SetValue(tRentRecordMainEntity.FieldId, tRentRecordMainEntity.Id);
					}
				}
			}
			// 设置更新的字段
			SetEntity(sqlBuilder, tRentRecordMainEntity);
			// Creator columns are filled only when UserInfo is set, but the create and modify
			// times below are always set through SetDBNow, so they come from the database clock
			// and not the application.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordMainEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordMainEntity.FieldModifiedOn);

			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
                id = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				sqlBuilder.EndInsert();
			}
            // Returns the key written into the row: the caller's non-empty Id or the GUID
            // generated above.
            return id;
		}
		#endregion

		#region 带事务的修改操作UpdateEntity(tRentRecordMainEntity tRentRecordMainEntity)
		/// <summary>
		/// 修改操作
		/// </summary>
		public int UpdateEntity(tRentRecordMainEntity tRentRecordMainEntity)
		{
			// Builds an UPDATE on CurrentTableName that rewrites every SetEntity column plus the
			// modify audit columns; the create columns are not touched, so creator and creation
			// time survive.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tRentRecordMainEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordMainEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordMainEntity.FieldModifiedOn);
			// The WHERE clause matches only the entity's Id, so the entity must carry the key of
			// an existing row; EndUpdate's result is passed back unchanged.
			sqlBuilder.SetWhere(tRentRecordMainEntity.FieldId, tRentRecordMainEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Insert and update both call this, so they write the same business columns; Id and the
		/// audit columns are left to the callers, which add them around this call.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tRentRecordMainEntity tRentRecordMainEntity)
		{
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldCode, tRentRecordMainEntity.Code);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldName, tRentRecordMainEntity.Name);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldUserNM, tRentRecordMainEntity.UserNM);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldUserPhone, tRentRecordMainEntity.UserPhone);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldMerchantID, tRentRecordMainEntity.MerchantID);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldLoginDate, tRentRecordMainEntity.LoginDate);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldState, tRentRecordMainEntity.State);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldMoneyIn, tRentRecordMainEntity.MoneyIn);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldMoneyOut, tRentRecordMainEntity.MoneyOut);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldRentCount, tRentRecordMainEntity.RentCount);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldDes, tRentRecordMainEntity.Des);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldEnabled, tRentRecordMainEntity.Enabled);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldDeletionStateCode, tRentRecordMainEntity.DeletionStateCode);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldSortCode, tRentRecordMainEntity.SortCode);
			sqlBuilder.SetValue(tRentRecordMainEntity.FieldDescription, tRentRecordMainEntity.Description);
        }
		#endregion

		#region 删除操作Delete(string id)
		/// <summary>
		/// 删除操作
		/// </summary>
		public int Delete(string id)
		{
			// Deletes through the base key/value Delete, matching the Id column.
			return Delete(new KeyValuePair<string, object>(tRentRecordMainEntity.FieldId, id));
		}
		#endregion

		#region 获取更新日志GetUpdateLog
		/// <summary>
		/// 获取更新日志
		/// </summary>
		public string GetUpdateLog(tRentRecordMainEntity newEntity)
		{
			// Reloads the stored row by the new entity's Id, so newEntity must carry an Id, and
			// the comparison is against the database rather than an earlier in-memory copy.
			tRentRecordMainEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder = new StringBuilder();
			// Properties are walked only when Equals reports the two objects differ; otherwise the
			// result is an empty string.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// Every public property of the entity type is passed to BuildUpdateLog with its
				// name, its display name from GetPropertyName and the old and new values, and the
				// pieces are joined in reflection order.
				PropertyInfo[] property = typeof(tRentRecordMainEntity).GetProperties();
				for (int i = 0; i < property.Length; i++)
				{
					object oldValue = property[i].GetValue(oldEntity, null);
					object newValue = property[i].GetValue(newEntity, null);
					stringBuilder.Append(BuildUpdateLog(property[i].Name, newEntity.GetPropertyName(property[i].Name), oldValue, newValue));
				}
			}
			return stringBuilder.ToString();
		}

		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			tRentRecordMainEntity tRentRecordMainEntity = new tRentRecordMainEntity();
			// Reads the current stored value for that one column with GetProperty; the blank
			// entity above serves only to look up the display name.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tRentRecordMainEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the row once, then reads each old value by reflection. Every key must equal a
			// public property name, because an unknown key makes Type.GetProperty return null and
			// the GetValue call throw.
			tRentRecordMainEntity oldEntity = GetEntity(id);
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return stringBuilder.ToString();
		}
		#endregion
	}
}
