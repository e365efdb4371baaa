/*
 * Persists ticket control role records in one table. The public Add, Update, GetEntity and Delete
 * calls funnel into AddEntity and UpdateEntity, which build INSERT or UPDATE statements with
 * SQLBuilder, or into the inherited GetDataTable and Delete helpers. Identity, ReturnId,
 * CurrentTableName, DbHelper and UserInfo are instance state read by every statement, so a
 * constructor or the three-argument Add must set them before use. SetEntity writes the same
 * business columns for both insert and update. The audit columns differ: inserts stamp both
 * creator and modifier, while updates stamp only the modifier. The GetUpdateLog overloads compare
 * stored values with new ones and join the BuildUpdateLog text for each compared field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tTicketControlRoleManager
	/// </summary>
	public class tTicketControlRoleManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup: the table name and identity flag come from the entity class, and the key
        /// column is fixed as Id. The IDbHelper and BaseUserInfo constructors chain here, directly
        /// or through another constructor, so these three values are set first.
        /// </summary>
        public tTicketControlRoleManager()
        {
            this.CurrentTableName = tTicketControlRoleEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tTicketControlRoleEntity.keyIsIdentity;
        }

        /// <summary>
        /// Does not chain to the default constructor, so it repeats the key and identity settings
        /// itself and only swaps in the caller's table name.
        /// </summary>
        public tTicketControlRoleManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tTicketControlRoleEntity.keyIsIdentity;
        }

        public tTicketControlRoleManager(IDbHelper dbHelper) :
            this()
        {
            // Runs after the default constructor body, so the table defaults are already in place
            // when the database helper is attached.
            this.DbHelper = dbHelper;
        }

        public tTicketControlRoleManager(BaseUserInfo userInfo) :
            this()
        {
            this.UserInfo = userInfo;
        }

        public tTicketControlRoleManager(IDbHelper dbHelper, BaseUserInfo userInfo) :
            this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tTicketControlRoleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) :
            this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have set the entity's default table name, so
            // this argument replaces it.
            this.CurrentTableName = tableName;
        }

        public tTicketControlRoleManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) :
            this(dbHelper, userInfo)
        {
            // Stores the given option table on the inherited dtOptionInfo field, after the helper
            // and user have been set by the chained constructor.
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion
        #region 公共方法

        #region public string Add(tTicketControlRoleEntity tTicketControlRoleEntity)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
		/// <returns></returns> 
       public string Add(tTicketControlRoleEntity tTicketControlRoleEntity)
        {
            // Uses whatever Identity and ReturnId the instance currently holds, including values
            // left behind by an earlier call to the three-argument Add.
            return AddEntity(tTicketControlRoleEntity);
        }
        #endregion

        #region public string Add(tTicketControlRoleEntity tTicketControlRoleEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
		/// <param name="identity">是否主键自增</param> 
		/// <param name="returnId">返回插入成功后的主键ID</param> 
		/// <returns></returns> 
        public string Add(tTicketControlRoleEntity tTicketControlRoleEntity, bool identity, bool returnId)
        {
            // These assignments persist on the manager, so later Add calls on the same instance
            // keep these flags until something changes them again.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tTicketControlRoleEntity);
        }
        #endregion

        #region public int Update(tTicketControlRoleEntity tTicketControlRoleEntity)
        /// <summary>
        /// 更新实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
		/// <returns>影响的记录数</returns> 
		public int Update(tTicketControlRoleEntity tTicketControlRoleEntity)
        {
            return UpdateEntity(tTicketControlRoleEntity);
        }
        #endregion
        #region public tTicketControlRoleEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <returns>对象实体</returns> 
		public tTicketControlRoleEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the id must be a plain integer
            // string such as "42".
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public tTicketControlRoleEntity GetEntity(int id)
        /// <summary>
        /// 获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <returns>对象实体</returns> 
		public tTicketControlRoleEntity GetEntity(int id)
        {
            // Filters the table on the Id column through the inherited GetDataTable and passes the
            // resulting DataTable to the entity constructor.
            tTicketControlRoleEntity tTicketControlRoleEntity = new tTicketControlRoleEntity(GetDataTable(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldId, id)));
            return tTicketControlRoleEntity;
        }
        #endregion

        #region public tTicketControlRoleEntity GetEntityByCode(string code)
        /// <summary>
        /// 按编码获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="code">唯一编码</param> 
		/// <returns>对象实体</returns> 
		public tTicketControlRoleEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but keyed on the Code column, which the parameter
            // documentation describes as a unique code.
            tTicketControlRoleEntity tTicketControlRoleEntity = new tTicketControlRoleEntity(GetDataTable(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldCode, code)));
            return tTicketControlRoleEntity;
        }
        #endregion

        #endregion

        #region 内部方法
        #region public string AddEntity(tTicketControlRoleEntity tTicketControlRoleEntity)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
		/// <returns></returns> 
        public string AddEntity(tTicketControlRoleEntity tTicketControlRoleEntity)
        {   
            // Stays empty unless one of the identity branches below obtains a key, so the caller
            // gets an empty string whenever the key is not produced here.
            string newId = string.Empty;

		    // A missing or zero sort code is replaced before the statement is built, so SetEntity
		    // later writes the generated value instead of null or 0.
		    if (tTicketControlRoleEntity.SortCode == null || tTicketControlRoleEntity.SortCode == 0)
            {
                tTicketControlRoleEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives the Identity and ReturnId flags here, so both must be settled
            // before this line runs.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tTicketControlRoleEntity.FieldId);
            // Non-identity tables take the key straight from the entity, so the caller must
            // already have set Id.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldId, tTicketControlRoleEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or DB2: the key is produced inside the
                // INSERT by a sequence expression, so no key value comes back to this method.
                if(!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Oracle 返回主键自增的特殊插入方式
                    if(DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this yields SEQ_ABC.NEXTVAL, so the sequence must
                        // be named SEQ_ followed by the upper-case table name.
                        sqlBuilder.SetFormula(tTicketControlRoleEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() +".NEXTVAL ");
                    }
				    
                    // DB2 返回主键自增的特殊插入方式
                    if(DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // For a table named abc this yields NEXT VALUE FOR SEQ_ABC, the DB2 form
                        // of the same sequence call.
                        sqlBuilder.SetFormula(tTicketControlRoleEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper()); 
                    }
                }
                else
                {
                    // Since Identity is true in this branch, this test reduces to the database
                    // type. On other types no key column is added, and the insert relies on the
                    // table generating it. On Oracle and DB2 with ReturnId set, the key is fetched
                    // beforehand so it can be returned.
                    if(this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity is kept. Only a null Id is replaced, and in
                        // that case newId carries the fetched value back to the caller.
                        if(tTicketControlRoleEntity.Id == null)
                        {   
                            if(string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager seqMgr = new BaseSequenceManager(DbHelper, this.Identity);
                                newId = seqMgr.GetSequence(this.CurrentTableName);
                            }
                            // int.Parse throws if the sequence manager returns text that is not an
                            // integer.
                            tTicketControlRoleEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(tTicketControlRoleEntity.FieldId, tTicketControlRoleEntity.Id);
                    }
                }
            }
            // SetEntity is shared with UpdateEntity, so a column added there is written by both
            // inserts and updates.
            SetEntity(sqlBuilder, tTicketControlRoleEntity);
            // Without a user, the creator and modifier id and name columns are left out of the
            // statement, but the timestamps below are still set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Both CreateOn and ModifiedOn are stamped on insert, so a new row starts with both
            // timestamps filled.
            sqlBuilder.SetDBNow(tTicketControlRoleEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tTicketControlRoleEntity.FieldModifiedOn);

		    // The key is taken from the EndInsert result only for identity tables on SQL Server or
		    // Access. Oracle and DB2 keys were settled above, and in every other case the
		    // EndInsert result is discarded.
		    if(this.Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Example: an identity insert on Oracle with ReturnId false returns an empty string.
            // The same insert with ReturnId true and a null Id returns the fetched sequence value.
            return newId;
        }
        #endregion

        #region public int UpdateEntity(tTicketControlRoleEntity tTicketControlRoleEntity)
        /// <summary>
        /// 更新实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
		/// <returns>影响的记录数</returns> 
        public int UpdateEntity(tTicketControlRoleEntity tTicketControlRoleEntity)
        {
            // Built without the identity flags, because an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Writes the full business column set from the entity, not just the fields that
            // changed.
            SetEntity(sqlBuilder, tTicketControlRoleEntity);
            // Creator columns are not part of the update, so the creator data written by AddEntity
            // is left as it was.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tTicketControlRoleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tTicketControlRoleEntity.FieldModifiedOn);
            // Restricts the update to the row whose Id matches the entity's Id.
            sqlBuilder.SetWhere(tTicketControlRoleEntity.FieldId, tTicketControlRoleEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tTicketControlRoleEntity tTicketControlRoleEntity)
        /// <summary>
        /// 设置实体字段值
        /// <para></para> 
        /// </summary> 
		/// <param name="sqlBuilder">数据库操作对象</param> 
		/// <param name="tTicketControlRoleEntity">对象实体</param> 
        private void SetEntity(SQLBuilder sqlBuilder, tTicketControlRoleEntity tTicketControlRoleEntity)
        {

			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldName,tTicketControlRoleEntity.Name);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldCode,tTicketControlRoleEntity.Code);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldKindNo,tTicketControlRoleEntity.KindNo);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldRoleID,tTicketControlRoleEntity.RoleID);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldEnabled,tTicketControlRoleEntity.Enabled);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldDeletionStateCode,tTicketControlRoleEntity.DeletionStateCode);
			// On insert this carries the value AddEntity filled in when the sort code was missing
			// or zero.
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldSortCode,tTicketControlRoleEntity.SortCode);
			sqlBuilder.SetValue(tTicketControlRoleEntity.FieldDescription,tTicketControlRoleEntity.Description);

		}
        #endregion  
		#endregion
    
		#region 数据操作
        #region public int Delete(int id)
        /// <summary>
        /// 删除实体
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <returns>影响的行数</returns> 
		public int Delete(int id)
        {
            // Wraps the id as an Id column filter and passes it to the inherited key-value Delete
            // overload.
            return Delete(new KeyValuePair<string, object>(tTicketControlRoleEntity.FieldId, id));
        }

        #endregion

        #region public string GetUpdateLog(tTicketControlRoleEntity newEntity)
        /// <summary>
        /// 比较两个实体对象的属性值，按字段ID,字段在中文表中的名称,字段名，旧值,新值的格式进行保存，一个字段记录一行
        /// <para></para> 
        /// </summary> 
		/// <param name="newEntity">要比较的新实体</param> 
		/// <returns>记录两个实体对象的属性值的不同之处的字符串</returns> 
	    public string GetUpdateLog(tTicketControlRoleEntity newEntity) 
        {
            // The stored row is loaded by the new entity's Id through the string overload, and so
            // through int.Parse.
            tTicketControlRoleEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // When Equals reports the two objects equal, no properties are walked and an empty
            // string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // 反映实体类定义的属性
                PropertyInfo[] properties = typeof(tTicketControlRoleEntity).GetProperties();
                // Every public property of the entity type is passed to BuildUpdateLog, and
                // GetPropertyName supplies the label for each property name.
                for (int i = 0; i < properties.Length; i++)
                {
                    // 获取固有属性值
                    object oldObject = properties[i].GetValue(oldEntity, null);
                    object newObject = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObject, newObject));
                }
            }
            return updateLog.ToString();
        }

        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 比较一个字段的属性值
        /// <para></para> 
        /// </summary> 
        /// <param name="id">对象ID</param>
        /// <param name="parameter">一个键值对参数</param>
        /// <returns>将被修改列的记录数组成的字符串</returns> 
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 
	    {
		    // A blank entity is created only to look up the display name for the key. The old
		    // value is read by the inherited GetProperty from the id and key.
		    tTicketControlRoleEntity newEntity = new tTicketControlRoleEntity();
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;

            // Returns the single BuildUpdateLog result directly, because only one field is
            // compared.
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldObject, newObject);            
	    }

        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 批量比较多个字段的属性值
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <param name="parameters">键值对参数列表</param> 
		/// <returns>将被修改列的记录数组成的字符串</returns> 
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 
        {
            // The row is loaded once, and every listed field is read from that same object.
            tTicketControlRoleEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();

            foreach (var parameter in parameters)
            {
                // 获取固有属性值
                object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObject = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }
            // An empty parameter list yields an empty string.
            return updateLog.ToString();
        }
        #endregion
        #endregion
   } // end of class
} // end of namespace
