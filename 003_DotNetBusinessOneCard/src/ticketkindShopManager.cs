/*
 * Reads and writes ticketkindShopEntity rows in one database table through the BaseManager
 * helpers. The constructors fix the table name, the "Id" key and the identity flag, and can also
 * attach a DbHelper, the current user and an option table. Add and Update delegate to AddEntity
 * and UpdateEntity. Both build their SQL through SQLBuilder and share SetEntity for the data
 * columns, while each sets the audit columns itself. Identity and ReturnId are state on the
 * manager that AddEntity reads, so a call to the three-argument Add changes how later inserts on
 * the same instance get their Id. The GetUpdateLog overloads read the stored row and pass old and
 * new values to BuildUpdateLog.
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
	/// 轨道交通票种表(通过数据库模型创建)
	/// </summary>
   public class ticketkindShopManager:BaseManager, IBaseManager
	{
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager() {
            // The default table comes from the entity class, and keyIsIdentity decides whether
            // inserts leave the Id to the database or write the entity's own Id.
            CurrentTableName = ticketkindShopEntity.TableName;
			PrimaryKey = "Id";
			Identity = ticketkindShopEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(string tableName) {
			// Only the table name differs from the default constructor, so a table with the same
			// shape can be targeted; this constructor sets neither DbHelper nor UserInfo.
			CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = ticketkindShopEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(IDbHelper dbHelper ):this()
        {
            // Chains to the default constructor first, so the table name, key and identity flag
            // are already set when the helper is attached; every SQL method here goes through this
            // DbHelper.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(BaseUserInfo userInfo)
            : this() {
            // With UserInfo set, inserts and updates also write the user's Id and RealName into
            // the audit columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(IDbHelper dbHelper, BaseUserInfo userInfo): this(dbHelper) {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo) {
            // Runs after the chained constructors, so this name replaces the entity's default
            // table.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketkindShopManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo) {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region SQL操作语句

        #region public string Add(ticketkindShopEntity ticketkindShopEntity)
        /// <summary>
        /// 插入新记录到数据库
        /// </summary>
        /// <param name="ticketkindShopEntity">轨道交通票种表实体</param>
        /// <returns>新插入数据的编号(主键为自增时)</returns>
        public string Add(ticketkindShopEntity ticketkindShopEntity)
        {
            // Uses the Identity and ReturnId values the manager already holds, as set by a
            // constructor or by an earlier call to the three-argument overload.
            return AddEntity(ticketkindShopEntity);
        }

        /// <summary>
        /// 插入新记录到数据库
        /// </summary>
        /// <param name="ticketkindShopEntity">轨道交通票种表实体</param>
		/// <param name="identity">创建是否自动增长(建议主键自增的使用)</param>
		/// <param name="returnId">新插入记录编号</param>
		/// <returns>新插入数据的编号(主键为自增时)</returns>
		public string Add(ticketkindShopEntity ticketkindShopEntity, bool identity, bool returnId)
		{
            // These assignments stay on the manager, so every later Add on this instance keeps
            // using them.
            Identity = identity;
		    ReturnId = returnId;
			return AddEntity(ticketkindShopEntity);
		}
		#endregion

		#region public int Update(ticketkindShopEntity ticketkindShopEntity)
		/// <summary>
		/// 更新数据项
		/// </summary>
		/// <param name="ticketkindShopEntity">轨道交通票种表实体</param>
		/// <returns>影响行数</returns>
		public int Update(ticketkindShopEntity ticketkindShopEntity)
        {
            return UpdateEntity(ticketkindShopEntity);
        }
        #endregion

        #region public ticketkindShopEntity GetEntity(string id)
        /// <summary>
		/// 根据主键Id获取对象
		/// </summary>
        public ticketkindShopEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text: "12" loads row 12, but "A12" raises a
            // FormatException before any query runs.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public ticketkindShopEntity GetEntity(int id)
        /// <summary>
		/// 根据主键Id获取对象
		/// </summary>
        public ticketkindShopEntity GetEntity(int id)
        {
            // Filters the table on the Id column and wraps the resulting DataTable in a new
            // entity, so the caller gets an entity object even when nothing matches.
            ticketkindShopEntity ticketkindShopEntity = new ticketkindShopEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindShopEntity.FieldId, id), 0, null));
			return ticketkindShopEntity;
        }
		#endregion
		
		#region public ticketkindShopEntity GetEntityByCode(string code)
		/// <summary>
		///根据 编号 获取实体对象
		/// </summary>
		public ticketkindShopEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but it filters on the Code column instead of the key.
            ticketkindShopEntity ticketkindShopEntity = new ticketkindShopEntity(GetDataTable(new KeyValuePair<string, object>(ticketkindShopEntity.FieldCode, code), 0, null));
			return ticketkindShopEntity;
        }
		#endregion

		#region public string AddEntity(ticketkindShopEntity ticketkindShopEntity)
		/// <summary>
		/// 添加实体
		/// </summary>
		/// <returns>成功表示</returns>
		public string AddEntity(ticketkindShopEntity ticketkindShopEntity) {
            string result = string.Empty;
            // A missing or zero SortCode is replaced by the next value of a sequence named after
            // the current table, so new rows get an ordering value even when the caller left it
            // empty.
            if (ticketkindShopEntity.SortCode == null || ticketkindShopEntity.SortCode == 0)
            {
                ticketkindShopEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // 创建新实体
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ticketkindShopEntity.FieldId);
            // Without identity the key is supplied by the caller and written as is; result stays
            // empty on this path, so the method returns an empty string.
            if (!Identity)
            {
                sqlBuilder.SetValue(ticketkindShopEntity.FieldId, ticketkindShopEntity.Id);
            }
            else
            {
                // On Oracle and DB2, when the new Id need not be returned, the database fills the
                // key from the sequence named SEQ_ plus the upper-cased table name; for example,
                // table ticketkindShop gives SEQ_TICKETKINDSHOP.NEXTVAL.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketkindShopEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(ticketkindShopEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // On Oracle or DB2 this is reached only when ReturnId is true, and the Id is
                    // fetched before the insert so that it can be returned. For other database
                    // types this block is skipped and the key column is left to the database.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (ticketkindShopEntity.Id == null)
                        {
                            // result is still empty here, so a sequence value is always fetched
                            // when Id is null, and that value is both stored on the entity and
                            // returned.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence value must be numeric text; for example, "105" becomes
                            // Id 105.
                            ticketkindShopEntity.Id = int.Parse(result);
                        }
                        // An Id the caller already set is kept and written as is, and in that case
                        // result stays empty.
                        sqlBuilder.SetValue(ticketkindShopEntity.FieldId, ticketkindShopEntity.Id);
                    }
                }
            }
			// SetEntity writes only the data columns; the key and the audit columns are handled in
			// this method and in UpdateEntity.
			SetEntity(sqlBuilder, ticketkindShopEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindShopEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopEntity.FieldCreateBy, UserInfo.RealName);
			}
			// Creation and modification times come from the database clock through SetDBNow, not
			// from the entity, and are set even when UserInfo is null.
			sqlBuilder.SetDBNow(ticketkindShopEntity.FieldCreateOn);
			if (UserInfo != null)
			{                
				sqlBuilder.SetValue(ticketkindShopEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindShopEntity.FieldModifiedOn);
            // Only SQL Server and Access with identity return the value from EndInsert as the new
            // key; for example, a returned 37 becomes "37".
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // Every other combination ignores the value EndInsert gives and returns result,
                // which holds either a sequence value fetched above or an empty string.
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(ticketkindShopEntity ticketkindShopEntity)
		/// <summary>
		/// 更新实体
		/// </summary>
		/// <returns>影响行数</returns>
		public int UpdateEntity(ticketkindShopEntity ticketkindShopEntity) {
			// The builder is created without identity flags because an update uses the key only in
			// its WHERE clause.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, ticketkindShopEntity);
			// The create columns are not touched, so the original creator and creation time
			// survive an update; only the modified audit columns change.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(ticketkindShopEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(ticketkindShopEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(ticketkindShopEntity.FieldModifiedOn);
            // The entity's Id selects the row to change, and an update never writes the key column
            // itself.
            sqlBuilder.SetWhere(ticketkindShopEntity.FieldId, ticketkindShopEntity.Id);
            return sqlBuilder.EndUpdate();
        }
		#endregion
        
        #region private void SetEntity(SQLBuilder sqlBuilder, ticketkindShopEntity ticketkindShopEntity)
		/// <summary>
		/// 根据对象设置数据
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, ticketkindShopEntity ticketkindShopEntity) {
	  		// Insert and update both call this, so a column added here reaches both statements; Id
	  		// and the audit columns are absent because AddEntity and UpdateEntity set them.
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldCode, ticketkindShopEntity.Code);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldName, ticketkindShopEntity.Name);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldKindno, ticketkindShopEntity.Kindno);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldIsunsale, ticketkindShopEntity.Isunsale);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldShopID, ticketkindShopEntity.ShopID);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldGoodstype, ticketkindShopEntity.Goodstype);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldSalePrice, ticketkindShopEntity.SalePrice);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldUsePrice, ticketkindShopEntity.UsePrice);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldStockCountValid, ticketkindShopEntity.StockCountValid);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldStockCountAll, ticketkindShopEntity.StockCountAll);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldStockCountBad, ticketkindShopEntity.StockCountBad);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldIssale, ticketkindShopEntity.Issale);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldGoodsLineCode, ticketkindShopEntity.GoodsLineCode);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldPrintmodel, ticketkindShopEntity.Printmodel);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldLimitDate, ticketkindShopEntity.LimitDate);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldEnabled, ticketkindShopEntity.Enabled);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldDeletionStateCode, ticketkindShopEntity.DeletionStateCode);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldSortCode, ticketkindShopEntity.SortCode);
	  		sqlBuilder.SetValue(ticketkindShopEntity.FieldDescription, ticketkindShopEntity.Description);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 从数据库中删除指定的数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes by key through the inherited Delete and returns the affected row count it
            // reports.
            return Delete(new KeyValuePair<string, object>(ticketkindShopEntity.FieldId, id));
        }
        #endregion
        #endregion

        #region GetUpdateLog
        /// <summary>
        /// 获取更新日志，内部使用
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(ticketkindShopEntity newEntity)
        {
            // Loads the stored row for the new entity's Id; the Id goes through ToString and
            // GetEntity(string), so it must be numeric.
            ticketkindShopEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Nothing is appended when Equals reports the two entities equal. Otherwise every
                // public property, changed or not, is passed to BuildUpdateLog with its display
                // name from GetPropertyName.
                if (!oldEntity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(ticketkindShopEntity).GetProperties();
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
            // A blank entity is created only to look up the display name; the old value is read
            // from the stored row through GetProperty.
            ticketkindShopEntity ticketkindShopEntity = new ticketkindShopEntity();
            object oldObj = GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return BuildUpdateLog(parameter.Key, ticketkindShopEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 获取更新日志，内部使用
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id,  List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row once and then reads each old value by reflection. Every key must name
            // a public property of the entity, because GetProperty returns null for an unknown
            // name and the GetValue call then throws.
            ticketkindShopEntity ticketkindShopEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldObj = ticketkindShopEntity.GetType().GetProperty(parameter.Key).GetValue(ticketkindShopEntity, null);
                object newObj = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, ticketkindShopEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            return result.ToString();
        }
        #endregion
    }
}
