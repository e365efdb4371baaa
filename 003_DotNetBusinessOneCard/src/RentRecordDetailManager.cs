/*
 * Stores and reads rent record detail rows with string keys, using the BaseManager plumbing for
 * the database helper, current user, key settings and generic queries. The constructors set the
 * table name, the "Id" key column and the identity flag. Add and Update pass to AddEntity and
 * UpdateEntity, which build SQL with SQLBuilder, share SetEntity for the business columns and add
 * the audit columns themselves. AddEntity sets Identity to false every time, so an insert uses the
 * caller's key or a new one from BaseBusinessLogic.NewGuid, and returns that key. Reads filter on
 * one column through GetDataTable, and the GetUpdateLog overloads compare stored values with new
 * ones through BuildUpdateLog, so they must run before the save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// RentRecordDetailManager
    /// </summary>
    public class RentRecordDetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup: the table name and the identity flag come from static members of
        /// RentRecordDetailEntity, and no DbHelper is assigned here.
        /// </summary>
        public RentRecordDetailManager()
        {
            CurrentTableName = RentRecordDetailEntity.TableName;
            PrimaryKey = "Id";
            Identity = RentRecordDetailEntity.keyIsIdentity;
        }
        /// <summary>
        /// Targets another table with the same columns. It does not chain to this(), so it repeats
        /// the key settings itself.
        /// </summary>
        public RentRecordDetailManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = RentRecordDetailEntity.keyIsIdentity;
        }
        /// <summary>
        /// Chains to the default constructor first, so the table and key settings exist before the
        /// helper is stored.
        /// </summary>
        public RentRecordDetailManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public RentRecordDetailManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }
        public RentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// Chains through the helper and user constructors and then replaces the table name, so
        /// this name wins over the entity default.
        /// </summary>
        public RentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option DataTable in the base field dtOptionInfo; nothing in this class reads
        /// it.
        /// </summary>
        public RentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(RentRecordDetailEntity rentRecordDetailEntity)
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="rentRecordDetailEntity"></param>
        /// <returns></returns>
        public string Add(RentRecordDetailEntity rentRecordDetailEntity)
        {
            return this.AddEntity(rentRecordDetailEntity);
        }
        /// <summary>
        /// 创建一个表（通过是否返回主键）
        /// </summary>
        /// <param name="rentRecordDetailEntity"></param>
        /// <param name="identity">主键是否是标识(对于单个主键，唯一字段，字符型的值)</param>
        /// <param name="returnId">是否返回主键</param>
        /// <returns></returns>
        public string Add(RentRecordDetailEntity rentRecordDetailEntity, bool identity, bool returnId)
        {
            // Identity set here is overwritten with false as soon as AddEntity runs. Only ReturnId
            // reaches the SQLBuilder unchanged.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(rentRecordDetailEntity);
        }
        #endregion

        #region public int Update(RentRecordDetailEntity rentRecordDetailEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="rentRecordDetailEntity"></param>
        /// <returns></returns>
        public int Update(RentRecordDetailEntity rentRecordDetailEntity)
        {
            return this.UpdateEntity(rentRecordDetailEntity);
        }
        #endregion

        #region public RentRecordDetailEntity GetEntity(string id)
        /// <summary>
        /// 通过ID获取单实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public RentRecordDetailEntity GetEntity(string id)
        {
            // The id text goes to the Id filter as is, with no parsing, and the whole result table
            // is handed to the entity constructor.
            RentRecordDetailEntity rentRecordDetailEntity = new RentRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldId, id)));
    	    return rentRecordDetailEntity;
        }
        #endregion

        #region public RentRecordDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 通过Code获取单实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public RentRecordDetailEntity GetEntityByCode(string code)
        {
    	    // Matches the Code column by exact value; if several rows share a code, the entity
    	    // constructor receives all of them.
    	    RentRecordDetailEntity rentRecordDetailEntity = new RentRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldCode, code)));
    	    return rentRecordDetailEntity;
        }
        #endregion

        #region public string AddEntity(RentRecordDetailEntity rentRecordDetailEntity)
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="rentRecordDetailEntity"></param>
        /// <returns></returns>
        public string AddEntity(RentRecordDetailEntity rentRecordDetailEntity)
        {
            string newId = string.Empty;
            int result = 0;
            // Identity is set to false on the manager itself, so it stays false after this call
            // and the non-identity branch below is always taken.
            Identity = false;
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // A SortCode of null or 0 is replaced by the next value of a sequence named after the
            // current table; any other value is kept.
            if(rentRecordDetailEntity.SortCode == null || rentRecordDetailEntity.SortCode == 0)
            {
                rentRecordDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // An existing Id is copied first so it also becomes the return value: Id "A1" is
            // inserted and "A1" is returned.
            if (rentRecordDetailEntity.Id != null) { newId = rentRecordDetailEntity.Id.ToString(); }
            sqlBuilder.BeginInsert(CurrentTableName, RentRecordDetailEntity.FieldId);
            if (!Identity)
            {
                // A null or empty Id gets a fresh value from BaseBusinessLogic.NewGuid, written
                // back to the entity so the caller sees the key used. An Id of "" passes the null
                // check above but is still replaced here.
                if (string.IsNullOrEmpty(rentRecordDetailEntity.Id))
                {
                    newId = BaseBusinessLogic.NewGuid();
                    rentRecordDetailEntity.Id = newId;
                }
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldId, rentRecordDetailEntity.Id);
            }
            else
            {
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RentRecordDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(RentRecordDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(rentRecordDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newId = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            rentRecordDetailEntity.Id = newId;
                        }
                        sqlBuilder.SetValue(RentRecordDetailEntity.FieldId, rentRecordDetailEntity.Id);
                    }
                }
            }

            // SetEntity runs after the key and before the audit columns, and writes every business
            // column from the entity.
            SetEntity(sqlBuilder, rentRecordDetailEntity);

            // With no UserInfo the creator and modifier columns are left out of the INSERT, but
            // both timestamps are still set by SetDBNow.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordDetailEntity.FieldModifiedOn);
            // 返回主键
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // Identity is false by now, so EndInsert's value goes into result and the method
                // returns newId, the key chosen above.
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                result = sqlBuilder.EndInsert();
            }
            return newId;
        }
        #endregion

        #region public int UpdateEntity(RentRecordDetailEntity rentRecordDetailEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="rentRecordDetailEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(RentRecordDetailEntity rentRecordDetailEntity)
        {
            // The plain SQLBuilder constructor is used because the key is only matched here, never
            // written.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column is overwritten from the entity, so unset fields replace the
            // stored values. Load the row with GetEntity first to change only some columns.
            SetEntity(sqlBuilder, rentRecordDetailEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RentRecordDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordDetailEntity.FieldModifiedOn);
            // Rows are matched on the string Id alone, so it must equal the stored key exactly.
            sqlBuilder.SetWhere(RentRecordDetailEntity.FieldId, rentRecordDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// Shared by AddEntity and UpdateEntity. Id and the audit columns are added by the callers,
        /// so a new column needs one line here to be saved by both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, RentRecordDetailEntity rentRecordDetailEntity)
        {
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldCode, rentRecordDetailEntity.Code);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldName, rentRecordDetailEntity.Name);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldMainID, rentRecordDetailEntity.MainID);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldKindno, rentRecordDetailEntity.Kindno);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldPostItem, rentRecordDetailEntity.PostItem);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldYJMoney, rentRecordDetailEntity.YJMoney);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldICount, rentRecordDetailEntity.ICount);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldBackCount, rentRecordDetailEntity.BackCount);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldRentBadMoney, rentRecordDetailEntity.RentBadMoney);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldRentMoney, rentRecordDetailEntity.RentMoney);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldRentMoney2, rentRecordDetailEntity.RentMoney2);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldBackDiscountMoney, rentRecordDetailEntity.BackDiscountMoney);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldBackMoney, rentRecordDetailEntity.BackMoney);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldDescription, rentRecordDetailEntity.Description);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldEnabled, rentRecordDetailEntity.Enabled);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldDeletionStateCode, rentRecordDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(RentRecordDetailEntity.FieldSortCode, rentRecordDetailEntity.SortCode);
        }
        #endregion

        #region public int Delete(string id)
        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            // Passes to the base key-value Delete with the Id column as the only condition.
            return this.Delete(new KeyValuePair<string, object>(RentRecordDetailEntity.FieldId, id));
        }
        #endregion

        #region 日志记录
        public string GetUpdateLog(RentRecordDetailEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. Calling ToString on a null Id throws
            // NullReferenceException before any query runs.
            RentRecordDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Properties are compared only when both objects have the same runtime type and Equals
            // reports a difference; otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !(oldEntity.Equals(newEntity)))
            {
                // Every public property goes through BuildUpdateLog, changed or not, and its text
                // is appended in reflection order.
                PropertyInfo[] infos = typeof(RentRecordDetailEntity).GetProperties();
                for (int i = 0; i < infos.Length; i++)
                {
                    object oldValue = infos[i].GetValue(oldEntity, null);
                    object newValue = infos[i].GetValue(newEntity, null);
                    strUpdateLog.Append(BuildUpdateLog(infos[i].Name, newEntity.GetPropertyName(infos[i].Name), oldValue, newValue));
                }
            }
            return strUpdateLog.ToString();
        }
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            RentRecordDetailEntity rentRecordDetailEntity = new RentRecordDetailEntity();
            // The old value comes from the base GetProperty lookup by id and column key. The blank
            // entity only maps the key to its display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, rentRecordDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            RentRecordDetailEntity oldEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            object oldValue;
            object newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must exactly name a public property of the entity. Otherwise
                // Type.GetProperty returns null and the GetValue call throws
                // NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strUpdateLog.ToString();
        }
        #endregion
    }
}
