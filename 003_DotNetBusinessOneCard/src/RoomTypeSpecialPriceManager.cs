/*
 * Stores and loads specially priced entries for room types, one row per entry, through the
 * inherited BaseManager plumbing. The constructors set the table, key column and identity flag,
 * and can attach a database helper, the acting user and option data for later calls. Inserts and
 * updates both go through SQLBuilder and share one mapping of the business columns: a room type,
 * merchant and group reference, a price and low price, and a selected date. Both write modifier
 * audit columns with database timestamps, and inserts add the creator columns. Rows are fetched by
 * Id or Code into entities, and the logging methods compare old and new values to produce a change
 * log.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 服务消费指定价格管理
    /// </summary>
    public class RoomTypeSpecialPriceManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RoomTypeSpecialPriceManager()
        {
            // The default table is the entity's TableName constant; every read and write of this
            // instance targets CurrentTableName.
            CurrentTableName = RoomTypeSpecialPriceEntity.TableName;
            PrimaryKey = "Id";
            // The initial identity flag comes from the entity; AddEntity assigns Identity again
            // before each insert.
            Identity = RoomTypeSpecialPriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public RoomTypeSpecialPriceManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so the key setup is repeated here
            // and no database helper or user is attached.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = RoomTypeSpecialPriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public RoomTypeSpecialPriceManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so table, key and identity defaults exist before the helper is
            // stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public RoomTypeSpecialPriceManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public RoomTypeSpecialPriceManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public RoomTypeSpecialPriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after this(), this(dbHelper) and the user assignment, so it overrides the
            // default table name set at the start of that chain.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">OPTION信息</param>
        public RoomTypeSpecialPriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion 构造函数

        #region 公共方法
        /// <summary>
        /// 添加记录:无Option条件
        /// </summary>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        /// <returns>自动增量编号</returns>
        public string Add(RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity)
        {
            return AddEntity(roomTypeSpecialPriceEntity);
        }

        /// <summary>
        /// 添加记录:无Option条件
        /// </summary>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        /// <param name="identity">是否自动增量</param>
        /// <param name="returnId">返回自动增量编号</param>
        /// <returns>自动增量编号</returns>
        public string Add(RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity, bool identity, bool returnId)
        {
            // These flags are kept on the instance and apply to later calls as well as this one.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(roomTypeSpecialPriceEntity);
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        /// <returns>更改的编号</returns>
        public int Update(RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity)
        {
            return UpdateEntity(roomTypeSpecialPriceEntity);
        }

        /// <summary>
        /// 获取对应实体：带数据库连接
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>对应实体</returns>
        public RoomTypeSpecialPriceEntity GetEntity(string id)
        {
            // Queries with Id as the only filter and builds the entity from the returned
            // DataTable.
            RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity = new RoomTypeSpecialPriceEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldId, id), 0, null));
            return roomTypeSpecialPriceEntity;
        }

        /// <summary>
        /// 获取对应实体：带数据库连接
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>对应实体</returns>
        public RoomTypeSpecialPriceEntity GetEntityByCode(string code)
        {
            // The same query as GetEntity, filtered on Code instead of Id.
            RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity = new RoomTypeSpecialPriceEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldCode, code), 0, null));
            return roomTypeSpecialPriceEntity;
        }

        #endregion

        #region 增删改操作
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        /// <returns>主键 - Returns:自动增量编号</returns>
        public string AddEntity(RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity)
        {
            // Holds the key to return; it stays empty unless the entity has an Id or one is
            // created below.
            string id = string.Empty;

            // Identity is set to false before the builder is made, so the builder gets false and
            // the GUID branch below runs.
            this.Identity = false;

            // 编码设置
            if (roomTypeSpecialPriceEntity.SortCode == null || roomTypeSpecialPriceEntity.SortCode == 0)
            {
                // A missing or zero SortCode takes the table's next sequence value; a non-zero one
                // is left untouched.
                roomTypeSpecialPriceEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            if (roomTypeSpecialPriceEntity.Id != null)
            {
                // A key already on the entity is kept and returned; an empty-string key is also
                // copied here but is replaced by a GUID below.
                id = roomTypeSpecialPriceEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // Opens an INSERT on the current table with Id as the key column.
            sqlBuilder.BeginInsert(CurrentTableName, RoomTypeSpecialPriceEntity.FieldId);
            // 不是自动增量，需要生成ID
            if (this.Identity == false)
            {
                if (string.IsNullOrEmpty(roomTypeSpecialPriceEntity.Id))
                {
                    // Generates a GUID for a null or empty key and stores it back on the entity so
                    // the caller can see the saved key.
                    id = BaseBusinessLogic.NewGuid();
                    roomTypeSpecialPriceEntity.Id = id;
                }
                // In this branch the key is always written explicitly, caller-supplied or
                // generated.
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldId, roomTypeSpecialPriceEntity.Id);
            }
            else
            {
                // 增量Identity
                if (ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RoomTypeSpecialPriceEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(RoomTypeSpecialPriceEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 自动增量
                    if (Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(roomTypeSpecialPriceEntity.Id))
                        {
                            // 不是自动增量返回编号
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            roomTypeSpecialPriceEntity.Id = id;
                        }
                        sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldId, roomTypeSpecialPriceEntity.Id);
                    }
                }
            }
            // Shares SetEntity with UpdateEntity, so both statements write the same set of
            // business columns.
            SetEntity(sqlBuilder, roomTypeSpecialPriceEntity);
            if (UserInfo != null)
            {
                // Creator columns are added only when a user is attached to the manager.
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldCreateBy, UserInfo.RealName);
            }
            // The creation and modification times come from the database clock and are written
            // even without a user.
            sqlBuilder.SetDBNow(RoomTypeSpecialPriceEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeSpecialPriceEntity.FieldModifiedOn);
            if (Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // The statement runs here; the return value is ignored, so the method returns the
                // key determined earlier.
                sqlBuilder.EndInsert();
            }
            // For example, an entity with a null Id returns a newly generated GUID, which is also
            // left on the entity.
            return id;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity)
        {
            // No identity flags are needed because the UPDATE only uses the key as its filter.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All mapped columns are written, including ones the caller left unset; creator and
            // creation time are not part of the UPDATE, so they stay.
            SetEntity(sqlBuilder, roomTypeSpecialPriceEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeSpecialPriceEntity.FieldModifiedOn);
            // Filters on the entity's Id, which must identify an existing row; with no match the
            // statement changes nothing.
            sqlBuilder.SetWhere(RoomTypeSpecialPriceEntity.FieldId, roomTypeSpecialPriceEntity.Id);
            // Returns EndUpdate's result, documented as rows affected; 0 means no row with that Id
            // was found.
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 对象赋值
        /// </summary>
        /// <param name="sqlBuilder">连接对象</param>
        /// <param name="roomTypeSpecialPriceEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, RoomTypeSpecialPriceEntity roomTypeSpecialPriceEntity)
        {
            // 添加其他字段
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldCode, roomTypeSpecialPriceEntity.Code);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldName, roomTypeSpecialPriceEntity.Name);
            // RoomTypeID, MerchantID and GroupNM are plain column values here; no lookup or check
            // against other tables is made.
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldRoomTypeID, roomTypeSpecialPriceEntity.RoomTypeID);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldMerchantID, roomTypeSpecialPriceEntity.MerchantID);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldGroupNM, roomTypeSpecialPriceEntity.GroupNM);
            // A single Price and LowPrice pair is stored per row, together with its SelectDate.
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldPrice, roomTypeSpecialPriceEntity.Price);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldLowPrice, roomTypeSpecialPriceEntity.LowPrice);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldSelectDate, roomTypeSpecialPriceEntity.SelectDate);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldEnabled, roomTypeSpecialPriceEntity.Enabled);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldDeletionStateCode, roomTypeSpecialPriceEntity.DeletionStateCode);
            // SortCode is included, so an insert stores any sequence value AddEntity filled in.
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldSortCode, roomTypeSpecialPriceEntity.SortCode);
            sqlBuilder.SetValue(RoomTypeSpecialPriceEntity.FieldDescription, roomTypeSpecialPriceEntity.Description);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Deletes using Id as the only filter through the base Delete, documented to return
            // the affected row count.
            return base.Delete(new KeyValuePair<string, object>(RoomTypeSpecialPriceEntity.FieldId, id));
        }
        #endregion

        #region 日志功能
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">当前实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(RoomTypeSpecialPriceEntity newEntity)
        {
            // Reads the stored row with the same key to diff against; newEntity.Id must be set,
            // since ToString is called on it.
            RoomTypeSpecialPriceEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            Type newEntityType = newEntity.GetType();
            Type oldEntityType = oldEntity.GetType();

            // 类型一致且不相同.则循环记录日志
            if (newEntityType == oldEntityType && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is visited and BuildUpdateLog's output
                // for each is appended, changed or not.
                PropertyInfo[] properities = typeof(RoomTypeSpecialPriceEntity).GetProperties();
                for (int i = 0; i < properities.Length; i++)
                {
                    object targetOld = properities[i].GetValue(oldEntity, null);
                    object targetNew = properities[i].GetValue(newEntity, null);
                    // The display name from GetPropertyName is passed along with the property's
                    // code name for the log text.
                    updateLog.Append(base.BuildUpdateLog(properities[i].Name, newEntity.GetPropertyName(properities[i].Name), targetOld, targetNew));
                }
            }
            // An empty string results when the types differ or when Equals reports the two
            // entities equal.
            return updateLog.ToString();
        }

        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <param name="parameter">参数</param>
        /// <returns>更改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Only used to resolve the display name of the key, so an empty instance is enough.
            RoomTypeSpecialPriceEntity oldEntity = new RoomTypeSpecialPriceEntity();
            // The previous value comes straight from the stored row via the base GetProperty,
            // using the id and column name.
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newObject);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>更改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once and every requested property is read from it.
            RoomTypeSpecialPriceEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            object oldObject;
            object newObject;
            foreach (KeyValuePair<string, object> keyValuePair in parameters)
            {
                // Each key has to be a public property of the entity; an unknown name makes
                // GetProperty return null and the following call throws.
                oldObject = oldEntity.GetType().GetProperty(keyValuePair.Key).GetValue(oldEntity, null);
                newObject = keyValuePair.Value;
                updateLog.Append(base.BuildUpdateLog(keyValuePair.Key, oldEntity.GetPropertyName(keyValuePair.Key), oldObject, newObject));
            }
            // Fragments are joined in the order of the list; no parameters means an empty string.
            return updateLog.ToString();
        }

        #endregion
    }
}
