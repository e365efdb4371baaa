/*
 * Persists LockerUseDetaiEntity rows, each holding Code, Name, LockerID, Tequip_detail_Id, Cardno,
 * IDNumber, UserNM, Starttime, Endtime and the common housekeeping columns, through the base
 * manager and SQLBuilder. The constructors cascade: the parameterless one sets the default table,
 * the "Id" key and identity mode, and the others add the helper, user info, table name or option
 * table. Inserts pick an Id strategy from Identity, ReturnId and the database type, then share
 * SetEntity with updates before stamping creator, modifier and timestamps. The GetUpdateLog
 * overloads compare stored values with incoming ones, so they are called before the update is
 * saved.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 设备使用详细
    /// </summary>
	public class LockerUseDetaiManager : BaseManager, IBaseManager
	{
        public LockerUseDetaiManager()
        {

			this.CurrentTableName = LockerUseDetaiEntity.TableName;
			this.PrimaryKey = "Id";
            this.Identity = LockerUseDetaiEntity.keyIsIdentity;
        }

        /// <summary>
        /// Stands alone rather than chaining to the parameterless constructor, so it repeats the
        /// key and identity setup for the given table.
        /// </summary>
        public LockerUseDetaiManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = LockerUseDetaiEntity.keyIsIdentity;
        }

        public LockerUseDetaiManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public LockerUseDetaiManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public LockerUseDetaiManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Runs the helper and user constructors first. Those set the default table name, which
        /// this table name then overrides.
        /// </summary>
        public LockerUseDetaiManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Keeps the option table on the inherited dtOptionInfo field, after the helper and user
        /// info are set.
        /// </summary>
        public LockerUseDetaiManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
		/// 新增
		/// </summary>
		/// <param name="lockerUseDetaiEntity"></param>
	    public string Add(LockerUseDetaiEntity lockerUseDetaiEntity)
	    {
	        return AddEntity(lockerUseDetaiEntity);
	    }

        /// <summary>
        /// 新增
        /// </summary>
        /// <returns></returns>
        public string Add(LockerUseDetaiEntity lockerUseDetaiEntity, bool identity, bool returnId)
        {
            // Overwrites the instance flags rather than passing them per call, so a later plain
            // Add on the same manager inherits them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(lockerUseDetaiEntity);
        }

	    /// <summary>
		/// 更新
		/// </summary>
		/// <param name="lockerUseDetaiEntity"></param>
        public int Update(LockerUseDetaiEntity lockerUseDetaiEntity)
	    {
            return UpdateEntity(lockerUseDetaiEntity);
	    }

        /// <summary>
		/// GetEntity
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        public LockerUseDetaiEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw, so no query is issued.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
		/// GetLockerUseDetaiEntity
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        public LockerUseDetaiEntity GetEntity(int id)
        {
            // Passes the id as a key/value filter on the Id column to GetDataTable and builds the
            // entity from the returned table.
            LockerUseDetaiEntity lockerUseDetaiEntity = new LockerUseDetaiEntity(base.GetDataTable(
                new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldId, id),
                0,
                null));
            return lockerUseDetaiEntity;
        }

        /// <summary>
		/// GetLockerUseDetaiEntity
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
        public LockerUseDetaiEntity GetEntityByCode(string code)
        {
            // Filters on the Code column and otherwise matches the Id lookup.
            LockerUseDetaiEntity lockerUseDetaiEntity = new LockerUseDetaiEntity(
                base.GetDataTable(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldCode, code), 0, null));
            return lockerUseDetaiEntity;
        }

        /// <summary>
		/// 增加LockerUseDetaiEntity
		/// </summary>
		/// <param name = "lockerUseDetaiEntity"></param>
		public string AddEntity(LockerUseDetaiEntity lockerUseDetaiEntity)
        {
            string returnValue = string.Empty;
            // A SortCode that is null or 0 gets the next sequence value for the current table. A
            // non-zero SortCode such as 3 is kept.
            if (!(lockerUseDetaiEntity.SortCode != null && lockerUseDetaiEntity.SortCode != 0))
            {
                lockerUseDetaiEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, LockerUseDetaiEntity.FieldId);
            // Outside identity mode the Id column takes the entity's own Id.
            if (!Identity)
            {
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldId, lockerUseDetaiEntity.Id);
            }
            else
            {
                // On Oracle or Custom without ReturnId, the Id is a SQL expression over the
                // sequence "SEQ_" plus the upper-cased table name. Oracle uses ".NEXTVAL", and
                // Custom uses "NEXT VALUE FOR".
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Custom))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(LockerUseDetaiEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.Custom)
                    {
                        sqlBuilder.SetFormula(LockerUseDetaiEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Custom))
                {
                    if (lockerUseDetaiEntity.Id == null)
                    {
                        // Nothing has assigned returnValue yet, so this branch always runs when Id
                        // is null.
                        if (string.IsNullOrEmpty(returnValue))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            returnValue = baseSequenceManager.GetSequence(base.CurrentTableName);
                        }
                        lockerUseDetaiEntity.Id = int.Parse(returnValue);
                    }
                    // A caller-supplied Id is inserted unchanged, and the method then returns an
                    // empty string, because returnValue was never filled.
                    sqlBuilder.SetValue(LockerUseDetaiEntity.FieldId, lockerUseDetaiEntity.Id);
                }
            }

            // Fills the thirteen non-key columns. The Id and audit columns are set separately.
            this.SetEntity(sqlBuilder, lockerUseDetaiEntity);
            // Creator and modifier identities are added only with a UserInfo. CreateOn and
            // ModifiedOn are always set from the database clock.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUseDetaiEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUseDetaiEntity.FieldModifiedOn);
            // EndInsert's result becomes the return value only for identity inserts on SqlServer
            // or MySql. Elsewhere it is discarded.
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
		/// 更新LockerUseDetaiEntity
		/// </summary>
		/// <param name = "lockerUseDetaiEntity"></param>
		public int UpdateEntity(LockerUseDetaiEntity lockerUseDetaiEntity)
        {
            // The builder is created without identity settings, the creation columns are left as
            // stored, and a null SortCode is not regenerated.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, lockerUseDetaiEntity);


            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(LockerUseDetaiEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerUseDetaiEntity.FieldModifiedOn);


            // The WHERE clause matches only on the entity's Id. EndUpdate's result is returned as
            // is.
            sqlBuilder.SetWhere(LockerUseDetaiEntity.FieldId, lockerUseDetaiEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared column list for insert and update. A column missing here is silently left out of
        /// both statements.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, LockerUseDetaiEntity lockerUseDetaiEntity)
        {
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldCode, lockerUseDetaiEntity.Code);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldName, lockerUseDetaiEntity.Name);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldLockerID, lockerUseDetaiEntity.LockerID);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldTequip_detail_Id, lockerUseDetaiEntity.Tequip_detail_Id);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldCardno, lockerUseDetaiEntity.Cardno);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldIDNumber, lockerUseDetaiEntity.IDNumber);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldUserNM, lockerUseDetaiEntity.UserNM);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldStarttime, lockerUseDetaiEntity.Starttime);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldEndtime, lockerUseDetaiEntity.Endtime);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldSortCode, lockerUseDetaiEntity.SortCode);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldDeletionStateCode, lockerUseDetaiEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldEnabled, lockerUseDetaiEntity.Enabled);
            sqlBuilder.SetValue(LockerUseDetaiEntity.FieldDescription, lockerUseDetaiEntity.Description);
        }



        /// <summary>
		/// 删除LockerUseDetaiEntity
		/// </summary>
		/// <param name = "id"></param>
		public int Delete(int id)
		{
            // Removes rows matching the Id column through the base manager's Delete.
            return base.Delete(new KeyValuePair<string, object>(LockerUseDetaiEntity.FieldId, id)
				);
		}


        /// <summary>
        /// 更新操作日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(LockerUseDetaiEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. An entity without an Id gives an empty
            // string, which int.Parse rejects.
            LockerUseDetaiEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            if (oldEntity.GetType().Equals(newEntity.GetType()))
            {
                // When Equals reports the two entities as equal, the log is an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // 获取所有属性
                    System.Reflection.PropertyInfo[] properties = typeof(LockerUseDetaiEntity).GetProperties();

                    int i = 0;
                    // Iterates all public properties of the entity type and reads each value from
                    // both instances by reflection.
                    while (i < properties.Length)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);

                        // Each property adds one BuildUpdateLog fragment, labelled with both the
                        // raw name and the display name from GetPropertyName.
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
            LockerUseDetaiEntity newEntity = new LockerUseDetaiEntity();
            // Fetches just the single stored field by id through the base manager. The fresh
            // entity serves only to resolve the display name.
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
            LockerUseDetaiEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys have to match entity property names exactly. Otherwise Type.GetProperty
                // returns null and GetValue throws. No parameters means an empty log.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return updateLog.ToString();
        }
	}
}
