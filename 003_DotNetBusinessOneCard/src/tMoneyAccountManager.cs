/*
 * Maps tMoneyAccountEntity objects to rows of its table through the BaseManager helpers.
 * Constructors choose the table, key column, database helper and user. Add and Update pass to
 * AddEntity and UpdateEntity, which both use SetEntity for the business columns and then stamp the
 * audit columns with the current user and the database clock. The Identity and ReturnId flags on
 * the instance, together with the database type, decide how AddEntity fills the Id and what key
 * string it hands back. The GetUpdateLog overloads read the stored values and pass each old/new
 * pair to BuildUpdateLog to build one change text.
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
    /// tMoneyAccountManager
    /// </summary>
    public class tMoneyAccountManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tMoneyAccountManager()
        {
            // Defaults shared by every constructor that chains to this one: the entity's table,
            // the Id key column and whether that key is generated by the database.
            CurrentTableName = tMoneyAccountEntity.TableName;
            PrimaryKey = "Id";
            Identity = tMoneyAccountEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=""tableName"">表名</param>
        public tMoneyAccountManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so the table comes only from the
            // argument and the key settings are assigned here by hand.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tMoneyAccountEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public tMoneyAccountManager(IDbHelper dbHelper) : this()
        {
            // Runs after this() has set the table and key defaults, so only the database helper is
            // added.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tMoneyAccountManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dbHelper">数据库</param>
        public tMoneyAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name=""tableName"">表名</param>
        public tMoneyAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have run, so it replaces the entity's
            // default table name.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">选项信息</param>
        public tMoneyAccountManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tMoneyAccountEntity">实体</param>
        /// <returns>增加数据主键</returns>
        public string Add(tMoneyAccountEntity tMoneyAccountEntity)
        {
            return AddEntity(tMoneyAccountEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tMoneyAccountEntity">实体</param>
        /// <param name="identity">是否自动主键</param>
        /// <param name="returnId">是否有返回主键</param>
        /// <returns>增加数据主键</returns>
        public string Add(tMoneyAccountEntity tMoneyAccountEntity, bool identity, bool returnId)
        {
            // These flags stay set on the instance, so later Add calls without them keep using the
            // values given here.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tMoneyAccountEntity);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tMoneyAccountEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tMoneyAccountEntity tMoneyAccountEntity)
        {
            return UpdateEntity(tMoneyAccountEntity);
        }

        /// <summary>
        /// 取得tMoneyAccount实体
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>实体</returns>
        public tMoneyAccountEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, for example "12a", before any query
            // runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 取得tMoneyAccount实体
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>实体</returns>
        public tMoneyAccountEntity GetEntity(int id)
        {
            // Filters the table on the Id column and builds the entity from the returned
            // DataTable; GetUpdateLog relies on this to read the stored row.
            tMoneyAccountEntity tMoneyAccountEntity = new tMoneyAccountEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldId, id)));
            return tMoneyAccountEntity;
        }

        /// <summary>
        /// 按编号取得tMoneyAccount实体
        /// </summary>
        /// <param name=""code"">编号</param>
        /// <returns>实体</returns>
        public tMoneyAccountEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, filtered on the Code column instead of Id.
            tMoneyAccountEntity tMoneyAccountEntity = new tMoneyAccountEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldCode, code)));
            return tMoneyAccountEntity;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tMoneyAccountEntity">实体类</param>
        /// <returns>返回主键值</returns>
        public string AddEntity(tMoneyAccountEntity tMoneyAccountEntity)
        {
            // Stays empty unless a key is obtained below, so callers get an empty string when
            // Identity is off or when an Id is already set on Oracle or Kdbndp.
            string result = string.Empty;
            // A null or zero SortCode counts as unset and is replaced from the table's sequence;
            // for example 0 becomes the next sequence value while 5 is kept.
            if (!(tMoneyAccountEntity.SortCode != null && tMoneyAccountEntity.SortCode != 0))
            {
                tMoneyAccountEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tMoneyAccountEntity.FieldId);
            if (!Identity)
            {
                // With Identity off the caller supplies the key, so the entity's Id is written as
                // it stands.
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldId, tMoneyAccountEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
            {
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Oracle with no key to return lets the database draw the Id from a sequence
                    // named after the table; a table abc gives SEQ_ABC.NEXTVAL.
                    sqlBuilder.SetFormula(tMoneyAccountEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.Kdbndp)
                {
                    // Kdbndp uses the NEXT VALUE FOR form of the same sequence name.
                    sqlBuilder.SetFormula(tMoneyAccountEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
            {
                // When the key must be returned it is fetched first, so it can be both written and
                // handed back; an Id already on the entity is kept and result stays empty.
                if (tMoneyAccountEntity.Id == null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                        result = baseSequenceManager.GetSequence(CurrentTableName);
                    }
                    // The sequence text must parse as an int, otherwise int.Parse throws and
                    // nothing is inserted.
                    tMoneyAccountEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldId, tMoneyAccountEntity.Id);
            }
            SetEntity(sqlBuilder, tMoneyAccountEntity);
            if (UserInfo != null)
            {
                // Creator columns are filled only when a user is known; the creation time is set
                // from the database clock either way.
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyAccountEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                // On insert the modifier columns repeat the creator's user and also take the
                // database time, so a new row shows the same author in both sets.
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyAccountEntity.FieldModifiedOn);
            // On SQL Server and MySQL with Identity on, the key comes from the insert itself, so
            // EndInsert's result becomes the returned string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Here EndInsert's result is ignored; result keeps the sequence value fetched
                // above or stays empty.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tMoneyAccountEntity">实体类</param>
        /// <returns>所影响的行数</returns>
        public int UpdateEntity(tMoneyAccountEntity tMoneyAccountEntity)
        {
            // Built without identity flags because an update never assigns the key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Writes the same business columns as the insert; creator columns and CreateOn are not
            // listed, so they keep their stored values.
            SetEntity(sqlBuilder, tMoneyAccountEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tMoneyAccountEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyAccountEntity.FieldModifiedOn);
            // The row is matched on the entity's Id, so the entity must carry the stored key; an
            // Id that matches no row updates nothing.
            sqlBuilder.SetWhere(tMoneyAccountEntity.FieldId, tMoneyAccountEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL构建器</param>
        /// <param name="tMoneyAccountEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tMoneyAccountEntity tMoneyAccountEntity)
        {
            // Used by both insert and update; a column added to the entity must be listed here to
            // be saved by either.
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldCode, tMoneyAccountEntity.Code);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldName, tMoneyAccountEntity.Name);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldWxAcount, tMoneyAccountEntity.WxAcount);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldZfbAcount, tMoneyAccountEntity.ZfbAcount);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldZfbAppAuthToken, tMoneyAccountEntity.ZfbAppAuthToken);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldEnabled, tMoneyAccountEntity.Enabled);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldDeletionStateCode, tMoneyAccountEntity.DeletionStateCode);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldSortCode, tMoneyAccountEntity.SortCode);
            sqlBuilder.SetValue(tMoneyAccountEntity.FieldDescription, tMoneyAccountEntity.Description);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name=""id"">Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Passes the Id as a column/value pair to the base Delete.
            return Delete(new KeyValuePair<string, object>(tMoneyAccountEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更新日志信息
        /// </summary>
        /// <param name="newEntity">实体对象</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tMoneyAccountEntity newEntity)
        {
            // Reads the stored row by the new entity's Id; a null Id becomes an empty string,
            // which int.Parse rejects.
            tMoneyAccountEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Only entities of exactly the same runtime type are compared; if Equals reports the
            // pair equal, the log stays empty.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Each public property of the entity type is passed with its old and new value
                    // to BuildUpdateLog, and the text is appended in the order GetProperties
                    // returns them.
                    System.Reflection.PropertyInfo[] myPropertyInfo = typeof(tMoneyAccountEntity).GetProperties();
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
            tMoneyAccountEntity tMoneyAccountEntity = new tMoneyAccountEntity();
            // The old value is read through GetProperty by id and key, so no full row is loaded;
            // the blank entity only supplies GetPropertyName for the key.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tMoneyAccountEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志信息
        /// </summary>
        /// <param name=""id"">更新主键</param>
        /// <param name="parameters">键/值对列表</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once and reads every old value from it, rather than querying per key.
            tMoneyAccountEntity tMoneyAccountEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            foreach (var keyValuePair in parameters)
            {
                // The key must match a property name of the entity exactly; otherwise GetProperty
                // returns null and the GetValue call throws.
                object oldValue = tMoneyAccountEntity.GetType().GetProperty(keyValuePair.Key).GetValue(tMoneyAccountEntity, null);
                object newValue = keyValuePair.Value;
                // Entries are appended in list order, so a key given twice is logged twice.
                strUpdateLog.Append(BuildUpdateLog(keyValuePair.Key, tMoneyAccountEntity.GetPropertyName(keyValuePair.Key), oldValue, newValue));
            }
            return strUpdateLog.ToString();
        }
    }
}
