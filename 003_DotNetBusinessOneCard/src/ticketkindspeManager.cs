/*
 * Reads and writes ticketkindspeEntity rows for one table through the BaseManager helpers and
 * SQLBuilder. Every constructor path starts from the entity's keyIsIdentity flag, so the entity
 * type decides whether inserts supply or generate the key until the three-argument Add overrides
 * that choice for the instance. AddEntity and UpdateEntity both use SetEntity for the business
 * columns and add the audit columns themselves. GetEntity and GetEntityByCode read by key or by
 * code. The GetUpdateLog overloads load the stored record and feed old and new values to the
 * inherited BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;

    /// <summary>
    /// ticketkindspeManager
    /// </summary>
    public class ticketkindspeManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 表名
        /// </summary>
        public ticketkindspeManager()
        {
            // The default setup is the entity's table, Id as the key column, and the entity's
            // keyIsIdentity flag as the insert mode.
            CurrentTableName = ticketkindspeEntity.TableName;
            PrimaryKey = "Id";
            Identity = ticketkindspeEntity.keyIsIdentity;
        }

        /// <summary>
        /// 表名
        /// </summary>
        /// <param name="tableName"></param>
        public ticketkindspeManager(string tableName)
        {
            // Any table name can be given, but the key column and Identity still come from the
            // entity type, so the named table is handled with the entity's key layout.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = ticketkindspeEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        public ticketkindspeManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the table, key and Identity flag are already set when the
            // helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public ticketkindspeManager(BaseUserInfo userInfo)
            : this()
        {
            // The user stored here supplies the Id and RealName written to the creator and
            // modifier columns on insert and update.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户</param>
        public ticketkindspeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Reaches this() through the dbHelper constructor, so the defaults and the helper
            // exist before the user is added.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public ticketkindspeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the full chain, so this name overrides the entity's default table,
            // while Identity stays at the entity's keyIsIdentity value.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">链接信息</param>
        public ticketkindspeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is stored in the inherited dtOptionInfo field only after the
            // defaults, helper and user are in place.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 添加 AddEntity
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="ticketkindspeEntity">实体</param>
        /// <returns>影响行数或主键</returns>
        public string Add(ticketkindspeEntity ticketkindspeEntity)
        {
            // Inserts with the Identity and ReturnId values the manager currently holds, which
            // start from keyIsIdentity unless an earlier call changed them.
            return AddEntity(ticketkindspeEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="ticketkindspeEntity">实体</param>
        /// <param name="identity">主键是序号</param>
        /// <param name="returnId">是否返回ID</param>
        /// <returns>影响行数或主键</returns>
        public string Add(ticketkindspeEntity ticketkindspeEntity, bool identity, bool returnId)
        {
            // Overwrites the constructor's keyIsIdentity choice for this and every later insert on
            // the same manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketkindspeEntity);
        }


        #endregion

        #region 更新 UpdateEntity
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ticketkindspeEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(ticketkindspeEntity ticketkindspeEntity)
        {
            // The int result is the count of rows EndUpdate reports as changed, 0 when no row has
            // the entity's Id.
            return UpdateEntity(ticketkindspeEntity);
        }

        #endregion

        #region 得到实体 GetEntity
        #region ticketkindspeEntity GetEntity(string id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public ticketkindspeEntity GetEntity(string id)
        {
            // The string key must parse as an int, otherwise int.Parse throws before the query;
            // for example, "7" loads row 7.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region ticketkindspeEntity GetEntity(int id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public ticketkindspeEntity GetEntity(int id)
        {
            // Filters on the Id column only, and the entity is populated from the whole returned
            // DataTable.
            ticketkindspeEntity ticketkindspeEntity = new ticketkindspeEntity(this.GetDataTable(new KeyValuePair<string, object>(ticketkindspeEntity.FieldId, id)));
            return ticketkindspeEntity;
        }
        #endregion

      
        #region ticketkindspeEntity GetEntityByCode(string code)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>实体</returns>
        public ticketkindspeEntity GetEntityByCode(string code)
        {
            // Looks the record up by the Code column instead of the key; the returned rows feed
            // the entity's DataTable constructor as in GetEntity.
            ticketkindspeEntity ticketkindspeEntity = new ticketkindspeEntity(this.GetDataTable(new KeyValuePair<string, object>(ticketkindspeEntity.FieldCode, code)));
            return ticketkindspeEntity;
        }
        #endregion
        #endregion

        #region 添加实体 AddEntity(ticketkindspeEntity ticketkindspeEntity)
        /// <summary>
        /// 添加保存
        /// </summary>
        /// <param name="ticketkindspeEntity">实体</param>
        /// <returns>影响行数或主键</returns>
        public string AddEntity(ticketkindspeEntity ticketkindspeEntity)
        {
            // Remains an empty string unless a key is fetched from BaseSequenceManager or returned
            // by a MySQL or Access insert.
            string returnValue = string.Empty;

            // SortCode null and SortCode 0 are treated alike and replaced from
            // BaseClass.GetSequence; any other value, e.g. 3, is saved unchanged.
            if (!ticketkindspeEntity.SortCode.HasValue || (ticketkindspeEntity.SortCode.HasValue && ticketkindspeEntity.SortCode.Value == 0))
            {
                ticketkindspeEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder receives the same Identity and ReturnId flags that choose the key branch
            // below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ticketkindspeEntity.FieldId);
            // When the entity type's key is not an identity, the caller-supplied Id goes straight
            // into the INSERT.
            if (!Identity)
            {
                sqlBuilder.SetValue(ticketkindspeEntity.FieldId, ticketkindspeEntity.Id);
            }
            else
            {
                // For generated keys on Oracle or SQL Server without ReturnId, the sequence call
                // is embedded in the SQL, so this method never learns the new key.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                    DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Sequence name rule: SEQ_ plus the upper-cased table name, e.g.
                        // SEQ_KINDS.NEXTVAL for a table named kinds.
                        sqlBuilder.SetFormula(ticketkindspeEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // On SQL Server the same sequence name is read with NEXT VALUE FOR, e.g.
                        // NEXT VALUE FOR SEQ_KINDS.
                        sqlBuilder.SetFormula(ticketkindspeEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Here ReturnId is set on Oracle or SQL Server, or the database is another
                    // type. Only Oracle and SQL Server get an explicit key value in this block.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // The sequence is consulted only when the entity has no Id yet; a preset
                        // Id is inserted as it is.
                        if (!ticketkindspeEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                returnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The fetched value is parsed into the entity and kept in returnValue,
                            // so the caller receives the same key the row was stored under.
                            ticketkindspeEntity.Id = int.Parse(returnValue);
                        }
                        // The key is written as a plain value, so the INSERT carries a known
                        // number instead of a sequence formula.
                        sqlBuilder.SetValue(ticketkindspeEntity.FieldId, ticketkindspeEntity.Id);
                    }
                }
            }

            // Adds the nine business columns after the key, using the same list that UpdateEntity
            // writes.
            SetEntity(sqlBuilder, ticketkindspeEntity);
            // Creator columns depend on an attached user, while the creation time below is always
            // set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketkindspeEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(ticketkindspeEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketkindspeEntity.FieldCreateOn);

            // Modifier columns mirror the creator columns on a new row, so a freshly inserted
            // record shows the same user and time in both.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketkindspeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(ticketkindspeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketkindspeEntity.FieldModifiedOn);

            // MySQL and Access produce the generated key during the insert, so EndInsert's value
            // is converted to the returned string; other types ignore it.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql ||  DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue =  sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 更新实体 UpdateEntity(ticketkindspeEntity ticketkindspeEntity)
        /// <summary>
        /// 更新保存
        /// </summary>
        /// <param name="ticketkindspeEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(ticketkindspeEntity ticketkindspeEntity)
        {
            // The builder gets no key flags, because an update uses the key only in the WHERE
            // clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All nine business columns take the entity's current values, so fields not reloaded
            // from the database before the call are overwritten with whatever the entity holds.
            SetEntity(sqlBuilder, ticketkindspeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ticketkindspeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketkindspeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // Only the modifier time is refreshed; creator columns keep their insert values.
            sqlBuilder.SetDBNow(ticketkindspeEntity.FieldModifiedOn);
            // The WHERE clause is a single equality on Id, so at most the rows with that key are
            // updated.
            sqlBuilder.SetWhere(ticketkindspeEntity.FieldId, ticketkindspeEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, ticketkindspeEntity ticketkindspeEntity)
        /// <summary>
        /// Central column list for insert and update, covering the business fields but not the key
        /// or audit columns. A new column must be added here for both paths to save it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, ticketkindspeEntity ticketkindspeEntity)
        {
            sqlBuilder.SetValue(ticketkindspeEntity.FieldName, ticketkindspeEntity.Name);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldCode, ticketkindspeEntity.Code);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldKind_no, ticketkindspeEntity.Kind_no);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldSellWithId, ticketkindspeEntity.SellWithId);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldMakeCount, ticketkindspeEntity.MakeCount);

            sqlBuilder.SetValue(ticketkindspeEntity.FieldEnabled, ticketkindspeEntity.Enabled);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldDeletionStateCode, ticketkindspeEntity.DeletionStateCode);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldSortCode, ticketkindspeEntity.SortCode);
            sqlBuilder.SetValue(ticketkindspeEntity.FieldDescription, ticketkindspeEntity.Description);
        }
        #endregion
        #region 删除实体 DeleteEntity(int id)
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes through the inherited Delete with an Id equality filter and returns the
            // number of rows removed.
            return Delete(new KeyValuePair<string, object>(ticketkindspeEntity.FieldId, id));
        }

        #endregion

        #region 得到日志 GetUpdateLog
        #region public string GetUpdateLog(ticketkindspeEntity newEntity)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="newEntity">新实体页面中获取</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(ticketkindspeEntity newEntity)
        {
            // A null Id becomes an empty string here and int.Parse throws, so the entity passed in
            // must have its Id set.
            ticketkindspeEntity oldEntity = GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // An entity that Equals reports as unchanged yields an empty log without any
                // property being read.
                if (!oldEntity.Equals(newEntity))
                {
                    // Reflection walks every public property of ticketkindspeEntity, including
                    // ones that SetEntity does not save.
                    PropertyInfo[] pList = typeof(ticketkindspeEntity).GetProperties();
                    for (int i = 0; i < pList.Length; i++)
                    {
                        object oldValue = pList[i].GetValue(oldEntity, null);
                        object newValue = pList[i].GetValue(newEntity, null);
                        // Each property contributes its name, its display name from
                        // GetPropertyName, and both values, in the order the reflection call
                        // returns them.
                        stringBuilder.Append(BuildUpdateLog(pList[i].Name, newEntity.GetPropertyName(pList[i].Name), oldValue, newValue));
                    }
                }
            }
            return stringBuilder.ToString();
        }

        #endregion


        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">要修改的属性及新值，</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A fresh entity is created only to look up the display name for the key.
            ticketkindspeEntity newEntity = new ticketkindspeEntity();
            // GetProperty reads the stored value for this id and key, which becomes the old side
            // of the log entry.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        #endregion


        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">要修改的属性及新值集合</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // This entity holds the stored values, which serve as the old side
            // of each comparison.
            ticketkindspeEntity oldEntity = GetEntity(id);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Reflection needs the key to be an exact public property name: an unknown key
                // gives a null PropertyInfo and the GetValue call throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // The entries are concatenated in the order of the parameter list; an empty list
            // returns an empty string after the record is still loaded.
            return stringBuilder.ToString();
        }
        #endregion
        #endregion
    } // end class
} // end namespace
