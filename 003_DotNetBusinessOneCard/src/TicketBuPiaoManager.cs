/*
 * Keeps TicketBuPiaoEntity records in their table through the shared BaseManager machinery. Add
 * and Update delegate to AddEntity and UpdateEntity. These open an SQLBuilder statement, add the
 * key according to the manager's Identity and ReturnId flags and the database type, fill the
 * business columns through SetEntity, stamp the audit columns and run the statement. GetEntity and
 * GetEntityByCode query GetDataTable by Id or Code and wrap the rows in a new entity. The
 * GetUpdateLog overloads read the stored values and pass old and new pairs to BuildUpdateLog,
 * concatenating the results.
 */
using DotNet.Business;
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Linq;

namespace DotNet.Business.OneCard
{
    ///<summary> 
    /// 补票
    ///</summary> 
    public class TicketBuPiaoManager : BaseManager, IBaseManager
    {
        #region 初始化
        /// <summary>
        /// Binds the manager to the entity's table with "Id" as primary key; most other
        /// constructors reach this through this().
        /// </summary>
        public TicketBuPiaoManager()
        {
            CurrentTableName = TicketBuPiaoEntity.TableName;
            PrimaryKey = "Id";
        }
        /// <summary>
        /// Assigns only the table name and skips the parameterless constructor, so this class does
        /// not set PrimaryKey here.
        /// </summary>
        public TicketBuPiaoManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public TicketBuPiaoManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public TicketBuPiaoManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        public TicketBuPiaoManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// this(dbHelper, userInfo) already set the default table and key; the table is then
        /// swapped, while PrimaryKey keeps "Id".
        /// </summary>
        public TicketBuPiaoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        /// <summary>
        /// The option table goes into the inherited dtOptionInfo field and is not used by any
        /// method shown in this class.
        /// </summary>
        public TicketBuPiaoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion
        #region 基本功能
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBuPiaoEntity"></param>
        /// <returns></returns>
        public string Add(TicketBuPiaoEntity ticketBuPiaoEntity)
        {
            return AddEntity(ticketBuPiaoEntity);
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBuPiaoEntity"></param>
        /// <param name="identity">是否取得插入记录的ID值</param>
        /// <param name="returnId">是否依赖自动增长字段返回ID值</param>
        /// <returns></returns>
        public string Add(TicketBuPiaoEntity ticketBuPiaoEntity, bool identity, bool returnId)
        {
            // These flags live on the manager instance, so one call with identity true changes the
            // key strategy for every later Add on the same object.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketBuPiaoEntity);
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="ticketBuPiaoEntity"></param>
        /// <returns></returns>
        public int Update(TicketBuPiaoEntity ticketBuPiaoEntity)
        {
            return UpdateEntity(ticketBuPiaoEntity);
        }
        public TicketBuPiaoEntity GetEntity(string id)
        {
            // The id string is parsed with Int32.Parse, so null or text such as "abc" throws
            // before any query runs.
            return GetEntity(Int32.Parse(id));
        }
        public TicketBuPiaoEntity GetEntity(int id)
        {
            // An entity object is always returned, even for an unknown id; its contents then
            // depend on how the entity constructor treats the returned table.
            TicketBuPiaoEntity ticketBuPiaoEntity = new TicketBuPiaoEntity(GetDataTable(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldId, id)));
            return ticketBuPiaoEntity;
        }
        public TicketBuPiaoEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of Id; the entity's constructor decides which
            // row it takes when codes repeat.
            TicketBuPiaoEntity ticketBuPiaoEntity = new TicketBuPiaoEntity(GetDataTable(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldCode, code)));
            return ticketBuPiaoEntity;
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBuPiaoEntity"></param>
        /// <returns></returns>
        public string AddEntity(TicketBuPiaoEntity ticketBuPiaoEntity)
        {
        	string strRet = string.Empty; 
            #region 获取最新排序码
            // A SortCode of null or 0 is treated as missing and taken from BaseClass.GetSequence
            // for the current table, so passing 0 yields a new sequence value while 12 stays 12.
            if (!(ticketBuPiaoEntity.SortCode != null && ticketBuPiaoEntity.SortCode != 0))
            {
                ticketBuPiaoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            #endregion
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketBuPiaoEntity.FieldId);
            //主键是否是标识列
            if (!Identity)
            {
                // The key is supplied by the caller when the table has no identity column.
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldId, ticketBuPiaoEntity.Id);
            }
            else
            {
                //返回插入ID是否需要依赖自动增长列
                if (!ReturnId)
                {
                    // Identity without ReturnId lets Oracle or DB2 generate the key inline from
                    // the sequence SEQ_ plus the upper-cased table name, for example NEXT VALUE
                    // FOR SEQ_ABC on DB2; other databases get no Id value from this branch.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketBuPiaoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL "); 
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(TicketBuPiaoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); 
                    }
                }
                else
                {
                    //oracle没有自动增长列需要单独获取下一个ID的值
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // With ReturnId on Oracle or DB2, a null Id is filled from
                        // BaseSequenceManager before the insert, so the caller gets that number
                        // back in strRet; a preset Id is used as is and strRet remains empty.
                        if (ticketBuPiaoEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strRet))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                strRet = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // Throws if the sequence manager's result cannot be parsed as an
                            // integer.
                            ticketBuPiaoEntity.Id = Int32.Parse(strRet);
                        }
                        sqlBuilder.SetValue(TicketBuPiaoEntity.FieldId, ticketBuPiaoEntity.Id);
                    }
                }
            }
            // Business columns follow the key, and SetEntity is the one mapping shared with
            // UpdateEntity.
            SetEntity(sqlBuilder, ticketBuPiaoEntity);
            // The user-dependent audit columns are set only when UserInfo is present; the
            // timestamp columns are set in either case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBuPiaoEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBuPiaoEntity.FieldModifiedOn);
            // The EndInsert result is returned only with Identity on Access or SQL Server;
            // otherwise the return value is the pre-fetched sequence number or an empty string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                strRet = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strRet;
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="ticketBuPiaoEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(TicketBuPiaoEntity ticketBuPiaoEntity)
        {
            // Plain builder without key flags, since the key is only used in the WHERE clause and
            // never written on update.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every mapped column is rewritten from the entity, so fields left empty overwrite
            // stored values; the create columns are left alone.
            SetEntity(sqlBuilder, ticketBuPiaoEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBuPiaoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBuPiaoEntity.FieldModifiedOn);
            // Targets the single Id of the entity; the int from EndUpdate is returned as is.
            sqlBuilder.SetWhere(TicketBuPiaoEntity.FieldId, ticketBuPiaoEntity.Id);
            return sqlBuilder.EndUpdate(); 
        }
        /// <summary>
        /// Maps code, name, the two card numbers, kind, the two order numbers, charge amount and
        /// the common state columns; any new column needs a line here to be saved on insert and
        /// update.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketBuPiaoEntity ticketBuPiaoEntity)
        {
            //基本信息        
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldCode, ticketBuPiaoEntity.Code);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldName, ticketBuPiaoEntity.Name);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldCardno, ticketBuPiaoEntity.Cardno);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldOldCardno, ticketBuPiaoEntity.OldCardno);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldKind_No, ticketBuPiaoEntity.Kind_No);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldOrderno, ticketBuPiaoEntity.Orderno);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldOrderno2, ticketBuPiaoEntity.Orderno2);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldChargeMoney, ticketBuPiaoEntity.ChargeMoney);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldEnabled, ticketBuPiaoEntity.Enabled);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldDeletionStateCode, ticketBuPiaoEntity.DeletionStateCode);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldSortCode, ticketBuPiaoEntity.SortCode);	
            sqlBuilder.SetValue(TicketBuPiaoEntity.FieldDescription, ticketBuPiaoEntity.Description);	
        }
        public int Delete(int id)
        {
            // Delegates to the inherited Delete with an Id filter.
            return Delete(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldId, id));
        }
        #endregion
        #region 获取修改日志
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(TicketBuPiaoEntity newEntity)
        {
            // The stored version is fetched by the new entity's Id through the string overload,
            // which throws when Id is null.
            TicketBuPiaoEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Returns an empty log if Equals reports no difference or if the runtime types differ;
            // otherwise each public property contributes its BuildUpdateLog text.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(TicketBuPiaoEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    strLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return strLog.ToString();
        }
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only to resolve the display name for the key; the previous
            // value is read with GetProperty for the given id.
            TicketBuPiaoEntity ticketBuPiaoEntity = new TicketBuPiaoEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, ticketBuPiaoEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One read of the stored record serves all parameters; each key must be an exact
            // property name, or GetProperty returns null and GetValue throws.
            TicketBuPiaoEntity ticketBuPiaoEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = ticketBuPiaoEntity.GetType().GetProperty(parameter.Key).GetValue(ticketBuPiaoEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, ticketBuPiaoEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Empty when no parameters are supplied.
            return strLog.ToString();
        }
        #endregion
    }
}
