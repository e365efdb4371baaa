/*
 * Maps tRoomUseInDateEntity objects to rows of the table named in CurrentTableName. These objects
 * hold a room's id, text, area and type, a merchant, a use date, several B-prefixed flags, an
 * OwnMoeny amount, a bill order number, a plan id, begin and end dates, a user name and lock
 * terminal/time fields. Constructors set the BaseManager state that every query reads: table, key
 * column "Id", Identity, DbHelper and UserInfo. Inserts and updates both fill business columns
 * through SetEntity before adding audit columns. GetEntity supplies the stored values that the
 * GetUpdateLog overloads compare with incoming ones through reflection.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDateManager
    /// OneCard
    /// </summary>
    public class tRoomUseInDateManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public tRoomUseInDateManager()
        {
            // Table name and key setting come from the entity class by default. Identity is
            // reassigned to false later by AddEntity, whatever keyIsIdentity holds.
            this.CurrentTableName = tRoomUseInDateEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInDateEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="table">表名称</param>
        public tRoomUseInDateManager(string tableName)
        {
            // Picks another table but leaves DbHelper and UserInfo unassigned; set DbHelper before
            // reading or writing.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInDateEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        public tRoomUseInDateManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already fixed table, key column and Identity by the time the helper is
            // stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        public tRoomUseInDateManager(BaseUserInfo userInfo)
            : this()
        {
            // This user's id and RealName are what AddEntity and UpdateEntity put into the creator
            // and modifier columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        public tRoomUseInDateManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Goes through the DbHelper constructor and then the default one, so all base state is
            // set before the user is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="table">表名称</param>
        public tRoomUseInDateManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned last, so this name overrides the entity's default table for every later
            // query through this instance.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="dtOption">数据库选项</param>
        public tRoomUseInDateManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept for BaseManager only; this class itself never reads dtOptionInfo.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 插入、更新、保存、删除 Add、Update、Save、Delete
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public string Add(tRoomUseInDateEntity tRoomUseInDateEntity)
        {
            // The string returned is the key of the new row: the Id the caller set, or a GUID made
            // by AddEntity.
            return this.AddEntity(tRoomUseInDateEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        /// <param name="identity">使用自动增量字段为关键字，默认采用Guid字符串</param>
        /// <param name="returnId">是否返回自动增长列</param>
        /// <returns>影响行数</returns>
        public string Add(tRoomUseInDateEntity tRoomUseInDateEntity, Boolean identity, bool returnId)
        {
            // Both flags persist on the instance for later calls. Identity is overwritten to false
            // inside AddEntity, while ReturnId reaches the SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tRoomUseInDateEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInDateEntity tRoomUseInDateEntity)
        {
            // Writes the SetEntity columns and modifier audit columns to the row whose Id matches,
            // and returns the count from EndUpdate.
            return this.UpdateEntity(tRoomUseInDateEntity);
        }
        #endregion


        #region public tRoomUseInDateEntity GetEntity(string id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <returns>实体</returns>
        public tRoomUseInDateEntity GetEntity(string id)
        {
            // 实例化实体
            tRoomUseInDateEntity tRoomUseInDateEntity = new tRoomUseInDateEntity(
                GetDataTable(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldId, id))
                );
            // Built from the DataTable filtered on the Id column. How an empty result ends up in
            // the entity depends on the entity constructor.
            return tRoomUseInDateEntity;
        }
        #endregion

        #region public tRoomUseInDateEntity GetEntityByCode(string Code)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="code">ID</param>
        /// <returns>实体</returns>
        public tRoomUseInDateEntity GetEntityByCode(string code)
        {
            // 实例化实体
            tRoomUseInDateEntity tRoomUseInDateEntity = new tRoomUseInDateEntity(
                GetDataTable(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldCode, code))
                );
            // Filters on Code instead of Id. Duplicate codes all come back in the DataTable, and
            // the entity constructor reads from it.
            return tRoomUseInDateEntity;
        }
        #endregion

        #region protected String AddEntity(tRoomUseInDateEntity tRoomUseInDateEntity)
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        /// <returns>自动增长列</returns>
        public String AddEntity(tRoomUseInDateEntity tRoomUseInDateEntity)
        {
            // Becomes the returned key, taken from the entity's Id or from the GUID generated
            // below.
            string returnValue = string.Empty;
            // With Identity false, the key is produced by the first branch below, and that same
            // false value goes into the SQLBuilder.
            this.Identity = false;// 暂时先关闭，不再系统建立一个序号

            // Missing or zero SortCode values are filled from the table's sequence. For example,
            // SortCode null gets the next number, and SortCode 12 is left alone.
            if (tRoomUseInDateEntity.SortCode == null || tRoomUseInDateEntity.SortCode == 0)
            {
                tRoomUseInDateEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // A caller-supplied Id is returned as-is. An Id of "" becomes returnValue "" and is
            // then swapped for a GUID below.
            if (tRoomUseInDateEntity.Id != null)
            {
                returnValue = tRoomUseInDateEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // Starts the insert with the key column named, before any value is set.
            sqlBuilder.BeginInsert(this.CurrentTableName, tRoomUseInDateEntity.FieldId);
            if (!this.Identity)
            {                
                // For example, Id null gets a fresh GUID, which is written back to the entity and
                // returned. Id "R9" is inserted and returned unchanged.
                if (string.IsNullOrEmpty(tRoomUseInDateEntity.Id))
                {
                    returnValue = BaseBusinessLogic.NewGuid();
                    tRoomUseInDateEntity.Id = returnValue;
                }
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldId, tRoomUseInDateEntity.Id);
            }
            else
            {
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))//oracle允许处理不返回一个主键
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInDateEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
                    {
                        sqlBuilder.SetFormula(tRoomUseInDateEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }                    
                }
                else
                {

                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))//Oracle数据库需要查询一次序列生成器，因为Oracle没有自动增长的功能
                    {
                        if (string.IsNullOrEmpty(tRoomUseInDateEntity.Id))
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tRoomUseInDateEntity.Id = returnValue;
                        }
                        sqlBuilder.SetValue(tRoomUseInDateEntity.FieldId, tRoomUseInDateEntity.Id);
                    }
                }
            }

            // Fills the business columns first; creator, modifier and time columns are appended
            // after them.
            this.SetEntity(sqlBuilder, tRoomUseInDateEntity);

            // The creator and modifier columns are written only with a non-null UserInfo. The
            // CreateOn and ModifiedOn columns always take the database's current time.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInDateEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInDateEntity.FieldModifiedOn);

            // Identity was set to false at the start of this method, so the else path executes the
            // insert and ignores EndInsert's result. The returned key is the one settled above.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))//Oracle数据库这里不用返回关键字
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert(); // Oracle是不返回自动增加的键值，这里只是表示插入操作结束。
            }
            return returnValue;
        }
        #endregion

        #region public int UpdateEntity(tRoomUseInDateEntity tRoomUseInDateEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInDateEntity tRoomUseInDateEntity)
        {
            // Uses the plain SQLBuilder constructor, since an update neither creates nor returns a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All SetEntity columns are sent, so properties the caller left unset are written too.
            // Load with GetEntity first to change only selected fields.
            this.SetEntity(sqlBuilder, tRoomUseInDateEntity);
            // Create columns stay as inserted; only the modifier columns and ModifiedOn are
            // refreshed.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInDateEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInDateEntity.FieldModifiedOn);

            // The row is chosen only by Id, and the EndUpdate result is returned as the
            // affected-row count.
            sqlBuilder.SetWhere(tRoomUseInDateEntity.FieldId, tRoomUseInDateEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        // 方便直接使用
        #region private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInDateEntity tRoomUseInDateEntity)
        /// <summary>
        /// SetUser
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tRoomUseInDateEntity">实体变量</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInDateEntity tRoomUseInDateEntity)
        {
            // This column list is used for both insert and update, so adding a column here makes
            // both write it.
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldCode, tRoomUseInDateEntity.Code);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldName, tRoomUseInDateEntity.Name);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldRoomID, tRoomUseInDateEntity.RoomID);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldRoomText, tRoomUseInDateEntity.RoomText);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldRoomArea, tRoomUseInDateEntity.RoomArea);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldMerchantID, tRoomUseInDateEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldUseDate, tRoomUseInDateEntity.UseDate);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldRoomTypeID, tRoomUseInDateEntity.RoomTypeID);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBLeave, tRoomUseInDateEntity.BLeave);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldState, tRoomUseInDateEntity.State);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBDirty, tRoomUseInDateEntity.BDirty);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBShortLen, tRoomUseInDateEntity.BShortLen);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBOwnMoeny, tRoomUseInDateEntity.BOwnMoeny);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBOverdue, tRoomUseInDateEntity.BOverdue);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldOwnMoeny, tRoomUseInDateEntity.OwnMoeny);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBillOrderno, tRoomUseInDateEntity.BillOrderno);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldRoomPlanID, tRoomUseInDateEntity.RoomPlanID);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldBeginLenDate, tRoomUseInDateEntity.BeginLenDate);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldEndDate, tRoomUseInDateEntity.EndDate);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldUserName, tRoomUseInDateEntity.UserName);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldKindno, tRoomUseInDateEntity.Kindno);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldLockTerminal, tRoomUseInDateEntity.LockTerminal);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldLockTime, tRoomUseInDateEntity.LockTime);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldEnabled, tRoomUseInDateEntity.Enabled);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldDeletionStateCode, tRoomUseInDateEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldSortCode, tRoomUseInDateEntity.SortCode);
            sqlBuilder.SetValue(tRoomUseInDateEntity.FieldDescription, tRoomUseInDateEntity.Description);
        }
        #endregion

        #region 删除 Delete
        /// <summary>
        /// 根据关键字删除
        /// </summary>
        /// <param name="id">keyId</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Delegates to the BaseManager Delete with an Id column match, returning the count it
            // reports.
            return this.Delete(new KeyValuePair<string, object>(tRoomUseInDateEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(tRoomUseInDateEntity newEntity)
        /// <summary>
        /// 获得修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tRoomUseInDateEntity newEntity)
        {
            // The stored row is found by the new entity's Id, which must be non-null for ToString
            // to succeed.
            tRoomUseInDateEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();           
            // If the check fails, an empty string is returned. Otherwise each public property of
            // tRoomUseInDateEntity, changed or not, is passed to BuildUpdateLog with its old and
            // new values and display name.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(tRoomUseInDateEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    Object oldProperty = properties[i].GetValue(oldEntity, null);
                    Object newProperty = properties[i].GetValue(newEntity, null);
                    strUpdateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldProperty, newProperty));                        
                }
            }
            return strUpdateLog.ToString();
        }

        /// <summary>
        /// 获得修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="keyValue">修改的值</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The empty entity exists only so GetPropertyName can map the key to its display name.
            tRoomUseInDateEntity newEntity = new tRoomUseInDateEntity();
            // BaseManager.GetProperty supplies the current value for this id and key, so no whole
            // entity is loaded.
            Object oldValue = this.GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获得修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="keyValue">键值</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loaded once for all pairs. A key that is not a property name makes GetProperty
            // return null, and the GetValue call then throws a NullReferenceException.
            tRoomUseInDateEntity oldEntity = this.GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValue in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(keyValue.Key).GetValue(oldEntity, null);
                object newValue = keyValue.Value;
                strUpdateLog.Append(this.BuildUpdateLog(keyValue.Key, oldEntity.GetPropertyName(keyValue.Key), oldValue, newValue));
            }
            // Log entries follow the order of the parameter list, and an empty list gives "".
            return strUpdateLog.ToString();
        }
        #endregion
    }
}
