/*
 * Reads and writes rows of one table through RoomTypeTicketKindEntity, building every INSERT and
 * UPDATE with SQLBuilder on the DbHelper and UserInfo set by the constructors. Add and Update
 * delegate to AddEntity and UpdateEntity. Both call SetEntity for the eight business columns and
 * then add the key and audit columns themselves, so SetEntity is the one place a new column must
 * be mapped. Reads go through the base GetDataTable keyed on Id or Code. The GetUpdateLog
 * overloads pair stored values with new ones and turn each pair into text with BuildUpdateLog.
 * ReturnId set by the three-argument Add stays on the instance for later inserts.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// 表业务类 (手工完成)
	/// </summary>
    public class RoomTypeTicketKindManager : BaseManager, IBaseManager
    {
        #region RoomTypeTicketKindManager()
        /// <summary>
        /// 表业务逻辑类
        /// </summary>
        public RoomTypeTicketKindManager()
        {
            // The default table name, primary key column and identity flag come from the entity.
            // Every other constructor either chains here or sets the same three values itself.
            this.CurrentTableName = RoomTypeTicketKindEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = RoomTypeTicketKindEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">当前数据库表名</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(string tableName)
        {
            // This sets up the same values as the parameterless constructor, but rows live in the
            // named table, which later SQL and the sort-code sequence in AddEntity both use.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = RoomTypeTicketKindEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(IDbHelper dbHelper) : this()
        {
            // This runs after this(), so the table and key are already set. UserInfo is not
            // assigned here; when it is null, AddEntity and UpdateEntity skip the user id and name
            // audit columns but still stamp the times.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(BaseUserInfo userInfo) : this()
        {
            // The user's Id and RealName are the values written to the create and modify audit
            // columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this(), then the helper, then the user, so table, key, identity flag
            // and helper are in place before UserInfo.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">当前数据库表名</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // This is assigned after the chained constructors have set the entity's default table
            // name, so the argument overrides it for this instance.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">参数</param>
        /// <returns></returns>
        public RoomTypeTicketKindManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // It is kept on the base manager after the helper and user are set.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 增加记录方法 - string Add(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        /// <returns>自动编号</returns>
        public string Add(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        {
            // This uses whatever ReturnId the instance already holds; AddEntity then sets Identity
            // itself.
            return this.AddEntity(roomTypeTicketKindEntity);
        }
        #endregion

        #region 增加记录方法 - string Add(RoomTypeTicketKindEntity roomTypeTicketKindEntity, bool identity, bool returnId)
        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回自动增长ID</param>
        /// <returns>自动编号</returns>
        public string Add(RoomTypeTicketKindEntity roomTypeTicketKindEntity, bool identity, bool returnId)
        {
            // Both flags stay on the instance after this call. AddEntity overwrites Identity at
            // its start, while ReturnId is passed on to SQLBuilder by this and later inserts.
            Identity = identity;
            ReturnId = returnId;
            return this.AddEntity(roomTypeTicketKindEntity);
        }
        #endregion

        #region 更新记录方法 - int Update(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int Update(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        {
            return this.UpdateEntity(roomTypeTicketKindEntity);
        }
        #endregion

        #region 获取实体方法 - RoomTypeTicketKindEntity GetEntity(string id)
        /// <summary>
        /// 获取实体方法
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>实体类</returns>
        public RoomTypeTicketKindEntity GetEntity(string id)
        {
            // The base GetDataTable is filtered on the Id column of the current table, and the
            // entity constructor reads the returned table.
            RoomTypeTicketKindEntity roomTypeTicketKindEntity = new RoomTypeTicketKindEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldId, id)));
            return roomTypeTicketKindEntity;
        }

        #endregion

        #region 获取实体方法 - RoomTypeTicketKindEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取实体方法
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体类</returns>
        public RoomTypeTicketKindEntity GetEntityByCode(string code)
        {
            // This is the same lookup as GetEntity, keyed on the Code column instead of Id.
            RoomTypeTicketKindEntity roomTypeTicketKindEntity = new RoomTypeTicketKindEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldCode, code)));
            return roomTypeTicketKindEntity;
        }
        #endregion

        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        /// <returns>自动编号</returns>
        public string AddEntity(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        {
            // result holds the key returned to the caller. It starts empty and is filled from the
            // entity's Id or a new GUID.
            string result = string.Empty;
            // Identity is cleared before SQLBuilder is created, so the key branch taken below is
            // the one that writes a string Id.
            Identity = false;
            // A SortCode of null or 0 counts as unset and is replaced with the next value from
            // BaseClass.GetSequence for the current table. For example, SortCode 0 becomes that
            // sequence value, while SortCode 5 is kept.
            if (roomTypeTicketKindEntity.SortCode == null || roomTypeTicketKindEntity.SortCode == 0)
            {
                roomTypeTicketKindEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // Any non-null Id, even an empty string, is copied to result first.
            if (roomTypeTicketKindEntity.Id != null)
            {
                result = roomTypeTicketKindEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // BeginInsert
            sqlBuilder.BeginInsert(CurrentTableName, RoomTypeTicketKindEntity.FieldId);

            // 表不是自动增长, 手工设置
            if (Identity == false)
            {
                // A null or empty Id is replaced with a new GUID, written back onto the entity so
                // the caller can read it, and returned. For example, an entity with Id "" leaves
                // with a fresh GUID as both its Id and the result.
                if (string.IsNullOrEmpty(roomTypeTicketKindEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    roomTypeTicketKindEntity.Id = result;
                }
                // In this branch the key column is always given a value, from the caller's Id or
                // the GUID just made.
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldId, roomTypeTicketKindEntity.Id);
            }
            // 表是自动增长, 在Oracle和SQL Server中追加一个自动增长的
            else
            {
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RoomTypeTicketKindEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(RoomTypeTicketKindEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 主键是否设置判断
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(roomTypeTicketKindEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            roomTypeTicketKindEntity.Id = result;
                        }
                        sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldId, roomTypeTicketKindEntity.Id.ToString());
                    }
                }
            }

            // SetEntity fills the business columns. Id and the audit columns are added separately
            // because only an insert sets the Create columns.
            SetEntity(sqlBuilder, roomTypeTicketKindEntity);
            // The user id and name are written only when UserInfo is set, while CreateOn below is
            // stamped through SetDBNow in every case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeTicketKindEntity.FieldCreateOn);
            // On insert the Modified columns get the same user as the Create columns, so a new row
            // starts with both pairs filled.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeTicketKindEntity.FieldModifiedOn);

            // EndInsert
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert runs the statement; its return value is not used here, so the key
                // returned is the one chosen above.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        {
            // Unlike AddEntity, the builder gets no identity or return flags, because the key only
            // appears in the WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column SetEntity maps is rewritten from the entity, including SortCode and
            // DeletionStateCode. The Create columns are not touched, so the original creator and
            // time survive an update.
            SetEntity(sqlBuilder, roomTypeTicketKindEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeTicketKindEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is changed; an Id that matches no row
            // updates nothing.
            sqlBuilder.SetWhere(RoomTypeTicketKindEntity.FieldId, roomTypeTicketKindEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置RoomTypeTicketKind实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="roomTypeTicketKindEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, RoomTypeTicketKindEntity roomTypeTicketKindEntity)
        {
            // Each of the eight business properties maps to its Field constant. This method is
            // shared by insert and update, so a column added here is written by both, while Id and
            // the audit columns are left to the callers.
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldCode, roomTypeTicketKindEntity.Code);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldName, roomTypeTicketKindEntity.Name);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldRoomTypeID, roomTypeTicketKindEntity.RoomTypeID);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldKindno, roomTypeTicketKindEntity.Kindno);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldEnabled, roomTypeTicketKindEntity.Enabled);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldDeletionStateCode, roomTypeTicketKindEntity.DeletionStateCode);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldSortCode, roomTypeTicketKindEntity.SortCode);
            sqlBuilder.SetValue(RoomTypeTicketKindEntity.FieldDescription, roomTypeTicketKindEntity.Description);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // This deletes by the Id column through the base manager and returns its affected-row
            // count.
            return base.Delete(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="newEntity">实体新值</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(RoomTypeTicketKindEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id, so that Id must be set; ToString on
            // a null Id throws.
            RoomTypeTicketKindEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // The log is built only when both objects have the same runtime type and Equals
            // reports them different; otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // Every public property of the entity goes to BuildUpdateLog with its old and new
                // value, not only the changed ones. The pieces are appended in the order
                // reflection returns them.
                PropertyInfo[] propertyInfoArray = typeof (RoomTypeTicketKindEntity).GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newValue = propertyInfoArray[i].GetValue(newEntity, null);
                    {
                        strLog.Append(BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldValue, newValue));
                    }
                }
            }
            return strLog.ToString();
        }

        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameter">修改值</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This empty entity only maps the key to its display name through GetPropertyName. The
            // old value is read through the base GetProperty for this id and key.
            RoomTypeTicketKindEntity oldEntity = new RoomTypeTicketKindEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">多个修改参数</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once and each requested field is read from it by
            // reflection, so every key must be a public property name of the entity. Any other key
            // makes GetProperty return null, and the GetValue call then throws.
            RoomTypeTicketKindEntity oldEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strLog.ToString();
        }
    }
}
