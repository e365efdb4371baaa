/*
 * Persists login user accounts in one table, by default the entity's table name or a caller-given
 * name for split tables. Inserts and updates run through AddEntity and UpdateEntity, which share
 * SetEntity for eight account columns and add audit user and database-time columns. Key handling
 * on insert depends on the Identity and ReturnId flags and on the database type. The GetUpdateLog
 * overloads compare stored values with new ones and collect the texts from the base
 * BuildUpdateLog.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 登陆用户账号业务
    /// </summary>
    public class tLogonUserManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager()
        {
            // 表名
            base.CurrentTableName = tLogonUserEntity.TableName;
            // 单一主键
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        /// <param name="tableName">表名称，可用于分表</param>
        public tLogonUserManager(string tableName)
        {
            // 当前表名，可用于分表
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set the table name and primary key, so the helper is attached to
            // a configured manager.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager(BaseUserInfo userInfo)
            : this()
        {
            // With a null UserInfo, inserts and updates leave out the user id and name audit
            // columns but still set their timestamps.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Runs after this(dbHelper) and this(), so helper, table name and key are in place
            // before the user is attached.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // 当前表名，可用于分表
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// 登陆用户账号
        /// </summary>
        public tLogonUserManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        /// <returns>主键</returns>
        public string Add(tLogonUserEntity tLogonUserEntity)
        {
            // Runs with the Identity and ReturnId currently on the instance.
            return AddEntity(tLogonUserEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        /// <param name="identity">主键是否为标识</param>
        /// <param name="returnId">true返回主键Id，如果identity为false，此参数无效</param>
        /// <returns>主键</returns>
        public string Add(tLogonUserEntity tLogonUserEntity, bool identity, bool returnId)
        {
            // No constructor here assigns Identity, so it holds the base-class value until this
            // overload sets it; both flags then remain for later Add(entity) calls on this
            // manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tLogonUserEntity);
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        /// <returns></returns>
        public int Update(tLogonUserEntity tLogonUserEntity)
        {
            return UpdateEntity(tLogonUserEntity);
        }
        #endregion

        #region 获得实体
        /// <summary>
        /// 取得tLogonUserEntity实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tLogonUserEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw before any lookup.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 取得tLogonUserEntity实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tLogonUserEntity GetEntity(int id)
        {
            // Filters on Id = id alone and builds the entity from the returned table.
            return new tLogonUserEntity(GetDataTable(new KeyValuePair<string, object>(tLogonUserEntity.FieldId, id)));
        }


        /// <summary>
        /// 取得tLogonUserEntity实体
        /// </summary>
        /// <param name="code">唯一编号</param>
        /// <returns></returns>
        public tLogonUserEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of the key.
            return new tLogonUserEntity(GetDataTable(new KeyValuePair<string, object>(tLogonUserEntity.FieldCode, code)));
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        /// <returns>主键</returns>
        public string AddEntity(tLogonUserEntity tLogonUserEntity)
        {
            string returnValue = string.Empty;
            // A missing or zero SortCode takes the next value of the sequence named after the
            // current table; any nonzero value is kept.
            if (tLogonUserEntity.SortCode == null || tLogonUserEntity.SortCode == 0)
            {
                tLogonUserEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Identity and ReturnId go into the builder, which uses them when EndInsert runs.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tLogonUserEntity.FieldId);
            // A non-identity key is taken from the entity unchanged, so the caller must set Id
            // first.
            if (!Identity)
            {
                sqlBuilder.SetValue(tLogonUserEntity.FieldId, tLogonUserEntity.Id);
            }
            else
            {
                // On Oracle or SQL Server without a returned id, the database fills the key inside
                // the INSERT from SEQ_ plus the upper-cased table name. For example, a table
                // tLogonUser gives SEQ_TLOGONUSER.NEXTVAL on Oracle.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tLogonUserEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tLogonUserEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // When ReturnId is set on these two databases, the key is drawn ahead of time
                    // from BaseSequenceManager, unless the entity already has one, and is written
                    // as an ordinary value.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (tLogonUserEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                returnValue = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence text must parse as an int, or the insert is abandoned
                            // with an exception.
                            tLogonUserEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(tLogonUserEntity.FieldId, tLogonUserEntity.Id);
                    }
                }
            }
            // SetEntity leaves out the Id, so only the branches above decide whether and how the
            // key column is written.
            SetEntity(sqlBuilder, tLogonUserEntity);
            // The creating user is recorded only when a user is attached; CreateOn is stamped
            // either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLogonUserEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLogonUserEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Both timestamps use the database clock via SetDBNow.
            sqlBuilder.SetDBNow(tLogonUserEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLogonUserEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLogonUserEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tLogonUserEntity.FieldModifiedOn);

            // MySql and Access identity inserts set no Id column, so EndInsert's result supplies
            // the key; other unhandled identity cases return an empty string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Non-empty only when a key was pre-fetched or read back from EndInsert.
            return returnValue;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        /// <returns></returns>
        public int UpdateEntity(tLogonUserEntity tLogonUserEntity)
        {
            // No key flags are passed, because an update never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The same eight columns as on insert are overwritten with the entity's current
            // values; the creation audit columns stay as stored.
            SetEntity(sqlBuilder, tLogonUserEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tLogonUserEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tLogonUserEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tLogonUserEntity.FieldModifiedOn);
            // The WHERE clause matches the entity's Id alone, and EndUpdate's result is returned
            // unchanged.
            sqlBuilder.SetWhere(tLogonUserEntity.FieldId, tLogonUserEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体
        /// <summary>
        /// 设置tLogonUserEntity实体
        /// </summary>
        /// <param name="tLogonUserEntity">tLogonUserEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tLogonUserEntity tLogonUserEntity)
        {
            // These eight columns are the only business data written by insert and update;
            // Password is stored as the entity holds it.
            sqlBuilder.SetValue(tLogonUserEntity.FieldCode, tLogonUserEntity.Code);
            sqlBuilder.SetValue(tLogonUserEntity.FieldName, tLogonUserEntity.Name);
            sqlBuilder.SetValue(tLogonUserEntity.FieldUserName, tLogonUserEntity.UserName);
            sqlBuilder.SetValue(tLogonUserEntity.FieldPassword, tLogonUserEntity.Password);
            sqlBuilder.SetValue(tLogonUserEntity.FieldEnabled, tLogonUserEntity.Enabled);
            sqlBuilder.SetValue(tLogonUserEntity.FieldDeletionStateCode, tLogonUserEntity.DeletionStateCode);
            sqlBuilder.SetValue(tLogonUserEntity.FieldSortCode, tLogonUserEntity.SortCode);
            sqlBuilder.SetValue(tLogonUserEntity.FieldDescription, tLogonUserEntity.Description);
        } 
        #endregion

        #region 删除
        /// <summary>
        /// 从数据库删除
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Passes a one-condition Id filter to the base Delete.
            return Delete(new KeyValuePair<string, object>(tLogonUserEntity.FieldId, id));
        }
        #endregion

        #region 获取更改历史
        /// <summary>
        /// 取得tLogonUserEntity实体更改历史
        /// </summary>
        /// <param name="newEntity">更新的实体</param>
        /// <returns>更新的日志</returns>
        public string GetUpdateLog(tLogonUserEntity newEntity)
        {
            // The stored record is reloaded by the new entity's Id, which must refer to an
            // existing row.
            tLogonUserEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder ChangeHistory = new StringBuilder();
            // Without a type match and a difference reported by Equals, no property is compared
            // and the log is empty.
            if ((oldEntity.GetType() == newEntity.GetType()) && (!oldEntity.Equals(newEntity)))
            {
                // Each public property contributes one BuildUpdateLog text, built from its name,
                // its display name and the old and new values, in reflection order.
                PropertyInfo[] properties = typeof(tLogonUserEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    ChangeHistory.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return ChangeHistory.ToString();
        }

        /// <summary>
        /// 取得更改更改历史
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        /// <returns>更改的日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tLogonUserEntity newEntity = new tLogonUserEntity();
            // The old value is read through the base GetProperty for this id and key; the new
            // entity exists only for GetPropertyName.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得更改更改历史
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>更改的日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tLogonUserEntity oldEntity = GetEntity(id);
            StringBuilder ChangeHistory = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // An unknown or misspelled key makes GetProperty return null, and the GetValue
                // call then throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Entries are appended in the order of the parameters list.
                ChangeHistory.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return ChangeHistory.ToString();
        }
        #endregion
    }
}
