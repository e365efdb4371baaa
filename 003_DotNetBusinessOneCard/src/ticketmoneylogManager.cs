/*
 * Reads and writes rows of the ticket money log table for the data layer, using the base manager's
 * DbHelper, UserInfo and CurrentTableName. Add and Update delegate to AddEntity and UpdateEntity.
 * Both build their statement with SQLBuilder and share SetEntity for the business columns, then
 * add audit columns for the creating or modifying user and database time. GetEntity loads one row
 * by Id or Code through the base GetDataTable. The GetUpdateLog overloads compare stored values
 * with new ones and hand each pair to the base BuildUpdateLog to produce change text. Identity and
 * ReturnId live on the instance, so one Add call that sets them also changes how later inserts on
 * the same manager build the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoney_log
    /// </summary>
    public class ticketmoneylogManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public ticketmoneylogManager()
        {
            // The default constructor fixes the table name and the key column; every other
            // constructor except the table-name one chains back to it.
            CurrentTableName = ticketmoneylogEntity.TableName;
            PrimaryKey = "Id";
        }
        /// <summary>
        /// This constructor does not chain to the parameterless one, so PrimaryKey is not assigned
        /// here; only the table name is set.
        /// </summary>
        public ticketmoneylogManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public ticketmoneylogManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }
        public ticketmoneylogManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }
        public ticketmoneylogManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// The chain runs this(dbHelper, userInfo), then this(dbHelper), then this(). The default
        /// table name is set first and then overwritten by tableName.
        /// </summary>
        public ticketmoneylogManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        public ticketmoneylogManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is only stored on the instance here; nothing in this class reads
            // it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加 string Add(ticketmoneylogEntity ticketmoneylogEntity)
        public string Add(ticketmoneylogEntity ticketmoneylogEntity)
        {
            return AddEntity(ticketmoneylogEntity);
        }
        public string Add(ticketmoneylogEntity ticketmoneylogEntity, bool identity, bool returnId)
        {
            // These flags are kept on the manager after the call, so a later plain Add uses the
            // same key strategy.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketmoneylogEntity);
        }
        #endregion

        #region 修改 int Update(ticketmoneylogEntity ticketmoneylogEntity)
        public int Update(ticketmoneylogEntity ticketmoneylogEntity)
        {
            return UpdateEntity(ticketmoneylogEntity);
        }
        #endregion

        #region 实体 ticketmoneylogEntity GetEntity(string id)
        public ticketmoneylogEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, so callers must pass the numeric key
            // as text.
            return GetEntity(int.Parse(id));
        }
        public ticketmoneylogEntity GetEntity(int id)
        {
            ticketmoneylogEntity ticketmoneylogEntity = new ticketmoneylogEntity(GetDataTable(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldId, id)));
            return ticketmoneylogEntity;
        }
        public ticketmoneylogEntity GetEntityByCode(string code)
        {
            // Code is queried like Id, through the base GetDataTable with a single column filter.
            ticketmoneylogEntity ticketmoneylogEntity = new ticketmoneylogEntity(GetDataTable(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldCode, code)));
            return ticketmoneylogEntity;
        }
        #endregion

        #region 增加 string AddEntity(ticketmoneylogEntity ticketmoneylogEntity)
        public string AddEntity(ticketmoneylogEntity ticketmoneylogEntity)
        {
            string newId = string.Empty;
            // A SortCode that is missing or zero is replaced by the next value of the table's
            // sequence; any other value is kept as given.
            if (ticketmoneylogEntity.SortCode == null || ticketmoneylogEntity.SortCode == 0)
            {
                ticketmoneylogEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ticketmoneylogEntity.FieldId);
            // Without identity the caller must supply Id, since it is written as a plain value.
            if (!Identity)
            {
                //非自增需要维护标识
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldId, ticketmoneylogEntity.Id);
            }
            else
            {
                // 用序列生成主键
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // With identity but no returned id, Oracle and DB2 let the database draw the
                    // key in the insert itself. For a table named ticket_log, the Oracle formula
                    // is SEQ_TICKET_LOG.NEXTVAL. newId stays empty on this path, so the method
                    // returns an empty string.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketmoneylogEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    // DB2
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(ticketmoneylogEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch is reached when ReturnId is true on Oracle or DB2, or when the
                    // database is another type. In the second case no Id value is set here.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity is written as is and newId stays empty. Only
                        // a missing Id is fetched from BaseSequenceManager, and that value is both
                        // stored on the entity and returned.
                        if (ticketmoneylogEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newId = sequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketmoneylogEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(ticketmoneylogEntity.FieldId, ticketmoneylogEntity.Id);
                    }
                }
            }
            // Business columns come first, then the audit columns. Create and modify user fields
            // are written only when a user is known, but both timestamps always use the database
            // clock.
            SetEntity(sqlBuilder, ticketmoneylogEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneylogEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneylogEntity.FieldModifiedOn);

            // 自增主键返回
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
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

        #region 修改 int UpdateEntity(ticketmoneylogEntity ticketmoneylogEntity)
        /// <summary>
        /// Every column in SetEntity is written from the entity, so the caller must pass a fully
        /// loaded entity to avoid overwriting stored values. The create fields are left untouched,
        /// and rows are matched on Id.
        /// </summary>
        public int UpdateEntity(ticketmoneylogEntity ticketmoneylogEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, ticketmoneylogEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneylogEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketmoneylogEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(ticketmoneylogEntity.FieldId, ticketmoneylogEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update, so a column added here is persisted by both. Id and the
        /// audit columns are set by the callers, not here.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, ticketmoneylogEntity ticketmoneylogEntity)
        {
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldCode, ticketmoneylogEntity.Code);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldName, ticketmoneylogEntity.Name);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldCardno, ticketmoneylogEntity.Cardno);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldLogiccardno, ticketmoneylogEntity.Logiccardno);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldOrderno, ticketmoneylogEntity.Orderno);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldKind_no, ticketmoneylogEntity.Kind_no);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldExceptionType, ticketmoneylogEntity.ExceptionType);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldMoney, ticketmoneylogEntity.Money);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldBeforemoney1, ticketmoneylogEntity.Beforemoney1);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldAftermoney1, ticketmoneylogEntity.Aftermoney1);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldBeforemoney2, ticketmoneylogEntity.Beforemoney2);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldAftermoney2, ticketmoneylogEntity.Aftermoney2);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldMakeuser, ticketmoneylogEntity.Makeuser);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldTerminalNum, ticketmoneylogEntity.TerminalNum);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldMcno, ticketmoneylogEntity.Mcno);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldCardSerialno, ticketmoneylogEntity.CardSerialno);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldSalePCIP, ticketmoneylogEntity.SalePCIP);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldSalePCName, ticketmoneylogEntity.SalePCName);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldSortCode, ticketmoneylogEntity.SortCode);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldDeletionStateCode, ticketmoneylogEntity.DeletionStateCode);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldEnabled, ticketmoneylogEntity.Enabled);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldDescription, ticketmoneylogEntity.Description);
            sqlBuilder.SetValue(ticketmoneylogEntity.FieldOperateOrder, ticketmoneylogEntity.OperateOrder);
        }
        #endregion

        #region 删除 int Delete(int id)
        public int Delete(int id)
        {
            // The base Delete removes rows whose Id column equals id and returns its result
            // unchanged.
            return base.Delete(new KeyValuePair<string, object>(ticketmoneylogEntity.FieldId, id));
        }
        #endregion

        #region 更新日志 string GetUpdateLog(ticketmoneylogEntity newEntity)
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(ticketmoneylogEntity newEntity)
        {
            // Reloads the stored row using the new entity's Id, converted to text and parsed back
            // by GetEntity.
            ticketmoneylogEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            // Each property of ticketmoneylogEntity is compared only when the two objects are not
            // Equal. Every old/new pair goes to BuildUpdateLog with the display name from
            // GetPropertyName, and the pieces are concatenated in property order.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                System.Reflection.PropertyInfo[] properties = typeof(ticketmoneylogEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    Object oldObject = properties[i].GetValue(oldEntity, null);
                    Object newObject = properties[i].GetValue(newEntity, null);
                    sb.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObject, newObject));
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            ticketmoneylogEntity entity = new ticketmoneylogEntity();
            // Only one stored value is read here: parameter.Key is used both as the column to
            // fetch and as the property whose display name is logged.
            Object oldObject = GetProperty(id, parameter.Key);
            Object newObject = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldObject, newObject);
        }
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            ticketmoneylogEntity oldEntity = GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must match a public property name of ticketmoneylogEntity exactly.
                // Otherwise GetProperty returns null and the GetValue call throws a
                // NullReferenceException.
                Object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                Object newObject = parameter.Value;
                sb.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }
            return sb.ToString();
        }
        #endregion
    }
}
