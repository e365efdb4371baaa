/*
 * Stores and reads room-use order detail rows in one table through the shared base manager. The
 * constructors set the table name, the "Id" key column and the key flag, and can attach a database
 * helper, a user context or an option table. Add and Update hand off to AddEntity and
 * UpdateEntity. Each of these opens a SQLBuilder, lets SetEntity copy the business columns, adds
 * audit columns from UserInfo and SetDBNow, and then runs the statement. Reads go through the base
 * GetDataTable, filtered by Id or by Code, and Delete filters by Id. The GetUpdateLog overloads
 * read the stored values and compare them with the new ones, so they give useful text only when
 * called before the change is saved.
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
    ///tRoomUseInOrderDetail业务操作
    ///</summary>
    public class tRoomUseInOrderDetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造业务操作
        /// </summary>
        public tRoomUseInOrderDetailManager()
        {
            // The table name and the key flag both come from the entity class, so a manager built
            // this way works on the entity's own table with "Id" as its key column.
            base.CurrentTableName = tRoomUseInOrderDetailEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInOrderDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="tableName">表名称</param>
        public tRoomUseInOrderDetailManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the key
            // settings itself. Only the table name differs, which lets the same column mapping run
            // against another table with the same layout.
            base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInOrderDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造业务操作 
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        public tRoomUseInOrderDetailManager(IDbHelper dbHelper) : this()
        {
            // The call to this() runs first, so the table name and key settings are in place
            // before the helper is attached; every query and SQLBuilder in this class uses that
            // helper.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="userInfo">安全上下文</param>
        public tRoomUseInOrderDetailManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo supplies the id and real name that AddEntity and UpdateEntity write into
            // the creator and modifier columns. Without it, those columns are left out of the
            // statement.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        public tRoomUseInOrderDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        /// <param name="tableName">表名称</param>
        public tRoomUseInOrderDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // The table name is replaced after the whole constructor chain has run, so it
            // overrides the entity's default name set by the parameterless constructor.
            base.CurrentTableName = tableName; 
        }

        /// <summary>
        /// 构造业务操作
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">安全上下文</param>
        /// <param name="dtOptionInfo">配置信息</param>
        public tRoomUseInOrderDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 + string Add(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        /// <summary>
        /// 添加实体
        /// <param name="tRoomUseInOrderDetailEntity">实体</param>
        /// </summary>
        public string Add(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        {
            // Returns the key string that AddEntity reports, using the ReturnId value this
            // instance currently holds.
            return AddEntity(tRoomUseInOrderDetailEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tRoomUseInOrderDetailEntity">实体</param>
        /// <param name="identity">identity</param>
        /// <param name="returnId">返回identity字段字</param>
        /// <returns>执行结果</returns>
        public string Add(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            // ReturnId is stored on the instance and later passed to the SQLBuilder in AddEntity,
            // so it stays in force for later inserts through the same manager.
            this.ReturnId = returnId;
            return AddEntity(tRoomUseInOrderDetailEntity);
        }
        #endregion

        #region 更新 + int Update(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInOrderDetailEntity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        {
            // The UPDATE matches on entity.Id, so the entity must carry the key of an existing
            // row.
            return UpdateEntity(tRoomUseInOrderDetailEntity);
        }
        #endregion

        #region 获取实体 + tRoomUseInOrderDetailEntity GetEntity(string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键值</param>
        /// <returns>实体</returns>
        public tRoomUseInOrderDetailEntity GetEntity(string id)
        {
            // The key becomes a single column filter for the base query. The resulting DataTable
            // is passed whole to the entity constructor, which maps the row to properties.
            var dataTable = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tRoomUseInOrderDetailEntity.FieldId, id), 0, null);
            tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity = new tRoomUseInOrderDetailEntity(dataTable);
            return tRoomUseInOrderDetailEntity; 
        }
        #endregion

        #region 获取实体 + tRoomUseInOrderDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tRoomUseInOrderDetailEntity GetEntityByCode(string code)
        {
            // Follows the same path as GetEntity, but filters on the Code column instead of Id.
            var dataTable = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tRoomUseInOrderDetailEntity.FieldCode, code), 0, null);
            tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity = new tRoomUseInOrderDetailEntity(dataTable);
            return tRoomUseInOrderDetailEntity;
        }
        #endregion

        #region 添加实体 + string AddEntity(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        /// <summary>
        /// 添加实体
        /// <param name="tRoomUseInOrderDetailEntity">实体</param>
        /// </summary>
        public string AddEntity(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        {
            // id holds the value returned to the caller. It stays empty until a key is copied from
            // the entity or generated below.
            string id = string.Empty;
            this.Identity = false;
            // 排序号如果为NULL时添加
            if (tRoomUseInOrderDetailEntity.SortCode == null || tRoomUseInOrderDetailEntity.SortCode == 0)
            {
                // A null or zero SortCode is replaced with the next value BaseClass.GetSequence
                // gives for the current table name, so rows added without an order still get one.
                // Any other value, for example 5, is kept.
                tRoomUseInOrderDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            if (tRoomUseInOrderDetailEntity.Id != null)
            {
                // A key supplied by the caller is kept. An entity with Id "A1" is inserted and
                // returned as "A1", and no new key is made.
                id = tRoomUseInOrderDetailEntity.Id.ToString();
            }
            // 创建SQLBuilder对象
            SQLBuilder sqlBuilder = new SQLBuilder (this.DbHelper, this.Identity, this.ReturnId);
            // Guid主键
            sqlBuilder.BeginInsert(base.CurrentTableName, tRoomUseInOrderDetailEntity.FieldId);
            // On this path the key is produced in this class: the entity's own Id if it has one,
            // otherwise a new GUID.
            if (!this.Identity)
            {  
                if (string.IsNullOrEmpty(tRoomUseInOrderDetailEntity.Id))
                {
                    // The GUID is written back into the entity so the caller's object holds the
                    // key the row was inserted with. An empty-string Id counts as missing here,
                    // even though the earlier copy had set id to that empty string.
                    id = DotNet.Utilities.BaseBusinessLogic.NewGuid();
                    tRoomUseInOrderDetailEntity.Id = id;
                }
                // The key column is given its value explicitly, just as the other columns are.
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldId, tRoomUseInOrderDetailEntity.Id, null);
            }
            else
            { 
                // Oracle自增长
                if (!this.ReturnId &&  (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInOrderDetailEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        sqlBuilder.SetFormula(tRoomUseInOrderDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }  
                }  // SqlServer自增长， Oracle返回自增长
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (string.IsNullOrEmpty(tRoomUseInOrderDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(base.CurrentTableName);
                            }
                            tRoomUseInOrderDetailEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldId, tRoomUseInOrderDetailEntity.Id, null);
                        
                    }
                }
            } 
 
            // 设置实体值
            SetEntity(sqlBuilder, tRoomUseInOrderDetailEntity);
            // 此部分添加固定字段
            if (this.UserInfo != null)
            {
                // The creator id and name come from the current user context. With no UserInfo,
                // these columns are not part of the INSERT.
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldCreateUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldCreateBy, this.UserInfo.RealName, null);
            }
            // CreateOn is set through SetDBNow whether or not UserInfo exists, so each inserted
            // row gets a creation time.
            sqlBuilder.SetDBNow(tRoomUseInOrderDetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                // On insert, the modifier fields get the same user as the creator fields, so a new
                // row reads as created and last modified by the same account.
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldModifiedUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldModifiedBy, this.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(tRoomUseInOrderDetailEntity.FieldModifiedOn);

            // SQLServer 获取自增长id 
            if ( this.Identity  && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert runs the built statement. Its return value is not needed here because
                // id was already fixed above.
                sqlBuilder.EndInsert();
            } 
            // Returns either the caller's own Id or the new GUID, whichever was written into the
            // key column.
            return id; 
        }
        #endregion 
     
        #region  修改实体 + int UpdateEntity(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="tRoomUseInOrderDetailEntity">tRoomUseInOrderDetailEntity实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        {
            // 创建SQLBuilder对象
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            
			// The UPDATE targets the current table name, so a manager built with a different table
			// name updates that table.
			sqlBuilder.BeginUpdate(base.CurrentTableName);
            // 设置实体值
            SetEntity(sqlBuilder, tRoomUseInOrderDetailEntity);
            // 此部分添加固定字段
            if (this.UserInfo != null)
            {
                // Only the modifier fields are stamped here. CreateUserId, CreateBy and CreateOn
                // are not in the statement, so they keep their insert-time values.
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldModifiedUserId, this.UserInfo.Id, null);
                sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldModifiedBy, this.UserInfo.RealName, null);
            }
            // ModifiedOn is set even when UserInfo is null, so every update records a time.
            sqlBuilder.SetDBNow(tRoomUseInOrderDetailEntity.FieldModifiedOn);
            // 主键作为where条件
			sqlBuilder.SetWhere(tRoomUseInOrderDetailEntity.FieldId, tRoomUseInOrderDetailEntity.Id, null, " AND ");		
 
            // Returns what EndUpdate reports, documented above as the number of affected rows.
            return sqlBuilder.EndUpdate(); 
		}
		#endregion
        
        #region 设置实体类的属性及值 + void SetEntity(tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
		/// <summary>
        /// 设置实体类的属性及值
        /// </summary> 
		/// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tRoomUseInOrderDetailEntity">实体实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInOrderDetailEntity tRoomUseInOrderDetailEntity)
        {
            // AddEntity and UpdateEntity both use this method, so a column added to the table must
            // be added here to be written on insert and on update. Id and the audit columns are
            // not set here; the callers set them around this call.
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldCode, tRoomUseInOrderDetailEntity.Code, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldName, tRoomUseInOrderDetailEntity.Name, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldOrderID, tRoomUseInOrderDetailEntity.OrderID, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldRoomID, tRoomUseInOrderDetailEntity.RoomID, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldRoomText, tRoomUseInOrderDetailEntity.RoomText, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldRoomArea, tRoomUseInOrderDetailEntity.RoomArea, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldMerchantID, tRoomUseInOrderDetailEntity.MerchantID, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldRoomTypeID, tRoomUseInOrderDetailEntity.RoomTypeID, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldLoginDate, tRoomUseInOrderDetailEntity.LoginDate, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldBeginLenDate, tRoomUseInOrderDetailEntity.BeginLenDate, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldEndDate, tRoomUseInOrderDetailEntity.EndDate, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldDays, tRoomUseInOrderDetailEntity.Days, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldEnabled, tRoomUseInOrderDetailEntity.Enabled, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldDeletionStateCode, tRoomUseInOrderDetailEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldSortCode, tRoomUseInOrderDetailEntity.SortCode, null);
            sqlBuilder.SetValue(tRoomUseInOrderDetailEntity.FieldDescription, tRoomUseInOrderDetailEntity.Description, null);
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
            // Wraps the key in a one-element filter array for the base Delete, whose result is
            // returned unchanged.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInOrderDetailEntity.FieldId, id) });
        }
		#endregion

        #region 获取更新日志 + string GetUpdateLog(tRoomUseInOrderDetailEntity newEntity)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tRoomUseInOrderDetailEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. Called after the update has been saved,
            // it would find the new values already stored and report no change.
            tRoomUseInOrderDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // The type check and Equals decide whether any comparison happens. When they report
            // the two as equal, the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is passed through BuildUpdateLog, which
                // decides what text each old/new pair yields. The pieces are joined in the order
                // reflection returns the properties.
                PropertyInfo[] properties = typeof(tRoomUseInOrderDetailEntity).GetProperties();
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
            // This empty entity is used only to look up the display name for the key through
            // GetPropertyName; it holds no row data.
            tRoomUseInOrderDetailEntity entity = new tRoomUseInOrderDetailEntity();
            // The old value is read through the base GetProperty for this id and key, not by
            // loading the whole entity.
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
            // The entity is loaded once, and every old value is read from it, so a list of several
            // keys still costs one query.
            tRoomUseInOrderDetailEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // item.Key must name a property of the entity class. An unknown key makes
                // GetProperty return null, and the GetValue call then throws a
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(item.Key).GetValue(entity, null);
                object newValue = item.Value;
                builder.Append(base.BuildUpdateLog(item.Key, entity.GetPropertyName(item.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
        #endregion
    }
}
