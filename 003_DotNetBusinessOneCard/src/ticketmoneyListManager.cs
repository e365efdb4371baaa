/*
 * Stores card transaction records in a database table and reads them back, building each INSERT
 * and UPDATE with a SQLBuilder over the manager's DbHelper. The constructors set the table name,
 * the primary key "Id" and the identity flag, and can also set the DbHelper, the current user or
 * an option table. Add and Update pass to AddEntity and UpdateEntity. Both call SetEntity to write
 * the business columns, then add the audit columns, taking the user from UserInfo and the time
 * from the database. Reads filter GetDataTable on one column and wrap the result in an entity. The
 * GetUpdateLog overloads compare stored values with new ones by reflection and join the
 * BuildUpdateLog results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneyListManager
    /// 卡操作交易流水表
    /// </summary>
    public class ticketmoneyListManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public ticketmoneyListManager()
        {
            // The table name and the identity flag both come from the entity's static definitions,
            // so every other constructor that chains here starts from the same defaults.
            this.CurrentTableName = ticketmoneyListEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = ticketmoneyListEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public ticketmoneyListManager(string tableName)
        {
            // Only the table name changes. The key column stays "Id" and the identity flag still
            // comes from the entity, so the other table must have the same key layout.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = ticketmoneyListEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// 在事务里操作数据库时调用
        /// </summary>
        /// <param name="dbHelper">数据库操作类</param>
        public ticketmoneyListManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the default table name and key are set before the DbHelper is
            // attached. Every statement this manager builds then goes through that helper, and so
            // through any transaction it holds.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public ticketmoneyListManager(BaseUserInfo userInfo)
            : this()
        {
            // AddEntity and UpdateEntity read UserInfo to fill the creator and modifier columns.
            // When it is null, those columns are left out of the statement.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// 在事务里操作数据库时调用
        /// </summary>
        /// <param name="dbHelper">数据库操作类</param>
        /// <param name="userInfo">当前用户</param>
        public ticketmoneyListManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chaining through the DbHelper constructor means the table name here is the entity's
            // default.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库操作类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">表名</param>
        public ticketmoneyListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This assignment runs after the whole constructor chain, so it overrides the default
            // table name that this() set.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 权限使用
        /// </summary>
        /// <param name="dbHelper">数据库操作类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">权限用的表</param>
        public ticketmoneyListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is only stored here. No method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 新增
        /// 自动判断自增加还是新增
        /// </summary>
        /// <param name="ticketmoneyListEntity">数据表实体</param>
        /// <returns>新增加记录的Id</returns>
        public string Add(ticketmoneyListEntity ticketmoneyListEntity)
        {
            // Uses whatever Identity and ReturnId values the manager holds at the moment,
            // including values left behind by an earlier call to the three-argument Add.
            return this.AddEntity(ticketmoneyListEntity);
        }

        /// <summary>
        /// 新增
        /// 自动判断自增加还是新增
        /// </summary>
        /// <param name="ticketmoneyListEntity">数据表实体</param>
        /// <param name="identity">表是否自增</param>
        /// <param name="returnId">是否返回自增的ID</param>
        /// <returns>新增加记录的Id</returns>
        public string Add(ticketmoneyListEntity ticketmoneyListEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call returns, so they also shape any later
            // Add or AddEntity call made through the same instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(ticketmoneyListEntity);
        }

        /// <summary>
        /// 修改
        /// 简化对对象的插入和修改操作
        /// </summary>
        /// <param name="ticketmoneyListEntity">数据表实体</param>
        /// <returns>影响的行数</returns>
        public int Update(ticketmoneyListEntity ticketmoneyListEntity)
        {
            return this.UpdateEntity(ticketmoneyListEntity);
        }

        /// <summary>
        /// 取得实体类 ticketmoneyListEntity
        /// </summary>
        /// <param name="id">主健</param>
        /// <returns>ticketmoneyListEntity</returns>
        public ticketmoneyListEntity GetEntity(string id)
        {
            // int.Parse throws a FormatException when the id is not numeric, such as an empty
            // string, and an ArgumentNullException when it is null.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 取得实体类 ticketmoneyListEntity
        /// </summary>
        /// <param name="id">主健</param>
        /// <returns>ticketmoneyListEntity</returns>
        public ticketmoneyListEntity GetEntity(int id)
        {
            // The filter is a single equality on the Id column. The entity is built from whatever
            // table GetDataTable returns.
            ticketmoneyListEntity entity = new ticketmoneyListEntity(
                GetDataTable(
                    new KeyValuePair<string, object>(ticketmoneyListEntity.FieldId, id)
                )
            );
            return entity;
        }

        /// <summary>
        /// 取得实体类 ticketmoneyListEntity
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>ticketmoneyListEntity</returns>
        public ticketmoneyListEntity GetEntityByCode(string code)
        {
            // Same pattern as the id lookup, except the single equality filter is on the Code
            // column.
            ticketmoneyListEntity entity = new ticketmoneyListEntity(
                GetDataTable(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldCode, code)
                )
            );
            return entity;
        }
        /// <summary>
        /// 新增 ticketmoneyListEntity
        /// </summary>
        /// <param name="ticketmoneyListEntity">ticketmoneyListEntity</param>
        /// <returns>新增加的ID</returns>
        public string AddEntity(ticketmoneyListEntity ticketmoneyListEntity)
        {
            // id stays empty unless a sequence value is fetched or a MySQL or Access identity
            // insert returns one. So a non-identity table, or an Oracle or SQL Server table
            // without ReturnId, gets an empty string back even though the row is inserted. A
            // SortCode that is null or 0 is replaced below with the next value of the table's
            // sequence.
            string id = string.Empty;
            // 自动生成序号。
            if (ticketmoneyListEntity.SortCode == null || ticketmoneyListEntity.SortCode == 0)
            {
                // 使用最简单的方法，自动生成SortCode 
                ticketmoneyListEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder gets the identity and ReturnId flags, and BeginInsert gets the key
            // column, so the builder can decide how the key is produced and returned.
            DotNet.Utilities.SQLBuilder sqlBuilder = new DotNet.Utilities.SQLBuilder(DbHelper, this.Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ticketmoneyListEntity.FieldId);
            // For a non-identity table the caller must already have set Id, because it is written
            // as it stands.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldId, ticketmoneyListEntity.Id);
            }
            else
            {
                // 如果是在Oracle或SQLServer数据库里，使用序列取得主键
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketmoneyListEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(ticketmoneyListEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch is reached when ReturnId is true or the database is neither
                    // Oracle nor SQL Server. Only Oracle and SQL Server are handled here; any
                    // other type sets no key at this point.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 需要返回主键时，先取得序列号
                        if (ticketmoneyListEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = manager.GetSequence(CurrentTableName);
                            }
                            ticketmoneyListEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(ticketmoneyListEntity.FieldId, ticketmoneyListEntity.Id);
                    }
                }
            }
            // The business columns are added after the key. The audit columns follow, so they are
            // set last.
            SetEntity(sqlBuilder, ticketmoneyListEntity);
            //设置通用字段
            if (UserInfo != null)
            {
                // The creator columns are filled only when a user is known, but the creation time
                // is always taken from the database clock.
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneyListEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneyListEntity.FieldModifiedOn);
            // On MySQL and Access the identity value comes from EndInsert and becomes the returned
            // id. On every other database the insert runs and id keeps the value it had.
            if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// 更新 ticketmoneyListEntity
        /// </summary>
        /// <param name="ticketmoneyListEntity">ticketmoneyListEntity</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(ticketmoneyListEntity ticketmoneyListEntity)
        {
            // No identity flags are passed, because an update never produces a key.
            DotNet.Utilities.SQLBuilder sqlBuilder = new DotNet.Utilities.SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column that SetEntity maps is written from the entity as it stands, while the
            // creation columns are left untouched. To change only some columns, the caller must
            // start from a fully loaded entity.
            SetEntity(sqlBuilder, ticketmoneyListEntity);
            //设置通用字段
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneyListEntity.FieldModifiedOn);
            // The WHERE clause matches on Id alone, and the method returns the row count reported
            // by EndUpdate.
            sqlBuilder.SetWhere(ticketmoneyListEntity.FieldId, ticketmoneyListEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体类
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="ticketmoneyListEntity">ticketmoneyListEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, ticketmoneyListEntity ticketmoneyListEntity)
        {
            // Both insert and update use this one list of columns. Id and the audit columns are
            // not in it; the callers add those themselves.
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldCode, ticketmoneyListEntity.Code);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldName, ticketmoneyListEntity.Name);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldParentId, ticketmoneyListEntity.ParentId);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldCardno, ticketmoneyListEntity.Cardno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldLogiccardno, ticketmoneyListEntity.Logiccardno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPeople_id, ticketmoneyListEntity.People_id);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldOrderno, ticketmoneyListEntity.Orderno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldEcuno, ticketmoneyListEntity.Ecuno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldTerminalNum, ticketmoneyListEntity.TerminalNum);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldMcno, ticketmoneyListEntity.Mcno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPassdt, ticketmoneyListEntity.Passdt);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldTerminalSerialno, ticketmoneyListEntity.TerminalSerialno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldCardSerialno, ticketmoneyListEntity.CardSerialno);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldRectype, ticketmoneyListEntity.Rectype);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldAllowtimes, ticketmoneyListEntity.Allowtimes);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldStatus, ticketmoneyListEntity.Status);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldBackMoney, ticketmoneyListEntity.BackMoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldKind_no, ticketmoneyListEntity.Kind_no);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPosItem, ticketmoneyListEntity.PosItem);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPosItemType, ticketmoneyListEntity.PosItemType);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldBeforeMoney, ticketmoneyListEntity.BeforeMoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldRec_money, ticketmoneyListEntity.Rec_money);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldLastMoney, ticketmoneyListEntity.LastMoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPosttimes, ticketmoneyListEntity.Posttimes);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldBackTimes, ticketmoneyListEntity.BackTimes);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldCheckIP, ticketmoneyListEntity.CheckIP);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldIsWrite, ticketmoneyListEntity.IsWrite);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldSortCode, ticketmoneyListEntity.SortCode);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldDeletionStateCode, ticketmoneyListEntity.DeletionStateCode);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldEnabled, ticketmoneyListEntity.Enabled);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldDescription, ticketmoneyListEntity.Description);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldOperateOrder, ticketmoneyListEntity.OperateOrder);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldWillmoney, ticketmoneyListEntity.Willmoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldRebate, ticketmoneyListEntity.Rebate);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldOperateID, ticketmoneyListEntity.OperateID);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldUpLoaded, ticketmoneyListEntity.UpLoaded);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldMerchantInfoID, ticketmoneyListEntity.MerchantInfoID);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldIdnolist, ticketmoneyListEntity.Idnolist);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldIdnamelist, ticketmoneyListEntity.Idnamelist);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldInOut, ticketmoneyListEntity.InOut);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldISend, ticketmoneyListEntity.ISend);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPaymoney, ticketmoneyListEntity.Paymoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldGivemoney, ticketmoneyListEntity.Givemoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldRefundPaymoney, ticketmoneyListEntity.RefundPaymoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldRefundGivemoney, ticketmoneyListEntity.RefundGivemoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldLastPayMoney, ticketmoneyListEntity.LastPayMoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldLastGiveMoney, ticketmoneyListEntity.LastGiveMoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldPayType, ticketmoneyListEntity.PayType);
            // These two property names differ in letter case from their field constants. Here the
            // entity property is read directly, not through reflection by name.
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldAllGiveMoney, ticketmoneyListEntity.AllGivemoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldAllPayMoney, ticketmoneyListEntity.AllPaymoney);
            sqlBuilder.SetValue(ticketmoneyListEntity.FieldTActivitySessionId, ticketmoneyListEntity.TActivitySessionId);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主健</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Deletes by an equality filter on Id through the base Delete overload that takes one
            // key-value pair.
            return Delete(new KeyValuePair<string, object>(ticketmoneyListEntity.FieldId, id));
        }

        #region public string GetUpdateLog(ticketmoneyListEntity newEntity)
        /// <summary>
        /// 取得对象修改日志
        /// </summary>
        /// <param name="newEntity">实体类</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(ticketmoneyListEntity newEntity)
        {
            // The stored row is loaded through the string overload, so a null Id becomes "" and
            // int.Parse then throws a FormatException.
            ticketmoneyListEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A log is built only when the objects differ by Equals. If Equals reports them equal,
            // the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {

                // Every public property of the entity is compared. BuildUpdateLog receives the
                // property name, its display name from GetPropertyName, and the old and new
                // values, and the pieces are appended in the order reflection returns the
                // properties.
                PropertyInfo[] p = typeof(ticketmoneyListEntity).GetProperties();
                for (int i = 0; i < p.Length; i++)
                {
                    object oldValue = p[i].GetValue(oldEntity, null);
                    object newValue = p[i].GetValue(newEntity, null);

                    updateLog.Append(BuildUpdateLog(p[i].Name, newEntity.GetPropertyName(p[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameters)
        /// <summary>
        /// 取得对象修改日志
        /// 部分字段修改
        /// </summary>
        /// <param name="id">主健</param>
        /// <param name="parameter">修改值(字段Key,修改后的值)</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The new entity is used only to look up the display name. The old value is read from
            // the database for just this one column, through GetProperty(id, key).
            ticketmoneyListEntity entity = new ticketmoneyListEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得对象修改日志
        /// 部分字段修改
        /// </summary>
        /// <param name="id">主健</param>
        /// <param name="parameters">修改值(字段Key,修改后的值)</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The whole stored row is loaded once, and each parameter is compared against it. An
            // empty list returns an empty string.
            ticketmoneyListEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must be a public property name of the entity. Otherwise
                // GetProperty returns null and the GetValue call throws a NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
