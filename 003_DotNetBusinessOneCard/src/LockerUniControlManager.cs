/*
 * Stores and reads LockerUniControlEntity rows in the table named by
 * LockerUniControlEntity.TableName, or in a table the caller names, through the base manager and
 * SQLBuilder, and builds change-log text from stored and new values. The constructors chain so
 * that the parameterless one sets the table, the "Id" key column and the identity mode, and the
 * later ones add the database helper, user info or option table. AddEntity decides how the Id
 * column is filled from Identity, ReturnId and the database type. AddEntity and UpdateEntity both
 * use SetEntity for the ordinary columns and then stamp the audit columns. The GetUpdateLog
 * overloads read the stored row, so they have to run before the new values are written, or old and
 * new will match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 集控管理
    /// </summary>
    public class LockerUniControlManager : BaseManager, IBaseManager
    {
        public LockerUniControlManager()
        {

            this.CurrentTableName = LockerUniControlEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerUniControlEntity.keyIsIdentity;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it sets the key column and identity
        /// mode itself. No database helper is passed in here.
        /// </summary>
        public LockerUniControlManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerUniControlEntity.keyIsIdentity;
        }

        public LockerUniControlManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public LockerUniControlManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public LockerUniControlManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the helper constructor, which has already set the default table name. The
        /// given name then replaces it.
        /// </summary>
        public LockerUniControlManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public LockerUniControlManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
		/// 新增
		/// </summary>
		/// <param name="lockerUniControlEntity"></param>
	    public string Add(LockerUniControlEntity lockerUniControlEntity)
	    {
	        return AddEntity(lockerUniControlEntity);
	    }

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        public string Add(LockerUniControlEntity lockerUniControlEntity, bool identity, bool returnId)
        {
            // These flags are kept on the instance, so they also govern every later AddEntity call
            // on the same manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(lockerUniControlEntity);
        }

	    /// <summary>
		/// 更新
		/// </summary>
		/// <param name="lockerUniControlEntity"></param>
        public int Update(LockerUniControlEntity lockerUniControlEntity)
	    {
            return UpdateEntity(lockerUniControlEntity);
	    }

        /// <summary>
		/// GetEntity
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        public LockerUniControlEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, for example "abc", before any query
            // runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
		/// GetLockerUniControlEntity
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        public LockerUniControlEntity GetEntity(int id)
        {
            // Queries rows whose Id column equals id and hands the resulting table to the entity
            // constructor, which fills the entity from it.
            LockerUniControlEntity lockerUniControlEntity = new LockerUniControlEntity(base.GetDataTable(
                new KeyValuePair<string, object>(LockerUniControlEntity.FieldId, id),
                0,
                null));
            return lockerUniControlEntity;
        }

        /// <summary>
		/// GetLockerUniControlEntity
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
        public LockerUniControlEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but matched on the Code column instead of the key.
            LockerUniControlEntity lockerUniControlEntity = new LockerUniControlEntity(
                base.GetDataTable(new KeyValuePair<string, object>(LockerUniControlEntity.FieldCode, code), 0, null));
            return lockerUniControlEntity;
        }

        /// <summary>
		/// 增加LockerUniControlEntity
		/// </summary>
		/// <param name = "lockerUniControlEntity"></param>
		public string AddEntity(LockerUniControlEntity lockerUniControlEntity)
        {
            string returnValue = string.Empty;
            // A missing or zero SortCode is replaced from the table's sequence. For example,
            // SortCode 0 gets a new sequence value, while SortCode 7 is kept.
            if (!(lockerUniControlEntity.SortCode != null && lockerUniControlEntity.SortCode != 0))
            {
                lockerUniControlEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, LockerUniControlEntity.FieldId);
            // Without identity mode the caller's Id is inserted as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(LockerUniControlEntity.FieldId, lockerUniControlEntity.Id);
            }
            else
            {
                // Identity mode without a returned Id on Oracle or Custom: the database computes
                // the Id from a sequence named from the upper-cased table. For example, a table
                // "abc" gives "SEQ_ABC.NEXTVAL" on Oracle.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Custom))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(LockerUniControlEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.Custom)
                    {
                        sqlBuilder.SetFormula(LockerUniControlEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Custom))
                {
                    if (lockerUniControlEntity.Id == null)
                    {
                        // returnValue is still empty at this point, so this check always passes
                        // and a sequence value is always fetched.
                        if (string.IsNullOrEmpty(returnValue))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            returnValue = baseSequenceManager.GetSequence(base.CurrentTableName);
                        }
                        lockerUniControlEntity.Id = int.Parse(returnValue);
                    }
                    // If the entity already carried an Id, that Id is inserted and returnValue
                    // stays empty, so the method returns an empty string.
                    sqlBuilder.SetValue(LockerUniControlEntity.FieldId, lockerUniControlEntity.Id);
                }
            }

            // Writes the shared business columns. Id and the audit columns are handled around this
            // call.
            this.SetEntity(sqlBuilder, lockerUniControlEntity);
            // The creator and modifier columns are filled only when UserInfo is set. Both
            // timestamps always come from the database's current time.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUniControlEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUniControlEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUniControlEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUniControlEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUniControlEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUniControlEntity.FieldModifiedOn);
            // Only identity inserts on SqlServer or MySql return EndInsert's result as text.
            // Non-identity inserts return an empty string.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }

        /// <summary>
		/// 更新LockerUniControlEntity
		/// </summary>
		/// <param name = "lockerUniControlEntity"></param>
		public int UpdateEntity(LockerUniControlEntity lockerUniControlEntity)
        {
            // The builder gets no identity flags here, and the creation columns are left
            // untouched. SortCode is written as it stands, even when null or zero.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, lockerUniControlEntity);


            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUniControlEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUniControlEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUniControlEntity.FieldModifiedOn);


            // The row is chosen only by the entity's Id, and the method returns EndUpdate's
            // result.
            sqlBuilder.SetWhere(LockerUniControlEntity.FieldId, lockerUniControlEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update, this writes nine columns and excludes Id and the audit
        /// fields, so a new column must be added here to be saved on both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, LockerUniControlEntity lockerUniControlEntity)
        {
            sqlBuilder.SetValue(LockerUniControlEntity.FieldCode, lockerUniControlEntity.Code);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldName, lockerUniControlEntity.Name);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldUniCode, lockerUniControlEntity.UniCode);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldSType, lockerUniControlEntity.SType);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldStatus, lockerUniControlEntity.Status);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldSortCode, lockerUniControlEntity.SortCode);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldDeletionStateCode, lockerUniControlEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldEnabled, lockerUniControlEntity.Enabled);
            sqlBuilder.SetValue(LockerUniControlEntity.FieldDescription, lockerUniControlEntity.Description);
        }



        /// <summary>
		/// 删除LockerUniControlEntity
		/// </summary>
		/// <param name = "id"></param>
		public int Delete(int id)
		{
            // Deletes by the Id column through the base manager.
            return base.Delete(new KeyValuePair<string, object>(LockerUniControlEntity.FieldId, id)
				);
		}


        /// <summary>
        /// 更新操作日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(LockerUniControlEntity newEntity)
        {
            // Loads the stored version through the string overload. A null Id turns into an empty
            // string, which int.Parse rejects.
            LockerUniControlEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            if (oldEntity.GetType().Equals(newEntity.GetType()))
            {
                // No log entries are built when Equals reports the stored and new entity as equal.
                if (!oldEntity.Equals(newEntity))
                {
                    // 获取所有属性
                    System.Reflection.PropertyInfo[] properties = typeof(LockerUniControlEntity).GetProperties();

                    int i = 0;
                    // Walks every public property of the entity type, reading the old and new
                    // value through reflection.
                    while (i < properties.Length)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);

                        // GetPropertyName supplies the display name that goes into each log entry
                        // next to the raw property name.
                        updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));

                        i++;
                    }
                }
            }

            return updateLog.ToString();
        }

        /// <summary>
        /// 更新操作日志
        /// </summary>
        /// <param name="id">当前实体ID</param>
        /// <param name="parameter">指定属性和值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            LockerUniControlEntity newEntity = new LockerUniControlEntity();
            // Reads only the one stored value through the base manager. The blank entity is used
            // only to look up the display name.
            object oldValue = base.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 更新操作日志
        /// </summary>
        /// <param name="id">当前实体ID</param>
        /// <param name="parameters">指定属性和值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            LockerUniControlEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be an exact property name of the entity. For an unknown key
                // Type.GetProperty returns null and the GetValue call throws. An empty list gives
                // an empty string.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return updateLog.ToString();
        }
    }
}
