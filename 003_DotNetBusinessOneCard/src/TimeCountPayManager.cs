/*
 * Stores and loads rows of one table (by default TimeCountPayEntity.TableName) as
 * TimeCountPayEntity objects, using the inherited BaseManager helpers and SQLBuilder. Every
 * constructor path takes the Identity flag from TimeCountPayEntity.keyIsIdentity. AddEntity then
 * uses that flag, ReturnId and the DbHelper database type to decide how the Id column is filled.
 * Add and Update delegate to AddEntity and UpdateEntity, which share SetEntity for the business
 * columns and write the audit columns themselves. The GetUpdateLog overloads read stored values
 * and concatenate the BuildUpdateLog text for each old/new pair.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 计时计费参数设置
    /// </summary>
    public class TimeCountPayManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        public TimeCountPayManager()
        {
            CurrentTableName = TimeCountPayEntity.TableName;
            this.PrimaryKey = "Id";
            // The key strategy comes from the entity declaration, so AddEntity's Id branch follows
            // keyIsIdentity unless Add(entity, identity, returnId) replaces it.
            Identity = TimeCountPayEntity.keyIsIdentity;
        }

        /// <summary>
        /// Sets the same key column and identity flag as the parameterless constructor, but for the
        /// given table.
        /// </summary>
        public TimeCountPayManager(string tableName)
        {
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = TimeCountPayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        public TimeCountPayManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the table, key column and identity flag are already set when
            // the connection is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TimeCountPayManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        public TimeCountPayManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TimeCountPayManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Replaces the default table name after the chained constructors have run; the
            // identity flag from keyIsIdentity still applies.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 计时计费参数设置构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">操作信息表</param>
        public TimeCountPayManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Only stored here; no method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(TimeCountPayEntity timeCountPayEntity) 插入一条记录
        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        /// <returns></returns>
        public string Add(TimeCountPayEntity timeCountPayEntity)
        {
            return this.AddEntity(timeCountPayEntity);
        }

        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        /// <param name="identity">GUID主键是否自增</param>
        /// <param name="returnId">是否返回主键</param>
        /// <returns></returns>
        public string Add(TimeCountPayEntity timeCountPayEntity, bool identity, bool returnId)
        {
            // Overrides the keyIsIdentity value for this instance. The new flags persist, so later
            // inserts through the same manager use them too.
            Identity = identity;
            ReturnId = returnId;
            return this.AddEntity(timeCountPayEntity);
        }
        #endregion

        #region public int Update(TimeCountPayEntity timeCountPayEntity) 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        /// <returns></returns>
        public int Update(TimeCountPayEntity timeCountPayEntity)
        {
            return this.UpdateEntity(timeCountPayEntity);
        }
        #endregion

        #region public TimeCountPayEntity GetEntity(string id) 取得一个计时计费实体
        /// <summary>
        /// 取得一个计时计费实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public TimeCountPayEntity GetEntity(string id)
        {
            // id must be a decimal integer string. For example, "8" loads Id 8, while null, empty
            // or non-numeric text makes Int32.Parse throw.
            return this.GetEntity(Int32.Parse(id));
        }

        /// <summary>
        /// 取得一个计时计费实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public TimeCountPayEntity GetEntity(int id)
        {
            // Queries the table with Id = id through GetDataTable and constructs the entity from
            // the returned DataTable.
            var timeCountPayEntity = new TimeCountPayEntity(this.GetDataTable(new KeyValuePair<string, object>(TimeCountPayEntity.FieldId, id)));
            return timeCountPayEntity;
        }
        /// <summary>
        /// 按编号取得一个计时计费实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public TimeCountPayEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but keyed on the Code column.
            var timeCountPayEntity = new TimeCountPayEntity(this.GetDataTable(new KeyValuePair<string, object>(TimeCountPayEntity.FieldCode, code)));
            return timeCountPayEntity;
        }
        #endregion

        #region public string AddEntity(TimeCountPayEntity timeCountPayEntity) 插入一条记录
        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        /// <returns></returns>
        public string AddEntity(TimeCountPayEntity timeCountPayEntity)
        {
            // Remains empty unless an Id is taken from the sequence table or returned by EndInsert
            // below, so most branches return an empty string.
            String newId = String.Empty;
            #region 公共字段赋值

            // 序号 SortCode     
            if (timeCountPayEntity.SortCode == null || (timeCountPayEntity.SortCode == 0 && timeCountPayEntity.SortCode != null))
            {
                timeCountPayEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            #endregion

            var sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TimeCountPayEntity.FieldId);
            // With identity off, the Id on the entity is written as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(TimeCountPayEntity.FieldId, timeCountPayEntity.Id);
            }
            else
            {
                // Identity on without a returned Id, on Oracle or SQL Server: the Id is a sequence
                // expression named SEQ_ plus the upper-cased table name. For table xyz that is
                // SEQ_XYZ.NEXTVAL or NEXT VALUE FOR SEQ_XYZ. No Id is returned.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TimeCountPayEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(TimeCountPayEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Covers ReturnId true, or databases other than Oracle and SQL Server. Only
                    // the Oracle and SQL Server case writes an Id here; for other databases the Id
                    // column is omitted from the insert.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // An Id already on the entity is written unchanged and newId stays empty.
                        // Only a sequence-table value is returned; for example, "120" sets Id to
                        // 120 and the method returns "120".
                        if (timeCountPayEntity.Id == null)
                        {
                            // 从Sequence表得到Id
                            if (String.IsNullOrEmpty(newId))
                            {
                                var sequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                newId = sequenceManager.GetSequence(CurrentTableName);
                            }
                            timeCountPayEntity.Id = Int32.Parse(newId);
                        }
                        sqlBuilder.SetValue(TimeCountPayEntity.FieldId, timeCountPayEntity.Id);
                    }
                }
            }

            // SetEntity adds the business columns only; the Id and audit columns are handled
            // before and after this call.
            this.SetEntity(sqlBuilder, timeCountPayEntity);

            #region 创建信息
            // A new row gets the same user and database time in both the create and modify
            // columns. Without UserInfo only the timestamps are written.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TimeCountPayEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TimeCountPayEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TimeCountPayEntity.FieldCreateOn);
            #endregion

            #region 修改信息
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TimeCountPayEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TimeCountPayEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TimeCountPayEntity.FieldModifiedOn);
            #endregion

            // Access and SQL Server CE with identity on return the generated key from EndInsert,
            // which becomes the result. For all other cases the EndInsert return value is ignored.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SqlServerCe))
            {
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            return newId;
        }
        #endregion

        #region public int UpdateEntity(TimeCountPayEntity timeCountPayEntity) 修改一条记录
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        /// <returns></returns>
        public int UpdateEntity(TimeCountPayEntity timeCountPayEntity)
        {
            // Created without the identity flags, because an update does not generate a key.
            var sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The update sends all business columns with their current entity values. The create
            // columns are not included, so their stored values remain.
            this.SetEntity(sqlBuilder, timeCountPayEntity);
            #region 修改人员修改日期
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TimeCountPayEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TimeCountPayEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TimeCountPayEntity.FieldModifiedOn);
            #endregion
            // Restricts the update to the row with the entity's Id; the int from EndUpdate is
            // returned as is.
            sqlBuilder.SetWhere(TimeCountPayEntity.FieldId, timeCountPayEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion
        #region private void SetEntity(SQLBuilder sqlBuilder, TimeCountPayEntity timeCountPayEntity) 设置实体相应的字段
        /// <summary>
        /// 设置实体相应的字段
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="timeCountPayEntity">计时计费实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, TimeCountPayEntity timeCountPayEntity)
        {
            // Twenty-one business columns are passed, in the same order for insert and update. A
            // new entity field needs a matching line here to be persisted.
            sqlBuilder.SetValue(TimeCountPayEntity.FieldCode, timeCountPayEntity.Code);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldName, timeCountPayEntity.Name);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldCountType, timeCountPayEntity.CountType);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldFreeTimeHour, timeCountPayEntity.FreeTimeHour);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldFreeTimeMinute, timeCountPayEntity.FreeTimeMinute);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldUpLimite, timeCountPayEntity.UpLimite);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldFirstHour, timeCountPayEntity.FirstHour);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldFirstMinute, timeCountPayEntity.FirstMinute);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldFirstMoney, timeCountPayEntity.FirstMoney);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldSecondHour, timeCountPayEntity.SecondHour);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldSecondMinute, timeCountPayEntity.SecondMinute);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldSecondeMoney, timeCountPayEntity.SecondeMoney);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldDCMoney, timeCountPayEntity.DCMoney);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldEnabled, timeCountPayEntity.Enabled);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldDeletionStateCode, timeCountPayEntity.DeletionStateCode);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldSortCode, timeCountPayEntity.SortCode);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldDescription, timeCountPayEntity.Description);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldCountBack, timeCountPayEntity.CountBack);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldCountBackMoneyModel, timeCountPayEntity.CountBackMoneyModel);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldCountBackMoney, timeCountPayEntity.CountBackMoney);
            sqlBuilder.SetValue(TimeCountPayEntity.FieldSecondHourLimit,timeCountPayEntity.SecondHourLimit);
        }
        #endregion

        #region public int Delete(int id) 删除一条记录
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Removes rows matching the Id column through the inherited key/value Delete and
            // returns its result.
            return this.Delete(new KeyValuePair<string, object>(TimeCountPayEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(TimeCountPayEntity newEntity) 取更新日志
        /// <summary>
        /// 取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(TimeCountPayEntity newEntity)
        {
            // newEntity.Id has to be set. A null Id becomes an empty string, and Int32.Parse
            // inside GetEntity then throws.
            var oldEntity = this.GetEntity(newEntity.Id.ToString());
            var updateLog = new StringBuilder();
            // Builds a log only when both objects share the same runtime type and Equals reports
            // them unequal; otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type. It passes each old/new pair and
                // its GetPropertyName display name to BuildUpdateLog, appending the text in
                // property order.
                var propertyInfos = typeof(TimeCountPayEntity).GetProperties();
                for (var i = 0; i < propertyInfos.Length; i++)
                {
                    var oldValue = propertyInfos[i].GetValue(oldEntity, null);
                    var newValue = propertyInfos[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(propertyInfos[i].Name, newEntity.GetPropertyName(propertyInfos[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 取更新日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">参数配对</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The blank entity serves only to resolve the display name. The old value is fetched
            // from the stored row for this id through GetProperty.
            var timeCountPayEntity = new TimeCountPayEntity();
            var oldValue = this.GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, timeCountPayEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取更新日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">要更新的字段集</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored entity is loaded once, and all requested fields are read from that single
            // copy.
            var timeCountPayEntity = this.GetEntity(id);
            var updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each parameter.Key must equal a property name exactly. An unknown name makes
                // GetProperty return null, and the following GetValue call throws. An empty list
                // yields an empty string.
                var oldValue = timeCountPayEntity.GetType().GetProperty(parameter.Key).GetValue(timeCountPayEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, timeCountPayEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
