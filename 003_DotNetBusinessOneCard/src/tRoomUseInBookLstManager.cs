/*
 * Stores and reads room-booking list rows (房台预定列表) in one table on top of the shared BaseManager
 * plumbing. Constructors fix the table name, key column and identity flag. Add, Update, Delete and
 * GetEntity then pass the work to AddEntity, UpdateEntity or the base data helpers. AddEntity and
 * UpdateEntity each build a statement with a SQLBuilder and call the private SetEntity, so insert
 * and update write the same business columns, with audit user and timestamp columns around them.
 * The GetUpdateLog overloads first read the stored row and then pair each old value with a new one
 * through BuildUpdateLog to produce change-log text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房台预定列表
    /// </summary>
    public class tRoomUseInBookLstManager : BaseManager, IBaseManager
    {

        /// <summary>
        /// 默认构造方法
        /// </summary>
        public tRoomUseInBookLstManager()
            : base()
        {
            // The table name, key column name and identity flag come from the entity type; every
            // constructor that chains through this() starts from these defaults.
            this.CurrentTableName = tRoomUseInBookLstEntity.TableName;
            this.PrimaryKey = "Id";
            Identity = tRoomUseInBookLstEntity.keyIsIdentity;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tRoomUseInBookLstManager(string tableName)
        {
            // This overload does not chain to this(), so it repeats the key and identity setup
            // itself and only swaps in the given table name.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = tRoomUseInBookLstEntity.keyIsIdentity;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="dbHelper">数据层连接字符串</param>
        public tRoomUseInBookLstManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after the default constructor, so the table defaults are already in place when
            // the helper is attached.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookLstManager(BaseUserInfo userInfo)
            : this()
        {
            // While UserInfo stays null, inserts and updates skip the user id and name audit
            // columns and set only the timestamps.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="dbHelper">数据层连接字符串</param>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookLstManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">表名称</param>
        public tRoomUseInBookLstManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have set the entity's default table, so this
            // name wins for queries and for the SortCode sequence in AddEntity.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookLstManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept on the inherited dtOptionInfo member; nothing in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 房台预定列表
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity"></param>
        /// <returns></returns>
        public string Add(tRoomUseInBookLstEntity tRoomUseInBookLstEntity)
        {
            // Uses whatever ReturnId this instance already carries.
            return AddEntity(tRoomUseInBookLstEntity);
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(tRoomUseInBookLstEntity tRoomUseInBookLstEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            // ReturnId is later handed to the SQLBuilder that AddEntity creates.
            this.ReturnId = returnId;
            return AddEntity(tRoomUseInBookLstEntity);
        }

        /// <summary>
        /// 根据实体 更新
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity">房台预定列表 实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInBookLstEntity tRoomUseInBookLstEntity)
        {
            return UpdateEntity(tRoomUseInBookLstEntity);
        }

        /// <summary>
        /// 根据ID查询对象
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>房台预定列表 实体</returns>
        public tRoomUseInBookLstEntity GetEntity(string id)
        {
            // Filters the table on the Id column and lets the entity constructor fill itself from
            // the resulting DataTable.
            tRoomUseInBookLstEntity tRoomUseInBookLstEntity = new tRoomUseInBookLstEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldId, id), 0, null));
            return tRoomUseInBookLstEntity;
        }

        /// <summary>
        /// 根据代码查询对象
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>房台预定列表 实体</returns>
        public tRoomUseInBookLstEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but filtered on the Code column; nothing here requires Code
            // to be unique.
            tRoomUseInBookLstEntity tRoomUseInBookLstEntity = new tRoomUseInBookLstEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldCode, code), 0, null));
            return tRoomUseInBookLstEntity;
        }



        /// <summary>
        /// 插入房台预定列表实体
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity">房台预定列表 实体</param>
        public string AddEntity(tRoomUseInBookLstEntity tRoomUseInBookLstEntity)
        {
            // Holds the key this method returns: the caller's Id, or a key generated below.
            string result = string.Empty;
            Identity = false;
            // 如果排序字段为空，将自动获取一个当前列最大值加1的值
            if (tRoomUseInBookLstEntity.SortCode == null || tRoomUseInBookLstEntity.SortCode == 0)
            {
                // The sequence is looked up by CurrentTableName, so a manager built with a custom
                // table name numbers from that table's sequence; an explicit non-zero SortCode is
                // kept as given.
                tRoomUseInBookLstEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // A non-null Id, even an empty string, is copied into result; the empty case is
            // replaced by a GUID below.
            if (tRoomUseInBookLstEntity.Id != null)
            {
                result = tRoomUseInBookLstEntity.Id.ToString();
            }

            // The builder receives this instance's ReturnId together with the Identity value
            // assigned just above.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tRoomUseInBookLstEntity.FieldId);
            // SQL SERVER
            if (!Identity)
            {
                if (string.IsNullOrEmpty(tRoomUseInBookLstEntity.Id))
                {
                    // The new GUID is written onto the passed entity as well as into result, so
                    // the caller can read the new key from either.
                    result = BaseBusinessLogic.NewGuid();
                    tRoomUseInBookLstEntity.Id = result;
                }
                // The key column is given an explicit value on this path, so the database does not
                // have to produce it.
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldId, tRoomUseInBookLstEntity.Id);
            }
            else
            {

                //从序列取ID //最好这样写，如果返回ID，则取序列ID ORACLE
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // ORACLE
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookLstEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    // DB2
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookLstEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(tRoomUseInBookLstEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);

                            }
                            tRoomUseInBookLstEntity.Id = result;
                        }
                        sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldId, tRoomUseInBookLstEntity.Id);
                    }
                }
            }
            // Business columns are added after the key, and the audit columns follow.
            SetEntity(sqlBuilder, tRoomUseInBookLstEntity);
            if (UserInfo != null)
            {
                // Creator fields are set only when UserInfo is present; CreateOn is set either
                // way.
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldCreateBy, UserInfo.RealName);
            }
            // 创建日期
            sqlBuilder.SetDBNow(tRoomUseInBookLstEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                // On insert, the modifier user fields repeat the creator fields, so a new row
                // starts with the same user in both.
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // 修改日期
            sqlBuilder.SetDBNow(tRoomUseInBookLstEntity.FieldModifiedOn);
            //MSSQL自增类型主键直接取返回的自增主键值
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert runs the statement; its return value is not used on this path.
                sqlBuilder.EndInsert();
            }
            // Example: an entity with Id null and SortCode 0 gets a sequence SortCode and a new
            // GUID as Id, and that GUID is what comes back here.
            return result;
        }
        /// <summary>
        /// 根据实体 更新
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity">房台预定列表 实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInBookLstEntity tRoomUseInBookLstEntity)
        {
            // This builder gets no identity or return flags, because on update the key is used
            // only in the WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The statement assigns every column that SetEntity lists, not just the changed ones,
            // so pass an entity that was loaded with GetEntity and then edited.
            SetEntity(sqlBuilder, tRoomUseInBookLstEntity);

            if (UserInfo != null)
            {
                // Create columns are never touched on update; apart from business columns, only
                // the modifier fields and ModifiedOn change.
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // 修改日期
            sqlBuilder.SetDBNow(tRoomUseInBookLstEntity.FieldModifiedOn);
            // The row is matched only by Id, so the entity must carry the stored key.
            sqlBuilder.SetWhere(tRoomUseInBookLstEntity.FieldId, tRoomUseInBookLstEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 插入、更新公用
        /// </summary>
        /// <param name="tRoomUseInBookLstEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookLstEntity tRoomUseInBookLstEntity)
        {
            // Neither the key nor the audit columns are in this list; a new business column must
            // be added here for insert and update to write it.
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldCode, tRoomUseInBookLstEntity.Code);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldName, tRoomUseInBookLstEntity.Name);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldOrderID, tRoomUseInBookLstEntity.OrderID);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldMerchantID, tRoomUseInBookLstEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldRoomTypeID, tRoomUseInBookLstEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldBookCount, tRoomUseInBookLstEntity.BookCount);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldBeginUseDate, tRoomUseInBookLstEntity.BeginUseDate);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldEndUseDate, tRoomUseInBookLstEntity.EndUseDate);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldRoomID, tRoomUseInBookLstEntity.RoomID);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldRoomText, tRoomUseInBookLstEntity.RoomText);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldTRoomUseInMain, tRoomUseInBookLstEntity.TRoomUseInMain);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldState, tRoomUseInBookLstEntity.State);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldRoomArea, tRoomUseInBookLstEntity.RoomArea);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldEnabled, tRoomUseInBookLstEntity.Enabled);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldDeletionStateCode, tRoomUseInBookLstEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldSortCode, tRoomUseInBookLstEntity.SortCode);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldDescription, tRoomUseInBookLstEntity.Description);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldBookMoney, tRoomUseInBookLstEntity.BookMoney);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldBackMoney, tRoomUseInBookLstEntity.BackMoney);
            sqlBuilder.SetValue(tRoomUseInBookLstEntity.FieldBackCount, tRoomUseInBookLstEntity.BackCount);
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="id">主键ID</param>
        public int Delete(string id)
        {
            // Wraps the id as the single key/value condition for the base Delete overload.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookLstEntity.FieldId, id) });
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(tRoomUseInBookLstEntity newEntity)
        {
            // newEntity.Id must be set, since calling ToString on a null Id throws; the stored row
            // is read before any comparison.
            tRoomUseInBookLstEntity oldEntity = GetEntity(newEntity.Id.ToString());

            StringBuilder bufferLog = new StringBuilder();
            // Properties are compared only when Equals reports the two entities as different;
            // otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Reflection walks every public property of the entity type, and BuildUpdateLog's
                // output for each one, changed or not, is appended.
                PropertyInfo[] properties = typeof(tRoomUseInBookLstEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    // GetPropertyName supplies the display name; the raw property name is passed
                    // alongside it.
                    bufferLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return bufferLog.ToString();
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only to look up the display name for parameter.Key.
            tRoomUseInBookLstEntity tRoomUseInBookLstEntity = new tRoomUseInBookLstEntity();
            // The old value is read from storage for the single field named by parameter.Key, so
            // that key must suit both GetProperty and GetPropertyName.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tRoomUseInBookLstEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once and reused for every parameter.
            tRoomUseInBookLstEntity tRoomUseInBookLstEntity = GetEntity(id);
            StringBuilder bufferLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // parameter.Key must exactly match a public property name of the entity; otherwise
                // reflection's GetProperty returns null and GetValue throws
                // NullReferenceException.
                object oldValue = tRoomUseInBookLstEntity.GetType().GetProperty(parameter.Key).GetValue(tRoomUseInBookLstEntity, null);
                object newValue = parameter.Value;
                bufferLog.Append(BuildUpdateLog(parameter.Key, tRoomUseInBookLstEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Log entries appear in the order of the parameters list.
            return bufferLog.ToString();
        }
        #endregion
    }
}
