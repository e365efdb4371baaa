/*
 * Reads and writes log-hint rows through the inherited BaseManager state (table name, primary key,
 * DbHelper, UserInfo), which the constructors fill and every later call reads. Add and Update hand
 * off to AddEntity and UpdateEntity. Each of these opens an insert or update in SQLBuilder, lets
 * SetEntity write the shared business columns, stamps the creator and modifier columns, and
 * executes. GetEntity and GetEntityByCode turn a single-key query into a LogHintEntity. The
 * GetUpdateLog overloads load the stored values first, then pass each old/new pair with its
 * display name to the inherited BuildUpdateLog and join the fragments into one string.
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
    public class LogHintManager : BaseManager, IBaseManager
    {
        #region 构造函数

        /// <summary>
        /// Default setup that the other constructors reach through this(): it points the manager at
        /// the entity's own table and names Id as the primary key.
        /// </summary>
        public LogHintManager()
        {
            base.CurrentTableName = LogHintEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// Sets only the table name. It does not chain to this(), so PrimaryKey is not assigned
        /// here, and DbHelper and UserInfo are left for the caller to set.
        /// </summary>
        public LogHintManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        /// <param name="dbHelper"></param>
        public LogHintManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after this(), so the default table and key are already in place when the helper
            // is attached.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        /// <param name="userInfo"></param>
        public LogHintManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public LogHintManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public LogHintManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Replaces the default table name after the chained constructors have run. PrimaryKey
            // stays Id, while reads, writes and the sequence names built in AddEntity follow the
            // given table.
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        /// <param name="dtOptionInfo"></param>
        public LogHintManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stores the option table on the inherited dtOptionInfo field; no method in this class
            // reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 新增

        /// <summary>
        /// 新增
        /// </summary> 
        /// <param name="logHintEntity"></param>
        /// <returns></returns>
        public string Add(LogHintEntity logHintEntity)
        {
            return AddEntity(logHintEntity);
        }

        /// <summary>
        /// 新增
        /// </summary> 
        /// <param name="logHintEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(LogHintEntity logHintEntity, bool identity, bool returnId)
        {
            // These flags remain set on the manager after the call, so later calls to the
            // one-argument Add use them too.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(logHintEntity);
        }

        #endregion

        #region 修改

        /// <summary>
        /// 修改
        /// </summary> 
        /// <param name="logHintEntity"></param>
        /// <returns></returns>
        public int Update(LogHintEntity logHintEntity)
        {
            return UpdateEntity(logHintEntity);
        }

        #endregion

        #region 实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LogHintEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id; it does not return an empty entity.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public LogHintEntity GetEntity(int id)
        {
            // Queries for rows whose Id equals the given value and lets the entity's DataTable
            // constructor read the result.
            LogHintEntity logHintEntity = new LogHintEntity(GetDataTable(new KeyValuePair<string, object>(LogHintEntity.FieldId, id), 0, null));
            return logHintEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public LogHintEntity GetEntityByCode(string code)
        {
            // Same single-key lookup as GetEntity(int), but matched on the Code column instead of
            // Id.
            LogHintEntity logHintEntity = new LogHintEntity(GetDataTable(new KeyValuePair<string, object>(LogHintEntity.FieldCode, code), 0, null));
            return logHintEntity;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="logHintEntity"></param>
        /// <returns></returns>
        public string AddEntity(LogHintEntity logHintEntity)
        {
            // Stays empty unless an Oracle/DB2 sequence value or a SQL Server/Access insert result
            // is captured below; it is the method's return value.
            String maxId = string.Empty;
            // A null or zero SortCode counts as unset. It is filled before SetEntity runs, so the
            // generated value is the one written.
            if(logHintEntity.SortCode == null || (logHintEntity.SortCode != null && logHintEntity.SortCode ==0))
            {
                logHintEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, LogHintEntity.FieldId);
            // With Identity off, the caller's Id is written as it stands and the method returns an
            // empty string.
            if (!Identity)//非自增长，自行输入ID
            {
                sqlBuilder.SetValue(LogHintEntity.FieldId, logHintEntity.Id);
            }
            else//自动增加
            {
                // For Oracle and DB2 when the Id is not needed back, the key comes from a database
                // sequence inside the INSERT itself, so nothing has to be fetched first.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))//是oracle或DB2并且不返回Id
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this emits SEQ_ABC.NEXTVAL as the Id expression,
                        // so a sequence with that upper-cased name must exist.
                        sqlBuilder.SetFormula(LogHintEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 form of the same sequence draw, for example NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(LogHintEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else//其他数据库
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor DB2.
                    // Only Oracle and DB2 set Id explicitly here; every other database leaves the
                    // column out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A caller-supplied Id is kept. Only a null Id is fetched from
                        // BaseSequenceManager, and only that fetched value becomes the return
                        // value.
                        if (logHintEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(maxId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                maxId = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // Writes the parsed sequence value into the entity, so the caller's
                            // object also carries the new key. Non-numeric text makes int.Parse
                            // throw.
                            logHintEntity.Id = int.Parse(maxId);
                        }
                        sqlBuilder.SetValue(LogHintEntity.FieldId, logHintEntity.Id);
                    }
                }
            }
            SetEntity(sqlBuilder, logHintEntity);
            // Creator columns are written only when a user is attached; SetDBNow fills the
            // timestamp column either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogHintEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogHintEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LogHintEntity.FieldCreateOn);
            // On insert the modifier fields repeat the creator fields, so a fresh row names the
            // same user in both.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogHintEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogHintEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LogHintEntity.FieldModifiedOn);

            // Only SQL Server and Access with Identity on take the key from EndInsert's result.
            // Every other combination discards that result and keeps whatever maxId already holds.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))//非Oracle
            {
                maxId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Returns an empty string when Identity is off, when the Oracle/DB2 sequence formula
            // was used, when a caller-supplied Oracle/DB2 Id was kept, or for any other database
            // type.
            return maxId;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="logHintEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(LogHintEntity logHintEntity)
        {
            // Identity and ReturnId are not passed, since no key is generated on update.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column from SetEntity is set from the entity, including SortCode,
            // which an update does not regenerate.
            SetEntity(sqlBuilder, logHintEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(LogHintEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LogHintEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Creator columns are not in the SET list, so the original creator and creation time
            // are kept.
            sqlBuilder.SetDBNow(LogHintEntity.FieldModifiedOn);
            // Matches on Id alone, so the entity must carry the key of an existing row. The
            // integer from EndUpdate is passed straight back.
            sqlBuilder.SetWhere(LogHintEntity.FieldId, logHintEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 实体赋值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="logHintEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, LogHintEntity logHintEntity)
        {
            // Shared by AddEntity and UpdateEntity, so inserts and updates write the same column
            // set; adding a column here changes both.
            sqlBuilder.SetValue(LogHintEntity.FieldName, logHintEntity.Name);
            sqlBuilder.SetValue(LogHintEntity.FieldCode, logHintEntity.Code);
            sqlBuilder.SetValue(LogHintEntity.FieldType, logHintEntity.Type);
            sqlBuilder.SetValue(LogHintEntity.FieldTabCode, logHintEntity.TabCode);
            sqlBuilder.SetValue(LogHintEntity.FieldTabNM, logHintEntity.TabNM);
            sqlBuilder.SetValue(LogHintEntity.FieldLogText, logHintEntity.LogText);
            sqlBuilder.SetValue(LogHintEntity.FieldEnabled, logHintEntity.Enabled);
            sqlBuilder.SetValue(LogHintEntity.FieldDeletionStateCode, logHintEntity.DeletionStateCode);
            sqlBuilder.SetValue(LogHintEntity.FieldSortCode, logHintEntity.SortCode);
            sqlBuilder.SetValue(LogHintEntity.FieldDescription, logHintEntity.Description);
            sqlBuilder.SetValue(LogHintEntity.FieldTerminal, logHintEntity.Terminal);
        }

        #endregion

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Wraps the id in a one-element condition array for the inherited Delete, which then
            // acts on rows whose Id equals it.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(LogHintEntity.FieldId, id) });
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新修改实体</param>
        /// <returns>返回字符串</returns>
        public string GetUpdateLog(LogHintEntity newEntity)
        {
            // Reloads the stored row by the entity's Id. A null Id becomes an empty string, which
            // int.Parse rejects.
            LogHintEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Properties are compared only when the runtime types match and Equals reports a
            // difference; otherwise the log stays empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                //取得类中所有属性
                PropertyInfo[] oldEntityPropertyNames = typeof(LogHintEntity).GetProperties();
                object objOldValue = null;
                object objNewValue = null;
                // Walks every public property of LogHintEntity and reads the old and new value of
                // each through reflection.
                for (int i = 0; i < oldEntityPropertyNames.Length; i++)
                {
                    objOldValue = oldEntityPropertyNames[i].GetValue(oldEntity, null);
                    objNewValue = oldEntityPropertyNames[i].GetValue(newEntity, null);
                    // BuildUpdateLog gets the property name, its display name from GetPropertyName
                    // and both values. Its fragments are appended in the order GetProperties
                    // returns them.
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
            // This instance only supplies the display name for the key; it holds no data.
            LogHintEntity newLogHintEntity = new LogHintEntity();
            // The key is both the column passed to GetProperty for the stored value and the
            // property name for the display lookup, so it must be valid in both roles.
            Object oldValue = GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newLogHintEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            LogHintEntity oldEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            Object oldValue;
            Object newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of the entity. An unknown key makes
                // GetProperty return null, and the GetValue call then throws.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list yields an empty string, but the entity is still loaded from
            // the database first.
            return strUpdateLog.ToString();
        }
    }
}
