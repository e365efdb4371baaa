/*
 * Reads and writes tRentRecordDetail rows using the shared BaseManager and SQLBuilder helpers.
 * Construction settles the table name, the "Id" key, the database helper and the current user, and
 * the insert, update, read and delete calls all depend on them. AddEntity and UpdateEntity both
 * open a SQLBuilder statement, fill the business columns through SetEntity, stamp user and time
 * columns, and then run the statement. Lookups turn one Id or Code filter into an entity. The
 * GetUpdateLog overloads compare stored and new values and collect BuildUpdateLog text for each
 * field.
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
	/// tRentRecordDetail
	/// </summary>
	public class tRentRecordDetailManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Takes the table name and identity flag from the entity's static members and sets "Id" as
		/// the primary key. The DbHelper and UserInfo overloads chain here first.
		/// </summary>
		public tRentRecordDetailManager()
		{
			CurrentTableName = tRentRecordDetailEntity.TableName;
			PrimaryKey = "Id";
			Identity = tRentRecordDetailEntity.keyIsIdentity;
		}
	
	     /// <summary>
	     /// Uses a caller-given table instead of the entity's own one; DbHelper and UserInfo are
	     /// not assigned by this constructor.
	     /// </summary>
	     public tRentRecordDetailManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = tRentRecordDetailEntity.keyIsIdentity;
		}
    
		public tRentRecordDetailManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
        public tRentRecordDetailManager(BaseUserInfo userInfo): this()
        {
            this.UserInfo = userInfo;
        }
		public tRentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
		/// <summary>
		/// The default constructor runs first through the chain, then the table name is replaced,
		/// so all statements go to tableName.
		/// </summary>
		public tRentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			CurrentTableName = tableName;
		}
        public tRentRecordDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo): this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

        #region public string Add(tRentRecordDetailEntity tRentRecordDetailEntity)
	    /// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentRecordDetailEntity">实体</param>
		/// <returns>返回主键</returns>
        public string Add(tRentRecordDetailEntity tRentRecordDetailEntity)
		{
			return this.AddEntity(tRentRecordDetailEntity);
		}
		#endregion

        #region public string Add(tRentRecordDetailEntity tRentRecordDetailEntity, bool identity, bool returnId)
	    /// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentRecordDetailEntity">实体</param>
		/// <param name="identity">自动递增(如果为自动递增,方法将会更改原实体的主键)</param>
		/// <param name="returnId">返回主键</param>
		/// <returns>返回主键</returns>
        public string Add(tRentRecordDetailEntity tRentRecordDetailEntity, bool identity, bool returnId)
		{
            // Identity set here is cleared again by AddEntity before any key decision. ReturnId is
            // kept and passed to the SQLBuilder.
            this.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(tRentRecordDetailEntity);
		}
		#endregion

		#region public int Update(tRentRecordDetailEntity tRentRecordDetailEntity)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tRentRecordDetailEntity">实体</param>
		public int Update(tRentRecordDetailEntity tRentRecordDetailEntity)
		{
			return this.UpdateEntity(tRentRecordDetailEntity);
		}
		#endregion

		#region public tRentRecordDetailEntity GetEntity(string id)
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns>实体</returns>
		public tRentRecordDetailEntity GetEntity(string id)
		{
		    // Builds the entity from the DataTable that GetDataTable returns for the filter Id =
		    // id.
		    tRentRecordDetailEntity tRentRecordDetailEntity = new tRentRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldId, id)));
			return tRentRecordDetailEntity;
		}
        /// <summary>
        /// 获取租赁明细
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>租赁明细</returns>
        public tRentRecordDetailEntity GetEntityByCode(string code)
        {
            // Works like GetEntity but filters on the Code column.
            tRentRecordDetailEntity tRentRecordDetailEntity = new tRentRecordDetailEntity(this.GetDataTable(new KeyValuePair<string, object>(
                tRentRecordDetailEntity.FieldCode, code)));
            return tRentRecordDetailEntity;
        }
		#endregion

		#region public string AddEntity(tRentRecordDetailEntity tRentRecordDetailEntity)
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="tRentRecordDetailEntity">tRentRecordDetailEntity</param>
		/// <returns>主键</returns>
		public string AddEntity(tRentRecordDetailEntity tRentRecordDetailEntity)
		{
			// Holds the key to return. It ends up as the entity's preset Id or as a new GUID.
			string id = string.Empty;
            // Clearing Identity here on each call means the GUID-or-preset-Id branch below is the
            // one that runs, whatever flag was set earlier.
            Identity = false;
            // A SortCode of null or 0 is replaced by BaseClass.GetSequence for the current table.
            // For example, SortCode 0 gets the next sequence value, while SortCode 12 stays 12.
            if (!(tRentRecordDetailEntity.SortCode != 0 && tRentRecordDetailEntity.SortCode != null))
			{
                tRentRecordDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
			}

			// A non-null Id is kept as the return value. An empty string gives id "", which the
			// GUID branch overwrites.
			if (tRentRecordDetailEntity.Id != null)
			{
				id = tRentRecordDetailEntity.Id.ToString();
			}
			// The builder is created after Identity was cleared, so it receives false, together
			// with the current ReturnId.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			// Opens the insert on the current table; nothing is written until EndInsert, so all
			// values must be set before that call.
			sqlBuilder.BeginInsert(CurrentTableName, tRentRecordDetailEntity.FieldId);
			if (!Identity)
			{
				// For a missing or empty Id, a new GUID is stored in both id and the entity, so
				// the caller sees the key after the call.
				if (string.IsNullOrEmpty(tRentRecordDetailEntity.Id))
				{
					id = BaseBusinessLogic.NewGuid();
					tRentRecordDetailEntity.Id = id;
				}
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldId, tRentRecordDetailEntity.Id);
			}
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRentRecordDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL)
                    {
                        sqlBuilder.SetFormula(tRentRecordDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle ||
                        this.DbHelper.CurrentDbType == CurrentDbType.PostgreSQL))
                    {
                        if (string.IsNullOrEmpty(tRentRecordDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tRentRecordDetailEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldId, tRentRecordDetailEntity.Id);
                    }
                }
            }

            // Business columns come from SetEntity, the same list UpdateEntity writes.
            this.SetEntity(sqlBuilder, tRentRecordDetailEntity);

			// The creator id and name are only written when a UserInfo exists; the create time is
			// set from the database clock either way.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordDetailEntity.FieldCreateOn);
			// A new row also gets modifier fields equal to the creator, plus a modify time from
			// SetDBNow.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordDetailEntity.FieldModifiedOn);
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer||
                DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
		        sqlBuilder.EndInsert();
            }
			// Returns the Id set on the entity above; the value of EndInsert is not used on this
			// path.
			return id;
		}
		#endregion

		#region public int UpdateEntity(tRentRecordDetailEntity tRentRecordDetailEntity)
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="tRentRecordDetailEntity">实体</param>
		public int UpdateEntity(tRentRecordDetailEntity tRentRecordDetailEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			// The update goes to CurrentTableName, which may be a caller-given table.
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Every SetEntity column is written from the entity, including ones the caller did not
			// change. Passing a partly filled entity sends its empty values too, so load it with
			// GetEntity first.
			this.SetEntity(sqlBuilder, tRentRecordDetailEntity);
			// Only the modifier columns and time are updated; the creator columns keep their
			// insert values.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(tRentRecordDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tRentRecordDetailEntity.FieldModifiedOn);
			// Selects the row by the entity's Id only.
			sqlBuilder.SetWhere(tRentRecordDetailEntity.FieldId, tRentRecordDetailEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, tRentRecordDetailEntity tRentRecordDetailEntity)
        /// <summary>
        /// The single column list for insert and update; Id and the create and modify columns are
        /// not part of it. Any new column needs a line here to be stored on either path.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tRentRecordDetailEntity tRentRecordDetailEntity)
        {
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldCode, tRentRecordDetailEntity.Code);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldName, tRentRecordDetailEntity.Name);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldYJ, tRentRecordDetailEntity.YJ);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldSortCode, tRentRecordDetailEntity.SortCode);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldDeletionStateCode, tRentRecordDetailEntity.DeletionStateCode);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldCountType, tRentRecordDetailEntity.CountType);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldDCMoney, tRentRecordDetailEntity.DCMoney);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldMainID, tRentRecordDetailEntity.MainID);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldKindNo, tRentRecordDetailEntity.KindNo);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldMerchantID, tRentRecordDetailEntity.MerchantID);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldLoginDate, tRentRecordDetailEntity.LoginDate);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldBackCount, tRentRecordDetailEntity.BackCount);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldRentCount, tRentRecordDetailEntity.RentCount);
            sqlBuilder.SetValue(tRentRecordDetailEntity.FieldDes, tRentRecordDetailEntity.Des);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldEnabled, tRentRecordDetailEntity.Enabled);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldDescription, tRentRecordDetailEntity.Description);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldMoneyIn, tRentRecordDetailEntity.MoneyIn);
	        sqlBuilder.SetValue(tRentRecordDetailEntity.FieldMoneyOut, tRentRecordDetailEntity.MoneyOut);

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
			// Builds a one-element Id filter for the base Delete overload.
			return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldId, id) });
		}
		#endregion  

        #region string GetUpdateLog(tRentRecordDetailEntity newEntity)
	    /// <summary>
        /// 获取更新日志
		/// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tRentRecordDetailEntity newEntity)
        {
            // Reads the stored row named by newEntity.Id, which must be non-null because ToString
            // is called on it.
            tRentRecordDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strReturn = new StringBuilder();
            // Both values are declared as the entity type, so this only fails for a subclass
            // instance.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When Equals reports the entities equal, no property is visited and an empty
                // string is returned.
                if (!oldEntity.Equals(newEntity))
                {
                    // Walks every public property in reflection order. For each one it appends
                    // BuildUpdateLog output built from the name, the GetPropertyName display name,
                    // and the old and new values.
                    PropertyInfo[] properties = typeof(tRentRecordDetailEntity).GetProperties();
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
            // The blank entity only supplies the display name through GetPropertyName. The old
            // value is read by GetProperty for id and parameter.Key.
            tRentRecordDetailEntity newEntity = new tRentRecordDetailEntity();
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
            // The stored row is loaded once and reused for every parameter.
            tRentRecordDetailEntity oldEntity = this.GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // The key must be a public property name of the entity. Otherwise GetProperty
                // yields null and the GetValue call throws NullReferenceException.
                object oldvalue = oldEntity.GetType().GetProperty(item.Key).GetValue(oldEntity, null);
                object newValue = item.Value;
                strReturn.Append(BuildUpdateLog(item.Key, oldEntity.GetPropertyName(item.Key), oldvalue, newValue));
            }
            return strReturn.ToString();
        }
        #endregion
	}
}
