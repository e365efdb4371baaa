/*
 * Maps TicketLingQuEntity objects to rows of one table. The constructors fix the table name, the
 * key column, the database helper and the current user, and the add, update, read and delete
 * methods build SQL through SQLBuilder or the inherited BaseManager helpers. AddEntity depends on
 * the Identity and ReturnId flags held on the manager. The three-argument Add overwrites both
 * flags, and they stay changed for later calls on the same instance. Add and Update hand off to
 * AddEntity and UpdateEntity, which share SetEntity so both write the same business columns. The
 * GetUpdateLog overloads read the stored record first and pass old and new values to the inherited
 * BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;

    /// <summary>
    /// TicketLingQuManager
    /// </summary>
    public class TicketLingQuManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 表名
        /// </summary>
        public TicketLingQuManager()
        {
            // Points the manager at the entity's own table and names Id as the key column that
            // GetEntity, UpdateEntity and Delete filter on.
            CurrentTableName = TicketLingQuEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 表名
        /// </summary>
        /// <param name="tableName"></param>
        public TicketLingQuManager(string tableName)
        {
            // Only the table name is chosen here; no database helper or user is attached by this
            // constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        public TicketLingQuManager(IDbHelper dbHelper)
            : this()
        {
            // The chain to the parameterless constructor runs first, so the default table and key
            // are in place before the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public TicketLingQuManager(BaseUserInfo userInfo)
            : this()
        {
            // Stores the user whose Id and RealName AddEntity and UpdateEntity write into the
            // creator and modifier columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户</param>
        public TicketLingQuManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this() and then stores dbHelper, so after this line the manager has
            // the default table and key, the helper and the user.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public TicketLingQuManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the whole constructor chain, so this table name replaces the default set
            // by the parameterless constructor; set any earlier, it would be overwritten.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">链接信息</param>
        public TicketLingQuManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the supplied option table in the inherited dtOptionInfo field after the
            // default table, key, helper and user are set.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 添加 AddEntity
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="ticketLingQuEntity">实体</param>
        /// <returns>影响行数或主键</returns>
        public string Add(TicketLingQuEntity ticketLingQuEntity)
        {
            // Uses whatever Identity and ReturnId the manager already holds, so an earlier call to
            // the three-argument Add still shapes this insert.
            return AddEntity(ticketLingQuEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="ticketLingQuEntity">实体</param>
        /// <param name="identity">主键是序号</param>
        /// <param name="returnId">是否返回ID</param>
        /// <returns>影响行数或主键</returns>
        public string Add(TicketLingQuEntity ticketLingQuEntity, bool identity, bool returnId)
        {
            // These flags live on the manager, not on the call, so they persist after this insert
            // and govern later Add calls on the same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketLingQuEntity);
        }


        #endregion

        #region 更新 UpdateEntity
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ticketLingQuEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(TicketLingQuEntity ticketLingQuEntity)
        {
            // Returns the affected row count from UpdateEntity, so 0 means no row carried the
            // entity's Id.
            return UpdateEntity(ticketLingQuEntity);
        }

        #endregion

        #region 得到实体 GetEntity
        #region TicketLingQuEntity GetEntity(string id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public TicketLingQuEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for a non-numeric id and OverflowException outside
            // the int range. For example, "12" reads row 12, but "12a" fails before any query
            // runs.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region TicketLingQuEntity GetEntity(int id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public TicketLingQuEntity GetEntity(int id)
        {
            // Queries with a single equality filter on the Id column and builds the entity from
            // the returned DataTable rather than from a single row.
            TicketLingQuEntity ticketLingQuEntity = new TicketLingQuEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketLingQuEntity.FieldId, id)));
            return ticketLingQuEntity;
        }
        #endregion


        #region TicketLingQuEntity GetEntityByCode(string code)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>实体</returns>
        public TicketLingQuEntity GetEntityByCode(string code)
        {
            // Same pattern as GetEntity but filtered on the Code column, so the code value, not
            // the key, selects the rows.
            TicketLingQuEntity ticketLingQuEntity = new TicketLingQuEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketLingQuEntity.FieldCode, code)));
            return ticketLingQuEntity;
        }
        #endregion
        #endregion

        #region 添加实体 AddEntity(TicketLingQuEntity ticketLingQuEntity)
        /// <summary>
        /// 添加保存
        /// </summary>
        /// <param name="ticketLingQuEntity">实体</param>
        /// <returns>影响行数或主键</returns>
        public string AddEntity(TicketLingQuEntity ticketLingQuEntity)
        {
            // Stays empty unless a sequence value is fetched below or a MySQL or Access insert
            // returns a key; in every other case callers get an empty string.
            string returnValue = string.Empty;

            // A missing or zero SortCode is replaced from BaseClass.GetSequence for this table, so
            // 0 counts as no value. For example, SortCode 5 is kept and SortCode 0 is replaced.
            if (!ticketLingQuEntity.SortCode.HasValue || (ticketLingQuEntity.SortCode.HasValue && ticketLingQuEntity.SortCode.Value == 0))
            {
                ticketLingQuEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // Identity and ReturnId are passed to the builder too, so they shape the INSERT it
            // produces as well as the branches below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketLingQuEntity.FieldId);
            // Without Identity the caller owns the key, and the entity's Id is written as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(TicketLingQuEntity.FieldId, ticketLingQuEntity.Id);
            }
            else
            {
                // With Identity but without ReturnId on Oracle or SQL Server, the key comes from a
                // database sequence inside the INSERT itself, so no value is known in this method.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                    DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named ticket the formula becomes SEQ_TICKET.NEXTVAL, so the
                        // sequence has to exist under exactly that upper-cased name.
                        sqlBuilder.SetFormula(TicketLingQuEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // The SQL Server form of the same naming rule, e.g. NEXT VALUE FOR
                        // SEQ_TICKET for a table named ticket.
                        sqlBuilder.SetFormula(TicketLingQuEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch is reached with ReturnId set on Oracle or SQL Server, or on any
                    // other database type. Only the first case sets the key here; the others leave
                    // it to the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // An Id already on the entity is kept; only a missing Id is filled from
                        // BaseSequenceManager.
                        if (!ticketLingQuEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                returnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence value becomes both the row's key and the method's
                            // return value. For example, a result of "105" stores Id 105 and
                            // returns "105"; a non-numeric result makes int.Parse throw before the
                            // insert.
                            ticketLingQuEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(TicketLingQuEntity.FieldId, ticketLingQuEntity.Id);
                    }
                }
            }

            // Business columns are added after the key, through the same SetEntity list that
            // updates use.
            SetEntity(sqlBuilder, ticketLingQuEntity);
            // Creator columns are filled only when a user is attached, but the creation time is
            // set either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketLingQuEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketLingQuEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketLingQuEntity.FieldCreateOn);

            // A new row starts with the modifier equal to the creator and both times set, so the
            // two column groups match right after insert.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketLingQuEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketLingQuEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketLingQuEntity.FieldModifiedOn);

            // On MySQL and Access with Identity the key is known only after the insert, so
            // EndInsert's result becomes the return value; in all other cases that result is
            // discarded.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql ||  DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue =  sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 更新实体 UpdateEntity(TicketLingQuEntity ticketLingQuEntity)
        /// <summary>
        /// 更新保存
        /// </summary>
        /// <param name="ticketLingQuEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(TicketLingQuEntity ticketLingQuEntity)
        {
            // Unlike AddEntity, the builder is created without Identity or ReturnId, because an
            // update only filters on the key and never writes it.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every SetEntity column is rewritten from the entity. A caller changing one field
            // must therefore pass an entity that also carries the other stored values, for example
            // one read with GetEntity.
            SetEntity(sqlBuilder, ticketLingQuEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketLingQuEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketLingQuEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // The creation columns are not set here, so they keep the values written at insert.
            sqlBuilder.SetDBNow(TicketLingQuEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is changed, and EndUpdate's affected
            // row count is returned.
            sqlBuilder.SetWhere(TicketLingQuEntity.FieldId, ticketLingQuEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, TicketLingQuEntity ticketLingQuEntity)
        /// <summary>
        /// Lists the ten business columns shared by insert and update; the key and audit columns
        /// are left to the callers. A column added to the entity must be added here to be saved on
        /// both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketLingQuEntity ticketLingQuEntity)
        {
            sqlBuilder.SetValue(TicketLingQuEntity.FieldName, ticketLingQuEntity.Name);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldCode, ticketLingQuEntity.Code);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldOperatorID, ticketLingQuEntity.OperatorID);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldKind_no, ticketLingQuEntity.Kind_no);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldTerminalNum, ticketLingQuEntity.TerminalNum);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldCardNO, ticketLingQuEntity.CardNO);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldEnabled, ticketLingQuEntity.Enabled);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldDeletionStateCode, ticketLingQuEntity.DeletionStateCode);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldSortCode, ticketLingQuEntity.SortCode);
            sqlBuilder.SetValue(TicketLingQuEntity.FieldDescription, ticketLingQuEntity.Description);
        }
        #endregion
        #region 删除实体 DeleteEntity(int id)
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Removes the rows matching a single equality filter on Id through the inherited
            // Delete and returns its affected row count.
            return Delete(new KeyValuePair<string, object>(TicketLingQuEntity.FieldId, id));
        }

        #endregion

        #region 得到日志 GetUpdateLog
        #region public string GetUpdateLog(TicketLingQuEntity newEntity)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="newEntity">新实体页面中获取</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(TicketLingQuEntity newEntity)
        {
            // The entity must carry an Id, because a null Id turns into an empty string, which
            // int.Parse rejects before any comparison.
            TicketLingQuEntity oldEntity = GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When Equals reports the two entities equal, no property is visited and an empty
                // string is returned.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity type goes to BuildUpdateLog, not just
                    // the columns that SetEntity writes, and the pieces are joined in property
                    // order.
                    PropertyInfo[] pList = typeof(TicketLingQuEntity).GetProperties();
                    for (int i = 0; i < pList.Length; i++)
                    {
                        object oldValue = pList[i].GetValue(oldEntity, null);
                        object newValue = pList[i].GetValue(newEntity, null);
                        // GetPropertyName supplies the display name that goes into the log next to
                        // the raw property name.
                        stringBuilder.Append(BuildUpdateLog(pList[i].Name, newEntity.GetPropertyName(pList[i].Name), oldValue, newValue));
                    }
                }
            }
            return stringBuilder.ToString();
        }

        #endregion


        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">要修改的属性及新值，</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only for GetPropertyName; its values are never compared.
            TicketLingQuEntity newEntity = new TicketLingQuEntity();
            // The old value comes from the stored row through the inherited GetProperty, read by
            // id and by the parameter's key.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        #endregion


        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 得到日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">要修改的属性及新值集合</param>
        /// <returns>返回与数据库中的记录不同的属性日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One stored entity serves every parameter, so the row is read once however many
            // changes are logged.
            TicketLingQuEntity oldEntity = GetEntity(id);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must name a public property of the entity: for an unknown name,
                // GetProperty returns null and GetValue then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Pieces are appended in list order. For example, parameters for Name and then
                // Code produce the Name piece followed by the Code piece.
                stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list yields an empty string, though the stored row is still read.
            return stringBuilder.ToString();
        }
        #endregion
        #endregion
    } // end class
} // end namespace
