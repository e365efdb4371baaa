/*
 * Manages rows of a staff table on top of BaseManager. The constructors choose the table name, the
 * database helper and the current user. Add, Update, GetEntity and Delete wrap AddEntity,
 * UpdateEntity or the base class's filtered queries. AddEntity and UpdateEntity build their INSERT
 * and UPDATE statements with SQLBuilder and share SetEntity to write the same business columns.
 * AddEntity reads the Identity and ReturnId flags stored on the manager, so whatever the
 * three-argument Add sets stays in effect for later calls on the same instance. The GetUpdateLog
 * overloads load the stored row, pair old and new values, and concatenate what BuildUpdateLog
 * returns for each pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 人员表
    /// </summary>
    public class GvStaffManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GvStaffManager()
        {
            CurrentTableName = GvStaffEntity.TableName;
            // Only this constructor sets the key column name, so the constructors that chain to it
            // inherit it.
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName"></param>
        public GvStaffManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so only the table name is
            // set here.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        public GvStaffManager(IDbHelper dbHelper)
            : this()
        {
            // Chaining through this() means the default table name and key are set before the
            // helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo"></param>
        public GvStaffManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public GvStaffManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this(), then this(dbHelper), then this line, so the table, key,
            // helper and user are all set.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        /// <param name="tableName"></param>
        public GvStaffManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so the given name replaces
            // GvStaffEntity.TableName.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 插入一行
        /// <returns>主键{Id}</returns>
        /// </summary>
        public string Add(GvStaffEntity gvStaffEntity)
        {
            return AddEntity(gvStaffEntity);
        }

        /// <summary>
        /// 插入一行
        /// <returns>主键{Id}</returns>
        /// </summary>
        public string Add(GvStaffEntity gvStaffEntity, bool identity, bool returnId)
        {
            // The flags are stored on the manager rather than passed along, so they also govern
            // any later AddEntity call on this instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(gvStaffEntity);
        }

        /// <summary>
        /// 通过Id更新记录.
        /// </summary>
        /// <returns>影响的行数.</returns>
        public int Update(GvStaffEntity gvStaffEntity)
        {
            return UpdateEntity(gvStaffEntity);
        }

        /// <summary>
        /// 通过{Id}获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public GvStaffEntity GetEntity(string id)
        {
            // int.Parse throws a FormatException for a non-numeric id such as "abc".
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 通过{Id}获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public GvStaffEntity GetEntity(int id)
        {
            // The row is selected by an equality filter on the Id column, and the entity is filled
            // from the returned DataTable.
            GvStaffEntity gvStaffEntity = new GvStaffEntity(GetDataTable(new KeyValuePair<string, object>(GvStaffEntity.FieldId, id)));
            return gvStaffEntity;
        }

        /// <summary>
        /// 通过Code获取实体
        /// </summary>
        /// <param name="code">编码</param>
        public GvStaffEntity GetEntityByCode(string code)
        {
            // This works like the Id lookup but filters on the Code column.
            GvStaffEntity gvStaffEntity = new GvStaffEntity(GetDataTable(new KeyValuePair<string, object>(GvStaffEntity.FieldCode, code)));
            return gvStaffEntity;
        }

        /// <summary>
        /// 插入一行.
        /// </summary>
        /// <returns>主键{Id}</returns>
        public string AddEntity(GvStaffEntity gvStaffEntity)
        {
            // The key stays empty unless the Oracle/DB2 sequence branch or the SQL Server/Access
            // identity insert assigns it.
            string result = string.Empty;

            // 如果SortCode等于空 则赋值.
            if (!gvStaffEntity.SortCode.HasValue || gvStaffEntity.SortCode.Value == 0)
            {
                // A SortCode that is null or 0 is replaced by the table's next sequence value,
                // while a nonzero value such as 5 is kept.
                gvStaffEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, GvStaffEntity.FieldId);
            if (!Identity)
            {
                // Without Identity, the caller's Id is written as given and result stays empty, so
                // the method returns an empty string.
                sqlBuilder.SetValue(GvStaffEntity.FieldId, gvStaffEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // With Identity on and ReturnId off, the database fills Id from a sequence named
                // after the upper-cased table, e.g. table gv_staff gives SEQ_GV_STAFF.NEXTVAL on
                // Oracle, and no key is returned.
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    sqlBuilder.SetFormula(GvStaffEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    sqlBuilder.SetFormula(GvStaffEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // With Identity and ReturnId both on, a missing Id is drawn from
                // BaseSequenceManager before the insert, so the key is known and returned in
                // result.
                if (gvStaffEntity.Id == null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                        result = baseSequenceManager.GetSequence(CurrentTableName);
                    }
                    gvStaffEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(GvStaffEntity.FieldId, gvStaffEntity.Id);
            }
            // The business columns are set first, then the audit columns.
            SetEntity(sqlBuilder, gvStaffEntity);
            if (UserInfo != null)
            {
                // The user columns are written only when UserInfo is present, but the timestamps
                // are always set from the database clock through SetDBNow.
                sqlBuilder.SetValue(GvStaffEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvStaffEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GvStaffEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(GvStaffEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvStaffEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GvStaffEntity.FieldModifiedOn);
            // Only SQL Server and Access with Identity take the key from EndInsert's result. Other
            // databases return the sequence value or an empty string.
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
        public int UpdateEntity(GvStaffEntity gvStaffEntity)
        {
            // Updates use a builder without identity flags, since the Id only appears in the WHERE
            // clause.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The creation columns are left untouched, so only the modification user and time
            // change on update.
            SetEntity(sqlBuilder, gvStaffEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(GvStaffEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(GvStaffEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GvStaffEntity.FieldModifiedOn);
            // The WHERE clause uses the entity's Id, so an Id that matches no row changes 0 rows.
            sqlBuilder.SetWhere(GvStaffEntity.FieldId, gvStaffEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="gvStaffEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, GvStaffEntity gvStaffEntity)
        {
            // Id and the audit columns are not written here. Each caller adds them in the way that
            // fits insert or update.
            sqlBuilder.SetValue(GvStaffEntity.FieldCode, gvStaffEntity.Code);
            sqlBuilder.SetValue(GvStaffEntity.FieldCompanyId, gvStaffEntity.CompanyId);
            sqlBuilder.SetValue(GvStaffEntity.FieldCategoryId, gvStaffEntity.CategoryId);
            sqlBuilder.SetValue(GvStaffEntity.FieldDuty, gvStaffEntity.Duty);
            sqlBuilder.SetValue(GvStaffEntity.FieldSortCode, gvStaffEntity.SortCode);
            sqlBuilder.SetValue(GvStaffEntity.FieldDeletionStateCode, gvStaffEntity.DeletionStateCode);
            sqlBuilder.SetValue(GvStaffEntity.FieldEnabled, gvStaffEntity.Enabled);
            sqlBuilder.SetValue(GvStaffEntity.FieldDescription, gvStaffEntity.Description);
        }

        /// <summary>
        /// 通过Id删除记录.
        /// </summary>
        /// <returns>影响的行数.</returns>
        public int Delete(int id)
        {
            // This delegates to the base Delete with an equality filter on the Id column.
            return Delete(new KeyValuePair<string, object>(GvStaffEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(GvStaffEntity newEntity)
        {
            GvStaffEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // When the type check fails or Equals reports the two entities as equal, the loop is
            // skipped and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of GvStaffEntity is compared, and BuildUpdateLog decides
                // what text each old/new pair adds.
                foreach (PropertyInfo info in typeof(GvStaffEntity).GetProperties())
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
            // The stored value is read through the base GetProperty by the column name given in
            // the parameter key.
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
            GvStaffEntity gvStaffEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key is looked up by reflection as a property name, so a key with no
                // matching property makes GetProperty return null and the GetValue call throws.
                object oldValue = gvStaffEntity.GetType().GetProperty(parameter.Key).GetValue(gvStaffEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="staffEntity"></param>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        public string Add(GvStaffEntity staffEntity, out string statusCode)
        {
            string result = string.Empty;
            // This passes Identity false and ReturnId true, so the entity's own Id is inserted
            // and, following AddEntity's first branch, the returned key is empty.
            result = this.Add(staffEntity, false, true);
            // The status is set to OKAdd once Add returns. An exception from the insert propagates
            // before this line runs.
            statusCode = StatusCode.OKAdd.ToString();
            return result;
        }
    }
}
