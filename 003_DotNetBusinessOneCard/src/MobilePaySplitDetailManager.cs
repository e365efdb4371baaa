/*
 * Stores and reads rows of the table named by MobilePaySplitDetailEntity.TableName, or a
 * caller-given table, with the same BaseManager pattern as the split-count manager but keyed by a
 * string Id. Constructors fix the table, the "Id" key and the identity flag, and Add and Update
 * pass the entity to AddEntity or UpdateEntity, which share SetEntity for the business columns and
 * add the audit columns themselves. AddEntity clears the shared Identity field before anything
 * else, so every insert writes the key itself: the caller's Id, or a new one from
 * BaseBusinessLogic.NewGuid that is also put back on the entity and returned. The GetUpdateLog
 * overloads reload stored values and hand old and new pairs to BuildUpdateLog to build change
 * text.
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
    /// MobilePaySplitDetail
    /// 手机端分成明细
    /// </summary>
    public class MobilePaySplitDetailManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MobilePaySplitDetailManager()
        {
            // The parameterless constructor is what the IDbHelper and BaseUserInfo constructors
            // chain to, so each of them starts on the entity's table with "Id" as key.
            CurrentTableName = MobilePaySplitDetailEntity.TableName;
            PrimaryKey = "Id";
            Identity = MobilePaySplitDetailEntity.keyIsIdentity;         
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">指定的表名</param>
        public MobilePaySplitDetailManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the key
            // settings; DbHelper and UserInfo stay unset unless assigned later.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = MobilePaySplitDetailEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        public MobilePaySplitDetailManager(IDbHelper dbHelper)
            : this()
        {
            // Every SQLBuilder this class creates is given this DbHelper, so it must be set before
            // AddEntity or UpdateEntity runs.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public MobilePaySplitDetailManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        /// <param name="userInfo">用户信息</param>
        public MobilePaySplitDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public MobilePaySplitDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The table name is assigned after the chained constructors have run, so it replaces
            // the entity's default table.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问类</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">用户选项</param>
        public MobilePaySplitDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base field for use outside the methods shown here.
            this.dtOptionInfo = dtOptionInfo;
        }
        
        #region 添加 string Add(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        public string Add(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        {
            // The key is always written by hand in AddEntity, so the returned id is the caller's
            // Id or a newly made one.
            string id = this.AddEntity(mobilePaySplitDetailEntity);

            return id;
        }
        #endregion        

        #region 执行添加 string Add(MobilePaySplitDetailEntity mobilePaySplitDetailEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回ID,true-返回自动增长ID主键值;false-返回插入数据的Guid主键值</param>
        public string Add(MobilePaySplitDetailEntity mobilePaySplitDetailEntity, bool identity, bool returnId)
        {
            // These fields persist on the manager, but AddEntity resets Identity to false at its
            // start, so the identity argument has no effect on how the key is chosen; returnId is
            // still passed on to SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            string id = this.AddEntity(mobilePaySplitDetailEntity);

            return id;
        }
        #endregion

        #region 执行更新 int Update(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        /// <summary>
        /// 完全更新一个实体,当实体较大时不推荐使用
        /// </summary>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        {
            return this.UpdateEntity(mobilePaySplitDetailEntity);
        }
        #endregion

        #region 获取一个实体 MobilePaySplitDetailEntity GetEntity(string id)
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        public MobilePaySplitDetailEntity GetEntity(string id)
        {
            // The id string goes to the query unchanged, with no parsing, so a non-numeric key
            // does not throw here as it would for an integer key.
            MobilePaySplitDetailEntity mobilePaySplitDetailEntity = new MobilePaySplitDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldId, id)));
            return mobilePaySplitDetailEntity;
        }
        #endregion     

        #region 获取一个实体 MobilePaySplitDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public MobilePaySplitDetailEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but on the Code column; if several rows share a code, the
            // entity's constructor decides which one it holds.
            MobilePaySplitDetailEntity mobilePaySplitDetailEntity = new MobilePaySplitDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldCode, code)));
            return mobilePaySplitDetailEntity;
        }
        #endregion 
 
        #region 执行添加 string AddEntity(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        /// <summary>
        /// 添加一个实体
        /// </summary>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        public string AddEntity(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        {
            // id ends up holding either the caller's key or a newly made one, and is what the
            // method returns; Identity is then forced to false on the manager, and that value
            // stays for later calls.
            string id = string.Empty;
            // 不存在使用序列
            Identity = false;

            // 自动生成序号
            if (mobilePaySplitDetailEntity.SortCode == null || mobilePaySplitDetailEntity.SortCode == 0)
            {
                // A null or zero SortCode is replaced with the next value from
                // BaseClass.GetSequence for this table; a non-zero SortCode such as 7 is kept and
                // written by SetEntity.
                mobilePaySplitDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // A non-null Id is copied into id first, so a caller-supplied key is returned
            // unchanged; an Id of "" yields "" here and is replaced just below.
            if (mobilePaySplitDetailEntity.Id != null)
            {
                id = mobilePaySplitDetailEntity.Id.ToString();
            }

            // Identity was set to false above, so the builder is created with identity off and the
            // hand-written key branch below is the one taken.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, MobilePaySplitDetailEntity.FieldId);
            // 手工添加主键
            if (this.Identity == false)
            {
                // When the entity has no key, a new one from BaseBusinessLogic.NewGuid is stored
                // both in id and on the entity, so the caller's object carries the key that was
                // inserted; an entity with a null Id leaves with Id equal to the returned string.
                if (string.IsNullOrEmpty(mobilePaySplitDetailEntity.Id)) { id = BaseBusinessLogic.NewGuid(); mobilePaySplitDetailEntity.Id = id; }
                // The key is written as a plain value, so the stored Id is exactly the string this
                // method returns.
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldId, mobilePaySplitDetailEntity.Id);
            }
            else
            {
                // 使用序列
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitDetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(mobilePaySplitDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager seq = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = seq.GetSequence(this.CurrentTableName);
                            }
                            mobilePaySplitDetailEntity.Id = id;
                        }
                        sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldId, mobilePaySplitDetailEntity.Id);
                    }
                }
            }
            // SetEntity adds the business columns after the key; the audit columns are handled
            // here so that an insert sets both creation and modification fields.
            this.SetEntity(sqlBuilder, mobilePaySplitDetailEntity); // 插入
            if (UserInfo != null)
            {
                // Creator and modifier ids and names come from UserInfo only when one was
                // supplied; without it those columns get no value from this method.
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            // CreateOn and ModifiedOn are set through SetDBNow on every insert, whether or not
            // UserInfo is present.
            sqlBuilder.SetDBNow(MobilePaySplitDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitDetailEntity.FieldModifiedOn);

            // Identity is false at this point, so this test fails, EndInsert's result is not read,
            // and the returned key is the one set above.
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

        #region 执行更新 int UpdateEntity(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        /// <summary>
        /// 更新一个实体,当实体较大时不推荐使用
        /// </summary>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        {
            // The update builder gets no identity flags, and the Create columns are never set, so
            // an update leaves the stored creator and creation time alone.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, mobilePaySplitDetailEntity); // 更新
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitDetailEntity.FieldModifiedOn);
            // The WHERE clause matches on the string Id alone, so Id must hold the stored key
            // exactly as inserted.
            sqlBuilder.SetWhere(MobilePaySplitDetailEntity.FieldId, mobilePaySplitDetailEntity.Id);

            // The summary documents EndUpdate's result as the number of affected rows.
            return sqlBuilder.EndUpdate();
        } 
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="sqlBuilder">SQL生成器</param>
        /// <param name="mobilePaySplitDetailEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitDetailEntity mobilePaySplitDetailEntity)
        {
            // This one column list serves both AddEntity and UpdateEntity, so a column added here,
            // as BBack and Rate are, is written on insert and on every update; Id and the audit
            // columns are not part of it.
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldCode, mobilePaySplitDetailEntity.Code);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldName, mobilePaySplitDetailEntity.Name);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldTransaction_id, mobilePaySplitDetailEntity.Transaction_id);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldPayID, mobilePaySplitDetailEntity.PayID);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldBillMoney, mobilePaySplitDetailEntity.BillMoney);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldOrderno, mobilePaySplitDetailEntity.Orderno);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldPayForm, mobilePaySplitDetailEntity.PayForm);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldOperDt, mobilePaySplitDetailEntity.OperDt);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldOperType, mobilePaySplitDetailEntity.OperType);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldAllMoney, mobilePaySplitDetailEntity.AllMoney);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldOut_order_no, mobilePaySplitDetailEntity.Out_order_no);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldDetail_id, mobilePaySplitDetailEntity.Detail_id);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldDetail_id2, mobilePaySplitDetailEntity.Detail_id2);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldAccount, mobilePaySplitDetailEntity.Account);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldMainAccount, mobilePaySplitDetailEntity.MainAccount);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldOperState, mobilePaySplitDetailEntity.OperState);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldDeletionStateCode, mobilePaySplitDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldSortCode, mobilePaySplitDetailEntity.SortCode);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldDescription, mobilePaySplitDetailEntity.Description);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldEnabled, mobilePaySplitDetailEntity.Enabled);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldBBack, mobilePaySplitDetailEntity.BBack);
            sqlBuilder.SetValue(MobilePaySplitDetailEntity.FieldRate, mobilePaySplitDetailEntity.Rate);
        }
        #endregion

        #region 执行删除方法
        /// <summary>
        /// 根据主键删除记录（物理删除）
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int Delete(string id)
        {
            // Removes the row physically through the base Delete with a single string Id
            // condition, rather than changing DeletionStateCode.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(MobilePaySplitDetailEntity.FieldId,  id) });
        }
        #endregion

        #region 获取更新记录
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        public string GetUpdateLog(MobilePaySplitDetailEntity newEntity)
        {
            // Id is a string here, so ToString only guards against nothing: a null Id throws
            // NullReferenceException before any lookup.
            MobilePaySplitDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();

            // No log is built when the reloaded entity Equals the new one, or when newEntity is of
            // a type derived from the entity class; otherwise every public property is compared.
            if ((oldEntity.GetType() == newEntity.GetType()) && (oldEntity.Equals(newEntity) == false))
            {
                // Properties come from the entity type, so every public property, audit ones
                // included, goes to BuildUpdateLog; whether an unchanged pair adds any text is up
                // to BuildUpdateLog.
                PropertyInfo[] properties = typeof(MobilePaySplitDetailEntity).GetProperties();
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
            MobilePaySplitDetailEntity mobilePaySplitDetailEntity = new MobilePaySplitDetailEntity();
            // The old value comes from the base GetProperty lookup by id and key, so only one
            // column is read; the blank entity serves only to supply the display name.
            object oldValue = this.GetProperty(id, parameter.Key);            
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, mobilePaySplitDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored entity is loaded once and reused for every parameter, with the id passed
            // on as text.
            MobilePaySplitDetailEntity oldMobilePaySplitDetailEntity = this.GetEntity(id);

            StringBuilder sb = new StringBuilder();
            // 检查每个属性
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key is looked up as a property name on the entity type; a key that is
                // not a property makes GetProperty return null and the GetValue call then throws.
                object oldValue = oldMobilePaySplitDetailEntity.GetType().GetProperty(parameter.Key).GetValue(oldMobilePaySplitDetailEntity, null);
                object newValue = parameter.Value;

                // Log fragments are appended in the order of the parameters list.
                sb.Append(this.BuildUpdateLog(parameter.Key, oldMobilePaySplitDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return sb.ToString();
        }
        #endregion
    }
}
