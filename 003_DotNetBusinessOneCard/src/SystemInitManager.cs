/*
 * Stores, updates, reads and deletes rows of the system initialization option table as
 * SystemInitEntity objects, using BaseManager for data access and SQLBuilder for the SQL. Add and
 * Update pass to AddEntity and UpdateEntity, which share SetEntity for the option columns and add
 * audit columns. AddEntity chooses how to fill the Id from the Identity and ReturnId flags on the
 * manager and from the database type of DbHelper. The GetUpdateLog overloads pair stored values
 * with new ones and join BuildUpdateLog results into one string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// SystemInitManager
    /// 系统初始化配置信息 表管理器。
    /// </summary>
    public class SystemInitManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 表管理构造
        /// </summary>
        public SystemInitManager()
        {
            // Identity is not assigned here, so AddEntity uses whatever the base class holds until
            // the three-argument Add sets it.
            CurrentTableName = SystemInitEntity.TableName;
            PrimaryKey = "Id";

        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="tableName">表名</param>
        public SystemInitManager(string tableName)
        {
            // Sets only the table name: PrimaryKey and Identity are not assigned here, and the
            // parameterless constructor is not run.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        public SystemInitManager(IDbHelper dbHelper):this()
        {
            // Runs after this(), so table name and key are set first; AddEntity branches on this
            // helper's CurrentDbType.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public SystemInitManager(BaseUserInfo userInfo):this()
        {
            // With UserInfo null, the user id and name columns are skipped on insert and update,
            // but the times are still stamped.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        public SystemInitManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">指定的表名</param>
        public SystemInitManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Last in the chain, so it replaces SystemInitEntity.TableName, and the sequence names
            // in AddEntity follow it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 表管理构造
        /// </summary>
        /// <param name="dbHelper">指定的数据库</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">配置信息表</param>
        public SystemInitManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公开的方法
        /// <summary>
        /// 加入一个实体
        /// </summary>
        public string Add(SystemInitEntity systemInitEntity)
        {
            return AddEntity(systemInitEntity);
        }
        /// <summary>
        /// 加入一个实体
        /// </summary>
        /// <param name="systemInitEntity">实体</param>
        /// <param name="identity">是否自动新id</param>
        /// <param name="returnId">是否返回Id</param>
        public string Add(SystemInitEntity systemInitEntity, bool identity, bool returnId)
        {
            // Both flags remain on the instance and steer every later AddEntity call made on it.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(systemInitEntity);
        }


        /// <summary>
        /// 更新一个实体
        /// </summary>
        public int Update(SystemInitEntity systemInitEntity)
        {
            return UpdateEntity(systemInitEntity);
        }

        /// <summary>
        /// 获得一个实体By Id
        /// </summary>
        /// <param name="id">Id</param>
        public SystemInitEntity GetEntity(string id)
        {
            // int.Parse throws FormatException on text such as "x1" before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获得一个实体By Id
        /// </summary>
        public SystemInitEntity GetEntity(int id)
        {
            SystemInitEntity systemInitEntity = new SystemInitEntity(GetDataTable(new KeyValuePair<string, object>(SystemInitEntity.FieldId, id)));
            return systemInitEntity;
        }

        /// <summary>
        /// 获得一个实体By Code
        /// </summary>
        public SystemInitEntity GetEntityByCode(string code)
        {
            // Same as the Id lookup, but the filter is on the Code column.
            SystemInitEntity systemInitEntity = new SystemInitEntity(GetDataTable(new KeyValuePair<string, object>(SystemInitEntity.FieldCode, code)));
            return systemInitEntity;
        }

        /// <summary>
        /// 把一个实体加入数据源
        /// </summary>
        /// <param name="systemInitEntity">一个实体</param>
        public string AddEntity(SystemInitEntity systemInitEntity)
        {
            // Returned unchanged unless an Oracle/SQL Server sequence value is fetched or
            // MySQL/Access returns the new key, so a caller-supplied Id yields an empty string.
            string iReturnValue = string.Empty;
            // A null or 0 SortCode is replaced from BaseClass.GetSequence for this table before
            // SetEntity writes it.
            if ((systemInitEntity.SortCode == null) || (systemInitEntity.SortCode == 0))
            {
                systemInitEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, SystemInitEntity.FieldId);
            // Identity off: the caller's Id is written as is.
            if (!Identity)
            {
                sqlBuilder.SetValue(SystemInitEntity.FieldId, systemInitEntity.Id);
            }
            else
            {
                // Generated Id that is not read back: Oracle and SQL Server fill Id from the
                // table's sequence inside the INSERT, e.g. table opt gives SEQ_OPT.NEXTVAL or NEXT
                // VALUE FOR SEQ_OPT.
                if (((!ReturnId) && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer))))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(SystemInitEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(SystemInitEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or SQL Server, the next sequence value is fetched
                    // first, parsed to int and stored on the entity, unless the caller already set
                    // an Id.
                    if ((Identity && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer))))
                    {
                        if (systemInitEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(iReturnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                iReturnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            systemInitEntity.Id = int.Parse(iReturnValue);
                        }

                        sqlBuilder.SetValue(SystemInitEntity.FieldId, systemInitEntity.Id);
                    }
                }

            }
            SetEntity(sqlBuilder, systemInitEntity);
            // The user columns need UserInfo, while both time columns are stamped regardless.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInitEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInitEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInitEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInitEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInitEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInitEntity.FieldModifiedOn);
            // With Identity set, MySQL and Access get no Id column, so the key the database makes
            // is read back from EndInsert and returned as text.
            if ((Identity) && ((DbHelper.CurrentDbType == CurrentDbType.MySql) || (DbHelper.CurrentDbType == CurrentDbType.Access)))
            {
                object objReturnVal = sqlBuilder.EndInsert();
                iReturnValue = objReturnVal.ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return iReturnValue;
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="systemInitEntity">一个实体</param>
        public int UpdateEntity(SystemInitEntity systemInitEntity)
        {
            // The update leaves the Id and create columns untouched and selects the row by the
            // entity's Id.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, systemInitEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(SystemInitEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(SystemInitEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(SystemInitEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(SystemInitEntity.FieldId, systemInitEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared column list for insert and update; an option property missing here is saved by
        /// neither, and every listed column is overwritten on update.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, SystemInitEntity systemInitEntity)
        {
            sqlBuilder.SetValue(SystemInitEntity.FieldCode, systemInitEntity.Code);
            sqlBuilder.SetValue(SystemInitEntity.FieldOptionName, systemInitEntity.OptionName);
            sqlBuilder.SetValue(SystemInitEntity.FieldOptionValue, systemInitEntity.OptionValue);
            sqlBuilder.SetValue(SystemInitEntity.FieldOptionType, systemInitEntity.OptionType);
            sqlBuilder.SetValue(SystemInitEntity.FieldUseItem, systemInitEntity.UseItem);
            sqlBuilder.SetValue(SystemInitEntity.FieldSortCode, systemInitEntity.SortCode);
            sqlBuilder.SetValue(SystemInitEntity.FieldDeletionStateCode, systemInitEntity.DeletionStateCode);
            sqlBuilder.SetValue(SystemInitEntity.FieldEnabled, systemInitEntity.Enabled);
            sqlBuilder.SetValue(SystemInitEntity.FieldDescription, systemInitEntity.Description);
            
        }

        /// <summary>
        /// 按Id删除一个实体
        /// </summary>
        public int Delete(int id)
        {
            // Passes an Id = id condition to BaseManager's Delete and returns its result.
            return Delete(new KeyValuePair<string, object>(SystemInitEntity.FieldId, id));
        }

        /// <summary>
        /// 修改的日志内容
        /// </summary>
        public string GetUpdateLog(SystemInitEntity newEntity)
        {
            // newEntity.Id must turn into text that int.Parse accepts, since GetEntity(string)
            // parses it.
            SystemInitEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Each public property adds one BuildUpdateLog entry, but only when the runtime
                // types match and Equals reports a difference; otherwise the result is empty.
                if (!oldEntity.Equals(newEntity))
                {
                    foreach (PropertyInfo propertyInfo in typeof(SystemInitEntity).GetProperties())
                    {
                        object sourceValue = propertyInfo.GetValue(oldEntity, null);
                        object targetValue = propertyInfo.GetValue(newEntity, null);
                        builder.Append(BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), sourceValue, targetValue));
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">实体的Id</param>
        /// <param name="parameter">字段编码和更新内容</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Used only for the field's display name; the old value comes from the stored row
            // through GetProperty.
            SystemInitEntity newEntity = new SystemInitEntity();
            object sourceValue = GetProperty(id, parameter.Key);
            object targetValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), sourceValue, targetValue);
        }

        /// <summary>
        /// 拼接修改日志
        /// </summary>
        /// <param name="id">实体的Id</param>
        /// <param name="parameters">字段编码和更新内容集合</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Despite its name, this holds the stored row, so sourceValue is the value before the
            // change.
            SystemInitEntity newEntity = GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // An unknown key makes Type.GetProperty return null, and GetValue then throws
                // NullReferenceException.
                object sourceValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
                object targetValue = parameter.Value;
                builder.Append(BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), sourceValue, targetValue));

            }
            // Entries follow the order of the list, and an empty list gives an empty string.
            return builder.ToString();
        }
        #endregion
    }
}
