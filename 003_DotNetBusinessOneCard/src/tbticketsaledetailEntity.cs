/*
 * Maps one row of the tb_ticketsale_detail table onto a serializable object whose nullable
 * properties mirror the table's columns one for one. The public static Field strings hold the
 * column names. Both GetFrom overloads use those strings as keys into a DataRow or into the
 * current record of an IDataReader, and pass each raw value through a BaseBusinessLogic conversion
 * helper picked to match the property's type. The constructors delegate to GetFrom or GetSingle,
 * so an entity can be built straight from a row, a reader or a table; GetSingle fills the current
 * instance from a table's first row, while GetList builds a fresh entity for every row. The only
 * shared state is the set of static name strings, which are not readonly, so reassigning one
 * changes the column every later load reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Marked Serializable so the runtime serializers that honour this attribute can copy an
    /// instance; what they write is the private backing fields below, while static members belong
    /// to the class and never travel with an instance. BaseEntity sits in the hierarchy too, and
    /// its own state must be serializable as well for a copy to succeed.
    /// </summary>
    [Serializable]
    public class tbticketsaledetailEntity : BaseEntity
    {
		#region  属性
		/// <summary>
		/// Backing field for the primary key, held as int? so an entity that was never loaded reads
		/// as null rather than 0; the static keyIsIdentity flag declared further down is true for
		/// this key.
		/// </summary>
		private int? _id;
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id","主键")]
		 
		public int? Id
		{
			// Getter and setter are plain pass-throughs with no validation, the same pattern every
			// property in this class follows, so any value including null or a negative number is
			// stored exactly as given.
			get{ return _id ;}
			set{_id = value;}
		}

		/// <summary>
		/// Code and Name are loaded with ConvertToString; the entity itself does not check them for
		/// uniqueness, emptiness or length.
		/// </summary>
		private string _code;
		/// <summary>
		/// 编号
		/// </summary>
		[Column("Code","编号")]
		 
		public string Code
		{
			get{ return _code ;}
			set{_code = value;}
		}

		private string _name;
		/// <summary>
		/// 名称
		/// </summary>
		[Column("Name","名称")]
		 
		public string Name
		{
			get{ return _name ;}
			set{_name = value;}
		}

		/// <summary>
		/// Both the detail and order references are held as strings even though this table's own Id
		/// is an int?, so code comparing one of them with an Id must convert one side first.
		/// </summary>
		private string _tb_ticketsale_detail_id;
		/// <summary>
		/// 订单明细id
		/// </summary>
		[Column("Tb_ticketsale_detail_id","订单明细id")]
		 
		public string Tb_ticketsale_detail_id
		{
			get{ return _tb_ticketsale_detail_id ;}
			set{_tb_ticketsale_detail_id = value;}
		}

		private string _tb_ticketsale_id;
		/// <summary>
		/// 订单id
		/// </summary>
		[Column("Tb_ticketsale_id","订单id")]
		 
		public string Tb_ticketsale_id
		{
			get{ return _tb_ticketsale_id ;}
			set{_tb_ticketsale_id = value;}
		}

		/// <summary>
		/// Zuid is kept as a plain string and loaded like the other text columns; nothing in this
		/// class links it to another entity.
		/// </summary>
		private string _zuid;
		/// <summary>
		/// 组ID
		/// </summary>
		[Column("Zuid","组ID")]
		 
		public string Zuid
		{
			get{ return _zuid ;}
			set{_zuid = value;}
		}

		/// <summary>
		/// Each property has a Field constant spelled the same way, for example GoodsName and
		/// FieldGoodsName both use "GoodsName"; renaming a property does not change the column it
		/// loads from unless its constant changes too.
		/// </summary>
		private string _goodscode;
		/// <summary>
		/// 商品编号
		/// </summary>
		[Column("Goodscode","商品编号")]
		 
		public string Goodscode
		{
			get{ return _goodscode ;}
			set{_goodscode = value;}
		}

		private string _goodsname;
		/// <summary>
		/// 商品名称
		/// </summary>
		[Column("GoodsName","商品名称")]
		 
		public string GoodsName
		{
			get{ return _goodsname ;}
			set{_goodsname = value;}
		}

		/// <summary>
		/// DailiProId is stored as text and loaded with ConvertToString like the other identifiers.
		/// </summary>
		private string _dailiproid;
		/// <summary>
		/// 第三方商品ID
		/// </summary>
		[Column("DailiProId","第三方商品ID")]
		 
		public string DailiProId
		{
			get{ return _dailiproid ;}
			set{_dailiproid = value;}
		}

		/// <summary>
		/// Price and Jiesuanprice are decimal? so money keeps exact decimal digits: 0.1m plus 0.2m
		/// is exactly 0.3m, which double arithmetic would not give.
		/// </summary>
		private decimal? _price;
		/// <summary>
		/// 商品售价
		/// </summary>
		[Column("Price","商品售价")]
		 
		public decimal? Price
		{
			get{ return _price ;}
			set{_price = value;}
		}

		private decimal? _jiesuanprice;
		/// <summary>
		/// 商品结算价
		/// </summary>
		[Column("Jiesuanprice","商品结算价")]
		 
		public decimal? Jiesuanprice
		{
			get{ return _jiesuanprice ;}
			set{_jiesuanprice = value;}
		}

		/// <summary>
		/// The count columns from Salenum through CurrentCheckNum are independent int? values, and
		/// nothing here keeps them consistent, so GetNum can exceed Salenum if the stored row says
		/// so.
		/// </summary>
		private int? _salenum;
		/// <summary>
		/// 商品销售数量
		/// </summary>
		[Column("Salenum","商品销售数量")]
		 
		public int? Salenum
		{
			get{ return _salenum ;}
			set{_salenum = value;}
		}

		private int? _getnum;
		/// <summary>
		/// 商品已取数量
		/// </summary>
		[Column("GetNum","商品已取数量")]
		 
		public int? GetNum
		{
			get{ return _getnum ;}
			set{_getnum = value;}
		}

		/// <summary>
		/// Arithmetic on these int? counts propagates null: with Salenum 5 and Returnnum null,
		/// Salenum - Returnnum is null rather than 5, so callers wanting a zero default must apply
		/// ?? 0 themselves.
		/// </summary>
		private int? _chenkednum;
		/// <summary>
		/// 商品已核销数量
		/// </summary>
		[Column("ChenkedNum","商品已核销数量")]
		 
		public int? ChenkedNum
		{
			get{ return _chenkednum ;}
			set{_chenkednum = value;}
		}

		private int? _returnnum;
		/// <summary>
		/// 商品退票数量
		/// </summary>
		[Column("Returnnum","商品退票数量")]
		 
		public int? Returnnum
		{
			get{ return _returnnum ;}
			set{_returnnum = value;}
		}

		/// <summary>
		/// CurrentNum and CurrentCheckNum are loaded from their own columns and are not derived
		/// from the overall counts above.
		/// </summary>
		private int? _currentnum;
		/// <summary>
		/// 此次售票数量
		/// </summary>
		[Column("CurrentNum","此次售票数量")]
		 
		public int? CurrentNum
		{
			get{ return _currentnum ;}
			set{_currentnum = value;}
		}

		private int? _currentchecknum;
		/// <summary>
		/// 此次售票已核销数量
		/// </summary>
		[Column("CurrentCheckNum","此次售票已核销数量")]
		 
		public int? CurrentCheckNum
		{
			get{ return _currentchecknum ;}
			set{_currentchecknum = value;}
		}

		/// <summary>
		/// DateTime? lets an absent return time stay null instead of DateTime.MinValue; whether a
		/// database NULL arrives as null is up to ConvertToDateTime.
		/// </summary>
		private DateTime? _returndate;
		/// <summary>
		/// 商品退票时间
		/// </summary>
		[Column("ReturnDate","商品退票时间")]
		 
		public DateTime? ReturnDate
		{
			get{ return _returndate ;}
			set{_returndate = value;}
		}

		/// <summary>
		/// IsUpload is an int? rather than a bool, so any integer can be stored; this class
		/// attaches no meaning to particular values.
		/// </summary>
		private int? _isupload;
		/// <summary>
		/// 商品是否上报核销
		/// </summary>
		[Column("IsUpload","商品是否上报核销")]
		 
		public int? IsUpload
		{
			get{ return _isupload ;}
			set{_isupload = value;}
		}

		/// <summary>
		/// One column covers several events according to its label, so the value alone does not say
		/// which of those events set it.
		/// </summary>
		private DateTime? _usedate;
		/// <summary>
		/// 凭证被消费或者被退款或者凭证最初生效时间
		/// </summary>
		[Column("Usedate","凭证被消费或者被退款或者凭证最初生效时间")]
		 
		public DateTime? Usedate
		{
			get{ return _usedate ;}
			set{_usedate = value;}
		}

		/// <summary>
		/// Usestate is a bare int? with no enum here, so valid states are whatever callers and the
		/// stored data agree on.
		/// </summary>
		private int? _usestate;
		/// <summary>
		/// 使用状态
		/// </summary>
		[Column("Usestate","使用状态")]
		 
		public int? Usestate
		{
			get{ return _usestate ;}
			set{_usestate = value;}
		}

		/// <summary>
		/// Bdate and Edate are not checked against each other, and comparisons on DateTime? yield
		/// false when either side is null: with Bdate null, Bdate &lt;= DateTime.Now is false, not
		/// true.
		/// </summary>
		private DateTime? _bdate;
		/// <summary>
		/// 可核销开始时间
		/// </summary>
		[Column("Bdate","可核销开始时间")]
		 
		public DateTime? Bdate
		{
			get{ return _bdate ;}
			set{_bdate = value;}
		}

		private DateTime? _edate;
		/// <summary>
		/// 可核销结束时间
		/// </summary>
		[Column("Edate","可核销结束时间")]
		 
		public DateTime? Edate
		{
			get{ return _edate ;}
			set{_edate = value;}
		}

		/// <summary>
		/// Bodate is separate from Bdate and loads from its own column.
		/// </summary>
		private DateTime? _bodate;
		/// <summary>
		/// 门票有效期开始日期
		/// </summary>
		[Column("Bodate","门票有效期开始日期")]
		 
		public DateTime? Bodate
		{
			get{ return _bodate ;}
			set{_bodate = value;}
		}

		/// <summary>
		/// Zfnum is an int? whose label repeats its name; it is loaded with ConvertToInt like the
		/// other counts.
		/// </summary>
		private int? _zfnum;
		/// <summary>
		/// zfnum
		/// </summary>
		[Column("Zfnum","zfnum")]
		 
		public int? Zfnum
		{
			get{ return _zfnum ;}
			set{_zfnum = value;}
		}

		/// <summary>
		/// Ptype is an int? type code with no enum or range check in this class.
		/// </summary>
		private int? _ptype;
		/// <summary>
		/// 商品类型
		/// </summary>
		[Column("Ptype","商品类型")]
		 
		public int? Ptype
		{
			get{ return _ptype ;}
			set{_ptype = value;}
		}

		private string _cscode;
		/// <summary>
		/// 线下票类编号
		/// </summary>
		[Column("Cscode","线下票类编号")]
		 
		public string Cscode
		{
			get{ return _cscode ;}
			set{_cscode = value;}
		}

		/// <summary>
		/// Totalaccount and Totalnum are stored, not computed; the class never derives Totalaccount
		/// from Price times a count, so the two can disagree.
		/// </summary>
		private decimal? _totalaccount;
		/// <summary>
		/// 金额
		/// </summary>
		[Column("Totalaccount","金额")]
		 
		public decimal? Totalaccount
		{
			get{ return _totalaccount ;}
			set{_totalaccount = value;}
		}

		private int? _totalnum;
		/// <summary>
		/// 票数
		/// </summary>
		[Column("Totalnum","票数")]
		 
		public int? Totalnum
		{
			get{ return _totalnum ;}
			set{_totalnum = value;}
		}

		/// <summary>
		/// ActivitySessionID and ActivitySessionName are loaded independently, so nothing
		/// guarantees the name matches the ID.
		/// </summary>
		private string _activitysessionid;
		/// <summary>
		/// 活动场次ID
		/// </summary>
		[Column("ActivitySessionID","活动场次ID")]
		 
		public string ActivitySessionID
		{
			get{ return _activitysessionid ;}
			set{_activitysessionid = value;}
		}

		private string _activitysessionname;
		/// <summary>
		/// 活动场次名称
		/// </summary>
		[Column("ActivitySessionName","活动场次名称")]
		 
		public string ActivitySessionName
		{
			get{ return _activitysessionname ;}
			set{_activitysessionname = value;}
		}

		private string _persontypeid;
		/// <summary>
		/// 人员类型
		/// </summary>
		[Column("Persontypeid","人员类型")]
		 
		public string Persontypeid
		{
			get{ return _persontypeid ;}
			set{_persontypeid = value;}
		}

		/// <summary>
		/// Pricegroup and Area are free text; only Row and Col below are numeric.
		/// </summary>
		private string _pricegroup;
		/// <summary>
		/// 座位价格分组
		/// </summary>
		[Column("Pricegroup","座位价格分组")]
		 
		public string Pricegroup
		{
			get{ return _pricegroup ;}
			set{_pricegroup = value;}
		}

		private string _area;
		/// <summary>
		/// 座位区域
		/// </summary>
		[Column("Area","座位区域")]
		 
		public string Area
		{
			get{ return _area ;}
			set{_area = value;}
		}

		/// <summary>
		/// Row and Col are int? with no range check, so zero, negative or null seat positions are
		/// all accepted.
		/// </summary>
		private int? _row;
		/// <summary>
		/// 排
		/// </summary>
		[Column("Row","排")]
		 
		public int? Row
		{
			get{ return _row ;}
			set{_row = value;}
		}

		private int? _col;
		/// <summary>
		/// 列
		/// </summary>
		[Column("Col","列")]
		 
		public int? Col
		{
			get{ return _col ;}
			set{_col = value;}
		}

		/// <summary>
		/// SortCode is only stored; GetList keeps the table's row order and does not sort by it.
		/// </summary>
		private int? _sortcode;
		/// <summary>
		/// 顺序码
		/// </summary>
		[Column("SortCode","顺序码")]
		 
		public int? SortCode
		{
			get{ return _sortcode ;}
			set{_sortcode = value;}
		}

		/// <summary>
		/// Loading does not filter on DeletionStateCode, so GetList returns every row whatever its
		/// flag holds.
		/// </summary>
		private int? _deletionstatecode;
		/// <summary>
		/// 删除标记
		/// </summary>
		[Column("DeletionStateCode","删除标记")]
		 
		public int? DeletionStateCode
		{
			get{ return _deletionstatecode ;}
			set{_deletionstatecode = value;}
		}

		/// <summary>
		/// Despite its name, Enabled holds an int? rather than a bool and its label describes a
		/// count of verification attempts, so treat it as a number.
		/// </summary>
		private int? _enabled;
		/// <summary>
		/// 核销尝试次数
		/// </summary>
		[Column("Enabled","核销尝试次数")]
		 
		public int? Enabled
		{
			get{ return _enabled ;}
			set{_enabled = value;}
		}

		/// <summary>
		/// Description is free text loaded with ConvertToString.
		/// </summary>
		private string _description;
		/// <summary>
		/// 备注
		/// </summary>
		[Column("Description","备注")]
		 
		public string Description
		{
			get{ return _description ;}
			set{_description = value;}
		}

		/// <summary>
		/// The audit columns from CreateOn to ModifiedBy are ordinary properties; nothing in this
		/// class stamps them, so they hold only what was loaded or set.
		/// </summary>
		private DateTime? _createon;
		/// <summary>
		/// 创建日期
		/// </summary>
		[Column("CreateOn","创建日期")]
		 
		public DateTime? CreateOn
		{
			get{ return _createon ;}
			set{_createon = value;}
		}

		private string _createuserid;
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[Column("CreateUserId","创建用户主键")]
		 
		public string CreateUserId
		{
			get{ return _createuserid ;}
			set{_createuserid = value;}
		}

		private string _createby;
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateBy","创建用户")]
		 
		public string CreateBy
		{
			get{ return _createby ;}
			set{_createby = value;}
		}

		private DateTime? _modifiedon;
		/// <summary>
		/// 修改日期
		/// </summary>
		[Column("ModifiedOn","修改日期")]
		 
		public DateTime? ModifiedOn
		{
			get{ return _modifiedon ;}
			set{_modifiedon = value;}
		}

		private string _modifieduserid;
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[Column("ModifiedUserId","修改用户主键")]
		 
		public string ModifiedUserId
		{
			get{ return _modifieduserid ;}
			set{_modifieduserid = value;}
		}

		private string _modifiedby;
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedBy","修改用户")]
		 
		public string ModifiedBy
		{
			get{ return _modifiedby ;}
			set{_modifiedby = value;}
		}

		/// <summary>
		/// CheckedTerminal is stored as text, as loaded.
		/// </summary>
		private string _checkedterminal;
		/// <summary>
		/// 核销终端设备号
		/// </summary>
		[Column("CheckedTerminal","核销终端设备号")]
		 
		public string CheckedTerminal
		{
			get{ return _checkedterminal ;}
			set{_checkedterminal = value;}
		}

		/// <summary>
		/// Operateid and CheckOperateid are separate string columns, loaded independently of each
		/// other.
		/// </summary>
		private string _operateid;
		/// <summary>
		/// 此次售票一票多人
		/// </summary>
		[Column("Operateid","此次售票一票多人")]
		 
		public string Operateid
		{
			get{ return _operateid ;}
			set{_operateid = value;}
		}

		private string _checkoperateid;
		/// <summary>
		/// 此次核销标识
		/// </summary>
		[Column("CheckOperateid","此次核销标识")]
		 
		public string CheckOperateid
		{
			get{ return _checkoperateid ;}
			set{_checkoperateid = value;}
		}

		/// <summary>
		/// Ordertype and Stockatype are both int? and share the same label, but each loads from its
		/// own column.
		/// </summary>
		private int? _ordertype;
		/// <summary>
		/// 订单类型
		/// </summary>
		[Column("Ordertype","订单类型")]
		 
		public int? Ordertype
		{
			get{ return _ordertype ;}
			set{_ordertype = value;}
		}

		/// <summary>
		/// SellWithId is held as a string, loaded with ConvertToString.
		/// </summary>
		private string _sellwithid;
		/// <summary>
		/// 对应搭售商品id
		/// </summary>
		[Column("SellWithId","对应搭售商品id")]
		 
		public string SellWithId
		{
			get{ return _sellwithid ;}
			set{_sellwithid = value;}
		}

		private int? _stockatype;
		/// <summary>
		/// 订单类型
		/// </summary>
		[Column("Stockatype","订单类型")]
		 
		public int? Stockatype
		{
			get{ return _stockatype ;}
			set{_stockatype = value;}
		}

		#endregion

		#region  构造函数

	    /// <summary>
		/// tb_ticketsale_detail
		/// </summary>
		[NonSerialized]
		public static string TableName = "tb_ticketsale_detail";

		/// <summary>
		/// 是否为自增
		/// </summary>
		[NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
		/// Id
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

		/// <summary>
		/// Code
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";

		/// <summary>
		/// Name
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";

		/// <summary>
		/// Tb_ticketsale_detail_id
		/// 订单明细id
		/// </summary>
		[NonSerialized]
		public static string FieldTb_ticketsale_detail_id = "Tb_ticketsale_detail_id";

		/// <summary>
		/// Tb_ticketsale_id
		/// 订单id
		/// </summary>
		[NonSerialized]
		public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";

		/// <summary>
		/// Zuid
		/// 组ID
		/// </summary>
		[NonSerialized]
		public static string FieldZuid = "Zuid";

		/// <summary>
		/// Goodscode
		/// 商品编号
		/// </summary>
		[NonSerialized]
		public static string FieldGoodscode = "Goodscode";

		/// <summary>
		/// GoodsName
		/// 商品名称
		/// </summary>
		[NonSerialized]
		public static string FieldGoodsName = "GoodsName";

		/// <summary>
		/// DailiProId
		/// 第三方商品ID
		/// </summary>
		[NonSerialized]
		public static string FieldDailiProId = "DailiProId";

		/// <summary>
		/// Price
		/// 商品售价
		/// </summary>
		[NonSerialized]
		public static string FieldPrice = "Price";

		/// <summary>
		/// Jiesuanprice
		/// 商品结算价
		/// </summary>
		[NonSerialized]
		public static string FieldJiesuanprice = "Jiesuanprice";

		/// <summary>
		/// Salenum
		/// 商品销售数量
		/// </summary>
		[NonSerialized]
		public static string FieldSalenum = "Salenum";

		/// <summary>
		/// GetNum
		/// 商品已取数量
		/// </summary>
		[NonSerialized]
		public static string FieldGetNum = "GetNum";

		/// <summary>
		/// ChenkedNum
		/// 商品已核销数量
		/// </summary>
		[NonSerialized]
		public static string FieldChenkedNum = "ChenkedNum";

		/// <summary>
		/// Returnnum
		/// 商品退票数量
		/// </summary>
		[NonSerialized]
		public static string FieldReturnnum = "Returnnum";

		/// <summary>
		/// CurrentNum
		/// 此次售票数量
		/// </summary>
		[NonSerialized]
		public static string FieldCurrentNum = "CurrentNum";

		/// <summary>
		/// CurrentCheckNum
		/// 此次售票已核销数量
		/// </summary>
		[NonSerialized]
		public static string FieldCurrentCheckNum = "CurrentCheckNum";

		/// <summary>
		/// ReturnDate
		/// 商品退票时间
		/// </summary>
		[NonSerialized]
		public static string FieldReturnDate = "ReturnDate";

		/// <summary>
		/// IsUpload
		/// 商品是否上报核销
		/// </summary>
		[NonSerialized]
		public static string FieldIsUpload = "IsUpload";

		/// <summary>
		/// Usedate
		/// 凭证被消费或者被退款或者凭证最初生效时间
		/// </summary>
		[NonSerialized]
		public static string FieldUsedate = "Usedate";

		/// <summary>
		/// Usestate
		/// 使用状态
		/// </summary>
		[NonSerialized]
		public static string FieldUsestate = "Usestate";

		/// <summary>
		/// Bdate
		/// 可核销开始时间
		/// </summary>
		[NonSerialized]
		public static string FieldBdate = "Bdate";

		/// <summary>
		/// Edate
		/// 可核销结束时间
		/// </summary>
		[NonSerialized]
		public static string FieldEdate = "Edate";

		/// <summary>
		/// Bodate
		/// 门票有效期开始日期
		/// </summary>
		[NonSerialized]
		public static string FieldBodate = "Bodate";

		/// <summary>
		/// Zfnum
		/// zfnum
		/// </summary>
		[NonSerialized]
		public static string FieldZfnum = "Zfnum";

		/// <summary>
		/// Ptype
		/// 商品类型
		/// </summary>
		[NonSerialized]
		public static string FieldPtype = "Ptype";

		/// <summary>
		/// Cscode
		/// 线下票类编号
		/// </summary>
		[NonSerialized]
		public static string FieldCscode = "Cscode";

		/// <summary>
		/// Totalaccount
		/// 金额
		/// </summary>
		[NonSerialized]
		public static string FieldTotalaccount = "Totalaccount";

		/// <summary>
		/// Totalnum
		/// 票数
		/// </summary>
		[NonSerialized]
		public static string FieldTotalnum = "Totalnum";

		/// <summary>
		/// ActivitySessionID
		/// 活动场次ID
		/// </summary>
		[NonSerialized]
		public static string FieldActivitySessionID = "ActivitySessionID";

		/// <summary>
		/// ActivitySessionName
		/// 活动场次名称
		/// </summary>
		[NonSerialized]
		public static string FieldActivitySessionName = "ActivitySessionName";

		/// <summary>
		/// Persontypeid
		/// 人员类型
		/// </summary>
		[NonSerialized]
		public static string FieldPersontypeid = "Persontypeid";

		/// <summary>
		/// Pricegroup
		/// 座位价格分组
		/// </summary>
		[NonSerialized]
		public static string FieldPricegroup = "Pricegroup";

		/// <summary>
		/// Area
		/// 座位区域
		/// </summary>
		[NonSerialized]
		public static string FieldArea = "Area";

		/// <summary>
		/// Row
		/// 排
		/// </summary>
		[NonSerialized]
		public static string FieldRow = "Row";

		/// <summary>
		/// Col
		/// 列
		/// </summary>
		[NonSerialized]
		public static string FieldCol = "Col";

		/// <summary>
		/// SortCode
		/// 顺序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";

		/// <summary>
		/// DeletionStateCode
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

		/// <summary>
		/// Enabled
		/// 核销尝试次数
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";

		/// <summary>
		/// Description
		/// 备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";

		/// <summary>
		/// CreateOn
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";

		/// <summary>
		/// CreateUserId
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

		/// <summary>
		/// CreateBy
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

		/// <summary>
		/// ModifiedOn
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

		/// <summary>
		/// ModifiedUserId
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

		/// <summary>
		/// ModifiedBy
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

		/// <summary>
		/// CheckedTerminal
		/// 核销终端设备号
		/// </summary>
		[NonSerialized]
		public static string FieldCheckedTerminal = "CheckedTerminal";

		/// <summary>
		/// Operateid
		/// 此次售票一票多人
		/// </summary>
		[NonSerialized]
		public static string FieldOperateid = "Operateid";

		/// <summary>
		/// CheckOperateid
		/// 此次核销标识
		/// </summary>
		[NonSerialized]
		public static string FieldCheckOperateid = "CheckOperateid";

		/// <summary>
		/// Ordertype
		/// 订单类型
		/// </summary>
		[NonSerialized]
		public static string FieldOrdertype = "Ordertype";

		/// <summary>
		/// SellWithId
		/// 对应搭售商品id
		/// </summary>
		[NonSerialized]
		public static string FieldSellWithId = "SellWithId";

		/// <summary>
		/// Stockatype
		/// 订单类型
		/// </summary>
		[NonSerialized]
		public static string FieldStockatype = "Stockatype";

		#endregion
		
		#region  constructor
		/// <summary>
		///构造函数
		/// </summary>
		public tbticketsaledetailEntity()
		{
		}
		
		
		/// <summary>
		///构造函数
		///<param name="dataRow">数据行</param>
		/// </summary>
		public tbticketsaledetailEntity(DataRow dataRow)
		{
		    // Fills every mapped property from the given row; a row whose table lacks any of the
		    // named columns makes the DataRow indexer throw during construction.
		    GetFrom(dataRow);
		}
		
		/// <summary>
		///构造函数
		///<param name="dataReader">数据读取器</param>
		/// </summary>
		public tbticketsaledetailEntity(IDataReader dataReader)
		{
		    // Reads whatever record the reader currently sits on, so the caller must already have
		    // advanced it onto a record with Read().
		    GetFrom(dataReader);
		}
		
		/// <summary>
		///构造函数
		///<param name="dataTable">数据表</param>
		/// </summary>
		public tbticketsaledetailEntity(DataTable dataTable)
		{
		    // The return value of GetSingle is dropped; for a null or empty table nothing is
		    // copied and the new object keeps every property null.
		    GetSingle(dataTable);
		}
		
		
		/// <summary>
	    /// 获取
	    /// </summary>
		public tbticketsaledetailEntity GetSingle(DataTable dataTable)
	    {
	        // The null test runs first and || short-circuits, so a null table never reaches the
	        // Rows access.
	        if (dataTable == null || dataTable.Rows.Count == 0)
	        {
	            // Returning null rather than this lets a caller of this method tell that nothing
	            // was loaded; the instance itself is left unchanged.
	            return null;
	        }
	        // The loop body breaks after its first pass, so only row 0 is copied: for a three-row
	        // table, rows 1 and 2 are ignored.
	        foreach (DataRow row in dataTable.Rows)
	        {
	           GetFrom(row);
	           break;
	        }
	        // Returns the same instance that was just filled, so the caller's reference and the
	        // result are one object.
	        return this;
	    }


		/// <summary>
		///得到列表
		/// </summary>
        public List<tbticketsaledetailEntity> GetList(DataTable dataTable)
		{
            // A new list is made on each call, and this instance's own properties are neither read
            // nor changed, so GetList gives the same result whichever instance it is called on; an
            // empty table gives an empty list, while a null table is not checked and reading its
            // Rows throws NullReferenceException.
            List<tbticketsaledetailEntity> m_List = new List<tbticketsaledetailEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each row gets its own entity through the DataRow constructor, so list items
				// share no state; a two-row table yields two separate objects in table order.
				m_List.Add(new tbticketsaledetailEntity(dataRow));
			}
			return m_List;
		}
		
		
		/// <summary>
		///构造函数
		///<param name="dataRow">数据行</param>
		/// </summary>
		public tbticketsaledetailEntity GetFrom(DataRow dataRow)
		{
			// Every assignment keys the row by a static Field constant, so the row's table must
			// contain all those columns; the DataRow string indexer throws ArgumentException on a
			// missing name, leaving the properties assigned before it already overwritten.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]); 
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]); 
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]); 
			Tb_ticketsale_detail_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_detail_id]); 
			Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]); 
			Zuid = BaseBusinessLogic.ConvertToString(dataRow[FieldZuid]); 
			Goodscode = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodscode]); 
			GoodsName = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodsName]); 
			DailiProId = BaseBusinessLogic.ConvertToString(dataRow[FieldDailiProId]); 
			// The helper follows the property type: ConvertToDecimal for decimal?, ConvertToInt
			// for int?, ConvertToDateTime for DateTime? and ConvertToString for text; adding a
			// column means adding a Field constant and a matching line here and in the reader
			// overload.
			Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]); 
			Jiesuanprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldJiesuanprice]); 
			Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]); 
			GetNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldGetNum]); 
			ChenkedNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldChenkedNum]); 
			Returnnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldReturnnum]); 
			CurrentNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldCurrentNum]); 
			CurrentCheckNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldCurrentCheckNum]); 
			// How DBNull or an unparsable value is turned into a property value is decided inside
			// the BaseBusinessLogic helpers, not here.
			ReturnDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldReturnDate]); 
			IsUpload = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUpload]); 
			Usedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUsedate]); 
			Usestate = BaseBusinessLogic.ConvertToInt(dataRow[FieldUsestate]); 
			Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]); 
			Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]); 
			Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]); 
			Zfnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldZfnum]); 
			Ptype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPtype]); 
			Cscode = BaseBusinessLogic.ConvertToString(dataRow[FieldCscode]); 
			Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalaccount]); 
			Totalnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalnum]); 
			ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]); 
			ActivitySessionName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionName]); 
			Persontypeid = BaseBusinessLogic.ConvertToString(dataRow[FieldPersontypeid]); 
			Pricegroup = BaseBusinessLogic.ConvertToString(dataRow[FieldPricegroup]); 
			Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]); 
			Row = BaseBusinessLogic.ConvertToInt(dataRow[FieldRow]); 
			Col = BaseBusinessLogic.ConvertToInt(dataRow[FieldCol]); 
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
			CheckedTerminal = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckedTerminal]); 
			Operateid = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateid]); 
			CheckOperateid = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckOperateid]); 
			Ordertype = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdertype]); 
			SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]); 
			// After this assignment every mapped property has been overwritten, so values left
			// from an earlier load on the same instance do not survive.
			Stockatype = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockatype]); 

		    // Returning this lets a call such as new tbticketsaledetailEntity().GetFrom(row) be
		    // used directly as an expression.
		    return this;
		}

		/// <summary>
		///构造函数
		///<param name="dataReader">数据读取器</param>
		/// </summary>
		public tbticketsaledetailEntity GetFrom(IDataReader dataReader)
		{
			// Reads the same column list as the DataRow overload, using the reader's name indexer
			// on its current record; the reader is neither advanced nor closed, so the caller
			// keeps ownership and drives Read().
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]); 
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]); 
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]); 
			Tb_ticketsale_detail_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_detail_id]); 
			Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]); 
			Zuid = BaseBusinessLogic.ConvertToString(dataReader[FieldZuid]); 
			Goodscode = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodscode]); 
			GoodsName = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodsName]); 
			DailiProId = BaseBusinessLogic.ConvertToString(dataReader[FieldDailiProId]); 
			// Type-to-helper pairing matches the DataRow overload exactly, so both paths give the
			// same property values for the same stored record.
			Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]); 
			Jiesuanprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldJiesuanprice]); 
			Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]); 
			GetNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldGetNum]); 
			ChenkedNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldChenkedNum]); 
			Returnnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldReturnnum]); 
			CurrentNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldCurrentNum]); 
			CurrentCheckNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldCurrentCheckNum]); 
			ReturnDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldReturnDate]); 
			IsUpload = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUpload]); 
			Usedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUsedate]); 
			Usestate = BaseBusinessLogic.ConvertToInt(dataReader[FieldUsestate]); 
			Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]); 
			Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]); 
			Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]); 
			Zfnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldZfnum]); 
			Ptype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPtype]); 
			Cscode = BaseBusinessLogic.ConvertToString(dataReader[FieldCscode]); 
			Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalaccount]); 
			Totalnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalnum]); 
			ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]); 
			ActivitySessionName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionName]); 
			Persontypeid = BaseBusinessLogic.ConvertToString(dataReader[FieldPersontypeid]); 
			Pricegroup = BaseBusinessLogic.ConvertToString(dataReader[FieldPricegroup]); 
			Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]); 
			Row = BaseBusinessLogic.ConvertToInt(dataReader[FieldRow]); 
			Col = BaseBusinessLogic.ConvertToInt(dataReader[FieldCol]); 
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
			CheckedTerminal = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckedTerminal]); 
			Operateid = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateid]); 
			CheckOperateid = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckOperateid]); 
			Ordertype = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdertype]); 
			// Stockatype and SellWithId are assigned in the reverse order from the DataRow
			// overload; each line is independent, so the order does not change the result.
			Stockatype = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockatype]); 
			SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]); 
		    // Returns this, matching the DataRow overload, so both loading paths can be chained
		    // the same way.
		    return this;
		}
		#endregion
    }
}
