/*
 * Stores and reads rows of one card-shop split table through the base manager's SQL helpers. The
 * constructors fix the table name, the "Id" primary key and whether that key is generated by the
 * database, and every later call acts on that table. AddEntity and UpdateEntity both route through
 * SetEntity, so inserts and updates write the same data columns. AddEntity also chooses how the
 * key is filled for each database type and sets the create and modify audit columns. The
 * GetUpdateLog overloads read the stored values and pass old and new values to BuildUpdateLog to
 * build a change description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardShopSplit
    /// </summary>
    public class tCardShopSplitManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public tCardShopSplitManager()
        {
            // Every constructor except the table-name one chains to this one, so a manager built
            // with a helper or a user starts from the entity's table name, the "Id" key and the
            // entity's identity flag.
            CurrentTableName = tCardShopSplitEntity.TableName;
            PrimaryKey = "Id";
            Identity = tCardShopSplitEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tCardShopSplitManager(string tableName)
        {
            // Uses the same key settings as the parameterless constructor but a table chosen by
            // the caller, so the same column mapping can run against another table of the same
            // shape; no database helper is assigned here.
            this.CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tCardShopSplitEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        public tCardShopSplitManager(DotNet.Utilities.IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tCardShopSplitManager(DotNet.Utilities.BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="userInfo">用户</param>
        public tCardShopSplitManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public tCardShopSplitManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the entity default
            // they set.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">注销状态信息</param>
        public tCardShopSplitManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored in the base field dtOptionInfo; no code in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加记录
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        /// <returns>主键</returns>
        public string Add(tCardShopSplitEntity tCardShopSplitEntity)
        {
            return this.AddEntity(tCardShopSplitEntity);
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        /// <param name="identity">主键是否为自增字段</param>
        /// <param name="returnId">是否需要返回自增字段值</param>
        /// <returns>主键</returns>
        public string Add(tCardShopSplitEntity tCardShopSplitEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance, so every later Add or AddEntity on this manager
            // uses them until they are set again.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tCardShopSplitEntity);
        }
        #endregion

        #region 修改记录
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        /// <returns>影响行数</returns>
        public int Update(tCardShopSplitEntity tCardShopSplitEntity)
        {
            return this.UpdateEntity(tCardShopSplitEntity);
        }
        #endregion

        #region 获取tCardShopSplitEntity
        /// <summary>
        /// 获取tCardShopSplitEntity
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>tCardShopSplitEntity</returns>
        public tCardShopSplitEntity GetEntity(string id)
        {
            // Int32.Parse throws for a null, empty or non-numeric id, so the key must be passed as
            // numeric text, e.g. "42" becomes 42.
            return this.GetEntity(Int32.Parse(id));
        }
        /// <summary>
        /// 获取tCardShopSplitEntity
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>tCardShopSplitEntity</returns>
        public tCardShopSplitEntity GetEntity(int id)
        {
            // The base GetDataTable fetches the rows whose Id column equals the key, and the
            // entity constructor fills itself from that table.
            tCardShopSplitEntity tCardShopSplitEntity = new tCardShopSplitEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldId, id)));
            return tCardShopSplitEntity;
        }
        /// <summary>
        /// 获取tCardShopSplitEntity
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>tCardShopSplitEntity</returns>
        public tCardShopSplitEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but the filter is on the Code column instead of the
            // key.
            tCardShopSplitEntity tCardShopSplitEntity = new tCardShopSplitEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardShopSplitEntity.FieldCode, code)));
            return tCardShopSplitEntity;
        }
        #endregion

        #region 增加记录 AddEntity
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        /// <returns>主键 或 影响行数</returns>
        public string AddEntity(tCardShopSplitEntity tCardShopSplitEntity)
        {
            // Holds the value that is returned. It stays empty unless a branch below fills it: the
            // sequence-manager path on Oracle or DB2, or the identity path on SQL Server or
            // Access.
            string strId = string.Empty;
            //如果没有设置SortCode，则进行初始化
            if (!(tCardShopSplitEntity.SortCode.HasValue && tCardShopSplitEntity.SortCode.Value != 0))
            {
                // A null or zero SortCode gets the next BaseClass.GetSequence value for this table
                // before SetEntity runs, so the new value is written with the row; e.g. SortCode 7
                // is kept, while null or 0 is replaced.
                tCardShopSplitEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives the current Identity and ReturnId flags; the branches below
            // decide how the Id column is filled.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tCardShopSplitEntity.FieldId);
            if (!this.Identity)
            {
                // With a key the database does not generate, the caller's Id is written as given,
                // so the entity must already carry its key.
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldId, tCardShopSplitEntity.Id);
            }
            else
            {
                // Identity on Oracle or DB2 with no key to return: the Id is written as a formula
                // that draws from a sequence named SEQ_ plus the upper-cased table name. The
                // database evaluates it during the insert; e.g. table abc gives SEQ_ABC.NEXTVAL on
                // Oracle and NEXT VALUE FOR SEQ_ABC on DB2.
                if (!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCardShopSplitEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tCardShopSplitEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor DB2.
                    // Only Oracle and DB2 get a key here, taken from BaseSequenceManager before
                    // the insert, so it can be returned. Other databases write no Id value in this
                    // branch.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (!tCardShopSplitEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence value is stored on the entity, so the caller's object
                            // holds the new key after the call. An Id that is already set is kept
                            // and written unchanged.
                            tCardShopSplitEntity.Id = Int32.Parse(strId);
                        }
                        sqlBuilder.SetValue(tCardShopSplitEntity.FieldId, tCardShopSplitEntity.Id);
                    }
                }
            }
            // The data columns are added after the key, using the same list that UpdateEntity
            // writes.
            this.SetEntity(sqlBuilder, tCardShopSplitEntity);
            if (UserInfo != null)
            {
                // The audit user columns are written only when a user was supplied; without
                // UserInfo they are left out of the insert.
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times come from the database clock through SetDBNow, not
            // from the entity.
            sqlBuilder.SetDBNow(tCardShopSplitEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardShopSplitEntity.FieldModifiedOn);
            // Only identity keys on SQL Server or Access take the key from EndInsert's result;
            // e.g. a result of 15 makes the method return "15".
            if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Returns an empty string whenever no branch set strId, for example with a key the
            // database does not generate, or with Oracle when ReturnId is false.
            return strId;
        }
        #endregion

        #region 修改记录 UpdateEntity
        /// <summary>
        /// 修改记录 UpdateEntity
        /// </summary>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tCardShopSplitEntity tCardShopSplitEntity)
        {
            // Unlike AddEntity, the builder gets no identity flags, because an update uses the key
            // only in its WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Rewrites every SetEntity column from the entity. An entity loaded with GetEntity and
            // then edited therefore keeps its other columns as they were read; the create audit
            // columns are not touched.
            this.SetEntity(sqlBuilder, tCardShopSplitEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardShopSplitEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardShopSplitEntity.FieldModifiedOn);
            // Limits the update to the row with the entity's Id; EndUpdate's affected-row count is
            // returned to the caller.
            sqlBuilder.SetWhere(tCardShopSplitEntity.FieldId, tCardShopSplitEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 写入实体SetEntity(sqlBuilder, tCardShopSplitEntity)
        /// <summary>
        /// 写入实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tCardShopSplitEntity">tCardShopSplitEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tCardShopSplitEntity tCardShopSplitEntity)
        {
            // The key and the create and modify audit columns are not in this list, because
            // AddEntity and UpdateEntity set them separately.
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldCode, tCardShopSplitEntity.Code);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldName, tCardShopSplitEntity.Name);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldCardno, tCardShopSplitEntity.Cardno);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldMakedate, tCardShopSplitEntity.Makedate);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldKind_no, tCardShopSplitEntity.Kind_no);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldKindName, tCardShopSplitEntity.KindName);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldMakeuser, tCardShopSplitEntity.Makeuser);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldOrderno, tCardShopSplitEntity.Orderno);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSaletimes, tCardShopSplitEntity.Saletimes);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldPrice, tCardShopSplitEntity.Price);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldRec_money, tCardShopSplitEntity.Rec_money);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldVIPMode, tCardShopSplitEntity.VIPMode);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldPaidtype, tCardShopSplitEntity.Paidtype);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSocialNM, tCardShopSplitEntity.SocialNM);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSocialno, tCardShopSplitEntity.Socialno);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSaledate, tCardShopSplitEntity.Saledate);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldUsedate, tCardShopSplitEntity.Usedate);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldMerchantInfoID, tCardShopSplitEntity.MerchantInfoID);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSplitRulesId, tCardShopSplitEntity.SplitRulesId);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldShopid, tCardShopSplitEntity.Shopid);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSplitmoney, tCardShopSplitEntity.Splitmoney);
            // SortCode is written on update too, so an update stores whatever SortCode the entity
            // holds; only AddEntity fills in a missing one.
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldSortCode, tCardShopSplitEntity.SortCode);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldDeletionStateCode, tCardShopSplitEntity.DeletionStateCode);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldEnabled, tCardShopSplitEntity.Enabled);
            sqlBuilder.SetValue(tCardShopSplitEntity.FieldDescription, tCardShopSplitEntity.Description);
        }
        #endregion


        #region 删除记录 Delete(int id)
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Wraps the single Id condition in an array for the base Delete overload that takes
            // key-value conditions, and returns its affected-row count.
            return this.Delete(new KeyValuePair<string, object>[] { 
				new KeyValuePair<string, object>(tCardShopSplitEntity.FieldId, id)
				});

        }
        #endregion

        #region 创建日志
        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="newEntity">tCardShopSplitEntity</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(tCardShopSplitEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id. A null Id turns into an empty string,
            // which Int32.Parse in GetEntity rejects with a FormatException.
            tCardShopSplitEntity oldEntiy = this.GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder strLog = new System.Text.StringBuilder();
            // The properties are compared only when Equals reports the two objects as different;
            // otherwise the result is an empty string.
            if (oldEntiy.GetType() == newEntity.GetType() && !oldEntiy.Equals(newEntity))
            {
                // Visits every public property of the entity type in the order GetProperties
                // returns them. Each property adds one BuildUpdateLog result made from its name,
                // its display name from GetPropertyName, and the stored and new values.
                System.Reflection.PropertyInfo[] properties = typeof(tCardShopSplitEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {

                    object oldProperty = properties[i].GetValue(oldEntiy, null);
                    object newProperty = properties[i].GetValue(newEntity, null);

                    strLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldProperty, newProperty));
                }

            }
            return strLog.ToString();
        }

        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="parameter">参数对</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This empty entity serves only to map the key to a display name through
            // GetPropertyName.
            tCardShopSplitEntity tCardShopSplitEntity = new tCardShopSplitEntity();

            // The old value comes from the base GetProperty for this id and column, instead of
            // loading the whole entity.
            object oldProperty = this.GetProperty(id, parameter.Key);
            object newProperty = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tCardShopSplitEntity.GetPropertyName(parameter.Key), oldProperty, newProperty);
        }

        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="parameters">参数对</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, System.Collections.Generic.List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and compares every pair against it.
            tCardShopSplitEntity oldEntiy = this.GetEntity(id);
            System.Text.StringBuilder strLog = new System.Text.StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of the entity. An unknown key makes
                // Type.GetProperty return null, and the GetValue call then throws a
                // NullReferenceException.
                object oldProperty = oldEntiy.GetType().GetProperty(parameter.Key).GetValue(oldEntiy, null);
                object newProperty = parameter.Value;
                strLog.Append(this.BuildUpdateLog(parameter.Key, oldEntiy.GetPropertyName(parameter.Key), oldProperty, newProperty));
            }
            return strLog.ToString();
        }
        #endregion
    }
}
