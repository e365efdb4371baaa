/*
 * Stores and reads rows of the table named by MobilePaySplitCountEntity.TableName, or a
 * caller-given table, keyed by an integer Id. Constructors fix the table, the "Id" key and whether
 * that key is database-generated. Add and Update hand an entity to AddEntity or UpdateEntity, and
 * both fill one SQLBuilder through SetEntity before adding the audit columns themselves. Identity
 * and ReturnId are instance fields, so flags set by one Add call carry over to later inserts on
 * the same manager. Together with DbHelper.CurrentDbType they decide whether the key is written as
 * given, drawn from an Oracle or DB2 sequence, or read back after a SQL Server or Access insert.
 * The GetUpdateLog overloads reload stored values and pass old and new pairs to BuildUpdateLog to
 * build change text.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// MobilePaySplitCount
    /// 手机端支付记录
    /// </summary>
    public class MobilePaySplitCountManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MobilePaySplitCountManager()
        {
            // The parameterless constructor is the base of the chain: the IDbHelper and
            // BaseUserInfo constructors call it first, so every manager built through them starts
            // on the entity's table with "Id" as key and the entity's default identity setting.
            CurrentTableName = MobilePaySplitCountEntity.TableName;
            PrimaryKey = "Id";
            Identity = MobilePaySplitCountEntity.keyIsIdentity;         
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">指定的表名</param>
        public MobilePaySplitCountManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the key
            // settings itself; DbHelper and UserInfo stay unset unless assigned later.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = MobilePaySplitCountEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        public MobilePaySplitCountManager(IDbHelper dbHelper)
            : this()
        {
            // AddEntity and UpdateEntity pass this DbHelper to every SQLBuilder they create, and
            // AddEntity also branches on its CurrentDbType when Identity is set.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public MobilePaySplitCountManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        /// <param name="userInfo">用户信息</param>
        public MobilePaySplitCountManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">指定的表名</param>
        public MobilePaySplitCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The table name is assigned after the chained constructors have run, so it replaces
            // the entity's default table set by the parameterless constructor.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">用户选项</param>
        public MobilePaySplitCountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 添加 string Add(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        public string Add(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        {
            // With no flags passed, the insert uses whatever Identity and ReturnId the manager
            // currently holds, which may be left over from an earlier three-argument Add.
            string id = this.AddEntity(mobilePaySplitCountEntity);

            return id;
        }
        #endregion        

        #region 执行添加 string Add(MobilePaySplitCountEntity mobilePaySplitCountEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回ID,true-返回自动增长ID主键值;false-返回插入数据的Guid主键值</param>
        public string Add(MobilePaySplitCountEntity mobilePaySplitCountEntity, bool identity, bool returnId)
        {
            // These assignments change the manager's fields, not just this call, so they stay in
            // force for later Add calls on the same instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            string id = this.AddEntity(mobilePaySplitCountEntity);

            return id;
        }
        #endregion

        #region 执行更新 int Update(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        /// <summary>
        /// 完全更新一个实体,当实体较大时不推荐使用
        /// </summary>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        {
            return this.UpdateEntity(mobilePaySplitCountEntity);
        }
        #endregion

        #region 获取一个实体 MobilePaySplitCountEntity GetEntity(string id)
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">编号,转换为int</param>
        /// <returns>实体</returns>
        public MobilePaySplitCountEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the string key must be the decimal
            // form of the integer Id, for example "42".
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region 获取一个实体 MobilePaySplitCountEntity GetEntity(int id)
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">设置为int</param>
        /// <returns>实体</returns>
        public MobilePaySplitCountEntity GetEntity(int id)
        {
            // The entity is built from the DataTable of rows whose Id column equals the key; what
            // an empty result turns into is decided by the entity's constructor.
            MobilePaySplitCountEntity mobilePaySplitCountEntity = new MobilePaySplitCountEntity(this.GetDataTable(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldId, id)));
            return mobilePaySplitCountEntity;
        }
        #endregion  

        #region 获取一个实体 MobilePaySplitCountEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public MobilePaySplitCountEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but on the Code column; if several rows share a code, the
            // entity's constructor decides which one it holds.
            MobilePaySplitCountEntity mobilePaySplitCountEntity = new MobilePaySplitCountEntity(this.GetDataTable(new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldCode, code)));
            return mobilePaySplitCountEntity;
        }
        #endregion 

        #region 执行添加 string AddEntity(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        public string AddEntity(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        {
            // id stays empty unless a branch below fills it, so a key is returned only for Oracle
            // or DB2 with Identity and ReturnId set and a null Id (the fetched sequence value), or
            // for SQL Server or Access with Identity set (the value EndInsert returns).
            string id = string.Empty;

            // 自动生成序号
            if (mobilePaySplitCountEntity.SortCode == null || mobilePaySplitCountEntity.SortCode == 0)
            {
                // A null or zero SortCode is replaced with the next value from
                // BaseClass.GetSequence for this table; for example SortCode 0 gets a fresh
                // number, while SortCode 7 is written unchanged by SetEntity.
                mobilePaySplitCountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            
            // The builder is given the same Identity and ReturnId flags that pick the key branch
            // below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, MobilePaySplitCountEntity.FieldId);
            // 手工添加主键
            if (!this.Identity)
            {
                // Without identity the caller owns the key: the entity's Id is written as it
                // stands.
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldId, mobilePaySplitCountEntity.Id);
            }
            else
            {
                // 使用序列
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // The sequence name is "SEQ_" plus the upper-cased table name; for a table
                        // named "abc" the Id column gets the formula SEQ_ABC.NEXTVAL, evaluated by
                        // the database inside the insert, so this method never learns the new key.
                        sqlBuilder.SetFormula(MobilePaySplitCountEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 uses the NEXT VALUE FOR form on the same sequence name, for "abc"
                        // giving NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(MobilePaySplitCountEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    
                    // This branch is reached with Identity set and ReturnId true, so the key is
                    // fetched before the insert and written as a plain value, which lets the
                    // method return it.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // A non-null Id supplied by the caller is kept and written as is, and id
                        // then stays empty.
                        if (mobilePaySplitCountEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager seq = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = seq.GetSequence(this.CurrentTableName);
                            }
                            // BaseSequenceManager returns the key as text, which int.Parse turns
                            // into the integer Id; that same text becomes the method's return
                            // value.
                            mobilePaySplitCountEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldId, mobilePaySplitCountEntity.Id);
                    }
                }
            }
            // SetEntity adds the business columns; the key and the audit columns are handled
            // around it so that an insert sets both creation and modification fields.
            this.SetEntity(sqlBuilder, mobilePaySplitCountEntity); // 插入
            if (UserInfo != null)
            {
                // Creator and modifier ids and names come from UserInfo only when one was
                // supplied; CreateOn and ModifiedOn are set through SetDBNow on every insert
                // either way.
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitCountEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitCountEntity.FieldModifiedOn);

            // Only SQL Server and Access with Identity read the generated key back from EndInsert;
            // the result goes through ToString, so the return value is the key's text form.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }
        #endregion

        #region 执行更新 int UpdateEntity(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        /// <summary>
        /// 更新一个实体,当实体较大时不推荐使用
        /// </summary>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(MobilePaySplitCountEntity mobilePaySplitCountEntity)
        {
            // Unlike the insert, this builder is created without identity flags, and the Create
            // columns are never set, so an update leaves the stored creator and creation time
            // alone.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, mobilePaySplitCountEntity); // 更新
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitCountEntity.FieldModifiedOn);
            // The WHERE clause matches on the entity's Id alone, so Id must already hold the
            // stored key.
            sqlBuilder.SetWhere(MobilePaySplitCountEntity.FieldId, mobilePaySplitCountEntity.Id);

            return sqlBuilder.EndUpdate();
        } 
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitCountEntity mobilePaySplitCountEntity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="mobilePaySplitCountEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitCountEntity mobilePaySplitCountEntity)
        {
            // This one column list serves both AddEntity and UpdateEntity, so a column added here
            // is written on insert and on every update; Id and the create and modify audit columns
            // are not part of it.
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldCode, mobilePaySplitCountEntity.Code);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldName, mobilePaySplitCountEntity.Name);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldMainAccount, mobilePaySplitCountEntity.MainAccount);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldMainAccountTocken, mobilePaySplitCountEntity.MainAccountTocken);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldMainName, mobilePaySplitCountEntity.MainName);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldPlatformType, mobilePaySplitCountEntity.PlatformType);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldAccountType, mobilePaySplitCountEntity.AccountType);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldSub_mch_id, mobilePaySplitCountEntity.Sub_mch_id);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldSub_appid, mobilePaySplitCountEntity.Sub_appid);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldRelation_type, mobilePaySplitCountEntity.Relation_type);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldSplitRate, mobilePaySplitCountEntity.SplitRate);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldBinded, mobilePaySplitCountEntity.Binded);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldDeletionStateCode, mobilePaySplitCountEntity.DeletionStateCode);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldSortCode, mobilePaySplitCountEntity.SortCode);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldDescription, mobilePaySplitCountEntity.Description);
            sqlBuilder.SetValue(MobilePaySplitCountEntity.FieldEnabled, mobilePaySplitCountEntity.Enabled);
        }
        #endregion

        #region 执行删除方法
        /// <summary>
        /// 根据主键删除记录（物理删除）
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Removes the row physically through the base Delete with a single Id condition,
            // rather than changing DeletionStateCode.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(MobilePaySplitCountEntity.FieldId,  id) });
        }
        #endregion

        #region 获取更新记录
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        public string GetUpdateLog(MobilePaySplitCountEntity newEntity)
        {
            // The stored row is reloaded through the string overload, so newEntity.Id must be
            // non-null and numeric.
            MobilePaySplitCountEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();

            // No log is built when the reloaded entity Equals the new one, or when newEntity is of
            // a type derived from the entity class; otherwise every public property is compared.
            if ((oldEntity.GetType() == newEntity.GetType()) && (oldEntity.Equals(newEntity) == false))
            {
                // Properties come from the entity type, so every public property, audit ones
                // included, goes to BuildUpdateLog; whether an unchanged pair adds any text is up
                // to BuildUpdateLog.
                PropertyInfo[] properties = typeof(MobilePaySplitCountEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);

                    // Each property contributes under its code name and the display name from
                    // GetPropertyName, appended in reflection order.
                    sb.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameter">参数</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            MobilePaySplitCountEntity mobilePaySplitCountEntity = new MobilePaySplitCountEntity();
            // The old value comes from the base GetProperty lookup by id and key, so only one
            // column is read; the blank entity serves only to supply the display name.
            object oldValue = this.GetProperty(id, parameter.Key);            
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, mobilePaySplitCountEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored entity is loaded once and reused for every parameter; the id goes through
            // int.Parse, so it must be numeric.
            MobilePaySplitCountEntity oldMobilePaySplitCountEntity = this.GetEntity(id);

            StringBuilder sb = new StringBuilder();
            // 检查每个属性
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key is looked up as a property name on the entity type; a key that is
                // not a property makes GetProperty return null and the GetValue call then throws.
                object oldValue = oldMobilePaySplitCountEntity.GetType().GetProperty(parameter.Key).GetValue(oldMobilePaySplitCountEntity, null);
                object newValue = parameter.Value;

                // Log fragments are appended in the order of the parameters list.
                sb.Append(this.BuildUpdateLog(parameter.Key, oldMobilePaySplitCountEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return sb.ToString();
        }
        #endregion
    }
}
