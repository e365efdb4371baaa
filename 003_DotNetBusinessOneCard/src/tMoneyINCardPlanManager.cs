/*
 * Maps tMoneyINCardPlanEntity objects to rows of its table through the BaseManager helpers.
 * Constructors set the table, key column, database helper and user, and Add or Update pass to
 * AddEntity and UpdateEntity. Both use SetEntity for the business columns and then set audit
 * columns from the current user and the database clock. How AddEntity fills the Id and which key
 * text it returns depends on the instance's Identity and ReturnId flags and on the database type.
 * The GetUpdateLog overloads compare stored values with new ones and join the BuildUpdateLog text
 * for each pair.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMoneyINCardPlanManager
    /// </summary>
    public class tMoneyINCardPlanManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tMoneyINCardPlanManager()
        {
            // Table and key column defaults for the chaining constructors; Identity is not set
            // here, so it keeps the base-class value until Add(entity, identity, returnId) changes
            // it.
            CurrentTableName = tMoneyINCardPlanEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=""tableName"">表名</param>
        public tMoneyINCardPlanManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so only the table name is assigned
            // here.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public tMoneyINCardPlanManager(IDbHelper dbHelper) : this()
        {
            // Runs after this(), so the table and key defaults are already in place.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tMoneyINCardPlanManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dbHelper">数据库</param>
        public tMoneyINCardPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name=""tableName"">表名</param>
        public tMoneyINCardPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors, so it overrides the entity's table name.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">选项信息</param>
        public tMoneyINCardPlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tMoneyINCardPlanEntity">实体</param>
        /// <returns>增加数据主键</returns>
        public string Add(tMoneyINCardPlanEntity tMoneyINCardPlanEntity)
        {
            return AddEntity(tMoneyINCardPlanEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tMoneyINCardPlanEntity">实体</param>
        /// <param name="identity">是否自动主键</param>
        /// <param name="returnId">是否有返回主键</param>
        /// <returns>增加数据主键</returns>
        public string Add(tMoneyINCardPlanEntity tMoneyINCardPlanEntity, bool identity, bool returnId)
        {
            // Both flags remain set on the manager for later Add and AddEntity calls.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tMoneyINCardPlanEntity);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tMoneyINCardPlanEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tMoneyINCardPlanEntity tMoneyINCardPlanEntity)
        {
            return UpdateEntity(tMoneyINCardPlanEntity);
        }

        /// <summary>
        /// 取得tMoneyINCardPlan实体
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>实体</returns>
        public tMoneyINCardPlanEntity GetEntity(string id)
        {
            // Parses the text id first; null or non-numeric text throws before the database is
            // queried.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 取得tMoneyINCardPlan实体
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>实体</returns>
        public tMoneyINCardPlanEntity GetEntity(int id)
        {
            // Queries rows whose Id column equals the value and wraps the DataTable in an entity;
            // GetUpdateLog and the string overload depend on it.
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = new tMoneyINCardPlanEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldId, id)));
            return tMoneyINCardPlanEntity;
        }

        /// <summary>
        /// 按编号取得tMoneyINCardPlan实体
        /// </summary>
        /// <param name=""code"">编号</param>
        /// <returns>实体</returns>
        public tMoneyINCardPlanEntity GetEntityByCode(string code)
        {
            // Same as GetEntity but filtered on the Code column.
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = new tMoneyINCardPlanEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldCode, code)));
            return tMoneyINCardPlanEntity;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tMoneyINCardPlanEntity">实体类</param>
        /// <returns>返回主键值</returns>
        public string AddEntity(tMoneyINCardPlanEntity tMoneyINCardPlanEntity)
        {
            // The returned key; it is filled only by the Oracle/Kdbndp sequence fetch below or by
            // an identity insert on SQL Server or MySQL.
            string result = string.Empty;
            // SortCode null or 0 counts as unset and takes the next table sequence value; any
            // other value, say 3, is kept.
            if (!(tMoneyINCardPlanEntity.SortCode != null && tMoneyINCardPlanEntity.SortCode != 0))
            {
                tMoneyINCardPlanEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tMoneyINCardPlanEntity.FieldId);
            if (!Identity)
            {
                // Identity off: the caller owns the key and the entity's Id goes into the insert
                // unchanged.
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldId, tMoneyINCardPlanEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
            {
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Oracle without a returned key lets the database draw the Id from SEQ_ plus
                    // the upper-cased table name; a table abc gives SEQ_ABC.NEXTVAL.
                    sqlBuilder.SetFormula(tMoneyINCardPlanEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.Kdbndp)
                {
                    // Kdbndp draws from the same sequence name with NEXT VALUE FOR.
                    sqlBuilder.SetFormula(tMoneyINCardPlanEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
            {
                // Only a missing Id is filled from BaseSequenceManager, and that value is both
                // written and returned; a preset Id is written and result stays empty.
                if (tMoneyINCardPlanEntity.Id == null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                        result = baseSequenceManager.GetSequence(CurrentTableName);
                    }
                    // int.Parse throws if the sequence text is not an integer, which stops the
                    // insert.
                    tMoneyINCardPlanEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldId, tMoneyINCardPlanEntity.Id);
            }
            SetEntity(sqlBuilder, tMoneyINCardPlanEntity);
            if (UserInfo != null)
            {
                // Creator fields need a known user; CreateOn is stamped from the database clock
                // either way.
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyINCardPlanEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                // A new row gets the same user in the modifier fields as in the creator fields,
                // and ModifiedOn also takes the database time.
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyINCardPlanEntity.FieldModifiedOn);
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // With Identity on SQL Server or MySQL the generated key comes back from EndInsert
                // and is returned as text.
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // On the other paths EndInsert's value is not used.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tMoneyINCardPlanEntity">实体类</param>
        /// <returns>所影响的行数</returns>
        public int UpdateEntity(tMoneyINCardPlanEntity tMoneyINCardPlanEntity)
        {
            // Built without identity flags because an update never assigns the key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Creator columns are not in SetEntity, so an update leaves them as stored and only
            // refreshes the modifier columns.
            SetEntity(sqlBuilder, tMoneyINCardPlanEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyINCardPlanEntity.FieldModifiedOn);
            // Rows are matched on the entity's Id; an Id that matches nothing updates nothing.
            sqlBuilder.SetWhere(tMoneyINCardPlanEntity.FieldId, tMoneyINCardPlanEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL构建器</param>
        /// <param name="tMoneyINCardPlanEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tMoneyINCardPlanEntity tMoneyINCardPlanEntity)
        {
            // The single column list used by both insert and update; a new entity field must be
            // added here to be stored.
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldCode, tMoneyINCardPlanEntity.Code);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldName, tMoneyINCardPlanEntity.Name);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldMoney1, tMoneyINCardPlanEntity.Money1);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldMoney2, tMoneyINCardPlanEntity.Money2);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldEnabled, tMoneyINCardPlanEntity.Enabled);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldDeletionStateCode, tMoneyINCardPlanEntity.DeletionStateCode);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldSortCode, tMoneyINCardPlanEntity.SortCode);
            sqlBuilder.SetValue(tMoneyINCardPlanEntity.FieldDescription, tMoneyINCardPlanEntity.Description);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Deletes by the Id column through the base Delete with a column/value pair.
            return Delete(new KeyValuePair<string, object>(tMoneyINCardPlanEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更新日志信息
        /// </summary>
        /// <param name="newEntity">实体对象</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tMoneyINCardPlanEntity newEntity)
        {
            // The stored row is loaded through the string overload; a null Id becomes an empty
            // string and int.Parse throws.
            tMoneyINCardPlanEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Different runtime types, or a pair that Equals calls equal, give an empty log.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity type is fed to BuildUpdateLog with its
                    // old and new value, appended in the order GetProperties returns.
                    System.Reflection.PropertyInfo[] myPropertyInfo = typeof(tMoneyINCardPlanEntity).GetProperties();
                    for (int j = 0; j < myPropertyInfo.Length; j++)
                    {
                        object oldValue = myPropertyInfo[j].GetValue(oldEntity, null);
                        object newValue = myPropertyInfo[j].GetValue(newEntity, null);
                        strUpdateLog.Append(BuildUpdateLog(myPropertyInfo[j].Name, newEntity.GetPropertyName(myPropertyInfo[j].Name), oldValue, newValue));
                    }
                }
            }
            return strUpdateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志信息
        /// </summary>
        /// <param name=""id"">更新主键</param>
        /// <param name="parameter">键/值对</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = new tMoneyINCardPlanEntity();
            // GetProperty reads the stored value for this id and key, so no full entity is loaded;
            // the blank entity serves only GetPropertyName.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tMoneyINCardPlanEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志信息
        /// </summary>
        /// <param name=""id"">更新主键</param>
        /// <param name="parameters">键/值对列表</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load serves every key in the list.
            tMoneyINCardPlanEntity tMoneyINCardPlanEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            foreach (var keyValuePair in parameters)
            {
                // Each key must be an exact property name of the entity; an unknown key makes
                // GetProperty return null and the GetValue call throw.
                object oldValue = tMoneyINCardPlanEntity.GetType().GetProperty(keyValuePair.Key).GetValue(tMoneyINCardPlanEntity, null);
                object newValue = keyValuePair.Value;
                // Entries go in list order, so a repeated key yields repeated log text.
                strUpdateLog.Append(BuildUpdateLog(keyValuePair.Key, tMoneyINCardPlanEntity.GetPropertyName(keyValuePair.Key), oldValue, newValue));
            }
            return strUpdateLog.ToString();
        }
    }
}
