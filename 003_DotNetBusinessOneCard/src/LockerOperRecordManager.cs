/*
 * Reads and writes rows of the locker operation record table through the inherited BaseManager
 * plumbing and the SQLBuilder statement builder. Constructors fix the table name, the "Id" primary
 * key and whether that key is generated, and may attach a database helper, the acting user and an
 * option table. Add and Update delegate to AddEntity and UpdateEntity, which both send the record
 * columns through SetEntity and then stamp the audit columns. Reads go through GetDataTable with a
 * single column filter. The GetUpdateLog overloads load the stored row and pass old and new values
 * per property to BuildUpdateLog to build a change text.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using DotNet.Utilities;
using Newtonsoft.Json.Linq;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// LockerOperRecord
    /// </summary>
    public class LockerOperRecordManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Default table and key setup; every other constructor except the table-name overload
        /// chains down to this one.
        /// </summary>
        public LockerOperRecordManager()
        {
            this.CurrentTableName = LockerOperRecordEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerOperRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// Same key settings as the default constructor but against a caller-supplied table, which
        /// needs the record column layout because SetEntity writes the record columns into whatever
        /// table is named.
        /// </summary>
        public LockerOperRecordManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerOperRecordEntity.keyIsIdentity;
        }
    
        public LockerOperRecordManager(IDbHelper dbHelper) 
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public LockerOperRecordManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public LockerOperRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is applied after the chained constructors run, so it replaces the default
        /// table they set.
        /// </summary>
        public LockerOperRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Same as the helper-and-user constructor, plus the option table kept in the inherited
        /// dtOptionInfo field.
        /// </summary>
        public LockerOperRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
  
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="lockerOperRecordEntity"></param>
        /// <returns></returns>
        public string Add(LockerOperRecordEntity lockerOperRecordEntity)
        {
            return this.AddEntity(lockerOperRecordEntity);
        }
        
        /// <summary>
        /// The identity and return-id flags are stored on the manager itself, not scoped to this
        /// call, so later Add calls on the same instance keep using them until they are changed.
        /// </summary>
        public string Add(LockerOperRecordEntity lockerOperRecordEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(lockerOperRecordEntity);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="lockerOperRecordEntity"></param>
        /// <returns></returns>
        public int Update(LockerOperRecordEntity lockerOperRecordEntity)
        {
            return this.UpdateEntity(lockerOperRecordEntity);
        }

        /// <summary>
        /// The id goes through int.Parse, so a non-numeric or empty string throws before any query
        /// runs.
        /// </summary>
        public LockerOperRecordEntity GetEntity(string id)
        {
            return GetEntity(int.Parse(id));
        }

        public LockerOperRecordEntity GetEntity(int id)
        {
            // Filters on the Id column only and fills the entity from the returned DataTable, so
            // what a missing row looks like is decided by the entity's DataTable constructor.
            LockerOperRecordEntity lockerOperRecordEntity = new LockerOperRecordEntity(GetDataTable(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldId,id)));
            return lockerOperRecordEntity;
        }


        public LockerOperRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int) but filtered on the Code column.
            LockerOperRecordEntity lockerOperRecordEntity = new LockerOperRecordEntity(GetDataTable(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldCode,code)));
            return lockerOperRecordEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="lockerOperRecordEntity"></param>
        /// <returns>记录Id，未取得时为空</returns>
        public string AddEntity(LockerOperRecordEntity lockerOperRecordEntity)
        {
            // Stays empty unless an id is obtained below, and is the method's return value.
            string result = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced by the next value of the
            // table's sequence; any other value, including a negative one, is kept.
            if (!(lockerOperRecordEntity.SortCode != null && lockerOperRecordEntity.SortCode != 0))
            {
                lockerOperRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, LockerOperRecordEntity.FieldId);
            // Non-generated key: the caller-supplied Id is written as is.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldId, lockerOperRecordEntity.Id);
            }
            else
            {
                // Generated key without a returned id on Oracle or SQL Server: the database fills
                // Id from a sequence named SEQ_ plus the upper-cased table name, e.g. table
                // locker_oper_record gives SEQ_LOCKER_OPER_RECORD.NEXTVAL on Oracle and NEXT VALUE
                // FOR SEQ_LOCKER_OPER_RECORD on SQL Server, so that sequence must exist.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(LockerOperRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(LockerOperRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with a generated key when ReturnId is set or the database is neither
                    // Oracle nor SQL Server.
                    if (Identity)
                    {
                        // On Oracle or SQL Server the id is fetched up front so it can be both
                        // written and returned; on other databases no Id value is set here.
                        if ((this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                        {
                            // An Id already on the entity is kept; only a null Id triggers a fetch
                            // from BaseSequenceManager, whose text must parse as an int or
                            // int.Parse throws.
                            if (lockerOperRecordEntity.Id == null)
                            {
                                if (String.IsNullOrEmpty(result))
                                {
                                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                    result = baseSequenceManager.GetSequence(this.CurrentTableName);
                                }
                                lockerOperRecordEntity.Id = int.Parse(result);
                            }
                            sqlBuilder.SetValue(LockerOperRecordEntity.FieldId, lockerOperRecordEntity.Id);
                        }
                    }
                }
            }
            // The record columns come from the same helper that UpdateEntity uses, so insert and
            // update write one column list.
            this.SetEntity(sqlBuilder, lockerOperRecordEntity);
            // Creator and modifier identity are recorded only when a user is attached; the two
            // timestamps below use the database clock either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerOperRecordEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerOperRecordEntity.FieldModifiedOn);
            // With a generated key on MySQL or PostgreSQL the id comes back from EndInsert itself;
            // in every other case the result is what was set above, that is the fetched sequence
            // value or an empty string.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="lockerOperRecordEntity"></param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(LockerOperRecordEntity lockerOperRecordEntity)
        {
            // Built without identity flags because the key only appears in the WHERE clause here.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every record column in the statement takes the entity's current value, so load the
            // row with GetEntity first when only some fields should change.
            SetEntity(sqlBuilder, lockerOperRecordEntity);
            // Creation columns are left alone on update; only the modifier and modified time are
            // refreshed.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(LockerOperRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerOperRecordEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is changed, and the return is the
            // affected-row count, e.g. 0 when no row has that Id.
            sqlBuilder.SetWhere(LockerOperRecordEntity.FieldId, lockerOperRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Single list of columns written on both insert and update, covering door, user, card and
        /// tax code data; Id and the create/modify audit columns are handled by the callers, so a
        /// new table column needs only a line here to be saved by both.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, LockerOperRecordEntity lockerOperRecordEntity)
        {
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldCode , lockerOperRecordEntity.Code);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldName , lockerOperRecordEntity.Name);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldWorkType , lockerOperRecordEntity.WorkType);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldLockerID , lockerOperRecordEntity.LockerID);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldTequip_detail_Id , lockerOperRecordEntity.Tequip_detail_Id);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldDoorcode , lockerOperRecordEntity.Doorcode);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldUserID , lockerOperRecordEntity.UserID);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldCardno , lockerOperRecordEntity.Cardno);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldActTime , lockerOperRecordEntity.ActTime);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldTaxcode , lockerOperRecordEntity.Taxcode);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldSortCode, lockerOperRecordEntity.SortCode);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldDeletionStateCode, lockerOperRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldEnabled, lockerOperRecordEntity.Enabled);
            sqlBuilder.SetValue(LockerOperRecordEntity.FieldDescription, lockerOperRecordEntity.Description);
        }

        public int Delete(int id)
        {
            // Deletes by the Id column through the inherited key-value Delete and returns its
            // result.
            return Delete(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldId, id));
        }

        /// <summary>
        /// 新旧实体对比
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(LockerOperRecordEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id; the Id is round-tripped through a
            // string, so a null Id becomes an empty string and int.Parse throws.
            LockerOperRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();                                                
            // Properties are compared only when both objects have the same runtime type and Equals
            // reports them different; otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && (!oldEntity.Equals(newEntity)))
            {
                // Every public property is passed to BuildUpdateLog with its display name, and the
                // log is the concatenation of what BuildUpdateLog returns for each one.
                PropertyInfo[] propertys = typeof(LockerOperRecordEntity).GetProperties();
                for (int i = 0; i < propertys.Length; i++)
                {
                    object oldValue = propertys[i].GetValue(oldEntity, null);
                    object newValue = propertys[i].GetValue(newEntity, null);
                    stringBuilder.Append(this.BuildUpdateLog(propertys[i].Name, newEntity.GetPropertyName(propertys[i].Name), oldValue, newValue));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 按指定条件对比更新
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">要对比的属性指定的条件</param>
        /// <returns></returns>  
        public string GetUpdateLog(string id, KeyValuePair<string,object> parameter)
        {
            // This blank entity is used only to look up the display name for the key.
            LockerOperRecordEntity oldEntity = new LockerOperRecordEntity();
            // The old value is read straight from the stored row by id and column name, so the key
            // must name both a column and an entity property.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 按指定条件对比更新
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">要对比的属性指定的条件</param>
        /// <returns></returns>            
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and compares each requested property against it; an empty
            // list yields an empty string.
            LockerOperRecordEntity oldEntity = this.GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key is looked up as a public property name by reflection, where an unknown
                // or differently cased name gives null and the GetValue call then throws
                // NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return stringBuilder.ToString();
        }
    }
}
