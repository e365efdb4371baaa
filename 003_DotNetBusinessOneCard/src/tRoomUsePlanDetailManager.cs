/*
 * Reads and writes room-use plan detail rows, by default in the tRoomUsePlanDetail table,
 * including the use date and the price columns. It builds the SQL with SQLBuilder and the
 * inherited BaseManager helpers. Add and Update pass to AddEntity and UpdateEntity, which share
 * SetEntity for the business columns and then add create and modify audit columns. The
 * GetUpdateLog overloads fetch the stored row first and feed old and new values to BuildUpdateLog,
 * so they belong before the save. The constructors set the table, identity flag, DbHelper and
 * UserInfo as instance state that every query reads.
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
    /// 房间使用计划明细(tRoomUsePlanDetail)
    /// </summary>
    public class tRoomUsePlanDetailManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUsePlanDetailManager()
        {
            // The defaults come from tRoomUsePlanDetailEntity's TableName and keyIsIdentity. The
            // PrimaryKey name is for the base class; the methods here use FieldId for the key
            // column.
            CurrentTableName = tRoomUsePlanDetailEntity.TableName;
            PrimaryKey = "Id";
            Identity = tRoomUsePlanDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tRoomUsePlanDetailManager(string tableName)
        {
            // Keeps the entity's column layout and identity flag but targets the given table; no
            // helper or user is set by this overload.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tRoomUsePlanDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public tRoomUsePlanDetailManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set the table, key name and identity flag before the helper is
            // stored.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public tRoomUsePlanDetailManager(BaseUserInfo userInfo)
            : this()
        {
            // When UserInfo is set, its Id and RealName fill the create and modify user columns;
            // left null, those columns are skipped.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public tRoomUsePlanDetailManager(IDbHelper dbHelper,BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains to this(dbHelper), which chains to this(), so the defaults and the helper are
            // set before the user.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public tRoomUsePlanDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs last in the chain, so the caller's table name replaces the default table name
            // from the parameterless constructor.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">转换配置</param>
        public tRoomUsePlanDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Saved in the inherited dtOptionInfo field once the chained constructors have set the
            // helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region public string Add(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        /// <returns>主键</returns>
        public string Add(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        {
            // Returns the key AddEntity settles on: the entity's own Id, or a new GUID if that was
            // empty.
            return AddEntity(tRoomUsePlanDetailEntity);
        }
        #endregion

        #region public string Add(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        /// <param name="identity">是否使用数据库的自动增量</param>
        /// <param name="returnId">返回插入的自动增量</param>
        /// <returns>主键</returns>
        public string Add(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity, bool identity, bool returnId)
        {
            // These assignments change the manager's own fields, so they stay in effect for any
            // later Add on the same instance; ReturnId reaches the SQLBuilder inside AddEntity.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tRoomUsePlanDetailEntity);
        }
        #endregion

        #region public int Update(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        {
            // The result is whatever count SQLBuilder.EndUpdate gives for the UPDATE keyed on the
            // entity's Id.
            return UpdateEntity(tRoomUsePlanDetailEntity);
        }
        #endregion

        #region public tRoomUsePlanDetailEntity GetEntity(string id)
        /// <summary>
        /// 根据Id(主键)获取实体对象
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体对象</returns>
        public tRoomUsePlanDetailEntity GetEntity(string id)
        {
            // Queries through GetDataTable with Id = id and lets the entity's DataTable
            // constructor fill the properties.
            tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity = new tRoomUsePlanDetailEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldId, id)));
            return tRoomUsePlanDetailEntity;
        }
        #endregion

        #region public tRoomUsePlanDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 根据唯一键获取实体对象
        /// </summary>
        /// <param name="code">唯一键</param>
        /// <returns>实体对象</returns>
        public tRoomUsePlanDetailEntity GetEntityByCode(string code)
        {
            // Same as GetEntity but filtered on the Code column.
            tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity = new tRoomUsePlanDetailEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldCode, code)));
            return tRoomUsePlanDetailEntity;
        }
        #endregion

        #region public string AddEntity(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        /// <returns>主键</returns>
        public string AddEntity(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        {
            // result carries the key text that is returned at the end.
            string result = string.Empty;
            // The instance's Identity is reset before the builder is built, so the builder gets
            // false and the key is supplied as an explicit value in the !Identity branch.
            Identity = false;
            // A missing SortCode (null) or a 0 is replaced with
            // BaseClass.GetSequence(CurrentTableName); a SortCode of 5 would be kept as 5.
            if (tRoomUsePlanDetailEntity.SortCode == null || tRoomUsePlanDetailEntity.SortCode == 0)
            {
                tRoomUsePlanDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // A caller-supplied Id is copied into result. For example, Id "P-7" is returned as
            // "P-7"; an Id of "" is copied too, but is replaced by a GUID below.
            if (tRoomUsePlanDetailEntity.Id != null)
            {
                result = tRoomUsePlanDetailEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // Opens one INSERT on the current table with the Id column named. The values set next
            // belong to it until EndInsert.
            sqlBuilder.BeginInsert(CurrentTableName, tRoomUsePlanDetailEntity.FieldId);
            if (!Identity)
            {
                // Both null and "" count as no key. The generated GUID is stored back on the
                // entity as well as in result, so caller and database agree on the key.
                if (string.IsNullOrEmpty(tRoomUsePlanDetailEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    tRoomUsePlanDetailEntity.Id = result;
                }
                // The Id goes in as a literal value, so the stored key is exactly the entity's
                // string.
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldId, tRoomUsePlanDetailEntity.Id);
            }
            else
            {
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUsePlanDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoomUsePlanDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tRoomUsePlanDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tRoomUsePlanDetailEntity.Id = result;
                        }
                        sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldId, tRoomUsePlanDetailEntity.Id);
                    }
                }
            }

            // Business columns are set before the audit columns; SetEntity never sets the create
            // or modify fields.
            SetEntity(sqlBuilder, tRoomUsePlanDetailEntity);
            // With no UserInfo only the user id and name columns are dropped; CreateOn and
            // ModifiedOn are still set below.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            // On insert both the create and the modified stamps are filled by SetDBNow.
            sqlBuilder.SetDBNow(tRoomUsePlanDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUsePlanDetailEntity.FieldModifiedOn);

            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Hands back the key text chosen above, such as the new GUID for an entity that had no
            // Id.
            return result;
        }
        #endregion

        #region public int UpdateEntity(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        {
            // The UPDATE builder takes only the helper; key generation does not apply here.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The same column list as on insert, so every business column, including UseDate and
            // the price fields, is overwritten from the entity. The create columns are not in the
            // list and keep their stored values.
            SetEntity(sqlBuilder, tRoomUsePlanDetailEntity);
            if (UserInfo != null)
            {
                // Only the modifier columns change. Without a UserInfo the old modifier stays in
                // the row while ModifiedOn is still set again.
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUsePlanDetailEntity.FieldModifiedOn);
            // Limits the UPDATE to the row whose Id equals the entity's Id, so that Id has to be
            // filled in before calling.
            sqlBuilder.SetWhere(tRoomUsePlanDetailEntity.FieldId, tRoomUsePlanDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        /// <summary>
        /// 更新实体中不为空的字段
        /// </summary>
        /// <param name="sqlBuilder">SQL构建器</param>
        /// <param name="tRoomUsePlanDetailEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity)
        {
            // Shared by AddEntity and UpdateEntity, one SetValue per business column. A column
            // missing here is never inserted or updated; the key and audit fields are left to the
            // callers.
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldCode, tRoomUsePlanDetailEntity.Code);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldName, tRoomUsePlanDetailEntity.Name);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldTRoomUseInMain, tRoomUsePlanDetailEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldRoomID, tRoomUsePlanDetailEntity.RoomID);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldRoomText, tRoomUsePlanDetailEntity.RoomText);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldRoomArea, tRoomUsePlanDetailEntity.RoomArea);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldMerchantID, tRoomUsePlanDetailEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldRoomTypeID, tRoomUsePlanDetailEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldUseDate, tRoomUsePlanDetailEntity.UseDate);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldPriceType, tRoomUsePlanDetailEntity.PriceType);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldWillPrice, tRoomUsePlanDetailEntity.WillPrice);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldLowPrice, tRoomUsePlanDetailEntity.LowPrice);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldPrice, tRoomUsePlanDetailEntity.Price);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldEnabled, tRoomUsePlanDetailEntity.Enabled);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldDeletionStateCode, tRoomUsePlanDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldSortCode, tRoomUsePlanDetailEntity.SortCode);
            sqlBuilder.SetValue(tRoomUsePlanDetailEntity.FieldDescription, tRoomUsePlanDetailEntity.Description);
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
            // Hands the Id column and value to the inherited Delete and returns its count.
            return Delete(new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(tRoomUsePlanDetailEntity newEntity)
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tRoomUsePlanDetailEntity newEntity)
        {
            // Fetches the current stored row by the new entity's Id, which must not be null or
            // ToString throws; call this before saving, or both sides will be the same.
            tRoomUsePlanDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder sbLog = new StringBuilder();
            // A derived-type newEntity, or one that Equals treats as equal to the stored row,
            // skips the loop and yields "".
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity goes through BuildUpdateLog with old value,
                // new value and GetPropertyName label, appended in reflection order.
                PropertyInfo[] properties = typeof(tRoomUsePlanDetailEntity).GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    object oldValue = property.GetValue(oldEntity, null);
                    object newValue = property.GetValue(newEntity, null);
                    sbLog.Append(BuildUpdateLog(property.Name, newEntity.GetPropertyName(property.Name), oldValue, newValue));
                }
            }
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
            // This empty entity only serves GetPropertyName. The old value is read from storage by
            // GetProperty, with parameter.Key as the field name.
            tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity = new tRoomUsePlanDetailEntity();
            // One read per call, so logging several fields this way costs one lookup each; the
            // list overload below reads the row once.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tRoomUsePlanDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            // One GetEntity call serves every key in the list.
            tRoomUsePlanDetailEntity tRoomUsePlanDetailEntity = GetEntity(id);
            StringBuilder sbLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must name a property of tRoomUsePlanDetailEntity. An unknown name makes
                // GetProperty return null, and GetValue on null throws NullReferenceException.
                object oldValue = tRoomUsePlanDetailEntity.GetType().GetProperty(parameter.Key).GetValue(tRoomUsePlanDetailEntity, null);
                object newValue = parameter.Value;
                sbLog.Append(BuildUpdateLog(parameter.Key, tRoomUsePlanDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty list returns "".
            return sbLog.ToString();
        }
        #endregion
    }
}
