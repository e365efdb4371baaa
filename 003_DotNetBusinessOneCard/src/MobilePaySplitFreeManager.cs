/*
 * Reads and writes rows of one table through MobilePaySplitFreeEntity, using the BaseManager state
 * (DbHelper, UserInfo, CurrentTableName, Identity, ReturnId) that the constructors fill in.
 * Inserts and updates both build their SQL with a SQLBuilder. AddEntity and UpdateEntity call
 * SetEntity for the shared business columns, then add the audit columns themselves, then end the
 * statement. On insert, how the Id column is filled depends on the Identity and ReturnId flags and
 * on the database type. Those flags are instance state, so a call to Add(entity, identity,
 * returnId) also changes later plain Add calls on the same manager. Reads load by integer Id or by
 * Code, and the GetUpdateLog overloads compare stored values with new ones to build a change-log
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 离线退税子表
    /// </summary> 
    public class MobilePaySplitFreeManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup: table name from the entity, key column Id, and Identity from the entity's
        /// keyIsIdentity, so AddEntity knows whether the database or the caller supplies Id.
        /// </summary>
        public MobilePaySplitFreeManager()
        {
            this.CurrentTableName = MobilePaySplitFreeEntity.TableName;
            this.PrimaryKey = "Id";
            //实体类的主键是由数据库Insert操作自动生成时设置为true
            this.Identity = MobilePaySplitFreeEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same as the default constructor but for another table name, which needs the same columns
        /// because SetEntity writes the entity's field names; DbHelper is not assigned by this
        /// constructor.
        /// </summary>
        public MobilePaySplitFreeManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            //实体类的主键是由数据库Insert操作自动生成时设置为true
            this.Identity = MobilePaySplitFreeEntity.keyIsIdentity;
        }

        public MobilePaySplitFreeManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public MobilePaySplitFreeManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public MobilePaySplitFreeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public MobilePaySplitFreeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the one the
            // parameterless constructor set.
            this.CurrentTableName = tableName;
        }
        public MobilePaySplitFreeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stores the option table in the inherited dtOptionInfo field after the usual DbHelper
            // and UserInfo setup.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        /// <summary>
        /// 插入一条数据
        /// </summary>
        public string Add(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        {
            return this.AddEntity(mobilePaySplitFreeEntity);
        }
        #endregion

        #region public string Add(MobilePaySplitFreeEntity mobilePaySplitFreeEntity, bool identity, bool returnId)
        /// <summary>
        /// 插入一条数据， 无需用户自增。返回自增值  
        /// </summary>
        public string Add(MobilePaySplitFreeEntity mobilePaySplitFreeEntity, bool identity, bool returnId)
        {
            // These assignments persist on the manager, so every later AddEntity call on this
            // instance uses the same Identity and ReturnId until they are set again.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(mobilePaySplitFreeEntity);
        }
        #endregion

        #region public int Update(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Update(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        {
            return this.UpdateEntity(mobilePaySplitFreeEntity);
        }
        #endregion

        #region public MobilePaySplitFreeEntity GetEntity(string id)
        public MobilePaySplitFreeEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for a non-numeric id such as "abc" and
            // ArgumentNullException for null, before any query runs.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public MobilePaySplitFreeEntity GetEntity(int id)
        public MobilePaySplitFreeEntity GetEntity(int id)
        {
            // GetDataTable filters on Id = id and the entity is built from the returned table;
            // GetEntityByCode follows the same pattern with the Code column.
            MobilePaySplitFreeEntity mobilePaySplitFreeEntity = new MobilePaySplitFreeEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldId, id)));
            return mobilePaySplitFreeEntity;
        }
        #endregion

        #region public MobilePaySplitFreeEntity GetEntityByCode(string code)
        public MobilePaySplitFreeEntity GetEntityByCode(string code)
        {
            MobilePaySplitFreeEntity mobilePaySplitFreeEntity = new MobilePaySplitFreeEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldCode, code)));
            return mobilePaySplitFreeEntity;
        }
        #endregion

        #region public string AddEntity(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        /// <summary>
        /// 插入一条数据
        /// </summary>
        public string AddEntity(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        {
            // Stays empty unless the sequence branch or the SQL Server/Access identity branch
            // below fills it, so an insert with a caller-supplied Id (Identity false) returns an
            // empty string.
            string strReturnId = string.Empty;

            // 设置排序码
            if (mobilePaySplitFreeEntity.SortCode == null || mobilePaySplitFreeEntity.SortCode == 0)
            {
                // Only null or 0 counts as unset: SortCode 5 is kept, while SortCode 0 is replaced
                // by the next value of the table's sequence.
                mobilePaySplitFreeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // Identity and ReturnId are also handed to the builder, since they decide whether the
            // insert yields a generated key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, MobilePaySplitFreeEntity.FieldId);
            // 如果id不是自增，就需要设置id的值
            if (!this.Identity)
            {
                // Identity false means the caller owns the key, and whatever is in entity.Id is
                // written as the Id value.
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldId, mobilePaySplitFreeEntity.Id);
            }
            else
            {
                // Identity true without ReturnId: on Oracle and DB2 the key comes from the
                // SEQ_<TABLE> sequence inside the INSERT itself, e.g. table abc gives
                // SEQ_ABC.NEXTVAL; for other database types no Id value is set here.
                if (!ReturnId)
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitFreeEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitFreeEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 如果id是自增，并且Oracle数据库时，从序列中获取编号 
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Identity with ReturnId on Oracle/DB2 fetches the key before the insert
                        // so it can be returned. Example: Id null and the sequence yields "57", so
                        // Id becomes 57 and "57" is returned. An Id already on the entity is
                        // written, but the return value then stays empty.
                        if (mobilePaySplitFreeEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strReturnId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strReturnId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence text must be numeric; anything else makes int.Parse
                            // throw FormatException before the insert runs.
                            mobilePaySplitFreeEntity.Id = int.Parse(strReturnId);
                        }
                        sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldId, mobilePaySplitFreeEntity.Id);
                    }
                }
            }

            // Business columns are added after the Id handling, so every branch shares one
            // mapping.
            this.SetEntity(sqlBuilder, mobilePaySplitFreeEntity);

            // Creator and modifier fields are written only when a user is known; both timestamps
            // use the database clock either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitFreeEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitFreeEntity.FieldModifiedOn);
            // Only SQL Server and Access with Identity take the generated key from EndInsert's
            // result; every other case discards that result and returns strReturnId.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strReturnId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strReturnId;
        }
        #endregion

        #region public int UpdateEntity(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpdateEntity(MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        {
            // Unlike AddEntity, the builder gets no Identity/ReturnId flags, because an update
            // never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every mapped column is set from the entity, not only changed ones; CreateOn,
            // CreateBy and CreateUserId are not included, so the recorded creator stays as
            // inserted.
            this.SetEntity(sqlBuilder, mobilePaySplitFreeEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitFreeEntity.FieldModifiedOn);

            // The WHERE clause matches on Id alone, so entity.Id must be the stored key of the row
            // to change.
            sqlBuilder.SetWhere(MobilePaySplitFreeEntity.FieldId, mobilePaySplitFreeEntity.Id, null, " AND ");
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        /// <summary>
        /// 设置实体类与数据映射关系
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitFreeEntity mobilePaySplitFreeEntity)
        {
            // One list of 16 columns is shared by insert and update. Id and the audit columns are
            // set by the callers, so a new column needs a line here before either path saves it.
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldCode, mobilePaySplitFreeEntity.Code);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldName, mobilePaySplitFreeEntity.Name);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldOrderno, mobilePaySplitFreeEntity.Orderno);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldSaleDt, mobilePaySplitFreeEntity.SaleDt);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldAllMoney, mobilePaySplitFreeEntity.AllMoney);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldPayForm, mobilePaySplitFreeEntity.PayForm);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldPayID, mobilePaySplitFreeEntity.PayID);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldPayBillMoney, mobilePaySplitFreeEntity.PayBillMoney);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldTransaction_id, mobilePaySplitFreeEntity.Transaction_id);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldOut_order_no, mobilePaySplitFreeEntity.Out_order_no);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldOperState, mobilePaySplitFreeEntity.OperState);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldDeletionStateCode, mobilePaySplitFreeEntity.DeletionStateCode);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldSortCode, mobilePaySplitFreeEntity.SortCode);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldDescription, mobilePaySplitFreeEntity.Description);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldEnabled, mobilePaySplitFreeEntity.Enabled);
            sqlBuilder.SetValue(MobilePaySplitFreeEntity.FieldDetail_id, mobilePaySplitFreeEntity.Detail_id);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除一条或多条记录  
        /// </summary> 
        public int Delete(int id)
        {
            // Passes an Id = id filter to the base Delete and returns whatever that method
            // returns.
            return this.Delete(new KeyValuePair<string, object>(MobilePaySplitFreeEntity.FieldId, id));
        }
        #endregion

        #region 获取用于数据库更新的日志 — GetUpdateLog(MobilePaySplitFreeEntity newEntity)
        /// <summary>
        /// 获取用于数据库更新的日志 — 保持默认的更新字段设置，比如屏蔽系统保留字段
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(MobilePaySplitFreeEntity newEntity)
        {
            // Loads the stored row for comparison. newEntity.Id must be set: a null Id becomes an
            // empty string, which int.Parse in GetEntity(string) rejects.
            MobilePaySplitFreeEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Nothing is logged when the types differ or when Equals reports the two objects as
            // equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of the entity type goes to BuildUpdateLog with its name,
                // its display name from GetPropertyName, and the old and new values; the log is
                // the concatenation of what it returns.
                PropertyInfo[] properties = typeof(MobilePaySplitFreeEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按单个字段值更新时
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is created only to look up the display name of parameter.Key.
            MobilePaySplitFreeEntity source = new MobilePaySplitFreeEntity();

            // The old value comes from the base GetProperty for this id and column; the new value
            // is the one about to be written.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, source.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按单个或多个字段值更新时
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once and reused for every parameter in the list.
            MobilePaySplitFreeEntity newMobilePaySplitFreeEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must exactly match a property name of the entity; otherwise
                // GetProperty returns null and the GetValue call throws NullReferenceException.
                object oldValue = newMobilePaySplitFreeEntity.GetType().GetProperty(parameter.Key).GetValue(newMobilePaySplitFreeEntity, null);
                object newValue = parameter.Value;

                updateLog.Append(this.BuildUpdateLog(parameter.Key, newMobilePaySplitFreeEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
