/*
 * Reads and writes consumption bill rows, by default in the tRoomUseInPayBill table, through the
 * inherited BaseManager helpers. Add and Update pass straight to AddEntity and UpdateEntity. Both
 * of those call SetEntity, so an INSERT and an UPDATE write the same business columns; each then
 * adds audit columns from UserInfo and SetDBNow. The GetUpdateLog overloads read the stored row
 * before comparing it with new values, so they must run before the change is saved. The table
 * name, identity flag, DbHelper and UserInfo are instance state set by the constructors and read
 * by the query methods.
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
    /// 消费账单(tRoomUseInPayBill)
    /// </summary>
    public class tRoomUseInPayBillManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUseInPayBillManager()
        {
            // The defaults come from the entity class: its table name and its keyIsIdentity flag.
            // PrimaryKey "Id" is what the base class sees, while the methods here address the key
            // through tRoomUseInPayBillEntity.FieldId.
            CurrentTableName = tRoomUseInPayBillEntity.TableName;
            PrimaryKey = "Id";
            Identity = tRoomUseInPayBillEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tRoomUseInPayBillManager(string tableName)
        {
            // Same defaults as the parameterless constructor except the table name, so this
            // entity's column layout can be pointed at another table; DbHelper and UserInfo are
            // not set here.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tRoomUseInPayBillEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public tRoomUseInPayBillManager(IDbHelper dbHelper)
            : this()
        {
            // Chaining to this() sets the default table, key and identity flag first, and only
            // then stores the database helper.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tRoomUseInPayBillManager(BaseUserInfo userInfo)
            : this()
        {
            // UserInfo feeds the create and modify user columns in AddEntity and UpdateEntity;
            // while it is null those columns are left out of the statements.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public tRoomUseInPayBillManager(IDbHelper dbHelper,BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this() first, then the helper is set, then the user, so every default
            // is in place before this line.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public tRoomUseInPayBillManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the whole chain of this(), then helper, then user, so it replaces the
            // default table name set in the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">转换配置</param>
        public tRoomUseInPayBillManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored in the inherited dtOptionInfo field after the chained constructors have set
            // the helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region public string Add(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        /// <returns>主键</returns>
        public string Add(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        {
            // The returned key is the caller's Id, or the GUID that AddEntity generates when that
            // Id is empty.
            return AddEntity(tRoomUseInPayBillEntity);
        }
        #endregion

        #region public string Add(tRoomUseInPayBillEntity tRoomUseInPayBillEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        /// <param name="identity">是否使用数据库的自动增量</param>
        /// <param name="returnId">返回插入的自动增量</param>
        /// <returns>主键</returns>
        public string Add(tRoomUseInPayBillEntity tRoomUseInPayBillEntity, bool identity, bool returnId)
        {
            // Both flags are written to the manager instance rather than passed as arguments, so
            // they stay set for later calls on the same object. ReturnId is handed to the
            // SQLBuilder that AddEntity creates.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tRoomUseInPayBillEntity);
        }
        #endregion

        #region public int Update(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        {
            // The return value is the count that SQLBuilder.EndUpdate reports for the UPDATE built
            // from this entity.
            return UpdateEntity(tRoomUseInPayBillEntity);
        }
        #endregion

        #region public tRoomUseInPayBillEntity GetEntity(string id)
        /// <summary>
        /// 根据Id(主键)获取实体对象
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体对象</returns>
        public tRoomUseInPayBillEntity GetEntity(string id)
        {
            // GetDataTable runs with the filter Id = id, and the entity's DataTable constructor
            // maps the result onto properties.
            tRoomUseInPayBillEntity tRoomUseInPayBillEntity = new tRoomUseInPayBillEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldId, id)));
            return tRoomUseInPayBillEntity;
        }
        #endregion

        #region public tRoomUseInPayBillEntity GetEntityByCode(string code)
        /// <summary>
        /// 根据唯一键获取实体对象
        /// </summary>
        /// <param name="code">唯一键</param>
        /// <returns>实体对象</returns>
        public tRoomUseInPayBillEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column instead of Id.
            tRoomUseInPayBillEntity tRoomUseInPayBillEntity = new tRoomUseInPayBillEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldCode, code)));
            return tRoomUseInPayBillEntity;
        }
        #endregion

        #region public string AddEntity(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        /// <returns>主键</returns>
        public string AddEntity(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        {
            // result is the key text handed back to the caller at the end.
            string result = string.Empty;
            // Identity is cleared on the instance before the builder is created, so the builder
            // gets false and the !Identity branch below writes the key value explicitly.
            Identity = false;
            // A SortCode of null or 0 counts as unset and is replaced by BaseClass.GetSequence for
            // the current table. Any other value, negatives included, is kept as given.
            if (tRoomUseInPayBillEntity.SortCode == null || tRoomUseInPayBillEntity.SortCode == 0)
            {
                tRoomUseInPayBillEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // Pre-seeds result with a caller-supplied Id: an Id of "A1" is returned as "A1". An
            // empty string passes this test and is swapped for a GUID just below.
            if (tRoomUseInPayBillEntity.Id != null)
            {
                result = tRoomUseInPayBillEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // The Id column is named here, and the SetValue calls that follow add column values to
            // this single INSERT, which EndInsert finishes.
            sqlBuilder.BeginInsert(CurrentTableName, tRoomUseInPayBillEntity.FieldId);
            if (!Identity)
            {
                // IsNullOrEmpty catches both null and "". The new GUID is written back onto the
                // entity, so the caller's object holds the key that was inserted.
                if (string.IsNullOrEmpty(tRoomUseInPayBillEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    tRoomUseInPayBillEntity.Id = result;
                }
                // The key goes in as a plain value, so whatever string the entity holds becomes
                // the stored Id.
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldId, tRoomUseInPayBillEntity.Id);
            }
            else
            {
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInPayBillEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoomUseInPayBillEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tRoomUseInPayBillEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tRoomUseInPayBillEntity.Id = result;
                        }
                        sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldId, tRoomUseInPayBillEntity.Id);
                    }
                }
            }

            // Business columns come first, then the audit columns. SetEntity does not touch the
            // create or modify columns, so the lines below are the only place they are set on
            // insert.
            SetEntity(sqlBuilder, tRoomUseInPayBillEntity);
            // Without a UserInfo the user id and name columns are left out of the INSERT, but the
            // two timestamps below are still set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldCreateBy, UserInfo.RealName);
            }
            // A new row gets both a create stamp and a modified stamp from SetDBNow, whether or
            // not a user is known.
            sqlBuilder.SetDBNow(tRoomUseInPayBillEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInPayBillEntity.FieldModifiedOn);

            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Returns the key text settled above, for example a fresh GUID when the entity arrived
            // with no Id.
            return result;
        }
        #endregion

        #region public int UpdateEntity(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        {
            // Built with only the helper; the key-generation flags used by AddEntity play no part
            // in an UPDATE.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Reuses the insert column list, so every business column, SortCode included, is
            // rewritten from the entity. The create columns are not in that list and keep their
            // stored values.
            SetEntity(sqlBuilder, tRoomUseInPayBillEntity);
            if (UserInfo != null)
            {
                // Only the modifier columns are refreshed. With no UserInfo the previous modifier
                // stays in the row, while ModifiedOn still gets a new stamp.
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInPayBillEntity.FieldModifiedOn);
            // The WHERE clause matches the Id column against the entity's Id, so that Id must
            // already be set for the intended row to change.
            sqlBuilder.SetWhere(tRoomUseInPayBillEntity.FieldId, tRoomUseInPayBillEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        /// <summary>
        /// 更新实体中不为空的字段
        /// </summary>
        /// <param name="sqlBuilder">SQL构建器</param>
        /// <param name="tRoomUseInPayBillEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInPayBillEntity tRoomUseInPayBillEntity)
        {
            // Shared by AddEntity and UpdateEntity, one SetValue per business column. A new column
            // must be added here, or it is neither inserted nor updated; the key and audit columns
            // are handled by the callers.
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldCode, tRoomUseInPayBillEntity.Code);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldName, tRoomUseInPayBillEntity.Name);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldTRoomUseInMain, tRoomUseInPayBillEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldTMobileBillMainID, tRoomUseInPayBillEntity.TMobileBillMainID);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldRoomID, tRoomUseInPayBillEntity.RoomID);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldRoomText, tRoomUseInPayBillEntity.RoomText);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldRoomArea, tRoomUseInPayBillEntity.RoomArea);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldMerchantID, tRoomUseInPayBillEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldRoomTypeID, tRoomUseInPayBillEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldBillType, tRoomUseInPayBillEntity.BillType);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldAllMoney, tRoomUseInPayBillEntity.AllMoney);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldOrderno, tRoomUseInPayBillEntity.Orderno);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldBillDateTime, tRoomUseInPayBillEntity.BillDateTime);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldEnabled, tRoomUseInPayBillEntity.Enabled);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldDeletionStateCode, tRoomUseInPayBillEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldSortCode, tRoomUseInPayBillEntity.SortCode);
            sqlBuilder.SetValue(tRoomUseInPayBillEntity.FieldDescription, tRoomUseInPayBillEntity.Description);
        }
        #endregion

        #region public int Delete(string id)
        /// <summary>
        /// 根据Id(主键)删除
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Passes the Id column and value to the inherited Delete, whose count is returned
            // unchanged.
            return Delete(new KeyValuePair<string, object>(tRoomUseInPayBillEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(tRoomUseInPayBillEntity newEntity)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tRoomUseInPayBillEntity newEntity)
        {
            // Loads the stored row to compare against, so this must run before the new values are
            // saved. newEntity.Id must not be null, or ToString throws.
            tRoomUseInPayBillEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder sbLog = new StringBuilder();
            // If newEntity is of a derived type, or Equals reports the two as equal, no properties
            // are visited and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property is passed to BuildUpdateLog with its old value, new value
                // and GetPropertyName display name, and the pieces are joined in reflection order.
                PropertyInfo[] properties = typeof(tRoomUseInPayBillEntity).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    object oldValue = property.GetValue(oldEntity, null);
                    object newValue = property.GetValue(newEntity, null);
                    sbLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
                }
            }
            // The result is the concatenation of every BuildUpdateLog piece, or "" when the
            // comparison above was skipped.
            return sbLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="parameter">修改后的字段名,修改后的值</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is created only for its GetPropertyName lookup; the old value comes
            // from storage through GetProperty, with parameter.Key as the field name.
            tRoomUseInPayBillEntity tRoomUseInPayBillEntity = new tRoomUseInPayBillEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tRoomUseInPayBillEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="parameters">修改后的字段名,修改后的值</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once and reads each requested value from it, rather than making one
            // query per key.
            tRoomUseInPayBillEntity tRoomUseInPayBillEntity = GetEntity(id);
            StringBuilder sbLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Here parameter.Key must be a property name of the entity. GetProperty returns
                // null for an unknown name, and calling GetValue on that null throws
                // NullReferenceException.
                object oldValue = tRoomUseInPayBillEntity.GetType().GetProperty(parameter.Key).GetValue(tRoomUseInPayBillEntity, null);
                object newValue = parameter.Value;
                sbLog.Append(BuildUpdateLog(parameter.Key, tRoomUseInPayBillEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list gives an empty string.
            return sbLog.ToString();
        }
        #endregion
    }
}
