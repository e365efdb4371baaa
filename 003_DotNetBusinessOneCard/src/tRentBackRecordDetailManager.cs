/*
 * Stores and reads tRentBackRecordDetail rows through the BaseManager and SQLBuilder layer. The
 * constructors fix the table name, the "Id" primary key and, optionally, a database helper and
 * current user, and every later call reads these. Inserts and updates both take their business
 * columns from SetEntity and then stamp the create and modify columns, so a column added there
 * reaches both paths. Reads and deletes filter on one key-value pair, either Id or Code. The
 * GetUpdateLog overloads load the stored row and pass old and new values, one property at a time,
 * to BuildUpdateLog to build a change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using System.Linq;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRentBackRecordDetail
	/// </summary>
	public class tRentBackRecordDetailManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Default setup reads the table name and the identity flag from the entity's static
		/// members and fixes "Id" as the primary key. Every other constructor except the table-name
		/// one chains to this, so a change here reaches them too.
		/// </summary>
		public tRentBackRecordDetailManager()
		{
			CurrentTableName = tRentBackRecordDetailEntity.TableName;
			PrimaryKey = "Id";
			Identity = tRentBackRecordDetailEntity.keyIsIdentity;
		}
	
	     /// <summary>
	     /// Same settings as the default constructor, but against a caller-given table; no DbHelper
	     /// or UserInfo is assigned on this path.
	     /// </summary>
	     public tRentBackRecordDetailManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tRentBackRecordDetailEntity.keyIsIdentity;
		}
    
		public tRentBackRecordDetailManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
        public tRentBackRecordDetailManager(BaseUserInfo userInfo): this()
        {
            this.UserInfo = userInfo;
        }
		public tRentBackRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
		/// <summary>
		/// The chain runs the default constructor first, which sets the entity's own table, and
		/// only then replaces the table name. Every statement built afterwards therefore targets
		/// tableName.
		/// </summary>
		public tRentBackRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}
        public tRentBackRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo): this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

        #region public string Add(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
	    /// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentBackRecordDetailEntity">实体</param>
		/// <returns>返回主键</returns>
        public string Add(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		{
			return this.AddEntity(tRentBackRecordDetailEntity);
		}
		#endregion

        #region public string Add(tRentBackRecordDetailEntity tRentBackRecordDetailEntity, bool identity, bool returnId)
	    /// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentBackRecordDetailEntity">实体</param>
		/// <param name="identity">自动递增(如果为自动递增,方法将会更改原实体的主键)</param>
		/// <param name="returnId">返回主键</param>
		/// <returns>返回主键</returns>
        public string Add(tRentBackRecordDetailEntity tRentBackRecordDetailEntity, bool identity, bool returnId)
		{
            // AddEntity overwrites the identity flag set here with false before building the
            // insert. The ReturnId set here reaches its SQLBuilder unchanged.
            this.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(tRentBackRecordDetailEntity);
		}
		#endregion

		#region public int Update(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tRentBackRecordDetailEntity">实体</param>
		public int Update(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		{
			return this.UpdateEntity(tRentBackRecordDetailEntity);
		}
		#endregion

		#region public tRentBackRecordDetailEntity GetEntity(string id)
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public tRentBackRecordDetailEntity GetEntity(string id)
		{
			// Filters the table on Id equal to id and builds the entity from the DataTable that
			// comes back.
			tRentBackRecordDetailEntity tRentBackRecordDetailEntity = new tRentBackRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldId, id)));
			return tRentBackRecordDetailEntity;
		}
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tRentBackRecordDetailEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but matching the Code column instead of Id.
            tRentBackRecordDetailEntity tRentBackRecordDetailEntity = new tRentBackRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(
                tRentBackRecordDetailEntity.FieldCode, code)));
            return tRentBackRecordDetailEntity;
        }
		#endregion

		#region public string AddEntity(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentBackRecordDetailEntity">tRentBackRecordDetailEntity</param>
		/// <returns>主键</returns>
		public string AddEntity(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		{
			// id is the value returned. It is the entity's Id as given, or the GUID created below
			// when that Id is null or empty.
			string id = string.Empty;
            // Identity is reset to false on every call before the builder is made. The key is
            // therefore the entity's Id or a new GUID, whatever flag the constructor or Add set.
            Identity = false;
            // SortCode 0 and null both count as unset. An entity with SortCode 0 gets the next
            // value of BaseClass.GetSequence for the current table, while SortCode 7 is kept as it
            // is.
            if (!(tRentBackRecordDetailEntity.SortCode != 0 && tRentBackRecordDetailEntity.SortCode != null))
			{
                tRentBackRecordDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			// A preset Id is copied so it is returned as given. An empty-string Id yields id "",
			// which the GUID branch below replaces.
			if (tRentBackRecordDetailEntity.Id != null)
			{
				id = tRentBackRecordDetailEntity.Id.ToString();
			}
			// The builder takes Identity and ReturnId as they stand here, after the reset above.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			// The insert is opened here and is only run by EndInsert at the end, so every column
			// value has to be set between the two calls.
			sqlBuilder.BeginInsert(CurrentTableName, tRentBackRecordDetailEntity.FieldId);
			if (!Identity)
			{
				// For a null or empty Id, one new GUID from BaseBusinessLogic.NewGuid becomes both
				// the returned id and the entity's Id. The caller's object then carries the key
				// that was stored.
				if (string.IsNullOrEmpty(tRentBackRecordDetailEntity.Id))
				{
					id = BaseBusinessLogic.NewGuid();
					tRentBackRecordDetailEntity.Id = id;
				}
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldId, tRentBackRecordDetailEntity.Id);
			}
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRentBackRecordDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL)
                    {
                        sqlBuilder.SetFormula(tRentBackRecordDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL))
                    {
                        if (string.IsNullOrEmpty(tRentBackRecordDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tRentBackRecordDetailEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldId, tRentBackRecordDetailEntity.Id);
                    }
                }
            }

            // Business columns go in after the key, through the same SetEntity that UpdateEntity
            // uses.
            this.SetEntity(sqlBuilder, tRentBackRecordDetailEntity);

			// With no UserInfo, the creator id and name columns are left out of the insert. The
			// create time is still set from the database clock on the next step.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentBackRecordDetailEntity.FieldCreateOn);
			// The modify columns are filled on insert too, so a new row starts with the same user
			// as creator and modifier, and both times come from SetDBNow.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentBackRecordDetailEntity.FieldModifiedOn);
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer||
                DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
		        sqlBuilder.EndInsert();
            }
			// Returns the Id written into the row as settled above; on this path the result of
			// EndInsert is not used.
			return id;
		}
		#endregion

		#region public int UpdateEntity(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tRentBackRecordDetailEntity">实体</param>
		public int UpdateEntity(tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			// The update targets CurrentTableName, so an instance built with another table name
			// updates that table.
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Writes every SetEntity column from the passed entity, not only the changed ones. The
			// entity should hold the full current row, for example one loaded with GetEntity.
			this.SetEntity(sqlBuilder, tRentBackRecordDetailEntity);
			// Only the modifier columns and time are stamped; the create columns written on insert
			// are left out of the update.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentBackRecordDetailEntity.FieldModifiedOn);
			// The row to change is matched on the entity's Id alone.
			sqlBuilder.SetWhere(tRentBackRecordDetailEntity.FieldId, tRentBackRecordDetailEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
        /// <summary>
        /// Holds the one list of business columns shared by insert and update, while Id and the
        /// create and modify columns are set by the callers. A column not listed here is neither
        /// inserted nor updated.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tRentBackRecordDetailEntity tRentBackRecordDetailEntity)
        {
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldCode, tRentBackRecordDetailEntity.Code);
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldName, tRentBackRecordDetailEntity.Name);
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldSortCode, tRentBackRecordDetailEntity.SortCode);
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldDeletionStateCode, tRentBackRecordDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldOrderno, tRentBackRecordDetailEntity.Orderno);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldMainID, tRentBackRecordDetailEntity.MainID);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldDetailID, tRentBackRecordDetailEntity.DetailID);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldKindNo, tRentBackRecordDetailEntity.KindNo);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldMerchantID, tRentBackRecordDetailEntity.MerchantID);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldLoginDate, tRentBackRecordDetailEntity.LoginDate);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldBackDate, tRentBackRecordDetailEntity.BackDate);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldBackCount, tRentBackRecordDetailEntity.BackCount);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldRentMoney, tRentBackRecordDetailEntity.RentMoney);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldYJ, tRentBackRecordDetailEntity.YJ);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldRentMsg, tRentBackRecordDetailEntity.RentMsg);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldAllMoney, tRentBackRecordDetailEntity.AllMoney);
            sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldDes, tRentBackRecordDetailEntity.Des);
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldEnabled, tRentBackRecordDetailEntity.Enabled);
	        sqlBuilder.SetValue(tRentBackRecordDetailEntity.FieldDescription, tRentBackRecordDetailEntity.Description);

		}
	  #endregion

		#region public int Delete(string id)
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns>影响行数</returns>
		public int Delete(string id)
		{
			// Wraps id into a single Id filter and hands it to the base Delete overload that takes
			// key-value pairs.
			return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRentBackRecordDetailEntity.FieldId, id) });
		}
		#endregion  

        #region string GetUpdateLog(tRentBackRecordDetailEntity newEntity)
	    /// <summary>
        /// 获取更新日志
		/// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tRentBackRecordDetailEntity newEntity)
        {
            // newEntity.Id must be non-null, because ToString is called on it. The row it names is
            // read back as the before-state.
            tRentBackRecordDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strReturn = new StringBuilder();
            // Both objects are declared as the same entity type, so this check can only fail when
            // one is a subclass instance.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Equals decides whether any per-property text is built; when it reports the two
                // as equal, the result is an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity is compared in reflection order.
                    // BuildUpdateLog gets the property name, its display name from
                    // GetPropertyName, and the old and new values, and its outputs are joined in
                    // that order.
                    PropertyInfo[] properties = typeof(tRentBackRecordDetailEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        strReturn.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return strReturn.ToString();
        }
		#endregion

		#region string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
	    /// <summary>
        /// 获取更新日志
		/// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameter">修改后的字段及字段值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity serves only to look up the field's display name. The stored value
            // comes from GetProperty, using id and parameter.Key.
            tRentBackRecordDetailEntity newEntity = new tRentBackRecordDetailEntity();
            object oldvalue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldvalue, newValue);
        }
		#endregion

		#region string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">修改后的字段及字段值数组</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One read of the stored row serves all the parameters below.
            tRentBackRecordDetailEntity oldEntity = this.GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // Each key must name a public property of the entity. For any other name,
                // GetProperty returns null and the GetValue call then throws
                // NullReferenceException.
                object oldvalue = oldEntity.GetType().GetProperty(item.Key).GetValue(oldEntity, null);
                object newValue = item.Value;
                strReturn.Append(BuildUpdateLog(item.Key, oldEntity.GetPropertyName(item.Key), oldvalue, newValue));
            }
            return strReturn.ToString();
        }
        #endregion
	}
}
