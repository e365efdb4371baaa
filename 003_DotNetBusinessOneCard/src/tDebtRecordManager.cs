/*
 * Reads and writes debt record rows keyed by an integer Id, through the inherited BaseManager
 * plumbing; the constructors fix the table, the "Id" key and the identity flag from
 * tDebtRecordEntity.keyIsIdentity. Add and Update forward to AddEntity and UpdateEntity. These
 * build SQL with SQLBuilder, write the business columns from the shared SetEntity, and stamp audit
 * columns from UserInfo and the database clock. AddEntity follows the Identity flag as set, so the
 * key is the caller's Id, a database sequence or an identity value depending on flags and database
 * type. The GetUpdateLog overloads read stored values and must run before the change is saved.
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
    /// tDebtRecord
    /// 欠款分发
    ///</summary>
    public class tDebtRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Every constructor either chains to this one or sets the same three values itself, so
        /// table, key name and identity flag are set before helper, user or a table override.
        /// </summary>
        public tDebtRecordManager()
        {
            this.CurrentTableName = tDebtRecordEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tDebtRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// Uses another table with the same columns; this constructor sets neither DbHelper nor
        /// UserInfo.
        /// </summary>
        public tDebtRecordManager(string tableName)
        {
           this.CurrentTableName = tableName;
           this.PrimaryKey = "Id";
           this.Identity = tDebtRecordEntity.keyIsIdentity;
        }

        public tDebtRecordManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tDebtRecordManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tDebtRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
               : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Helper and user are set by the chained constructor first, then the default table name is
        /// replaced.
        /// </summary>
        public tDebtRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option DataTable in the inherited dtOptionInfo field after helper and user
        /// are set.
        /// </summary>
        public tDebtRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加 string Add(tDebtRecordEntity tDebtRecordEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <returns>主键</returns>
        public string Add(tDebtRecordEntity tDebtRecordEntity)
        {
            return this.AddEntity(tDebtRecordEntity);
        }
        #endregion

        #region 增加 string Add(tDebtRecordEntity tDebtRecordEntity,bool identity, bool returnId)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <param name="identity">主键是否是自增主键(可选)</param>
        /// <param name="returnId">是否返回自增主键值(可选,当主键为自增时)</param>
        /// <returns>主键</returns>
        public string Add(tDebtRecordEntity tDebtRecordEntity, bool identity, bool returnId)
        {
            // Identity and ReturnId stay set on the manager and override keyIsIdentity for this
            // and every later AddEntity call on the instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tDebtRecordEntity);
        }
        #endregion

        #region 修改 int Update(tDebtRecordEntity tDebtRecordEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <returns>影响的行数</returns>
        public int Update(tDebtRecordEntity tDebtRecordEntity)
        {
            return this.UpdateEntity(tDebtRecordEntity);
        }
        #endregion

        #region 获取tDebtRecord tDebtRecordEntity GetEntity(string id)
        /// <summary>
        /// 获取tDebtRecordEntity 实体
        /// </summary>
        /// <param name="id">tDebtRecordEntity.Id 记录Id，主键，编号</param>
        public tDebtRecordEntity GetEntity(string id)
        {
            // The string key is parsed as an int, so a non-numeric or empty id throws
            // FormatException before any query runs.
            return this.GetEntity(int.Parse(id));
        }
        #region 获取tDebtRecord tDebtRecordEntity GetEntity(int id)
        /// <summary>
        /// 获取tDebtRecordEntity 实体
        /// </summary>
        /// <param name="id">tDebtRecordEntity.Id 记录Id，主键，编号</param>
        public tDebtRecordEntity GetEntity(int id)
        {
            // Filters on the Id column with the integer value and hands the whole result table to
            // the entity constructor, which decides what an empty result becomes.
            tDebtRecordEntity entity = new tDebtRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tDebtRecordEntity.FieldId, id)));
            return entity;
        }

        #region 获取tDebtRecord tDebtRecordEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取tDebtRecordEntity 实体
        /// </summary>
        /// <param name="code">tDebtRecordEntity.Code 编号</param>
        public tDebtRecordEntity GetEntityByCode(string code)
        {
            // Same lookup keyed on Code. The entity constructor receives every matching row, so
            // duplicate codes are handled there.
            tDebtRecordEntity entity = new tDebtRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tDebtRecordEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        #endregion

        #endregion

        #region 添加实体 AddEntity(tDebtRecordEntity tDebtRecordEntity)
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <returns>ID</returns>
        public string AddEntity(tDebtRecordEntity tDebtRecordEntity)
        {
            string strReturn = string.Empty;
            // A missing or zero SortCode is replaced with the next value from
            // BaseClass.GetSequence for the current table.
            if (tDebtRecordEntity.SortCode == null || tDebtRecordEntity.SortCode == 0)
            {
                tDebtRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,this.Identity,ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName,tDebtRecordEntity.FieldId);
            // On the non-identity path the entity's Id is written as given, with no key generated
            // here. strReturn stays empty, so the method returns an empty string on this path.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tDebtRecordEntity.FieldId, tDebtRecordEntity.Id);
            }
            else
            {
                //自动增量的话因为之前有设定所以在这里先不指定
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // For Oracle or DB2 without ReturnId, the key comes from a sequence inside the
                    // INSERT. For table tDebtRecord, Oracle gets SEQ_TDEBTRECORD.NEXTVAL and DB2
                    // gets NEXT VALUE FOR SEQ_TDEBTRECORD, and the method returns an empty string.
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tDebtRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tDebtRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    //自动增量
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // With ReturnId on Oracle or DB2, a null Id is filled from
                        // BaseSequenceManager and parsed to int, so the sequence text must be
                        // numeric. A preset Id is inserted as is, and strReturn then stays empty.
                        if (tDebtRecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strReturn))
                            {
                                //取序列号
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper,this.Identity);
                                strReturn = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tDebtRecordEntity.Id = int.Parse( strReturn);
                        }
                        sqlBuilder.SetValue(tDebtRecordEntity.FieldId, tDebtRecordEntity.Id);
                    }
                }
            }
            // Business columns come from SetEntity, which UpdateEntity also uses, so insert and
            // update write the same column set.
            SetEntity(sqlBuilder, tDebtRecordEntity);
            //创建用户、创建时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtRecordEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtRecordEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation and modification times come from the database clock even when UserInfo is
            // null. In that case the user id and name columns are left out.
            sqlBuilder.SetDBNow(tDebtRecordEntity.FieldCreateOn);
            //修改用户、修改时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tDebtRecordEntity.FieldModifiedOn);
            // Only SQL Server or Access with an identity key take the generated value from
            // EndInsert. On any other database type with Identity true and no Oracle or DB2 branch
            // taken, the method returns an empty string.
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

        #region 修改实体 int UpdateEntity(tDebtRecordEntity tDebtRecordEntity)
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="tDebtRecordEntity">tDebtRecord实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(tDebtRecordEntity tDebtRecordEntity)
        {
            // Only the Modified audit columns are stamped, so the creation columns keep their
            // inserted values.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, tDebtRecordEntity);
            //修改用户、修改时间
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tDebtRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tDebtRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tDebtRecordEntity.FieldModifiedOn);
            // The row is matched on Id alone, so entity.Id must be set. All sixteen SetEntity
            // columns are overwritten from the entity as it stands.
            sqlBuilder.SetWhere(tDebtRecordEntity.FieldId, tDebtRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #region 生成Entity语句 SetEntity(SQLBuilder sqlBuilder, tDebtRecordEntity tDebtRecordEntity)
        /// <summary>
        /// 生成Entity语句
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tDebtRecordEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tDebtRecordEntity tDebtRecordEntity)
        {
            // Holds the column list shared by insert and update, so a new column must be added
            // here to be saved by either. Id and the audit columns are set by the callers.
            sqlBuilder.SetValue(tDebtRecordEntity.FieldName, tDebtRecordEntity.Name);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldCode, tDebtRecordEntity.Code);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldOrderno, tDebtRecordEntity.Orderno);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldTicketpaywayid, tDebtRecordEntity.Ticketpaywayid);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldRecmoney, tDebtRecordEntity.Recmoney);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldDt, tDebtRecordEntity.Dt);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldPayway1, tDebtRecordEntity.Payway1);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldPayway2, tDebtRecordEntity.Payway2);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldEnabled, tDebtRecordEntity.Enabled);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldDeletionStateCode, tDebtRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldSortCode, tDebtRecordEntity.SortCode);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldDescription, tDebtRecordEntity.Description);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldPeoplenm, tDebtRecordEntity.Peoplenm);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldPhone, tDebtRecordEntity.Phone);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldSocialno, tDebtRecordEntity.Socialno);
            sqlBuilder.SetValue(tDebtRecordEntity.FieldSaledatetime, tDebtRecordEntity.Saledatetime);
        }
        #endregion

        #endregion

        #region 删除实体 int Delete(int id)
        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="id">tDebtRecordEntity.Id 记录Id，主键，编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Physical delete through the base class, keyed on the integer Id; returns the
            // affected row count.
            return base.Delete(new KeyValuePair<string, object>(tDebtRecordEntity.FieldId, id));
        }
        #endregion

        #region 生成更新日志 string GetUpdateLog(tDebtRecordEntity newEntity)
        /// <summary>
        /// 生成更新日志
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tDebtRecordEntity newEntity)
        {
            // newEntity.Id must hold a value: its text goes through GetEntity(string) and
            // int.Parse, which throws on the empty text that a null Id gives.
            tDebtRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Runs only when Equals reports a difference. It then walks every public property
                // of the entity type via reflection, passing both values to BuildUpdateLog, which
                // decides what is appended.
                PropertyInfo[] propertys = typeof(tDebtRecordEntity).GetProperties();
                for (int i = 0; i < propertys.Length; i++)
                {
                    object oldValue = propertys[i].GetValue(oldEntity, null);
                    object newValue = propertys[i].GetValue(newEntity, null);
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
            tDebtRecordEntity tDebtRecordEntity=new tDebtRecordEntity();
            // The new entity is only used for GetPropertyName. The old value of this one field is
            // read from the store by GetProperty, without loading the whole row.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tDebtRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            // Loads through GetEntity(string), so id must parse as int. The row is loaded once and
            // reused for every pair.
            tDebtRecordEntity tDebtRecordEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must name an entity property: GetProperty returns null for an
                // unknown name, and GetValue then throws NullReferenceException.
                object oldValue = tDebtRecordEntity.GetType().GetProperty(parameter.Key).GetValue(tDebtRecordEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, tDebtRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
