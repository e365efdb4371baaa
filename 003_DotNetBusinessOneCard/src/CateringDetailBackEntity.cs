/*
 * Maps one row of the CateringDetailBack table onto a serializable entity whose nullable
 * properties mirror its columns. The static Field* strings hold the column names. Both GetFrom
 * overloads index a DataRow or an IDataReader by those names and fill every property through
 * BaseBusinessLogic conversions. The constructors that take a DataRow, IDataReader or DataTable
 * pass their argument to GetFrom or GetSingle. GetList builds one new entity per row. No database
 * query runs here: callers supply rows that are already loaded, and each read overwrites the
 * current instance and returns it.
 */
using System;
using System.Data;
using DotNet.Utilities;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CateringDetailBackEntity 
    /// 退款餐饮明细
    /// </summary>
	[Serializable]
	public class CateringDetailBackEntity : BaseEntity
	{
  		/// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "CateringDetailBack";
        /// <summary>
        /// 主键是否为自增列
        /// </summary>
		[NonSerialized]
        public static bool keyIsIdentity = false;
        /// <summary>
        ///  主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        ///  规格组合ID
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        ///  名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        ///  餐饮主表
        /// </summary>
        [NonSerialized]
        public static string FieldMainBill = "MainBill";
        /// <summary>
        ///  桌子ID
        /// </summary>
        [NonSerialized]
        public static string FieldTableID = "TableID";
        /// <summary>
        ///  商品ID
        /// </summary>
        [NonSerialized]
        public static string FieldTicketno = "Ticketno";
        /// <summary>
        ///  商品价格
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        ///  购买数量
        /// </summary>
        [NonSerialized]
        public static string FieldSaleCount = "SaleCount";
        /// <summary>
        ///  类型
        /// </summary>
        [NonSerialized]
        public static string FieldSaleType = "SaleType";
        /// <summary>
        ///  点餐时间
        /// </summary>
        [NonSerialized]
        public static string FieldOrderTime = "OrderTime";
        /// <summary>
        ///  打包
        /// </summary>
        [NonSerialized]
        public static string FieldBillState = "BillState";
        /// <summary>
        ///  应收金额
        /// </summary>
        [NonSerialized]
        public static string FieldWillMoney = "WillMoney";
        /// <summary>
        ///  赠送金额
        /// </summary>
        [NonSerialized]
        public static string FieldFreeMoney = "FreeMoney";
        /// <summary>
        ///  优惠金额
        /// </summary>
        [NonSerialized]
        public static string FieldDiscountMoney = "DiscountMoney";
        /// <summary>
        ///  实收金额
        /// </summary>
        [NonSerialized]
        public static string FieldRecMoney = "RecMoney";
        /// <summary>
        ///  退菜金额
        /// </summary>
        [NonSerialized]
        public static string FieldDiscount = "Discount";
        /// <summary>
        ///  结账单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        ///  退款单号
        /// </summary>
        [NonSerialized]
        public static string FieldBackOrderno = "BackOrderno";
        /// <summary>
        ///  退回数量
        /// </summary>
        [NonSerialized]
        public static string FieldSate = "Sate";
        /// <summary>
        ///  取消退回原因
        /// </summary>
        [NonSerialized]
        public static string FieldCancelReason = "CancelReason";
        /// <summary>
        ///  所属门店
        /// </summary>
        [NonSerialized]
        public static string FieldShopID = "ShopID";
        /// <summary>
        ///  备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        ///  打印进度
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        ///  删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        ///  排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        ///  创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        ///  创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        ///  创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        ///  修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        ///  修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        ///  修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

		#region 辅助方法
		/// <summary>
		/// 创建一个空的本类型的实体类
		/// </summary>
		public CateringDetailBackEntity()
		{
		}
		/// <summary>
		/// 根据参数创建一个本类型的实体类
		/// </summary>
		/// <param name="dataRow">包含实体信息的数据行</param>
		public CateringDetailBackEntity(DataRow dataRow)
		{
			// Fills every property from the given row at once. The row's table must have a column
			// for each Field* name, because the DataRow indexer throws ArgumentException for an
			// unknown column name.
			GetFrom(dataRow);
		}
		/// <summary>
		/// 根据参数创建一个本类型的实体类
		/// </summary>
		/// <param name="dataReader">包含实体信息的IDataReader</param>
		public CateringDetailBackEntity(IDataReader dataReader)
		{
			// Reads the reader's current record only, so the caller must already have called Read
			// and got true. This constructor neither advances nor closes the reader, so the caller
			// keeps ownership of it.
			GetFrom(dataReader);
		}
		/// <summary>
		/// 根据参数创建一个本类型的实体类
		/// </summary>
		/// <param name="dataTable">包含实体信息的DataTable</param>
		public CateringDetailBackEntity(DataTable dataTable)
		{
			// The value GetSingle returns is dropped here. A null or empty table therefore still
			// yields a constructed entity, with every property left at its default of null.
			GetSingle(dataTable);
		}
		/// <summary>
		/// 从DataTable中获取符合条件的记录
		/// </summary>
		/// <param name="dataTable">包含数据的DataTable</param>
		public CateringDetailBackEntity GetSingle(DataTable dataTable)
		{
			// Both null and zero rows take this exit. It runs before Rows is touched on a null
			// reference, and the instance keeps whatever values it already had.
			if( dataTable == null || dataTable.Rows.Count == 0 )
			{
				// Returning null instead of this lets a caller that uses the result tell "no row"
				// apart from a filled entity.
				return null;
			}
			// Only the first row is wanted. The loop with an immediate break takes Rows[0] without
			// indexing, and any further rows are ignored.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// GetFrom writes into this same instance rather than a new one. Calling GetSingle
				// on an entity that is already filled replaces its values.
				GetFrom(dataRow);
				// Leaving after the first row means a table with, say, three rows fills the entity
				// from row 0 only. The other two rows never reach GetFrom.
				break;
			}
			// Returns the instance that was just filled, so a call can be chained, for example new
			// CateringDetailBackEntity().GetSingle(table).
			return this;
		}
		/// <summary>
		/// 从DataTable中获取符合条件的记录
		/// </summary>
		/// <param name="dataTable">包含数据的DataTable</param>
		public List<CateringDetailBackEntity> GetList(DataTable dataTable)
		{
			// The list is built without reading or changing this instance's own properties. Any
			// instance, even an empty one, can be used to call GetList.
			List<CateringDetailBackEntity> list = new List<CateringDetailBackEntity>();
			// The table must not be null, because its Rows are read with no guard. A table with
			// zero rows makes the loop do nothing.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each row gets its own entity through the DataRow constructor, which calls
				// GetFrom. The entities share no state, and the list keeps the table's row order.
				list.Add(new CateringDetailBackEntity(dataRow));
			}
			// For a table of n rows the list holds n entities. For an empty table it is empty,
			// never null.
			return list;
		}

		#region  从数据库中根据DataRow取得实体类，返回本类型的对象
		/// <summary>
		/// 根据DataRow创建本类型的实体类
		/// </summary>
		/// <param name="dataRow">包含数据的DataRow</param>
		public CateringDetailBackEntity GetFrom(DataRow dataRow)
		{
            		// Assigns all 31 properties in declaration order, each read by its Field*
            		// column name. If a column is missing, the indexer throws partway through, and
            		// the properties before it keep their new values while the rest keep their old
            		// ones.
            		Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]); 
            		Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]); 
            		Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]); 
            		MainBill = BaseBusinessLogic.ConvertToString(dataRow[FieldMainBill]); 
            		TableID = BaseBusinessLogic.ConvertToString(dataRow[FieldTableID]); 
            		// Ticketno is read as an int, not a string. The column's values must therefore
            		// be convertible by ConvertToInt.
            		Ticketno = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketno]); 
            		// The money and price columns all go through ConvertToDecimal into nullable
            		// decimals, which avoids the rounding error a floating-point type would add.
            		Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]); 
            		SaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleCount]); 
            		SaleType = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleType]); 
            		// OrderTime, CreateOn and ModifiedOn are the only date columns, and each is
            		// read through ConvertToDateTime into a nullable DateTime.
            		OrderTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOrderTime]); 
            		BillState = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillState]); 
            		WillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillMoney]); 
            		FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFreeMoney]); 
            		DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDiscountMoney]); 
            		RecMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRecMoney]); 
            		Discount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDiscount]); 
            		// Orderno is read as an int, while BackOrderno just below is read as a string.
            		// The two order-number columns are converted differently, and code that
            		// compares them must convert one of them first.
            		Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]); 
            		BackOrderno = BaseBusinessLogic.ConvertToString(dataRow[FieldBackOrderno]); 
            		// Sate is read as an int, the same way as SaleCount.
            		Sate = BaseBusinessLogic.ConvertToInt(dataRow[FieldSate]); 
            		CancelReason = BaseBusinessLogic.ConvertToString(dataRow[FieldCancelReason]); 
            		ShopID = BaseBusinessLogic.ConvertToString(dataRow[FieldShopID]); 
            		Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]); 
            		// Enabled, DeletionStateCode and SortCode are read as ints like the other
            		// state columns, not as booleans.
            		Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]); 
            		DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]); 
            		SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]); 
            		CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]); 
            		CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]); 
            		CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]); 
            		ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]); 
            		ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]); 
            		ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]); 
            		// Returns this so that the constructors, GetSingle and callers can use the
            		// filled instance directly.
            		return this; 
        		}
		#endregion
		#region  从数据库中根据DataReader取得实体类，返回本类型的对象
		/// <summary>
		/// 根据DataReader创建本类型的实体类
		/// </summary>
		/// <param name="dataReader">包含数据的IDataReader</param>
		public CateringDetailBackEntity GetFrom(IDataReader dataReader)
		{
            		// Mirrors the DataRow overload column for column, with the same converters.
            		// Adding, removing or retyping a column means changing both overloads and the
            		// matching Field* string, or the two sources will fill the entity differently.
            		Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]); 
            		Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]); 
            		Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]); 
            		MainBill = BaseBusinessLogic.ConvertToString(dataReader[FieldMainBill]); 
            		TableID = BaseBusinessLogic.ConvertToString(dataReader[FieldTableID]); 
            		// Must use the same converter as the DataRow overload for Ticketno, so that an
            		// entity looks the same whichever source it came from.
            		Ticketno = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketno]); 
            		Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]); 
            		SaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleCount]); 
            		SaleType = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleType]); 
            		OrderTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOrderTime]); 
            		BillState = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillState]); 
            		WillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillMoney]); 
            		FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFreeMoney]); 
            		DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDiscountMoney]); 
            		RecMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRecMoney]); 
            		Discount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDiscount]); 
            		// Orderno is again read as an int and BackOrderno as a string, matching the
            		// DataRow overload.
            		Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]); 
            		BackOrderno = BaseBusinessLogic.ConvertToString(dataReader[FieldBackOrderno]); 
            		Sate = BaseBusinessLogic.ConvertToInt(dataReader[FieldSate]); 
            		CancelReason = BaseBusinessLogic.ConvertToString(dataReader[FieldCancelReason]); 
            		ShopID = BaseBusinessLogic.ConvertToString(dataReader[FieldShopID]); 
            		Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]); 
            		Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]); 
            		DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]); 
            		SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]); 
            		CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]); 
            		CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]); 
            		CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]); 
            		ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]); 
            		ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]); 
            		ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]); 
            		// Returns the same instance so that the IDataReader constructor and callers
            		// can chain the call.
            		return this; 
        		}
		#endregion
        #endregion

        #region Model
		/// <summary>
		/// Backing fields for the properties below. The string fields and the nullable value types
		/// all start as null, so an entity built with the parameterless constructor has no values
		/// until a GetFrom overload or the setters fill it.
		/// </summary>
		private string _id;
		private string _code;
		private string _name;
		private string _mainbill;
		private string _tableid;
		/// <summary>
		/// Declared as a nullable int to match the ConvertToInt result assigned in both GetFrom
		/// overloads.
		/// </summary>
		private int? _ticketno;
		/// <summary>
		/// The money fields from here to _discount are nullable decimals, so "no value" stays
		/// separate from zero.
		/// </summary>
		private decimal? _price;
		private int? _salecount;
		private int? _saletype;
		/// <summary>
		/// A nullable DateTime, so a record with no order time is not forced to a default date.
		/// </summary>
		private DateTime? _ordertime;
		private int? _billstate;
		private decimal? _willmoney;
		private decimal? _freemoney;
		private decimal? _discountmoney;
		private decimal? _recmoney;
		private decimal? _discount;
		private int? _orderno;
		/// <summary>
		/// Stored as a string, unlike _orderno above, which follows the converters used for these
		/// two columns in GetFrom.
		/// </summary>
		private string _backorderno;
		private int? _sate;
		private string _cancelreason;
		private string _shopid;
		private string _description;
		/// <summary>
		/// A nullable int, as Enabled is read through ConvertToInt.
		/// </summary>
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
		private DateTime? _createon;
		private string _createuserid;
		private string _createby;
		private DateTime? _modifiedon;
		private string _modifieduserid;
		/// <summary>
		/// The last backing field. Together with the 30 above it, there is one field for each
		/// column read in GetFrom.
		/// </summary>
		private string _modifiedby;
        /// <summary>
        /// 主键
        /// </summary>
		[ColumnAttribute("Id", "主键")]
		public string Id
		{
			// A plain pass-through to _id with no validation. The first ColumnAttribute argument
			// repeats the FieldId string, so renaming the column means changing both.
			get { return _id; }
			set { _id = value; }
		}
        /// <summary>
        /// 规格组合ID
        /// </summary>
		[ColumnAttribute("Code", "规格组合ID")]
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}
        /// <summary>
        /// 名称
        /// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
        /// <summary>
        /// 餐饮主表
        /// </summary>
		[ColumnAttribute("MainBill", "餐饮主表")]
		public string MainBill
		{
			get { return _mainbill; }
			set { _mainbill = value; }
		}
        /// <summary>
        /// 桌子ID
        /// </summary>
		[ColumnAttribute("TableID", "桌子ID")]
		public string TableID
		{
			get { return _tableid; }
			set { _tableid = value; }
		}
        /// <summary>
        /// 商品ID
        /// </summary>
		[ColumnAttribute("Ticketno", "商品ID")]
		public int? Ticketno
		{
			// No range check is made, so any int, or null, can be stored here.
			get { return _ticketno; }
			set { _ticketno = value; }
		}
        /// <summary>
        /// 商品价格
        /// </summary>
		[ColumnAttribute("Price", "商品价格")]
		public decimal? Price
		{
			// A setter call with any decimal, including a negative one, is accepted unchanged.
			get { return _price; }
			set { _price = value; }
		}
        /// <summary>
        /// 购买数量
        /// </summary>
		[ColumnAttribute("SaleCount", "购买数量")]
		public int? SaleCount
		{
			// The setter stores the value as given. Nothing here links SaleCount to Price or
			// WillMoney.
			get { return _salecount; }
			set { _salecount = value; }
		}
        /// <summary>
        /// 类型
        /// </summary>
		[ColumnAttribute("SaleType", "类型")]
		public int? SaleType
		{
			get { return _saletype; }
			set { _saletype = value; }
		}
        /// <summary>
        /// 点餐时间
        /// </summary>
		[ColumnAttribute("OrderTime", "点餐时间")]
		public DateTime? OrderTime
		{
			get { return _ordertime; }
			set { _ordertime = value; }
		}
        /// <summary>
        /// 打包
        /// </summary>
		[ColumnAttribute("BillState", "打包")]
		public int? BillState
		{
			get { return _billstate; }
			set { _billstate = value; }
		}
        /// <summary>
        /// 应收金额
        /// </summary>
		[ColumnAttribute("WillMoney", "应收金额")]
		public decimal? WillMoney
		{
			// WillMoney, FreeMoney, DiscountMoney and RecMoney are stored on their own. The entity
			// computes none of them from the others.
			get { return _willmoney; }
			set { _willmoney = value; }
		}
        /// <summary>
        /// 赠送金额
        /// </summary>
		[ColumnAttribute("FreeMoney", "赠送金额")]
		public decimal? FreeMoney
		{
			get { return _freemoney; }
			set { _freemoney = value; }
		}
        /// <summary>
        /// 优惠金额
        /// </summary>
		[ColumnAttribute("DiscountMoney", "优惠金额")]
		public decimal? DiscountMoney
		{
			get { return _discountmoney; }
			set { _discountmoney = value; }
		}
        /// <summary>
        /// 实收金额
        /// </summary>
		[ColumnAttribute("RecMoney", "实收金额")]
		public decimal? RecMoney
		{
			get { return _recmoney; }
			set { _recmoney = value; }
		}
        /// <summary>
        /// 退菜金额
        /// </summary>
		[ColumnAttribute("Discount", "退菜金额")]
		public decimal? Discount
		{
			// Stored exactly as read from the Discount column. Nothing here derives it from the
			// other amounts.
			get { return _discount; }
			set { _discount = value; }
		}
        /// <summary>
        /// 结账单号
        /// </summary>
		[ColumnAttribute("Orderno", "结账单号")]
		public int? Orderno
		{
			// Holds the int read from the Orderno column. This property and BackOrderno are
			// separate values with no link between them in this class.
			get { return _orderno; }
			set { _orderno = value; }
		}
        /// <summary>
        /// 退款单号
        /// </summary>
		[ColumnAttribute("BackOrderno", "退款单号")]
		public string BackOrderno
		{
			get { return _backorderno; }
			set { _backorderno = value; }
		}
        /// <summary>
        /// 退回数量
        /// </summary>
		[ColumnAttribute("Sate", "退回数量")]
		public int? Sate
		{
			// A pass-through property whose ColumnAttribute name matches FieldSate.
			get { return _sate; }
			set { _sate = value; }
		}
        /// <summary>
        /// 取消退回原因
        /// </summary>
		[ColumnAttribute("CancelReason", "取消退回原因")]
		public string CancelReason
		{
			get { return _cancelreason; }
			set { _cancelreason = value; }
		}
        /// <summary>
        /// 所属门店
        /// </summary>
		[ColumnAttribute("ShopID", "所属门店")]
		public string ShopID
		{
			get { return _shopid; }
			set { _shopid = value; }
		}
        /// <summary>
        /// 备注
        /// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}
        /// <summary>
        /// 打印进度
        /// </summary>
		[ColumnAttribute("Enabled", "打印进度")]
		public int? Enabled
		{
			// An int, not a bool, so any int value can be stored.
			get { return _enabled; }
			set { _enabled = value; }
		}
        /// <summary>
        /// 删除标记
        /// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			// A plain int, with no meaning given to particular values in this class.
			get { return _deletionstatecode; }
			set { _deletionstatecode = value; }
		}
        /// <summary>
        /// 排序码
        /// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			// Stored unchanged. No ordering is applied by the entity itself.
			get { return _sortcode; }
			set { _sortcode = value; }
		}
        /// <summary>
        /// 创建日期
        /// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			// Nothing here sets a creation time automatically. The value comes only from GetFrom
			// or from a caller's setter.
			get { return _createon; }
			set { _createon = value; }
		}
        /// <summary>
        /// 创建用户主键
        /// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get { return _createuserid; }
			set { _createuserid = value; }
		}
        /// <summary>
        /// 创建用户
        /// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get { return _createby; }
			set { _createby = value; }
		}
        /// <summary>
        /// 修改日期
        /// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			// Like CreateOn, this is never stamped automatically on change. Callers must set it
			// themselves.
			get { return _modifiedon; }
			set { _modifiedon = value; }
		}
        /// <summary>
        /// 修改用户主键
        /// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get { return _modifieduserid; }
			set { _modifieduserid = value; }
		}
        /// <summary>
        /// 修改用户
        /// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get { return _modifiedby; }
			// The last property, paired with FieldModifiedBy. Like the others, it stores exactly
			// what it is given.
			set { _modifiedby = value; }
		}
        #endregion
	}	
}
