/*
 * Stores and reads rows of one card split record table, using the same base manager machinery as
 * the other managers. The constructors settle the table name, the "Id" key and whether the
 * database generates that key. Inserts and updates share SetEntity's ten data columns. AddEntity
 * adds key handling that depends on the database type, plus the create and modify audit columns.
 * Reads go through GetEntity, and the GetUpdateLog overloads compare stored values with new ones
 * to build a change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardSplitRecord
    /// </summary>
    public class tCardSplitRecordManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public tCardSplitRecordManager()
        {
            // The parameterless constructor is the base of every chain except the table-name one,
            // so the entity's table name, the "Id" key and its identity flag are the defaults.
            CurrentTableName = tCardSplitRecordEntity.TableName;
            PrimaryKey = "Id";
            Identity = tCardSplitRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tCardSplitRecordManager(string tableName)
        {
            // Sets the key settings on a table the caller names, so this column mapping can serve
            // another table of the same layout; no database helper is set here.
            this.CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tCardSplitRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        public tCardSplitRecordManager(DotNet.Utilities.IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tCardSplitRecordManager(DotNet.Utilities.BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="userInfo">用户</param>
        public tCardSplitRecordManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo)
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
        public tCardSplitRecordManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have run, so it overrides the entity's
            // default table name.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问类</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">注销状态信息</param>
        public tCardSplitRecordManager(DotNet.Utilities.IDbHelper dbHelper, DotNet.Utilities.BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept in the base dtOptionInfo field; nothing in this class uses it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加记录
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        /// <returns>主键</returns>
        public string Add(tCardSplitRecordEntity tCardSplitRecordEntity)
        {
            return this.AddEntity(tCardSplitRecordEntity);
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        /// <param name="identity">主键是否为自增字段</param>
        /// <param name="returnId">是否需要返回自增字段值</param>
        /// <returns>主键</returns>
        public string Add(tCardSplitRecordEntity tCardSplitRecordEntity, bool identity, bool returnId)
        {
            // Both flags persist on the manager, so later inserts through this instance reuse
            // them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tCardSplitRecordEntity);
        }
        #endregion

        #region 修改记录
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        /// <returns>影响行数</returns>
        public int Update(tCardSplitRecordEntity tCardSplitRecordEntity)
        {
            return this.UpdateEntity(tCardSplitRecordEntity);
        }
        #endregion

        #region 获取tCardSplitRecordEntity
        /// <summary>
        /// 获取tCardSplitRecordEntity
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>tCardSplitRecordEntity</returns>
        public tCardSplitRecordEntity GetEntity(string id)
        {
            // Int32.Parse throws on a null, empty or non-numeric id; "8" becomes key 8.
            return this.GetEntity(Int32.Parse(id));
        }
        /// <summary>
        /// 获取tCardSplitRecordEntity
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>tCardSplitRecordEntity</returns>
        public tCardSplitRecordEntity GetEntity(int id)
        {
            // The base GetDataTable selects rows by the Id column, and the entity's constructor
            // reads its values from the resulting table.
            tCardSplitRecordEntity tCardSplitRecordEntity = new tCardSplitRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldId, id)));
            return tCardSplitRecordEntity;
        }
        /// <summary>
        /// 获取tCardSplitRecordEntity
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>tCardSplitRecordEntity</returns>
        public tCardSplitRecordEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of by the key.
            tCardSplitRecordEntity tCardSplitRecordEntity = new tCardSplitRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldCode, code)));
            return tCardSplitRecordEntity;
        }
        #endregion

        #region 增加记录 AddEntity
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        /// <returns>主键 或 影响行数</returns>
        public string AddEntity(tCardSplitRecordEntity tCardSplitRecordEntity)
        {
            // Stays empty unless a key is produced, either by BaseSequenceManager on Oracle or DB2
            // or by EndInsert on SQL Server or Access; other paths return an empty string.
            string strId = string.Empty;
            //如果没有设置SortCode，则进行初始化
            if (!(tCardSplitRecordEntity.SortCode.HasValue && tCardSplitRecordEntity.SortCode.Value != 0))
            {
                // Runs before SetEntity so the sequence value is part of the insert: a null or 0
                // SortCode takes BaseClass.GetSequence for this table, and any other value is
                // kept.
                tCardSplitRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives the current Identity and ReturnId; the Id column is filled by
            // one of the branches below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tCardSplitRecordEntity.FieldId);
            if (!this.Identity)
            {
                // When the database does not generate the key, the caller must set Id beforehand,
                // because it is written exactly as the entity holds it.
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldId, tCardSplitRecordEntity.Id);
            }
            else
            {
                // Identity without a returned key on Oracle or DB2 writes the Id as a sequence
                // expression evaluated by the database. The sequence is named SEQ_ plus the
                // upper-cased table name; for table abc that is SEQ_ABC.NEXTVAL on Oracle or NEXT
                // VALUE FOR SEQ_ABC on DB2.
                if (!this.ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCardSplitRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tCardSplitRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Only Oracle and DB2 take a key here, fetched from BaseSequenceManager before
                    // the insert so it is known and can be returned; other databases add no Id
                    // value in this branch.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (!tCardSplitRecordEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The fetched key is written back to the entity, so the caller sees it
                            // afterwards; an Id the caller set is used unchanged.
                            tCardSplitRecordEntity.Id = Int32.Parse(strId);
                        }
                        sqlBuilder.SetValue(tCardSplitRecordEntity.FieldId, tCardSplitRecordEntity.Id);
                    }
                }
            }
            // Data columns come from the same list used by UpdateEntity.
            this.SetEntity(sqlBuilder, tCardSplitRecordEntity);
            if (UserInfo != null)
            {
                // Without a UserInfo these user columns stay out of the insert; the timestamps
                // below are written regardless.
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Uses database time for both CreateOn and ModifiedOn, so the two get set on every
            // insert even without a user.
            sqlBuilder.SetDBNow(tCardSplitRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardSplitRecordEntity.FieldModifiedOn);
            // Only for identity keys on SQL Server or Access does the key come from EndInsert's
            // return value; a result of 23 is returned as "23".
            if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strId;
        }
        #endregion

        #region 修改记录 UpdateEntity
        /// <summary>
        /// 修改记录 UpdateEntity
        /// </summary>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tCardSplitRecordEntity tCardSplitRecordEntity)
        {
            // No identity flags are needed for an update, since the key only appears in the WHERE
            // condition.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every SetEntity column is taken from the entity, so editing an entity read by
            // GetEntity keeps its untouched columns at their stored values; the create columns are
            // never rewritten.
            this.SetEntity(sqlBuilder, tCardSplitRecordEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardSplitRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardSplitRecordEntity.FieldModifiedOn);
            // Restricts the update to the entity's Id; the affected-row count from EndUpdate is
            // returned.
            sqlBuilder.SetWhere(tCardSplitRecordEntity.FieldId, tCardSplitRecordEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 写入实体SetEntity(sqlBuilder, tCardSplitRecordEntity)
        /// <summary>
        /// 写入实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tCardSplitRecordEntity">tCardSplitRecordEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tCardSplitRecordEntity tCardSplitRecordEntity)
        {
            // Ten data columns; the key and the audit columns are handled by AddEntity and
            // UpdateEntity instead.
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldName, tCardSplitRecordEntity.Name);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldCode, tCardSplitRecordEntity.Code);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldCardno, tCardSplitRecordEntity.Cardno);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldKindNo, tCardSplitRecordEntity.KindNo);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldNewCardno, tCardSplitRecordEntity.NewCardno);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldOrderno, tCardSplitRecordEntity.Orderno);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldEnabled, tCardSplitRecordEntity.Enabled);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldDeletionStateCode, tCardSplitRecordEntity.DeletionStateCode);
            // Written on updates too, so the entity's current SortCode is stored; only inserts
            // replace a missing one.
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldSortCode, tCardSplitRecordEntity.SortCode);
            sqlBuilder.SetValue(tCardSplitRecordEntity.FieldDescription, tCardSplitRecordEntity.Description);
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
            // Passes one Id condition to the base Delete overload that accepts key-value pairs,
            // and returns its affected-row count.
            return this.Delete(new KeyValuePair<string, object>[] { 
				new KeyValuePair<string, object>(tCardSplitRecordEntity.FieldId, id)
				});

        }
        #endregion

        #region 创建日志
        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="newEntity">tCardSplitRecordEntity</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(tCardSplitRecordEntity newEntity)
        {
            // A null Id becomes an empty string here, which makes GetEntity's Int32.Parse throw a
            // FormatException, so the new entity must carry its key.
            tCardSplitRecordEntity oldEntiy = this.GetEntity(newEntity.Id.ToString());
            System.Text.StringBuilder strLog = new System.Text.StringBuilder();
            // When Equals reports the two objects as equal, no property is visited and the log is
            // empty.
            if (oldEntiy.GetType() == newEntity.GetType() && !oldEntiy.Equals(newEntity))
            {
                // Every public property is passed to BuildUpdateLog with its display name and its
                // stored and new values; the results are joined in GetProperties order.
                System.Reflection.PropertyInfo[] properties = typeof(tCardSplitRecordEntity).GetProperties();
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
            // Used only so GetPropertyName can turn the key into its display name.
            tCardSplitRecordEntity tCardSplitRecordEntity = new tCardSplitRecordEntity();

            // Reads just this one column for the id through the base GetProperty instead of
            // loading the entity.
            object oldProperty = this.GetProperty(id, parameter.Key);
            object newProperty = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tCardSplitRecordEntity.GetPropertyName(parameter.Key), oldProperty, newProperty);
        }

        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="parameters">参数对</param>
        /// <returns>日志字符串</returns>
        public string GetUpdateLog(string id, System.Collections.Generic.List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once, before any pair is compared.
            tCardSplitRecordEntity oldEntiy = this.GetEntity(id);
            System.Text.StringBuilder strLog = new System.Text.StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key is looked up as a public property name by reflection; a key that matches
                // none gives null from GetProperty and a NullReferenceException on GetValue.
                object oldProperty = oldEntiy.GetType().GetProperty(parameter.Key).GetValue(oldEntiy, null);
                object newProperty = parameter.Value;
                strLog.Append(this.BuildUpdateLog(parameter.Key, oldEntiy.GetPropertyName(parameter.Key), oldProperty, newProperty));
            }
            return strLog.ToString();
        }
        #endregion
    }
}
