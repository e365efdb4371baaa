/*
 * Saves and loads TicketDKRecordEntity rows through BaseManager. Writes enter by Add or Update, go
 * through AddEntity or UpdateEntity to build SQLBuilder statements, and share the column list in
 * SetEntity, which includes CZRecordID, DiKouType and DiKouValue. AddEntity picks the key source
 * from the manager's Identity and ReturnId flags and the current database type, then stamps the
 * audit columns. Reads query GetDataTable by Id or Code and build an entity from the result. The
 * GetUpdateLog overloads compare stored values with new ones and collect the BuildUpdateLog text.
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
    /// 折扣扣款记录表
    ///</summary> 
    public class TicketDKRecordManager : BaseManager, IBaseManager
    {
        #region 初始化
        /// <summary>
        /// Uses the entity's own table and "Id" as the key column; the helper and user constructors
        /// chain here first.
        /// </summary>
        public TicketDKRecordManager()
        {
            CurrentTableName = TicketDKRecordEntity.TableName;
            PrimaryKey = "Id";
        }
        /// <summary>
        /// Only the table name is set, and the parameterless constructor is not run, so PrimaryKey
        /// is not assigned by this class in this case.
        /// </summary>
        public TicketDKRecordManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public TicketDKRecordManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public TicketDKRecordManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        public TicketDKRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// The chain first sets the default table, the key, the helper and the user, then replaces
        /// the table name, leaving PrimaryKey as "Id".
        /// </summary>
        public TicketDKRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        /// <summary>
        /// Saves the option table in the inherited dtOptionInfo field; this class never reads it.
        /// </summary>
        public TicketDKRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion
        #region 基本功能
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketDKRecordEntity"></param>
        /// <returns></returns>
        public string Add(TicketDKRecordEntity ticketDKRecordEntity)
        {
            return AddEntity(ticketDKRecordEntity);
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketDKRecordEntity"></param>
        /// <param name="identity">是否取得插入记录的ID值</param>
        /// <param name="returnId">是否依赖自动增长字段返回ID值</param>
        /// <returns></returns>
        public string Add(TicketDKRecordEntity ticketDKRecordEntity, bool identity, bool returnId)
        {
            // The flags persist on this manager after the call, so they also govern any later
            // AddEntity on the same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketDKRecordEntity);
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="ticketDKRecordEntity"></param>
        /// <returns></returns>
        public int Update(TicketDKRecordEntity ticketDKRecordEntity)
        {
            return UpdateEntity(ticketDKRecordEntity);
        }
        public TicketDKRecordEntity GetEntity(string id)
        {
            // A null or non-numeric id makes Int32.Parse throw before the query runs.
            return GetEntity(Int32.Parse(id));
        }
        public TicketDKRecordEntity GetEntity(int id)
        {
            // Always yields an entity object, whether or not a row with this Id exists; the entity
            // constructor decides what an empty table produces.
            TicketDKRecordEntity ticketDKRecordEntity = new TicketDKRecordEntity(GetDataTable(new KeyValuePair<string, object>(TicketDKRecordEntity.FieldId, id)));
            return ticketDKRecordEntity;
        }
        public TicketDKRecordEntity GetEntityByCode(string code)
        {
            // Filters on the Code column; which row is taken for a repeated code depends on the
            // entity constructor.
            TicketDKRecordEntity ticketDKRecordEntity = new TicketDKRecordEntity(GetDataTable(new KeyValuePair<string, object>(TicketDKRecordEntity.FieldCode, code)));
            return ticketDKRecordEntity;
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketDKRecordEntity"></param>
        /// <returns></returns>
        public string AddEntity(TicketDKRecordEntity ticketDKRecordEntity)
        {
        	string strRet = string.Empty; 
            #region 获取最新排序码
            // Null and 0 both mean no SortCode, and the next BaseClass.GetSequence value for the
            // table is used instead, so 0 is replaced while 3 is kept.
            if (!(ticketDKRecordEntity.SortCode != null && ticketDKRecordEntity.SortCode != 0))
            {
                ticketDKRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            #endregion
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketDKRecordEntity.FieldId);
            //主键是否是标识列
            if (!Identity)
            {
                // The caller supplies the key when there is no identity column.
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldId, ticketDKRecordEntity.Id);
            }
            else
            {
                //返回插入ID是否需要依赖自动增长列
                if (!ReturnId)
                {
                    // Identity without ReturnId: on Oracle the key comes from SEQ_ plus the
                    // upper-cased table name with .NEXTVAL, and on DB2 from NEXT VALUE FOR that
                    // same sequence; other databases add no Id value here.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketDKRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL "); 
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(TicketDKRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); 
                    }
                }
                else
                {
                    //oracle没有自动增长列需要单独获取下一个ID的值
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Identity with ReturnId on Oracle or DB2: a null Id is pre-fetched from
                        // BaseSequenceManager, which makes the new key available to return; an Id
                        // that is already set is written unchanged and strRet stays empty.
                        if (ticketDKRecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strRet))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                strRet = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // Throws if the sequence text is not a valid integer.
                            ticketDKRecordEntity.Id = Int32.Parse(strRet);
                        }
                        sqlBuilder.SetValue(TicketDKRecordEntity.FieldId, ticketDKRecordEntity.Id);
                    }
                }
            }
            // Fills the business columns after the key through the mapping shared with
            // UpdateEntity.
            SetEntity(sqlBuilder, ticketDKRecordEntity);
            // Creator and modifier ids and names are written only when UserInfo is set; both
            // timestamps are written regardless.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketDKRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketDKRecordEntity.FieldModifiedOn);
            // With Identity on Access or SQL Server the EndInsert result becomes the returned key;
            // every other path returns the pre-fetched sequence value or an empty string.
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
        /// <param name="ticketDKRecordEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(TicketDKRecordEntity ticketDKRecordEntity)
        {
            // No key flags are needed because an update never writes the Id, only filters on it.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All mapped columns are overwritten from the entity, so it must hold the full record;
            // the create columns keep their original values.
            SetEntity(sqlBuilder, ticketDKRecordEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketDKRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketDKRecordEntity.FieldModifiedOn);
            // Updates the row with the entity's Id and passes back the int from EndUpdate.
            sqlBuilder.SetWhere(TicketDKRecordEntity.FieldId, ticketDKRecordEntity.Id);
            return sqlBuilder.EndUpdate(); 
        }
        /// <summary>
        /// Lists the columns written on both insert and update, including the linked CZRecordID and
        /// the DiKouType and DiKouValue pair; a column absent here is never saved.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketDKRecordEntity ticketDKRecordEntity)
        {
            //基本信息        
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldName, ticketDKRecordEntity.Name);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldCode, ticketDKRecordEntity.Code);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldCardNO, ticketDKRecordEntity.CardNO);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldKind_no, ticketDKRecordEntity.Kind_no);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldOrderno, ticketDKRecordEntity.Orderno);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldEnabled, ticketDKRecordEntity.Enabled);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldDeletionStateCode, ticketDKRecordEntity.DeletionStateCode);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldSortCode, ticketDKRecordEntity.SortCode);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldDescription, ticketDKRecordEntity.Description);	
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldCZRecordID, ticketDKRecordEntity.CZRecordID);
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldDiKouType, ticketDKRecordEntity.DiKouType);
            sqlBuilder.SetValue(TicketDKRecordEntity.FieldDiKouValue, ticketDKRecordEntity.DiKouValue);	
        }
        public int Delete(int id)
        {
            // Deletes by Id through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(TicketDKRecordEntity.FieldId, id));
        }
        #endregion
        #region 获取修改日志
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(TicketDKRecordEntity newEntity)
        {
            // newEntity.Id must be set, since the stored copy is loaded through the string
            // overload of GetEntity, which parses it.
            TicketDKRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // The log stays empty when Equals reports no difference or when the two runtime types
            // differ; otherwise BuildUpdateLog runs once for each public property of the entity
            // type.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(TicketDKRecordEntity).GetProperties();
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
            // Created only to translate the key through GetPropertyName; the old value is read by
            // GetProperty for this id.
            TicketDKRecordEntity ticketDKRecordEntity = new TicketDKRecordEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, ticketDKRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored entity is loaded once, and each key is resolved as a property name on it;
            // an unknown key makes GetProperty return null, so GetValue throws.
            TicketDKRecordEntity ticketDKRecordEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = ticketDKRecordEntity.GetType().GetProperty(parameter.Key).GetValue(ticketDKRecordEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, ticketDKRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Returns an empty string for an empty list.
            return strLog.ToString();
        }
        #endregion
    }
}
