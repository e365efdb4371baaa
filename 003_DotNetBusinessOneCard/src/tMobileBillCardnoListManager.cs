/*
 * Reads and writes rows of a card-number list table through the shared BaseManager machinery, with
 * each row held in a tMobileBillCardnoListEntity. The constructors fix the table name, the "Id"
 * key and whether the key is an identity. They can also attach a database helper, the current user
 * or an option table. AddEntity and UpdateEntity build statements with SQLBuilder, pass the
 * business columns through the shared SetEntity and add the audit columns themselves. GetEntity
 * loads stored rows, which the GetUpdateLog overloads compare with new values, joining the
 * BuildUpdateLog text. Identity and ReturnId are instance state, so they carry over between calls
 * on one manager.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Collections.Generic;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///Cardno表管理
    ///</summary>
	public class tMobileBillCardnoListManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Uses the entity's own table name; most other constructors chain here before adding their
        /// own settings.
        /// </summary>
        public tMobileBillCardnoListManager()
        {
            this.CurrentTableName = tMobileBillCardnoListEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tMobileBillCardnoListEntity.keyIsIdentity;
        }

        /// <summary>
        /// Same key and identity settings as the parameterless constructor but against a
        /// caller-named table; no helper or user is attached.
        /// </summary>
        public tMobileBillCardnoListManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tMobileBillCardnoListEntity.keyIsIdentity;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper"></param>
        public tMobileBillCardnoListManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the default table name and key settings are in place before
            // the helper is stored.
            this.DbHelper = dbHelper;
        }

		/// <summary>
        /// 当前用户
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        public tMobileBillCardnoListManager(BaseUserInfo userInfo)
            : this()
        {
            // Only the user is attached; AddEntity and UpdateEntity later use it to fill the
            // create and modify user columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo">当前用户</param>
        public tMobileBillCardnoListManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Runs after this(dbHelper), which itself runs this(), so table, key, helper and user
            // are all set.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper">数据库工具类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">数据表名</param>
        public tMobileBillCardnoListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned last, so it overrides the default table name set by the chained
            // constructors; AddEntity also builds sequence names from this value.
            this.CurrentTableName = tableName;
        }

		/// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper">数据库工具类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">字段选项设置表</param>
        public tMobileBillCardnoListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string Add(tMobileBillCardnoListEntity tMobileBillCardnoListEntity)
        {
            return this.AddEntity(tMobileBillCardnoListEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string Add(tMobileBillCardnoListEntity tMobileBillCardnoListEntity, bool identity, bool returnId)
        {
            // These flags stay on the manager after this call, so later Add calls without flags
            // use them too.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tMobileBillCardnoListEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int Update(tMobileBillCardnoListEntity tMobileBillCardnoListEntity)
        {
            return this.UpdateEntity(tMobileBillCardnoListEntity);
        }
        #endregion

        #region GetEntity 返回单个实体
        /// <summary>
        /// 返回单个实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tMobileBillCardnoListEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the id must be a plain integer
            // string such as "42".
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 返回单个实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public tMobileBillCardnoListEntity GetEntity(int id)
        {
            // Filters on the Id column and hands the resulting table to the entity constructor,
            // which builds the entity from it.
            tMobileBillCardnoListEntity entity = new tMobileBillCardnoListEntity(this.GetDataTable(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldId, id), 0, null));
            return entity;
        }

        /// <summary>
        /// 通过代码得到实体类
        /// </summary>
        /// <returns></returns>
        public tMobileBillCardnoListEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but keyed on the Code column.
            tMobileBillCardnoListEntity entity = new tMobileBillCardnoListEntity(this.GetDataTable(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldCode, code), 0, null));
            return entity;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tMobileBillCardnoListEntity"></param>
        /// <returns></returns>
        public string AddEntity(tMobileBillCardnoListEntity tMobileBillCardnoListEntity)
        {
            string newId = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced with the next value from
            // BaseClass.GetSequence for this table; any other value is kept.
            if (tMobileBillCardnoListEntity.SortCode == null || tMobileBillCardnoListEntity.SortCode == 0)
            {
                tMobileBillCardnoListEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // Identity and ReturnId are passed in because they decide how the key column is filled
            // below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tMobileBillCardnoListEntity.FieldId);
            // Non-identity keys: the entity's Id is written as given, so the caller must set it.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldId, tMobileBillCardnoListEntity.Id);
            }
            else if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                // oracle用序列开自增字段,sql使用自动增长(整型,标识增量加1)
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // For a table named abc this yields SEQ_ABC.NEXTVAL, so a sequence with that
                    // upper-cased name must exist; the new key is not read back, so this path
                    // returns an empty string.
                    sqlBuilder.SetFormula(tMobileBillCardnoListEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                {
                    // SQL Server form of the same sequence, for example NEXT VALUE FOR SEQ_ABC.
                    sqlBuilder.SetFormula(tMobileBillCardnoListEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // In this branch Oracle and SQL Server arrive only with ReturnId true, so the key
                // is fixed in advance to be returned; other databases write no key column here.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (!tMobileBillCardnoListEntity.Id.HasValue)
                    {
                        // 如果没有设置ID,内部先生成一个,因为Oracle要开自增ID的话,只有靠序列了
                        if (string.IsNullOrEmpty(newId))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            // Takes the next value from BaseSequenceManager for this table; this
                            // is the only Oracle or SQL Server path where newId becomes non-empty.
                            newId = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // The sequence text must be an integer, or int.Parse throws before
                        // anything is inserted.
                        tMobileBillCardnoListEntity.Id = int.Parse(newId);
                    }
                    // If the caller had already set Id, that value is written and newId stays
                    // empty.
                    sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldId, tMobileBillCardnoListEntity.Id);
                }
            }
            // Business columns are added after the key so insert and update share one column list.
            SetEntity(sqlBuilder, tMobileBillCardnoListEntity);

            // Create columns are set only here, never in UpdateEntity; without a UserInfo the user
            // columns are left out but the timestamp is still set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillCardnoListEntity.FieldCreateOn);

            // On insert the modified columns get the same user and time as the create columns.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillCardnoListEntity.FieldModifiedOn);

			// mysql后返回id
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SQLite || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // SQLite and MySQL with identity keys get the generated key back from EndInsert,
                // and its text becomes the result.
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Results: the EndInsert key on SQLite or MySQL, the sequence id on Oracle or SQL
            // Server when Id was unset and ReturnId true, otherwise an empty string.
            return newId;
        }
        #endregion

        #region update 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tMobileBillCardnoListEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(tMobileBillCardnoListEntity tMobileBillCardnoListEntity)
        {
            // Built without Identity or ReturnId, since an update never assigns the key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every SetEntity column is assigned from the entity, so a partial change needs a
            // fully loaded entity, for example one from GetEntity.
            SetEntity(sqlBuilder, tMobileBillCardnoListEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillCardnoListEntity.FieldModifiedOn);
            // Only the row with this Id is changed; the key itself is not in the assigned columns.
            sqlBuilder.SetWhere(tMobileBillCardnoListEntity.FieldId, tMobileBillCardnoListEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="tMobileBillCardnoListEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tMobileBillCardnoListEntity tMobileBillCardnoListEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is written by both; Id
            // and the audit columns are handled by the callers.
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldName, tMobileBillCardnoListEntity.Name);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldCode, tMobileBillCardnoListEntity.Code);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldMainID, tMobileBillCardnoListEntity.MainID);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldKind_no, tMobileBillCardnoListEntity.Kind_no);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldCardno, tMobileBillCardnoListEntity.Cardno);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldPrice, tMobileBillCardnoListEntity.Price);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldJsprice, tMobileBillCardnoListEntity.Jsprice);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldBdate, tMobileBillCardnoListEntity.Bdate);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldEdate, tMobileBillCardnoListEntity.Edate);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldEnabled, tMobileBillCardnoListEntity.Enabled);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldDeletionStateCode, tMobileBillCardnoListEntity.DeletionStateCode);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldSortCode, tMobileBillCardnoListEntity.SortCode);
            sqlBuilder.SetValue(tMobileBillCardnoListEntity.FieldDescription, tMobileBillCardnoListEntity.Description);
        }

        /// <summary>
        /// 直接删除数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Removes the row by key through the base Delete; no deletion-state value is written
            // here.
            return this.Delete(new KeyValuePair<string, object>(tMobileBillCardnoListEntity.FieldId, id));
        }
        #endregion

        #region 日志相关

        /// <summary>
        /// 获取更新的日志
        /// </summary>
        /// <param name="newEntity">新内容实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tMobileBillCardnoListEntity newEntity)
        {
            // newEntity.Id must have a value, because a null Id becomes an empty string that
            // GetEntity(string) cannot parse.
            tMobileBillCardnoListEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder recordLog = new StringBuilder();
            // Properties are compared only when both entities are of one type and Equals reports
            // them different; otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type, so Id and the audit fields are
                // passed to BuildUpdateLog too.
                foreach (PropertyInfo propertyInfo in typeof(tMobileBillCardnoListEntity).GetProperties())
                {
                    object oldValue = propertyInfo.GetValue(oldEntity, null);
                    object newValue = propertyInfo.GetValue(newEntity, null);
                    recordLog.Append(this.BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), oldValue, newValue));
                }
            }
            return recordLog.ToString();
        }

        /// <summary>
        /// 获取更新的内容的日志
        /// </summary>
        /// <param name="parameter">修改的实体的一个键值对的修改后的值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This new entity only supplies the display name through GetPropertyName; the old
            // value comes from GetProperty for the given id.
            tMobileBillCardnoListEntity oldEntity = new tMobileBillCardnoListEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新的内容的日志
        /// </summary>
        /// <param name="parameters">修改的实体的键值对的修改后的值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and reads every listed property from it.
            tMobileBillCardnoListEntity oldEntity = GetEntity(id);
            StringBuilder recordLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be an exact public property name, since Type.GetProperty returns
                // null for unknown names and the GetValue call then throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                recordLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return recordLog.ToString();
        }
        #endregion

    }
}
