/*
 * Reads and writes rows of one table through MobilePaySplitMainEntity, using the BaseManager state
 * (DbHelper, UserInfo, CurrentTableName, Identity, ReturnId) that the constructors set. Inserts
 * and updates build their SQL with a SQLBuilder. AddEntity and UpdateEntity call SetEntity for the
 * business columns, then add the audit columns and end the statement. Keys are strings, and
 * AddEntity sets Identity to false before building the insert. Each insert therefore writes the
 * entity's own Id or a newly generated GUID and returns that value, whatever flags were set
 * earlier. Reads load by Id or Code, and the GetUpdateLog overloads compare stored and new values
 * to build a change-log string.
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
    /// 缴费-主表
    /// </summary> 
    public class MobilePaySplitMainManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup: entity table name, key column Id, and Identity from the entity's
        /// keyIsIdentity, though AddEntity resets Identity to false whenever it runs.
        /// </summary>
        public MobilePaySplitMainManager()
        {
            this.CurrentTableName = MobilePaySplitMainEntity.TableName;
            this.PrimaryKey = "Id";
            //实体类的主键是由数据库Insert操作自动生成时设置为true
            this.Identity = MobilePaySplitMainEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same as the default constructor but for another table with the same columns; DbHelper is
        /// not assigned by this constructor.
        /// </summary>
        public MobilePaySplitMainManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            //实体类的主键是由数据库Insert操作自动生成时设置为true
            this.Identity = MobilePaySplitMainEntity.keyIsIdentity;
        }

        public MobilePaySplitMainManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public MobilePaySplitMainManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public MobilePaySplitMainManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public MobilePaySplitMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the one the
            // parameterless constructor set.
            this.CurrentTableName = tableName;
        }
        public MobilePaySplitMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stores the option table in the inherited dtOptionInfo field after the usual DbHelper
            // and UserInfo setup.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        /// <summary>
        /// 插入一条数据
        /// </summary>
        public string Add(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        {
            return this.AddEntity(mobilePaySplitMainEntity);
        }
        #endregion

        #region public string Add(MobilePaySplitMainEntity mobilePaySplitMainEntity, bool identity, bool returnId)
        /// <summary>
        /// 插入一条数据， 无需用户自增。返回自增值  
        /// </summary>
        public string Add(MobilePaySplitMainEntity mobilePaySplitMainEntity, bool identity, bool returnId)
        {
            // Identity is stored here, but AddEntity sets it back to false; only ReturnId still
            // reaches the SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(mobilePaySplitMainEntity);
        }
        #endregion

        #region public int Update(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Update(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        {
            return this.UpdateEntity(mobilePaySplitMainEntity);
        }
        #endregion

        #region public MobilePaySplitMainEntity GetEntity(string id)
        public MobilePaySplitMainEntity GetEntity(string id)
        {
            // The id goes to the filter as a string with no parsing, which matches the string key
            // that AddEntity writes.
            MobilePaySplitMainEntity mobilePaySplitMainEntity = new MobilePaySplitMainEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldId, id)));
            return mobilePaySplitMainEntity;
        }
        #endregion

        #region public MobilePaySplitMainEntity GetEntityByCode(string code)
        public MobilePaySplitMainEntity GetEntityByCode(string code)
        {
            MobilePaySplitMainEntity mobilePaySplitMainEntity = new MobilePaySplitMainEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldCode, code)));
            return mobilePaySplitMainEntity;
        }
        #endregion

        #region public string AddEntity(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        /// <summary>
        /// 插入一条数据
        /// </summary>
        public string AddEntity(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        {
            // Ends up holding the Id written by the insert, which is what AddEntity returns.
            string strReturnId = string.Empty;
            // Forces the caller-Id-or-GUID path below. The flag stays false on the manager after
            // the call, so the final SQL Server/Access check and later inserts see it too.
            this.Identity = false;
            // 设置排序码
            if (mobilePaySplitMainEntity.SortCode == null || mobilePaySplitMainEntity.SortCode == 0)
            {
                // Only null or 0 counts as unset: SortCode 5 is kept, while SortCode 0 is replaced
                // by the table's next sequence value.
                mobilePaySplitMainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // A non-null Id becomes the return value, and an empty one is replaced just below.
            // Example: Id "" gives strReturnId "" here, then Id and strReturnId both become the
            // new GUID.
            if (mobilePaySplitMainEntity.Id != null)
            {
                strReturnId = mobilePaySplitMainEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, MobilePaySplitMainEntity.FieldId);
            // 如果id不是自增，就需要设置id的值
            if (!this.Identity)
            {
                // Identity is false at this point, so this branch is the one taken: a null or
                // empty Id gets a new GUID from BaseBusinessLogic.NewGuid, and any other Id is
                // written unchanged.
                if (string.IsNullOrEmpty(mobilePaySplitMainEntity.Id))
                {
                    strReturnId = BaseBusinessLogic.NewGuid();
                    mobilePaySplitMainEntity.Id = strReturnId;
                }
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldId, mobilePaySplitMainEntity.Id);
            }
            else
            {
                if (!ReturnId)
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitMainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 如果id是自增，并且Oracle数据库时，从序列中获取编号 
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(mobilePaySplitMainEntity.Id))
                        {
                            if (string.IsNullOrEmpty(strReturnId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strReturnId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            mobilePaySplitMainEntity.Id = strReturnId;
                        }
                        sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldId, mobilePaySplitMainEntity.Id);
                    }
                }
            }

            // Business columns follow the Id through the same mapping that UpdateEntity uses.
            this.SetEntity(sqlBuilder, mobilePaySplitMainEntity);

            // Creator and modifier fields are written only when a user is known; both timestamps
            // use the database clock either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitMainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitMainEntity.FieldModifiedOn);
            // With Identity false this test fails, so EndInsert's result is ignored and the Id
            // chosen above is returned.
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

        #region public int UpdateEntity(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpdateEntity(MobilePaySplitMainEntity mobilePaySplitMainEntity)
        {
            // The builder gets no Identity/ReturnId flags, because an update never generates a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every mapped column is set from the entity, not only changed ones; the creator
            // columns are not included, so they keep their inserted values.
            this.SetEntity(sqlBuilder, mobilePaySplitMainEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitMainEntity.FieldModifiedOn);

            // The WHERE clause matches on Id alone, so entity.Id must be the stored key of the row
            // to change.
            sqlBuilder.SetWhere(MobilePaySplitMainEntity.FieldId, mobilePaySplitMainEntity.Id, null, " AND ");
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitMainEntity mobilePaySplitMainEntity)
        /// <summary>
        /// 设置实体类与数据映射关系
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitMainEntity mobilePaySplitMainEntity)
        {
            // One list of 18 columns is shared by insert and update. Id and the audit columns are
            // set by the callers, so a new column needs a line here before either path saves it.
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldCode, mobilePaySplitMainEntity.Code);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldName, mobilePaySplitMainEntity.Name);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldTransaction_id, mobilePaySplitMainEntity.Transaction_id);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldPayID, mobilePaySplitMainEntity.PayID);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOrderno, mobilePaySplitMainEntity.Orderno);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldPayForm, mobilePaySplitMainEntity.PayForm);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOperDt, mobilePaySplitMainEntity.OperDt);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldAllMoney, mobilePaySplitMainEntity.AllMoney);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOut_order_no, mobilePaySplitMainEntity.Out_order_no);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOperState, mobilePaySplitMainEntity.OperState);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOrderid, mobilePaySplitMainEntity.Orderid);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOperType, mobilePaySplitMainEntity.OperType);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldOperResult, mobilePaySplitMainEntity.OperResult);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldDeletionStateCode, mobilePaySplitMainEntity.DeletionStateCode);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldSortCode, mobilePaySplitMainEntity.SortCode);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldDescription, mobilePaySplitMainEntity.Description);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldEnabled, mobilePaySplitMainEntity.Enabled);
            sqlBuilder.SetValue(MobilePaySplitMainEntity.FieldFreePayMoney, mobilePaySplitMainEntity.FreePayMoney);
        }
        #endregion

        #region public int Delete(string id)
        /// <summary>
        /// 删除一条或多条记录  
        /// </summary> 
        public int Delete(string id)
        {
            // Passes an Id = id filter, with the id as a string, to the base Delete and returns
            // whatever that method returns.
            return this.Delete(new KeyValuePair<string, object>(MobilePaySplitMainEntity.FieldId, id));
        }
        #endregion

        #region 获取用于数据库更新的日志 — GetUpdateLog(MobilePaySplitMainEntity newEntity)
        /// <summary>
        /// 获取用于数据库更新的日志 — 保持默认的更新字段设置，比如屏蔽系统保留字段
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(MobilePaySplitMainEntity newEntity)
        {
            // newEntity.Id must not be null, because ToString is called on the string itself and
            // would throw NullReferenceException.
            MobilePaySplitMainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Nothing is logged when the types differ or when Equals reports the two objects as
            // equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of the entity type goes to BuildUpdateLog with its name,
                // its display name from GetPropertyName, and the old and new values; the log is
                // the concatenation of what it returns.
                PropertyInfo[] properties = typeof(MobilePaySplitMainEntity).GetProperties();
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
            MobilePaySplitMainEntity source = new MobilePaySplitMainEntity();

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
            MobilePaySplitMainEntity newMobilePaySplitMainEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must exactly match a property name of the entity; otherwise
                // GetProperty returns null and the GetValue call throws NullReferenceException.
                object oldValue = newMobilePaySplitMainEntity.GetType().GetProperty(parameter.Key).GetValue(newMobilePaySplitMainEntity, null);
                object newValue = parameter.Value;

                updateLog.Append(this.BuildUpdateLog(parameter.Key, newMobilePaySplitMainEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
