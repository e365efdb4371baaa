/*
 * Maps one row of the ticket_kind_Shop_Stock table to typed fields, filled by column name from a
 * DataRow or from the current record of an IDataReader. Each column passes through a
 * BaseBusinessLogic conversion helper, chosen by the field's type. The constructors hand off to
 * GetFrom or GetSingle, and GetList builds one new entity per table row. The static Field* strings
 * are the column keys GetFrom uses, so they must match both the table and each property's
 * ColumnAttribute name. Properties only wrap their backing fields and check nothing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ticket_kind_Shop_StockEntity 门店商品库存表
	/// </summary>
	[Serializable]
	public class ticketkindShopStockEntity : BaseEntity
	{
		    /// <summary>
		    /// TableName is static and not readonly, so it is shared by every instance, and
		    /// reassigning it changes the value for all code that reads it afterwards.
		    /// </summary>
		    [NonSerialized]
		    public static string TableName = "ticket_kind_Shop_Stock";
			/// <summary>
			/// Marks the key as not an identity column. Id is a string, so its value comes only
			/// from the Id setter or from the row read by GetFrom.
			/// </summary>
			[NonSerialized]
			public static bool keyIsIdentity = false; 
			/// <summary>
			/// The backing fields are written directly by both GetFrom overloads, bypassing the
			/// property setters, so any logic added to a setter would not run during loading.
			/// </summary>
			private System.String _id;
			[ColumnAttribute(@"Id",@"主键")]
			public System.String Id
			{
				get { return _id; }
				set { _id = value; }
			}
			private System.String _code;
			[ColumnAttribute(@"Code",@"编号")]
			public System.String Code
			{
				get { return _code; }
				set { _code = value; }
			}
			private System.String _name;
			[ColumnAttribute(@"Name",@"名称")]
			public System.String Name
			{
				get { return _name; }
				set { _name = value; }
			}
			private System.String _kindnm;
			[ColumnAttribute(@"KindNM",@"商品名称")]
			public System.String KindNM
			{
				get { return _kindnm; }
				set { _kindnm = value; }
			}
			/// <summary>
			/// Nullable int fields let a row leave a column without a value, though whether a
			/// database NULL becomes null here depends on ConvertToInt.
			/// </summary>
			private System.Nullable<int> _kindno;
			[ColumnAttribute(@"Kindno",@"票类ID")]
			public System.Nullable<int> Kindno
			{
				get { return _kindno; }
				set { _kindno = value; }
			}
			/// <summary>
			/// Kept as decimal rather than double so price values from the database keep their
			/// exact scale.
			/// </summary>
			private System.Nullable<decimal> _saleprice;
			[ColumnAttribute(@"SalePrice",@"独立价格")]
			public System.Nullable<decimal> SalePrice
			{
				get { return _saleprice; }
				set { _saleprice = value; }
			}
			/// <summary>
			/// UsePrice is an int, not a bool, and nothing in this class reads it to decide whether
			/// SalePrice applies; that choice is left to callers.
			/// </summary>
			private System.Nullable<int> _useprice;
			[ColumnAttribute(@"UsePrice",@"使用独立价格")]
			public System.Nullable<int> UsePrice
			{
				get { return _useprice; }
				set { _useprice = value; }
			}
			/// <summary>
			/// The three stock counts are loaded and stored independently; nothing here keeps them
			/// consistent with one another or prevents negative values.
			/// </summary>
			private System.Nullable<int> _stockcountvalid;
			[ColumnAttribute(@"StockCountValid",@"库存可用数量")]
			public System.Nullable<int> StockCountValid
			{
				get { return _stockcountvalid; }
				set { _stockcountvalid = value; }
			}
			private System.Nullable<int> _stockcountall;
			[ColumnAttribute(@"StockCountAll",@"库存总数量")]
			public System.Nullable<int> StockCountAll
			{
				get { return _stockcountall; }
				set { _stockcountall = value; }
			}
			private System.Nullable<int> _stockcountbad;
			[ColumnAttribute(@"StockCountBad",@"库存报损数量")]
			public System.Nullable<int> StockCountBad
			{
				get { return _stockcountbad; }
				set { _stockcountbad = value; }
			}
			/// <summary>
			/// StockAlert is only stored; no comparison against StockCountValid happens in this
			/// class.
			/// </summary>
			private System.Nullable<int> _stockalert;
			[ColumnAttribute(@"StockAlert",@"门店库存预警")]
			public System.Nullable<int> StockAlert
			{
				get { return _stockalert; }
				set { _stockalert = value; }
			}
			private System.Nullable<int> _saletype;
			[ColumnAttribute(@"SaleType",@"商品类型")]
			public System.Nullable<int> SaleType
			{
				get { return _saletype; }
				set { _saletype = value; }
			}
			private System.Nullable<int> _shopid;
			[ColumnAttribute(@"ShopID",@"门店ID")]
			public System.Nullable<int> ShopID
			{
				get { return _shopid; }
				set { _shopid = value; }
			}
			private System.Nullable<int> _goodstype;
			[ColumnAttribute(@"Goodstype",@"门店定位类型")]
			public System.Nullable<int> Goodstype
			{
				get { return _goodstype; }
				set { _goodstype = value; }
			}
			private System.String _goodslinecode;
			[ColumnAttribute(@"GoodsLineCode",@"商品条码")]
			public System.String GoodsLineCode
			{
				get { return _goodslinecode; }
				set { _goodslinecode = value; }
			}
			private System.String _printmodel;
			[ColumnAttribute(@"Printmodel",@"打印模版")]
			public System.String Printmodel
			{
				get { return _printmodel; }
				set { _printmodel = value; }
			}
			/// <summary>
			/// LimitDate is held as a string, not a DateTime, and is read with ConvertToString, so
			/// no date parsing or validation takes place when loading.
			/// </summary>
			private System.String _limitdate;
			[ColumnAttribute(@"LimitDate",@"商品临期")]
			public System.String LimitDate
			{
				get { return _limitdate; }
				set { _limitdate = value; }
			}
			/// <summary>
			/// Enabled and DeletionStateCode are plain ints. Rows are loaded whatever their values,
			/// so any filtering on them must happen in the query or the caller.
			/// </summary>
			private System.Nullable<int> _enabled;
			[ColumnAttribute(@"Enabled",@"有效")]
			public System.Nullable<int> Enabled
			{
				get { return _enabled; }
				set { _enabled = value; }
			}
			private System.Nullable<int> _deletionstatecode;
			[ColumnAttribute(@"DeletionStateCode",@"删除标记")]
			public System.Nullable<int> DeletionStateCode
			{
				get { return _deletionstatecode; }
				set { _deletionstatecode = value; }
			}
			private System.Nullable<int> _sortcode;
			[ColumnAttribute(@"SortCode",@"排序码")]
			public System.Nullable<int> SortCode
			{
				get { return _sortcode; }
				set { _sortcode = value; }
			}
			private System.String _description;
			[ColumnAttribute(@"Description",@"票类备注信息")]
			public System.String Description
			{
				get { return _description; }
				set { _description = value; }
			}
			/// <summary>
			/// CreateOn and ModifiedOn are the only DateTime fields and are the only ones read
			/// through ConvertToDateTime.
			/// </summary>
			private System.Nullable<DateTime> _createon;
			[ColumnAttribute(@"CreateOn",@"创建日期")]
			public System.Nullable<DateTime> CreateOn
			{
				get { return _createon; }
				set { _createon = value; }
			}
			private System.String _createuserid;
			[ColumnAttribute(@"CreateUserId",@"创建用户主键")]
			public System.String CreateUserId
			{
				get { return _createuserid; }
				set { _createuserid = value; }
			}
			private System.String _createby;
			[ColumnAttribute(@"CreateBy",@"创建用户")]
			public System.String CreateBy
			{
				get { return _createby; }
				set { _createby = value; }
			}
			private System.Nullable<DateTime> _modifiedon;
			[ColumnAttribute(@"ModifiedOn",@"修改日期")]
			public System.Nullable<DateTime> ModifiedOn
			{
				get { return _modifiedon; }
				set { _modifiedon = value; }
			}
			private System.String _modifieduserid;
			[ColumnAttribute(@"ModifiedUserId",@"修改用户主键")]
			public System.String ModifiedUserId
			{
				get { return _modifieduserid; }
				set { _modifieduserid = value; }
			}
			private System.String _modifiedby;
			[ColumnAttribute(@"ModifiedBy",@"修改用户")]
			public System.String ModifiedBy
			{
				get { return _modifiedby; }
				set { _modifiedby = value; }
			}
			/// <summary>
			/// These Field* strings are the keys GetFrom uses to index the row or reader. Renaming
			/// a column means changing this string, the matching ColumnAttribute, and the table
			/// together.
			/// </summary>
			[NonSerialized]
			public static string FieldId = "Id"; 
			[NonSerialized]
			public static string FieldCode = "Code"; 
			[NonSerialized]
			public static string FieldName = "Name"; 
			[NonSerialized]
			public static string FieldKindNM = "KindNM"; 
			[NonSerialized]
			public static string FieldKindno = "Kindno"; 
			[NonSerialized]
			public static string FieldSalePrice = "SalePrice"; 
			[NonSerialized]
			public static string FieldUsePrice = "UsePrice"; 
			[NonSerialized]
			public static string FieldStockCountValid = "StockCountValid"; 
			[NonSerialized]
			public static string FieldStockCountAll = "StockCountAll"; 
			[NonSerialized]
			public static string FieldStockCountBad = "StockCountBad"; 
			[NonSerialized]
			public static string FieldStockAlert = "StockAlert"; 
			[NonSerialized]
			public static string FieldSaleType = "SaleType"; 
			[NonSerialized]
			public static string FieldShopID = "ShopID"; 
			[NonSerialized]
			public static string FieldGoodstype = "Goodstype"; 
			[NonSerialized]
			public static string FieldGoodsLineCode = "GoodsLineCode"; 
			[NonSerialized]
			public static string FieldPrintmodel = "Printmodel"; 
			[NonSerialized]
			public static string FieldLimitDate = "LimitDate"; 
			[NonSerialized]
			public static string FieldEnabled = "Enabled"; 
			[NonSerialized]
			public static string FieldDeletionStateCode = "DeletionStateCode"; 
			[NonSerialized]
			public static string FieldSortCode = "SortCode"; 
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

		/// <summary>
		/// Leaves every field at its default: null for strings, nullable numbers and dates.
		/// </summary>
		public ticketkindShopStockEntity()
		{ 
		
		}
	
		/// <summary>
		/// Fills the new entity straight from one row. The DataRow string indexer throws if any of
		/// the Field* column names is missing from the row's table.
		/// </summary>
		public ticketkindShopStockEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}
	
		/// <summary>
		/// Reads the reader's current record, so the caller must already have advanced it with
		/// Read; the reader is neither advanced nor closed here.
		/// </summary>
		public ticketkindShopStockEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}
	
		/// <summary>
		/// GetSingle's return value is discarded here. For a null or empty table the constructed
		/// object is still non-null, with every field left at its default.
		/// </summary>
		public ticketkindShopStockEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}

		/// <summary>
		/// Returns null for a null or empty table. Otherwise it fills this instance from the first
		/// row only and returns this. For example, a table with three rows loads only the first
		/// row, and the other two are ignored.
		/// </summary>
		public ticketkindShopStockEntity GetSingle(DataTable dataTable)
		{
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			else
			{
				// The loop with an immediate break reads only the first row, just as indexing
				// Rows[0] would.
				foreach (DataRow dr in dataTable.Rows)
				{
					this.GetFrom(dr);
					break;
				}
				return this;
			}
		}
	
		/// <summary>
		/// Builds a new entity for each row in table order and never touches this instance's own
		/// fields. An empty table gives an empty list. Unlike GetSingle, a null table is not
		/// checked, so reading Rows on it throws.
		/// </summary>
		public List<ticketkindShopStockEntity> GetList(DataTable dataTable)
		{
			List<ticketkindShopStockEntity> hotStyleList = new List<ticketkindShopStockEntity>();
			foreach (DataRow dr in dataTable.Rows)
			{
				hotStyleList.Add(new ticketkindShopStockEntity(dr));
			}
			return hotStyleList;
		}

		/// <summary>
		/// Overwrites all 27 fields from the row, so no value from an earlier load survives. It
		/// returns this so a call can be chained after construction.
		/// </summary>
		public ticketkindShopStockEntity GetFrom(DataRow dataRow)
		{
			    // ConvertToString, ConvertToInt, ConvertToDecimal and ConvertToDateTime turn each
			    // raw column object into the field's type; which helper is used here must match
			    // the field's declared type.
			    _id= BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			    _code= BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			    _name= BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			    _kindnm= BaseBusinessLogic.ConvertToString(dataRow[FieldKindNM]);
			    _kindno= BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
			    _saleprice= BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSalePrice]);
			    _useprice= BaseBusinessLogic.ConvertToInt(dataRow[FieldUsePrice]);
			    _stockcountvalid= BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountValid]);
			    _stockcountall= BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountAll]);
			    _stockcountbad= BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCountBad]);
			    _stockalert= BaseBusinessLogic.ConvertToInt(dataRow[FieldStockAlert]);
			    _saletype= BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleType]);
			    _shopid= BaseBusinessLogic.ConvertToInt(dataRow[FieldShopID]);
			    _goodstype= BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodstype]);
			    _goodslinecode= BaseBusinessLogic.ConvertToString(dataRow[FieldGoodsLineCode]);
			    _printmodel= BaseBusinessLogic.ConvertToString(dataRow[FieldPrintmodel]);
			    _limitdate= BaseBusinessLogic.ConvertToString(dataRow[FieldLimitDate]);
			    _enabled= BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			    _deletionstatecode= BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			    _sortcode= BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			    _description= BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			    _createon= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			    _createuserid= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			    _createby= BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			    _modifiedon= BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			    _modifieduserid= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			    _modifiedby= BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}
	
		/// <summary>
		/// Mirrors the DataRow overload field for field. A column added to or removed from one
		/// overload must be changed in the other too, or the two loading paths will fill different
		/// fields.
		/// </summary>
		public ticketkindShopStockEntity GetFrom(IDataReader dataReader)
		{
			    _id= BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			    _code= BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			    _name= BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			    _kindnm= BaseBusinessLogic.ConvertToString(dataReader[FieldKindNM]);
			    _kindno= BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
			    _saleprice= BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSalePrice]);
			    _useprice= BaseBusinessLogic.ConvertToInt(dataReader[FieldUsePrice]);
			    _stockcountvalid= BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountValid]);
			    _stockcountall= BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountAll]);
			    _stockcountbad= BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCountBad]);
			    _stockalert= BaseBusinessLogic.ConvertToInt(dataReader[FieldStockAlert]);
			    _saletype= BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleType]);
			    _shopid= BaseBusinessLogic.ConvertToInt(dataReader[FieldShopID]);
			    _goodstype= BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodstype]);
			    _goodslinecode= BaseBusinessLogic.ConvertToString(dataReader[FieldGoodsLineCode]);
			    _printmodel= BaseBusinessLogic.ConvertToString(dataReader[FieldPrintmodel]);
			    _limitdate= BaseBusinessLogic.ConvertToString(dataReader[FieldLimitDate]);
			    _enabled= BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			    _deletionstatecode= BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			    _sortcode= BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			    _description= BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			    _createon= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			    _createuserid= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			    _createby= BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			    _modifiedon= BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			    _modifieduserid= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			    _modifiedby= BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			return this;
		}
	}
}
