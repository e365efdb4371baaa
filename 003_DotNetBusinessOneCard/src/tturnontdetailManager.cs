/*
 * Persists tturnontdetail records in one table. Public Add, Update, GetEntity and Delete calls go
 * through AddEntity and UpdateEntity, which build INSERT and UPDATE statements with SQLBuilder, or
 * through the inherited GetDataTable and Delete helpers. The table name, helper, user and the
 * Identity and ReturnId flags are instance state that every statement reads, so they must be set
 * before the first call. SetEntity supplies the business columns to both inserts and updates,
 * while inserts also stamp creator and modifier and updates stamp only the modifier. The
 * GetUpdateLog overloads read stored values and join BuildUpdateLog text for the compared fields.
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
	/// tturnontdetailManager
	/// </summary>
	public class tturnontdetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Sets the entity's table name and the Id key column. No constructor here assigns
        /// Identity, so the insert path follows whatever value the instance holds, or the value
        /// passed to the three-argument Add.
        /// </summary>
        public tturnontdetailManager()
        {
            this.CurrentTableName = tturnontdetailEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to the default constructor and assigns only the table name.
        /// </summary>
        public tturnontdetailManager(string tableName)
        {
            this.CurrentTableName = tableName;
        }

        public tturnontdetailManager(IDbHelper dbHelper) :
            this()
        {
            // The default constructor has already run, so the table name and key are set before
            // the helper is attached.
            this.DbHelper = dbHelper;
        }

        public tturnontdetailManager(BaseUserInfo userInfo) :
            this()
        {
            this.UserInfo = userInfo;
        }

        public tturnontdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) :
            this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tturnontdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) :
            this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have set the default table name, so this
            // argument replaces it.
            this.CurrentTableName = tableName;
        }

        public tturnontdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) :
            this(dbHelper, userInfo)
        {
            // Stores the option table on the inherited dtOptionInfo field after the helper and
            // user are set.
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion
        #region 公共方法

        #region public string Add(tturnontdetailEntity tturnontdetailEntity)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
		/// <returns></returns> 
       public string Add(tturnontdetailEntity tturnontdetailEntity)
        {
            // Takes the Identity and ReturnId values currently on the instance, which may have
            // been left by an earlier three-argument Add.
            return AddEntity(tturnontdetailEntity);
        }
        #endregion

        #region public string Add(tturnontdetailEntity tturnontdetailEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
		/// <param name="identity">是否主键自增</param> 
		/// <param name="returnId">返回插入成功后的主键ID</param> 
		/// <returns></returns> 
        public string Add(tturnontdetailEntity tturnontdetailEntity, bool identity, bool returnId)
        {
            // The flags stay on the manager after this call, so they also govern later Add calls
            // on the same instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tturnontdetailEntity);
        }
        #endregion

        #region public int Update(tturnontdetailEntity tturnontdetailEntity)
        /// <summary>
        /// 更新实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
		/// <returns>影响的记录数</returns> 
		public int Update(tturnontdetailEntity tturnontdetailEntity)
        {
            return UpdateEntity(tturnontdetailEntity);
        }
        #endregion
        #region public tturnontdetailEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <returns>对象实体</returns> 
		public tturnontdetailEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so only an integer string such as "7"
            // works here.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public tturnontdetailEntity GetEntity(int id)
        /// <summary>
        /// 获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="id">对象ID</param> 
		/// <returns>对象实体</returns> 
		public tturnontdetailEntity GetEntity(int id)
        {
            // Filters on the Id column through the inherited GetDataTable and builds the entity
            // from the returned DataTable.
            tturnontdetailEntity tturnontdetailEntity = new tturnontdetailEntity(GetDataTable(new KeyValuePair<string, object>(tturnontdetailEntity.FieldId, id)));
            return tturnontdetailEntity;
        }
        #endregion

        #region public tturnontdetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 按编码获取实体
        /// <para></para> 
        /// </summary> 
		/// <param name="code">唯一编码</param> 
		/// <returns>对象实体</returns> 
		public tturnontdetailEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on the Code column instead of Id.
            tturnontdetailEntity tturnontdetailEntity = new tturnontdetailEntity(GetDataTable(new KeyValuePair<string, object>(tturnontdetailEntity.FieldCode, code)));
            return tturnontdetailEntity;
        }
        #endregion

        #endregion

        #region 内部方法
        #region public string AddEntity(tturnontdetailEntity tturnontdetailEntity)
        /// <summary>
        /// 添加实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
		/// <returns></returns> 
        public string AddEntity(tturnontdetailEntity tturnontdetailEntity)
        {   
            // Remains empty unless an identity branch below produces a key. An empty result
            // therefore does not mean the insert failed.
            string newId = string.Empty;

		    // A null or zero sort code is replaced before SetEntity runs, so the generated value
		    // is what reaches the SortCode column.
		    if (tturnontdetailEntity.SortCode == null || tturnontdetailEntity.SortCode == 0)
            {
                tturnontdetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder is given the current Identity and ReturnId flags, which also decide the
            // branches below.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tturnontdetailEntity.FieldId);
            // Without identity, the caller-supplied Id is written as the key.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tturnontdetailEntity.FieldId, tturnontdetailEntity.Id);
            }
            else
            {
                // On Oracle or DB2 without ReturnId, the key is computed by the database inside
                // the INSERT, and nothing is returned to the caller.
                if(!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Oracle 返回主键自增的特殊插入方式
                    if(DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this produces SEQ_ABC.NEXTVAL, which depends on a
                        // sequence named after the upper-cased table.
                        sqlBuilder.SetFormula(tturnontdetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() +".NEXTVAL ");
                    }
				    
                    // DB2 返回主键自增的特殊插入方式
                    if(DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // For a table named abc this produces NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(tturnontdetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper()); 
                    }
                }
                else
                {
                    // Within the identity branch this only checks the database type. SQL Server
                    // and Access add no key column here, while Oracle and DB2 with ReturnId fetch
                    // the key first so it can be returned.
                    if(this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A preset Id is kept. Only a null Id triggers the sequence lookup, and
                        // newId then holds the value returned to the caller.
                        if(tturnontdetailEntity.Id == null)
                        {   
                            if(string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager seqMgr = new BaseSequenceManager(DbHelper, this.Identity);
                                newId = seqMgr.GetSequence(this.CurrentTableName);
                            }
                            // Throws if the sequence value is not integer text.
                            tturnontdetailEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(tturnontdetailEntity.FieldId, tturnontdetailEntity.Id);
                    }
                }
            }
            // The same SetEntity call serves UpdateEntity, so both statements write the same
            // business columns.
            SetEntity(sqlBuilder, tturnontdetailEntity);
            // With no user, the creator and modifier id and name columns are omitted, but both
            // timestamps are still stamped.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tturnontdetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tturnontdetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tturnontdetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tturnontdetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tturnontdetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tturnontdetailEntity.FieldModifiedOn);

		    // Only identity inserts on SQL Server or Access read the key from the EndInsert
		    // result. Everywhere else that result is ignored.
		    if(this.Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Example: an identity insert on SQL Server returns the new key as text, while a
            // non-identity insert returns an empty string.
            return newId;
        }
        #endregion

        #region public int UpdateEntity(tturnontdetailEntity tturnontdetailEntity)
        /// <summary>
        /// 更新实体
        /// <para></para> 
        /// </summary> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
		/// <returns>影响的记录数</returns> 
        public int UpdateEntity(tturnontdetailEntity tturnontdetailEntity)
        {
            // No identity flags are passed, because an update never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All business columns are rewritten from the entity, not only the changed ones.
            SetEntity(sqlBuilder, tturnontdetailEntity);
            // Only modifier columns are stamped, so creation data from AddEntity remains
            // unchanged.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tturnontdetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tturnontdetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tturnontdetailEntity.FieldModifiedOn);
            // Limits the update to the row whose Id equals the entity's Id.
            sqlBuilder.SetWhere(tturnontdetailEntity.FieldId, tturnontdetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tturnontdetailEntity tturnontdetailEntity)
        /// <summary>
        /// 设置实体字段值
        /// <para></para> 
        /// </summary> 
		/// <param name="sqlBuilder">数据库操作对象</param> 
		/// <param name="tturnontdetailEntity">对象实体</param> 
        private void SetEntity(SQLBuilder sqlBuilder, tturnontdetailEntity tturnontdetailEntity)
        {

			sqlBuilder.SetValue(tturnontdetailEntity.FieldCode,tturnontdetailEntity.Code);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldName,tturnontdetailEntity.Name);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldSuperID,tturnontdetailEntity.SuperID);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldKind_no,tturnontdetailEntity.Kind_no);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldTfare,tturnontdetailEntity.Tfare);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldDat,tturnontdetailEntity.Dat);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldSum_money,tturnontdetailEntity.Sum_money);
			// On insert this carries the sort code AddEntity filled in when it was missing or
			// zero.
			sqlBuilder.SetValue(tturnontdetailEntity.FieldSortCode,tturnontdetailEntity.SortCode);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldDeletionStateCode,tturnontdetailEntity.DeletionStateCode);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldEnabled,tturnontdetailEntity.Enabled);
			sqlBuilder.SetValue(tturnontdetailEntity.FieldDescription,tturnontdetailEntity.Description);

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
            // Turns the id into an Id column filter for the inherited key-value Delete overload.
            return Delete(new KeyValuePair<string, object>(tturnontdetailEntity.FieldId, id));
        }

        #endregion

        #region public string GetUpdateLog(tturnontdetailEntity newEntity)
        /// <summary>
        /// 比较两个实体对象的属性值，按字段ID,字段在中文表中的名称,字段名，旧值,新值的格式进行保存，一个字段记录一行
        /// <para></para> 
        /// </summary> 
		/// <param name="newEntity">要比较的新实体</param> 
		/// <returns>记录两个实体对象的属性值的不同之处的字符串</returns> 
	    public string GetUpdateLog(tturnontdetailEntity newEntity) 
        {
            // Loads the stored row by the new entity's Id, converting it to text and back through
            // int.Parse.
            tturnontdetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // If Equals reports the objects equal, the loop is skipped and the result is an empty
            // string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // 反映实体类定义的属性
                PropertyInfo[] properties = typeof(tturnontdetailEntity).GetProperties();
                // Each public property of the entity type is sent to BuildUpdateLog, labelled
                // through GetPropertyName.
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
		    // This blank entity only supplies the display name for the key. The old value comes
		    // from the inherited GetProperty by id and key.
		    tturnontdetailEntity newEntity = new tturnontdetailEntity();
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;

            // With a single field compared, the BuildUpdateLog text is returned as is.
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
            // One load of the row serves every parameter in the list.
            tturnontdetailEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();

            foreach (var parameter in parameters)
            {
                // 获取固有属性值
                object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObject = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }
            // Returns the concatenated text in list order, or an empty string when the list is
            // empty.
            return updateLog.ToString();
        }
        #endregion
        #endregion
   } // end of class
} // end of namespace
