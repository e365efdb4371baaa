/*
 * Stores and reads ticket rule rows: TicketRuleManager maps TicketRuleEntity objects to the table
 * named in CurrentTableName through the BaseManager base class. A rule row carries links such as
 * ParentId and TicketId, a Level, ActiveStart/ActiveEnd and ApplyStart/ApplyEnd values, several
 * *Num counters and audit columns. Inserting and updating both go through SQLBuilder: the private
 * SetEntity writes the business columns, then the caller adds the Id and the audit stamps. The
 * insert path picks an Id strategy from the Identity and ReturnId flags and the engine in
 * DbHelper.CurrentDbType, and those flags persist on the instance. The GetUpdateLog overloads pair
 * stored and new values for BaseManager.BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// TicketRuleManager
    /// 票种规则
    /// </summary>
    public class TicketRuleManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketRuleManager()
        {
            // Every constructor except the single table-name one chains here, so each starts with
            // TicketRuleEntity.TableName and "Id" as the key column.
            this.CurrentTableName = TicketRuleEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public TicketRuleManager(string tableName)
        {
            // Assigns only the table; without chaining to this(), PrimaryKey is not set by this
            // constructor.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public TicketRuleManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set the table and key when the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketRuleManager(BaseUserInfo userInfo)
            : this()
        {
            // The user set here fills the creator and modifier columns on later inserts and
            // updates.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public TicketRuleManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Runs this(dbHelper) and, through it, this(), so all four settings are in place.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketRuleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set after the chain completes, so it overrides the default
            // TicketRuleEntity.TableName.
            this.CurrentTableName = tableName;
        }
        #endregion

        #region 主鍵操作
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketRuleEntity"></param>
        public string Add(TicketRuleEntity ticketRuleEntity)
        {
            return AddEntity(ticketRuleEntity);
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketRuleEntity"></param>
        public string Add(TicketRuleEntity ticketRuleEntity, bool identity, bool returnId)
        {
            // These assignments stay on the instance, so a later plain Add on the same manager
            // keeps using them.
            this.Identity = identity;            
            this.ReturnId = returnId;           
            return AddEntity(ticketRuleEntity);
        }

        /// <summary>
        /// 更新一個實體
        /// </summary>
        /// <param name="ticketRuleEntity">實體類</param>
        /// <returns></returns>
        public int Update(TicketRuleEntity ticketRuleEntity)
        {
            return UpdateEntity(ticketRuleEntity);
        }

        /// <summary>
        /// 獲取一個實體
        /// </summary>
        /// <param name="id">主鍵</param>
        /// <returns></returns>
        public TicketRuleEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric input; "7" loads the rule with Id 7.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 獲取一個實體
        /// </summary>
        /// <param name="id">主鍵</param>
        /// <returns></returns>
        public TicketRuleEntity GetEntity(int id)
        {
            // The filtered table is passed untouched to the TicketRuleEntity constructor, which
            // decides what an empty or multi-row result becomes.
            TicketRuleEntity ticketRuleEntity = new TicketRuleEntity(GetDataTable(new KeyValuePair<string, object>(TicketRuleEntity.FieldId, id)));
            return ticketRuleEntity;
        }

        /// <summary>
        /// 按编号获取票种规则
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public TicketRuleEntity GetEntityByCode(string code)
        {
            // Lookup by the Code column; if several rows share a code, the entity constructor
            // decides which one is used.
            TicketRuleEntity ticketRuleEntity = new TicketRuleEntity(GetDataTable(new KeyValuePair<string, object>(TicketRuleEntity.FieldCode, code)));
            return ticketRuleEntity;
        }

        #endregion

        #region public string AddEntity(TicketRuleEntity ticketRuleEntity)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketRuleEntity"></param>
        public string AddEntity(TicketRuleEntity ticketRuleEntity)
        {
            string newId = string.Empty;
            // null and 0 both count as no sort order, and such a rule receives the next
            // BaseClass.GetSequence value for the current table.
            if (ticketRuleEntity.SortCode == null || ticketRuleEntity.SortCode == 0)
            {
                ticketRuleEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The builder receives both flags so it can tell how EndInsert should finish.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, TicketRuleEntity.FieldId);

            #region 序列
            // 自动增加的不需要维护编号
            if (!this.Identity)
            {
                // Identity off: the entity's own Id is written, and the method returns an empty
                // string.
                sqlBuilder.SetValue(TicketRuleEntity.FieldId, ticketRuleEntity.Id);
            }
            else if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // Oracle数据库要特殊处理
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Oracle数据库使用序列
                    sqlBuilder.SetFormula(TicketRuleEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                // With Identity on and ReturnId off, Oracle and DB2 evaluate a sequence inside the
                // INSERT: for a table named rules, Oracle gets SEQ_RULES.NEXTVAL and DB2 NEXT
                // VALUE FOR SEQ_RULES. Nothing reads that value back, so "" is returned.
                if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    // DB2数据库使用序列
                    sqlBuilder.SetFormula(TicketRuleEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Inside the else branch this test is true only for Oracle or DB2 with ReturnId
                // on; other engines skip it and omit the Id so the database assigns it.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (ticketRuleEntity.Id == null)
                    {
                        // newId has not been assigned yet, so this check always passes and a
                        // sequence value is requested whenever the entity has no Id.
                        if (string.IsNullOrEmpty(newId))
                        {
                            BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            newId = sequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // A sequence value that is not an integer throws here, before EndInsert
                        // executes anything.
                        ticketRuleEntity.Id = int.Parse(newId);
                    }
                    // An Id already on the entity is reused, leaving newId empty, so the return
                    // value is "" in that case.
                    sqlBuilder.SetValue(TicketRuleEntity.FieldId, ticketRuleEntity.Id);
                }
            }
            #endregion

            // SetEntity supplies the same business columns that UpdateEntity sends.
            SetEntity(sqlBuilder, ticketRuleEntity);
            // Creator columns are skipped when UserInfo is null; the two timestamps always use the
            // database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketRuleEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketRuleEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketRuleEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketRuleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketRuleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketRuleEntity.FieldModifiedOn);
            // SqlServer and Access with Identity on are the only cases where the generated key is
            // read back from EndInsert. Example: Access with Identity on returns the new key as
            // text, while MySql with Identity on returns "".
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // 返回新增记录的ID
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // The returned string is non-empty only for the SqlServer/Access identity path or the
            // Oracle/DB2 path that fetched a sequence value itself.
            return newId;
        }
        #endregion 增加一个实体类 AddEntity(TicketRuleEntity entity)

        #region public int UpdateEntity(TicketRuleEntity ticketRuleEntity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="ticketRuleEntity"></param>
        public int UpdateEntity(TicketRuleEntity ticketRuleEntity)
        {
            // The plain builder constructor is used because no key is generated on update.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every SetEntity column is sent with the entity's present values, so a rule must be
            // fully loaded before it is edited and saved.
            SetEntity(sqlBuilder, ticketRuleEntity);
            // Creator fields are left as they were; modifier fields need a user, and the
            // modification time is always refreshed.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketRuleEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketRuleEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketRuleEntity.FieldModifiedOn);
            // The UPDATE is scoped by Id only; the caller receives whatever EndUpdate returns.
            sqlBuilder.SetWhere(TicketRuleEntity.FieldId, ticketRuleEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion public int UpdateEntity(TicketRuleEntity ticketRuleEntity)

        #region private void SetEntity(SQLBuilder sqlBuilder, TicketRuleEntity ticketRuleEntity)
        /// <summary>
        /// 实体类赋值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="ticketRuleEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, TicketRuleEntity ticketRuleEntity)
        {
            // The single column list for insert and update: a new rule column must be added here
            // to be saved. Id and the audit fields stay with the callers.
            sqlBuilder.SetValue(TicketRuleEntity.FieldCode, ticketRuleEntity.Code);
            sqlBuilder.SetValue(TicketRuleEntity.FieldParentId, ticketRuleEntity.ParentId);
            sqlBuilder.SetValue(TicketRuleEntity.FieldCompanyId, ticketRuleEntity.CompanyId);
            sqlBuilder.SetValue(TicketRuleEntity.FieldTicketId, ticketRuleEntity.TicketId);
            sqlBuilder.SetValue(TicketRuleEntity.FieldFullname, ticketRuleEntity.Fullname);
            sqlBuilder.SetValue(TicketRuleEntity.FieldLevel, ticketRuleEntity.Level);
            sqlBuilder.SetValue(TicketRuleEntity.FieldAllowBuy, ticketRuleEntity.AllowBuy);
            sqlBuilder.SetValue(TicketRuleEntity.FieldPrice, ticketRuleEntity.Price);
            sqlBuilder.SetValue(TicketRuleEntity.FieldPrePay, ticketRuleEntity.PrePay);
            sqlBuilder.SetValue(TicketRuleEntity.FieldBuy, ticketRuleEntity.Buy);
            sqlBuilder.SetValue(TicketRuleEntity.FieldActiveStart, ticketRuleEntity.ActiveStart);
            sqlBuilder.SetValue(TicketRuleEntity.FieldActiveEnd, ticketRuleEntity.ActiveEnd);
            sqlBuilder.SetValue(TicketRuleEntity.FieldApplyStart, ticketRuleEntity.ApplyStart);
            sqlBuilder.SetValue(TicketRuleEntity.FieldApplyEnd, ticketRuleEntity.ApplyEnd);
            sqlBuilder.SetValue(TicketRuleEntity.FieldDayPreNum, ticketRuleEntity.DayPreNum);
            sqlBuilder.SetValue(TicketRuleEntity.FieldTotalPreNum, ticketRuleEntity.TotalPreNum);
            sqlBuilder.SetValue(TicketRuleEntity.FieldTotalBuyNum, ticketRuleEntity.TotalBuyNum);
            sqlBuilder.SetValue(TicketRuleEntity.FieldDayBuyNum, ticketRuleEntity.DayBuyNum);
            sqlBuilder.SetValue(TicketRuleEntity.FieldFeeInfo, ticketRuleEntity.FeeInfo);
            sqlBuilder.SetValue(TicketRuleEntity.FieldAudit, ticketRuleEntity.Audit);
            sqlBuilder.SetValue(TicketRuleEntity.FieldSortCode, ticketRuleEntity.SortCode);
            sqlBuilder.SetValue(TicketRuleEntity.FieldDeletionStateCode, ticketRuleEntity.DeletionStateCode);
            sqlBuilder.SetValue(TicketRuleEntity.FieldEnabled, ticketRuleEntity.Enabled);
            sqlBuilder.SetValue(TicketRuleEntity.FieldDescription, ticketRuleEntity.Description);
        }
        #endregion private void SetEntity(SQLBuilder sqlBuilder, TicketRuleEntity ticketRuleEntity)

        #region public int Delete(int id)
        /// <summary>
        /// 删除一个ID的记录
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Hands the Id filter to the base Delete.
            return this.Delete(new KeyValuePair<string, object>(TicketRuleEntity.FieldId, id));
        }
        #endregion public int Delete(int id)

        #region public string GetUpdateLog(TicketRuleEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(TicketRuleEntity newEntity)
        {
            // Goes through GetEntity(string), so Id is turned into text and parsed back; text that
            // is not an integer raises an exception.
            TicketRuleEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Runs only when the runtime types match and Equals reports a difference; otherwise
            // the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // All public TicketRuleEntity properties, audit ones included, are compared in
                // reflection order, and BuildUpdateLog produces each fragment.
                PropertyInfo[] propertyInfoArray = typeof(TicketRuleEntity).GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newValue = propertyInfoArray[i].GetValue(newEntity, null);
                    builder.Append(BaseManager.BuildUpdateLog(propertyInfoArray[i].Name, oldValue, newValue));
                }
            }

            return builder.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The key and raw id go unchanged to the base GetProperty; one fragment is returned.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BaseManager.BuildUpdateLog(parameter.Key, oldValue, newValue);
        }
        #endregion
        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The entity is read once and reused for every pair; with an empty list the result is
            // "".
            TicketRuleEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be an exact TicketRuleEntity property name, because GetProperty
                // returns null for an unknown name and GetValue then throws
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object newValue = parameter.Value;
                builder.Append(BaseManager.BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return builder.ToString();
        }
        #endregion
    }
}
