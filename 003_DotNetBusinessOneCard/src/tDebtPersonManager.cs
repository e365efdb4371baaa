/*
 * Reads and writes debtor rows for one table through the inherited BaseManager plumbing, with the
 * constructors fixing the table name, the "Id" key and the identity flag before any query runs.
 * Add and Update forward to AddEntity and UpdateEntity. These build an INSERT or UPDATE with
 * SQLBuilder, fill the business columns through the shared SetEntity, and then stamp audit columns
 * from UserInfo and the database clock. Reads filter GetDataTable on one column and wrap the
 * result table in a tDebtPersonEntity. The GetUpdateLog overloads read the stored values and pair
 * them with the new ones, so they must run before the change they describe is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Linq;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{  
     /// <summary>
    /// tDebtPerson
    /// 债务人
    ///</summary>
    public class tDebtPersonManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Every constructor either chains to this one or sets the same three values itself, so
        /// CurrentTableName, PrimaryKey and Identity are set before DbHelper, UserInfo or a table
        /// override are applied.
        /// </summary>
        public tDebtPersonManager()
        {
            this.CurrentTableName = tDebtPersonEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tDebtPersonEntity.keyIsIdentity;
        }

        /// <summary>
        /// Points the manager at another table with the same columns; this constructor sets neither
        /// DbHelper nor UserInfo.
        /// </summary>
        public tDebtPersonManager(string tableName)
        {
           this.CurrentTableName = tableName;
           this.PrimaryKey = "Id";
           this.Identity = tDebtPersonEntity.keyIsIdentity;
        }

        public tDebtPersonManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tDebtPersonManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tDebtPersonManager(IDbHelper dbHelper, BaseUserInfo userInfo)
               : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Helper and user are set by the chained constructor first, then the default table name is
        /// replaced, so the override wins.
        /// </summary>
        public tDebtPersonManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option DataTable in the inherited dtOptionInfo field after helper and user
        /// are set.
        /// </summary>
        public tDebtPersonManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加 string Add(tDebtPersonEntity tDebtPersonEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtPersonEntity">tDebtPerson实体</param>
        /// <returns>主键</returns>
        public string Add(tDebtPersonEntity tDebtPersonEntity)
        {
            return this.AddEntity(tDebtPersonEntity);
        }
        #endregion

        #region 增加 string Add(tDebtPersonEntity tDebtPersonEntity,bool identity, bool returnId)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtPersonEntity">tDebtPerson实体</param>
        /// <param name="identity">主键是否是自增主键(可选)</param>
        /// <param name="returnId">是否返回自增主键值(可选,当主键为自增时)</param>
        /// <returns>主键</returns>
        public string Add(tDebtPersonEntity tDebtPersonEntity, bool identity, bool returnId)
        {
            // Identity and ReturnId stay set on the manager for later calls. AddEntity then sets
            // Identity back to false, while ReturnId is still passed on to SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tDebtPersonEntity);
        }
        #endregion

        #region 修改 int Update(tDebtPersonEntity tDebtPersonEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="tDebtPersonEntity">tDebtPerson实体</param>
        /// <returns>影响的行数</returns>
        public int Update(tDebtPersonEntity tDebtPersonEntity)
        {
            return this.UpdateEntity(tDebtPersonEntity);
        }
        #endregion
        
        #region 获取tDebtPerson tDebtPersonEntity GetEntity(string id)
        /// <summary>
        /// 获取tDebtPersonEntity 实体
        /// </summary>
        /// <param name="id">tDebtPersonEntity.Id 记录Id，主键，编号</param>
        public tDebtPersonEntity GetEntity(string id)
        {
            // Filters on the Id column only and hands the whole result table to the entity
            // constructor, which decides what an empty result becomes.
            tDebtPersonEntity entity = new tDebtPersonEntity(this.GetDataTable(new KeyValuePair<string, object>(tDebtPersonEntity.FieldId, id)));
            return entity;
        }

        #region 获取tDebtPerson tDebtPersonEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取tDebtPersonEntity 实体
        /// </summary>
        /// <param name="code">tDebtPersonEntity.Code 编号</param>
        public tDebtPersonEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on Code instead of Id. The entity constructor receives every
            // matching row, so duplicate codes are handled there.
            tDebtPersonEntity entity = new tDebtPersonEntity(this.GetDataTable(new KeyValuePair<string, object>(tDebtPersonEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        #endregion

        #region 添加实体 AddEntity(tDebtPersonEntity tDebtPersonEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtPersonEntity">tDebtPerson实体</param>
        /// <returns>ID</returns>
        public string AddEntity(tDebtPersonEntity tDebtPersonEntity)
        {
            string strReturn = string.Empty;
            // Forces a non-identity insert, whatever keyIsIdentity or the Add arguments said. The
            // key is the entity's string Id or a fresh GUID, and Identity stays false on the
            // manager afterwards.
            this.Identity = false;
            // A missing or zero SortCode is replaced with the next value from
            // BaseClass.GetSequence for the current table before the row is built.
            if (tDebtPersonEntity.SortCode == null || tDebtPersonEntity.SortCode == 0)
            {
                tDebtPersonEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // A caller-supplied Id becomes the return value, since the later branches only
            // overwrite strReturn when Id is null or empty.
            if (tDebtPersonEntity.Id != null)
            {
                strReturn = tDebtPersonEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName,tDebtPersonEntity.FieldId);
            if (!this.Identity)
            {
                // A null or empty Id gets a new GUID string, written back into the entity so the
                // caller holds the same key that is inserted and returned.
                if (string.IsNullOrEmpty(tDebtPersonEntity.Id))
                {
                    strReturn = BaseBusinessLogic.NewGuid();
                    tDebtPersonEntity.Id = strReturn;
                }
                sqlBuilder.SetValue(tDebtPersonEntity.FieldId, tDebtPersonEntity.Id);
            }
            else
            {
                //自动增量的话因为之前有设定所以在这里先不指定
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // For Oracle or DB2 without ReturnId, the key is drawn from a sequence inside
                    // the INSERT itself. For table tDebtPerson the Oracle formula is
                    // SEQ_TDEBTPERSON.NEXTVAL and the DB2 one is NEXT VALUE FOR SEQ_TDEBTPERSON,
                    // and strReturn is left unchanged.
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tDebtPersonEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tDebtPersonEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    //自动增量
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // When ReturnId is wanted on Oracle or DB2, the sequence value is fetched
                        // first through BaseSequenceManager so it can be both inserted and
                        // returned; an Id already on the entity is kept.
                        if (string.IsNullOrEmpty(tDebtPersonEntity.Id))
                        {
                            if (string.IsNullOrEmpty(strReturn))
                            {
                                //取序列号
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper,this.Identity);
                                strReturn = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tDebtPersonEntity.Id = strReturn;
                        }
                        sqlBuilder.SetValue(tDebtPersonEntity.FieldId, tDebtPersonEntity.Id);
                    }
                }
            }
            // Business columns come from SetEntity, which UpdateEntity also uses, so insert and
            // update write the same column set.
            SetEntity(sqlBuilder, tDebtPersonEntity);
            //创建用户、创建时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtPersonEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtPersonEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation and modification times come from the database clock and are set even when
            // UserInfo is null. In that case the user id and name columns are left out of the
            // insert.
            sqlBuilder.SetDBNow(tDebtPersonEntity.FieldCreateOn);
            //修改用户、修改时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtPersonEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtPersonEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tDebtPersonEntity.FieldModifiedOn);
            // Only SQL Server and Access with an identity key take the key from EndInsert's return
            // value; the other paths return the Id or sequence value chosen above.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strReturn = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strReturn;
        }
        #endregion

        #region 修改实体 int UpdateEntity(tDebtPersonEntity tDebtPersonEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="tDebtPersonEntity">tDebtPerson实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(tDebtPersonEntity tDebtPersonEntity)
        {
            // Only the Modified audit columns are stamped here, so CreateUserId, CreateBy and
            // CreateOn keep the values written at insert.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, tDebtPersonEntity);
            //修改用户、修改时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtPersonEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtPersonEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tDebtPersonEntity.FieldModifiedOn);
            // The WHERE clause matches on Id only, so entity.Id must be set. Every column from
            // SetEntity, SortCode included, is written from the entity as it stands.
            sqlBuilder.SetWhere(tDebtPersonEntity.FieldId, tDebtPersonEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #region 生成Entity语句 SetEntity(SQLBuilder sqlBuilder, tDebtPersonEntity tDebtPersonEntity)
        /// <summary>
        /// 生成Entity语句
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tDebtPersonEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tDebtPersonEntity tDebtPersonEntity)
        {
            // Holds the column list for both insert and update, so a new column must be added here
            // to be saved by either. Id and the audit columns are set by the callers.
            sqlBuilder.SetValue(tDebtPersonEntity.FieldCode, tDebtPersonEntity.Code);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldName, tDebtPersonEntity.Name);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldPhone, tDebtPersonEntity.Phone);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldAddress, tDebtPersonEntity.Address);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldAllMoney, tDebtPersonEntity.AllMoney);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldAllMoney2, tDebtPersonEntity.AllMoney2);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldEnabled, tDebtPersonEntity.Enabled);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldDeletionStateCode, tDebtPersonEntity.DeletionStateCode);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldSortCode, tDebtPersonEntity.SortCode);
            sqlBuilder.SetValue(tDebtPersonEntity.FieldDescription, tDebtPersonEntity.Description);
        }
        #endregion

        #endregion

        #region 删除实体 int Delete(string id)
        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="id">tDebtPersonEntity.Id 记录Id，主键，编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(string id)
        {
            // Physical delete through the base class, keyed on the Id column; returns the affected
            // row count.
            return base.Delete(new KeyValuePair<string, object>(tDebtPersonEntity.FieldId, id));
        }
        #endregion

        #region 生成更新日志 string GetUpdateLog(tDebtPersonEntity newEntity)
        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tDebtPersonEntity newEntity)
        {
            // Loads the stored row by the new entity's Id. Nothing is appended when Equals reports
            // the two entities equal; otherwise every public property of the entity type is
            // compared via reflection.
            tDebtPersonEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] propertys = typeof(tDebtPersonEntity).GetProperties();
                for (int i = 0; i < propertys.Length; i++)
                {
                    object oldValue = propertys[i].GetValue(oldEntity, null);
                    object newValue = propertys[i].GetValue(newEntity, null);
                    // Each property's name, its GetPropertyName text and both values go to
                    // BuildUpdateLog, which decides what is appended, including for unchanged
                    // values.
                    updateLog.Append(this.BuildUpdateLog(propertys[i].Name, newEntity.GetPropertyName(propertys[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region 生成更新日志 string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">需要更新的字段名,值</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The empty entity is only used for GetPropertyName. The old value of this one field
            // is read from the store by GetProperty, without loading the whole row.
            tDebtPersonEntity tDebtPersonEntity=new tDebtPersonEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tDebtPersonEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region 生成更新日志 string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">需要更新的字段名,值列表</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tDebtPersonEntity tDebtPersonEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The row is loaded once and reused for every pair. parameter.Key must name an
                // entity property: GetProperty returns null for an unknown name, and the GetValue
                // call then throws NullReferenceException.
                object oldValue = tDebtPersonEntity.GetType().GetProperty(parameter.Key).GetValue(tDebtPersonEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, tDebtPersonEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
