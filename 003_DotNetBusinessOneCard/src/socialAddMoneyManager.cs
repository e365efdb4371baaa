/*
 * Reads and writes socialAddMoney records in one table through the inherited BaseManager data
 * access. The constructors choose the table, database helper, current user and option table. The
 * parameterless one also names the key column, and the others chain to it first. Add and Update
 * pass to AddEntity and UpdateEntity. These build one SQLBuilder statement, add the business
 * columns through the private SetEntity, then add audit user and time columns. Lookups filter
 * GetDataTable on Id or Code, and the three GetUpdateLog overloads build change text by comparing
 * stored values with new ones through BuildUpdateLog.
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
    /// socialAddMoney 业务操作类
    /// </summary>
    public class socialAddMoneyManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public socialAddMoneyManager()
        {
            // The table name defaults to the entity's TableName and may be replaced by a
            // constructor that chains here.
            base.CurrentTableName = socialAddMoneyEntity.TableName;
            // Key column name for the base manager. The string-only constructor below does not
            // chain here, so it does not set this.
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">自定义表名称</param>
        public socialAddMoneyManager(string tableName)
        {
            // Sets only the table name. The key, helper and user are left as the base class has
            // them.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public socialAddMoneyManager(IDbHelper dbHelper) : this()
        {
            // this() has already set the default table and key, so only the helper is stored here.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public socialAddMoneyManager(BaseUserInfo userInfo) : this()
        {
            // The stored user supplies the create and modify user id and name in AddEntity and
            // UpdateEntity. When it is null, those columns are skipped.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public socialAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // Runs after this() and the helper constructor, so the table, key and helper exist
            // before the user is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">自定义表名称</param>
        public socialAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after every chained constructor, so this name replaces the default from the
            // entity.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">操作配置表</param>
        public socialAddMoneyManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Kept in the manager's dtOptionInfo member after the chained constructors have stored
            // the helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公共操作
        #region 增加记录＝string Add(socialAddMoneyEntity socialAddMoneyEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="socialAddMoneyEntity">socialAddMoneyEntity数据实体</param>
        /// <returns>主键</returns>
        public string Add(socialAddMoneyEntity socialAddMoneyEntity)
        {
            // Inserts using the Identity and ReturnId values the manager currently holds.
            return AddEntity(socialAddMoneyEntity);
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="socialAddMoneyEntity">socialAddMoneyEntity数据实体</param>
        /// <param name="identity">是否插入的便是主键自增字段，缺省不是</param>
        /// <param name="returnId">是否返回自增的ID，maxId为false</param>
        /// <returns>主键</returns>
        public string Add(socialAddMoneyEntity socialAddMoneyEntity, bool identity, bool returnId)
        {
            // These settings stay on the manager after the call, so they also govern later Add
            // calls on this instance that pass no flags.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(socialAddMoneyEntity);
        }
        #endregion

        #region 更改记录＝int Update(socialAddMoneyEntity socialAddMoneyEntity)
        /// <summary>
        /// 更改记录
        /// </summary>
        /// <param name="socialAddMoneyEntity">socialAddMoneyEntity数据实体</param>
        /// <returns>影响行数</returns>
        public int Update(socialAddMoneyEntity socialAddMoneyEntity)
        {
            // Passes on to UpdateEntity, which matches the row by the entity's Id and returns its
            // row count.
            return UpdateEntity(socialAddMoneyEntity);
        }
        #endregion

        #region 通过内码获取实体类
        /// <summary>
        /// 通过内码获取实体类
        /// </summary>
        /// <param name="id">内码</param>
        /// <returns>数据实体</returns>
        public socialAddMoneyEntity GetEntity(string id)
        {
            // The text must parse as an int; null or something like "a1" makes int.Parse throw.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region 通过内码获取实体类(socialAddMoneyEntity GetEntity(int id))
        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>数据实体</returns>
        public socialAddMoneyEntity GetEntity(int id)
        {
            // Selects the rows whose Id equals id and lets the entity constructor read them from
            // the DataTable.
            socialAddMoneyEntity socialAddMoneyEntity = new socialAddMoneyEntity(GetDataTable(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldId, id)));
            return socialAddMoneyEntity;
        }
        #endregion

        #region 查询记录＝socialAddMoneyEntity GetEntityByCode(string code)
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>数据实体</returns>
        public socialAddMoneyEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of the key, through the same GetDataTable path
            // as GetEntity.
            socialAddMoneyEntity socialAddMoneyEntity = new socialAddMoneyEntity(GetDataTable(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldCode, code)));
            return socialAddMoneyEntity;
        }
        #endregion
        #endregion

        #region SQL常规操作
        #region 增加记录＝string AddEntity(socialAddMoneyEntity socialAddMoneyEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="socialAddMoneyEntity">socialAddMoneyEntity数据实体</param>
        /// <returns>主键</returns>
        public string AddEntity(socialAddMoneyEntity socialAddMoneyEntity)
        {
            // Empty unless a key is read back or generated below, so an empty string can mean a
            // successful insert.
            string result = string.Empty;
            // When the sort code is null or zero, it is taken from the table sequence, and the
            // caller's entity is changed too.
            if (socialAddMoneyEntity.SortCode == null || socialAddMoneyEntity.SortCode == 0)
            {
                socialAddMoneyEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder receives Identity and ReturnId so it can decide how the key column is
            // handled and whether EndInsert returns a value.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, socialAddMoneyEntity.FieldId);
            // Without Identity, the entity's own Id is written and the method returns an empty
            // string.
            if (!Identity)
            {
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldId, socialAddMoneyEntity.Id);
            }
            else
            {
                // On Oracle and DB2 without ReturnId, the key is filled by the database from SEQ_
                // plus the upper-cased table name. For a table named abc, Oracle gets
                // SEQ_ABC.NEXTVAL and DB2 gets NEXT VALUE FOR SEQ_ABC, and no key is returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(socialAddMoneyEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(socialAddMoneyEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // On this branch Oracle and DB2 have ReturnId set, so the key is computed in
                    // code and can be returned. Other database types set no key here.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        //Maxid由程序自动计算
                        if (socialAddMoneyEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                // When the entity has no Id, the next value from
                                // BaseSequenceManager becomes both the inserted Id and the return
                                // value. A preset Id is written unchanged and result stays empty.
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse requires the sequence to come back as integer text.
                            socialAddMoneyEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(socialAddMoneyEntity.FieldId, socialAddMoneyEntity.Id);
                    }
                }
            }
            // Business columns are added after the key handling, so every insert path writes the
            // same set.
            SetEntity(sqlBuilder, socialAddMoneyEntity);
            // The create user columns are set only when a user is known; the creation time is
            // always the database's current time.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(socialAddMoneyEntity.FieldCreateOn);
            // A new row's modify user and time start out equal to its create values.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(socialAddMoneyEntity.FieldModifiedOn);

            // 取返回值
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only SQL Server and Access with Identity return the key that EndInsert reports;
                // a new identity of 17, for example, is returned as "17".
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert's result is dropped here, so the return value is the sequence key or
                // the empty string from earlier.
                sqlBuilder.EndInsert();
            }
            
            return result;
        }
        #endregion

        #region 更改记录＝int UpdateEntity(socialAddMoneyEntity socialAddMoneyEntity)
        /// <summary>
        /// 更改记录
        /// </summary>
        /// <param name="socialAddMoneyEntity">数据实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(socialAddMoneyEntity socialAddMoneyEntity)
        {
            // Built without the Identity flags, since an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column is set from the entity, even ones the caller did not change,
            // so updates should start from a loaded entity.
            SetEntity(sqlBuilder, socialAddMoneyEntity);
            // Only the modify columns are stamped; the create user and time keep their inserted
            // values.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(socialAddMoneyEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(socialAddMoneyEntity.FieldModifiedOn);
            // Matches the row by Id. SetEntity never writes Id, so the key cannot be changed
            // through an update.
            sqlBuilder.SetWhere(socialAddMoneyEntity.FieldId, socialAddMoneyEntity.Id);
            
            // Returns the row count that EndUpdate reports.
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置数据实体＝void SetEntity(SQLBuilder sqlBuilder, socialAddMoneyEntity socialAddMoneyEntity)
        /// <summary>
        /// 设置数据实体
        /// </summary>
        /// <param name="sqlBuilder">SqlHelper</param>
        /// <param name="socialAddMoneyEntity">socialAddMoneyEntity数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, socialAddMoneyEntity socialAddMoneyEntity)
        {
            // Shared by insert and update. Id and the audit columns are set by the callers, not
            // here.
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldCode, socialAddMoneyEntity.Code);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldName, socialAddMoneyEntity.Name);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSocial_no, socialAddMoneyEntity.Social_no);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSocial_People, socialAddMoneyEntity.Social_People);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSl_Money, socialAddMoneyEntity.Sl_Money);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSl_Date, socialAddMoneyEntity.Sl_Date);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSl_Oper, socialAddMoneyEntity.Sl_Oper);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldOrderNo, socialAddMoneyEntity.OrderNo);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldBookID, socialAddMoneyEntity.BookID);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldEndMoney, socialAddMoneyEntity.EndMoney);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldPayno, socialAddMoneyEntity.Payno);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldRemark, socialAddMoneyEntity.Remark);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldType, socialAddMoneyEntity.Type);
            // On insert, this may be the value AddEntity took from the table sequence.
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldSortCode, socialAddMoneyEntity.SortCode);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldDeletionStateCode, socialAddMoneyEntity.DeletionStateCode);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldEnabled, socialAddMoneyEntity.Enabled);
            sqlBuilder.SetValue(socialAddMoneyEntity.FieldDescription, socialAddMoneyEntity.Description);
			sqlBuilder.SetValue(socialAddMoneyEntity.FieldIsSuccess, socialAddMoneyEntity.IsSuccess);
            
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
            // Removes the row through the base Delete with an Id filter and returns the row count
            // it reports.
            return Delete(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldId, id));
        }
        #endregion

        #region 按属性比较的，获取修改记录＝string GetUpdateLog(socialAddMoneyEntity newEntity)
        /// <summary>
        /// 获取修改记录
        /// </summary>
        /// <param name="newEntity">socialAddMoneyEntity数据实体</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(socialAddMoneyEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id. An entity with no Id gives an empty
            // string, and int.Parse throws.
            socialAddMoneyEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLogs = new StringBuilder();
            // Nothing is logged when the runtime types differ, such as a subclass instance, or
            // when Equals reports the entities equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is compared. Each is passed with its
                // display name from GetPropertyName to BuildUpdateLog, and the results are joined
                // in property order.
                PropertyInfo[] properties = typeof(socialAddMoneyEntity).GetProperties();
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
            // This blank entity only serves the GetPropertyName lookup for the key.
            socialAddMoneyEntity entity = new socialAddMoneyEntity();
            // Reads the stored value of this single column through the base GetProperty, without
            // loading the whole row as an entity.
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
            // Loads the row once and compares every parameter with it; an empty list returns an
            // empty string.
            socialAddMoneyEntity oldEntity = GetEntity(id);
            StringBuilder updateLogs = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match an entity property name. Type.GetProperty returns null
                // otherwise, and the GetValue call then throws NullReferenceException.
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
