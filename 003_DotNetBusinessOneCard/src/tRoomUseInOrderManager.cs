/*
 * Stores and reads room-use order header rows, with the user name, phone, ID number, state and
 * room count, in one table through the shared base manager. The constructors fix the table, the
 * "Id" key and the key flag, and can attach a helper, user context or option table. AddEntity and
 * UpdateEntity each build one statement with SQLBuilder, fill the business columns through
 * SetEntity, add audit columns, and execute it. GetEntity, GetEntityByCode and Delete filter on a
 * single column. The three GetUpdateLog overloads read the currently stored values and build
 * change text against the new values, so they must run before the change is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///tRoomUseInOrder业务操作
    ///</summary>
    public class tRoomUseInOrderManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造业务操作
        /// </summary>
        public tRoomUseInOrderManager()
        {
            // Both the table name and the key flag come from the entity class, and "Id" is the key
            // column for every filter and WHERE clause built here.
            base.CurrentTableName = tRoomUseInOrderEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInOrderEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="tableName">表名称</param>
        public tRoomUseInOrderManager(string tableName)
        {
            // This constructor sets the key settings itself instead of chaining, so the only
            // difference is the table name, which must have the same columns as the entity.
            base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInOrderEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造业务操作 
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        public tRoomUseInOrderManager(IDbHelper dbHelper) : this()
        {
            // The parameterless constructor runs first, so the table settings exist before the
            // helper that all queries use is attached.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="userInfo">安全上下文</param>
        public tRoomUseInOrderManager(BaseUserInfo userInfo) : this()
        {
            // Without a user context, AddEntity and UpdateEntity leave the user id and name audit
            // columns out and set only the time columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        public tRoomUseInOrderManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        /// <param name="tableName">表名称</param>
        public tRoomUseInOrderManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this name replaces the entity's default
            // table name.
            base.CurrentTableName = tableName; 
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        /// <param name="dtOptionInfo">配置信息</param>
        public tRoomUseInOrderManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 + string Add(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        /// <summary>
        /// 添加实体
        /// <param name="tRoomUseInOrderEntity">实体</param>
        /// </summary>
        public string Add(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        {
            // Delegates to AddEntity and returns the key string it produces.
            return AddEntity(tRoomUseInOrderEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tRoomUseInOrderEntity">实体</param>
        /// <param name="identity">identity</param>
        /// <param name="returnId">返回identity字段字</param>
        /// <returns>执行结果</returns>
        public string Add(tRoomUseInOrderEntity tRoomUseInOrderEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            // ReturnId is kept on the instance and read when AddEntity creates its SQLBuilder, so
            // it also applies to later inserts through this manager.
            this.ReturnId = returnId;
            return AddEntity(tRoomUseInOrderEntity);
        }
        #endregion

        #region 更新 + int Update(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInOrderEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        {
            // The row to change is found by entity.Id, so that property must hold an existing key.
            return UpdateEntity(tRoomUseInOrderEntity);
        }
        #endregion

        #region 获取实体 + tRoomUseInOrderEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        /// <returns>实体</returns>
        public tRoomUseInOrderEntity GetEntity(string id)
        {
            // Passes the Id as the only filter to the base query and lets the entity constructor
            // map the returned DataTable.
            var dataTable = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tRoomUseInOrderEntity.FieldId, id), 0, null);
            tRoomUseInOrderEntity tRoomUseInOrderEntity = new tRoomUseInOrderEntity(dataTable);
            return tRoomUseInOrderEntity; 
        }
        #endregion

        #region 获取实体 + tRoomUseInOrderEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tRoomUseInOrderEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, with the Code column as the filter.
            var dataTable = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tRoomUseInOrderEntity.FieldCode, code), 0, null);
            tRoomUseInOrderEntity tRoomUseInOrderEntity = new tRoomUseInOrderEntity(dataTable);
            return tRoomUseInOrderEntity;
        }
        #endregion

        #region 添加实体 + string AddEntity(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        /// <summary>
        /// 添加实体
        /// <param name="tRoomUseInOrderEntity">实体</param>
        /// </summary>
        public string AddEntity(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        {
            // This value is returned at the end. It is filled from the entity's own Id or from a
            // newly generated GUID.
            string id = string.Empty;
            this.Identity = false;
            // 排序号如果为NULL时添加
            if (tRoomUseInOrderEntity.SortCode == null || tRoomUseInOrderEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is taken from BaseClass.GetSequence for the current
                // table. A value such as 12 is left as it is.
                tRoomUseInOrderEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            if (tRoomUseInOrderEntity.Id != null)
            {
                // The caller's own Id, if present, becomes the returned key and no new one is
                // made.
                id = tRoomUseInOrderEntity.Id.ToString();
            }
            // 创建SQLBuilder对象
            SQLBuilder sqlBuilder = new SQLBuilder (this.DbHelper, this.Identity, this.ReturnId);
            // Guid主键
            sqlBuilder.BeginInsert(base.CurrentTableName, tRoomUseInOrderEntity.FieldId);
            // On this path the key is made in code rather than taken from a database sequence.
            if (!this.Identity)
            {  
                if (string.IsNullOrEmpty(tRoomUseInOrderEntity.Id))
                {
                    // A null or empty Id gets a fresh GUID, and the entity is updated with it so
                    // the caller can use it as the new row's key.
                    id = DotNet.Utilities.BaseBusinessLogic.NewGuid();
                    tRoomUseInOrderEntity.Id = id;
                }
                // The key column receives the entity's Id explicitly.
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldId, tRoomUseInOrderEntity.Id, null);
            }
            else
            { 
                // Oracle自增长
                if (!this.ReturnId &&  (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInOrderEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        sqlBuilder.SetFormula(tRoomUseInOrderEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }  
                }  // SqlServer自增长， Oracle返回自增长
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (string.IsNullOrEmpty(tRoomUseInOrderEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(base.CurrentTableName);
                            }
                            tRoomUseInOrderEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldId, tRoomUseInOrderEntity.Id, null);
                        
                    }
                }
            } 
 
            // 设置实体值
            SetEntity(sqlBuilder, tRoomUseInOrderEntity);
            // 此部分添加固定字段
            if (this.UserInfo != null)
            {
                // The creator columns are filled only when a user context exists.
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldCreateUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldCreateBy, this.UserInfo.RealName, null);
            }
            // CreateOn is set through SetDBNow even with no UserInfo.
            sqlBuilder.SetDBNow(tRoomUseInOrderEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                // On insert, the same user is recorded as both creator and last modifier.
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldModifiedUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldModifiedBy, this.UserInfo.RealName, null);
            }
            // ModifiedOn is stamped at insert, so a new row carries both time columns.
            sqlBuilder.SetDBNow(tRoomUseInOrderEntity.FieldModifiedOn);

            // SQLServer 获取自增长id 
            if ( this.Identity  && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Runs the INSERT. The key was decided before this point, so the return value is
                // not used.
                sqlBuilder.EndInsert();
            } 
            // Returns the GUID or the caller-supplied Id, the same value that went into the key
            // column.
            return id; 
        }
        #endregion 
     
        #region  修改实体 + int UpdateEntity(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tRoomUseInOrderEntity">tRoomUseInOrderEntity实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInOrderEntity tRoomUseInOrderEntity)
        {
            // 创建SQLBuilder对象
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            
			// The statement targets the current table name, which a constructor may have changed.
			sqlBuilder.BeginUpdate(base.CurrentTableName);
            // 设置实体值
            SetEntity(sqlBuilder, tRoomUseInOrderEntity);
            // 此部分添加固定字段
            if (this.UserInfo != null)
            {
                // Only the modifier fields are set; the creator columns stay as written at insert.
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldModifiedUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldModifiedBy, this.UserInfo.RealName, null);
            }
            // ModifiedOn is set on every update, even without UserInfo.
            sqlBuilder.SetDBNow(tRoomUseInOrderEntity.FieldModifiedOn);
            // 主键作为where条件
			sqlBuilder.SetWhere(tRoomUseInOrderEntity.FieldId, tRoomUseInOrderEntity.Id, null, " AND ");		
 
            // Returns EndUpdate's result, the affected row count per the summary.
            return sqlBuilder.EndUpdate(); 
		}
		#endregion
        
        #region 设置实体类的属性及值 + void SetEntity(tRoomUseInOrderEntity tRoomUseInOrderEntity)
		/// <summary>
        /// 设置实体类的属性及值
        /// </summary> 
		/// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tRoomUseInOrderEntity">实体实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInOrderEntity tRoomUseInOrderEntity)
        {
            // This single list of business columns feeds both INSERT and UPDATE. A new table
            // column must be added here, while Id and the audit fields are set by the callers.
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldCode, tRoomUseInOrderEntity.Code, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldName, tRoomUseInOrderEntity.Name, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldUserNM, tRoomUseInOrderEntity.UserNM, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldUserPhone, tRoomUseInOrderEntity.UserPhone, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldIDNumber, tRoomUseInOrderEntity.IDNumber, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldMerchantID, tRoomUseInOrderEntity.MerchantID, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldLoginDate, tRoomUseInOrderEntity.LoginDate, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldState, tRoomUseInOrderEntity.State, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldRoomCount, tRoomUseInOrderEntity.RoomCount, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldDes, tRoomUseInOrderEntity.Des, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldEnabled, tRoomUseInOrderEntity.Enabled, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldDeletionStateCode, tRoomUseInOrderEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldSortCode, tRoomUseInOrderEntity.SortCode, null);
            sqlBuilder.SetValue(tRoomUseInOrderEntity.FieldDescription, tRoomUseInOrderEntity.Description, null);
        }
		#endregion
		
		#region 删除 + int Delete(string id)
		/// <summary>
		/// 删除
		/// </summary>   
		/// <param name="id">主键</param> 
		/// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Builds a one-pair filter on the Id column and returns the base Delete result.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInOrderEntity.FieldId, id) });
        }
		#endregion

        #region 获取更新日志 + string GetUpdateLog(tRoomUseInOrderEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tRoomUseInOrderEntity newEntity)
        {
            // Reads the currently stored row by newEntity.Id. Calling this after saving would
            // compare the new values with themselves.
            tRoomUseInOrderEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // No log text is built when the types differ or Equals reports the entities equal; an
            // empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property of the entity type is read from both objects and passed to
                // BuildUpdateLog, and the outputs are concatenated.
                PropertyInfo[] properties = typeof(tRoomUseInOrderEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    builder.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
               }
            }
            return builder.ToString();
        }
        #endregion

        #region 获取更新日志 + string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameter">要修改的参数</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity serves only to turn the key into a display name through
            // GetPropertyName.
            tRoomUseInOrderEntity entity = new tRoomUseInOrderEntity();
            // The old value comes from the base GetProperty, reading one column for this id
            // instead of the whole row.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value; 
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region 获取更新日志 + string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameters">要修改的参数</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One read of the stored entity supplies the old value for every key in the list.
            tRoomUseInOrderEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // Each key must match a property name on the entity class. Otherwise GetProperty
                // returns null and GetValue throws a NullReferenceException.
                object oldValue = entity.GetType().GetProperty(item.Key).GetValue(entity, null);
                object newValue = item.Value;
                builder.Append(base.BuildUpdateLog(item.Key, entity.GetPropertyName(item.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
        #endregion
    }
}
