/*
 * Gives CardPosItemOnAccount rows insert, update, read-by-Id or Code, delete and change-log
 * operations over BaseManager. The table name, key, Identity, ReturnId, DbHelper and UserInfo are
 * instance state that each call reads. AddEntity and UpdateEntity build statements with
 * SQLBuilder. Both write the business columns through the private SetEntity, including AccountID
 * and CardPosItemID, then add audit columns from UserInfo and the database clock. The log methods
 * compare stored values with new ones and join what BuildUpdateLog returns for each pair.
 */
using System;
using System.Collections.Generic;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务实体层 类 CardPosItemOnAccount 对应表 CardPosItemOnAccount
    /// </summary>
    public class CardPosItemOnAccountManager : BaseManager, IBaseManager
    {
        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemOnAccountManager()
        {
            #region 默认构造函数

            // No Identity value is set in these constructors, so Add(entity) follows whatever
            // Identity BaseManager starts with until the three-argument Add changes it.
            CurrentTableName = CardPosItemOnAccountEntity.TableName;
            PrimaryKey = "Id";

            #endregion
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemOnAccountManager(string tableName)
        {
            // Does not chain to the default constructor, so only the table name is set;
            // PrimaryKey, DbHelper and UserInfo keep their inherited values.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        public CardPosItemOnAccountManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after this(), so the default table name and the Id key are already set.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPosItemOnAccountManager(BaseUserInfo userInfo)
            : this()
        {
            // With UserInfo present, inserts and updates fill the creator and modifier id and
            // name; without it only the timestamps are written.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        /// <param name="userInfo">用户信息</param>
        public CardPosItemOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public CardPosItemOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // The table name is applied last, after this() → this(dbHelper) → this(dbHelper,
            // userInfo), so it overrides the entity's default.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数(字段权限专用)
        /// </summary>
        /// <param name="dbHelper">数据帮助组件</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">节点操作信息列表</param>
        public CardPosItemOnAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Keeps the option table in the inherited dtOptionInfo field.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region Add CardPosItemOnAccount 新增记录信息

        /// <summary>
        /// 新增记录信息
        /// </summary>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        /// <returns>最后插入的自动增号ID</returns>
        public string Add(CardPosItemOnAccountEntity cardPosItemOnAccountEntity)
        {
            // Uses the Identity and ReturnId currently on the instance, which an earlier
            // three-argument Add may have changed.
            return AddEntity(cardPosItemOnAccountEntity);
        }

        /// <summary>
        /// 新增记录信息
        /// </summary>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        /// <param name="identity">主键是否自增;如果是自增序列,在也不插入主键值</param>
        /// <param name="returnId">返回自增F序列段</param>
        /// <returns></returns>
        public string Add(CardPosItemOnAccountEntity cardPosItemOnAccountEntity, bool identity, bool returnId)
        {
            // Both flags persist on this manager after the call and apply to later inserts.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardPosItemOnAccountEntity);
        }

        #endregion

        #region Update CardPosItemOnAccount 更新记录信息

        /// <summary>
        /// 更新记录信息
        /// </summary>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        /// <returns>影响的行数</returns>
        public int Update(CardPosItemOnAccountEntity cardPosItemOnAccountEntity)
        {
            return UpdateEntity(cardPosItemOnAccountEntity);
        }

        #endregion

        #region GetEntity 取得CardPosItemOnAccount实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>CardPosItemOnAccount实体</returns>
        public CardPosItemOnAccountEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id; "3" is looked up as 3.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>CardPosItemOnAccount实体</returns>
        public CardPosItemOnAccountEntity GetEntity(int id)
        {
            // Wraps the DataTable filtered on Id in a new entity.
            var result = new CardPosItemOnAccountEntity(GetDataTable(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldId, id)));
            return result;
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="code">业务流水号</param>
        /// <returns>CardPosItemOnAccount实体</returns>
        public CardPosItemOnAccountEntity GetEntityByCode(string code)
        {
            // Same as the Id lookup, but the filter is on Code.
            var result = new CardPosItemOnAccountEntity(GetDataTable(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldCode, code)));
            return result;
        }

        #endregion

        #region AddEntity 新增 CardPosItemOnAccount 实体

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        /// <returns>自动增量</returns>
        public string AddEntity(CardPosItemOnAccountEntity cardPosItemOnAccountEntity)
        {
            // Returned as is unless a sequence value is fetched for Oracle/SQL Server or
            // MySQL/SQLite report the generated key; for example, Identity false returns an empty
            // string.
            string identity = string.Empty;

            // 获取一个自动增号
            if (!(cardPosItemOnAccountEntity.SortCode != null && cardPosItemOnAccountEntity.SortCode != 0))
            {
                // A null or 0 SortCode is replaced by the next BaseClass sequence value for this
                // table and written back onto the caller's entity; a nonzero value is kept.
                cardPosItemOnAccountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // 生成SQL语句
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardPosItemOnAccountEntity.FieldId);
            // With Identity false, the caller's Id is inserted as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldId, cardPosItemOnAccountEntity.Id);
            }
            else
            {
                // 返回序列
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Reached only with Identity on, ReturnId off and an Oracle or SQL Server
                    // helper. The database fills Id from a sequence named SEQ_ plus the
                    // upper-cased table name, e.g. SEQ_CARDPOSITEMONACCOUNT.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(CardPosItemOnAccountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(CardPosItemOnAccountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                // 用主键
                else
                {
                    // sqlLite 不存在自增字段
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // This branch in effect runs for Oracle or SQL Server with ReturnId on. A
                        // null Id is filled from BaseSequenceManager and that value is returned.
                        // MySQL, SQLite and other databases leave Id out of the insert.
                        if (cardPosItemOnAccountEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(identity))
                            {
                                var bllSequence = new BaseSequenceManager(DbHelper, Identity);
                                identity = bllSequence.GetSequence(CurrentTableName);
                            }
                            // Throws FormatException if the sequence text is not an integer,
                            // before the insert runs.
                            cardPosItemOnAccountEntity.Id = int.Parse(identity);
                        }
                        sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldId, cardPosItemOnAccountEntity.Id);
                    }
                }
            }
            // Business columns are shared with UpdateEntity through SetEntity.
            SetEntity(sqlBuilder, cardPosItemOnAccountEntity);
            // 创建用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times come from the database clock whether or not UserInfo
            // is set.
            sqlBuilder.SetDBNow(CardPosItemOnAccountEntity.FieldCreateOn);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardPosItemOnAccountEntity.FieldModifiedOn);
            // 执行SQL语句，并返回ID
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                // Only here is EndInsert's result used as the returned key.
                identity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return identity;
        }

        #endregion

        #region UpdateEntity 更新 CardPosItemOnAccount 实体

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(CardPosItemOnAccountEntity cardPosItemOnAccountEntity)
        {
            // 生成SQL语句
            var sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Same column list as the insert; SortCode is written as given, without the sequence
            // fill.
            SetEntity(sqlBuilder, cardPosItemOnAccountEntity);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Creator columns are not touched, so they keep their original values.
            sqlBuilder.SetDBNow(CardPosItemOnAccountEntity.FieldModifiedOn);
            // The row is matched on Id only.
            sqlBuilder.SetWhere(CardPosItemOnAccountEntity.FieldId, cardPosItemOnAccountEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 把CardPosItemOnAccount实体设置为 SQL生成器
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="cardPosItemOnAccountEntity">CardPosItemOnAccount实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, CardPosItemOnAccountEntity cardPosItemOnAccountEntity)
        {
            // Id and the audit columns are left to the callers; a new business column must be
            // added here to reach both insert and update.
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldCode, cardPosItemOnAccountEntity.Code);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldName, cardPosItemOnAccountEntity.Name);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldAccountID, cardPosItemOnAccountEntity.AccountID);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldCardPosItemID, cardPosItemOnAccountEntity.CardPosItemID);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldConsumePrice, cardPosItemOnAccountEntity.ConsumePrice);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldBLOnConsume, cardPosItemOnAccountEntity.BLOnConsume);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldEnabled, cardPosItemOnAccountEntity.Enabled);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldDeletionStateCode, cardPosItemOnAccountEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldSortCode, cardPosItemOnAccountEntity.SortCode);
            sqlBuilder.SetValue(CardPosItemOnAccountEntity.FieldDescription, cardPosItemOnAccountEntity.Description);
        }

        #endregion

        #region Delete 删除 CardPosItemOnAccount 实体

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Deletes by Id through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(CardPosItemOnAccountEntity.FieldId, id));
        }

        #endregion

        #region 日志

        /// <summary>
        /// 得到更新日志(包括所有属性)
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(CardPosItemOnAccountEntity newEntity)
        {
            // The new entity's Id selects the stored row, so its text must parse as an integer.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            var strLog = new System.Text.StringBuilder();
            // When Equals reports the entities equal, the result is an empty string.
            if ((oldEntity.GetType() == newEntity.GetType()) && (!oldEntity.Equals(newEntity)))
             {
                // Compares all public properties, Id and audit fields included, in the order
                // GetProperties returns them.
                var columns = typeof(CardPosItemOnAccountEntity).GetProperties();
                for (int i = 0; i < columns.Length; i++)
                {
                    var oldProperty = columns[i].GetValue(oldEntity, null);
                    var newProperty = columns[i].GetValue(newEntity, null);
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
            var entity = new CardPosItemOnAccountEntity();
            // Reads the stored value through the inherited GetProperty; the blank entity only
            // provides the display name.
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
            // The row is loaded once, and every parameter is compared against that single
            // snapshot.
            var oldEntity = GetEntity(id);
            var strLog = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // An unknown key makes GetProperty return null, and GetValue then throws
                // NullReferenceException, so keys must be exact property names.
                var oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                var newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty list yields an empty string.
            return strLog.ToString();
        }

        #endregion
    }
}
