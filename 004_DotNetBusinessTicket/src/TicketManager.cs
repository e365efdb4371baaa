/*
 * Stores and reads ticket rows: TicketManager maps TicketEntity objects to the table named in
 * CurrentTableName on top of the shared BaseManager plumbing. Inserts and updates both build their
 * statement with SQLBuilder, fill the business columns through the private SetEntity, then add
 * audit columns taken from UserInfo and the database clock. How the Id column is filled on insert
 * depends on the Identity and ReturnId flags together with DbHelper.CurrentDbType, and those flags
 * stay on the instance between calls. Reads go through GetDataTable with a single key/value
 * filter. The GetUpdateLog overloads pair stored values with new ones and let
 * BaseManager.BuildUpdateLog produce the text.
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
    /// TicketManager
    /// 入场券
    /// </summary>
    public class TicketManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketManager()
        {
            // The other constructors, apart from the one taking only a table name, chain to this
            // one, so they start with TicketEntity.TableName and "Id" as the primary key.
            this.CurrentTableName = TicketEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public TicketManager(string tableName)
        {
            // Only the table name is assigned; this constructor does not chain to the
            // parameterless one, so PrimaryKey is not set here.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public TicketManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the table name and primary key are already in place when the
            // database helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public TicketManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through this(dbHelper), which in turn runs this(), so table, key, helper and
            // user are all set.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned last, so it replaces the TicketEntity.TableName set further down the
            // constructor chain.
            this.CurrentTableName = tableName;
        }
        #endregion

        #region 主鍵操作
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketEntity"></param>
        public string Add(TicketEntity ticketEntity)
        {
            return AddEntity(ticketEntity);
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketEntity"></param>
        public string Add(TicketEntity ticketEntity, bool identity, bool returnId)
        {
            // The flags are written to the instance and never restored, so they also govern every
            // later AddEntity call on this manager.
            this.Identity = identity;            
            this.ReturnId = returnId;           
            return AddEntity(ticketEntity);
        }

        /// <summary>
        /// 更新一個實體
        /// </summary>
        /// <param name="ticketEntity">實體類</param>
        /// <returns></returns>
        public int Update(TicketEntity ticketEntity)
        {
            return UpdateEntity(ticketEntity);
        }

        /// <summary>
        /// 獲取一個實體
        /// </summary>
        /// <param name="id">主鍵</param>
        /// <returns></returns>
        public TicketEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text such as "12a"; "12" loads the row whose
            // Id is 12.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 獲取一個實體
        /// </summary>
        /// <param name="id">主鍵</param>
        /// <returns></returns>
        public TicketEntity GetEntity(int id)
        {
            // The filtered DataTable goes straight to the TicketEntity constructor, which decides
            // how zero or several rows are read.
            TicketEntity ticketEntity = new TicketEntity(GetDataTable(new KeyValuePair<string, object>(TicketEntity.FieldId, id)));
            return ticketEntity;
        }

        /// <summary>
        /// 获取票种门票
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public TicketEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on the Code column; nothing here checks that codes are unique.
            TicketEntity ticketEntity = new TicketEntity(GetDataTable(new KeyValuePair<string, object>(TicketEntity.FieldCode, code)));
            return ticketEntity;
        }

        #endregion

        #region public string AddEntity(TicketEntity ticketEntity)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="ticketEntity"></param>
        public string AddEntity(TicketEntity ticketEntity)
        {
            string newId = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced from BaseClass.GetSequence
            // for the current table, so an explicit order needs a nonzero value.
            if (ticketEntity.SortCode == null || ticketEntity.SortCode == 0)
            {
                ticketEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Identity and ReturnId go into the builder so it knows how the insert has to finish.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, TicketEntity.FieldId);

            #region 序列
            // 自动增加的不需要维护编号
            if (!this.Identity)
            {
                // With Identity off, the Id is taken as-is from the caller's entity, and the
                // method returns an empty string.
                sqlBuilder.SetValue(TicketEntity.FieldId, ticketEntity.Id);
            }
            else if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // Oracle数据库要特殊处理
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Oracle数据库使用序列
                    sqlBuilder.SetFormula(TicketEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                // With Identity on and ReturnId off, Oracle and DB2 take the Id inside the INSERT
                // from a sequence named SEQ_ plus the upper-cased table name; for a table named
                // tickets that is SEQ_TICKETS.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_TICKETS on
                // DB2. The value is never read back, so an empty string is returned.
                if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    // DB2数据库使用序列
                    sqlBuilder.SetFormula(TicketEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Reached with Identity on and either ReturnId on or an engine other than Oracle
                // and DB2. Only Oracle and DB2 act here; for other engines the Id column is left
                // out for the database to fill.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (ticketEntity.Id == null)
                    {
                        // newId is still empty at this point, so a sequence value is always
                        // fetched when the entity has no Id.
                        if (string.IsNullOrEmpty(newId))
                        {
                            BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            newId = sequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // The sequence text must parse as an int, or an exception leaves the
                        // method before EndInsert runs.
                        ticketEntity.Id = int.Parse(newId);
                    }
                    // A caller-supplied Id is written unchanged and newId stays empty, so the
                    // method returns "" even though the row has an Id.
                    sqlBuilder.SetValue(TicketEntity.FieldId, ticketEntity.Id);
                }
            }
            #endregion

            // Business columns are added after the Id, using the same column list that
            // UpdateEntity writes.
            SetEntity(sqlBuilder, ticketEntity);
            // Creator columns are written only when a user is known. The creation and modification
            // times below are always taken from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketEntity.FieldModifiedOn);
            // Only SqlServer and Access with Identity on read the generated key back from
            // EndInsert. Example: Identity on with SqlServer returns the new key as text, while
            // Identity off on any engine returns "".
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // 返回新增记录的ID
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // newId is non-empty in only two cases: SqlServer or Access with Identity, or Oracle
            // or DB2 with ReturnId on and no Id on the entity.
            return newId;
        }
        #endregion 增加一个实体类 AddEntity(TicketEntity entity)

        #region public int UpdateEntity(TicketEntity ticketEntity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="ticketEntity"></param>
        public int UpdateEntity(TicketEntity ticketEntity)
        {
            // No Identity or ReturnId flags are passed, because an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every column listed in SetEntity is set from the entity's current values, not just
            // the changed ones, so load the entity before editing it.
            SetEntity(sqlBuilder, ticketEntity);
            // Creator columns and the creation time are never touched on update; the modifier
            // columns need a user, and the modification time is always refreshed.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketEntity.FieldModifiedOn);
            // The row is matched by Id alone, and the method returns whatever EndUpdate reports.
            sqlBuilder.SetWhere(TicketEntity.FieldId, ticketEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion public int UpdateEntity(TicketEntity ticketEntity)

        #region private void SetEntity(SQLBuilder sqlBuilder, TicketEntity ticketEntity)
        /// <summary>
        /// 实体类赋值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="ticketEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, TicketEntity ticketEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is saved on both paths.
            // Id and the audit columns are left out because the callers set them.
            sqlBuilder.SetValue(TicketEntity.FieldCode, ticketEntity.Code);
            sqlBuilder.SetValue(TicketEntity.FieldCompanyId, ticketEntity.CompanyId);
            sqlBuilder.SetValue(TicketEntity.FieldFullname, ticketEntity.Fullname);
            sqlBuilder.SetValue(TicketEntity.FieldCategoryId, ticketEntity.CategoryId);
            sqlBuilder.SetValue(TicketEntity.FieldPrice, ticketEntity.Price);
            sqlBuilder.SetValue(TicketEntity.FieldPrePay, ticketEntity.PrePay);
            sqlBuilder.SetValue(TicketEntity.FieldBuy, ticketEntity.Buy);
            sqlBuilder.SetValue(TicketEntity.FieldListInfo, ticketEntity.ListInfo);
            sqlBuilder.SetValue(TicketEntity.FieldViewInfo, ticketEntity.ViewInfo);
            sqlBuilder.SetValue(TicketEntity.FieldSortCode, ticketEntity.SortCode);
            sqlBuilder.SetValue(TicketEntity.FieldDeletionStateCode, ticketEntity.DeletionStateCode);
            sqlBuilder.SetValue(TicketEntity.FieldEnabled, ticketEntity.Enabled);
            sqlBuilder.SetValue(TicketEntity.FieldDescription, ticketEntity.Description);
        }
        #endregion private void SetEntity(SQLBuilder sqlBuilder, TicketEntity ticketEntity)

        #region public int Delete(int id)
        /// <summary>
        /// 删除一个ID的记录
        /// </summary>
        /// <param name="id">主键</param>
        public int Delete(int id)
        {
            // Delegates to the base Delete with a single Id filter.
            return this.Delete(new KeyValuePair<string, object>(TicketEntity.FieldId, id));
        }
        #endregion public int Delete(int id)

        #region public string GetUpdateLog(TicketEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(TicketEntity newEntity)
        {
            // The stored row is loaded through GetEntity(string), so the Id goes to text and is
            // parsed back; Id text that is not an integer throws.
            TicketEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // The log is built only when both runtime types match and Equals reports a difference;
            // otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public TicketEntity property, audit fields included, is handed to
                // BuildUpdateLog, which decides the text for each old/new pair; the results are
                // joined in reflection order.
                PropertyInfo[] propertyInfoArray = typeof(TicketEntity).GetProperties();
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
            // The key goes unchanged to the base GetProperty together with the raw id string,
            // producing one log fragment.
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
            // The entity is loaded once for all pairs; an empty list still loads it and returns an
            // empty string.
            TicketEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must match a TicketEntity property name exactly, because Type.GetProperty
                // returns null for unknown names and the GetValue call then throws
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
