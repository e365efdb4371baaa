/*
 * Maps one row of the POSPanDianSheet table onto a serializable entity whose properties all hold
 * either strings or nullable values. Public static strings name each column, and the two GetFrom
 * overloads read every column by those names through BaseBusinessLogic converters into the
 * properties. The constructors hand their input to GetFrom or GetSingle, and GetSingle and GetList
 * in turn build on GetFrom to handle a whole DataTable. Each loader writes into the current
 * instance and returns it, so a second load overwrites every property.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// POSPanDianSheet:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class POSPanDianSheetEntity:BaseEntity
	{
        # region 与数据库的映射关系
        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "POSPanDianSheet";
        /// <summary>
        /// 主键是否自动增加
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
		/// <summary>
		/// 编号
		/// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
		/// <summary>
		/// 名称
		/// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
		/// <summary>
		/// 门店
		/// </summary>
        [NonSerialized]
        public static string FieldCanKuID = "CanKuID";
		/// <summary>
		/// 建单人员
		/// </summary>
        [NonSerialized]
        public static string FieldOperator = "Operator";
		/// <summary>
		/// 备注信息
		/// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
		/// <summary>
		/// 商品数量
		/// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
		/// <summary>
		/// 删除标记
		/// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// 排序码
		/// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
		/// <summary>
		/// 创建日期
		/// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		#endregion

        #region 字段
        /// <summary>
        /// Backing fields for the mapped columns; numeric and date columns use nullable types so a
        /// property can hold no value at all.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private int? canKuID;
        /// <summary>
        /// The trailing underscore is needed because operator is a reserved C# keyword.
        /// </summary>
        private int? operator_;
        private string description;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        #endregion

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
		[ColumnAttribute("Id","主键")]
		public string Id {
			// Accessors neither validate nor convert; all type conversion from database values
			// happens in GetFrom.
			get {
				return this.id;
			}
			set {
				id=value;
			}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code","编号")]
		public string Code {
			get {
				return this.code;
			}
			set {
				code=value;
			}
		}
		/// <summary>
		/// 名称
		/// </summary>
		[ColumnAttribute("Name","名称")]
		public string Name {
			get {
				return this.name;
			}
			set {
				name=value;
			}
		}
		/// <summary>
		/// 门店
		/// </summary>
		[ColumnAttribute("CanKuID","门店")]
		public int? CanKuID {
			get {
				return this.canKuID;
			}
			set {
				canKuID=value;
			}
		}
		/// <summary>
		/// 建单人员
		/// </summary>
		[ColumnAttribute("Operator","建单人员")]
		public int? Operator {
			get {
				return this.operator_;
			}
			set {
				operator_=value;
			}
		}
		/// <summary>
		/// 备注信息
		/// </summary>
		[ColumnAttribute("Description","备注信息")]
		public string Description {
			get {
				return this.description;
			}
			set {
				description=value;
			}
		}
		/// <summary>
		/// 商品数量
		/// </summary>
		[ColumnAttribute("Enabled","商品数量")]
		public int? Enabled {
			get {
				return this.enabled;
			}
			set {
				enabled=value;
			}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode {
			get {
				return this.deletionStateCode;
			}
			set {
				deletionStateCode=value;
			}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode","排序码")]
		public int? SortCode {
			get {
				return this.sortCode;
			}
			set {
				sortCode=value;
			}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn {
			get {
				return this.createOn;
			}
			set {
				createOn=value;
			}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId {
			get {
				return this.createUserId;
			}
			set {
				createUserId=value;
			}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy {
			get {
				return this.createBy;
			}
			set {
				createBy=value;
			}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn {
			get {
				return this.modifiedOn;
			}
			set {
				modifiedOn=value;
			}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId {
			get {
				return this.modifiedUserId;
			}
			set {
				modifiedUserId=value;
			}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy {
			get {
				return this.modifiedBy;
			}
			set {
				modifiedBy=value;
			}
		}
		#endregion

        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        public POSPanDianSheetEntity()
		{}
        /// <summary>
        /// 构造器
        /// </summary>
		/// <param name="dataRow">DataRow</param>
        public POSPanDianSheetEntity(DataRow dataRow)
		{
			// Fills all fifteen properties from the row at construction; a row lacking any mapped
			// column makes construction throw.
			GetFrom(dataRow);
		}
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public POSPanDianSheetEntity(IDataReader dataReader)
		{
			// The reader must already be positioned on a row, since GetFrom reads the current
			// record by column name.
			GetFrom(dataReader);
		}
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public POSPanDianSheetEntity(DataTable dataTable)
		{
			// The return value of GetSingle is discarded here, so a null or empty table leaves the
			// new entity with every property unset rather than producing null.
			GetSingle(dataTable);
		}
        #endregion

        #region 特性方法
        /// <summary>
        /// 绑定到实体类
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>数据实体</returns>
        public POSPanDianSheetEntity GetSingle(DataTable dataTable)
		{
			// Null or zero rows returns null without touching any property, so callers chaining on
			// the result must check for null first.
			if (dataTable==null || dataTable.Rows.Count == 0) { return null; }
			// Only the first row is loaded: for a table of three rows, row 0 fills this instance
			// and the break skips rows 1 and 2.
			foreach (DataRow row in dataTable.Rows)
			{
				GetFrom(row);
				break;
			}
			// Returns the same instance it was called on, now holding the first row's values.
			return this;
		}

        /// <summary>
        /// 绑定到实体类
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>数据实体</returns>
        public List<POSPanDianSheetEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh list on each call; an empty table yields an empty list, and a null
            // table fails as soon as Rows is read because nothing checks for null here.
            List<POSPanDianSheetEntity> ls = new List<POSPanDianSheetEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
               // Each row gets its own new entity through the DataRow constructor, so the instance
               // GetList is called on is left unchanged.
               ls.Add(new POSPanDianSheetEntity(row));
            }
            return ls;
        }

        /// <summary>
		/// 绑定到实体类
		/// </summary>
		/// <param name="dataRow">DataRow</param>
        /// <returns>数据实体</returns>
        public POSPanDianSheetEntity GetFrom(DataRow dataRow)
		{
			// Every column named by the static Field strings must exist in the row's table,
			// because DataRow's name indexer throws ArgumentException for an unknown column; the
			// assignments are independent, so their order does not matter.
			Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			// The integer result is cast to int? so it can be stored in the nullable property.
			CanKuID = (int?)BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuID]);
			Operator = (int?)BaseBusinessLogic.ConvertToInt(dataRow[FieldOperator]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			Enabled = (int?)BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = (int?)BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = (int?)BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			// Date columns go through ConvertToDateTime and are stored as nullable DateTime in the
			// same way.
			CreateOn = (DateTime?)BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = (DateTime?)BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets a caller write new POSPanDianSheetEntity().GetFrom(row) in a
			// single expression.
			return this;
		}
		/// <summary>
		/// 绑定到实体类
		/// </summary>
		/// <param name="dataReader">DataReader</param>
        /// <returns>数据实体</returns>
        public POSPanDianSheetEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors the DataRow overload column for column; the reader resolves each name on
			// every indexer call and must be on a current record.
			Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			CanKuID = (int?)BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuID]);
			Operator = (int?)BaseBusinessLogic.ConvertToInt(dataReader[FieldOperator]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			Enabled = (int?)BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = (int?)BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = (int?)BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			// CreateOn and ModifiedOn use the same date conversion as in the DataRow overload,
			// keeping both load paths consistent.
			CreateOn = (DateTime?)BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = (DateTime?)BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Like the DataRow overload, it mutates and returns this instance, so reusing one
			// entity across reader rows keeps only the last row read.
			return this;
		}
		#endregion
	}
}
