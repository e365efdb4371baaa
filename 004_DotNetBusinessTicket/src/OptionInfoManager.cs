/*
 * Reads and writes rows of the option table through the DbHelper and UserInfo held in BaseManager
 * state, which every method here uses. Reads go through GetDataTable with a single column/value
 * filter, and the result is wrapped into an OptionInfoEntity. AddEntity and UpdateEntity both
 * build SQL with SQLBuilder and share SetEntity for the business columns, then add the audit
 * columns themselves. The GetUpdateLog overloads load the stored values first and pass each
 * old/new pair to BuildUpdateLog, so they must run before an update is saved if they are to see
 * the previous state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 选项信息表
    /// </summary>
    public class OptionInfoManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OptionInfoManager()
        {
            // The table name and key column are fixed here; every inherited query and each SQL
            // statement built below uses CurrentTableName.
            CurrentTableName = OptionInfoEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public OptionInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this()
        {
            this.DbHelper = dbHelper;
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 通过{Id}获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public OptionInfoEntity GetEntity(string id)
        {
            // The id text is parsed as an int before filtering. A non-numeric or empty id throws
            // FormatException, null throws ArgumentNullException, and a value beyond int range
            // throws OverflowException.
            return new OptionInfoEntity(GetDataTable(new KeyValuePair<string, object>(OptionInfoEntity.FieldId, int.Parse(id))));
        }

        /// <summary>
        /// 通过Code获取实体
        /// </summary>
        /// <param name="code">编码</param>
        public OptionInfoEntity GetEntityByCode(string code)
        {
            return new OptionInfoEntity(GetDataTable(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, code)));
        }

        /// <summary>
        /// 插入一行.
        /// </summary>
        /// <returns>主键{Id}</returns>
        public string AddEntity(OptionInfoEntity optionInfoEntity)
        {
            string result = string.Empty;
            // A missing or zero SortCode is replaced with BaseClass.GetSequence for this table;
            // any other value, including a negative one, is kept.
            if (!optionInfoEntity.SortCode.HasValue || optionInfoEntity.SortCode.Value == 0)
            {
                optionInfoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, OptionInfoEntity.FieldId);
            // Key handling depends on Identity, ReturnId and the database type. Without Identity,
            // the caller's Id is written as is. The next two branches cover Oracle and DB2 only;
            // for other databases with Identity, the key column is left to the database.
            if (!Identity)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldId, optionInfoEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // The key comes from a sequence named after the upper-cased table name, so a
                    // table named option_info gives SEQ_OPTION_INFO.NEXTVAL. The database assigns
                    // the value, so result stays empty.
                    sqlBuilder.SetFormula(OptionInfoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    sqlBuilder.SetFormula(OptionInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // Reached only when ReturnId is true. An entity with no Id gets one from
                // BaseSequenceManager, which is stored on the entity and returned. An Id the
                // caller already set is written unchanged, and result stays empty.
                if (optionInfoEntity.Id == null)
                {
                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                    result = baseSequenceManager.GetSequence(CurrentTableName);
                    optionInfoEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(OptionInfoEntity.FieldId, optionInfoEntity.Id);
            }
            // The creation and modification stamps are both set on insert, and both times come
            // from SetDBNow rather than the client clock. The user columns are written only when
            // UserInfo is not null.
            SetEntity(sqlBuilder, optionInfoEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(OptionInfoEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(OptionInfoEntity.FieldModifiedOn);
            // Only SQL Server and Access with Identity take the new key from EndInsert's return
            // value; for example, an insert yielding 42 makes the method return "42".
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 通过Id更新记录.
        /// </summary>
        /// <returns>影响的行数.</returns>
        public int UpdateEntity(OptionInfoEntity optionInfoEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // SetEntity writes no create columns, so CreateOn, CreateUserId and CreateBy keep
            // their inserted values. Every business column is overwritten, including those left
            // null on the entity.
            SetEntity(sqlBuilder, optionInfoEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(OptionInfoEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(OptionInfoEntity.FieldId, optionInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="optionInfoEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, OptionInfoEntity optionInfoEntity)
        {
            // Shared by insert and update so both write the same column set; a column added to the
            // entity must be added here to be saved by either.
            sqlBuilder.SetValue(OptionInfoEntity.FieldCode, optionInfoEntity.Code);
            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionName, optionInfoEntity.OptionName);
            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionValue, optionInfoEntity.OptionValue);
            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionType, optionInfoEntity.OptionType);
            sqlBuilder.SetValue(OptionInfoEntity.FieldParentId, optionInfoEntity.ParentId);
            sqlBuilder.SetValue(OptionInfoEntity.FieldSystem, optionInfoEntity.System);
            sqlBuilder.SetValue(OptionInfoEntity.FieldLevelNum, optionInfoEntity.LevelNum);
            sqlBuilder.SetValue(OptionInfoEntity.FieldLevelCount, optionInfoEntity.LevelCount);
            sqlBuilder.SetValue(OptionInfoEntity.FieldSortCode, optionInfoEntity.SortCode);
            sqlBuilder.SetValue(OptionInfoEntity.FieldDeletionStateCode, optionInfoEntity.DeletionStateCode);
            sqlBuilder.SetValue(OptionInfoEntity.FieldEnabled, optionInfoEntity.Enabled);
            sqlBuilder.SetValue(OptionInfoEntity.FieldDescription, optionInfoEntity.Description);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(OptionInfoEntity newEntity)
        {
            // The old values are re-read from the database by the new entity's Id, so that Id must
            // already be stored.
            OptionInfoEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Each public property is passed through BuildUpdateLog and the pieces are
            // concatenated in reflection order; when Equals reports the two entities as equal, the
            // log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(OptionInfoEntity).GetProperties())
                {
                    object oldValue = info.GetValue(oldEntity, null);
                    object newValue = info.GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(info.Name, oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // GetProperty reads one stored value for the id, keyed by parameter.Key, so here the
            // key names a column.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The whole row is loaded once, and each key is looked up as a public property by
            // exact name. A key with no matching property makes GetProperty return null, and the
            // call then throws NullReferenceException.
            OptionInfoEntity entity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
