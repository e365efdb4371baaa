/*
 * Reads and writes log-record rows: the constructors set the inherited table name, primary key,
 * DbHelper and UserInfo, and every later call depends on them. Inserts and updates share one path.
 * AddEntity or UpdateEntity opens a statement in SQLBuilder, SetEntity fills the business columns
 * including MerchantInfoID, audit columns are stamped, and the statement is executed. Single-row
 * reads build a LogRecordEntity from a one-key DataTable query. The GetUpdateLog overloads fetch
 * stored values before comparing them with new ones, and join the inherited BuildUpdateLog output
 * into a single string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    ///  数据表管理
    /// </summary>
    public class LogRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// Baseline that the helper and user constructors chain to: it binds the manager to
        /// LogRecordEntity's table and names Id as the primary key.
        /// </summary>
        public LogRecordManager()
        {
            base.CurrentTableName = LogRecordEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// Standalone constructor that only sets the table. PrimaryKey, DbHelper and UserInfo are
        /// not assigned here.
        /// </summary>
        public LogRecordManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        /// <param name="dbHelper"></param>
        public LogRecordManager(IDbHelper dbHelper)
            : this()
        {
            // The chained this() has already set the table and key, so this adds only the database
            // helper.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        /// <param name="userInfo"></param>
        public LogRecordManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public LogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        /// <param name="tableName"></param>
        public LogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the whole chain, so it overrides the default table while PrimaryKey keeps
            // the value Id. The sequence names built in AddEntity also use this name.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        /// <param name="dtOptionInfo"></param>
        public LogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the option table in the inherited dtOptionInfo field; nothing in this class
            // reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 新增

        /// <summary>
        /// 新增
        /// </summary> 
        /// <param name="logRecordEntity"></param>
        /// <returns></returns>
        public string Add(LogRecordEntity logRecordEntity)
        {
            return AddEntity(logRecordEntity);
        }

        /// <summary>
        /// 新增
        /// </summary> 
        /// <param name="logRecordEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(LogRecordEntity logRecordEntity, bool identity, bool returnId)
        {
            // Assigning these flags changes the manager itself, so they stay in force for every
            // later insert made through it.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(logRecordEntity);
        }

        #endregion

        #region 修改

        /// <summary>
        /// 修改
        /// </summary> 
        /// <param name="logRecordEntity"></param>
        /// <returns></returns>
        public int Update(LogRecordEntity logRecordEntity)
        {
            return UpdateEntity(logRecordEntity);
        }

        #endregion

        #region 实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LogRecordEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LogRecordEntity GetEntity(int id)
        {
            // Builds the entity from a DataTable filtered on Id equal to the given value.
            LogRecordEntity logRecordEntity = new LogRecordEntity(GetDataTable(new KeyValuePair<string, object>(LogRecordEntity.FieldId, id), 0, null));
            return logRecordEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public LogRecordEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on the Code column rather than Id.
            LogRecordEntity logRecordEntity = new LogRecordEntity(GetDataTable(new KeyValuePair<string, object>(LogRecordEntity.FieldCode, code), 0, null));
            return logRecordEntity;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="logRecordEntity"></param>
        /// <returns></returns>
        public string AddEntity(LogRecordEntity logRecordEntity)
        {
            // Becomes the return value. It is filled only from an Oracle/DB2 sequence fetch or
            // from a SQL Server/Access EndInsert result.
            String maxId = string.Empty;
            // Null and zero both mean no sort order yet. The value is assigned before SetEntity so
            // that it is included in the insert.
            if(logRecordEntity.SortCode == null || (logRecordEntity.SortCode != null && logRecordEntity.SortCode ==0))
            {
                logRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, LogRecordEntity.FieldId);
            // The caller's Id goes in unchanged, and maxId stays empty, so the method returns an
            // empty string.
            if (!Identity)//非自增长，自行输入ID
            {
                sqlBuilder.SetValue(LogRecordEntity.FieldId, logRecordEntity.Id);
            }
            else//自动增加
            {
                // When Oracle or DB2 need not report the Id, the sequence is read inside the
                // INSERT statement instead of being fetched beforehand.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))//是oracle或DB2并且不返回Id
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // With a table named abc the Id expression becomes SEQ_ABC.NEXTVAL, so the
                        // sequence must follow the SEQ_ plus upper-case table naming.
                        sqlBuilder.SetFormula(LogRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 form of the same draw, for example NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(LogRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else//其他数据库
                {
                    // Covers ReturnId true on Oracle/DB2, and any other database type. For the
                    // latter nothing is set for Id, so the database fills it.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity wins; only a null Id triggers the
                        // BaseSequenceManager fetch, and maxId is left empty otherwise.
                        if (logRecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(maxId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                maxId = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The parsed value is stored back on the caller's entity, so it sees
                            // its new key. Text that is not an integer makes int.Parse throw.
                            logRecordEntity.Id = int.Parse(maxId);
                        }
                        sqlBuilder.SetValue(LogRecordEntity.FieldId, logRecordEntity.Id);
                    }
                }
            }
            // Business columns come after the key decision, so the SortCode filled above is
            // already on the entity when SetEntity reads it.
            SetEntity(sqlBuilder, logRecordEntity);
            // Without a user, the creator id and name are not written at all; the creation time
            // from SetDBNow is set regardless.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LogRecordEntity.FieldCreateOn);
            // At creation time the modifier columns receive the same user and a fresh timestamp,
            // matching the creator values.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LogRecordEntity.FieldModifiedOn);

            // SQL Server and Access with Identity on are the only case where EndInsert's result is
            // kept as the returned key.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))//非Oracle
            {
                maxId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Worked outcomes: SQL Server with Identity returns the inserted key as text; Oracle
            // with ReturnId false returns an empty string; Oracle with ReturnId true and a null Id
            // returns the sequence value; Identity off returns an empty string.
            return maxId;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="logRecordEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(LogRecordEntity logRecordEntity)
        {
            // Update needs neither the Identity nor the ReturnId flag, so the builder is created
            // with the helper alone.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The full business column set is written again from the entity. SortCode is taken as
            // it stands and is not regenerated on update.
            SetEntity(sqlBuilder, logRecordEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // The Create* columns are not touched, so the creator data from AddEntity survives
            // every update.
            sqlBuilder.SetDBNow(LogRecordEntity.FieldModifiedOn);
            // The row is chosen by Id alone. EndUpdate's integer result is returned unchanged.
            sqlBuilder.SetWhere(LogRecordEntity.FieldId, logRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 实体赋值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="logRecordEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, LogRecordEntity logRecordEntity)
        {
            // Single column list used by both insert and update, so the two stay in step when
            // columns change.
            sqlBuilder.SetValue(LogRecordEntity.FieldName, logRecordEntity.Name);
            sqlBuilder.SetValue(LogRecordEntity.FieldCode, logRecordEntity.Code);
            sqlBuilder.SetValue(LogRecordEntity.FieldType, logRecordEntity.Type);
            sqlBuilder.SetValue(LogRecordEntity.FieldTabCode, logRecordEntity.TabCode);
            sqlBuilder.SetValue(LogRecordEntity.FieldTabNM, logRecordEntity.TabNM);
            sqlBuilder.SetValue(LogRecordEntity.FieldLogText, logRecordEntity.LogText);
            sqlBuilder.SetValue(LogRecordEntity.FieldEnabled, logRecordEntity.Enabled);
            sqlBuilder.SetValue(LogRecordEntity.FieldDeletionStateCode, logRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(LogRecordEntity.FieldSortCode, logRecordEntity.SortCode);
            sqlBuilder.SetValue(LogRecordEntity.FieldDescription, logRecordEntity.Description);
            sqlBuilder.SetValue(LogRecordEntity.FieldTerminal, logRecordEntity.Terminal);
            // MerchantInfoID is written on both insert and update through this shared list.
            sqlBuilder.SetValue(LogRecordEntity.FieldMerchantInfoID, logRecordEntity.MerchantInfoID);
        }

        #endregion

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Builds a single Id condition and defers the actual removal or voiding to the
            // inherited Delete.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(LogRecordEntity.FieldId, id) });
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新修改实体</param>
        /// <returns>返回字符串</returns>
        public string GetUpdateLog(LogRecordEntity newEntity)
        {
            // Looks up the stored row by the new entity's Id. A null Id turns into an empty
            // string, which int.Parse rejects.
            LogRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Nothing is compared unless both objects share a runtime type and Equals finds them
            // different; in that case the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                //取得类中所有属性
                PropertyInfo[] oldEntityPropertyNames = typeof(LogRecordEntity).GetProperties();
                object objOldValue = null;
                object objNewValue = null;
                // Reflection visits each public property of LogRecordEntity and fetches its value
                // from the stored entity and from the new one.
                for (int i = 0; i < oldEntityPropertyNames.Length; i++)
                {
                    objOldValue = oldEntityPropertyNames[i].GetValue(oldEntity, null);
                    objNewValue = oldEntityPropertyNames[i].GetValue(newEntity, null);
                    // Each property yields one BuildUpdateLog fragment built from its name, its
                    // display name and both values. The fragments are joined in the order
                    // GetProperties returns.
                    strUpdateLog.Append(BuildUpdateLog(oldEntityPropertyNames[i].Name, newEntity.GetPropertyName(oldEntityPropertyNames[i].Name), objOldValue, objNewValue));
                }
            }
            return strUpdateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Created only so that GetPropertyName can supply the display name; none of its values
            // are used.
            LogRecordEntity newLogRecordEntity = new LogRecordEntity();
            // parameter.Key is used both as the column name for GetProperty and as the property
            // name for GetPropertyName, so the two must coincide.
            Object oldValue = GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newLogRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            LogRecordEntity oldEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            Object oldValue;
            Object newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Reads the old value by reflecting on a property named exactly as the key. A key
                // with no matching public property makes GetProperty return null, and GetValue
                // then throws.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // One fragment per parameter, in list order. An empty list still loads the entity and
            // then returns an empty string.
            return strUpdateLog.ToString();
        }
    }
}
