/*
 * Reads and writes the rows of one table for the plan entity by building SQL through SQLBuilder,
 * using the column names the entity exposes. The constructors choose the table, primary key,
 * database helper and current user, and these stay on the instance for every later call. AddEntity
 * picks how the key is produced from the Identity and ReturnId flags and the database type, then
 * fills the shared columns through SetEntity plus creator and modifier stamps. UpdateEntity reuses
 * SetEntity and matches the row by Id. The GetUpdateLog overloads load the stored values and pass
 * old/new pairs to BuildUpdateLog to build change text.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Text;
    using System.Data;
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// 案例方案说明 业务处理类:对数据层的扩展
    /// </summary>
    public class tZLYouHuiPlanManager : BaseManager, IBaseManager
    {
        public tZLYouHuiPlanManager()
        {
            // Binds the manager to the entity's own table with "Id" as the key column; the other
            // constructors chain here, except the one taking only a table name.
            this.CurrentTableName = tZLYouHuiPlanEntity.TableName;
            this.PrimaryKey = "Id";
        }

        public tZLYouHuiPlanManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it assigns the table
            // name only.
            this.CurrentTableName = tableName;
        }

        public tZLYouHuiPlanManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public tZLYouHuiPlanManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
		}
		
        public tZLYouHuiPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public tZLYouHuiPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the one the
            // parameterless constructor set.
            this.CurrentTableName = tableName;
        }

        public tZLYouHuiPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the caller's option table on the instance alongside the helper and user set by
            // the chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tZLYouHuiPlanEntity">案例方案说明</param>
        public string Add(tZLYouHuiPlanEntity tZLYouHuiPlanEntity)
        {
            return AddEntity(tZLYouHuiPlanEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tZLYouHuiPlanEntity">案例方案说明</param>
        /// <param name="identity">自增长</param>
        /// <param name="returnId">主键作为结果集返回</param>
        public string Add(tZLYouHuiPlanEntity tZLYouHuiPlanEntity, bool identity, bool returnId)
        {
            // Both flags remain set on the manager, so later Add or AddEntity calls on this
            // instance use them too.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tZLYouHuiPlanEntity);
        }

        /// <summary>
        /// 更新数据记录
        /// </summary>
        /// <param name="tZLYouHuiPlanEntity">案例方案说明</param>
        public int Update(tZLYouHuiPlanEntity tZLYouHuiPlanEntity)
        {
            return UpdateEntity(tZLYouHuiPlanEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">编号</param>
        public tZLYouHuiPlanEntity GetEntity(string id)
        {
            // int.Parse throws on text that is not an integer, e.g. "12" becomes 12 but "" or
            // "abc" raises FormatException.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">编号</param>
        public tZLYouHuiPlanEntity GetEntity(int id)
        {
            // Selects rows whose Id column equals the value and builds the entity from the
            // returned DataTable.
            tZLYouHuiPlanEntity tZLYouHuiPlanEntity = new tZLYouHuiPlanEntity(GetDataTable(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldId, id)));
            return tZLYouHuiPlanEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编码</param>
        public tZLYouHuiPlanEntity GetEntityByCode(string code)
        {
            tZLYouHuiPlanEntity tZLYouHuiPlanEntity = new tZLYouHuiPlanEntity(GetDataTable(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldCode, code)));
            return tZLYouHuiPlanEntity;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tZLYouHuiPlanEntity">案例方案说明</param>
        /// <returns>主键,用于Oracle这样的没有自增长单元的数据库</returns>
        public string AddEntity(tZLYouHuiPlanEntity tZLYouHuiPlanEntity)
        {
            string result = string.Empty;
			
			// A missing or zero SortCode is replaced by the next value from BaseClass.GetSequence
			// for this table, so new rows always get a sort order.
			if (tZLYouHuiPlanEntity.SortCode == null || tZLYouHuiPlanEntity.SortCode == 0)
            {
                tZLYouHuiPlanEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder receives the same Identity and ReturnId flags, which decide how
            // EndInsert treats the key.
            SQLBuilder SqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            SqlBuilder.BeginInsert(this.CurrentTableName, tZLYouHuiPlanEntity.FieldId);
            // 防止主键值为0
            if (!Identity)
            {
                // Without Identity the caller must supply Id, and it is written as given.
                SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldId, tZLYouHuiPlanEntity.Id);
            }
            else
            {
                // 如果不是返回主键的方式，而且数据库类型为Oracle、SqlServer，则自行计算主键值
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        SqlBuilder.SetFormula(tZLYouHuiPlanEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        SqlBuilder.SetFormula(tZLYouHuiPlanEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is on or the database is neither Oracle nor SQL
                    // Server; only Oracle and SQL Server act here, other types leave the key to
                    // the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (!tZLYouHuiPlanEntity.Id.HasValue)
                        {
                            // 使用公共的获取主键的方法，最直接的是SqlBuilder.Execute()返回主键。
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // The sequence string is kept in result, so this path returns the
                                // new key to the caller.
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // int.Parse throws if the sequence value is not an integer.
                            tZLYouHuiPlanEntity.Id = int.Parse(result);

                        }
                        SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldId, tZLYouHuiPlanEntity.Id);
                    }
                }
            }
			
            // Writes the seven shared columns first; the creator and modifier stamps follow only
            // when a user is known.
            SetEntity(SqlBuilder, tZLYouHuiPlanEntity);
            if (UserInfo != null)
            {
                SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldCreateUserId, UserInfo.Id);
                SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldCreateBy, UserInfo.RealName);
            }
            // SetDBNow stamps the column with the database's time.
            SqlBuilder.SetDBNow(tZLYouHuiPlanEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldModifiedUserId, UserInfo.Id);
                SqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            SqlBuilder.SetDBNow(tZLYouHuiPlanEntity.FieldModifiedOn);
            // For MySql or Access with Identity, the value EndInsert returns is turned into the
            // key string; other paths return result as set above, or empty.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = SqlBuilder.EndInsert().ToString();
            }
            else
            {
                SqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新数据记录
        /// </summary>
        /// <param name="tZLYouHuiPlanEntity">案例方案说明</param>
        public int UpdateEntity(tZLYouHuiPlanEntity tZLYouHuiPlanEntity)
        {
            // The update builder is built without the Identity and ReturnId flags, since no key is
            // generated.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Create columns are not in SetEntity, so an update leaves the creator and creation
            // time as stored.
            SetEntity(sqlBuilder, tZLYouHuiPlanEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tZLYouHuiPlanEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is changed; the method returns what
            // EndUpdate reports.
            sqlBuilder.SetWhere(tZLYouHuiPlanEntity.FieldId, tZLYouHuiPlanEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update, so a column added here is written by both.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tZLYouHuiPlanEntity tZLYouHuiPlanEntity)
        {
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldCode, tZLYouHuiPlanEntity.Code);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldName, tZLYouHuiPlanEntity.Name);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldType, tZLYouHuiPlanEntity.Type);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldEnabled, tZLYouHuiPlanEntity.Enabled);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldDeletionStateCode, tZLYouHuiPlanEntity.DeletionStateCode);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldSortCode, tZLYouHuiPlanEntity.SortCode);
            sqlBuilder.SetValue(tZLYouHuiPlanEntity.FieldDescription, tZLYouHuiPlanEntity.Description);
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="id">编号</param>
        public int Delete(int id)
        {
            // Delegates to the base Delete with an Id equality condition.
            return Delete(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldId, id));
        }

        /// <summary>
        /// 文件修改记录
        /// </summary>
        /// <param name="newEntity">参数文件</param>
        public string GetUpdateLog(tZLYouHuiPlanEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id; a null Id gives an empty string,
            // which int.Parse in GetEntity rejects.
            tZLYouHuiPlanEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Properties are compared only when the types match and Equals reports the two
            // entities differ; otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of the entity is compared, with GetPropertyName supplying
                // the display name passed to BuildUpdateLog.
                PropertyInfo[] propertys = typeof(tZLYouHuiPlanEntity).GetProperties();
                for (int i = 0; i < propertys.Length; i++)
                {
                    object oldValue = propertys[i].GetValue(oldEntity, null);
                    object newValue = propertys[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(propertys[i].Name, newEntity.GetPropertyName(propertys[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 文件修改记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameter">修改字段</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tZLYouHuiPlanEntity newEntity = new tZLYouHuiPlanEntity();
            // Reads the stored value for the single column; the blank entity is used only to look
            // up the display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 文件修改记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">修改字段</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tZLYouHuiPlanEntity newEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must match a property name of the entity, because Type.GetProperty
                // returns null for an unknown name and the GetValue call then throws.
                object oldValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
