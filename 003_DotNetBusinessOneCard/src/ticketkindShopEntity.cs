/*
 * Maps one row of the ticket_kind_Shop table onto an object whose properties are all nullable, so
 * a missing value shows as null rather than a default. A row is loaded by either GetFrom overload,
 * which looks up each column by the name held in the matching public static Field* string and
 * converts it with a BaseBusinessLogic helper. The DataRow, IDataReader and DataTable constructors
 * all route through GetFrom, GetSingle building on it and GetList building one entity per row
 * through the DataRow constructor. The static Field* names and TableName are shared by every
 * instance and by both GetFrom overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	///<summary>
	///ticket_kind_Shop
	///</summary>
	[Serializable]
	public class ticketkindShopEntity:BaseEntity
	{
		/// <summary>
		/// Backing field for the key; it stays null until a setter or GetFrom assigns it, so a
		/// freshly constructed entity has no key.
		/// </summary>
		private int? id;
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get { return id; }
			set { id = value; }
		}

		private string code;
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get { return code; }
			set { code = value; }
		}

		private string name;
		/// <summary>
		/// 名称
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private int? kindno;
		/// <summary>
		/// 票类ID
		/// </summary>
		[ColumnAttribute("Kindno", "票类ID")]
		public int? Kindno
		{
			get { return kindno; }
			set { kindno = value; }
		}

		/// <summary>
		/// Held as a nullable int and filled through ConvertToInt, so any flag or type code here is
		/// an integer value, not a bool.
		/// </summary>
		private int? isunsale;
		/// <summary>
		/// 商品类型
		/// </summary>
		[ColumnAttribute("Isunsale", "商品类型")]
		public int? Isunsale
		{
			get { return isunsale; }
			set { isunsale = value; }
		}

		private int? shopID;
		/// <summary>
		/// 门店ID
		/// </summary>
		[ColumnAttribute("ShopID", "门店ID")]
		public int? ShopID
		{
			get { return shopID; }
			set { shopID = value; }
		}

		private int? goodstype;
		/// <summary>
		/// 门店定位类型
		/// </summary>
		[ColumnAttribute("Goodstype", "门店定位类型")]
		public int? Goodstype
		{
			get { return goodstype; }
			set { goodstype = value; }
		}

		/// <summary>
		/// Nullable decimal filled through ConvertToDecimal, keeping the column's exact decimal
		/// value rather than a floating-point one.
		/// </summary>
		private decimal? salePrice;
		/// <summary>
		/// 独立价格
		/// </summary>
		[ColumnAttribute("SalePrice", "独立价格")]
		public decimal? SalePrice
		{
			get { return salePrice; }
			set { salePrice = value; }
		}

		/// <summary>
		/// Stored as a nullable int rather than a bool and filled through ConvertToInt, so callers
		/// compare it against integer values.
		/// </summary>
		private int? usePrice;
		/// <summary>
		/// 使用独立价格
		/// </summary>
		[ColumnAttribute("UsePrice", "使用独立价格")]
		public int? UsePrice
		{
			get { return usePrice; }
			set { usePrice = value; }
		}

		/// <summary>
		/// The three stock counts are separate fields with plain setters; nothing in this class
		/// keeps them consistent with one another, so a value such as the available count is only
		/// as right as whatever wrote the row.
		/// </summary>
		private int? stockCountValid;
		/// <summary>
		/// 库存可用数量
		/// </summary>
		[ColumnAttribute("StockCountValid", "库存可用数量")]
		public int? StockCountValid
		{
			get { return stockCountValid; }
			set { stockCountValid = value; }
		}

		private int? stockCountAll;
		/// <summary>
		/// 库存总数量
		/// </summary>
		[ColumnAttribute("StockCountAll", "库存总数量")]
		public int? StockCountAll
		{
			get { return stockCountAll; }
			set { stockCountAll = value; }
		}

		private int? stockCountBad;
		/// <summary>
		/// 库存报损数量
		/// </summary>
		[ColumnAttribute("StockCountBad", "库存报损数量")]
		public int? StockCountBad
		{
			get { return stockCountBad; }
			set { stockCountBad = value; }
		}

		private int? issale;
		/// <summary>
		/// 门店库存预警
		/// </summary>
		[ColumnAttribute("Issale", "门店库存预警")]
		public int? Issale
		{
			get { return issale; }
			set { issale = value; }
		}

		private string goodsLineCode;
		/// <summary>
		/// 商品条码
		/// </summary>
		[ColumnAttribute("GoodsLineCode", "商品条码")]
		public string GoodsLineCode
		{
			get { return goodsLineCode; }
			set { goodsLineCode = value; }
		}

		private string printmodel;
		/// <summary>
		/// 打印模版
		/// </summary>
		[ColumnAttribute("Printmodel", "打印模版")]
		public string Printmodel
		{
			get { return printmodel; }
			set { printmodel = value; }
		}

		/// <summary>
		/// Kept as a string and read with ConvertToString, so no date parsing happens here; callers
		/// that need a date must parse it themselves.
		/// </summary>
		private string limitDate;
		/// <summary>
		/// 商品临期
		/// </summary>
		[ColumnAttribute("LimitDate", "商品临期")]
		public string LimitDate
		{
			get { return limitDate; }
			set { limitDate = value; }
		}

		private int? enabled;
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// Plain nullable int with no checks in its setter; this class never filters rows on it, so
		/// rows are loaded whatever value it holds.
		/// </summary>
		private int? deletionStateCode;
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get { return deletionStateCode; }
			set { deletionStateCode = value; }
		}

		private int? sortCode;
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get { return sortCode; }
			set { sortCode = value; }
		}

		private string description;
		/// <summary>
		/// 票类备注信息
		/// </summary>
		[ColumnAttribute("Description", "票类备注信息")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Read with ConvertToDateTime in both GetFrom overloads, unlike LimitDate, which stays
		/// text.
		/// </summary>
		private DateTime? createOn;
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get { return createOn; }
			set { createOn = value; }
		}

		private string createUserId;
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get { return createUserId; }
			set { createUserId = value; }
		}

		private string createBy;
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get { return createBy; }
			set { createBy = value; }
		}

		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get { return modifiedOn; }
			set { modifiedOn = value; }
		}

		private string modifiedUserId;
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get { return modifiedUserId; }
			set { modifiedUserId = value; }
		}

		private string modifiedBy;
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get { return modifiedBy; }
			set { modifiedBy = value; }
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public ticketkindShopEntity()
		{
		}
		/// <summary>
		/// 从DataRow构造
		/// </summary>
		public ticketkindShopEntity(DataRow dataRow)
		{
			// Fills every property from the row at once; the row's table must contain each column
			// named by the Field* strings, because the DataRow name indexer throws when a column
			// is absent.
			GetFrom(dataRow);
		}
		/// <summary>
		/// 从IDataReader构造
		/// </summary>
		public ticketkindShopEntity(IDataReader dataReader)
		{
			// Reads the reader's current record, so the caller must already have advanced it onto
			// a row; the constructor neither moves the reader nor closes it.
			GetFrom(dataReader);
		}
		/// <summary>
		/// 从DataTable中获得单个实体
		/// </summary>
		public ticketkindShopEntity(DataTable dataTable)
		{
			// The value GetSingle returns is discarded here, so for a null or empty table the new
			// object is simply left with every property null instead of the constructor failing.
			GetSingle(dataTable);
		}
		/// <summary>
		/// 从DataTable中获得单个实体
		/// </summary>
		public ticketkindShopEntity GetSingle(DataTable dataTable)
		{
			// A null table and a table with zero rows are treated alike: the method returns null
			// and leaves this instance's properties exactly as they were.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				// The loop exists only to reach the first row; with a table of three rows, Rows[0]
				// fills this instance and the other two are ignored.
				foreach(DataRow row in dataTable.Rows)
				{
					GetFrom(row);
					break;
				}
				// Returns the same instance it filled, not a copy, so the caller and this object
				// see the same values.
				return this;
			}
		}
		/// <summary>
		/// 获得实体列表
		/// </summary>
		public List<ticketkindShopEntity> GetList(DataTable dataTable)
		{
			// Uses no state of the instance it is called on; a fresh list is built each call, and
			// an empty table yields an empty list rather than null.
			List<ticketkindShopEntity> entityList = new List<ticketkindShopEntity>();
			// A null table is not guarded against here, unlike in GetSingle, so the access to Rows
			// throws before any entity is built.
			foreach(DataRow dataRow in dataTable.Rows)
			{
				// Each row becomes its own new entity through the DataRow constructor, so every
				// row must carry all the mapped columns or the whole call throws partway.
				entityList.Add(new ticketkindShopEntity(dataRow));
			}
			return entityList;
		}
        #region 从DataRow赋值
		/// <summary>
		/// 从DataRow赋值
		/// </summary>
		public ticketkindShopEntity GetFrom(DataRow dataRow)
		{
					// Each assignment looks its column up by the current value of a static Field*
					// string; because those fields are public and not readonly, changing one at
					// run time changes which column every later load reads.
					Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
					Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
					Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
					Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
					Isunsale = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsunsale]);
					ShopID = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopID]);
					Goodstype = BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodstype]);
					// The price is the only column converted with ConvertToDecimal; the other
					// numeric columns go through ConvertToInt.
					SalePrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSalePrice]);
					UsePrice = BaseBusinessLogic.ConvertToInt(dataRow[FieldUsePrice]);
					StockCountValid = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountValid]);
					StockCountAll = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountAll]);
					StockCountBad = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountBad]);
					Issale = BaseBusinessLogic.ConvertToInt(dataRow[FieldIssale]);
					GoodsLineCode = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodsLineCode]);
					Printmodel = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintmodel]);
					// Read as text on purpose to match the string property; switching it to a date
					// conversion would also mean changing the property type.
					LimitDate = BaseBusinessLogic.ConvertToString(dataRow[FieldLimitDate]);
					Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
					DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
					SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
					Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
					// Both audit timestamps go through ConvertToDateTime, while the user keys and
					// names beside them stay strings.
					CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
					CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
					CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
					ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
					ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
					ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this allows chaining, as in new ticketkindShopEntity().GetFrom(row), and
			// lets the constructors and GetSingle reuse this method without copying values.
			return this;
		}
		#endregion

		#region 从IDataReader赋值
		/// <summary>
		/// 从IDataReader赋值
		/// </summary>
		public ticketkindShopEntity GetFrom(IDataReader dataReader)
		{
					// Mirrors the DataRow overload column for column; adding a column means adding
					// a property, a Field* name and a line in both overloads, or the two load
					// paths will fill different sets of properties.
					Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
					Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
					Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
					Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
					Isunsale = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsunsale]);
					ShopID = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopID]);
					Goodstype = BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodstype]);
					// Same decimal conversion as the DataRow path, so a value loaded either way
					// ends up identical.
					SalePrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSalePrice]);
					UsePrice = BaseBusinessLogic.ConvertToInt(dataReader[FieldUsePrice]);
					StockCountValid = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountValid]);
					StockCountAll = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountAll]);
					StockCountBad = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountBad]);
					Issale = BaseBusinessLogic.ConvertToInt(dataReader[FieldIssale]);
					GoodsLineCode = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodsLineCode]);
					Printmodel = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintmodel]);
					LimitDate = BaseBusinessLogic.ConvertToString(dataReader[FieldLimitDate]);
					Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
					DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
					SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
					// The description column is read as text like the other string columns, with
					// no length or content checks here.
					Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
					CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
					CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
					CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
					ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
					ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
					ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Returns the filled instance so this overload can be chained in the same way as the
			// DataRow one.
			return this;
		}
		#endregion

		#region 字段名 TableName、keyIsIdentity、FieldId、FieldCode、FieldName、FieldKindno、FieldIsunsale、FieldShopID、FieldGoodstype、FieldSalePrice、FieldUsePrice、FieldStockCountValid、FieldStockCountAll、FieldStockCountBad、FieldIssale、FieldGoodsLineCode、FieldPrintmodel、FieldLimitDate、FieldEnabled、FieldDeletionStateCode、FieldSortCode、FieldDescription、FieldCreateOn、FieldCreateUserId、FieldCreateBy、FieldModifiedOn、FieldModifiedUserId、FieldModifiedBy 
			/// <summary>
			/// 表名
			/// </summary>
			[NonSerialized]
			public static string TableName = "ticket_kind_Shop";
			/// <summary>
			/// 自增列
			/// </summary>
			[NonSerialized]
			public static bool keyIsIdentity = true;
			/// <summary>
			/// Id
			/// </summary>
			[NonSerialized]
			public static string FieldId = "Id";
			/// <summary>
			/// Code
			/// </summary>
			[NonSerialized]
			public static string FieldCode = "Code";
			/// <summary>
			/// Name
			/// </summary>
			[NonSerialized]
			public static string FieldName = "Name";
			/// <summary>
			/// Kindno
			/// </summary>
			[NonSerialized]
			public static string FieldKindno = "Kindno";
			/// <summary>
			/// Isunsale
			/// </summary>
			[NonSerialized]
			public static string FieldIsunsale = "Isunsale";
			/// <summary>
			/// ShopID
			/// </summary>
			[NonSerialized]
			public static string FieldShopID = "ShopID";
			/// <summary>
			/// Goodstype
			/// </summary>
			[NonSerialized]
			public static string FieldGoodstype = "Goodstype";
			/// <summary>
			/// SalePrice
			/// </summary>
			[NonSerialized]
			public static string FieldSalePrice = "SalePrice";
			/// <summary>
			/// UsePrice
			/// </summary>
			[NonSerialized]
			public static string FieldUsePrice = "UsePrice";
			/// <summary>
			/// StockCountValid
			/// </summary>
			[NonSerialized]
			public static string FieldStockCountValid = "StockCountValid";
			/// <summary>
			/// StockCountAll
			/// </summary>
			[NonSerialized]
			public static string FieldStockCountAll = "StockCountAll";
			/// <summary>
			/// StockCountBad
			/// </summary>
			[NonSerialized]
			public static string FieldStockCountBad = "StockCountBad";
			/// <summary>
			/// Issale
			/// </summary>
			[NonSerialized]
			public static string FieldIssale = "Issale";
			/// <summary>
			/// GoodsLineCode
			/// </summary>
			[NonSerialized]
			public static string FieldGoodsLineCode = "GoodsLineCode";
			/// <summary>
			/// Printmodel
			/// </summary>
			[NonSerialized]
			public static string FieldPrintmodel = "Printmodel";
			/// <summary>
			/// LimitDate
			/// </summary>
			[NonSerialized]
			public static string FieldLimitDate = "LimitDate";
			/// <summary>
			/// Enabled
			/// </summary>
			[NonSerialized]
			public static string FieldEnabled = "Enabled";
			/// <summary>
			/// DeletionStateCode
			/// </summary>
			[NonSerialized]
			public static string FieldDeletionStateCode = "DeletionStateCode";
			/// <summary>
			/// SortCode
			/// </summary>
			[NonSerialized]
			public static string FieldSortCode = "SortCode";
			/// <summary>
			/// Description
			/// </summary>
			[NonSerialized]
			public static string FieldDescription = "Description";
			/// <summary>
			/// CreateOn
			/// </summary>
			[NonSerialized]
			public static string FieldCreateOn = "CreateOn";
			/// <summary>
			/// CreateUserId
			/// </summary>
			[NonSerialized]
			public static string FieldCreateUserId = "CreateUserId";
			/// <summary>
			/// CreateBy
			/// </summary>
			[NonSerialized]
			public static string FieldCreateBy = "CreateBy";
			/// <summary>
			/// ModifiedOn
			/// </summary>
			[NonSerialized]
			public static string FieldModifiedOn = "ModifiedOn";
			/// <summary>
			/// ModifiedUserId
			/// </summary>
			[NonSerialized]
			public static string FieldModifiedUserId = "ModifiedUserId";
			/// <summary>
			/// ModifiedBy
			/// </summary>
			[NonSerialized]
			public static string FieldModifiedBy = "ModifiedBy";
		#endregion
	}
}
