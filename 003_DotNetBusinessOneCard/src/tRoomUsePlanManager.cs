/*
 * Reads and writes rows of the room use plan table through SQLBuilder, using the table name, key
 * and DbHelper held by BaseManager. Inserts go through AddEntity, which fills in a sort code and a
 * string key, writes the columns from SetEntity and then the create and modify audit columns.
 * UpdateEntity writes the same columns plus the modify audit columns, matched on Id. Reads rebuild
 * an entity from the DataTable filtered by Id or Code. The GetUpdateLog overloads compare stored
 * values with new ones and join the BuildUpdateLog fragments into one string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房间预定计划，房间预定计划_行
    /// 房间预定计划;房间预定计划_行
    /// </summary>
    public class tRoomUsePlanManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tRoomUsePlanManager() : base()
        {
            // The table name comes from the entity and the key column is named Id. Whether the key
            // is an identity column follows the entity's keyIsIdentity flag.
            CurrentTableName = tRoomUsePlanEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUsePlanEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tRoomUsePlanManager(String tableName) : base()
        {
            // Points the manager at another table, such as one with the same columns. The key
            // settings are the same as in the parameterless constructor.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUsePlanEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        public tRoomUsePlanManager(IDbHelper dbHelper) : this()
        {
            // Chaining to this() first puts the default table, key and identity settings in place
            // before the helper is attached.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public tRoomUsePlanManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo supplies the Id and RealName written to the create and modify audit
            // columns. While it is null, those columns are left out of inserts and updates.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public tRoomUsePlanManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public tRoomUsePlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName) : this(dbHelper,userInfo)
        {
            // The chain through this(dbHelper,userInfo), this(dbHelper) and this() applies the
            // entity's default table first, and this line then replaces it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">IDbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">配置信息</param>
        public tRoomUsePlanManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper,userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion


        #region 新建房间预定计划
        /// <summary>
        /// 新建房间预定计划
        /// </summary>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlanEntity实体</param>
        /// <returns>新建房间预定计划</returns>
        public string Add(tRoomUsePlanEntity tRoomUsePlanEntity)
        {
            // Uses whatever Identity and ReturnId the instance already holds, though AddEntity
            // clears Identity before it builds the insert.
            return this.AddEntity(tRoomUsePlanEntity);
        }

        /// <summary>
        /// 新建房间预定计划
        /// </summary>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlanEntity实体</param>
        /// <param name="identity">主键是否自增长</param>
        /// <param name="returnId">主键Id</param>
        /// <returns>新建房间预定计划</returns>
        public string Add(tRoomUsePlanEntity tRoomUsePlanEntity, Boolean identity, Boolean returnId)
        {
            // Both flags are stored on the instance, so they stay in effect for later inserts
            // through this manager. AddEntity then resets Identity to false, and only ReturnId
            // still reaches SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tRoomUsePlanEntity);
        }
        #endregion

        #region 更新房间预定计划
        /// <summary>
        /// 更新房间预定计划
        /// </summary>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlanEntity实体</param>
        /// <returns>影响的行数</returns>
        public int Update(tRoomUsePlanEntity tRoomUsePlanEntity)
        {
            return this.UpdateEntity(tRoomUsePlanEntity);
        }
        #endregion

        #region 获取房间预定计划
        /// <summary>
        /// 获取房间预定计划
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>实体对象</returns>
        public tRoomUsePlanEntity GetEntity(String id)
        {
            // Builds the entity from the DataTable that GetDataTable returns for a single equality
            // condition on the Id column.
            tRoomUsePlanEntity tRoomUsePlanEntity = new tRoomUsePlanEntity(this.GetDataTable(new KeyValuePair<String, object>(tRoomUsePlanEntity.FieldId, id)));
            return tRoomUsePlanEntity;
        }

        /// <summary>
        /// 返回实体对象
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体对象</returns>
        public tRoomUsePlanEntity GetEntityByCode(String code)
        {
            // Same lookup as GetEntity but matched on the Code column. Nothing here keeps Code
            // unique.
            tRoomUsePlanEntity tRoomUsePlanEntity = new tRoomUsePlanEntity(this.GetDataTable(new KeyValuePair<String, object>(tRoomUsePlanEntity.FieldCode, code)));
            return tRoomUsePlanEntity;
        }
        #endregion       

        #region 插入一行
        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlan实体</param>
        /// <returns>主键值</returns>
        public String AddEntity(tRoomUsePlanEntity tRoomUsePlanEntity)
        {
            // result is the key value handed back to the caller.
            String result = string.Empty;

            // Identity is cleared on the instance itself. Every insert therefore takes the
            // non-identity branch below, and later calls on this manager also see false.
            this.Identity = false;
            // A null or zero SortCode is replaced from BaseClass.GetSequence for the current
            // table. Any other value is kept as given.
            if (tRoomUsePlanEntity.SortCode == null || tRoomUsePlanEntity.SortCode == 0)
            {
                tRoomUsePlanEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            if (tRoomUsePlanEntity.Id != null)
            {
                result = tRoomUsePlanEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper,this.Identity,ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tRoomUsePlanEntity.FieldId);
            if(!Identity)
            {
                // A null or empty Id gets a new GUID string from BaseBusinessLogic.NewGuid. The
                // GUID is stored on the entity and as the return value, so the caller can read the
                // key either way.
                if (string.IsNullOrEmpty(tRoomUsePlanEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    tRoomUsePlanEntity.Id = result;
                }
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldId, tRoomUsePlanEntity.Id);
            }
            else
            {
                // When the Id does not need to be returned on Oracle or SQL Server, the column is
                // set to a sequence formula. For example, table abc gives SEQ_ABC.NEXTVAL on
                // Oracle and NEXT VALUE FOR SEQ_ABC on SQL Server.
                if(!ReturnId && (DbHelper.CurrentDbType==CurrentDbType.Oracle || DbHelper.CurrentDbType==CurrentDbType.SqlServer))
                {
                    if(DbHelper.CurrentDbType==CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUsePlanEntity.FieldId,"SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }   
                    if(DbHelper.CurrentDbType==CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoomUsePlanEntity.FieldId,"NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }              
                }
                else
                {
                    // When the Id must be returned on Oracle or SQL Server, the next value is
                    // fetched first through BaseSequenceManager, so the key is known before the
                    // row is written. A preset Id is written unchanged.
                    if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tRoomUsePlanEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tRoomUsePlanEntity.Id = result;
                        }
                        sqlBuilder.SetValue(tRoomUsePlanEntity.FieldId, tRoomUsePlanEntity.Id);
                    
                    }
                }
            }           
            // The business columns come from SetEntity, the same list that UpdateEntity writes.
            SetEntity(sqlBuilder, tRoomUsePlanEntity);
            // The user Id and RealName go into the audit columns only when UserInfo is set. The
            // create and modify timestamps use the database clock through SetDBNow in every case.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUsePlanEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUsePlanEntity.FieldModifiedOn);
            // Only identity inserts on Access or MySQL take the return value from EndInsert. On
            // every other path the result of EndInsert is discarded, and result keeps the GUID,
            // caller Id or sequence value set above.
            if (this.Identity && 
               (DbHelper.CurrentDbType == CurrentDbType.Access || 
                DbHelper.CurrentDbType == CurrentDbType.MySql))
            {                
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region 更新某行
        /// <summary>
        /// 更新某行
        /// </summary>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlan实体</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(tRoomUsePlanEntity tRoomUsePlanEntity)
        {
            // Only SetEntity's columns and the modify audit columns are written. The create
            // columns are not touched, so the stored creator and creation time stay as they were.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tRoomUsePlanEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUsePlanEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUsePlanEntity.FieldModifiedOn);
            // Rows are matched on the entity's Id alone, so Id must be set before this is called.
            // The affected row count is returned.
            sqlBuilder.SetWhere(tRoomUsePlanEntity.FieldId, tRoomUsePlanEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置对象
        /// </summary>
        /// <param name="sqlBuilder">生成Sql语句</param>
        /// <param name="tRoomUsePlanEntity">tRoomUsePlanEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUsePlanEntity tRoomUsePlanEntity)
        {
            // Writes every business column, SortCode included, but not Id or any audit column,
            // since AddEntity and UpdateEntity set those themselves. A new table column must be
            // added here to be saved on both insert and update.
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldCode, tRoomUsePlanEntity.Code);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldName, tRoomUsePlanEntity.Name);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldTRoomUseInMain, tRoomUsePlanEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldRoomID, tRoomUsePlanEntity.RoomID);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldRoomText, tRoomUsePlanEntity.RoomText);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldRoomArea, tRoomUsePlanEntity.RoomArea);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldMerchantID, tRoomUsePlanEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldRoomTypeID, tRoomUsePlanEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldBeginLenDate, tRoomUsePlanEntity.BeginLenDate);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldBeginLenDate2, tRoomUsePlanEntity.BeginLenDate2);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldEndLenDate, tRoomUsePlanEntity.EndLenDate);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldBeginDate, tRoomUsePlanEntity.BeginDate);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldEndDate, tRoomUsePlanEntity.EndDate);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldInDateTime, tRoomUsePlanEntity.InDateTime);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldBackDateTime, tRoomUsePlanEntity.BackDateTime);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldState, tRoomUsePlanEntity.State);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldCardSate, tRoomUsePlanEntity.CardSate);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldKindno, tRoomUsePlanEntity.Kindno);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldPrice, tRoomUsePlanEntity.Price);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldEnabled, tRoomUsePlanEntity.Enabled);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldDeletionStateCode, tRoomUsePlanEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldSortCode, tRoomUsePlanEntity.SortCode);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldDescription, tRoomUsePlanEntity.Description);
            sqlBuilder.SetValue(tRoomUsePlanEntity.FieldDes, tRoomUsePlanEntity.Des);
        }
        #endregion
        
        #region 删除某行
        /// <summary>
        ///  删除某行
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响的行数</returns>
        public int Delete(String id)
        {
            // Deletes through the base Delete with one equality condition on Id and returns the
            // affected row count.
            return this.Delete(new KeyValuePair<String, object>(tRoomUsePlanEntity.FieldId, id));
        }
        #endregion

        #region 插入更新删除日志
        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="newEntity">更新的实体对象</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(tRoomUsePlanEntity newEntity)
        {
            // The stored row is reloaded by the Id of newEntity, so that entity must carry the key
            // of an existing row.
            tRoomUsePlanEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // No log is built when the runtime types differ, for example with a subclass, or when
            // Equals reports the two as equal. In those cases the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property goes to BuildUpdateLog with its old value, its new value
                // and its display name from GetPropertyName. The fragments are joined in
                // reflection order.
                PropertyInfo[] properties = typeof(tRoomUsePlanEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">参数队列</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(String id, KeyValuePair<String, object> parameter)
        {
            tRoomUsePlanEntity newEntity = new tRoomUsePlanEntity();
            // The old value comes from the base GetProperty for that id and column. The fresh
            // entity is created only to look up the display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 插入更新删除日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数队列</param>
        /// <returns>插入更新删除日志</returns>
        public String GetUpdateLog(String id, List<KeyValuePair<String, object>> parameters)
        {
            // The row is loaded once, and each key is read by reflection as a property name, so
            // keys must match the entity's property names exactly. An unknown name makes
            // Type.GetProperty return null, and the GetValue call then throws
            // NullReferenceException.
            tRoomUsePlanEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<String, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
