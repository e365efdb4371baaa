/*
 * Reads and writes rows of an activity-session seat table through an SQLBuilder and helpers
 * inherited from BaseManager. The constructors fix the table name, the key column "Id" and the
 * identity flag, and can also attach a database helper, the current user, a different table name
 * or an option table. Inserts go through AddEntity and updates through UpdateEntity. Both use
 * SetEntity to copy the data columns, then stamp the audit columns from UserInfo and the database
 * clock. The GetUpdateLog overloads load the stored row by Id and pass each old and new value pair
 * to BuildUpdateLog, joining the results into one string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	public class tActivitySessionSeatAllManager: BaseManager, IBaseManager
	{
	    /// <summary>
		/// tActivitySessionSeatAll数据表
        /// <summary>
        public tActivitySessionSeatAllManager()
        {
            // The default table name and identity setting come from the entity class, so a manager
            // built this way targets the entity's own table.
            this.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
			this.PrimaryKey = "Id";
            this.Identity = tActivitySessionSeatAllEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// Lets the same entity mapping work against another table that has the same columns. The
        /// key column stays "Id".
        /// </summary>
        public tActivitySessionSeatAllManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tActivitySessionSeatAllEntity.keyIsIdentity;
        }
		
		/// <summary>
		/// 带数据库参数构造函数
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
		public tActivitySessionSeatAllManager(IDbHelper dbHelper)
			: this()
		{
		    // Runs after the parameterless constructor, so the default table name and key are
		    // already set when the helper is attached.
		    base.DbHelper = dbHelper;
		}
		
		/// <summary>
		/// 实体类型构造函数
		/// </summary>
		/// <param name="userInfo">实体类型</param>
		public tActivitySessionSeatAllManager(BaseUserInfo userInfo)
			: this()
		{
			// The user set here supplies the creator and modifier id and name that AddEntity and
			// UpdateEntity write. When it is null those columns are skipped.
			this.UserInfo = userInfo;
		}
        #region public tActivitySessionSeatAllManager(IDbHelper dbHelper, BaseUserInfo userInfo)
		/// <summary>
		/// 带数据库参数构造函数及实体类型构造函数
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
		/// <param name="userInfo">实体类型</param>
        public tActivitySessionSeatAllManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			// Chains through the helper constructor first, so both the database helper and the
			// user are set.
			this.UserInfo = userInfo;
		}
		#endregion

        public tActivitySessionSeatAllManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
            // Overrides the default table name only after the whole constructor chain has run, so
            // this table name is the one that stays.
            this.CurrentTableName = tableName;
		}
        
		/// <summary>
		/// 带数据库参数构造函数及实体类型构造函数
		/// </summary>
		/// <param name="dbHelper">IDbHelper</param>
		/// <param name="userInfo">实体类型</param>
        public tActivitySessionSeatAllManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper, userInfo)
		{
            // Keeps the supplied option table on the instance after the helper and user have been
            // set.
            this.dtOptionInfo = dtOptionInfo;
		}
        
        /// <summary>
		/// 创建对象实体
		/// </summary>
		/// <param name="tActivitySessionSeatAllEntity"></param>
        /// <returns></returns>
        public string Add(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        {
            // Delegates straight to AddEntity with whatever Identity and ReturnId the instance
            // currently holds.
            return this.AddEntity(tActivitySessionSeatAllEntity);
        }

        public string Add(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity, bool identity, bool returnId)
        {
            // These flags are instance state, so they stay in force for every later insert made
            // through this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tActivitySessionSeatAllEntity);
        }

        /// <summary>
		/// 更新实体
		/// </summary>
		/// <param name="tActivitySessionSeatAllEntity"></param>
        /// <returns></returns>
        public int Update(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        {
            // Delegates to UpdateEntity, which returns the affected row count; 0 means no row had
            // the entity's Id.
            return this.UpdateEntity(tActivitySessionSeatAllEntity);
        }

        /// <summary>
        /// 根据实体类型获取实体对象
        /// </summary>
        /// <param name="id">表KeyId</param>
        /// <returns>实体对象</returns>
        public tActivitySessionSeatAllEntity GetEntity(string id)
        {
            // Loads by matching the Id column through the inherited GetDataTable, then builds the
            // entity from the returned DataTable.
            tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity = new tActivitySessionSeatAllEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldId, id)));
            return tActivitySessionSeatAllEntity;
        }
        
        /// <summary>
        /// 根据实体类型获取实体对象
        /// </summary>
        /// <param name="code">实体类型</param>
        /// <returns>实体对象</returns>
        public tActivitySessionSeatAllEntity GetEntityByCode(string code)
        {
            // Same as GetEntity but filters on the Code column, so it relies on codes being
            // distinct to pick one row.
            tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity = new tActivitySessionSeatAllEntity(this.GetDataTable(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldCode, code)));
            return tActivitySessionSeatAllEntity;
        }

        #region public string AddEntity(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        /// <summary>
		/// 创建对象实体
		/// </summary>
		/// <param name="tActivitySessionSeatAllEntity"></param>
        /// <returns>新增对象实体主键ID</returns>
        public string AddEntity(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        {
            // Ends up holding the key that the method returns, whether that key was supplied,
            // generated or produced by the insert.
            string id = string.Empty;
            
            this.Identity = false;
            
            // A missing or zero SortCode is replaced by the next value of the table-named
            // sequence. For example, SortCode 0 becomes whatever BaseClass.GetSequence returns for
            // CurrentTableName.
            if (tActivitySessionSeatAllEntity.SortCode == null || tActivitySessionSeatAllEntity.SortCode == 0)
            {
                tActivitySessionSeatAllEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            
            // An Id already set on the entity is kept so it can be returned unchanged.
            if (tActivitySessionSeatAllEntity.Id != null)
            {
                id = tActivitySessionSeatAllEntity.Id.ToString();
            }
            
            // The builder receives the identity and return-id flags, which control how it builds
            // the insert and what EndInsert hands back.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			// Starts the insert and names the key column before any values are added.
			sqlBuilder.BeginInsert(this.CurrentTableName, tActivitySessionSeatAllEntity.FieldId);

            // In this branch the key is written explicitly. An empty Id gets a new GUID, and the
            // GUID is copied onto the entity so the caller sees the stored key.
            if (this.Identity == false) //非自增长
            {
                if (string.IsNullOrEmpty(tActivitySessionSeatAllEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    tActivitySessionSeatAllEntity.Id = id;
                }
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldId, tActivitySessionSeatAllEntity.Id);
            }
            else
            {
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionSeatAllEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tActivitySessionSeatAllEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (string.IsNullOrEmpty(tActivitySessionSeatAllEntity.Id))
                    {
                        if (string.IsNullOrEmpty(id))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            id = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        tActivitySessionSeatAllEntity.Id = id;
                    }
                    sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldId, tActivitySessionSeatAllEntity.Id);
                }
            }
            
            // Adds the shared data columns after the key, so inserts and updates write the same
            // column set.
            this.SetEntity(sqlBuilder, tActivitySessionSeatAllEntity);
            
            // Creator columns are written only when a user is attached. Without one they are left
            // out of the insert.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldCreateBy, this.UserInfo.RealName);
            }
			// Creation and modification times use the database clock, not the application's, so
			// the two agree even when the machines' clocks differ.
			sqlBuilder.SetDBNow(tActivitySessionSeatAllEntity.FieldCreateOn);
			if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tActivitySessionSeatAllEntity.FieldModifiedOn);           
            // The builder's insert result becomes the returned id only with identity on Access or
            // MySql. Otherwise the id set earlier is returned.
            if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
		}
        #endregion
        
        #region public int UpdateEntity(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        /// <summary>
		/// 更新对象实体
		/// </summary>
		/// <param name="tActivitySessionSeatAllEntity"></param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        {
            // Plain builder with no identity flags, since an update never generates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Writes every data column from the entity, so a field the caller left unset is sent
            // as well rather than being skipped.
            this.SetEntity(sqlBuilder, tActivitySessionSeatAllEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // Only the modification stamp is refreshed. The creation columns are not touched by an
            // update.
            sqlBuilder.SetDBNow(tActivitySessionSeatAllEntity.FieldModifiedOn);
            
            // The row is matched by the entity's Id alone, so Id must be set before calling.
            sqlBuilder.SetWhere(tActivitySessionSeatAllEntity.FieldId, tActivitySessionSeatAllEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion
        
        #region private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        /// <summary>
        /// Shared column list for insert and update. It excludes the key and the audit columns,
        /// which the callers set themselves. A new table column needs a line here to be saved by
        /// both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity)
        {
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldName, tActivitySessionSeatAllEntity.Name);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldCode, tActivitySessionSeatAllEntity.Code);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldOnlineID, tActivitySessionSeatAllEntity.OnlineID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldstockCode, tActivitySessionSeatAllEntity.StockCode);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPlaceID, tActivitySessionSeatAllEntity.PlaceID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPlaceAreaID, tActivitySessionSeatAllEntity.PlaceAreaID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPlaceArea, tActivitySessionSeatAllEntity.PlaceArea);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldAreasort, tActivitySessionSeatAllEntity.Areasort);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldActivitySessionID, tActivitySessionSeatAllEntity.ActivitySessionID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldActivitySessionPID, tActivitySessionSeatAllEntity.ActivitySessionPID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldActivitytype, tActivitySessionSeatAllEntity.Activitytype);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldIsUseSeat, tActivitySessionSeatAllEntity.IsUseSeat);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldSeatCount, tActivitySessionSeatAllEntity.SeatCount);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldRowIndex, tActivitySessionSeatAllEntity.RowIndex);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldColumnIndex, tActivitySessionSeatAllEntity.ColumnIndex);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldSText, tActivitySessionSeatAllEntity.SText);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPriceareaid, tActivitySessionSeatAllEntity.Priceareaid);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPricearea, tActivitySessionSeatAllEntity.Pricearea);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldBUsed, tActivitySessionSeatAllEntity.BUsed);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldIVersion, tActivitySessionSeatAllEntity.IVersion);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldBUsedTime, tActivitySessionSeatAllEntity.BUsedTime);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldOrderno, tActivitySessionSeatAllEntity.Orderno);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldCardNo, tActivitySessionSeatAllEntity.CardNo);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPaidtype, tActivitySessionSeatAllEntity.Paidtype);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldBodate, tActivitySessionSeatAllEntity.Bodate);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldKind_no, tActivitySessionSeatAllEntity.Kind_no);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldPersontypeid, tActivitySessionSeatAllEntity.Persontypeid);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldEnabled, tActivitySessionSeatAllEntity.Enabled);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldDeletionStateCode, tActivitySessionSeatAllEntity.DeletionStateCode);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldSortCode, tActivitySessionSeatAllEntity.SortCode);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldDescription, tActivitySessionSeatAllEntity.Description);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldSeatColor, tActivitySessionSeatAllEntity.SeatColor);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldSeatType, tActivitySessionSeatAllEntity.SeatType);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldActivityName, tActivitySessionSeatAllEntity.ActivityName);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldActivityID, tActivitySessionSeatAllEntity.ActivityID);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldLockTime, tActivitySessionSeatAllEntity.LockTime);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldLockTerminal, tActivitySessionSeatAllEntity.LockTerminal);
            sqlBuilder.SetValue(tActivitySessionSeatAllEntity.FieldOfflineUse, tActivitySessionSeatAllEntity.OfflineUse);
        }
		#endregion
        
        /// <summary>
        /// 通过id删除一条记录
        /// </summary>
        /// <param name="id">表主键Id</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Deletes through the inherited key/value Delete, matching on the Id column; it
            // returns the affected row count.
            return Delete(new KeyValuePair<string, object>(tActivitySessionSeatAllEntity.FieldId, id));
        }
        
        /// <summary>
        /// 根据实体类型获取修改那字段
        /// </summary>
        /// <param name="newEntity">实体类型</param>
        /// <returns></returns>
        public string GetUpdateLog(tActivitySessionSeatAllEntity newEntity)
        {
            // Loads the stored row using the incoming entity's Id, so newEntity.Id must refer to
            // an existing row for the comparison to mean anything.
            tActivitySessionSeatAllEntity oldEntity =GetEntity(newEntity.Id);
            StringBuilder content = new StringBuilder();
            // Builds a log only when both objects have the same runtime type and Equals reports a
            // difference. Otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type, and each old and new pair is
                // handed to BuildUpdateLog together with the entity's name for that property.
                PropertyInfo[] properties = typeof(tActivitySessionSeatAllEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                { 
                    object oldValue = properties[i].GetValue(oldEntity,null);
                    object newValue = properties[i].GetValue(newEntity,null);
                    content.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));               
                }
            }
            return content.ToString();
        }
        
        /// <summary>
        /// 根据传入修改字段及值
        /// </summary>
        /// <param name="id">实体类型</param>
        /// <param name="parameter">实体类型</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only to look up the property's name. No row is loaded
            // here.
            tActivitySessionSeatAllEntity tActivitySessionSeatAllEntity = new tActivitySessionSeatAllEntity();
            // Reads the current stored value of the single column named by parameter.Key for the
            // row with this id.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tActivitySessionSeatAllEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        
        /// <summary>
        /// 根据传入id及字段(数组)获取修改字段与原有的对比
        /// </summary>
        /// <param name="id">实体对象</param>
        /// <param name="parameters">修改字段</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One database read serves all the parameters, and each stored value is then taken
            // from this entity by reflection.
            tActivitySessionSeatAllEntity oldEntity = this.GetEntity(id);
            StringBuilder content = new StringBuilder();   
            foreach (KeyValuePair<string, object> item in parameters)
            {
                // Each key must be the exact name of a public property on the entity. For any
                // other key GetProperty returns null and the GetValue call throws.
                object oldValue = oldEntity.GetType().GetProperty(item.Key).GetValue(oldEntity, null);
                object newValue = item.Value;
                content.Append(BuildUpdateLog(item.Key, oldEntity.GetPropertyName(item.Key), oldValue, newValue));    
            }
            // The pieces are joined in the order the parameters were given. An empty list gives an
            // empty string.
            return content.ToString();
        }
    }
}
