/*
 * Reads and writes rows of one table (by default TicketZLYHRecordEntity.TableName) as
 * TicketZLYHRecordEntity objects, using the inherited BaseManager helpers and SQLBuilder. Add and
 * Update are thin wrappers over AddEntity and UpdateEntity. Both of those call SetEntity for the
 * business columns and then add the audit columns themselves. AddEntity decides how the Id column
 * is filled from the Identity and ReturnId flags held on the manager and from the database type of
 * DbHelper, so those must be in place before inserting. The GetUpdateLog overloads read stored
 * values, pair them with new ones and join the BuildUpdateLog text for each field.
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
    /// 通道折价优惠操作信息
    /// </summary>
    public class TicketZLYHRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        public TicketZLYHRecordManager()
        {
            CurrentTableName = TicketZLYHRecordEntity.TableName;
            // Key column name used by the inherited key-based helpers; only this constructor and
            // the constructors that chain to it assign it.
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so this path sets only the table name
        /// and leaves PrimaryKey unassigned here.
        /// </summary>
        public TicketZLYHRecordManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        public TicketZLYHRecordManager(IDbHelper dbHelper) : this()
        {
            // this() has already run, so the default table name and primary key are set before the
            // connection is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketZLYHRecordManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        public TicketZLYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketZLYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this name replaces the default table name
            // set by the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 通道折价优惠操作信息构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">操作信息表</param>
        public TicketZLYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept on the manager for inherited code; no method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region public string Add(TicketZLYHRecordEntity ticketZLYHRecordEntity) 插入一条记录
        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        /// <returns></returns>
        public string Add(TicketZLYHRecordEntity ticketZLYHRecordEntity)
        {
            return this.AddEntity(ticketZLYHRecordEntity);
        }

        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        /// <param name="identity">GUID主键是否自增</param>
        /// <param name="returnId">是否返回主键</param>
        /// <returns></returns>
        public string Add(TicketZLYHRecordEntity ticketZLYHRecordEntity, bool identity, bool returnId)
        {
            // These flags are stored on the instance, so later Add(entity) or AddEntity calls on
            // the same manager keep using them.
            Identity = identity;
            ReturnId = returnId;
            return this.AddEntity(ticketZLYHRecordEntity);
        }
        #endregion

        #region public int Update(TicketZLYHRecordEntity ticketZLYHRecordEntity) 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        /// <returns></returns>
        public int Update(TicketZLYHRecordEntity ticketZLYHRecordEntity)
        {
            return this.UpdateEntity(ticketZLYHRecordEntity);
        }
        #endregion

        #region public TicketZLYHRecordEntity GetEntity(string id) 取得一个通道折价优惠操作实体
        /// <summary>
        /// 取得一个通道折价优惠操作实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public TicketZLYHRecordEntity GetEntity(string id)
        {
            // id must be a decimal integer string. For example, "12" loads Id 12, while null,
            // empty or non-numeric text makes Int32.Parse throw.
            return this.GetEntity(Int32.Parse(id));
        }

        /// <summary>
        /// 取得一个通道折价优惠操作实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public TicketZLYHRecordEntity GetEntity(int id)
        {
            // Filters the table on Id = id through GetDataTable and builds the entity from the
            // resulting DataTable.
            var ticketZLYHRecordEntity = new TicketZLYHRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldId, id)));
            return ticketZLYHRecordEntity;
        }
        /// <summary>
        /// 按编号取得一个通道折价优惠操作实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public TicketZLYHRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column instead of Id.
            var ticketZLYHRecordEntity = new TicketZLYHRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldCode, code)));
            return ticketZLYHRecordEntity;
        }
        #endregion

        #region public string AddEntity(TicketZLYHRecordEntity ticketZLYHRecordEntity) 插入一条记录
        /// <summary>
        /// 插入一条新记录
        /// </summary>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        /// <returns></returns>
        public string AddEntity(TicketZLYHRecordEntity ticketZLYHRecordEntity)
        {
            // Stays empty unless an Id is drawn from the sequence table or returned by EndInsert
            // further down. In every other branch the caller receives an empty string.
            String newId = String.Empty;
            #region 公共字段赋值

            // 序号 SortCode     
            if (ticketZLYHRecordEntity.SortCode == null || (ticketZLYHRecordEntity.SortCode == 0 && ticketZLYHRecordEntity.SortCode != null))
            {
                ticketZLYHRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            #endregion

            var sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketZLYHRecordEntity.FieldId);
            // With identity off, the caller's Id is written exactly as supplied.
            if (!Identity)
            {
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldId, ticketZLYHRecordEntity.Id);
            }
            else
            {
                // Identity on, no returned Id, Oracle or SQL Server: the database fills Id from a
                // sequence named SEQ_ plus the upper-cased table name. For table abc that gives
                // SEQ_ABC.NEXTVAL or NEXT VALUE FOR SEQ_ABC. newId stays empty.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketZLYHRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(TicketZLYHRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor SQL
                    // Server. Only Oracle and SQL Server set the Id here; for other databases the
                    // Id column is left out of the insert.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A caller-supplied Id is kept and written, but newId then stays empty.
                        // Only an Id drawn here from BaseSequenceManager is returned: a sequence
                        // value "57" sets Id to 57 and the method returns "57".
                        if (ticketZLYHRecordEntity.Id == null)
                        {
                            // 从Sequence表得到Id
                            if (String.IsNullOrEmpty(newId))
                            {
                                var sequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                newId = sequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketZLYHRecordEntity.Id = Int32.Parse(newId);
                        }
                        sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldId, ticketZLYHRecordEntity.Id);
                    }
                }
            }

            // Adds the business columns; SetEntity never sets Id or any audit column, so those are
            // handled entirely around this call.
            this.SetEntity(sqlBuilder, ticketZLYHRecordEntity);

            #region 创建信息
            // On insert both creator and modifier are stamped, so a new row starts with the same
            // user and time in both. Without UserInfo only the two timestamps are set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketZLYHRecordEntity.FieldCreateOn);
            #endregion

            #region 修改信息
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketZLYHRecordEntity.FieldModifiedOn);
            #endregion

            // On Access and SQL Server CE with identity on, the new key comes back from EndInsert
            // and is returned as a string. For every other combination the EndInsert result is
            // discarded.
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

        #region public int UpdateEntity(TicketZLYHRecordEntity ticketZLYHRecordEntity) 修改一条记录
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        /// <returns></returns>
        public int UpdateEntity(TicketZLYHRecordEntity ticketZLYHRecordEntity)
        {
            // Built without the Identity and ReturnId flags, because an update never produces a
            // key.
            var sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column from SetEntity goes into the update with the entity's current
            // value. The create columns are not in the SET list, so they keep their stored values.
            this.SetEntity(sqlBuilder, ticketZLYHRecordEntity);
            #region 修改人员修改日期
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketZLYHRecordEntity.FieldModifiedOn);
            #endregion
            // Targets only the row whose Id equals the entity's Id; the method returns the int
            // from EndUpdate.
            sqlBuilder.SetWhere(TicketZLYHRecordEntity.FieldId, ticketZLYHRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion
        #region private void SetEntity(SQLBuilder sqlBuilder, TicketZLYHRecordEntity ticketZLYHRecordEntity) 设置实体相应的字段
        /// <summary>
        /// 设置实体相应的字段
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="ticketZLYHRecordEntity">通道折价优惠操作实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, TicketZLYHRecordEntity ticketZLYHRecordEntity)
        {
// All thirteen business columns are passed, in the same order for insert and update. A column
// added to the entity must also be added here to be saved.
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldName, ticketZLYHRecordEntity.Name);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldCode, ticketZLYHRecordEntity.Code);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldCardNO, ticketZLYHRecordEntity.CardNO);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldKind_no, ticketZLYHRecordEntity.Kind_no);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldLockersRightBackDetailID, ticketZLYHRecordEntity.LockersRightBackDetailID);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldEnabled, ticketZLYHRecordEntity.Enabled);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldDeletionStateCode, ticketZLYHRecordEntity.DeletionStateCode);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldSortCode, ticketZLYHRecordEntity.SortCode);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldDescription, ticketZLYHRecordEntity.Description);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldYouHuiType, ticketZLYHRecordEntity.YouHuiType);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldYouHuiValue, ticketZLYHRecordEntity.YouHuiValue);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldWuPinID, ticketZLYHRecordEntity.WuPinID);
sqlBuilder.SetValue(TicketZLYHRecordEntity.FieldGoodType, ticketZLYHRecordEntity.GoodType);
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
            // Deletes by the Id column through the inherited key/value Delete and returns its
            // result.
            return this.Delete(new KeyValuePair<string, object>(TicketZLYHRecordEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(TicketZLYHRecordEntity newEntity) 取更新日志
        /// <summary>
        /// 取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(TicketZLYHRecordEntity newEntity)
        {
            // newEntity.Id must be set. A null Id becomes an empty string, which Int32.Parse
            // inside GetEntity rejects.
            var oldEntity= this.GetEntity(newEntity.Id.ToString());
            var updateLog = new StringBuilder();
            // The log is built only when both objects have the same runtime type and Equals
            // reports them unequal; otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is compared. Each old/new pair goes to
                // BuildUpdateLog with the display name from GetPropertyName, and the fragments are
                // joined in property order.
                var propertyInfos = typeof(TicketZLYHRecordEntity).GetProperties();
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
            // This empty entity is used only to look up the display name. The old value is read
            // directly from the stored row through GetProperty, without loading a whole entity.
            var ticketZLYHRecordEntity = new TicketZLYHRecordEntity();
            var oldValue = this.GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, ticketZLYHRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取更新日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">要更新的字段集</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored entity once; each requested field is then read from it by
            // reflection.
            var ticketZLYHRecordEntity = this.GetEntity(id);
            var updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // parameter.Key must match a property name exactly. For an unknown name
                // GetProperty returns null and the GetValue call throws. An empty list produces an
                // empty string.
                var oldValue = ticketZLYHRecordEntity.GetType().GetProperty(parameter.Key).GetValue(ticketZLYHRecordEntity, null);
                var newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, ticketZLYHRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
