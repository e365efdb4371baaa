/*
 * Reads and writes rows of the POS stock-count sheet detail table through the shared BaseManager
 * plumbing. The constructors fix the table name, the "Id" key column, the identity flag, the
 * database helper and the current user, and every later call uses those settings. Add and Update
 * pass straight to AddEntity and UpdateEntity. Both of those send the business columns through
 * SetEntity, add audit columns, and then run the SQL built by SQLBuilder. AddEntity always writes
 * a string key, using a new GUID when the entity has none. The GetUpdateLog overloads read stored
 * values and join BuildUpdateLog text for each compared field.
 */
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// POS盘点单明细表管理。
	/// </summary>
	public class POSPanDianSheetDetailManager : BaseManager, IBaseManager
	{
        /// <summary>
        /// POS盘点单明细表
        /// </summary>
		public POSPanDianSheetDetailManager()
		{
			// The table name comes from the entity, so GetDataTable, Delete and the insert and
			// update builders all target it unless a constructor taking tableName replaces it.
			this.CurrentTableName = POSPanDianSheetDetailEntity.TableName;
			this.PrimaryKey = "Id";
			// Identity starts from the entity's keyIsIdentity flag, but AddEntity overwrites it
			// with false before it builds the insert.
			this.Identity = POSPanDianSheetDetailEntity.keyIsIdentity;
		}

        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="tableName">表名</param>
		public POSPanDianSheetDetailManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = POSPanDianSheetDetailEntity.keyIsIdentity;
		}
        
        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
		public POSPanDianSheetDetailManager(IDbHelper dbHelper) : this()
		{
			// Runs after this(), so the table, key and identity defaults are already set and only
			// the helper is added.
			this.DbHelper = dbHelper;
		}

        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		public POSPanDianSheetDetailManager(BaseUserInfo userInfo) : this()
		{
			// AddEntity and UpdateEntity read this user for the creator and modifier id and name
			// columns; when it is null those columns are left out of the SQL.
			this.UserInfo = userInfo;
		}
        
        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
		public POSPanDianSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			// The chain runs this() and then this(dbHelper), so the defaults and the helper are in
			// place before the user is stored.
			this.UserInfo = userInfo;
		}

        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
		public POSPanDianSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// Assigned after the chained constructors have set the entity's default table, so this
			// name replaces it.
			this.CurrentTableName = tableName;
		}

        /// <summary>
        /// POS盘点单明细表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">字段信息</param>
		public POSPanDianSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			// Stored on the base manager once the helper, user and table defaults have been set by
			// the chain.
			this.dtOptionInfo = dtOptionInfo;
        }

		#region public string Add(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        /// <summary>
        /// 插入POS盘点单明细表
        /// </summary>
        /// <param name="pOSPanDianSheetDetailEntity">POS盘点单明细表实体</param>
        /// <returns>返回Id</returns>
        public string Add(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        {
            // Uses the Identity and ReturnId values the manager holds right now, including any
            // left by an earlier call to the three-argument Add.
            return AddEntity(pOSPanDianSheetDetailEntity);
        }
		#endregion

		#region public string Add(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity, bool identity, bool returnId)
        /// <summary>
        /// 插入POS盘点单明细表
        /// </summary>
        /// <param name="pOSPanDianSheetDetailEntity">POS盘点单明细表实体</param>
        /// <param name="identity">是否启用默认Id生成</param>
        /// <param name="returnId">是否返回Id</param>
        /// <returns>返回Id</returns>
		public string Add(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity, bool identity, bool returnId)
		{
			// Both values stay on the instance and apply to later Add calls as well; AddEntity
			// still sets Identity back to false for this table.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(pOSPanDianSheetDetailEntity);
		} 
        #endregion

		#region public int Update(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        /// <summary>
        /// 更新POS盘点单明细表
        /// </summary>
        /// <param name="pOSPanDianSheetDetailEntity">POS盘点单明细表实体</param>
        /// <returns>影响行数</returns>
        public int Update(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        {
            return UpdateEntity(pOSPanDianSheetDetailEntity);
        }
		#endregion

		#region public POSPanDianSheetDetailEntity GetEntity(string id)
        /// <summary>
        /// 获取POS盘点单明细表实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>POS盘点单明细表实体</returns>
        public POSPanDianSheetDetailEntity GetEntity(string id)
        {
			// Filters on the Id column and builds the entity from the DataTable that comes back.
			POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity = new POSPanDianSheetDetailEntity(GetDataTable(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldId, id)));
      return pOSPanDianSheetDetailEntity;  
        }
		#endregion

		#region public POSPanDianSheetDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取POS盘点单明细表实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>POS盘点单明细表实体</returns>
        public POSPanDianSheetDetailEntity GetEntityByCode(string code)
        {
			// Same lookup as GetEntity, but filtered on the Code column instead of Id.
			POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity = new POSPanDianSheetDetailEntity(GetDataTable(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldCode, code)));
            return pOSPanDianSheetDetailEntity;
        }
		#endregion

		#region public string AddEntity(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        /// <summary>
        /// 插入POS盘点单明细表
        /// </summary>
        /// <param name="pOSPanDianSheetDetailEntity">POS盘点单明细表实体</param>
        /// <returns>插入后的自动Id</returns>
        public string AddEntity(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        {
            string result = string.Empty;
            #region 判断是否存在顺序码, 如果不存在则写入
            // Null and 0 both count as having no order. For example, SortCode 0 is replaced by the
            // next value of the table's sequence, while SortCode 5 is kept.
            if (pOSPanDianSheetDetailEntity.SortCode == null || pOSPanDianSheetDetailEntity.SortCode == 0)
            {
                pOSPanDianSheetDetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            #endregion
            // A key supplied by the caller becomes the return value; an empty string still counts
            // as missing in the check below.
            if (pOSPanDianSheetDetailEntity.Id != null)
            {
                result = pOSPanDianSheetDetailEntity.Id.ToString();
            }

            //此表不允许标识自增
            Identity = false;

            // Identity has just been set to false on the manager, so the builder is created in
            // non-identity mode and the string-key branch below runs.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // Names Id as the key column of the insert; its value is added by SetValue or
            // SetFormula below.
            sqlBuilder.BeginInsert(this.CurrentTableName, POSPanDianSheetDetailEntity.FieldId);
            if (!this.Identity)
            { 
			    // For example, an Id of null or "" gives both result and Id a new GUID string,
			    // while an Id of "A1" keeps result as "A1" from above.
			    if (string.IsNullOrEmpty(pOSPanDianSheetDetailEntity.Id))
			    {
				    result = BaseBusinessLogic.NewGuid();
				    pOSPanDianSheetDetailEntity.Id = result;
			    }
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldId, pOSPanDianSheetDetailEntity.Id);
            }
            else
            {
                // When no id has to be returned, Oracle and SQL Server let the database pick the
                // key inside the insert. For example, table "abc" gives SEQ_ABC.NEXTVAL or NEXT
                // VALUE FOR SEQ_ABC.
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
						sqlBuilder.SetFormula(POSPanDianSheetDetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
						sqlBuilder.SetFormula(POSPanDianSheetDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
			        if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
			        {
				        if (string.IsNullOrEmpty(pOSPanDianSheetDetailEntity.Id))
				        {
					        //可能前台开发过程中实体里面有获取Id，这里为了避免因前台的Id生成导致重复插入错误
					        if (string.IsNullOrEmpty(result))
					        {
						        // Fetches the next key before the insert so that it can be written
						        // explicitly and returned.
						        BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
						        result = baseSequenceManager.GetSequence(this.CurrentTableName);
					        }
					        pOSPanDianSheetDetailEntity.Id = result;
				        }
						sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldId, pOSPanDianSheetDetailEntity.Id);
			        }
                }              
            }
            // Business columns go in before the audit columns; SetEntity is shared with
            // UpdateEntity, so both write the same set.
            SetEntity(sqlBuilder, pOSPanDianSheetDetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            // The creation time comes from the database clock through SetDBNow and is written even
            // when UserInfo is null.
            sqlBuilder.SetDBNow(POSPanDianSheetDetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // The modified columns are filled on insert too, so a new row carries both timestamps
            // from the database.
            sqlBuilder.SetDBNow(POSPanDianSheetDetailEntity.FieldModifiedOn);
			// Only MySQL and SQLite with identity keys read the generated key back from EndInsert;
			// in every other case result keeps the key chosen above.
			if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
		#endregion

		#region public int UpdateEntity(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        /// <summary>
        /// 更新POS盘点单明细表
        /// </summary>
        /// <param name="pOSPanDianSheetDetailEntity">POS盘点单明细表实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        {
            // Built without the identity and return-id flags because an update never creates a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // SortCode is written from the entity as it is and is not regenerated the way
            // AddEntity does it.
            SetEntity(sqlBuilder, pOSPanDianSheetDetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // The creation columns are left alone; only the modifier fields and the modified time
            // change.
            sqlBuilder.SetDBNow(POSPanDianSheetDetailEntity.FieldModifiedOn);
			// Only the row whose Id matches is updated. The result is the affected-row count, so 0
			// means no row had that Id.
			sqlBuilder.SetWhere(POSPanDianSheetDetailEntity.FieldId, pOSPanDianSheetDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion

        /// <summary>
        /// Column list shared by insert and update; a new business column must be added here for
        /// both to save it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, POSPanDianSheetDetailEntity pOSPanDianSheetDetailEntity)
        {
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldCode, pOSPanDianSheetDetailEntity.Code);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldName, pOSPanDianSheetDetailEntity.Name);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldMainID, pOSPanDianSheetDetailEntity.MainID);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldKindno, pOSPanDianSheetDetailEntity.Kindno);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldQrCode, pOSPanDianSheetDetailEntity.QrCode);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldDescription, pOSPanDianSheetDetailEntity.Description);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldEnabled, pOSPanDianSheetDetailEntity.Enabled);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldDeletionStateCode, pOSPanDianSheetDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(POSPanDianSheetDetailEntity.FieldSortCode, pOSPanDianSheetDetailEntity.SortCode);
        }

		#region public int Delete(string id)
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
			// Passes an Id filter to the base Delete and returns its affected-row count.
			return Delete(new KeyValuePair<string, object>(POSPanDianSheetDetailEntity.FieldId, id));
        }
        #endregion

		#region public string GetUpdateLog(POSPanDianSheetDetailEntity newEntity)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(POSPanDianSheetDetailEntity newEntity)
        {
            // newEntity.Id must be set, because a null string makes ToString throw
            // NullReferenceException before any lookup.
            POSPanDianSheetDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Equals decides whether any text is produced at all; when it returns true the log
                // is an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity type is read from both objects, and each
                    // pair goes to BuildUpdateLog with its display name from GetPropertyName.
                    System.Reflection.PropertyInfo[] properties = typeof(POSPanDianSheetDetailEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        stringBuilder.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return stringBuilder.ToString();
        } 
        #endregion

		#region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">字段内容</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This empty entity is used only to look up the display name; the stored value comes
            // from GetProperty for this id and field.
            POSPanDianSheetDetailEntity oldEntity = new POSPanDianSheetDetailEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

		#region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">字段内容</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is read once, and each key is then used as a C# property name. A key that
            // matches no public property makes GetProperty return null, so GetValue throws. An
            // empty list returns "".
            POSPanDianSheetDetailEntity oldEntity = GetEntity(id);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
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
