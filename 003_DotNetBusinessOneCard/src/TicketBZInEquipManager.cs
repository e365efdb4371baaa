/*
 * Stores and reads TicketBZInEquipEntity rows through the base manager. Add and Update pass an
 * entity to AddEntity or UpdateEntity, which build an INSERT or UPDATE with SQLBuilder, share the
 * column mapping in SetEntity and fill the create and modify audit columns. Reads go through
 * GetDataTable, filtered on Id or Code, and wrap the result in a new entity. The Identity and
 * ReturnId flags held on the manager decide how AddEntity supplies the key on each database type.
 * The GetUpdateLog overloads compare stored and new values by reflection and join the
 * BuildUpdateLog text for each property.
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
    /// 通用计次和互服统一使用的表，用于标登，只有个参数是身份证读取器的反编号
    ///</summary> 
    public class TicketBZInEquipManager : BaseManager, IBaseManager
    {
        #region 初始化
        /// <summary>
        /// Points the manager at the entity's own table and names "Id" as the primary key; every
        /// constructor except the table-name one runs this first.
        /// </summary>
        public TicketBZInEquipManager()
        {
            CurrentTableName = TicketBZInEquipEntity.TableName;
            PrimaryKey = "Id";
        }
        /// <summary>
        /// Sets only the table name and does not chain to the parameterless constructor, so
        /// PrimaryKey is not assigned by this class on this path.
        /// </summary>
        public TicketBZInEquipManager(string tableName)
        {
            CurrentTableName = tableName;
        }
        public TicketBZInEquipManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public TicketBZInEquipManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        public TicketBZInEquipManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// The full chain sets table and key, then helper, then user, and only then is the table
        /// name overridden, so PrimaryKey remains "Id" while the table changes.
        /// </summary>
        public TicketBZInEquipManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        /// <summary>
        /// Keeps the option table in the inherited dtOptionInfo field; nothing in this class reads
        /// it.
        /// </summary>
        public TicketBZInEquipManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion
        #region 基本功能
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBZInEquipEntity"></param>
        /// <returns></returns>
        public string Add(TicketBZInEquipEntity ticketBZInEquipEntity)
        {
            return AddEntity(ticketBZInEquipEntity);
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBZInEquipEntity"></param>
        /// <param name="identity">是否取得插入记录的ID值</param>
        /// <param name="returnId">是否依赖自动增长字段返回ID值</param>
        /// <returns></returns>
        public string Add(TicketBZInEquipEntity ticketBZInEquipEntity, bool identity, bool returnId)
        {
            // Both flags are stored on the manager rather than passed along, so they remain in
            // force for every later AddEntity call on this instance until set again.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketBZInEquipEntity);
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="ticketBZInEquipEntity"></param>
        /// <returns></returns>
        public int Update(TicketBZInEquipEntity ticketBZInEquipEntity)
        {
            return UpdateEntity(ticketBZInEquipEntity);
        }
        public TicketBZInEquipEntity GetEntity(string id)
        {
            // Int32.Parse throws on a null or non-numeric id, so callers must pass a decimal
            // integer string such as "42".
            return GetEntity(Int32.Parse(id));
        }
        public TicketBZInEquipEntity GetEntity(int id)
        {
            // An entity is always constructed, even when no row matches; what its fields hold then
            // depends on the entity's DataTable constructor.
            TicketBZInEquipEntity ticketBZInEquipEntity = new TicketBZInEquipEntity(GetDataTable(new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldId, id)));
            return ticketBZInEquipEntity;
        }
        public TicketBZInEquipEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but filtered on the Code column; if several rows share a
            // code, the entity's constructor decides which one it takes.
            TicketBZInEquipEntity ticketBZInEquipEntity = new TicketBZInEquipEntity(GetDataTable(new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldCode, code)));
            return ticketBZInEquipEntity;
        }
        /// <summary>
        /// 增加一条新的记录
        /// </summary>
        /// <param name="ticketBZInEquipEntity"></param>
        /// <returns></returns>
        public string AddEntity(TicketBZInEquipEntity ticketBZInEquipEntity)
        {
        	string strRet = string.Empty; 
            #region 获取最新排序码
            // A SortCode of null or 0 counts as unset and is replaced by the next value from
            // BaseClass.GetSequence for this table; for example 0 becomes a fresh sequence number
            // while 7 is kept.
            if (!(ticketBZInEquipEntity.SortCode != null && ticketBZInEquipEntity.SortCode != 0))
            {
                ticketBZInEquipEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            #endregion
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketBZInEquipEntity.FieldId);
            //主键是否是标识列
            if (!Identity)
            {
                // Without an identity column the caller owns the key, so the entity's Id is
                // written as given.
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldId, ticketBZInEquipEntity.Id);
            }
            else
            {
                //返回插入ID是否需要依赖自动增长列
                if (!ReturnId)
                {
                    // Identity without ReturnId: on Oracle or DB2 the database sequence named SEQ_
                    // plus the upper-cased table name fills the key, so a table Abc gives
                    // SEQ_ABC.NEXTVAL; on other database types no Id value is added here.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketBZInEquipEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL "); 
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(TicketBZInEquipEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); 
                    }
                }
                else
                {
                    //oracle没有自动增长列需要单独获取下一个ID的值
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Identity with ReturnId on Oracle or DB2: a missing Id is fetched from
                        // BaseSequenceManager before the insert, so the key is known in advance
                        // and returned in strRet; an Id that is already set is kept and strRet
                        // stays empty.
                        if (ticketBZInEquipEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strRet))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                strRet = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // Int32.Parse throws if the sequence manager returns text that is not
                            // an integer.
                            ticketBZInEquipEntity.Id = Int32.Parse(strRet);
                        }
                        sqlBuilder.SetValue(TicketBZInEquipEntity.FieldId, ticketBZInEquipEntity.Id);
                    }
                }
            }
            // Business columns are added after the key, so the same SetEntity mapping serves both
            // insert and update.
            SetEntity(sqlBuilder, ticketBZInEquipEntity);
            // Without a user, the creator and modifier columns are left out of the statement, but
            // the two timestamps below are still set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBZInEquipEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBZInEquipEntity.FieldModifiedOn);
            // Only with Identity on Access or SQL Server is the EndInsert result returned as the
            // new key; every other path returns the pre-fetched sequence value or an empty string.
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
        /// <param name="ticketBZInEquipEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(TicketBZInEquipEntity ticketBZInEquipEntity)
        {
            // No Identity or ReturnId flags here, because on update the key is only used in the
            // WHERE clause and never written.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The create columns are not touched, so the original creator and creation time
            // survive an update; every mapped column is rewritten, so the entity must carry all
            // current values, not only the changed ones.
            SetEntity(sqlBuilder, ticketBZInEquipEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketBZInEquipEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketBZInEquipEntity.FieldModifiedOn);
            // Filters on the entity's Id; an Id that matches no row changes nothing, and the int
            // from EndUpdate is passed back unchanged.
            sqlBuilder.SetWhere(TicketBZInEquipEntity.FieldId, ticketBZInEquipEntity.Id);
            return sqlBuilder.EndUpdate(); 
        }
        /// <summary>
        /// Maps each business column to its entity property in one place; a new column must be
        /// added here to reach the database on both insert and update.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketBZInEquipEntity ticketBZInEquipEntity)
        {
            //基本信息        
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldName, ticketBZInEquipEntity.Name);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldCode, ticketBZInEquipEntity.Code);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldPrintCode, ticketBZInEquipEntity.PrintCode);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldEquipNM, ticketBZInEquipEntity.EquipNM);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldEnabled, ticketBZInEquipEntity.Enabled);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldDeletionStateCode, ticketBZInEquipEntity.DeletionStateCode);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldSortCode, ticketBZInEquipEntity.SortCode);	
            sqlBuilder.SetValue(TicketBZInEquipEntity.FieldDescription, ticketBZInEquipEntity.Description);	
        }
        public int Delete(int id)
        {
            // Removes rows whose Id equals the given value through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(TicketBZInEquipEntity.FieldId, id));
        }
        #endregion
        #region 获取修改日志
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(TicketBZInEquipEntity newEntity)
        {
            // Reads the stored record through the string overload of GetEntity, so newEntity.Id
            // must be set or the parse throws.
            TicketBZInEquipEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Nothing is logged when Equals reports the two entities as equal, or when newEntity
            // is a subclass, because the types must match exactly; otherwise every public property
            // goes through BuildUpdateLog in reflection order.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(TicketBZInEquipEntity).GetProperties();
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
            // The fresh entity serves only to turn the key into a display name through
            // GetPropertyName; the old value comes from the inherited GetProperty for this id.
            TicketBZInEquipEntity ticketBZInEquipEntity = new TicketBZInEquipEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, ticketBZInEquipEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored record once, then treats each key as a property name of the entity;
            // a key with no matching property makes GetProperty return null, and the GetValue call
            // then throws.
            TicketBZInEquipEntity ticketBZInEquipEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = ticketBZInEquipEntity.GetType().GetProperty(parameter.Key).GetValue(ticketBZInEquipEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, ticketBZInEquipEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list gives an empty string.
            return strLog.ToString();
        }
        #endregion
    }
}
