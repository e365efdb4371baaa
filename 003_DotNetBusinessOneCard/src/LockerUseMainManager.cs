/*
 * Saves, loads and deletes locker usage registration rows through the BaseManager and SQLBuilder
 * classes. The constructors fix the target table, the "Id" key and whether the database or the
 * caller supplies Id, and every other method works against that table. AddEntity picks one of
 * several ways to fill Id from the Identity and ReturnId flags and the database type. It then
 * writes the column set shared with UpdateEntity through SetEntity and adds audit columns.
 * UpdateEntity reuses SetEntity and matches the row on Id. The GetUpdateLog overloads read the
 * stored row and compare it with new values to build a change log string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// LockerUseMain
    /// 储物柜使用登记表
    /// </summary>
    public class LockerUseMainManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public LockerUseMainManager()
        {
            // Identity comes from the entity's static key setting, so by default AddEntity already
            // knows whether the database generates Id or the caller must supply it.
            this.CurrentTableName = LockerUseMainEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerUseMainEntity.keyIsIdentity;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so it repeats the key settings
        /// itself but targets the given table instead of the entity's default.
        /// </summary>
        public LockerUseMainManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerUseMainEntity.keyIsIdentity;
        }

        public LockerUseMainManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }

        public LockerUseMainManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public LockerUseMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public LockerUseMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so the given name replaces the default
            // table set by the parameterless constructor.
            this.CurrentTableName = tableName;
        }

        public LockerUseMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(LockerUseMainEntity lockerUseMainEntity) 添加储物柜使用登记表
        /// <summary>
        /// 添加储物柜使用登记表
        /// </summary>
        /// <param name="lockerUseMainEntity">储物柜使用登记表</param>
        public string Add(LockerUseMainEntity lockerUseMainEntity)
        {
            return this.AddEntity(lockerUseMainEntity);
        }
        #endregion

        #region public string Add(LockerUseMainEntity lockerUseMainEntity, bool identity, bool returnId) 添加储物柜使用登记表
        /// <summary>
        /// 添加储物柜使用登记表
        /// </summary>
        /// <param name="lockerUseMainEntity">储物柜使用登记表</param>
        public string Add(LockerUseMainEntity lockerUseMainEntity, bool identity, bool returnId)
        {
            // The flags are stored on the manager itself, so they stay in force for later Add and
            // AddEntity calls on the same instance, not just this one.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(lockerUseMainEntity);
        }
        #endregion

        #region public int Update(LockerUseMainEntity lockerUseMainEntity) 更新储物柜使用登记表
        /// <summary>
        /// 更新储物柜使用登记表
        /// </summary>
        /// <param name="lockerUseMainEntity">储物柜使用登记表</param>
        public int Update(LockerUseMainEntity lockerUseMainEntity)
        {
            return this.UpdateEntity(lockerUseMainEntity);
        }
        #endregion

        #region public LockerUseMainEntity GetEntity(string id) 获取储物柜使用登记表表
        /// <summary>
        /// 获取储物柜使用登记表
        /// </summary>
        /// <param name="id">标识</param>
        public LockerUseMainEntity GetEntity(string id)
        {
            // int.Parse throws before any query runs when the text is null or not a whole number,
            // for example "12a" raises a FormatException.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public LockerUseMainEntity GetEntity(int id) 获取储物柜使用登记表
        /// <summary>
        /// 获取储物柜使用登记表
        /// </summary>
        /// <param name="id">标识</param>
        public LockerUseMainEntity GetEntity(int id)
        {
            // The Id filter goes to the base GetDataTable, and the resulting table is handed
            // straight to the entity's DataTable constructor with no row count check here.
            LockerUseMainEntity lockerUseMainEntity = new LockerUseMainEntity(this.GetDataTable(new KeyValuePair<string, object>(LockerUseMainEntity.FieldId, id), 0, null));
            return lockerUseMainEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public LockerUseMainEntity GetEntityByCode(string code)
        {
            // This is the same lookup as GetEntity(int), but it filters on the Code column, so the
            // caller passes the registration code instead of the numeric key.
            LockerUseMainEntity lockerUseMainEntity = new LockerUseMainEntity(this.GetDataTable(new KeyValuePair<string, object>(LockerUseMainEntity.FieldCode, code), 0, null));
            return lockerUseMainEntity;
        }
        #endregion

        #region public string AddEntity(LockerUseMainEntity lockerUseMainEntity) 添加储物柜使用登记表
        /// <summary>
        /// 添加储物柜使用登记表
        /// </summary>
        /// <param name="lockerUseMainEntity">储物柜使用登记表</param>
        public string AddEntity(LockerUseMainEntity lockerUseMainEntity)
        {
            // This stays empty unless an Id is fetched in advance from the sequence manager or
            // returned by the insert. The caller therefore gets an empty string in every other
            // case, including every insert with Identity off.
            string returnValue = string.Empty;

            // 如果数据库中不支持自动增列，则此处为自动增加编号赋值
            if (lockerUseMainEntity.SortCode == null || (lockerUseMainEntity.SortCode == 0))
            {
                // Only a missing or zero SortCode is replaced here. A value the caller set is
                // kept, and SetEntity later writes whichever value the entity holds.
                lockerUseMainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, LockerUseMainEntity.FieldId);
            // Id is filled one of three ways. With Identity off, the caller's Id is written. With
            // Identity on and ReturnId off on Oracle or SQLite, a sequence formula is used.
            // Otherwise, on Oracle or SQLite, an Id is fetched in advance. For SqlServer or OleDb
            // with Identity on, no Id column is set at all.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(LockerUseMainEntity.FieldId, lockerUseMainEntity.Id);
            }
            else
            {
                // 如果主键不需要返回值，并且在Oracle数据库情况下
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, a table named orders gives the formula SEQ_ORDERS.NEXTVAL
                        // with a trailing space, so the sequence name is the upper-cased table
                        // name prefixed with SEQ_.
                        sqlBuilder.SetFormula(LockerUseMainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    else if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
                    {
                        // 取不重复的编号
                        sqlBuilder.SetFormula(LockerUseMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This is reached when ReturnId is true or the database is neither Oracle nor
                    // SQLite. Identity is always true here, so the test limits the advance fetch
                    // to Oracle and SQLite.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
                    {
                        if (lockerUseMainEntity.Id == null)
                        {
                            // 重新取编号
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // For example, a sequence value of "57" sets Id to 57 and leaves "57"
                            // in returnValue, which becomes the method's result. A non-numeric
                            // sequence value makes int.Parse throw before the insert.
                            lockerUseMainEntity.Id = int.Parse(returnValue);
                        }
                        // An Id the caller already set is written unchanged, and in that case
                        // returnValue stays empty.
                        sqlBuilder.SetValue(LockerUseMainEntity.FieldId, lockerUseMainEntity.Id);
                    }
                }
            }

            // This writes the business columns shared with UpdateEntity. Without a UserInfo, the
            // user Id and name columns are left out and only the two SetDBNow columns below are
            // added.
            this.SetEntity(sqlBuilder, lockerUseMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseMainEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseMainEntity.FieldCreateBy, UserInfo.RealName);
            }
            // CreateOn and ModifiedOn are both set through SetDBNow in the same insert, so a new
            // row starts with matching create and modified details.
            sqlBuilder.SetDBNow(LockerUseMainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUseMainEntity.FieldModifiedOn);
            // Only SqlServer or OleDb with Identity on take the insert's return value as the
            // result. Everywhere else the EndInsert result is discarded, and returnValue keeps any
            // Id fetched in advance.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            return returnValue;
        }
        #endregion

        #region public int UpdateEntity(LockerUseMainEntity lockerUseMainEntity) 更新储物柜使用登记表
        /// <summary>
        /// 更新储物柜使用登记表
        /// </summary>
        /// <param name="lockerUseMainEntity">储物柜使用登记表</param>
        public int UpdateEntity(LockerUseMainEntity lockerUseMainEntity)
        {
            // The plain SQLBuilder constructor is used because an update generates no key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // The same business columns as an insert are set, but only the modified-by columns and
            // timestamp are added for audit, so the create columns stay out of the statement.
            this.SetEntity(sqlBuilder, lockerUseMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUseMainEntity.FieldModifiedOn);
            // The match uses the entity's Id, so the entity must carry the key of an existing row.
            // The value from EndUpdate is returned to the caller.
            sqlBuilder.SetWhere(LockerUseMainEntity.FieldId, lockerUseMainEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, LockerUseMainEntity lockerUseMainEntity) 设置Entity的值
        /// <summary>
        /// 设置Entity的值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="lockerUseMainEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, LockerUseMainEntity lockerUseMainEntity)
        {
            // Inserts and updates both write this one list, so a column added to the entity is
            // saved only once it is added here. SortCode is written too, which is why AddEntity
            // assigns it before calling this.
            sqlBuilder.SetValue(LockerUseMainEntity.FieldCode, lockerUseMainEntity.Code);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldName, lockerUseMainEntity.Name);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldLockerID, lockerUseMainEntity.LockerID);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldTequip_detail_Id, lockerUseMainEntity.Tequip_detail_Id);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldCardno, lockerUseMainEntity.Cardno);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldUserCount, lockerUseMainEntity.UserCount);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldStarttime, lockerUseMainEntity.Starttime);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldEndtime, lockerUseMainEntity.Endtime);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldStatus, lockerUseMainEntity.Status);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldSortCode, lockerUseMainEntity.SortCode);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldDeletionStateCode, lockerUseMainEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldEnabled, lockerUseMainEntity.Enabled);
            sqlBuilder.SetValue(LockerUseMainEntity.FieldDescription, lockerUseMainEntity.Description);
        }
        #endregion

        #region public int Delete(int id) 删除储物柜使用登记表
        /// <summary>
        /// 删除储物柜使用登记表
        /// </summary>
        /// <param name="id">标识</param>
        public int Delete(int id)
        {
            // An Id filter is passed to the base Delete, and its result is returned unchanged.
            return this.Delete(new KeyValuePair<string, object>(LockerUseMainEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(LockerUseMainEntity newEntity) 获取属性改变日志
        /// <summary>
        /// 获取属性改变日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(LockerUseMainEntity newEntity)
        {
            // A null Id becomes an empty string, which int.Parse rejects with a FormatException,
            // so newEntity must already carry its key.
            LockerUseMainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // If the runtime types differ or Equals reports the two entities equal, no property is
            // compared and the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Reflection lists the public properties of LockerUseMainEntity, so each one is
                // passed to BuildUpdateLog, including any that SetEntity never writes. The
                // fragments are joined in the order reflection returns them.
                PropertyInfo[] properties = typeof(LockerUseMainEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        /// <summary>
        /// 更新时写日志(不推荐使用请修改为GetUpdateLog())
        /// </summary>
        /// <param name="id">更新的记录Id</param>
        /// <param name="parameter">新的属性值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity serves only to look up the display name for the key. The old value
            // is read from the stored row through GetProperty.
            LockerUseMainEntity newEntity = new LockerUseMainEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            string updateLog = this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
            return updateLog;
        }

        /// <summary>
        /// 更新时写日志(不推荐使用请修改为GetUpdateLog())
        /// </summary>
        /// <param name="id">更新的记录Id</param>
        /// <param name="parameters">新的属性值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once, and each old value is read from it by reflection, so
            // every key must be a property name of the entity.
            LockerUseMainEntity oldEntity = this.GetEntity(id);

            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Type.GetProperty returns null when a key matches no property, so such a key ends
                // in a NullReferenceException here. An empty list returns an empty string.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null); ;
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
