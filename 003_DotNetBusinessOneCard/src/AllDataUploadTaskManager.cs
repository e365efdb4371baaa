/*
 * Stores and reads upload-task rows through the inherited BaseManager helpers, with SQLBuilder
 * composing each INSERT and UPDATE. Add and Update hand off to AddEntity and UpdateEntity. Both of
 * those call SetEntity for the shared business columns and then add audit columns from UserInfo.
 * AddEntity decides how the Id column is filled from the Identity and ReturnId flags together with
 * DbHelper.CurrentDbType, so DbHelper must be set before inserting. The GetUpdateLog overloads
 * read the stored values first, pass each old and new pair to BuildUpdateLog, and join the
 * returned text.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 所有文件上传任务
    /// </summary>
    public class AllDataUploadTaskManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 缺省构造器
        /// </summary>
        public AllDataUploadTaskManager()
        {
            // The default table and "Id" key are set here, so every constructor that chains
            // through this() starts from them before overriding anything.
            CurrentTableName = AllDataUploadTaskEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tableName">表名</param>
        public AllDataUploadTaskManager(string tableName)
        {
            // This overload does not chain through this(), so the key assignment in the default
            // constructor does not run for it.
            CurrentTableName = tableName;
        }

        public AllDataUploadTaskManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public AllDataUploadTaskManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through this(dbHelper) and then this(), so table name, key and DbHelper are all
        /// in place before UserInfo is assigned.
        /// </summary>
        public AllDataUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 可以编辑非默认表名的构造器
        /// </summary>
        public AllDataUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the whole chain, so the given name replaces the default table name.
            CurrentTableName = tableName;
        }

        public AllDataUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 添加 +string Add(AllDataUploadTaskEntity allDataUploadTaskEntity) 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="allDataUploadTaskEntity">实体</param>
        public string Add(AllDataUploadTaskEntity allDataUploadTaskEntity)
        {
            return AddEntity(allDataUploadTaskEntity);
        }
        #endregion

        #region 添加 +string Add(AllDataUploadTaskEntity allDataUploadTaskEntity, bool identity, bool returnId) 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="allDataUploadTaskEntity">实体</param>
        /// <param name="identity">自增长</param>
        /// <param name="returnId">返回主键</param>
        public string Add(AllDataUploadTaskEntity allDataUploadTaskEntity, bool identity, bool returnId)
        {
            // These are instance members, so the flags stay in effect for later AddEntity calls on
            // the same manager, not just this one.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(allDataUploadTaskEntity);
        }

        #endregion

        #region 修改 +int Update(AllDataUploadTaskEntity allDataUploadTaskEntity) 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="allDataUploadTaskEntity">实体</param>
        public int Update(AllDataUploadTaskEntity allDataUploadTaskEntity)
        {
            return UpdateEntity(allDataUploadTaskEntity);
        }
        #endregion

        #region AllDataUploadTaskEntity GetEntity(string id) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="id">标识列</param>
        public AllDataUploadTaskEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text; "12" becomes 12, while "abc" raises a
            // FormatException.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region AllDataUploadTaskEntity GetEntity(int id) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="id">标识列</param>
        public AllDataUploadTaskEntity GetEntity(int id)
        {
            // GetDataTable is filtered on the Id column, and the entity constructor builds the
            // result from the table it returns.
            AllDataUploadTaskEntity entity = new AllDataUploadTaskEntity(GetDataTable(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldId, id)));
            return entity;
        }
        #endregion

        #region AllDataUploadTaskEntity GetEntityByCode(string code) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="code">代码</param>
        public AllDataUploadTaskEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column.
            AllDataUploadTaskEntity entity = new AllDataUploadTaskEntity(GetDataTable(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        /// <summary>
        /// 添加 "所有文件上传任务"
        /// </summary>
        /// <param name="allDataUploadTaskEntity">实体</param>
        public string AddEntity(AllDataUploadTaskEntity allDataUploadTaskEntity)
        {
            // Stays empty unless a key is fetched from the sequence manager or returned by
            // EndInsert, so callers get "" in every other case, for example when Identity is
            // false.
            string primaryKey = string.Empty;

            //如果传入的排序码为空,则自动从数据中提取
            if (allDataUploadTaskEntity.SortCode == null || allDataUploadTaskEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is replaced by the next BaseClass.GetSequence value for
                // this table, so an explicit 0 is overwritten as well.
                allDataUploadTaskEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // Identity and ReturnId are handed to the builder and are also used below to pick how
            // the key is filled.
            SQLBuilder strSql = new SQLBuilder(DbHelper, this.Identity, ReturnId);
            strSql.BeginInsert(CurrentTableName, AllDataUploadTaskEntity.FieldId);
            // Without identity, the caller's Id is written as it stands.
            if (!Identity)
            {
                strSql.SetValue(AllDataUploadTaskEntity.FieldId, allDataUploadTaskEntity.Id);
            }
            else
            {

                // With identity and no key requested back, Oracle and SQL Server fill Id inside
                // the INSERT from a sequence named after the table. For a table "task", Oracle
                // gets SEQ_TASK.NEXTVAL and SQL Server gets NEXT VALUE FOR SEQ_TASK.
                if (!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        strSql.SetFormula(AllDataUploadTaskEntity.FieldId, @"SEQ_" + CurrentTableName.ToUpper() + @".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        strSql.SetFormula(AllDataUploadTaskEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); //Sql2012的新功能
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor SQL
                    // Server. Only Oracle and SQL Server write an Id here; other types leave the
                    // column out.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // An Id already on the entity is kept and primaryKey stays empty. Only a
                        // null Id triggers a sequence fetch, and that value is then also returned.
                        if (allDataUploadTaskEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(primaryKey))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(base.DbHelper, this.Identity);
                                primaryKey = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence value arrives as a string, so a non-numeric value makes
                            // int.Parse throw before anything is inserted.
                            allDataUploadTaskEntity.Id = int.Parse(primaryKey);
                        }
                        strSql.SetValue(AllDataUploadTaskEntity.FieldId, allDataUploadTaskEntity.Id);
                    }
                }
            }
            // The business columns come after the key, so the same SetEntity call serves both
            // insert and update.
            SetEntity(strSql, allDataUploadTaskEntity);

            // Creator columns are written only when a user is known, while the creation timestamp
            // below is set regardless.
            if (UserInfo != null)
            {
                strSql.SetValue(AllDataUploadTaskEntity.FieldCreateUserId, UserInfo.Id);
                strSql.SetValue(AllDataUploadTaskEntity.FieldCreateBy, UserInfo.RealName);
            }
            // On insert, both CreateOn and ModifiedOn go through SetDBNow, so a new row starts
            // with both stamps set the same way.
            strSql.SetDBNow(AllDataUploadTaskEntity.FieldCreateOn);

            if (UserInfo != null)
            {
                strSql.SetValue(AllDataUploadTaskEntity.FieldModifiedUserId, UserInfo.Id);
                strSql.SetValue(AllDataUploadTaskEntity.FieldModifiedBy, UserInfo.RealName);
            }
            strSql.SetDBNow(AllDataUploadTaskEntity.FieldModifiedOn);
            // With identity on Access or SQLite, the key comes back from EndInsert and is
            // converted to a string. Every other path just runs the insert and returns primaryKey
            // as set above.
            if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                primaryKey = strSql.EndInsert().ToString();
            }
            else
            {
                strSql.EndInsert();
            }

            return primaryKey;
        }
        /// <summary>
        /// 更新 "所有文件上传任务"
        /// </summary>
        /// <param name="allDataUploadTaskEntity">实体</param>
        public int UpdateEntity(AllDataUploadTaskEntity allDataUploadTaskEntity)
        {
            // Built without the identity flags, because an update never assigns Id.
            SQLBuilder strSql = new SQLBuilder(DbHelper);
            strSql.BeginUpdate(CurrentTableName);
            // SetEntity passes every column it lists to the builder, not only the changed ones.
            SetEntity(strSql, allDataUploadTaskEntity);
            // Only the modifier columns are stamped, so the creator columns keep their stored
            // values.
            if (UserInfo != null)
            {
                strSql.SetValue(AllDataUploadTaskEntity.FieldModifiedUserId, UserInfo.Id);
                strSql.SetValue(AllDataUploadTaskEntity.FieldModifiedBy, UserInfo.RealName);
            }
            strSql.SetDBNow(AllDataUploadTaskEntity.FieldModifiedOn);
            // The row is matched on Id alone, so the entity must carry the Id of an existing row.
            strSql.SetWhere(AllDataUploadTaskEntity.FieldId, allDataUploadTaskEntity.Id);

            return strSql.EndUpdate();
        }

        /// <summary>
        /// Lists the business columns shared by insert and update; a column added here goes into
        /// both statements. Key and audit columns stay with the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, AllDataUploadTaskEntity allDataUploadTaskEntity)
        {
            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldName, allDataUploadTaskEntity.Name);
            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldCode, allDataUploadTaskEntity.Code);

            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldTargetID, allDataUploadTaskEntity.TargetID);

            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldTargetType, allDataUploadTaskEntity.TargetType);


            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldEnabled, allDataUploadTaskEntity.Enabled);
            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldDeletionStateCode, allDataUploadTaskEntity.DeletionStateCode);
            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldSortCode, allDataUploadTaskEntity.SortCode);
            sqlBuilder.SetValue(AllDataUploadTaskEntity.FieldDescription, allDataUploadTaskEntity.Description);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">标识列</param>
        public int Delete(int id)
        {
            // Deletes by Id through the inherited key-value Delete overload and returns its int
            // result.
            return Delete(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldId, id));
        }


        #region 生成日志 +string GetUpdateLog(AllDataUploadTaskEntity newEntity) 生成日志
        /// <summary>
        /// 生成日志
        /// </summary>
        /// <param name="newEntity">实体</param>
        /// <returns>生成日志</returns>
        public string GetUpdateLog(AllDataUploadTaskEntity newEntity)
        {
            // The stored row is loaded through the string overload, so newEntity.Id must be set; a
            // null Id turns into "", which int.Parse rejects.
            AllDataUploadTaskEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strSql = new StringBuilder();
            // When Equals reports the two entities equal, no property is compared and the result
            // is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is compared, and each BuildUpdateLog
                // result is appended in property order.
                PropertyInfo[] oldProperties = typeof(AllDataUploadTaskEntity).GetProperties();
                for (int i = 0; i < oldProperties.Length; i++)
                {
                    object oldValue = oldProperties[i].GetValue(oldEntity, null);
                    object newValue = oldProperties[i].GetValue(newEntity, null);
                    strSql.Append(BuildUpdateLog(oldProperties[i].Name, newEntity.GetPropertyName(oldProperties[i].Name), oldValue, newValue));
                }
            }
            return strSql.ToString();
        }
        #endregion

        #region string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取修改日志
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is built only so that GetPropertyName can be called for the key.
            AllDataUploadTaskEntity allDataUploadTaskEntity = new AllDataUploadTaskEntity();

            // The old value comes from the inherited GetProperty for this id and column, not from
            // a loaded entity.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, allDataUploadTaskEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取修改日志
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">多参数</param> 
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load of the stored row serves every parameter in the list.
            AllDataUploadTaskEntity oldEntity = GetEntity(id);
            StringBuilder strSql = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a property name of the entity. Otherwise GetProperty returns
                // null and the GetValue call throws a NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Entries are appended in list order, so an empty list gives an empty string.
                strSql.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strSql.ToString();
        }
        #endregion


    }
}
