/*
 * Maps tRoomUseInBookPayEntity objects, which carry an order id and number, a total amount and a
 * login date, to rows of the table named in CurrentTableName. The constructors fill state
 * inherited from BaseManager: the table name, the key column "Id", the Identity flag, DbHelper and
 * UserInfo. Every write depends on that state, so a DbHelper must be supplied before Add, Update
 * or Delete. AddEntity and UpdateEntity both use SetEntity for the business columns, then add
 * audit columns from UserInfo and the database clock. GetEntity loads the stored row that the
 * GetUpdateLog overloads compare against new values, one property at a time, joining the
 * BuildUpdateLog texts.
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
    /// tRoomUseInBookPayManager
    /// OneCard
    /// </summary>
    public class tRoomUseInBookPayManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 缺省的构造函数
        /// </summary>
        public tRoomUseInBookPayManager()
        {
            // The default table comes from the entity type. Identity starts from the entity's
            // keyIsIdentity flag, but AddEntity reassigns it to false before inserting.
            this.CurrentTableName = tRoomUseInBookPayEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInBookPayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="table">表名称</param>
        public tRoomUseInBookPayManager(string tableName)
        {
            // Only the table name is chosen here. This constructor assigns no DbHelper or
            // UserInfo, so they must be set before any database call.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tRoomUseInBookPayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        public tRoomUseInBookPayManager(IDbHelper dbHelper)
            : this()
        {
            // Chains to the default constructor first, so the table name, key column and Identity
            // are already set when the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        public tRoomUseInBookPayManager(BaseUserInfo userInfo)
            : this()
        {
            // Here the user info feeds the CreateUserId, CreateBy, ModifiedUserId and ModifiedBy
            // columns that AddEntity and UpdateEntity write.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        public tRoomUseInBookPayManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="table">表名称</param>
        public tRoomUseInBookPayManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this name replaces the entity's default
            // table while the key column and Identity keep the values the default constructor gave
            // them.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库访问</param>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="dtOption">数据库选项</param>
        public tRoomUseInBookPayManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // dtOptionInfo is stored on the BaseManager side; no member of this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 插入、更新、保存、删除 Add、Update、Save、Delete
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public string Add(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        {
            // Returns the key AddEntity wrote, which is either the entity's own Id or a newly
            // generated GUID.
            return this.AddEntity(tRoomUseInBookPayEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        /// <param name="identity">使用自动增量字段为关键字，默认采用Guid字符串</param>
        /// <param name="returnId">是否返回自动增长列</param>
        /// <returns>影响行数</returns>
        public string Add(tRoomUseInBookPayEntity tRoomUseInBookPayEntity, Boolean identity, bool returnId)
        {
            // Both flags stay on the manager after the call. AddEntity overwrites Identity with
            // false before it builds the insert, while ReturnId is passed on to the SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tRoomUseInBookPayEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        {
            // Rewrites every column listed in SetEntity, plus the modified-audit columns, on the
            // row whose Id equals the entity's Id.
            return this.UpdateEntity(tRoomUseInBookPayEntity);
        }
        #endregion


        #region public tRoomUseInBookPayEntity GetEntity(string id)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <returns>实体</returns>
        public tRoomUseInBookPayEntity GetEntity(string id)
        {
            // 实例化实体
            tRoomUseInBookPayEntity tRoomUseInBookPayEntity = new tRoomUseInBookPayEntity(
                GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldId, id))
                );
            // The entity is built from the DataTable of rows whose Id column equals id. What an
            // empty table produces is decided by the entity's constructor.
            return tRoomUseInBookPayEntity;
        }
        #endregion

        #region public tRoomUseInBookPayEntity GetEntityByCode(string Code)
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="code">ID</param>
        /// <returns>实体</returns>
        public tRoomUseInBookPayEntity GetEntityByCode(string code)
        {
            // 实例化实体
            tRoomUseInBookPayEntity tRoomUseInBookPayEntity = new tRoomUseInBookPayEntity(
                GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldCode, code))
                );
            // Works like GetEntity but filters on the Code column. If several rows share a code,
            // they all arrive in the DataTable and the entity constructor reads from it.
            return tRoomUseInBookPayEntity;
        }
        #endregion

        #region protected String AddEntity(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        /// <returns>自动增长列</returns>
        public String AddEntity(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        {
            // Holds the key returned to the caller: the entity's existing Id, or the GUID created
            // below.
            string returnValue = string.Empty;
            // Forcing Identity to false means the first branch below supplies the key. The same
            // value is also handed to the SQLBuilder constructor.
            this.Identity = false;// 暂时先关闭，不再系统建立一个序号

            // A null or zero SortCode is replaced by the next sequence value for this table. For
            // example, SortCode 0 gets a fresh number, while SortCode 5 is kept as given.
            if (tRoomUseInBookPayEntity.SortCode == null || tRoomUseInBookPayEntity.SortCode == 0)
            {
                tRoomUseInBookPayEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // Pre-fills the return value with a caller-supplied Id. An empty-string Id lands here
            // as "" and is then replaced by a GUID below.
            if (tRoomUseInBookPayEntity.Id != null)
            {
                returnValue = tRoomUseInBookPayEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // The key column is named when the insert starts, before any column value is added.
            sqlBuilder.BeginInsert(this.CurrentTableName, tRoomUseInBookPayEntity.FieldId);
            if (!this.Identity)
            {                
                // Example: an Id of null or "" gets a new GUID, which is stored back on the entity
                // so the caller can see the key it was saved under. An Id of "A1" is written
                // unchanged and returned.
                if (string.IsNullOrEmpty(tRoomUseInBookPayEntity.Id))
                {
                    returnValue = BaseBusinessLogic.NewGuid();
                    tRoomUseInBookPayEntity.Id = returnValue;
                }
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldId, tRoomUseInBookPayEntity.Id);
            }
            else
            {
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))//oracle允许处理不返回一个主键
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookPayEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookPayEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }                    
                }
                else
                {

                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))//Oracle数据库需要查询一次序列生成器，因为Oracle没有自动增长的功能
                    {
                        if (string.IsNullOrEmpty(tRoomUseInBookPayEntity.Id))
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tRoomUseInBookPayEntity.Id = returnValue;
                        }
                        sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldId, tRoomUseInBookPayEntity.Id);
                    }
                }
            }

            // Adds the business columns shared with UpdateEntity; the audit columns are appended
            // after them.
            this.SetEntity(sqlBuilder, tRoomUseInBookPayEntity);

            // Creator and modifier id and name are written only when UserInfo is present. The
            // CreateOn and ModifiedOn columns are set from the database clock in either case.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInBookPayEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInBookPayEntity.FieldModifiedOn);

            // Identity is false at this point, so the else path runs. The insert executes,
            // EndInsert's return value is discarded, and returnValue keeps the Id settled above.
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

        #region public int UpdateEntity(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        {
            // Built without the identity and return-id flags, since an update creates no key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column from SetEntity is sent, including properties the caller left unset. To
            // change only some fields, load the row with GetEntity first and edit that entity.
            this.SetEntity(sqlBuilder, tRoomUseInBookPayEntity);
            // The create columns are left untouched; only the modifier columns and ModifiedOn
            // change.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoomUseInBookPayEntity.FieldModifiedOn);

            // The row is chosen solely by Id, and whatever EndUpdate returns is passed back as the
            // affected-row count.
            sqlBuilder.SetWhere(tRoomUseInBookPayEntity.FieldId, tRoomUseInBookPayEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        // 方便直接使用
        #region private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        /// <summary>
        /// SetUser
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tRoomUseInBookPayEntity">实体变量</param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookPayEntity tRoomUseInBookPayEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is written by both
            // inserts and updates.
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldCode, tRoomUseInBookPayEntity.Code);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldName, tRoomUseInBookPayEntity.Name);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldDescription, tRoomUseInBookPayEntity.Description);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldOrderID, tRoomUseInBookPayEntity.OrderID);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldOrderNo, tRoomUseInBookPayEntity.OrderNo);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldAllMoney, tRoomUseInBookPayEntity.AllMoney);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldLoginDate, tRoomUseInBookPayEntity.LoginDate);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldEnabled, tRoomUseInBookPayEntity.Enabled);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldDeletionStateCode, tRoomUseInBookPayEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUseInBookPayEntity.FieldSortCode, tRoomUseInBookPayEntity.SortCode);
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
            // Deletes through BaseManager by matching the Id column, and returns the count that
            // call reports.
            return this.Delete(new KeyValuePair<string, object>(tRoomUseInBookPayEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(tRoomUseInBookPayEntity newEntity)
        /// <summary>
        /// 获得修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tRoomUseInBookPayEntity newEntity)
        {
            // The stored row is looked up by the new entity's Id, so newEntity.Id must not be null
            // or the ToString call throws.
            tRoomUseInBookPayEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();           
            // If this check fails, the log is the empty string. Otherwise every public property of
            // the entity type, changed or not, is passed to BuildUpdateLog, which decides what
            // text each old/new pair produces.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(tRoomUseInBookPayEntity).GetProperties();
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
            // A blank entity is created only to turn the key into a display name through
            // GetPropertyName.
            tRoomUseInBookPayEntity newEntity = new tRoomUseInBookPayEntity();
            // The old value comes from BaseManager.GetProperty for row id and column
            // parameter.Key, so no full entity is loaded here.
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
            // One entity load serves all pairs. Each key must be a property name of the entity:
            // GetProperty returns null for an unknown name, and the GetValue call then throws a
            // NullReferenceException.
            tRoomUseInBookPayEntity oldEntity = this.GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> keyValue in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(keyValue.Key).GetValue(oldEntity, null);
                object newValue = keyValue.Value;
                strUpdateLog.Append(this.BuildUpdateLog(keyValue.Key, oldEntity.GetPropertyName(keyValue.Key), oldValue, newValue));
            }
            // Entries are appended in the list's order, and an empty list yields "".
            return strUpdateLog.ToString();
        }
        #endregion
    }
}
