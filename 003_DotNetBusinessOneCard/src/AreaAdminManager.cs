/*
 * Reads and writes AreaAdminEntity rows through the inherited BaseManager helpers, building SQL
 * with SQLBuilder. Every constructor ends up applying AreaAdminEntity.keyIsIdentity as the
 * Identity default, so AddEntity follows the entity's key setting unless the three-argument Add
 * overrides it. AddEntity and UpdateEntity both route the business columns through SetEntity and
 * then add audit columns from UserInfo. AddEntity also decides how Id is filled from Identity,
 * ReturnId and the database type. The GetUpdateLog overloads compare stored values with new ones
 * and join the BuildUpdateLog text for each field.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 行政区域
    /// </summary>
    public class AreaAdminManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 缺省构造器
        /// </summary>
        public AreaAdminManager()
        {
            // These defaults for table, key column and identity flag are applied first by every
            // constructor that chains through this().
            CurrentTableName = AreaAdminEntity.TableName;
            PrimaryKey = "Id";
            Identity = AreaAdminEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tableName">表名</param>
        public AreaAdminManager(string tableName)
        {
            // Repeats the key and identity defaults of the default constructor, but with the
            // caller's table name.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = AreaAdminEntity.keyIsIdentity;
        }

        public AreaAdminManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public AreaAdminManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through this(dbHelper) and then this(), so the table, key, identity flag and
        /// DbHelper are set before UserInfo.
        /// </summary>
        public AreaAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 可以编辑非默认表名的构造器
        /// </summary>
        public AreaAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chain, so the given name replaces the default table name.
            CurrentTableName = tableName;
        }

        public AreaAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 添加 +string Add(AreaAdminEntity areaAdminEntity) 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="areaAdminEntity">实体</param>
        public string Add(AreaAdminEntity areaAdminEntity)
        {
            return AddEntity(areaAdminEntity);
        }
        #endregion

        #region 添加 +string Add(AreaAdminEntity areaAdminEntity, bool identity, bool returnId) 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="areaAdminEntity">实体</param>
        /// <param name="identity">自增长</param>
        /// <param name="returnId">返回主键</param>
        public string Add(AreaAdminEntity areaAdminEntity, bool identity, bool returnId)
        {
            // These assignments replace the keyIsIdentity default and stay on the instance for any
            // later AddEntity call.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(areaAdminEntity);
        }

        #endregion

        #region 修改 +int Update(AreaAdminEntity areaAdminEntity) 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="areaAdminEntity">实体</param>
        public int Update(AreaAdminEntity areaAdminEntity)
        {
            return UpdateEntity(areaAdminEntity);
        }
        #endregion

        #region AreaAdminEntity GetEntity(string id) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="id">标识列</param>
        public AreaAdminEntity GetEntity(string id)
        {
            // int.Parse raises a FormatException for non-numeric text and an ArgumentNullException
            // for null.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region AreaAdminEntity GetEntity(int id) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="id">标识列</param>
        public AreaAdminEntity GetEntity(int id)
        {
            // GetDataTable is filtered on the Id column, and the entity constructor builds itself
            // from the table it returns.
            AreaAdminEntity entity = new AreaAdminEntity(GetDataTable(new KeyValuePair<string, object>(AreaAdminEntity.FieldId, id)));
            return entity;
        }
        #endregion

        #region AreaAdminEntity GetEntityByCode(string code) 获得实体
        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="code">代码</param>
        public AreaAdminEntity GetEntityByCode(string code)
        {
            // Same pattern as GetEntity, filtered on the Code column instead.
            AreaAdminEntity entity = new AreaAdminEntity(GetDataTable(new KeyValuePair<string, object>(AreaAdminEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        /// <summary>
        /// 添加 "行政区域"
        /// </summary>
        /// <param name="areaAdminEntity">实体</param>
        public string AddEntity(AreaAdminEntity areaAdminEntity)
        {
            // Returned unchanged, and so empty, unless a sequence value or an EndInsert result is
            // stored in it below.
            string primaryKey = string.Empty;

            //如果传入的排序码为空,则自动从数据中提取
            if (areaAdminEntity.SortCode == null || areaAdminEntity.SortCode == 0)
            {
                // Both null and 0 count as no sort code. In that case the next
                // BaseClass.GetSequence value for the current table is used.
                areaAdminEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder receives the same Identity and ReturnId flags that select the key branch
            // below.
            SQLBuilder strSql = new SQLBuilder(DbHelper, this.Identity, ReturnId);
            strSql.BeginInsert(CurrentTableName, AreaAdminEntity.FieldId);
            if (!Identity)
            {
                // Without identity, the caller's Id is inserted as it stands.
                strSql.SetValue(AreaAdminEntity.FieldId, areaAdminEntity.Id);
            }
            else
            {

                // With identity and no returned key, Oracle and SQL Server take Id from a
                // table-named sequence inside the INSERT. For a table "area" that is
                // SEQ_AREA.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_AREA on SQL Server.
                if (!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        strSql.SetFormula(AreaAdminEntity.FieldId, @"SEQ_" + CurrentTableName.ToUpper() + @".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        strSql.SetFormula(AreaAdminEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); //Sql2012的新功能
                    }
                }
                else
                {
                    // Here ReturnId is true or the database is another type. Only Oracle and SQL
                    // Server set Id in this branch; for the rest the column is left out.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A preset Id is kept and nothing is returned for it. A null Id is filled
                        // from BaseSequenceManager, and that same string becomes the return value.
                        if (areaAdminEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(primaryKey))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(base.DbHelper, this.Identity);
                                primaryKey = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // A sequence string that is not an integer makes int.Parse throw, so
                            // the insert is never run.
                            areaAdminEntity.Id = int.Parse(primaryKey);
                        }
                        strSql.SetValue(AreaAdminEntity.FieldId, areaAdminEntity.Id);
                    }
                }
            }
            // The same SetEntity is used by UpdateEntity, so both statements carry identical
            // business columns.
            SetEntity(strSql, areaAdminEntity);

            // Creator columns need a known user, but the creation timestamp on the next line is
            // always set.
            if (UserInfo != null)
            {
                strSql.SetValue(AreaAdminEntity.FieldCreateUserId, UserInfo.Id);
                strSql.SetValue(AreaAdminEntity.FieldCreateBy, UserInfo.RealName);
            }
            strSql.SetDBNow(AreaAdminEntity.FieldCreateOn);

            if (UserInfo != null)
            {
                strSql.SetValue(AreaAdminEntity.FieldModifiedUserId, UserInfo.Id);
                strSql.SetValue(AreaAdminEntity.FieldModifiedBy, UserInfo.RealName);
            }
            strSql.SetDBNow(AreaAdminEntity.FieldModifiedOn);
            // Only identity inserts on Access or SQLite read the new key back from EndInsert.
            // Every other path returns primaryKey as set earlier, which may be "".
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
        /// 更新 "行政区域"
        /// </summary>
        /// <param name="areaAdminEntity">实体</param>
        public int UpdateEntity(AreaAdminEntity areaAdminEntity)
        {
            // No identity flags are passed, since the update leaves Id untouched.
            SQLBuilder strSql = new SQLBuilder(DbHelper);
            strSql.BeginUpdate(CurrentTableName);
            // Every column listed in SetEntity is sent, whether or not it changed.
            SetEntity(strSql, areaAdminEntity);
            // Only the modifier columns are stamped, so the creator columns stay as inserted.
            if (UserInfo != null)
            {
                strSql.SetValue(AreaAdminEntity.FieldModifiedUserId, UserInfo.Id);
                strSql.SetValue(AreaAdminEntity.FieldModifiedBy, UserInfo.RealName);
            }
            strSql.SetDBNow(AreaAdminEntity.FieldModifiedOn);
            // The update targets the row whose Id equals the entity's Id.
            strSql.SetWhere(AreaAdminEntity.FieldId, areaAdminEntity.Id);

            return strSql.EndUpdate();
        }

        /// <summary>
        /// Holds the business columns written by both insert and update, including Kindtype and
        /// Parentid. Key and audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, AreaAdminEntity areaAdminEntity)
        {
            sqlBuilder.SetValue(AreaAdminEntity.FieldCode, areaAdminEntity.Code);
            sqlBuilder.SetValue(AreaAdminEntity.FieldName, areaAdminEntity.Name);
            sqlBuilder.SetValue(AreaAdminEntity.FieldKindtype, areaAdminEntity.Kindtype);

            sqlBuilder.SetValue(AreaAdminEntity.FieldParentid, areaAdminEntity.Parentid);

            sqlBuilder.SetValue(AreaAdminEntity.FieldDescription, areaAdminEntity.Description);
            sqlBuilder.SetValue(AreaAdminEntity.FieldEnabled, areaAdminEntity.Enabled);
            sqlBuilder.SetValue(AreaAdminEntity.FieldDeletionStateCode, areaAdminEntity.DeletionStateCode);
            sqlBuilder.SetValue(AreaAdminEntity.FieldSortCode, areaAdminEntity.SortCode);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">标识列</param>
        public int Delete(int id)
        {
            // Deletes the row with this Id through the inherited key-value Delete and returns its
            // result.
            return Delete(new KeyValuePair<string, object>(AreaAdminEntity.FieldId, id));
        }


        #region 生成日志 +string GetUpdateLog(AreaAdminEntity newEntity) 生成日志
        /// <summary>
        /// 生成日志
        /// </summary>
        /// <param name="newEntity">实体</param>
        /// <returns>生成日志</returns>
        public string GetUpdateLog(AreaAdminEntity newEntity)
        {
            // A null Id becomes "" here, and int.Parse then throws before any comparison.
            AreaAdminEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strSql = new StringBuilder();
            // If Equals reports the stored and new entities equal, the loop is skipped and "" is
            // returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of AreaAdminEntity is read from both entities and passed to
                // BuildUpdateLog, so the log follows reflection order.
                PropertyInfo[] oldProperties = typeof(AreaAdminEntity).GetProperties();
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
            // This empty entity serves only as the source of GetPropertyName for the key.
            AreaAdminEntity areaAdminEntity = new AreaAdminEntity();

            // The old value is fetched by column through the inherited GetProperty, with no entity
            // loaded.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, areaAdminEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            // The stored row is loaded once and reused for every parameter.
            AreaAdminEntity oldEntity = GetEntity(id);
            StringBuilder strSql = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are resolved as property names on the entity type; an unknown key makes
                // GetProperty return null, and the GetValue call then throws a
                // NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Results are appended in the list's order, and an empty list returns "".
                strSql.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strSql.ToString();
        }
        #endregion


    }
}
