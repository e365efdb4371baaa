/*
 * Reads and writes sightareaZuHe records in one table through the inherited BaseManager data
 * access. The constructors set the table name, database helper, current user and option table. The
 * parameterless one also sets the key column, and the others chain to it before overriding values.
 * Add and Update pass to AddEntity and UpdateEntity. These open an SQLBuilder insert or update,
 * let SetEntity fill the shared business columns, then set the audit columns from UserInfo and the
 * database clock. Reads use GetDataTable filtered on one column, and the GetUpdateLog overloads
 * compare stored values with new ones, joining the text BuildUpdateLog builds for each field.
 */
namespace DotNet.Business.OneCard
{
    #region 引用命名空间
    using System;
    using System.Text;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Reflection;
    using DotNet.Utilities;
    #endregion

    /// <summary>
    /// sightareaZuHe 业务操作类
    /// </summary>
    public class sightareaZuHeManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public sightareaZuHeManager()
        {
            // The default table name comes from the entity's TableName. Constructors that chain to
            // this one may replace it afterwards.
            base.CurrentTableName = sightareaZuHeEntity.TableName;
            // Gives the base manager the name of the key column. Only this constructor and those
            // that chain to it set it; the string-only overload does not.
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">自定义表名称</param>
        public sightareaZuHeManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so PrimaryKey keeps whatever the
            // base class holds and no helper or user is set.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public sightareaZuHeManager(IDbHelper dbHelper) : this()
        {
            // Runs after this() has set the default table name and key, so only the helper is
            // added here.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public sightareaZuHeManager(BaseUserInfo userInfo) : this()
        {
            // AddEntity and UpdateEntity later take the create and modify user id and name from
            // this; when it is null, those columns are not set.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public sightareaZuHeManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this() and then the helper constructor, so the table, key and helper
            // are in place before the user is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">自定义表名称</param>
        public sightareaZuHeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned last, after the chained constructors set the default name, so the custom
            // table name wins.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">操作配置表</param>
        public sightareaZuHeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Kept in the manager's dtOptionInfo member once the chained constructors have stored
            // the helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公共操作
        #region 增加记录＝string Add(sightareaZuHeEntity sightareaZuHeEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="sightareaZuHeEntity">sightareaZuHeEntity数据实体</param>
        /// <returns>主键</returns>
        public string Add(sightareaZuHeEntity sightareaZuHeEntity)
        {
            // Uses whatever Identity and ReturnId the manager already holds.
            return AddEntity(sightareaZuHeEntity);
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="sightareaZuHeEntity">sightareaZuHeEntity数据实体</param>
        /// <param name="identity">是否插入的便是主键自增字段，缺省不是</param>
        /// <param name="returnId">是否返回自增的ID，maxId为false</param>
        /// <returns>主键</returns>
        public string Add(sightareaZuHeEntity sightareaZuHeEntity, bool identity, bool returnId)
        {
            // The flags are assigned to the manager and not reset, so later Add calls on this
            // instance without flags keep using them.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(sightareaZuHeEntity);
        }
        #endregion

        #region 更改记录＝int Update(sightareaZuHeEntity sightareaZuHeEntity)
        /// <summary>
        /// 更改记录
        /// </summary>
        /// <param name="sightareaZuHeEntity">sightareaZuHeEntity数据实体</param>
        /// <returns>影响行数</returns>
        public int Update(sightareaZuHeEntity sightareaZuHeEntity)
        {
            return UpdateEntity(sightareaZuHeEntity);
        }
        #endregion

        #region 通过内码获取实体类
        /// <summary>
        /// 通过内码获取实体类
        /// </summary>
        /// <param name="id">内码</param>
        /// <returns>数据实体</returns>
        public sightareaZuHeEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the id must be integer text such as
            // "42".
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region 通过内码获取实体类(sightareaZuHeEntity GetEntity(int id))
        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>数据实体</returns>
        public sightareaZuHeEntity GetEntity(int id)
        {
            // Fetches the rows whose Id column equals id and builds the entity from that
            // DataTable.
            sightareaZuHeEntity sightareaZuHeEntity = new sightareaZuHeEntity(GetDataTable(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldId, id)));
            return sightareaZuHeEntity;
        }
        #endregion

        #region 查询记录＝sightareaZuHeEntity GetEntityByCode(string code)
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>数据实体</returns>
        public sightareaZuHeEntity GetEntityByCode(string code)
        {
            // Works like GetEntity but filters on the Code column, so a record can be found by its
            // code instead of its key.
            sightareaZuHeEntity sightareaZuHeEntity = new sightareaZuHeEntity(GetDataTable(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldCode, code)));
            return sightareaZuHeEntity;
        }
        #endregion
        #endregion

        #region SQL常规操作
        #region 增加记录＝string AddEntity(sightareaZuHeEntity sightareaZuHeEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="sightareaZuHeEntity">sightareaZuHeEntity数据实体</param>
        /// <returns>主键</returns>
        public string AddEntity(sightareaZuHeEntity sightareaZuHeEntity)
        {
            // Stays empty unless a key is obtained below, so a successful insert can return an
            // empty string.
            string result = string.Empty;
            // A null or zero sort code is filled from the table's sequence, and this also changes
            // the caller's entity.
            if (sightareaZuHeEntity.SortCode == null || sightareaZuHeEntity.SortCode == 0)
            {
                sightareaZuHeEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // Identity and ReturnId go to the builder along with the helper, so it knows how the
            // key is produced and whether to read it back.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, sightareaZuHeEntity.FieldId);
            // Without Identity, the caller's Id is inserted as given and nothing is returned.
            if (!Identity)
            {
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldId, sightareaZuHeEntity.Id);
            }
            else
            {
                // On Oracle and DB2 with Identity and no ReturnId, the database fills the key from
                // a sequence named after the table. For a table named abc, Oracle gets
                // SEQ_ABC.NEXTVAL and DB2 gets NEXT VALUE FOR SEQ_ABC, and no key is returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(sightareaZuHeEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(sightareaZuHeEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is set or the database is of another type. On Oracle
                    // and DB2 the key is computed in code so that it can be returned.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        //Maxid由程序自动计算
                        if (sightareaZuHeEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                // A null Id is replaced with the next value from
                                // BaseSequenceManager for this table, and that value is also the
                                // return value. An Id that is already set is inserted as it is,
                                // and result stays empty.
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence must come back as integer text, or int.Parse throws.
                            sightareaZuHeEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(sightareaZuHeEntity.FieldId, sightareaZuHeEntity.Id);
                    }
                }
            }
            // The business columns are added after the key, so every insert path shares them.
            SetEntity(sqlBuilder, sightareaZuHeEntity);
            // The creating user's columns are set only when a user is known; the creation time
            // always comes from the database.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(sightareaZuHeEntity.FieldCreateOn);
            // On insert, the modify columns start with the same user and time as the create
            // columns.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(sightareaZuHeEntity.FieldModifiedOn);

            // 取返回值
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only SQL Server and Access with Identity read the new key from EndInsert; an
                // identity of 17, for example, is returned as "17".
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Here EndInsert's value is dropped, and result keeps the sequence key or the
                // empty string set earlier.
                sqlBuilder.EndInsert();
            }
            
            return result;
        }
        #endregion

        #region 更改记录＝int UpdateEntity(sightareaZuHeEntity sightareaZuHeEntity)
        /// <summary>
        /// 更改记录
        /// </summary>
        /// <param name="sightareaZuHeEntity">数据实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(sightareaZuHeEntity sightareaZuHeEntity)
        {
            // Built without the Identity flags, since an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column SetEntity lists is set from the entity, not only the changed ones, so
            // callers should start from a loaded entity.
            SetEntity(sqlBuilder, sightareaZuHeEntity);
            // Only the modify columns are stamped; the create user and time stay as they were
            // inserted.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(sightareaZuHeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(sightareaZuHeEntity.FieldModifiedOn);
            // The row is matched on Id, which SetEntity never writes, so an update cannot change
            // the key.
            sqlBuilder.SetWhere(sightareaZuHeEntity.FieldId, sightareaZuHeEntity.Id);
            
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置数据实体＝void SetEntity(SQLBuilder sqlBuilder, sightareaZuHeEntity sightareaZuHeEntity)
        /// <summary>
        /// 设置数据实体
        /// </summary>
        /// <param name="sqlBuilder">SqlHelper</param>
        /// <param name="sightareaZuHeEntity">sightareaZuHeEntity数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, sightareaZuHeEntity sightareaZuHeEntity)
        {
            
            // Shared by insert and update. It leaves out Id and the audit columns, which AddEntity
            // and UpdateEntity set themselves.
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldName, sightareaZuHeEntity.Name);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldCode, sightareaZuHeEntity.Code);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldParentID, sightareaZuHeEntity.ParentID);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldPosItem, sightareaZuHeEntity.PosItem);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldNValue, sightareaZuHeEntity.NValue);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldBZ, sightareaZuHeEntity.BZ);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldEnabled, sightareaZuHeEntity.Enabled);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldDeletionStateCode, sightareaZuHeEntity.DeletionStateCode);
            // On insert, this is the value AddEntity may already have taken from the table
            // sequence.
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldSortCode, sightareaZuHeEntity.SortCode);
            sqlBuilder.SetValue(sightareaZuHeEntity.FieldDescription, sightareaZuHeEntity.Description);
			sqlBuilder.SetValue(sightareaZuHeEntity.FieldBackBL, sightareaZuHeEntity.BackBL);
			sqlBuilder.SetValue(sightareaZuHeEntity.FieldBackFixM, sightareaZuHeEntity.BackFixM);
			sqlBuilder.SetValue(sightareaZuHeEntity.FieldPrice, sightareaZuHeEntity.Price);
			sqlBuilder.SetValue(sightareaZuHeEntity.FieldAllowTimesType, sightareaZuHeEntity.AllowTimesType);
			sqlBuilder.SetValue(sightareaZuHeEntity.FieldFtType, sightareaZuHeEntity.FtType);
            
        }
        #endregion

        #region 删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes by key through the base Delete with an Id filter and returns its row count.
            return Delete(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldId, id));
        }
        #endregion

        #region 按属性比较的，获取修改记录＝string GetUpdateLog(sightareaZuHeEntity newEntity)
        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="newEntity">sightareaZuHeEntity数据实体</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(sightareaZuHeEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id. A null Id turns into an empty
            // string, and int.Parse then throws.
            sightareaZuHeEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLogs = new StringBuilder();
            // Nothing is logged when the runtime types differ, for example with a subclass
            // instance, or when Equals reports the two entities equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of the entity type is compared. It is passed with its
                // display name from GetPropertyName to BuildUpdateLog, and the pieces are joined
                // in property order.
                PropertyInfo[] properties = typeof(sightareaZuHeEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldObj = properties[i].GetValue(oldEntity, null);
                    object newObj = properties[i].GetValue(newEntity, null);
                    updateLogs.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObj, newObj));
                }
            }
            return updateLogs.ToString();
        }
        #endregion

        #region 获取修改记录＝string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="id">内码</param>
        /// <param name="parameter">更新字段</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only to look up the display name of the key.
            sightareaZuHeEntity entity = new sightareaZuHeEntity();
            // Reads the stored value of one column through the base GetProperty instead of loading
            // the whole entity.
            object oldObj = GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldObj, newObj);
        }
        #endregion

        #region 获取修改记录＝string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="id">内码</param>
        /// <param name="parameters">要比较的参数</param>
        /// <returns>日志信息字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once and each parameter is compared with it; an empty list gives
            // an empty string.
            sightareaZuHeEntity oldEntity = GetEntity(id);
            StringBuilder updateLogs = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must be an entity property name. Type.GetProperty returns null for an
                // unknown name, and the GetValue call then throws NullReferenceException.
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObj = parameter.Value;
                updateLogs.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            return updateLogs.ToString();
        }
        #endregion
        #endregion
    }
}
