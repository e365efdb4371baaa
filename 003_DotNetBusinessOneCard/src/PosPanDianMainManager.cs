/*
 * Reads and writes rows of the POS stock-count main table through the shared BaseManager plumbing,
 * using an integer key. The constructors fix the table, the "Id" key, the identity flag, the
 * helper and the user. AddEntity chooses how the key is made from Identity, ReturnId and the
 * database type, and UpdateEntity rewrites a row by Id. Both send the business columns through
 * SetEntity and stamp audit columns. String ids are parsed to int before any lookup, and the
 * GetUpdateLog overloads compare stored values with new ones through BuildUpdateLog.
 */
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// POS盘点主表管理。
	/// </summary>
	public class PosPanDianMainManager : BaseManager, IBaseManager
	{
        /// <summary>
        /// POS盘点主表
        /// </summary>
		public PosPanDianMainManager()
		{
			// The default table comes from the entity; the constructors taking tableName replace
			// it.
			this.CurrentTableName = PosPanDianMainEntity.TableName;
			this.PrimaryKey = "Id";
			// AddEntity keeps this flag, so it decides between writing the entity's own Id and a
			// key made by a sequence or by the database.
			this.Identity = PosPanDianMainEntity.keyIsIdentity;
		}

        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="tableName">表名</param>
		public PosPanDianMainManager(string tableName)
		{
			this.CurrentTableName = tableName;
			this.PrimaryKey = "Id";
			this.Identity = PosPanDianMainEntity.keyIsIdentity;
		}
        
        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
		public PosPanDianMainManager(IDbHelper dbHelper) : this()
		{
			// Runs after this(), so only the helper is added to the defaults.
			this.DbHelper = dbHelper;
		}

        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
		public PosPanDianMainManager(BaseUserInfo userInfo) : this()
		{
			// The user supplies the creator and modifier id and name columns; when it is null
			// those columns are not written.
			this.UserInfo = userInfo;
		}
        
        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
		public PosPanDianMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
		public PosPanDianMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// Assigned after the chained constructors, so it replaces the entity's default table.
			this.CurrentTableName = tableName;
		}

        /// <summary>
        /// POS盘点主表
        /// </summary>
        /// <param name="dbHelper">数据库助手</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">字段信息</param>
		public PosPanDianMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			// Stored on the base manager after the helper, user and table have been set by the
			// chain.
			this.dtOptionInfo = dtOptionInfo;
        }

		#region public string Add(PosPanDianMainEntity posPanDianMainEntity)
        /// <summary>
        /// 插入POS盘点主表
        /// </summary>
        /// <param name="posPanDianMainEntity">POS盘点主表实体</param>
        /// <returns>返回Id</returns>
        public string Add(PosPanDianMainEntity posPanDianMainEntity)
        {
            // Uses the Identity and ReturnId values currently on the manager, including any left
            // by the three-argument Add.
            return AddEntity(posPanDianMainEntity);
        }
		#endregion

		#region public string Add(PosPanDianMainEntity posPanDianMainEntity, bool identity, bool returnId)
        /// <summary>
        /// 插入POS盘点主表
        /// </summary>
        /// <param name="posPanDianMainEntity">POS盘点主表实体</param>
        /// <param name="identity">是否启用默认Id生成</param>
        /// <param name="returnId">是否返回Id</param>
        /// <returns>返回Id</returns>
		public string Add(PosPanDianMainEntity posPanDianMainEntity, bool identity, bool returnId)
		{
			// Both flags stay on the instance and apply to every later AddEntity call.
			this.Identity = identity;
			this.ReturnId = returnId;
			return AddEntity(posPanDianMainEntity);
		} 
        #endregion

		#region public int Update(PosPanDianMainEntity posPanDianMainEntity)
        /// <summary>
        /// 更新POS盘点主表
        /// </summary>
        /// <param name="posPanDianMainEntity">POS盘点主表实体</param>
        /// <returns>影响行数</returns>
        public int Update(PosPanDianMainEntity posPanDianMainEntity)
        {
            return UpdateEntity(posPanDianMainEntity);
        }
		#endregion

		#region public PosPanDianMainEntity GetEntity(string id)
        /// <summary>
        /// 获取POS盘点主表实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>POS盘点主表实体</returns>
        public PosPanDianMainEntity GetEntity(string id)
        {
			// int.Parse throws FormatException for non-numeric text, including "".
			return GetEntity(int.Parse(id));
		} 

        /// <summary>
        /// 获取POS盘点主表实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>POS盘点主表实体</returns>
        public PosPanDianMainEntity GetEntity(int id)
        {
			// Filters on the integer Id column and builds the entity from the DataTable that comes
			// back.
			PosPanDianMainEntity posPanDianMainEntity = new PosPanDianMainEntity(GetDataTable(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldId, id)));
      return posPanDianMainEntity;  
        }
		#endregion

		#region public PosPanDianMainEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取POS盘点主表实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>POS盘点主表实体</returns>
        public PosPanDianMainEntity GetEntityByCode(string code)
        {
			// Same lookup as GetEntity, but filtered on the Code column.
			PosPanDianMainEntity posPanDianMainEntity = new PosPanDianMainEntity(GetDataTable(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldCode, code)));
            return posPanDianMainEntity;
        }
		#endregion

		#region public string AddEntity(PosPanDianMainEntity posPanDianMainEntity)
        /// <summary>
        /// 插入POS盘点主表
        /// </summary>
        /// <param name="posPanDianMainEntity">POS盘点主表实体</param>
        /// <returns>插入后的自动Id</returns>
        public string AddEntity(PosPanDianMainEntity posPanDianMainEntity)
        {
            string result = string.Empty;
            #region 判断是否存在顺序码, 如果不存在则写入
            // Null and 0 both count as having no order. For example, SortCode 0 becomes the
            // table's next sequence value.
            if (posPanDianMainEntity.SortCode == null || posPanDianMainEntity.SortCode == 0)
            {
                posPanDianMainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            #endregion
            

            // The builder gets Identity and ReturnId, which govern how EndInsert treats the key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, PosPanDianMainEntity.FieldId);
            // Without identity the entity's Id is written exactly as it is, and result stays
            // empty, so Add returns "" in this mode.
            if (!this.Identity)
            { 
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldId, posPanDianMainEntity.Id);
            }
            else
            {
                // When no id is needed back, Oracle and SQL Server take the key from a sequence
                // inside the insert. For example, table "abc" gives SEQ_ABC.NEXTVAL or NEXT VALUE
                // FOR SEQ_ABC, and result stays "".
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
						sqlBuilder.SetFormula(PosPanDianMainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
						sqlBuilder.SetFormula(PosPanDianMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
			        if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
			        {
						// Only a missing Id is fetched from BaseSequenceManager; a supplied Id is
						// written unchanged and result stays "".
						if (posPanDianMainEntity.Id == null)
						{
							//可能前台开发过程中实体里面有获取Id，这里为了避免因前台的Id生成导致重复插入错误
							if (string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								result = baseSequenceManager.GetSequence(this.CurrentTableName);
							}
							// The sequence comes back as a string and is parsed. For example, "42"
							// sets Id to 42 and result keeps "42" for the return.
							posPanDianMainEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(PosPanDianMainEntity.FieldId, posPanDianMainEntity.Id);
			        }
                }              
            }
            // Business columns first, then audit columns; SetEntity is shared with UpdateEntity.
            SetEntity(sqlBuilder, posPanDianMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times both come from the database clock and are written
            // even without a user.
            sqlBuilder.SetDBNow(PosPanDianMainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PosPanDianMainEntity.FieldModifiedOn);
			// With identity on MySQL or SQLite, the key generated by the insert is what EndInsert
			// returns.
			if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Non-empty only after a sequence fetch or a MySQL or SQLite identity insert; every
            // other path returns "".
            return result;
        }
		#endregion

		#region public int UpdateEntity(PosPanDianMainEntity posPanDianMainEntity)
        /// <summary>
        /// 更新POS盘点主表
        /// </summary>
        /// <param name="posPanDianMainEntity">POS盘点主表实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(PosPanDianMainEntity posPanDianMainEntity)
        {
            // Built without identity flags because an update never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, posPanDianMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PosPanDianMainEntity.FieldModifiedOn);
			// Updates only the row with a matching Id and returns the affected-row count, which is
			// 0 when none matches.
			sqlBuilder.SetWhere(PosPanDianMainEntity.FieldId, posPanDianMainEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion

        /// <summary>
        /// Column list shared by insert and update; a new business column must be added here for
        /// both to save it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, PosPanDianMainEntity posPanDianMainEntity)
        {
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldCode, posPanDianMainEntity.Code);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldName, posPanDianMainEntity.Name);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldOperator, posPanDianMainEntity.Operator);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldAmount, posPanDianMainEntity.Amount);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldOperateDT, posPanDianMainEntity.OperateDT);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldAuditState, posPanDianMainEntity.AuditState);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldAuditUser, posPanDianMainEntity.AuditUser);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldAuditMsg, posPanDianMainEntity.AuditMsg);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldDescription, posPanDianMainEntity.Description);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldEnabled, posPanDianMainEntity.Enabled);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldDeletionStateCode, posPanDianMainEntity.DeletionStateCode);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldSortCode, posPanDianMainEntity.SortCode);
            sqlBuilder.SetValue(PosPanDianMainEntity.FieldBillType, posPanDianMainEntity.BillType);
        }

		#region public int Delete(int id)
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
			// Passes an integer Id filter to the base Delete and returns its affected-row count.
			return Delete(new KeyValuePair<string, object>(PosPanDianMainEntity.FieldId, id));
        }
        #endregion

		#region public string GetUpdateLog(PosPanDianMainEntity newEntity)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(PosPanDianMainEntity newEntity)
        {
            // A null Id turns into "" through ToString, and GetEntity's int.Parse then throws
            // FormatException.
            PosPanDianMainEntity oldEntity = GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property is read from both objects and passed to BuildUpdateLog
                    // with its display name; when Equals holds, the log is "".
                    System.Reflection.PropertyInfo[] properties = typeof(PosPanDianMainEntity).GetProperties();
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
            // This empty entity is used only for the display name; the stored value comes from
            // GetProperty.
            PosPanDianMainEntity oldEntity = new PosPanDianMainEntity();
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
            // The id is parsed to int here, and each key below must match a public property name
            // or GetValue throws. An empty list returns "".
            PosPanDianMainEntity oldEntity = GetEntity(id);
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
