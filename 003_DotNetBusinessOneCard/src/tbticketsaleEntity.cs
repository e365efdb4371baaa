/*
 * Holds one row of the tb_ticketsale table as an object whose 61 properties are nullable wrappers
 * over private backing fields, and every field starts at null. Each column also has a public
 * static string holding its name. The two GetFrom overloads use those strings as indexer keys into
 * a DataRow or IDataReader, in declaration order. Each raw value passes through the
 * BaseBusinessLogic converter that matches the property type. The constructors that take a row,
 * reader or table hand off to GetFrom or GetSingle, and GetList builds a fresh entity per row.
 * Adding a column means keeping a backing field, its property, its name string and one line in
 * each GetFrom in step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tbticketsale:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class tbticketsaleEntity : BaseEntity
    {
        #region Public attribute properties

        /// <summary>
        /// Id
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // The accessors read and write the backing field directly with no validation, so null,
            // zero or a negative number is stored as given; keyIsIdentity below is set to true for
            // this key column.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Null rather than 0 marks an Id that has not been loaded or assigned; either GetFrom
        /// overload overwrites it with whatever ConvertToInt returns for the Id column.
        /// </summary>
        private int? id = null;

		    /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// String columns also default to null, so a Code that was never set stays distinct from
        /// one set to an empty string.
        /// </summary>
        private string code = null;
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Like every property here, Name only stores what it is given; no length or content check
        /// is made before the value reaches the field.
        /// </summary>
        private string name = null;
        /// <summary>
        /// Tb_ticketsale_id
        /// </summary>
        [Column("Tb_ticketsale_id", "订单id")]
        public string Tb_ticketsale_id
        {
            get { return tb_ticketsale_id; }
            set { tb_ticketsale_id = value; }
        }
        /// <summary>
        /// This is a string column kept apart from the int Id, and GetFrom reads it through
        /// ConvertToString, not ConvertToInt, so numeric-looking values stay text.
        /// </summary>
        private string tb_ticketsale_id = null;
        /// <summary>
        /// OrderCode
        /// </summary>
        [Column("OrderCode", "订票编号")]
        public string OrderCode
        {
            get { return orderCode; }
            set { orderCode = value; }
        }
        /// <summary>
        /// OrderCode is a string, while Orderno further down is an int? read through ConvertToInt;
        /// the two are filled independently and nothing here relates one to the other.
        /// </summary>
        private string orderCode = null;
        /// <summary>
        /// Thirdcode
        /// </summary>
        [Column("Thirdcode", "第三方订单")]
        public string Thirdcode
        {
            get { return thirdcode; }
            set { thirdcode = value; }
        }
        /// <summary>
        /// Thirdcode is loaded and set like any other string column; no uniqueness or format rule
        /// is applied in this class.
        /// </summary>
        private string thirdcode = null;
        /// <summary>
        /// Pdate
        /// </summary>
        [Column("Pdate", "下单时间")]
        public DateTime? Pdate
        {
            get { return pdate; }
            set { pdate = value; }
        }
        /// <summary>
        /// The property is nullable so it can stay unset; a plain DateTime field would start at
        /// DateTime.MinValue instead of null. Both GetFrom overloads fill it through
        /// ConvertToDateTime.
        /// </summary>
        private DateTime? pdate = null;
        /// <summary>
        /// Ordertype
        /// </summary>
        [Column("Ordertype", "订单类型")]
        public int? Ordertype
        {
            get { return ordertype; }
            set { ordertype = value; }
        }
        /// <summary>
        /// Ordertype is held as a bare int code. This class defines no meaning for its values and
        /// applies no range check on set.
        /// </summary>
        private int? ordertype = null;
        /// <summary>
        /// Totalnum
        /// </summary>
        [Column("Totalnum", "订单总数量")]
        public int? Totalnum
        {
            get { return totalnum; }
            set { totalnum = value; }
        }
        /// <summary>
        /// Totalnum, CheckNum and ReturnNum have independent setters. Nothing here keeps CheckNum
        /// plus ReturnNum within Totalnum; for example, 5, 3 and 4 can all be stored together.
        /// </summary>
        private int? totalnum = null;
        /// <summary>
        /// Totalaccount
        /// </summary>
        [Column("Totalaccount", "订单总金额")]
        public decimal? Totalaccount
        {
            get { return totalaccount; }
            set { totalaccount = value; }
        }
        /// <summary>
        /// Money amounts use decimal, as Realaccount and DepositMoney also do, so base-ten values
        /// such as 12.30 are held exactly rather than rounded the way binary floating point would
        /// round them.
        /// </summary>
        private decimal? totalaccount = null;
        /// <summary>
        /// Realaccount
        /// </summary>
        [Column("Realaccount", "订单结算总金额")]
        public decimal? Realaccount
        {
            get { return realaccount; }
            set { realaccount = value; }
        }
        /// <summary>
        /// Realaccount is held separately from Totalaccount; no difference or ratio between the two
        /// is computed or checked here.
        /// </summary>
        private decimal? realaccount = null;
        /// <summary>
        /// CheckNum
        /// </summary>
        [Column("CheckNum", "核销总数量")]
        public int? CheckNum
        {
            get { return checkNum; }
            set { checkNum = value; }
        }
        /// <summary>
        /// CheckNum is an int? counter filled through ConvertToInt; incrementing it is left to
        /// whoever assigns the property, since the setter only stores the value.
        /// </summary>
        private int? checkNum = null;
        /// <summary>
        /// ReturnNum
        /// </summary>
        [Column("ReturnNum", "退票总数量")]
        public int? ReturnNum
        {
            get { return returnNum; }
            set { returnNum = value; }
        }
        /// <summary>
        /// ReturnNum, like CheckNum, accepts any int, including negatives, because the setter does
        /// no range check.
        /// </summary>
        private int? returnNum = null;
        /// <summary>
        /// Payway
        /// </summary>
        [Column("Payway", "支付方式")]
        public int? Payway
        {
            get { return payway; }
            set { payway = value; }
        }
        /// <summary>
        /// Payway is stored as an int code next to Tpayway1 and Tpayway2. Each of the three is read
        /// from its own column, and none of them is derived from another.
        /// </summary>
        private int? payway = null;
        /// <summary>
        /// LineRefundLock
        /// </summary>
        [Column("LineRefundLock", "线上退票锁定")]
        public int? LineRefundLock
        {
            get { return lineRefundLock; }
            set { lineRefundLock = value; }
        }
        /// <summary>
        /// This flag is an int? rather than a bool, so it goes through ConvertToInt like the other
        /// numeric columns, and values other than 0 and 1 are stored unchanged.
        /// </summary>
        private int? lineRefundLock = null;
        /// <summary>
        /// Mobileno
        /// </summary>
        [Column("Mobileno", "手机")]
        public string Mobileno
        {
            get { return mobileno; }
            set { mobileno = value; }
        }
        /// <summary>
        /// The phone number is kept as a string, so digits are not parsed and any characters in the
        /// stored value pass through as they are.
        /// </summary>
        private string mobileno = null;
        /// <summary>
        /// Saleno
        /// </summary>
        [Column("Saleno", "取票凭证码")]
        public string Saleno
        {
            get { return saleno; }
            set { saleno = value; }
        }
        /// <summary>
        /// Saleno is a plain string field. Lookups by this value happen outside this class, which
        /// only carries what the row holds.
        /// </summary>
        private string saleno = null;
        /// <summary>
        /// PersonID
        /// </summary>
        [Column("PersonID", "身份证号码")]
        public string PersonID
        {
            get { return personID; }
            set { personID = value; }
        }
        /// <summary>
        /// The ID number is held as text, which keeps leading zeros and any letters in the stored
        /// value; no format check is made on set.
        /// </summary>
        private string personID = null;
        /// <summary>
        /// Personname
        /// </summary>
        [Column("Personname", "姓名")]
        public string Personname
        {
            get { return personname; }
            set { personname = value; }
        }
        private string personname = null;
        /// <summary>
        /// Bodate
        /// </summary>
        [Column("Bodate", "游玩日期")]
        public DateTime? Bodate
        {
            get { return bodate; }
            set { bodate = value; }
        }
        /// <summary>
        /// Bodate is nullable like the other dates, and the setter makes no comparison with Pdate,
        /// so any order of the two dates is accepted.
        /// </summary>
        private DateTime? bodate = null;
        /// <summary>
        /// Ifpay
        /// </summary>
        [Column("Ifpay", "线上支付状态")]
        public int? Ifpay
        {
            get { return ifpay; }
            set { ifpay = value; }
        }
        /// <summary>
        /// Ifpay and Ifpay2 are two separate payment status codes. Each comes from its own column,
        /// and setting one never changes the other.
        /// </summary>
        private int? ifpay = null;
        /// <summary>
        /// Ifpay2
        /// </summary>
        [Column("Ifpay2", "此次售票支付状态")]
        public int? Ifpay2
        {
            get { return ifpay2; }
            set { ifpay2 = value; }
        }
        private int? ifpay2 = null;
        /// <summary>
        /// Jitiaoname
        /// </summary>
        [Column("Jitiaoname", "计调姓名")]
        public string Jitiaoname
        {
            get { return jitiaoname; }
            set { jitiaoname = value; }
        }
        /// <summary>
        /// The contact name and phone pairs that follow (Jitiaoname/Jitiaotel,
        /// Daoyouname/Daoyoutel, Socialman/Socialmantel) are independent strings with no pairing
        /// rule enforced.
        /// </summary>
        private string jitiaoname = null;
        /// <summary>
        /// Jitiaotel
        /// </summary>
        [Column("Jitiaotel", "计调电话")]
        public string Jitiaotel
        {
            get { return jitiaotel; }
            set { jitiaotel = value; }
        }
        private string jitiaotel = null;
        /// <summary>
        /// Daoyouname
        /// </summary>
        [Column("Daoyouname", "导游姓名")]
        public string Daoyouname
        {
            get { return daoyouname; }
            set { daoyouname = value; }
        }
        private string daoyouname = null;
        /// <summary>
        /// Daoyoutel
        /// </summary>
        [Column("Daoyoutel", "导游电话")]
        public string Daoyoutel
        {
            get { return daoyoutel; }
            set { daoyoutel = value; }
        }
        private string daoyoutel = null;
        /// <summary>
        /// Socialman
        /// </summary>
        [Column("Socialman", "旅行社负责人姓名")]
        public string Socialman
        {
            get { return socialman; }
            set { socialman = value; }
        }
        private string socialman = null;
        /// <summary>
        /// Socialmantel
        /// </summary>
        [Column("Socialmantel", "旅行社负责人电话")]
        public string Socialmantel
        {
            get { return socialmantel; }
            set { socialmantel = value; }
        }
        private string socialmantel = null;
        /// <summary>
        /// Socialno
        /// </summary>
        [Column("Socialno", "分销企业编号")]
        public string Socialno
        {
            get { return socialno; }
            set { socialno = value; }
        }
        /// <summary>
        /// Socialno and Socialname are stored side by side, but this class does not check that a
        /// name matches its number.
        /// </summary>
        private string socialno = null;
        /// <summary>
        /// Socialname
        /// </summary>
        [Column("Socialname", "分销企业名称")]
        public string Socialname
        {
            get { return socialname; }
            set { socialname = value; }
        }
        private string socialname = null;
        /// <summary>
        /// JingquCode
        /// </summary>
        [Column("JingquCode", "景区编号")]
        public string JingquCode
        {
            get { return jingquCode; }
            set { jingquCode = value; }
        }
        /// <summary>
        /// JingquCode is read under the key "JingquCode", while the matching name column uses the
        /// spelling "JignquName"; each key must match the actual column name.
        /// </summary>
        private string jingquCode = null;
        /// <summary>
        /// JignquName
        /// </summary>
        [Column("JignquName", "景区名称")]
        public string JignquName
        {
            get { return jignquName; }
            set { jignquName = value; }
        }
        /// <summary>
        /// The property, its backing field and FieldJignquName all use this exact spelling. GetFrom
        /// indexes rows with that string, so renaming the property must leave the column key equal
        /// to the name the query returns.
        /// </summary>
        private string jignquName = null;
        /// <summary>
        /// SortCode
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        /// <summary>
        /// SortCode, DeletionStateCode and Enabled are int codes, not bools. This class neither
        /// sorts by them nor filters out rows by them; it only carries the values.
        /// </summary>
        private int? sortCode = null;
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        private int? deletionStateCode = null;
        /// <summary>
        /// Enabled
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private int? enabled = null;
        /// <summary>
        /// Description
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Description is an ordinary nullable string with no length limit applied here.
        /// </summary>
        private string description = null;
        /// <summary>
        /// CreateOn
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        /// <summary>
        /// The audit columns from CreateOn through ModifiedBy are plain data in this class; nothing
        /// here stamps them when an entity is built or changed.
        /// </summary>
        private DateTime? createOn = null;
        /// <summary>
        /// CreateUserId
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        /// <summary>
        /// The user key is held as a string, unlike the int Id of this entity, and it is read
        /// through ConvertToString.
        /// </summary>
        private string createUserId = null;
        /// <summary>
        /// CreateBy
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        private string createBy = null;
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        private DateTime? modifiedOn = null;
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        private string modifiedUserId = null;
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        private string modifiedBy = null;
        /// <summary>
        /// DepositStatus
        /// </summary>
        [Column("DepositStatus", "预订单状态")]
        public int? DepositStatus
        {
            get { return depositStatus; }
            set { depositStatus = value; }
        }
        /// <summary>
        /// DepositStatus is an int code with a free-text companion in DepositStatusDes; the two are
        /// set independently.
        /// </summary>
        private int? depositStatus = null;
        /// <summary>
        /// DepositStatusDes
        /// </summary>
        [Column("DepositStatusDes", "预订单状态备注")]
        public string DepositStatusDes
        {
            get { return depositStatusDes; }
            set { depositStatusDes = value; }
        }
        private string depositStatusDes = null;
        /// <summary>
        /// DepositMoney
        /// </summary>
        [Column("DepositMoney", "扣预存金额")]
        public decimal? DepositMoney
        {
            get { return depositMoney; }
            set { depositMoney = value; }
        }
        /// <summary>
        /// DepositMoney is the third decimal amount, after Totalaccount and Realaccount, and it is
        /// filled through ConvertToDecimal.
        /// </summary>
        private decimal? depositMoney = null;
        /// <summary>
        /// State
        /// </summary>
        [Column("State", "订单状态")]
        public int? State
        {
            get { return state; }
            set { state = value; }
        }
        /// <summary>
        /// State is a separate int code from DepositStatus, Ifpay and Ifpay2; none of these status
        /// values is derived from the others here.
        /// </summary>
        private int? state = null;
        /// <summary>
        /// DepositOperateid
        /// </summary>
        [Column("DepositOperateid", "扣预存唯一ID")]
        public string DepositOperateid
        {
            get { return depositOperateid; }
            set { depositOperateid = value; }
        }
        /// <summary>
        /// DepositOperateid, CheckOperateid and the two TicketPayWayID columns are string
        /// identifiers. They are copied verbatim, and their uniqueness is not checked here.
        /// </summary>
        private string depositOperateid = null;
        /// <summary>
        /// ControlUserID
        /// </summary>
        [Column("ControlUserID", "预订单控制设备")]
        public string ControlUserID
        {
            get { return controlUserID; }
            set { controlUserID = value; }
        }
        private string controlUserID = null;
        /// <summary>
        /// Tpayway1
        /// </summary>
        [Column("Tpayway1", "移动支付方式记录ID")]
        public int? Tpayway1
        {
            get { return tpayway1; }
            set { tpayway1 = value; }
        }
        /// <summary>
        /// Tpayway1 is an int? while TicketPayWayID is a string; changing either type also means
        /// changing the converter on its line in both GetFrom overloads.
        /// </summary>
        private int? tpayway1 = null;
        /// <summary>
        /// Tpayway2
        /// </summary>
        [Column("Tpayway2", "支付方式2")]
        public int? Tpayway2
        {
            get { return tpayway2; }
            set { tpayway2 = value; }
        }
        private int? tpayway2 = null;
        /// <summary>
        /// Bdate
        /// </summary>
        [Column("Bdate", "核销开始日期")]
        public DateTime? Bdate
        {
            get { return bdate; }
            set { bdate = value; }
        }
        /// <summary>
        /// The setters enforce no ordering between Bdate and Edate, so an Edate earlier than Bdate
        /// is stored as given.
        /// </summary>
        private DateTime? bdate = null;
        /// <summary>
        /// Edate
        /// </summary>
        [Column("Edate", "核销结束日期")]
        public DateTime? Edate
        {
            get { return edate; }
            set { edate = value; }
        }
        private DateTime? edate = null;
        /// <summary>
        /// Orderno
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return orderno; }
            set { orderno = value; }
        }
        /// <summary>
        /// Orderno is int? and is read through ConvertToInt, unlike the string OrderCode.
        /// </summary>
        private int? orderno = null;
        /// <summary>
        /// TicketPayWayID
        /// </summary>
        [Column("TicketPayWayID", "支付记录ID1")]
        public string TicketPayWayID
        {
            get { return ticketPayWayID; }
            set { ticketPayWayID = value; }
        }
        private string ticketPayWayID = null;
        /// <summary>
        /// TicketPayWayID2
        /// </summary>
        [Column("TicketPayWayID2", "支付记录ID2")]
        public string TicketPayWayID2
        {
            get { return ticketPayWayID2; }
            set { ticketPayWayID2 = value; }
        }
        private string ticketPayWayID2 = null;
        /// <summary>
        /// CheckOperateid
        /// </summary>
        [Column("CheckOperateid", "核销唯一标识")]
        public string CheckOperateid
        {
            get { return checkOperateid; }
            set { checkOperateid = value; }
        }
        private string checkOperateid = null;
        /// <summary>
        /// Mcid
        /// </summary>
        [Column("Mcid", "会员卡id")]
        public string Mcid
        {
            get { return mcid; }
            set { mcid = value; }
        }
        private string mcid = null;
        /// <summary>
        /// GetTicketTime
        /// </summary>
        [Column("GetTicketTime", "游客取票时间")]
        public DateTime? GetTicketTime
        {
            get { return getTicketTime; }
            set { getTicketTime = value; }
        }
        /// <summary>
        /// GetTicketTime is another nullable DateTime filled through ConvertToDateTime; it stays
        /// null until a load or an assignment sets it.
        /// </summary>
        private DateTime? getTicketTime = null;
        /// <summary>
        /// Shopid
        /// </summary>
        [Column("Shopid", "门店id")]
        public string Shopid
        {
            get { return shopid; }
            set { shopid = value; }
        }
        private string shopid = null;
        /// <summary>
        /// Deskid
        /// </summary>
        [Column("Deskid", "餐桌id")]
        public string Deskid
        {
            get { return deskid; }
            set { deskid = value; }
        }
        /// <summary>
        /// Shopid and Deskid are strings read through ConvertToString, kept independent of the
        /// other columns.
        /// </summary>
        private string deskid = null;
        /// <summary>
        /// ApplyTimes
        /// </summary>
        [Column("ApplyTimes", "申请核销次数")]
        public int? ApplyTimes
        {
            get { return applyTimes; }
            set { applyTimes = value; }
        }
        /// <summary>
        /// ApplyTimes is the last column, and both GetFrom overloads also read it last, so
        /// appending new columns here and at the end of each overload keeps the three lists easy to
        /// compare.
        /// </summary>
        private int? applyTimes = null;

        #endregion

        #region Table Mapping
        /// <summary>
        /// The table name is public and static, so it can be read without an instance. Because the
        /// field is not readonly, assigning it changes the value for every user in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tb_ticketsale";
        /// <summary>
        /// This flag records that the key column is an identity column; no member of this class
        /// reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        #endregion

        #region Field Mapping

        #region Id
        /// <summary>
        /// Each name string below is the exact key passed to the DataRow and IDataReader indexers
        /// in GetFrom, so it must equal a column name in the result set. A DataRow whose table
        /// lacks that column throws ArgumentException when indexed by name.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
		#endregion
        
        #region Code
        [NonSerialized]
        public static string FieldCode = "Code";
		#endregion
        
        #region Name
        [NonSerialized]
        public static string FieldName = "Name";
		#endregion
        
        #region Tb_ticketsale_id
        [NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
		#endregion
        
        #region OrderCode
        [NonSerialized]
        public static string FieldOrderCode = "OrderCode";
		#endregion
        
        #region Thirdcode
        [NonSerialized]
        public static string FieldThirdcode = "Thirdcode";
		#endregion
        
        #region Pdate
        [NonSerialized]
        public static string FieldPdate = "Pdate";
		#endregion
        
        #region Ordertype
        [NonSerialized]
        public static string FieldOrdertype = "Ordertype";
		#endregion
        
        #region Totalnum
        [NonSerialized]
        public static string FieldTotalnum = "Totalnum";
		#endregion
        
        #region Totalaccount
        [NonSerialized]
        public static string FieldTotalaccount = "Totalaccount";
		#endregion
        
        #region Realaccount
        [NonSerialized]
        public static string FieldRealaccount = "Realaccount";
		#endregion
        
        #region CheckNum
        [NonSerialized]
        public static string FieldCheckNum = "CheckNum";
		#endregion
        
        #region ReturnNum
        [NonSerialized]
        public static string FieldReturnNum = "ReturnNum";
		#endregion
        
        #region Payway
        [NonSerialized]
        public static string FieldPayway = "Payway";
		#endregion
        
        #region LineRefundLock
        [NonSerialized]
        public static string FieldLineRefundLock = "LineRefundLock";
		#endregion
        
        #region Mobileno
        [NonSerialized]
        public static string FieldMobileno = "Mobileno";
		#endregion
        
        #region Saleno
        [NonSerialized]
        public static string FieldSaleno = "Saleno";
		#endregion
        
        #region PersonID
        [NonSerialized]
        public static string FieldPersonID = "PersonID";
		#endregion
        
        #region Personname
        [NonSerialized]
        public static string FieldPersonname = "Personname";
		#endregion
        
        #region Bodate
        [NonSerialized]
        public static string FieldBodate = "Bodate";
		#endregion
        
        #region Ifpay
        [NonSerialized]
        public static string FieldIfpay = "Ifpay";
		#endregion
        
        #region Ifpay2
        [NonSerialized]
        public static string FieldIfpay2 = "Ifpay2";
		#endregion
        
        #region Jitiaoname
        [NonSerialized]
        public static string FieldJitiaoname = "Jitiaoname";
		#endregion
        
        #region Jitiaotel
        [NonSerialized]
        public static string FieldJitiaotel = "Jitiaotel";
		#endregion
        
        #region Daoyouname
        [NonSerialized]
        public static string FieldDaoyouname = "Daoyouname";
		#endregion
        
        #region Daoyoutel
        [NonSerialized]
        public static string FieldDaoyoutel = "Daoyoutel";
		#endregion
        
        #region Socialman
        [NonSerialized]
        public static string FieldSocialman = "Socialman";
		#endregion
        
        #region Socialmantel
        [NonSerialized]
        public static string FieldSocialmantel = "Socialmantel";
		#endregion
        
        #region Socialno
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
		#endregion
        
        #region Socialname
        [NonSerialized]
        public static string FieldSocialname = "Socialname";
		#endregion
        
        #region JingquCode
        [NonSerialized]
        public static string FieldJingquCode = "JingquCode";
		#endregion
        
        #region JignquName
        /// <summary>
        /// This key keeps the same spelling as the property, so it must match a database column
        /// spelled "JignquName" for the lookup to succeed.
        /// </summary>
        [NonSerialized]
        public static string FieldJignquName = "JignquName";
		#endregion
        
        #region SortCode
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
		#endregion
        
        #region DeletionStateCode
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		#endregion
        
        #region Enabled
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
		#endregion
        
        #region Description
        [NonSerialized]
        public static string FieldDescription = "Description";
		#endregion
        
        #region CreateOn
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		#endregion
        
        #region CreateUserId
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		#endregion
        
        #region CreateBy
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		#endregion
        
        #region ModifiedOn
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		#endregion
        
        #region ModifiedUserId
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		#endregion
        
        #region ModifiedBy
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		#endregion
        
        #region DepositStatus
        [NonSerialized]
        public static string FieldDepositStatus = "DepositStatus";
		#endregion
        
        #region DepositStatusDes
        [NonSerialized]
        public static string FieldDepositStatusDes = "DepositStatusDes";
		#endregion
        
        #region DepositMoney
        [NonSerialized]
        public static string FieldDepositMoney = "DepositMoney";
		#endregion
        
        #region State
        [NonSerialized]
        public static string FieldState = "State";
		#endregion
        
        #region DepositOperateid
        [NonSerialized]
        public static string FieldDepositOperateid = "DepositOperateid";
		#endregion
        
        #region ControlUserID
        [NonSerialized]
        public static string FieldControlUserID = "ControlUserID";
		#endregion
        
        #region Tpayway1
        [NonSerialized]
        public static string FieldTpayway1 = "Tpayway1";
		#endregion
        
        #region Tpayway2
        [NonSerialized]
        public static string FieldTpayway2 = "Tpayway2";
		#endregion
        
        #region Bdate
        [NonSerialized]
        public static string FieldBdate = "Bdate";
		#endregion
        
        #region Edate
        [NonSerialized]
        public static string FieldEdate = "Edate";
		#endregion
        
        #region Orderno
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
		#endregion
        
        #region TicketPayWayID
        [NonSerialized]
        public static string FieldTicketPayWayID = "TicketPayWayID";
		#endregion
        
        #region TicketPayWayID2
        [NonSerialized]
        public static string FieldTicketPayWayID2 = "TicketPayWayID2";
		#endregion
        
        #region CheckOperateid
        [NonSerialized]
        public static string FieldCheckOperateid = "CheckOperateid";
		#endregion
        
        #region Mcid
        [NonSerialized]
        public static string FieldMcid = "Mcid";
		#endregion
        
        #region GetTicketTime
        [NonSerialized]
        public static string FieldGetTicketTime = "GetTicketTime";
		#endregion
        
        #region Shopid
        [NonSerialized]
        public static string FieldShopid = "Shopid";
		#endregion
        
        #region Deskid
        [NonSerialized]
        public static string FieldDeskid = "Deskid";
		#endregion
        
        #region ApplyTimes
        /// <summary>
        /// These name strings are static and not readonly, so reassigning one changes the key that
        /// every later GetFrom call, on every instance, uses for that column.
        /// </summary>
        [NonSerialized]
        public static string FieldApplyTimes = "ApplyTimes";
		#endregion
        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public tbticketsaleEntity()
        {
        }

        /// <summary>
        /// 通过DataRow构造
        /// </summary>
        /// <param name="dataRow"></param>
        public tbticketsaleEntity(DataRow dataRow)
        {
            // Fills every property from the row by calling GetFrom; the reference GetFrom returns
            // is this same object and is dropped.
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// 通过IDataReader构造
        /// </summary>
        /// <param name="dataReader"></param>
        public tbticketsaleEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so the caller must already have advanced it
            // with Read. This constructor neither moves nor closes the reader.
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// 通过DataTable构造
        /// </summary>
        /// <param name="dataTable"></param>
        public tbticketsaleEntity(DataTable dataTable)
        {
            // GetSingle returns null for a null or empty table, but a constructor cannot yield
            // null. In that case the result is an entity whose properties are all still null;
            // otherwise it holds the first row.
            this.GetSingle(dataTable);
        }

        #endregion

        #region Method

        /// <summary>
        /// 通过DataRow获取tbticketsaleEntity
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public tbticketsaleEntity GetFrom(DataRow dataRow)
        {
            // Assignments follow declaration order. Each raw value goes through the converter for
            // its property type: ConvertToInt, ConvertToString, ConvertToDecimal or
            // ConvertToDateTime. All 61 properties are overwritten, so nothing from an earlier
            // load on the same instance survives.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldName]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldTb_ticketsale_id]);
            this.OrderCode = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldOrderCode]);
            this.Thirdcode = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldThirdcode]);
            // Pdate is one of seven DateTime? properties, the others being Bodate, CreateOn,
            // ModifiedOn, Bdate, Edate and GetTicketTime, and all of them go through
            // ConvertToDateTime.
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldPdate]);
            this.Ordertype = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldOrdertype]);
            this.Totalnum = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldTotalnum]);
            // Totalaccount, Realaccount and DepositMoney are the only columns read through
            // ConvertToDecimal.
            this.Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataRow[tbticketsaleEntity.FieldTotalaccount]);
            this.Realaccount = BaseBusinessLogic.ConvertToDecimal(dataRow[tbticketsaleEntity.FieldRealaccount]);
            this.CheckNum = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldCheckNum]);
            this.ReturnNum = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldReturnNum]);
            this.Payway = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldPayway]);
            this.LineRefundLock = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldLineRefundLock]);
            this.Mobileno = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldMobileno]);
            this.Saleno = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldSaleno]);
            this.PersonID = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldPersonID]);
            this.Personname = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldPersonname]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldBodate]);
            this.Ifpay = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldIfpay]);
            this.Ifpay2 = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldIfpay2]);
            this.Jitiaoname = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldJitiaoname]);
            this.Jitiaotel = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldJitiaotel]);
            this.Daoyouname = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDaoyouname]);
            this.Daoyoutel = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDaoyoutel]);
            this.Socialman = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldSocialman]);
            this.Socialmantel = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldSocialmantel]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldSocialno]);
            this.Socialname = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldSocialname]);
            this.JingquCode = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldJingquCode]);
            // The key here is FieldJignquName, whose value is "JignquName", so the row must carry
            // a column with that exact name.
            this.JignquName = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldJignquName]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldModifiedBy]);
            this.DepositStatus = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldDepositStatus]);
            this.DepositStatusDes = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDepositStatusDes]);
            this.DepositMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tbticketsaleEntity.FieldDepositMoney]);
            this.State = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldState]);
            this.DepositOperateid = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDepositOperateid]);
            this.ControlUserID = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldControlUserID]);
            this.Tpayway1 = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldTpayway1]);
            this.Tpayway2 = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldTpayway2]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldEdate]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldOrderno]);
            this.TicketPayWayID = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldTicketPayWayID]);
            this.TicketPayWayID2 = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldTicketPayWayID2]);
            this.CheckOperateid = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldCheckOperateid]);
            this.Mcid = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldMcid]);
            this.GetTicketTime = BaseBusinessLogic.ConvertToDateTime(dataRow[tbticketsaleEntity.FieldGetTicketTime]);
            this.Shopid = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldShopid]);
            this.Deskid = BaseBusinessLogic.ConvertToString(dataRow[tbticketsaleEntity.FieldDeskid]);
            this.ApplyTimes = BaseBusinessLogic.ConvertToInt(dataRow[tbticketsaleEntity.FieldApplyTimes]);
            // Returning this allows chaining. The DataRow constructor and GetSingle both ignore
            // the returned reference, since it is the object they already hold.
            return this;
        }
        /// <summary>
        /// 通过IDataReader获取tbticketsaleEntity
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public tbticketsaleEntity GetFrom(IDataReader dataReader)
        {
            // This overload uses the same column keys and converters, in the same order, as the
            // DataRow overload. A column added to only one of them leaves that property untouched
            // when the entity loads from the other source.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldName]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldTb_ticketsale_id]);
            this.OrderCode = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldOrderCode]);
            this.Thirdcode = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldThirdcode]);
            this.Pdate = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldPdate]);
            this.Ordertype = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldOrdertype]);
            this.Totalnum = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldTotalnum]);
            this.Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataReader[tbticketsaleEntity.FieldTotalaccount]);
            this.Realaccount = BaseBusinessLogic.ConvertToDecimal(dataReader[tbticketsaleEntity.FieldRealaccount]);
            this.CheckNum = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldCheckNum]);
            this.ReturnNum = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldReturnNum]);
            this.Payway = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldPayway]);
            this.LineRefundLock = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldLineRefundLock]);
            this.Mobileno = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldMobileno]);
            this.Saleno = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldSaleno]);
            this.PersonID = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldPersonID]);
            this.Personname = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldPersonname]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldBodate]);
            this.Ifpay = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldIfpay]);
            this.Ifpay2 = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldIfpay2]);
            this.Jitiaoname = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldJitiaoname]);
            this.Jitiaotel = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldJitiaotel]);
            this.Daoyouname = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDaoyouname]);
            this.Daoyoutel = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDaoyoutel]);
            this.Socialman = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldSocialman]);
            this.Socialmantel = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldSocialmantel]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldSocialno]);
            this.Socialname = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldSocialname]);
            this.JingquCode = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldJingquCode]);
            this.JignquName = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldJignquName]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldModifiedBy]);
            this.DepositStatus = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldDepositStatus]);
            this.DepositStatusDes = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDepositStatusDes]);
            this.DepositMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tbticketsaleEntity.FieldDepositMoney]);
            this.State = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldState]);
            this.DepositOperateid = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDepositOperateid]);
            this.ControlUserID = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldControlUserID]);
            this.Tpayway1 = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldTpayway1]);
            this.Tpayway2 = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldTpayway2]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldEdate]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldOrderno]);
            this.TicketPayWayID = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldTicketPayWayID]);
            this.TicketPayWayID2 = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldTicketPayWayID2]);
            this.CheckOperateid = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldCheckOperateid]);
            this.Mcid = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldMcid]);
            this.GetTicketTime = BaseBusinessLogic.ConvertToDateTime(dataReader[tbticketsaleEntity.FieldGetTicketTime]);
            this.Shopid = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldShopid]);
            this.Deskid = BaseBusinessLogic.ConvertToString(dataReader[tbticketsaleEntity.FieldDeskid]);
            this.ApplyTimes = BaseBusinessLogic.ConvertToInt(dataReader[tbticketsaleEntity.FieldApplyTimes]);
            // Returns the same instance and leaves the reader where it was, so a loop driven by
            // Read can build a new entity per record.
            return this;
        }
        /// <summary>
        /// 通过过滤条件获取单个tbticketsaleEntity
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tbticketsaleEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows both return null without changing any
            // property, so code that uses the return value must test it for null.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            // The loop only fetches the first row, and break ends it after one pass. For example,
            // a table with three rows loads row 0, and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns this, the same object whose properties GetFrom has just filled.
            return this;
        }
        /// <summary>
        /// 通过过滤条件获取List<tbticketsaleEntity>
        /// </summary>
        /// <param name="dataTable">过滤条件</param>
        /// <returns></returns>
        public List<tbticketsaleEntity> GetList(DataTable dataTable)
        {
            // The list starts empty, so a table with zero rows gives an empty list rather than
            // null.
            List<tbticketsaleEntity> tbticketsaleEntityList = new List<tbticketsaleEntity>();
            // Unlike GetSingle, this method does not check for null; a null dataTable throws
            // NullReferenceException when Rows is read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so the list
                // order matches the row order. The instance GetList is called on is never
                // modified; two rows give a list of two independent objects.
                tbticketsaleEntityList.Add(new tbticketsaleEntity(dataRow));
            }
            // The caller owns the returned list, and no reference to it is kept on this instance.
            return tbticketsaleEntityList;
        }


        #endregion
    }
}
