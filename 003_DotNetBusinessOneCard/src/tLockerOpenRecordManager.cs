/*
 * Persists locker door-opening records in one table, which is the entity's table name by default
 * or a caller-given name for split tables. Add and Update hand off to AddEntity and UpdateEntity,
 * which build SQL through SQLBuilder and share SetEntity for the twelve business columns. Both
 * then add the audit user columns and database-time columns themselves. How the Id is produced on
 * insert depends on the Identity and ReturnId flags held on the manager and on the database type.
 * The GetUpdateLog overloads read the stored row and pass old and new values to the base
 * BuildUpdateLog to build a change text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 开门记录业务
    /// </summary>
    public class tLockerOpenRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager()
        {
            // 表名
            base.CurrentTableName = tLockerOpenRecordEntity.TableName;
            // 单一主键
            PrimaryKey = "Id";
            // 主键是标识。如果采用雪花算法，在这里设置为false
            Identity = tLockerOpenRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        /// <param name="tableName">表名称，可用于分表</param>
        public tLockerOpenRecordManager(string tableName)
        {
            // 当前表名，可用于分表
            base.CurrentTableName = tableName;

            // 单一主键
            PrimaryKey = "Id";
            // 主键是标识。如果采用雪花算法，在这里设置为false
            Identity = tLockerOpenRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager(IDbHelper dbHelper)
            : this()
        {
            // The chained this() runs first, so table name, primary key and Identity are already
            // set when the helper is attached; every query and insert below goes through this
            // helper.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager(BaseUserInfo userInfo)
            : this()
        {
            // UserInfo may be left null; AddEntity and UpdateEntity then omit the user id and name
            // audit columns but still stamp the database time.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this() and then this(dbHelper) before this body, so the tableName
            // overload below replaces the default table name only after all other state is set.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // 当前表名，可用于分表
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 开门记录
        /// </summary>
        public tLockerOpenRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        /// <returns>主键</returns>
        public string Add(tLockerOpenRecordEntity tLockerOpenRecordEntity)
        {
            // Uses whatever Identity and ReturnId the manager currently holds, including values
            // left by an earlier call to the three-argument overload.
            return AddEntity(tLockerOpenRecordEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        /// <param name="identity">主键是否为标识</param>
        /// <param name="returnId">true返回主键Id，如果identity为false，此参数无效</param>
        /// <returns>主键</returns>
        public string Add(tLockerOpenRecordEntity tLockerOpenRecordEntity, bool identity, bool returnId)
        {
            // These assignments stay on the instance, so later Add(entity) calls on the same
            // manager keep these flags instead of the constructor's keyIsIdentity value.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tLockerOpenRecordEntity);
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        /// <returns></returns>
        public int Update(tLockerOpenRecordEntity tLockerOpenRecordEntity)
        {
            return UpdateEntity(tLockerOpenRecordEntity);
        }
        #endregion

        #region 获得实体
        /// <summary>
        /// 取得tLockerOpenRecordEntity实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tLockerOpenRecordEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, so a bad id fails here before any
            // query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 取得tLockerOpenRecordEntity实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tLockerOpenRecordEntity GetEntity(int id)
        {
            // Queries with the single condition Id = id and passes the resulting table to the
            // entity constructor, which fills the entity from it.
            return new tLockerOpenRecordEntity(GetDataTable(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldId, id)));
        }


        /// <summary>
        /// 取得tLockerOpenRecordEntity实体
        /// </summary>
        /// <param name="code">唯一编号</param>
        /// <returns></returns>
        public tLockerOpenRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but it filters on the Code column, which the summary
            // describes as a unique number.
            return new tLockerOpenRecordEntity(GetDataTable(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldCode, code)));
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        /// <returns>主键</returns>
        public string AddEntity(tLockerOpenRecordEntity tLockerOpenRecordEntity)
        {
            string returnValue = string.Empty;
            // A SortCode of null or 0 is replaced with the next value of a sequence keyed by the
            // current table name, so a split table draws from its own name's sequence; any other
            // value, such as 15, is kept.
            if (tLockerOpenRecordEntity.SortCode == null || tLockerOpenRecordEntity.SortCode == 0)
            {
                tLockerOpenRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives the same Identity and ReturnId flags, which decide whether
            // EndInsert reports a generated key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tLockerOpenRecordEntity.FieldId);
            // With a non-identity key, for example a snowflake id, the Id must already be on the
            // entity and is written as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldId, tLockerOpenRecordEntity.Id);
            }
            else
            {
                // With an identity key and no returned id on Oracle or SQL Server, the key comes
                // from a database sequence named SEQ_ plus the upper-cased table name and is
                // evaluated inside the INSERT. For a table named tLockerOpenRecord this gives
                // SEQ_TLOCKEROPENRECORD.NEXTVAL or NEXT VALUE FOR SEQ_TLOCKEROPENRECORD, and
                // returnValue stays empty.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tLockerOpenRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tLockerOpenRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // When an id must be returned on Oracle or SQL Server, the key is fetched in
                    // advance from BaseSequenceManager for this table and written explicitly, and
                    // the fetched value is returned. An entity that already carries an Id keeps
                    // it, and returnValue then stays empty.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (tLockerOpenRecordEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                returnValue = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse needs the sequence value to be numeric text; anything else
                            // throws before the insert runs.
                            tLockerOpenRecordEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldId, tLockerOpenRecordEntity.Id);
                    }
                }
            }
            // Id is not part of SetEntity, so it is written only by the branches above; the
            // business columns go in before the audit columns.
            SetEntity(sqlBuilder, tLockerOpenRecordEntity);
            // Without a user, the creating-user columns are left out of the INSERT, while CreateOn
            // is still filled.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            // SetDBNow takes the time from the database rather than from the application host, for
            // both CreateOn and ModifiedOn.
            sqlBuilder.SetDBNow(tLockerOpenRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tLockerOpenRecordEntity.FieldModifiedOn);

            // On MySql and Access with an identity key, no Id column was set, so the generated key
            // is read from EndInsert's result. On any database type not handled by the branches
            // above, an identity insert returns an empty string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Holds a key only on the pre-fetched sequence path or the MySql/Access path;
            // otherwise it is empty, and non-identity callers already hold their Id.
            return returnValue;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        /// <returns></returns>
        public int UpdateEntity(tLockerOpenRecordEntity tLockerOpenRecordEntity)
        {
            // Built without the Identity and ReturnId flags, because an update never generates a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All twelve mapped columns take the entity's current values, so the expected input is
            // a loaded entity with changes applied; the creation audit columns are never touched
            // here.
            SetEntity(sqlBuilder, tLockerOpenRecordEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tLockerOpenRecordEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is changed; EndUpdate's result is
            // returned as it stands.
            sqlBuilder.SetWhere(tLockerOpenRecordEntity.FieldId, tLockerOpenRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体
        /// <summary>
        /// 设置tLockerOpenRecordEntity实体
        /// </summary>
        /// <param name="tLockerOpenRecordEntity">tLockerOpenRecordEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tLockerOpenRecordEntity tLockerOpenRecordEntity)
        {
            // These twelve columns are written by both insert and update, so a column missing from
            // this list is written by neither.
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldName, tLockerOpenRecordEntity.Name);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldCode, tLockerOpenRecordEntity.Code);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldLockerID, tLockerOpenRecordEntity.LockerID);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldDoorID, tLockerOpenRecordEntity.DoorID);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldOpenTime, tLockerOpenRecordEntity.OpenTime);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldOpenUserID, tLockerOpenRecordEntity.OpenUserID);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldOpenType, tLockerOpenRecordEntity.OpenType);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldEnabled, tLockerOpenRecordEntity.Enabled);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldDeletionStateCode, tLockerOpenRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldSortCode, tLockerOpenRecordEntity.SortCode);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldDescription, tLockerOpenRecordEntity.Description);
            sqlBuilder.SetValue(tLockerOpenRecordEntity.FieldTaxCode, tLockerOpenRecordEntity.TaxCode);
        } 
        #endregion

        #region 删除
        /// <summary>
        /// 从数据库删除
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Passes a single Id condition to the base Delete; the summary states the result is
            // the affected row count.
            return Delete(new KeyValuePair<string, object>(tLockerOpenRecordEntity.FieldId, id));
        }
        #endregion

        #region 获取更改历史
        /// <summary>
        /// 取得tLockerOpenRecordEntity实体更改历史
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>更新的日志</returns>
        public string GetUpdateLog(tLockerOpenRecordEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id, so the record must already exist and
            // the Id must be numeric.
            tLockerOpenRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder ChangeHistory = new StringBuilder();
            // The properties are compared only when both objects have the same type and Equals
            // reports a difference; otherwise an empty string is returned.
            if ((oldEntity.GetType() == newEntity.GetType()) && (!oldEntity.Equals(newEntity)))
            {
                // Every public property of the entity type is visited, and BuildUpdateLog gets the
                // property name, its display name from GetPropertyName and both values; the texts
                // are appended in reflection order.
                PropertyInfo[] properties = typeof(tLockerOpenRecordEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    ChangeHistory.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return ChangeHistory.ToString();
        }

        /// <summary>
        /// 取得更改更改历史
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        /// <returns>更改的日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tLockerOpenRecordEntity newEntity = new tLockerOpenRecordEntity();
            // The stored value comes from the base GetProperty by id and column key; the fresh
            // entity serves only to look up the display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得更改更改历史
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>更改的日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tLockerOpenRecordEntity oldEntity = GetEntity(id);
            StringBuilder ChangeHistory = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must exactly match a public property name of the entity, because
                // GetProperty returns null for an unknown name and calling GetValue on that null
                // throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Log entries are appended in the order of the parameters list, one BuildUpdateLog
                // result per entry.
                ChangeHistory.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return ChangeHistory.ToString();
        }
        #endregion
    }
}
