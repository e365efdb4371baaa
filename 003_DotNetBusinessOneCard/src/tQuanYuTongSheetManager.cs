/*
 * Stores and reads tQuanYuTongSheetEntity rows through BaseManager. Its columns include sheet and
 * group codes, an order number, use and sale dates and an audit status. Constructors set the table
 * name, the "Id" key and the identity flag, and these instance fields, together with DbHelper and
 * UserInfo, drive every later call. AddEntity picks a key strategy from the flags and the database
 * type, fills columns through SetEntity, stamps audit columns and executes. UpdateEntity reuses
 * SetEntity with an Id filter. The GetUpdateLog overloads compare the stored row with new values
 * through BuildUpdateLog.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tQuanYuTongSheetbll
    /// </summary>
    public class tQuanYuTongSheetManager : BaseManager, IBaseManager     
    {
        #region 构造函数
        /// <summary>
        ///构造函数
        /// </summary>
        public tQuanYuTongSheetManager()
        {
            // The defaults come from static members of the entity type; the chained constructors
            // rely on them.
            this.CurrentTableName = tQuanYuTongSheetEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tQuanYuTongSheetEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tQuanYuTongSheetManager(string tableName)
        {
            // DbHelper and UserInfo stay unset with this constructor, so they must be assigned
            // before any query.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tQuanYuTongSheetEntity.keyIsIdentity;
        }

        /// <summary>
        ///构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public tQuanYuTongSheetManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tQuanYuTongSheetManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        public tQuanYuTongSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tQuanYuTongSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Applied after this() has set the default name, so the given table name wins while
            // key and identity settings remain.
            this.CurrentTableName = tableName;
        }

         /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">选项表信息</param>
        public tQuanYuTongSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加
        /// <summary>
        /// 增加返点单
        /// </summary>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        /// <returns>返回主键</returns>
        public string Add(tQuanYuTongSheetEntity tQuanYuTongSheetEntity)
        {
            return this.AddEntity(tQuanYuTongSheetEntity);
        }
        #endregion
          
        #region 增加
        /// <summary>
        /// 增加返点单
        /// </summary>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        /// <param name="identity">回插主键</param>
        /// <param name="returnId">返回主键</param>
        /// <returns>返回主键</returns>
        public string Add(tQuanYuTongSheetEntity tQuanYuTongSheetEntity, bool identity, bool returnId)
        {
            // The flags change the manager's own fields and persist for later inserts on this
            // instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tQuanYuTongSheetEntity);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改返点单
        /// </summary>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        /// <returns>影响行数</returns>
        public int Update(tQuanYuTongSheetEntity tQuanYuTongSheetEntity)
        {
            return this.UpdateEntity(tQuanYuTongSheetEntity);
        }
        #endregion
          
        #region 获取实体
        /// <summary>
        /// 获取返点单实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>返点单实体</returns>
        public tQuanYuTongSheetEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw before the database is queried.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取返点单实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>返点单实体</returns>
        public tQuanYuTongSheetEntity GetEntity(int id)
        {
            // Filters on Id = id through the base GetDataTable, and the entity constructor reads
            // the resulting DataTable.
            tQuanYuTongSheetEntity entity = new tQuanYuTongSheetEntity(this.GetDataTable(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldId, id)));

            return entity;
        }
  
        /// <summary>
        /// 获取返点单实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>返点单实体</returns>
        public tQuanYuTongSheetEntity GetEntityByCode(string code)
        {
            // Same as the key lookup, but matching the Code column.
            tQuanYuTongSheetEntity entity = new tQuanYuTongSheetEntity(this.GetDataTable(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldCode, code)));

            return entity;
        }
        #endregion

        #region 增加返点单
        /// <summary>
        /// 增加返点单
        /// </summary>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        /// <returns>返回主键</returns>
        public string AddEntity(tQuanYuTongSheetEntity tQuanYuTongSheetEntity)
        {
            // Remains empty unless a key is obtained below; several insert paths return it empty.
            string id = string.Empty;
            // Null or zero SortCode is replaced with a value from BaseClass.GetSequence for this
            // table before the columns are written; other values are kept.
            if (tQuanYuTongSheetEntity.SortCode == null || tQuanYuTongSheetEntity.SortCode == 0)
            {
                tQuanYuTongSheetEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // The identity and return-id flags given here decide how EndInsert completes.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tQuanYuTongSheetEntity.FieldId);
            // Identity false means the caller supplies Id, and that value is written even when it
            // is null.
            if (this.Identity == false)
            {
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldId, tQuanYuTongSheetEntity.Id);
            }
            else if (!this.ReturnId)//存在可返回子表自增ID的情况
            {
                //oracle 采用序列
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    //序列不带前导0-SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named "sheet" the formula is SEQ_SHEET.NEXTVAL; the key is
                        // generated inside the statement and not returned, so id stays empty.
                        sqlBuilder.SetFormula(tQuanYuTongSheetEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    //DB2 采用序列
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // The DB2 form of the same sequence, e.g. NEXT VALUE FOR SEQ_SHEET.
                        sqlBuilder.SetFormula(tQuanYuTongSheetEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
            }
            else
            {
                // Only Oracle and DB2 act here; with both flags true on other database types no
                // key column is set in this block.
                if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //回插本表的情况
                    if (tQuanYuTongSheetEntity.Id == null)
                    {
                        if (string.IsNullOrEmpty(id))
                        {
                            // Asks the sequence manager for this table's next key, which arrives
                            // as text.
                            BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            id = sequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // Parsing stores the key on the entity, so the caller sees it on the
                        // object as well as in the return value; non-numeric text throws.
                        tQuanYuTongSheetEntity.Id = int.Parse(id);
                    }
                    // When the caller already set Id, that value is written and the method returns
                    // an empty string.
                    sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldId, tQuanYuTongSheetEntity.Id);
                }
            }
            // Business columns follow the key so one statement carries both.
            SetEntity(sqlBuilder, tQuanYuTongSheetEntity);
            // Without UserInfo the creator and modifier columns are omitted, but both timestamps
            // below are still set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tQuanYuTongSheetEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {                
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tQuanYuTongSheetEntity.FieldModifiedOn);
            // Only Access and SQL Server with an identity key take the key from EndInsert; for
            // example a SQL Server insert with Identity true returns the database key as text.
            if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Empty on the sequence-expression path and whenever Identity is false.
            return id;
        }
        #endregion
          
        #region 修改返点单
        /// <summary>
        /// 修改返点单
        /// </summary>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tQuanYuTongSheetEntity tQuanYuTongSheetEntity)
        {
            // No identity flags are needed, since the update keeps the existing key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All SetEntity columns are rewritten from the entity, so values not loaded on it
            // overwrite stored ones.
            SetEntity(sqlBuilder, tQuanYuTongSheetEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // Only modification columns are stamped; creation data stays as inserted.
            sqlBuilder.SetDBNow(tQuanYuTongSheetEntity.FieldModifiedOn);
            // Rows are matched on Id only, and the affected-row count from EndUpdate is returned
            // as is.
            sqlBuilder.SetWhere(tQuanYuTongSheetEntity.FieldId, tQuanYuTongSheetEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置返点单实体
        /// <summary>
        /// 设置返点单实体
        /// </summary>
        /// <param name="sqlBuilder">数据库帮助类</param>
        /// <param name="tQuanYuTongSheetEntity">返点单实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tQuanYuTongSheetEntity tQuanYuTongSheetEntity)
        {
                    // Shared by insert and update, so a column missing from this list is never
                    // written by either.
                    sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldName, tQuanYuTongSheetEntity.Name);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldCode, tQuanYuTongSheetEntity.Code);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldSheetCode, tQuanYuTongSheetEntity.SheetCode);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldGroupCode, tQuanYuTongSheetEntity.GroupCode);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldUseDate, tQuanYuTongSheetEntity.UseDate);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldAuditStatus, tQuanYuTongSheetEntity.AuditStatus);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldOrderno, tQuanYuTongSheetEntity.Orderno);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldSaleDatetime, tQuanYuTongSheetEntity.SaleDatetime);
                sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldEnabled, tQuanYuTongSheetEntity.Enabled);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldDeletionStateCode, tQuanYuTongSheetEntity.DeletionStateCode);
                        // Carries a SortCode generated in AddEntity, or the entity's own value on
                        // update.
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldSortCode, tQuanYuTongSheetEntity.SortCode);
                        sqlBuilder.SetValue(tQuanYuTongSheetEntity.FieldDescription, tQuanYuTongSheetEntity.Description);
                    }
        #endregion

        #region 删除返点单
        /// <summary>
        /// 删除返点单
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Removes rows whose Id equals id and returns the count reported by the base Delete.
            return this.Delete(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldId, id));
        }
        #endregion

        #region 取得修改日志列表，以key-value形式返回
        /// <summary>
        /// 取得修改日志列表，以key-value形式返回
        /// </summary>
        /// <param name="newEntity">实体变量</param>
        /// <returns>修改日志列表</returns>
        public string GetUpdateLog(tQuanYuTongSheetEntity newEntity)
        {
            // A null Id turns into an empty string here, and int.Parse in GetEntity(string) then
            // throws.
            tQuanYuTongSheetEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            // When Equals reports no difference, the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property is read from both objects by reflection, not only the
                // mapped columns.
                PropertyInfo[] propertyInfo = typeof(tQuanYuTongSheetEntity).GetProperties();
                for (int i = 0; i < propertyInfo.Length; i++)
                {
                    Object oldObj = propertyInfo[i].GetValue(oldEntity, null);
                    Object newObj = propertyInfo[i].GetValue(newEntity, null);
                    // Each property contributes one BuildUpdateLog entry with its name, display
                    // name and old and new values, concatenated in the order the properties were
                    // listed.
                    sb.Append(this.BuildUpdateLog(propertyInfo[i].Name, newEntity.GetPropertyName(propertyInfo[i].Name), oldObj, newObj));
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// 取得修改日志列表，以key-value形式返回
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">参数</param>
        /// <returns>修改日志列表</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Used only for GetPropertyName; the old value is fetched separately by the base
            // GetProperty.
            tQuanYuTongSheetEntity tQuanYuTongSheetEntity = new tQuanYuTongSheetEntity();
            // The key is passed both to GetProperty and to GetPropertyName, so it has to work as a
            // name for each.
            object oldObj = GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, tQuanYuTongSheetEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 取得修改日志列表，以key-value形式返回
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>修改日志列表</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once for all parameters; a non-numeric id throws here.
            tQuanYuTongSheetEntity oldEntity = this.GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are taken as property names; a key that matches none makes GetProperty
                // return null and GetValue throw NullReferenceException.
                Object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                Object newObj = parameter.Value;
                sb.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            // Entries appear in parameter order, and an empty list gives an empty string.
            return sb.ToString();
        }        
        #endregion
    }
}
