/*
 * Reads and writes ticketkindShopStockEntity rows in one database table, following the same
 * pattern as ticketkindShopManager but with a string key. The constructors set the table, the "Id"
 * key and the identity flag, and can also attach a DbHelper, the current user and an option table.
 * AddEntity forces Identity to false, so it always writes an explicit Id, either taken from the
 * entity or newly generated, and returns that Id. UpdateEntity rewrites a row by Id, and both
 * AddEntity and UpdateEntity rely on SetEntity for the data columns. The GetUpdateLog overloads
 * compare stored values with new ones through BuildUpdateLog.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using DotNet.Utilities;
#endregion

namespace DotNet.Business.OneCard
{ 
	/// <summary>
	/// ticketkindShopStockManager
	/// </summary>
   public class ticketkindShopStockManager:BaseManager, IBaseManager
	{
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager() {
            // The default table and identity flag come from the entity class, although AddEntity
            // later resets Identity for inserts.
            CurrentTableName = ticketkindShopStockEntity.TableName;
			PrimaryKey = "Id";
			Identity = ticketkindShopStockEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(string tableName) {
			// Targets another table of the same shape; this constructor sets neither DbHelper nor
			// UserInfo.
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = ticketkindShopStockEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(IDbHelper dbHelper ):this()
        {
            // Chains to the default constructor first, so the table and key are in place before
            // the helper is attached; every query on this manager uses this DbHelper.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(BaseUserInfo userInfo)
            : this() {
            // With a user attached, inserts and updates record that user's Id and RealName in the
            // audit columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(IDbHelper dbHelper, BaseUserInfo userInfo): this(dbHelper) {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo) {
            // Runs after the chained constructors, so this name replaces the entity's default
            // table.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo) {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region SQL操作语句

        #region public string Add(ticketkindShopStockEntity ticketkindShopStockEntity)
        /// <summary>
        /// 插入新记录到数据库
        /// </summary>
        /// <param name="ticketkindShopStockEntity">ticketkindShopStockEntity实体</param>
        /// <returns>新插入数据的编号(主键为自增时)</returns>
        public string Add(ticketkindShopStockEntity ticketkindShopStockEntity)
        {
            // Uses the ReturnId the manager already holds; AddEntity decides the Identity value
            // itself.
            return AddEntity(ticketkindShopStockEntity);
        }

        /// <summary>
        /// 插入新记录到数据库
        /// </summary>
        /// <param name="ticketkindShopStockEntity">ticketkindShopStockEntity实体</param>
		/// <param name="identity">创建是否自动增长(建议主键自增的使用)</param>
		/// <param name="returnId">新插入记录编号</param>
		/// <returns>新插入数据的编号(主键为自增时)</returns>
		public string Add(ticketkindShopStockEntity ticketkindShopStockEntity, bool identity, bool returnId)
		{
            // The Identity set here is overwritten at the start of AddEntity, so of these two
            // arguments only ReturnId reaches the SQLBuilder.
            Identity = identity;
		    ReturnId = returnId;
			return AddEntity(ticketkindShopStockEntity);
		}
		#endregion

		#region public int Update(ticketkindShopStockEntity ticketkindShopStockEntity)
		/// <summary>
		/// 更新数据项
		/// </summary>
		/// <param name="ticketkindShopStockEntity">ticketkindShopStockEntity实体</param>
		/// <returns>影响行数</returns>
		public int Update(ticketkindShopStockEntity ticketkindShopStockEntity)
        {
            // Passes through the row count that UpdateEntity reports.
            return UpdateEntity(ticketkindShopStockEntity);
        }
        #endregion

        #region public ticketkindShopStockEntity GetEntity(string id)
        /// <summary>
		/// 根据主键Id获取对象
		/// </summary>
        public ticketkindShopStockEntity GetEntity(string id)
        {
            // The id string goes into the Id filter as is, with no parsing, and a non-matching id
            // still yields a new entity object.
            ticketkindShopStockEntity ticketkindShopStockEntity = new ticketkindShopStockEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldId, id), 0, null));
			return ticketkindShopStockEntity;
        }
        #endregion
		
		#region public ticketkindShopStockEntity GetEntityByCode(string code)
		/// <summary>
		///根据 编号 获取实体对象
		/// </summary>
		public ticketkindShopStockEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but it filters on the Code column.
            ticketkindShopStockEntity ticketkindShopStockEntity = new ticketkindShopStockEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldCode, code), 0, null));
			return ticketkindShopStockEntity;
        }
		#endregion

		#region public string AddEntity(ticketkindShopStockEntity ticketkindShopStockEntity)
		/// <summary>
		/// 添加实体
		/// </summary>
		/// <returns>成功表示</returns>
		public string AddEntity(ticketkindShopStockEntity ticketkindShopStockEntity) {
            string result = string.Empty;
            // Identity is reset to false on every call, so inserts here always take the
            // explicit-Id path below, whatever a constructor or the three-argument Add set. The
            // field also stays false on the manager afterwards.
            Identity = false;
            // A missing or zero SortCode is filled from a sequence named after the current table,
            // so each new row gets an ordering value.
            if (ticketkindShopStockEntity.SortCode == null || ticketkindShopStockEntity.SortCode == 0)
            {
                ticketkindShopStockEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // A caller-supplied Id becomes the return value. An empty string also lands here: an
            // Id of "" sets result to "", and a generated value then replaces it below.
            if (ticketkindShopStockEntity.Id != null)
            {
                result = ticketkindShopStockEntity.Id.ToString();
            }
            // 创建新实体
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ticketkindShopStockEntity.FieldId);
            if (!Identity)
            {
                if (string.IsNullOrEmpty(ticketkindShopStockEntity.Id))
                {
                    // The generated value is written back to the entity as well, so after the
                    // insert the caller's entity and the return value carry the same new key.
                    result = BaseBusinessLogic.NewGuid();
                    ticketkindShopStockEntity.Id = result;
                }
                // On this path the key value is always part of the INSERT itself and is never left
                // to the database.
                sqlBuilder.SetValue(ticketkindShopStockEntity.FieldId, ticketkindShopStockEntity.Id);
            }
            else
            {
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketkindShopStockEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(ticketkindShopStockEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(ticketkindShopStockEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketkindShopStockEntity.Id = result;
                        }
                        sqlBuilder.SetValue(ticketkindShopStockEntity.FieldId, ticketkindShopStockEntity.Id);
                    }
                }
            }
			// SetEntity adds only the data columns; the key and the audit columns are set around
			// it in this method and in UpdateEntity.
			SetEntity(sqlBuilder, ticketkindShopStockEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldCreateBy, UserInfo.RealName);
			}
			// Timestamps come from the database clock through SetDBNow and are written even
			// without a user, while the user columns are skipped when UserInfo is null.
			sqlBuilder.SetDBNow(ticketkindShopStockEntity.FieldCreateOn);
			if (UserInfo != null)
			{                
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindShopStockEntity.FieldModifiedOn);
            // Identity is false by this point, so the value EndInsert gives is discarded and
            // result, the Id written above, is returned.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(ticketkindShopStockEntity ticketkindShopStockEntity)
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <returns>影响行数</returns>
		public int UpdateEntity(ticketkindShopStockEntity ticketkindShopStockEntity) {
			// A plain builder is enough for an update, because the key appears only in the WHERE
			// clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, ticketkindShopStockEntity);
			// Only the modified audit columns change, so the creator and creation time recorded by
			// AddEntity are kept.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopStockEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindShopStockEntity.FieldModifiedOn);
            // The row is selected by the entity's string Id, and the key column itself is never
            // rewritten.
            sqlBuilder.SetWhere(ticketkindShopStockEntity.FieldId, ticketkindShopStockEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion
        
        #region private void SetEntity(SQLBuilder sqlBuilder, ticketkindShopStockEntity ticketkindShopStockEntity)
		/// <summary>
		/// 根据对象设置数据
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, ticketkindShopStockEntity ticketkindShopStockEntity) {
	  		// Insert and update both call this, so a new data column is added in one place; Id and
	  		// the audit columns are left to the callers.
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldCode, ticketkindShopStockEntity.Code);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldName, ticketkindShopStockEntity.Name);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldKindNM, ticketkindShopStockEntity.KindNM);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldKindno, ticketkindShopStockEntity.Kindno);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldSalePrice, ticketkindShopStockEntity.SalePrice);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldUsePrice, ticketkindShopStockEntity.UsePrice);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldStockCountValid, ticketkindShopStockEntity.StockCountValid);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldStockCountAll, ticketkindShopStockEntity.StockCountAll);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldStockCountBad, ticketkindShopStockEntity.StockCountBad);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldStockAlert, ticketkindShopStockEntity.StockAlert);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldSaleType, ticketkindShopStockEntity.SaleType);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldShopID, ticketkindShopStockEntity.ShopID);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldGoodstype, ticketkindShopStockEntity.Goodstype);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldGoodsLineCode, ticketkindShopStockEntity.GoodsLineCode);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldPrintmodel, ticketkindShopStockEntity.Printmodel);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldLimitDate, ticketkindShopStockEntity.LimitDate);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldEnabled, ticketkindShopStockEntity.Enabled);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldDeletionStateCode, ticketkindShopStockEntity.DeletionStateCode);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldSortCode, ticketkindShopStockEntity.SortCode);
	  		sqlBuilder.SetValue(ticketkindShopStockEntity.FieldDescription, ticketkindShopStockEntity.Description);
        }
        #endregion

        #region public int Delete(string id)
        /// <summary>
        /// 从数据库中删除指定的数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // Deletes by the string key through the inherited Delete and returns the affected row
            // count it reports.
            return Delete(new KeyValuePair<string, object>(ticketkindShopStockEntity.FieldId, id));
        }
        #endregion
        #endregion

        #region GetUpdateLog
        /// <summary>
        /// 获取更新日志，内部使用
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(ticketkindShopStockEntity newEntity)
        {
            // Id is a string here, so a null Id on newEntity makes ToString throw before any
            // lookup.
            ticketkindShopStockEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Nothing is appended when Equals reports the entities equal. Otherwise every
                // public property is passed to BuildUpdateLog together with its display name.
                if (!oldEntity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(ticketkindShopStockEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldObj = properties[i].GetValue(oldEntity, null);
                        object newObj = properties[i].GetValue(newEntity, null);
                        result.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObj, newObj));
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取更新日志，内部使用
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id,  KeyValuePair<string, object> parameter)
        {
            // The new entity serves only to map the key to a display name, while the old value
            // comes from the stored row through GetProperty.
            ticketkindShopStockEntity ticketkindShopStockEntity = new ticketkindShopStockEntity();
            object oldObj = GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return BuildUpdateLog(parameter.Key, ticketkindShopStockEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 获取更新日志，内部使用
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id,  List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once and reads each old value by reflection; each key must be a public
            // property name, because GetProperty returns null for an unknown name and the
            // following GetValue call throws.
            ticketkindShopStockEntity ticketkindShopStockEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldObj = ticketkindShopStockEntity.GetType().GetProperty(parameter.Key).GetValue(ticketkindShopStockEntity, null);
                object newObj = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, ticketkindShopStockEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            return result.ToString();
        }
        #endregion
    }
}
