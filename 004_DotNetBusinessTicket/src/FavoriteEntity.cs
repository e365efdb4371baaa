/*
 * Holds one Favorite row as an object of nullable properties and fills it from ADO.NET data. The
 * public static strings name the columns, and every loader uses them as keys into a DataRow or an
 * IDataReader. Each GetFrom overload overwrites all fourteen properties from one record and
 * returns the same instance. The DataRow and IDataReader constructors delegate to GetFrom, and the
 * DataTable constructor delegates to GetSingle. GetSingle copies only the first row of a table,
 * and GetList builds a separate entity for every row.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// Serializable means a formatter copies the private backing fields below; the static
	/// column-name strings belong to the class rather than to an instance, so they are not part of
	/// an object's serialized state.
	/// </summary>
	[Serializable]
    public class FavoriteEntity
    {

        #region REF字段
        /// <summary>
        /// These strings are public, static and not readonly, so assigning one at runtime changes
        /// the column that every later GetFrom call reads, for all instances. Each Field* value
        /// must name a column present in the row or reader being loaded.
        /// </summary>
        [NonSerialized]
        public static string TableName = "Favorite";        
        [NonSerialized]
        public static string FieldId = "Id";        
        [NonSerialized]
        public static string FieldCode = "Code";        
        [NonSerialized]
        public static string FieldUserId = "UserId";        
        [NonSerialized]
        public static string FieldModuleId = "ModuleId";        
        [NonSerialized]
        public static string FieldSortCode = "SortCode";        
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";        
        [NonSerialized]
        public static string FieldEnabled = "Enabled";        
        [NonSerialized]
        public static string FieldDescription = "Description";        
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";        
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";        
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";        
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";        
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";        
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";        
        #endregion        
        #region Id(数据字段：主键，自动编号)

        /// <summary>
        /// Nullable key: an entity built with the parameterless constructor has Id null, not 0,
        /// until a loader assigns it.
        /// </summary>
        public int? Id
        {
            get
            {
                return idField;
            }
            set
            {
                idField = value;
            }
        }
		/// <summary>
		/// Written only through the Id property; both GetFrom overloads set it with ConvertToInt.
		/// </summary>
		private int? idField;       
        #endregion        
        #region Code(数据字段：代码)

        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get
            {
                return codeField;
            }
            set
            {
                codeField = value;
            }
        }
		private string codeField;       
        #endregion        
        #region UserId(数据字段：所属用户)

        /// <summary>
        /// 所属用户        
        /// </summary>
        public int? UserId
        {
            get
            {
                return userIdField;
            }
            set
            {
                userIdField = value;
            }
        }
		/// <summary>
		/// Nullable integer loaded with ConvertToInt; CreateUserId and ModifiedUserId in this class
		/// are strings, so comparing them with this value needs a conversion.
		/// </summary>
		private int? userIdField;       
        #endregion        
        #region ModuleId(数据字段：模块)

        /// <summary>
        /// 模块
        /// </summary>
        public int? ModuleId
        {
            get
            {
                return moduleIdField;
            }
            set
            {
                moduleIdField = value;
            }
        }
		/// <summary>
		/// Integer read from the ModuleId column; this class only carries it and checks nothing
		/// against it.
		/// </summary>
		private int? moduleIdField;       
        #endregion        
        #region SortCode(数据字段：排序码)

        /// <summary>
        /// 排序码
        /// </summary>
        public int? SortCode
        {
            get
            {
                return sortCodeField;
            }
            set
            {
                sortCodeField = value;
            }
        }
		/// <summary>
		/// Carried as read; nothing in this class sorts by it.
		/// </summary>
		private int? sortCodeField;       
        #endregion        
        #region DeletionStateCode(数据字段：删除标记)

        /// <summary>
        /// 删除标记        
        /// </summary>
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCodeField;
            }
            set
            {
                deletionStateCodeField = value;
            }
        }
		/// <summary>
		/// An integer, not a bool; this class gives no meaning to particular values and only copies
		/// what the column holds.
		/// </summary>
		private int? deletionStateCodeField;       
        #endregion        
        #region Enabled(数据字段：有效)

        /// <summary>
        /// 有效
        /// </summary>
        public int? Enabled
        {
            get
            {
                return enabledField;
            }
            set
            {
                enabledField = value;
            }
        }
		/// <summary>
		/// Like DeletionStateCode, an integer code copied as read rather than a boolean.
		/// </summary>
		private int? enabledField;       
        #endregion        
        #region Description(数据字段：说明)

        /// <summary>
        /// 说明        
        /// </summary>
        public string Description
        {
            get
            {
                return descriptionField;
            }
            set
            {
                descriptionField = value;
            }
        }
		private string descriptionField;       
        #endregion        
        #region CreateOn(数据字段：创建时间)

        /// <summary>
        /// Loaded with ConvertToDateTime; being nullable, it can represent a row that has no
        /// creation time.
        /// </summary>
        public DateTime? CreateOn
        {
            get
            {
                return createOnField;
            }
            set
            {
                createOnField = value;
            }
        }
		private DateTime? createOnField;       
        #endregion        
        #region CreateUserId(数据字段：创建用户)

        /// <summary>
        /// Text, not a number: loaded with ConvertToString even though UserId in this class is an
        /// int?.
        /// </summary>
        public string CreateUserId
        {
            get
            {
                return createUserIdField;
            }
            set
            {
                createUserIdField = value;
            }
        }
		private string createUserIdField;       
        #endregion        
        #region CreateBy(数据字段：创建者)

        public string CreateBy
        {
            get
            {
                return createByField;
            }
            set
            {
                createByField = value;
            }
        }
		private string createByField;       
        #endregion        
        #region ModifiedOn(数据字段：修改时间)

        /// <summary>
        /// Filled from the ModifiedOn column by the same ConvertToDateTime call as CreateOn.
        /// </summary>
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOnField;
            }
            set
            {
                modifiedOnField = value;
            }
        }
		private DateTime? modifiedOnField;       
        #endregion        
        #region ModifiedUserId(数据字段：修改用户)

        public string ModifiedUserId
        {
            get
            {
                return modifiedUserIdField;
            }
            set
            {
                modifiedUserIdField = value;
            }
        }
		private string modifiedUserIdField;       
        #endregion        
        #region ModifiedBy(数据字段：修改者)

        public string ModifiedBy
        {
            get
            {
                return modifiedByField;
            }
            set
            {
                modifiedByField = value;
            }
        }
		private string modifiedByField;       
        #endregion        
        #region FavoriteEntity 构造函数
        /// <summary>
        /// Favorite
        /// </summary>
        public FavoriteEntity()
        {
        }

        public FavoriteEntity(DataRow dataRow)
        {
            // Fills every property at construction; DataRow's string indexer throws
            // ArgumentException if the row's table lacks any of the fourteen Field* columns.
            GetFrom(dataRow);
        }

        public FavoriteEntity(IDataReader dataReader)
        {
            // The reader must already be on a record, meaning Read returned true; only that record
            // is copied, and the reader is neither advanced nor closed here.
            GetFrom(dataReader);
        }

        public FavoriteEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded here, so a null or empty table yields an
            // object whose properties are all null rather than a null reference.
            GetSingle(dataTable);
        }

		/// <summary>
		/// Loads this instance from the first row of a table and returns it, or returns null when
		/// there is nothing to read.
		/// </summary>
		public FavoriteEntity GetSingle(DataTable dataTable)
		{
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				// Returns before assigning anything, so properties already loaded on this instance
				// keep their values.
				return null;
			}
			foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				// Stops after one row: for a table of three rows only Rows[0] is copied and the
				// other two are ignored.
				break;
			}
			return this;
		}

		/// <summary>
		/// Unlike GetSingle, this has no null guard, so the table must not be null. An empty table
		/// yields an empty list. Each row is read through GetFrom into a new instance.
		/// </summary>
		public System.Collections.Generic.List<FavoriteEntity> GetList(DataTable dataTable)
		{
			System.Collections.Generic.List<FavoriteEntity> list = new System.Collections.Generic.List<FavoriteEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Items keep the table's row order, and this instance's own properties are left
				// unchanged.
				list.Add(new FavoriteEntity(dataRow));
			}
			return list;
		}
        #endregion        
        #region GetFrom(DataRow dataRow)
        /// <summary>
        /// Copies one DataRow into this instance, overwriting all fourteen properties so no value
        /// from an earlier load survives.
        /// </summary>
        public FavoriteEntity GetFrom(DataRow dataRow)
        {
            // Id, UserId, ModuleId, SortCode, DeletionStateCode and Enabled use ConvertToInt, the
            // two timestamps use ConvertToDateTime, and the rest use ConvertToString; changing a
            // property's type means changing its converter in both GetFrom overloads.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);            
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);            
            UserId = BaseBusinessLogic.ConvertToInt(dataRow[FieldUserId]);            
            ModuleId = BaseBusinessLogic.ConvertToInt(dataRow[FieldModuleId]);            
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);            
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);            
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);            
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);            
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);            
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);            
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);            
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);            
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);            
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);            
            // Returning this lets a caller create and load in one expression, as in new
            // FavoriteEntity().GetFrom(row).
            return this;
        }
        #endregion        

        #region GetFrom(IDataReader dataReader)
        /// <summary>
        /// Mirrors the DataRow overload line for line over the reader's current record; the two
        /// must be kept in step when a column is added or retyped.
        /// </summary>
        public FavoriteEntity GetFrom(IDataReader dataReader)
        {
            // The reader's string indexer looks columns up by name, so the query must return a
            // column for every Field* value, in any order.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);            
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);            
            UserId = BaseBusinessLogic.ConvertToInt(dataReader[FieldUserId]);            
            ModuleId = BaseBusinessLogic.ConvertToInt(dataReader[FieldModuleId]);            
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);            
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);            
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);            
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);            
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);            
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);            
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);            
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);            
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);            
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);            
            return this;
        }
        #endregion        
    }
}
