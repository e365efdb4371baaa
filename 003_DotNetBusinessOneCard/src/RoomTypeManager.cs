/*
 * Reads and writes room-type rows for one table through the inherited BaseManager plumbing. The
 * constructors set the table name, key column and identity flag, and can attach a database helper,
 * the acting user and option data, which later calls then use. Inserts and updates both build SQL
 * with SQLBuilder and share SetEntity to map the room-type columns, including a normal and a low
 * price for each weekday. Both add modifier audit columns from the current user and database-side
 * timestamps, and inserts also add the creator columns. Lookups load one row by Id or Code into an
 * entity, and the logging methods compare stored values with new ones to build a change-log
 * string.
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
    /// 房型表管理
    /// </summary>
    public class RoomTypeManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RoomTypeManager()
        {
            // The default table comes from the entity's TableName constant, and every query and
            // statement below uses CurrentTableName, so changing it redirects all reads and writes
            // of this instance.
            CurrentTableName = RoomTypeEntity.TableName;
            PrimaryKey = "Id";
            // Starts from the entity's keyIsIdentity flag; AddEntity sets Identity again at the
            // start of every insert.
            Identity = RoomTypeEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public RoomTypeManager(string tableName)
        {
            // This overload does not chain to the parameterless constructor, so it repeats the key
            // setup itself and leaves DbHelper and UserInfo at whatever BaseManager gives them.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = RoomTypeEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        public RoomTypeManager(IDbHelper dbHelper)
            : this()
        {
            // Chains through the parameterless constructor first, so the default table, key and
            // identity flag are in place before the database helper is attached.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public RoomTypeManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        public RoomTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public RoomTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The chain runs this(), then this(dbHelper), then sets the user, so the default table
            // name is assigned first and replaced here.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">OPTION信息</param>
        public RoomTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion 构造函数

        #region 公共方法
        /// <summary>
        /// 添加记录:无Option条件
        /// </summary>
        /// <param name="roomTypeEntity">实体类</param>
        /// <returns>自动增量编号</returns>
        public string Add(RoomTypeEntity roomTypeEntity)
        {
            return AddEntity(roomTypeEntity);
        }

        /// <summary>
        /// 添加记录:无Option条件
        /// </summary>
        /// <param name="roomTypeEntity">实体类</param>
        /// <param name="identity">是否自动增量</param>
        /// <param name="returnId">返回自动增量编号</param>
        /// <returns>自动增量编号</returns>
        public string Add(RoomTypeEntity roomTypeEntity, bool identity, bool returnId)
        {
            // Both flags are stored on the manager, so they stay set for any later calls on the
            // same instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(roomTypeEntity);
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="roomTypeEntity">实体类</param>
        /// <returns>更改的编号</returns>
        public int Update(RoomTypeEntity roomTypeEntity)
        {
            return UpdateEntity(roomTypeEntity);
        }

        /// <summary>
        /// 获取对应实体：带数据库连接
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>对应实体</returns>
        public RoomTypeEntity GetEntity(string id)
        {
            // Filters on the Id column and hands the resulting DataTable to the entity
            // constructor, which fills the entity from it.
            RoomTypeEntity roomTypeEntity = new RoomTypeEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeEntity.FieldId, id), 0, null));
            return roomTypeEntity;
        }

        /// <summary>
        /// 获取对应实体：带数据库连接
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>对应实体</returns>
        public RoomTypeEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but keyed on the Code column instead of Id.
            RoomTypeEntity roomTypeEntity = new RoomTypeEntity(GetDataTable(new KeyValuePair<string, object>(RoomTypeEntity.FieldCode, code), 0, null));
            return roomTypeEntity;
        }

        #endregion

        #region 增删改操作
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="roomTypeEntity">实体类</param>
        /// <returns>主键 - Returns:自动增量编号</returns>
        public string AddEntity(RoomTypeEntity roomTypeEntity)
        {
            // Stays empty unless the entity carries an Id or one is generated below; this is the
            // value the method returns.
            string id = string.Empty;

            // Identity is cleared before the SQLBuilder is created, so the builder receives false
            // and the GUID branch below is the one taken.
            this.Identity = false;

            // 编码设置
            if (roomTypeEntity.SortCode == null || roomTypeEntity.SortCode == 0)
            {
                // A null or zero sort code is replaced with the next sequence value for this
                // table; any non-zero value the caller set is kept as is.
                roomTypeEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // Captures a caller-supplied Id so it is returned unchanged; an empty string is copied
            // too but is then replaced by a GUID below.
            if (roomTypeEntity.Id != null)
            {
                id = roomTypeEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // Starts an INSERT into the current table, naming Id as the key column.
            sqlBuilder.BeginInsert(CurrentTableName, RoomTypeEntity.FieldId);
            // 不是自动增量，需要生成ID
            if (this.Identity == false)
            {
                // A null or empty Id gets a new GUID, written back to the entity so the caller can
                // see the key that was stored.
                if (string.IsNullOrEmpty(roomTypeEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    roomTypeEntity.Id = id;
                }
                // The key column is always set explicitly in this branch, with either the caller's
                // value or the new GUID.
                sqlBuilder.SetValue(RoomTypeEntity.FieldId, roomTypeEntity.Id);
            }
            else
            {
                // 增量Identity
                if (ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RoomTypeEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(RoomTypeEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 自动增量
                    if (Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(roomTypeEntity.Id))
                        {
                            // 不是自动增量返回编号
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            roomTypeEntity.Id = id;
                        }
                        sqlBuilder.SetValue(RoomTypeEntity.FieldId, roomTypeEntity.Id);
                    }
                }
            }
            // Writes the business columns through the same mapping UpdateEntity uses, so inserts
            // and updates cover the same fields.
            SetEntity(sqlBuilder, roomTypeEntity);
            if (UserInfo != null)
            {
                // Creator columns are filled only when a user is attached; without one they are
                // left out of the statement.
                sqlBuilder.SetValue(RoomTypeEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Timestamps use the database's current time, not the application clock, and are set
            // even when no user is attached.
            sqlBuilder.SetDBNow(RoomTypeEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeEntity.FieldModifiedOn);
            if (Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert executes the statement; its result is not kept, so the key returned is
                // the one worked out above.
                sqlBuilder.EndInsert();
            }
            // For example, an entity with a null Id comes back with the same new GUID both as this
            // return value and on its Id property.
            return id;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="roomTypeEntity">实体类</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(RoomTypeEntity roomTypeEntity)
        {
            // Built without identity flags because the key is not written here, only used in the
            // WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every mapped column goes into the UPDATE, so fields left unset on the entity are
            // sent as they are; the create columns are not included, so the original creator and
            // creation time stay.
            SetEntity(sqlBuilder, roomTypeEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(RoomTypeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(RoomTypeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RoomTypeEntity.FieldModifiedOn);
            // Matches on the entity's Id, so it must carry the key of an existing row; with no
            // matching row nothing changes.
            sqlBuilder.SetWhere(RoomTypeEntity.FieldId, roomTypeEntity.Id);
            // Returns EndUpdate's result, documented as rows affected, so 0 means no row had that
            // Id.
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 对象赋值
        /// </summary>
        /// <param name="sqlBuilder">连接对象</param>
        /// <param name="roomTypeEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, RoomTypeEntity roomTypeEntity)
        {
            // 添加其他字段
            sqlBuilder.SetValue(RoomTypeEntity.FieldCode, roomTypeEntity.Code);
            sqlBuilder.SetValue(RoomTypeEntity.FieldName, roomTypeEntity.Name);
            sqlBuilder.SetValue(RoomTypeEntity.FieldYJ, roomTypeEntity.YJ);
            sqlBuilder.SetValue(RoomTypeEntity.FieldYJKindno, roomTypeEntity.YJKindno);
            sqlBuilder.SetValue(RoomTypeEntity.FieldIColor, roomTypeEntity.IColor);
            sqlBuilder.SetValue(RoomTypeEntity.FieldEnabled, roomTypeEntity.Enabled);
            sqlBuilder.SetValue(RoomTypeEntity.FieldDeletionStateCode, roomTypeEntity.DeletionStateCode);
            // SortCode is written here as well, so on insert it carries any sequence value
            // AddEntity assigned.
            sqlBuilder.SetValue(RoomTypeEntity.FieldSortCode, roomTypeEntity.SortCode);
            sqlBuilder.SetValue(RoomTypeEntity.FieldDescription, roomTypeEntity.Description);
            sqlBuilder.SetValue(RoomTypeEntity.FieldMerchantID, roomTypeEntity.MerchantID);
            // From here the prices come in pairs, a normal and a low price, first the usual pair
            // and then one pair per weekday from MoneyDay to SunDay.
            sqlBuilder.SetValue(RoomTypeEntity.FieldUsualPrice, roomTypeEntity.UsualPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldUsualLowPrice, roomTypeEntity.UsualLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldMoneyDayPrice, roomTypeEntity.MoneyDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldMoneyDayLowPrice, roomTypeEntity.MoneyDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldThuesDayPrice, roomTypeEntity.ThuesDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldThuesDayLowPrice, roomTypeEntity.ThuesDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldThirstDayPrice, roomTypeEntity.ThirstDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldThirstDayLowPrice, roomTypeEntity.ThirstDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldFourthDayPrice, roomTypeEntity.FourthDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldFourthDayLowPrice, roomTypeEntity.FourthDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldFiveDayPrice, roomTypeEntity.FiveDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldFiveDayLowPrice, roomTypeEntity.FiveDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldSixDayPrice, roomTypeEntity.SixDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldSixDayLowPrice, roomTypeEntity.SixDayLowPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldSunDayPrice, roomTypeEntity.SunDayPrice);
            sqlBuilder.SetValue(RoomTypeEntity.FieldSunDayLowPrice, roomTypeEntity.SunDayLowPrice);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Passes Id as the single filter to the base Delete, whose result is documented as the
            // affected row count.
            return base.Delete(new KeyValuePair<string, object>(RoomTypeEntity.FieldId, id));
        }
        #endregion

        #region 日志功能
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">当前实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(RoomTypeEntity newEntity)
        {
            // Loads the stored row with the same Id for comparison; newEntity.Id must not be null,
            // since ToString is called on it.
            RoomTypeEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            Type newEntityType = newEntity.GetType();
            Type oldEntityType = oldEntity.GetType();

            // 类型一致且不相同.则循环记录日志
            if (newEntityType == oldEntityType && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type and appends whatever
                // BuildUpdateLog returns for each, whether or not its value changed.
                PropertyInfo[] properities = typeof(RoomTypeEntity).GetProperties();
                for (int i = 0; i < properities.Length; i++)
                {
                    object targetOld = properities[i].GetValue(oldEntity, null);
                    object targetNew = properities[i].GetValue(newEntity, null);
                    // GetPropertyName supplies the display name shown in the log next to the
                    // property's code name.
                    updateLog.Append(base.BuildUpdateLog(properities[i].Name, newEntity.GetPropertyName(properities[i].Name), targetOld, targetNew));
                }
            }
            // Empty when the two types differ or when Equals reports the two entities equal.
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
            // A blank entity is enough here because it is only used to look up the property's
            // display name.
            RoomTypeEntity oldEntity = new RoomTypeEntity();
            // The old value is read from the stored row by id and column name through the base
            // GetProperty, not from a loaded entity.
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
            // Loads the full stored row once, then reads each requested property from that single
            // copy.
            RoomTypeEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            object oldObject;
            object newObject;
            foreach (KeyValuePair<string, object> keyValuePair in parameters)
            {
                // Each key must be a public property name of the entity; an unknown key makes
                // GetProperty return null and the call then throws.
                oldObject = oldEntity.GetType().GetProperty(keyValuePair.Key).GetValue(oldEntity, null);
                newObject = keyValuePair.Value;
                updateLog.Append(base.BuildUpdateLog(keyValuePair.Key, oldEntity.GetPropertyName(keyValuePair.Key), oldObject, newObject));
            }
            // One log fragment per parameter, in list order; an empty list gives an empty string.
            return updateLog.ToString();
        }

        #endregion
    }
}
