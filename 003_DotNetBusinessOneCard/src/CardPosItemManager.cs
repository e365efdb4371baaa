/*
 * Maps CardPosItem entities to table rows and back through the inherited BaseManager members.
 * CurrentTableName, PrimaryKey, Identity, ReturnId, DbHelper and UserInfo are instance state that
 * every call reads. Inserts and updates build their statement with a SQLBuilder. Both fill the
 * business columns through the private SetEntity, then add audit columns from UserInfo and the
 * database clock. Reads wrap the DataTable from GetDataTable, filtered by Id or Code, in a new
 * entity. The update-log methods load the stored values first and concatenate what BuildUpdateLog
 * returns for each old and new value pair.
 */
using System;
using System.Collections.Generic;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务实体层 类 CardPosItem 对应表 CardPosItem
    /// </summary>
    public class CardPosItemManager : BaseManager, IBaseManager
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemManager()
        {
            #region 默认构造函数

            // The default table name comes from the entity class; the overload that takes a table
            // name and the three-argument overloads replace it afterwards.
            CurrentTableName = CardPosItemEntity.TableName;
            PrimaryKey = "Id";
            // 注意:
            // 由于SQLite对自增字段的类型,数值等有特定要求,否则会出现"主键不匹配"的错误.
            // 如要兼容SQLite,请将 Identity 的值改为 false
            Identity = CardPosItemEntity.keyIsIdentity;

            #endregion
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemManager(string tableName)
        {
            // This overload does not chain to the default one, so it repeats the key and identity
            // settings itself and leaves DbHelper and UserInfo unset.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            // 注意:
            // 由于SQLite对自增字段的类型,数值等有特定要求,否则会出现"主键不匹配"的错误.
            // 如要兼容SQLite,请将 Identity 的值改为 false
            Identity = CardPosItemEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        public CardPosItemManager(IDbHelper dbHelper)
            : this()
        {
            // Chains to the default constructor first, so the table name, key and identity flag
            // are already in place when the helper is attached.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemManager(BaseUserInfo userInfo)
            : this()
        {
            // With UserInfo set, inserts and updates fill the creator and modifier id and name
            // columns; without it those columns are left out and only the timestamps are written.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        /// <param name="userInfo">用户信息</param>
        public CardPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">当前管理器的表名字</param>
        public CardPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Runs after the whole chain this() → this(dbHelper) → this(dbHelper, userInfo), so
            // this table name overrides the entity's default while PrimaryKey and Identity keep
            // the default values.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数(字段权限专用)
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">节点操作信息列表</param>
        public CardPosItemManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Keeps the option table in the inherited dtOptionInfo field; the helper and user come
            // from the chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region Add CardPosItem 新增记录信息

        /// <summary>
        /// 新增记录信息
        /// </summary>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        /// <returns>最后插入的自动增号ID</returns>
        public string Add(CardPosItemEntity cardPosItemEntity)
        {
            // Uses whatever Identity and ReturnId the manager currently holds, including values
            // left behind by an earlier call to the three-argument Add.
            return AddEntity(cardPosItemEntity);
        }

        /// <summary>
        /// 新增记录信息
        /// </summary>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        /// <param name="identity">主键是否自增;如果是自增序列,在也不插入主键值</param>
        /// <param name="returnId">返回自增F序列段</param>
        /// <returns></returns>
        public string Add(CardPosItemEntity cardPosItemEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call, so later Add(entity) calls on the
            // same manager insert with them too.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardPosItemEntity);
        }

        #endregion

        #region Update CardPosItem 更新记录信息

        /// <summary>
        /// 更新记录信息
        /// </summary>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        /// <returns>影响的行数</returns>
        public int Update(CardPosItemEntity cardPosItemEntity)
        {
            return UpdateEntity(cardPosItemEntity);
        }

        #endregion

        #region GetEntity 取得CardPosItem实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>CardPosItem实体</returns>
        public CardPosItemEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id instead of returning an entity; for
            // example "12" becomes 12 and is looked up through the int overload.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>CardPosItem实体</returns>
        public CardPosItemEntity GetEntity(int id)
        {
            // Filters the table on the Id column and builds the entity from the resulting
            // DataTable, so what comes back for a missing row depends on the entity's DataTable
            // constructor.
            var result = new CardPosItemEntity(GetDataTable(new KeyValuePair<string, object>(CardPosItemEntity.FieldId, id)));
            return result;
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="code">业务流水号</param>
        /// <returns>CardPosItem实体</returns>
        public CardPosItemEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id, but the filter is on the Code column.
            var result = new CardPosItemEntity(GetDataTable(new KeyValuePair<string, object>(CardPosItemEntity.FieldCode, code)));
            return result;
        }

        #endregion

        #region AddEntity 新增 CardPosItem 实体

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        /// <returns>自动增量</returns>
        public string AddEntity(CardPosItemEntity cardPosItemEntity)
        {
            // This is the value returned to the caller. It stays empty unless a sequence value is
            // fetched below or MySQL/SQLite hand back the generated key, so an insert with
            // Identity false returns an empty string.
            string identity = string.Empty;

            // 获取一个自动增号
            if (!(cardPosItemEntity.SortCode != null && cardPosItemEntity.SortCode != 0))
            {
                // A null or zero SortCode is replaced with the next value from
                // BaseClass.GetSequence for this table. For example, SortCode 0 gets a fresh
                // number while SortCode 7 is kept. The new value is written back onto the caller's
                // entity.
                cardPosItemEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // 生成SQL语句
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardPosItemEntity.FieldId);
            // There are three paths for the key. Identity false writes the caller's Id. Identity
            // true without ReturnId on Oracle or SQL Server lets a database sequence fill it.
            // Otherwise Oracle and SQL Server get a number from BaseSequenceManager, and other
            // databases leave Id out of the insert.
            if (!Identity)
            {
                sqlBuilder.SetValue(CardPosItemEntity.FieldId, cardPosItemEntity.Id);
            }
            else
            {
                // 返回序列
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named CardPosItem this yields SEQ_CARDPOSITEM.NEXTVAL, so a
                        // sequence with that upper-cased name must exist in the Oracle schema.
                        sqlBuilder.SetFormula(CardPosItemEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // SQL Server form of the same sequence, e.g. NEXT VALUE FOR
                        // SEQ_CARDPOSITEM; that sequence object must exist for the insert to run.
                        sqlBuilder.SetFormula(CardPosItemEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                // 用主键
                else
                {
                    // sqlLite 不存在自增字段
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // This branch in effect runs for Oracle or SQL Server with ReturnId on. A
                        // caller-supplied Id is kept; only a missing one is filled from the
                        // sequence manager.
                        if (cardPosItemEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(identity))
                            {
                                var bllSequence = new BaseSequenceManager(DbHelper, Identity);
                                // The sequence text is also kept in identity, so this path returns
                                // the new key to the caller.
                                identity = bllSequence.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws FormatException if the sequence value is not a
                            // plain integer, before anything is inserted.
                            cardPosItemEntity.Id = int.Parse(identity);
                        }
                        sqlBuilder.SetValue(CardPosItemEntity.FieldId, cardPosItemEntity.Id);
                    }
                }
            }
            // Business columns come from SetEntity, the same list UpdateEntity writes, so insert
            // and update cover the same columns.
            SetEntity(sqlBuilder, cardPosItemEntity);
            // 创建用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times are taken from the database clock via SetDBNow, even
            // when UserInfo is null.
            sqlBuilder.SetDBNow(CardPosItemEntity.FieldCreateOn);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPosItemEntity.FieldModifiedOn);
            // 执行SQL语句，并返回ID
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                // Only MySQL and SQLite with Identity on read the generated key from EndInsert; on
                // every other path EndInsert's result is discarded.
                identity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return identity;
        }

        #endregion

        #region UpdateEntity 更新 CardPosItem 实体

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(CardPosItemEntity cardPosItemEntity)
        {
            // 生成SQL语句
            var sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Writes the same column list as the insert; SortCode is written as given, without the
            // sequence fill that AddEntity applies.
            SetEntity(sqlBuilder, cardPosItemEntity);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Creation columns are not part of the update, so the original creator and creation
            // time survive it.
            sqlBuilder.SetDBNow(CardPosItemEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id alone; Code and the other columns take no part
            // in the match.
            sqlBuilder.SetWhere(CardPosItemEntity.FieldId, cardPosItemEntity.Id);
            // Returns EndUpdate's result, documented above as the affected row count.
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 把CardPosItem实体设置为 SQL生成器
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="cardPosItemEntity">CardPosItem实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, CardPosItemEntity cardPosItemEntity)
        {
            // Sets every business column of the entity. A new column on CardPosItemEntity must be
            // added here to reach both insert and update. Id and the audit columns are set by the
            // callers instead.
            sqlBuilder.SetValue(CardPosItemEntity.FieldCode, cardPosItemEntity.Code);
            sqlBuilder.SetValue(CardPosItemEntity.FieldName, cardPosItemEntity.Name);
            sqlBuilder.SetValue(CardPosItemEntity.FieldAllowUseTimes, cardPosItemEntity.AllowUseTimes);
            sqlBuilder.SetValue(CardPosItemEntity.FieldMoneyOnTimes, cardPosItemEntity.MoneyOnTimes);
            sqlBuilder.SetValue(CardPosItemEntity.FieldBLOnAddTimes, cardPosItemEntity.BLOnAddTimes);
            sqlBuilder.SetValue(CardPosItemEntity.FieldUseModel, cardPosItemEntity.UseModel);
            sqlBuilder.SetValue(CardPosItemEntity.FieldAddTimesBack, cardPosItemEntity.AddTimesBack);
            sqlBuilder.SetValue(CardPosItemEntity.FieldChargeModel, cardPosItemEntity.ChargeModel);
            sqlBuilder.SetValue(CardPosItemEntity.FieldSortCode, cardPosItemEntity.SortCode);
            sqlBuilder.SetValue(CardPosItemEntity.FieldDeletionStateCode, cardPosItemEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardPosItemEntity.FieldEnabled, cardPosItemEntity.Enabled);
            sqlBuilder.SetValue(CardPosItemEntity.FieldDescription, cardPosItemEntity.Description);
            sqlBuilder.SetValue(CardPosItemEntity.FieldUseTimeCheck, cardPosItemEntity.UseTimeCheck);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCanOverTimeCheck, cardPosItemEntity.CanOverTimeCheck);
            sqlBuilder.SetValue(CardPosItemEntity.FieldAutoDownRight, cardPosItemEntity.AutoDownRight);
            sqlBuilder.SetValue(CardPosItemEntity.FieldUseIdRule, cardPosItemEntity.UseIdRule);
            sqlBuilder.SetValue(CardPosItemEntity.FieldItemUse, cardPosItemEntity.ItemUse);
            sqlBuilder.SetValue(CardPosItemEntity.FieldLimitNum, cardPosItemEntity.LimitNum);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCurNum, cardPosItemEntity.CurNum);
            sqlBuilder.SetValue(CardPosItemEntity.FieldTimeRuleId, cardPosItemEntity.TimeRuleId);
            sqlBuilder.SetValue(CardPosItemEntity.FieldKindNo, cardPosItemEntity.KindNo);
            sqlBuilder.SetValue(CardPosItemEntity.FieldYJMoney, cardPosItemEntity.YJMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldBorrowLog, cardPosItemEntity.BorrowLog);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCountMoneyLog, cardPosItemEntity.CountMoneyLog);
            sqlBuilder.SetValue(CardPosItemEntity.FieldRentMoney, cardPosItemEntity.RentMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCountBack, cardPosItemEntity.CountBack);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCountBackMoneyModel, cardPosItemEntity.CountBackMoneyModel);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCountBackMoney, cardPosItemEntity.CountBackMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldCountType, cardPosItemEntity.CountType);
            sqlBuilder.SetValue(CardPosItemEntity.FieldFreeTimeHour, cardPosItemEntity.FreeTimeHour);
            sqlBuilder.SetValue(CardPosItemEntity.FieldUpLimite, cardPosItemEntity.UpLimite);
            sqlBuilder.SetValue(CardPosItemEntity.FieldFirstHour, cardPosItemEntity.FirstHour);
            sqlBuilder.SetValue(CardPosItemEntity.FieldFirstMoney, cardPosItemEntity.FirstMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldSecondHour, cardPosItemEntity.SecondHour);
            sqlBuilder.SetValue(CardPosItemEntity.FieldSecondHourLimit, cardPosItemEntity.SecondHourLimit);
            sqlBuilder.SetValue(CardPosItemEntity.FieldSecondeMoney, cardPosItemEntity.SecondeMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldDCMoney, cardPosItemEntity.DCMoney);
            sqlBuilder.SetValue(CardPosItemEntity.FieldAllStock, cardPosItemEntity.AllStock);
            sqlBuilder.SetValue(CardPosItemEntity.FieldUseStock, cardPosItemEntity.UseStock);
        }

        #endregion

        #region Delete 删除 CardPosItem 实体

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Removes rows whose Id equals the given value through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(CardPosItemEntity.FieldId, id));
        }

        #endregion

        #region 日志

        /// <summary>
        /// 得到更新日志(包括所有属性)
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(CardPosItemEntity newEntity)
        {
            // Loads the stored row by the new entity's Id, so that Id's text must parse as an
            // integer.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            var strLog = new System.Text.StringBuilder();
            // When Equals reports the two entities equal, no properties are compared and an empty
            // string is returned.
            if ((oldEntity.GetType() == newEntity.GetType()) && (!oldEntity.Equals(newEntity)))
             {
                // Every public property of the entity type is compared, including Id and the audit
                // fields.
                var columns = typeof(CardPosItemEntity).GetProperties();
                for (int i = 0; i < columns.Length; i++)
                {
                    var oldProperty = columns[i].GetValue(oldEntity, null);
                    var newProperty = columns[i].GetValue(newEntity, null);
                    // BuildUpdateLog receives the property name, its display name from
                    // GetPropertyName and both values; the results are concatenated in the order
                    // GetProperties returns the properties.
                    strLog.Append(BuildUpdateLog(columns[i].Name, newEntity.GetPropertyName(columns[i].Name), oldProperty, newProperty));
                }
            }
            return strLog.ToString();
        }

        /// <summary>
        /// 选择修改属性得到更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">属性名和值</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            var entity = new CardPosItemEntity();
            // The old value is read through the inherited GetProperty rather than from a loaded
            // entity; the blank entity above only supplies the display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 选择修改属性得到更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">属性名和值</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load serves all parameters, so the whole list is compared against a single
            // snapshot of the row.
            var oldEntity = GetEntity(id);
            var strLog = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must match property names on the entity exactly; Type.GetProperty returns
                // null for an unknown name, and the GetValue call then throws
                // NullReferenceException.
                var oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                var newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list gives an empty string.
            return strLog.ToString();
        }

        #endregion
    }
}
