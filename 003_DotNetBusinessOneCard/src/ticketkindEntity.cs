/*
 * Maps one row of the ticket_kind table onto a serializable entity with 126 properties, each
 * nullable or a string, and builds such entities from a DataRow, an IDataReader or a DataTable.
 * Every column name lives in a public static Field string. Both GetFrom overloads look values up
 * by those names and pass each one through the BaseBusinessLogic conversion helper that matches
 * the property's type. The constructors hand off to GetFrom or GetSingle. GetSingle fills the
 * current instance from the first row only, while GetList builds a new entity for each row. Adding
 * or renaming a column means changing four places together: the Field constant, the property with
 * its Column attribute, and the matching line in each GetFrom overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票种实体类:表 ticketkind 的一行。
    /// </summary>
    [Serializable]
    public class ticketkindEntity : BaseEntity
    {
        /// <summary>
        /// The table name is the string "ticket_kind", held in a public static field that is
        /// neither const nor readonly. Any assignment to it changes the value for every instance in
        /// the process. Static fields are never part of a serialized instance, so only the
        /// properties' values travel when an entity is serialized.
        /// </summary>
        [NonSerialized]
        public static string TableName = "ticket_kind";

        /// <summary>
        /// This is a static flag, initialised to true and shared by all instances. It is mutable
        /// like the other static fields, so one assignment anywhere changes what every caller
        /// reads.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Each column-name string below is the key that both GetFrom overloads pass to the row or
        /// reader indexer, and it also matches the first argument of the corresponding property's
        /// Column attribute. Because these are plain static fields, reassigning one redirects the
        /// lookup for every entity. With a DataRow, the new name must exist among the table's
        /// columns, or the DataRow indexer throws ArgumentException.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// Name is one of the columns read with ConvertToString, so it maps to a string property
        /// rather than a nullable value type.
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// Tfare, Addtfare and Givetfare are all decimal columns read with ConvertToDecimal. A
        /// query that returns them as another numeric type still goes through that same helper.
        /// </summary>
        [NonSerialized]
        public static string FieldTfare = "Tfare";
        [NonSerialized]
        public static string FieldOnLineId = "OnLineId";
        [NonSerialized]
        public static string FieldIsPost = "IsPost";
        [NonSerialized]
        public static string FieldAddtfare = "Addtfare";
        [NonSerialized]
        public static string FieldGivetfare = "Givetfare";
        /// <summary>
        /// PostArea_no and Area_no are read as strings, not integers. Code comparing them must use
        /// string comparison, and a leading zero stored in the column is kept as text.
        /// </summary>
        [NonSerialized]
        public static string FieldPostArea_no = "PostArea_no";
        [NonSerialized]
        public static string FieldPostDays = "PostDays";
        [NonSerialized]
        public static string FieldIsCheck = "IsCheck";
        [NonSerialized]
        public static string FieldArea_no = "Area_no";
        [NonSerialized]
        public static string FieldTicketPrice = "TicketPrice";
        /// <summary>
        /// Charstart is read with ConvertToString, so whatever text the column holds is kept as it
        /// is, without any length or format check here.
        /// </summary>
        [NonSerialized]
        public static string FieldCharstart = "Charstart";
        [NonSerialized]
        public static string FieldTicketDaysType = "TicketDaysType";
        [NonSerialized]
        public static string FieldTicketDays = "TicketDays";
        [NonSerialized]
        public static string FieldIsprint = "Isprint";
        /// <summary>
        /// Report_ID and Report_ID2 are read as strings, but Report_ID3 further down is read with
        /// ConvertToInt into an int?. Code that treats the three alike must convert between the two
        /// types.
        /// </summary>
        [NonSerialized]
        public static string FieldReport_ID = "Report_ID";
        [NonSerialized]
        public static string FieldReport_ID2 = "Report_ID2";
        [NonSerialized]
        public static string FieldPrintinfo = "Printinfo";
        [NonSerialized]
        public static string FieldReCheck = "ReCheck";
        [NonSerialized]
        public static string FieldOpenTeamCheck = "OpenTeamCheck";
        [NonSerialized]
        public static string FieldTicketGroup = "TicketGroup";
        [NonSerialized]
        public static string FieldSankeValibleCard = "SankeValibleCard";
        [NonSerialized]
        public static string FieldDuiHuanValibleCard = "DuiHuanValibleCard";
        [NonSerialized]
        public static string FieldSaleMachineGetCard = "SaleMachineGetCard";
        [NonSerialized]
        public static string FieldSaleMachineSaleCard = "SaleMachineSaleCard";
        [NonSerialized]
        public static string FieldGroupValibleCard = "GroupValibleCard";
        [NonSerialized]
        public static string FieldDiKouType = "DiKouType";
        [NonSerialized]
        public static string FieldWeixinVipValibleCard = "WeixinVipValibleCard";
        [NonSerialized]
        public static string FieldZuLinYJCard = "ZuLinYJCard";
        [NonSerialized]
        public static string FieldZuLinZJCard = "ZuLinZJCard";
        [NonSerialized]
        public static string FieldStaffCard = "StaffCard";
        /// <summary>
        /// This run of CZ and ZL columns, up to CZYHAllowTimes, mixes types. Card and DiKou/YouHui
        /// flags are strings, value columns are decimals, and type, plan, count and main-id columns
        /// are ints. Each property's converter must stay matched to its column.
        /// </summary>
        [NonSerialized]
        public static string FieldCZCard = "CZCard";
        [NonSerialized]
        public static string FieldDiKou = "DiKou";
        [NonSerialized]
        public static string FieldCZDiKou = "CZDiKou";
        [NonSerialized]
        public static string FieldDKValue = "DKValue";
        [NonSerialized]
        public static string FieldCZPartPrice = "CZPartPrice";
        [NonSerialized]
        public static string FieldCZFenTanType = "CZFenTanType";
        [NonSerialized]
        public static string FieldZLDiKou = "ZLDiKou";
        [NonSerialized]
        public static string FieldZLDKValue = "ZLDKValue";
        [NonSerialized]
        public static string FieldZLFenTanType = "ZLFenTanType";
        [NonSerialized]
        public static string FieldZLFenTanValue = "ZLFenTanValue";
        [NonSerialized]
        public static string FieldT_MoneyInChargeMainID = "T_MoneyInChargeMainID";
        [NonSerialized]
        public static string FieldCZYouHui = "CZYouHui";
        [NonSerialized]
        public static string FieldCZYouHuiType = "CZYouHuiType";
        [NonSerialized]
        public static string FieldZLYouHui = "ZLYouHui";
        [NonSerialized]
        public static string FieldCZYouHuiValue = "CZYouHuiValue";
        [NonSerialized]
        public static string FieldZLYouHuiPlanID = "ZLYouHuiPlanID";
        [NonSerialized]
        public static string FieldCZYHAllowTimes = "CZYHAllowTimes";
        [NonSerialized]
        public static string FieldVIPMode = "VIPMode";
        [NonSerialized]
        public static string FieldVIPValidays = "VIPValidays";
        [NonSerialized]
        public static string FieldVipPicCount = "VipPicCount";
        [NonSerialized]
        public static string FieldOnlySFZSale = "OnlySFZSale";
        [NonSerialized]
        public static string FieldPictureID = "PictureID";
        [NonSerialized]
        public static string FieldSaleDiscountID = "SaleDiscountID";
        /// <summary>
        /// ValidDateBegin and ValidDateEnd are the only date columns apart from the audit
        /// timestamps. Both are read with ConvertToDateTime into DateTime?, while ValidDateType
        /// beside them is an int.
        /// </summary>
        [NonSerialized]
        public static string FieldValidDateBegin = "ValidDateBegin";
        [NonSerialized]
        public static string FieldValidDateEnd = "ValidDateEnd";
        [NonSerialized]
        public static string FieldValidDateType = "ValidDateType";
        [NonSerialized]
        public static string FieldBuPiaoPrice = "BuPiaoPrice";
        [NonSerialized]
        public static string FieldReport_ID3 = "Report_ID3";
        [NonSerialized]
        public static string FieldNoPrint = "NoPrint";
        [NonSerialized]
        public static string FieldVoiceText = "VoiceText";
        [NonSerialized]
        public static string FieldZjInputType = "ZjInputType";
        [NonSerialized]
        public static string FieldZjMaxNum = "ZjMaxNum";
        [NonSerialized]
        public static string FieldZjNum = "ZjNum";
        [NonSerialized]
        public static string FieldIsFeatures = "IsFeatures";
        [NonSerialized]
        public static string FieldFeaturesType = "FeaturesType";
        [NonSerialized]
        public static string FieldSaleTicketType = "SaleTicketType";
        [NonSerialized]
        public static string FieldIsSaleOne = "IsSaleOne";
        [NonSerialized]
        public static string FieldIsSaleOneAll = "IsSaleOneAll";
        [NonSerialized]
        public static string FieldBindICCard = "BindICCard";
        [NonSerialized]
        public static string FieldBindIDNumber = "BindIDNumber";
        [NonSerialized]
        public static string FieldBindFace = "BindFace";
        [NonSerialized]
        public static string FieldCanBackTime = "CanBackTime";
        [NonSerialized]
        public static string FieldBindHandMsg = "BindHandMsg";
        [NonSerialized]
        public static string FieldBindFingerMsg = "BindFingerMsg";
        [NonSerialized]
        public static string FieldBackTicketMoneyWay = "BackTicketMoneyWay";
        [NonSerialized]
        public static string FieldBackTicketMoneyValue = "BackTicketMoneyValue";
        [NonSerialized]
        public static string FieldOnlineVipCardCode = "OnlineVipCardCode";
        [NonSerialized]
        public static string FieldYajin = "Yajin";
        /// <summary>
        /// StockType is stored and loaded as a plain int?, not as the ticketkind.StockType2 enum.
        /// The enum only gives names to the values 1, 2 and 3.
        /// </summary>
        [NonSerialized]
        public static string FieldStockType = "StockType";
        [NonSerialized]
        public static string FieldStock = "Stock";
        [NonSerialized]
        public static string FieldAutoDownRight = "AutoDownRight";
        [NonSerialized]
        public static string FieldUnit = "Unit";
        [NonSerialized]
        public static string FieldQrcode = "Qrcode";
        [NonSerialized]
        public static string FieldIndexValue = "IndexValue";
        [NonSerialized]
        public static string FieldCheckqrcode = "Checkqrcode";
        [NonSerialized]
        public static string FieldChecksfz = "Checksfz";
        [NonSerialized]
        public static string FieldCheckiccard = "Checkiccard";
        [NonSerialized]
        public static string FieldCheckfeture = "Checkfeture";
        [NonSerialized]
        public static string FieldSaleover = "Saleover";
        [NonSerialized]
        public static string FieldShoprefundover = "Shoprefundover";
        [NonSerialized]
        public static string FieldSaletype = "Saletype";
        [NonSerialized]
        public static string FieldSupplier = "Supplier";
        [NonSerialized]
        public static string FieldIColor = "IColor";
        /// <summary>
        /// Sixteen decimal price columns follow in eight pairs: Usual, MoneyDay, ThuesDay,
        /// ThirstDay, FourthDay, FiveDay, SixDay and SunDay. Each pair has a Price and a LowPrice
        /// column, and both members are read with ConvertToDecimal.
        /// </summary>
        [NonSerialized]
        public static string FieldUsualPrice = "UsualPrice";
        [NonSerialized]
        public static string FieldUsualLowPrice = "UsualLowPrice";
        [NonSerialized]
        public static string FieldMoneyDayPrice = "MoneyDayPrice";
        [NonSerialized]
        public static string FieldMoneyDayLowPrice = "MoneyDayLowPrice";
        [NonSerialized]
        public static string FieldThuesDayPrice = "ThuesDayPrice";
        [NonSerialized]
        public static string FieldThuesDayLowPrice = "ThuesDayLowPrice";
        [NonSerialized]
        public static string FieldThirstDayPrice = "ThirstDayPrice";
        [NonSerialized]
        public static string FieldThirstDayLowPrice = "ThirstDayLowPrice";
        [NonSerialized]
        public static string FieldFourthDayPrice = "FourthDayPrice";
        [NonSerialized]
        public static string FieldFourthDayLowPrice = "FourthDayLowPrice";
        [NonSerialized]
        public static string FieldFiveDayPrice = "FiveDayPrice";
        [NonSerialized]
        public static string FieldFiveDayLowPrice = "FiveDayLowPrice";
        [NonSerialized]
        public static string FieldSixDayPrice = "SixDayPrice";
        [NonSerialized]
        public static string FieldSixDayLowPrice = "SixDayLowPrice";
        [NonSerialized]
        public static string FieldSunDayPrice = "SunDayPrice";
        [NonSerialized]
        public static string FieldSunDayLowPrice = "SunDayLowPrice";
        [NonSerialized]
        public static string FieldNeedParentID = "NeedParentID";
        [NonSerialized]
        public static string FieldBMobileFace = "BMobileFace";
        [NonSerialized]
        public static string FieldBbaoXian = "BbaoXian";
        [NonSerialized]
        public static string FieldAutoCheck = "AutoCheck";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// DeletionStateCode and Enabled are int columns. The six Create and Modified columns after
        /// Description hold the audit data: two timestamps and four strings.
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn and ModifiedOn are read with ConvertToDateTime. CreateUserId, CreateBy,
        /// ModifiedUserId and ModifiedBy are all read as strings, so user ids here are text, not
        /// numbers.
        /// </summary>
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

        #region 属性
        /// <summary>
        /// Id is an int? filled by ConvertToInt. It stays null on an entity built by the
        /// parameterless constructor, or by the DataTable constructor when the table is empty.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        /// <summary>
        /// Code is numeric (int?), although its name might suggest text. A code with leading zeros
        /// cannot round-trip through this property.
        /// </summary>
        [Column("Code", "Code")]
        public int? Code { get; set; }
        /// <summary>
        /// Name is a string filled by ConvertToString from the Name column.
        /// </summary>
        [Column("Name", "Name")]
        public string Name { get; set; }
        /// <summary>
        /// Tfare is a decimal? filled by ConvertToDecimal. Its attribute and column key are both
        /// "Tfare", so a rename has to change both together.
        /// </summary>
        [Column("Tfare", "Tfare")]
        public decimal? Tfare { get; set; }
        [Column("OnLineId", "OnLineId")]
        public int? OnLineId { get; set; }
        [Column("IsPost", "IsPost")]
        public int? IsPost { get; set; }
        [Column("Addtfare", "Addtfare")]
        public decimal? Addtfare { get; set; }
        [Column("Givetfare", "Givetfare")]
        public decimal? Givetfare { get; set; }
        /// <summary>
        /// PostArea_no is a string property. Unlike most of the numbered columns around it, it is
        /// not converted to an integer.
        /// </summary>
        [Column("PostArea_no", "PostArea_no")]
        public string PostArea_no { get; set; }
        [Column("PostDays", "PostDays")]
        public int? PostDays { get; set; }
        /// <summary>
        /// IsCheck is loaded as an int? rather than a bool. Callers therefore compare it with
        /// numbers, and null is a third possible state.
        /// </summary>
        [Column("IsCheck", "IsCheck")]
        public int? IsCheck { get; set; }
        [Column("Area_no", "Area_no")]
        public string Area_no { get; set; }
        /// <summary>
        /// TicketPrice is a decimal? and is independent of the sixteen day-price columns further
        /// down. GetFrom sets each of these separately, and nothing here derives one from another.
        /// </summary>
        [Column("TicketPrice", "TicketPrice")]
        public decimal? TicketPrice { get; set; }
        [Column("Charstart", "Charstart")]
        public string Charstart { get; set; }
        /// <summary>
        /// TicketDaysType and TicketDays are two separate int? columns. GetFrom loads each on its
        /// own, with no check that they agree.
        /// </summary>
        [Column("TicketDaysType", "TicketDaysType")]
        public int? TicketDaysType { get; set; }
        [Column("TicketDays", "TicketDays")]
        public int? TicketDays { get; set; }
        [Column("Isprint", "Isprint")]
        public int? Isprint { get; set; }
        /// <summary>
        /// Report_ID is a string, while Report_ID3 is an int?. Changing the column type in the
        /// database requires changing both the property type and the converter in each GetFrom.
        /// </summary>
        [Column("Report_ID", "Report_ID")]
        public string Report_ID { get; set; }
        [Column("Report_ID2", "Report_ID2")]
        public string Report_ID2 { get; set; }
        [Column("Printinfo", "Printinfo")]
        public string Printinfo { get; set; }
        /// <summary>
        /// ReCheck and OpenTeamCheck are strings, not ints like IsCheck. A flag-like column can
        /// therefore arrive as text and must be compared as text.
        /// </summary>
        [Column("ReCheck", "ReCheck")]
        public string ReCheck { get; set; }
        [Column("OpenTeamCheck", "OpenTeamCheck")]
        public string OpenTeamCheck { get; set; }
        [Column("TicketGroup", "TicketGroup")]
        public int? TicketGroup { get; set; }
        /// <summary>
        /// SankeValibleCard through GroupValibleCard are int?, but WeixinVipValibleCard and the
        /// card columns after it are strings. Similar names here do not mean similar types.
        /// </summary>
        [Column("SankeValibleCard", "SankeValibleCard")]
        public int? SankeValibleCard { get; set; }
        [Column("DuiHuanValibleCard", "DuiHuanValibleCard")]
        public int? DuiHuanValibleCard { get; set; }
        [Column("SaleMachineGetCard", "SaleMachineGetCard")]
        public int? SaleMachineGetCard { get; set; }
        [Column("SaleMachineSaleCard", "SaleMachineSaleCard")]
        public int? SaleMachineSaleCard { get; set; }
        [Column("GroupValibleCard", "GroupValibleCard")]
        public int? GroupValibleCard { get; set; }
        /// <summary>
        /// DiKouType is read as text by ConvertToString, even though its name ends in Type like
        /// several int? columns.
        /// </summary>
        [Column("DiKouType", "DiKouType")]
        public string DiKouType { get; set; }
        [Column("WeixinVipValibleCard", "WeixinVipValibleCard")]
        public string WeixinVipValibleCard { get; set; }
        [Column("ZuLinYJCard", "ZuLinYJCard")]
        public string ZuLinYJCard { get; set; }
        [Column("ZuLinZJCard", "ZuLinZJCard")]
        public string ZuLinZJCard { get; set; }
        [Column("StaffCard", "StaffCard")]
        public string StaffCard { get; set; }
        [Column("CZCard", "CZCard")]
        public string CZCard { get; set; }
        [Column("DiKou", "DiKou")]
        public string DiKou { get; set; }
        [Column("CZDiKou", "CZDiKou")]
        public string CZDiKou { get; set; }
        /// <summary>
        /// DKValue is a decimal?, while its companions DiKou and CZDiKou are strings. Numeric work
        /// belongs on this property only.
        /// </summary>
        [Column("DKValue", "DKValue")]
        public decimal? DKValue { get; set; }
        [Column("CZPartPrice", "CZPartPrice")]
        public decimal? CZPartPrice { get; set; }
        /// <summary>
        /// CZFenTanType is an int?, while CZPartPrice just above it is a decimal?. Both come from
        /// the same row through different converters.
        /// </summary>
        [Column("CZFenTanType", "CZFenTanType")]
        public int? CZFenTanType { get; set; }
        [Column("ZLDiKou", "ZLDiKou")]
        public string ZLDiKou { get; set; }
        [Column("ZLDKValue", "ZLDKValue")]
        public decimal? ZLDKValue { get; set; }
        [Column("ZLFenTanType", "ZLFenTanType")]
        public int? ZLFenTanType { get; set; }
        [Column("ZLFenTanValue", "ZLFenTanValue")]
        public decimal? ZLFenTanValue { get; set; }
        /// <summary>
        /// T_MoneyInChargeMainID is an int? column. The leading T_ and the underscore are part of
        /// the real column name and must be kept in FieldT_MoneyInChargeMainID.
        /// </summary>
        [Column("T_MoneyInChargeMainID", "T_MoneyInChargeMainID")]
        public int? T_MoneyInChargeMainID { get; set; }
        [Column("CZYouHui", "CZYouHui")]
        public string CZYouHui { get; set; }
        [Column("CZYouHuiType", "CZYouHuiType")]
        public int? CZYouHuiType { get; set; }
        [Column("ZLYouHui", "ZLYouHui")]
        public string ZLYouHui { get; set; }
        [Column("CZYouHuiValue", "CZYouHuiValue")]
        public decimal? CZYouHuiValue { get; set; }
        [Column("ZLYouHuiPlanID", "ZLYouHuiPlanID")]
        public int? ZLYouHuiPlanID { get; set; }
        /// <summary>
        /// CZYHAllowTimes is an int? count loaded by ConvertToInt, the last column of the CZ/ZL
        /// run.
        /// </summary>
        [Column("CZYHAllowTimes", "CZYHAllowTimes")]
        public int? CZYHAllowTimes { get; set; }
        [Column("VIPMode", "VIPMode")]
        public int? VIPMode { get; set; }
        [Column("VIPValidays", "VIPValidays")]
        public int? VIPValidays { get; set; }
        [Column("VipPicCount", "VipPicCount")]
        public int? VipPicCount { get; set; }
        [Column("OnlySFZSale", "OnlySFZSale")]
        public int? OnlySFZSale { get; set; }
        [Column("PictureID", "PictureID")]
        public int? PictureID { get; set; }
        [Column("SaleDiscountID", "SaleDiscountID")]
        public int? SaleDiscountID { get; set; }
        /// <summary>
        /// ValidDateBegin is a DateTime?. It is filled through ConvertToDateTime from the
        /// ValidDateBegin key in both overloads.
        /// </summary>
        [Column("ValidDateBegin", "ValidDateBegin")]
        public DateTime? ValidDateBegin { get; set; }
        [Column("ValidDateEnd", "ValidDateEnd")]
        public DateTime? ValidDateEnd { get; set; }
        [Column("ValidDateType", "ValidDateType")]
        public int? ValidDateType { get; set; }
        [Column("BuPiaoPrice", "BuPiaoPrice")]
        public decimal? BuPiaoPrice { get; set; }
        /// <summary>
        /// Report_ID3 uses ConvertToInt, unlike Report_ID and Report_ID2, which use
        /// ConvertToString.
        /// </summary>
        [Column("Report_ID3", "Report_ID3")]
        public int? Report_ID3 { get; set; }
        [Column("NoPrint", "NoPrint")]
        public string NoPrint { get; set; }
        [Column("VoiceText", "VoiceText")]
        public string VoiceText { get; set; }
        [Column("ZjInputType", "ZjInputType")]
        public int? ZjInputType { get; set; }
        [Column("ZjMaxNum", "ZjMaxNum")]
        public int? ZjMaxNum { get; set; }
        [Column("ZjNum", "ZjNum")]
        public int? ZjNum { get; set; }
        [Column("IsFeatures", "IsFeatures")]
        public int? IsFeatures { get; set; }
        [Column("FeaturesType", "FeaturesType")]
        public int? FeaturesType { get; set; }
        [Column("SaleTicketType", "SaleTicketType")]
        public int? SaleTicketType { get; set; }
        [Column("IsSaleOne", "IsSaleOne")]
        public int? IsSaleOne { get; set; }
        [Column("IsSaleOneAll", "IsSaleOneAll")]
        public int? IsSaleOneAll { get; set; }
        /// <summary>
        /// BindICCard, BindIDNumber and BindFace are int?, but CanBackTime between the bind columns
        /// is a string. It is kept as text and not parsed as a time.
        /// </summary>
        [Column("BindICCard", "BindICCard")]
        public int? BindICCard { get; set; }
        [Column("BindIDNumber", "BindIDNumber")]
        public int? BindIDNumber { get; set; }
        [Column("BindFace", "BindFace")]
        public int? BindFace { get; set; }
        [Column("CanBackTime", "CanBackTime")]
        public string CanBackTime { get; set; }
        /// <summary>
        /// BindHandMsg is an int?, while BindFingerMsg just after it is a string. Each must keep
        /// its own converter in both GetFrom overloads.
        /// </summary>
        [Column("BindHandMsg", "BindHandMsg")]
        public int? BindHandMsg { get; set; }
        [Column("BindFingerMsg", "BindFingerMsg")]
        public string BindFingerMsg { get; set; }
        /// <summary>
        /// BackTicketMoneyWay is an int? and BackTicketMoneyValue a decimal?. They are loaded
        /// independently, with no rule here tying the value to the way.
        /// </summary>
        [Column("BackTicketMoneyWay", "BackTicketMoneyWay")]
        public int? BackTicketMoneyWay { get; set; }
        [Column("BackTicketMoneyValue", "BackTicketMoneyValue")]
        public decimal? BackTicketMoneyValue { get; set; }
        [Column("OnlineVipCardCode", "OnlineVipCardCode")]
        public string OnlineVipCardCode { get; set; }
        /// <summary>
        /// Yajin is a decimal? read with ConvertToDecimal.
        /// </summary>
        [Column("Yajin", "Yajin")]
        public decimal? Yajin { get; set; }
        /// <summary>
        /// StockType holds the raw number. For example, StockType == (int)ticketkind.StockType2.标签
        /// is true when the column holds 3. A value such as 4 still loads, because nothing here
        /// checks the range.
        /// </summary>
        [Column("StockType", "StockType")]
        public int? StockType { get; set; }
        /// <summary>
        /// Stock is an int? filled straight from the Stock column. No arithmetic on it happens in
        /// this class.
        /// </summary>
        [Column("Stock", "Stock")]
        public int? Stock { get; set; }
        [Column("AutoDownRight", "AutoDownRight")]
        public int? AutoDownRight { get; set; }
        [Column("Unit", "Unit")]
        public string Unit { get; set; }
        [Column("Qrcode", "Qrcode")]
        public string Qrcode { get; set; }
        [Column("IndexValue", "IndexValue")]
        public string IndexValue { get; set; }
        [Column("Checkqrcode", "Checkqrcode")]
        public string Checkqrcode { get; set; }
        [Column("Checksfz", "Checksfz")]
        public string Checksfz { get; set; }
        [Column("Checkiccard", "Checkiccard")]
        public string Checkiccard { get; set; }
        [Column("Checkfeture", "Checkfeture")]
        public string Checkfeture { get; set; }
        /// <summary>
        /// Saleover is an int?, but Shoprefundover is a string, even though their names look alike.
        /// </summary>
        [Column("Saleover", "Saleover")]
        public int? Saleover { get; set; }
        [Column("Shoprefundover", "Shoprefundover")]
        public string Shoprefundover { get; set; }
        [Column("Saletype", "Saletype")]
        public int? Saletype { get; set; }
        [Column("Supplier", "Supplier")]
        public string Supplier { get; set; }
        /// <summary>
        /// IColor is an int? column, the only colour-related column in the row.
        /// </summary>
        [Column("IColor", "IColor")]
        public int? IColor { get; set; }
        /// <summary>
        /// UsualPrice opens the eight decimal? Price and LowPrice pairs. Every pair member is
        /// filled separately, with no fallback from one day to Usual in this class.
        /// </summary>
        [Column("UsualPrice", "UsualPrice")]
        public decimal? UsualPrice { get; set; }
        [Column("UsualLowPrice", "UsualLowPrice")]
        public decimal? UsualLowPrice { get; set; }
        [Column("MoneyDayPrice", "MoneyDayPrice")]
        public decimal? MoneyDayPrice { get; set; }
        [Column("MoneyDayLowPrice", "MoneyDayLowPrice")]
        public decimal? MoneyDayLowPrice { get; set; }
        [Column("ThuesDayPrice", "ThuesDayPrice")]
        public decimal? ThuesDayPrice { get; set; }
        [Column("ThuesDayLowPrice", "ThuesDayLowPrice")]
        public decimal? ThuesDayLowPrice { get; set; }
        [Column("ThirstDayPrice", "ThirstDayPrice")]
        public decimal? ThirstDayPrice { get; set; }
        [Column("ThirstDayLowPrice", "ThirstDayLowPrice")]
        public decimal? ThirstDayLowPrice { get; set; }
        [Column("FourthDayPrice", "FourthDayPrice")]
        public decimal? FourthDayPrice { get; set; }
        [Column("FourthDayLowPrice", "FourthDayLowPrice")]
        public decimal? FourthDayLowPrice { get; set; }
        [Column("FiveDayPrice", "FiveDayPrice")]
        public decimal? FiveDayPrice { get; set; }
        [Column("FiveDayLowPrice", "FiveDayLowPrice")]
        public decimal? FiveDayLowPrice { get; set; }
        [Column("SixDayPrice", "SixDayPrice")]
        public decimal? SixDayPrice { get; set; }
        [Column("SixDayLowPrice", "SixDayLowPrice")]
        public decimal? SixDayLowPrice { get; set; }
        [Column("SunDayPrice", "SunDayPrice")]
        public decimal? SunDayPrice { get; set; }
        [Column("SunDayLowPrice", "SunDayLowPrice")]
        public decimal? SunDayLowPrice { get; set; }
        /// <summary>
        /// NeedParentID is an int?, while BMobileFace and AutoCheck nearby are strings.
        /// </summary>
        [Column("NeedParentID", "NeedParentID")]
        public int? NeedParentID { get; set; }
        [Column("BMobileFace", "BMobileFace")]
        public string BMobileFace { get; set; }
        [Column("BbaoXian", "BbaoXian")]
        public int? BbaoXian { get; set; }
        [Column("AutoCheck", "AutoCheck")]
        public string AutoCheck { get; set; }
        /// <summary>
        /// SortCode is an int?. Ordering by it happens in whatever query fills the DataTable or
        /// reader, not in GetList, which keeps row order.
        /// </summary>
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        /// <summary>
        /// DeletionStateCode is loaded like any other column. GetList and GetSingle do not skip
        /// rows by its value.
        /// </summary>
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        /// <summary>
        /// Enabled is an int?, not a bool, so callers test it against numbers.
        /// </summary>
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        /// <summary>
        /// CreateOn is a DateTime? loaded by ConvertToDateTime.
        /// </summary>
        [Column("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }
        /// <summary>
        /// CreateUserId is a string, like ModifiedUserId, so user ids are kept as text.
        /// </summary>
        [Column("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [Column("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [Column("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }
        [Column("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [Column("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        #endregion

        /// <summary>
        /// Creates an entity in which every property declared here is null. Callers fill it through
        /// the setters, or later through GetFrom or GetSingle.
        /// </summary>
        public ticketkindEntity()
        {
        }

        /// <summary>
        /// Copies one DataRow through GetFrom(DataRow). The row's table must contain all 126 column
        /// names, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public ticketkindEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Copies the reader's current record through GetFrom(IDataReader). The reader must already
        /// be positioned on a row, for example inside while (reader.Read()) { list.Add(new
        /// ticketkindEntity(reader)); }. This constructor does not advance or close the reader.
        /// </summary>
        public ticketkindEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Calls GetSingle, which discards the return value. new ticketkindEntity(emptyTable)
        /// therefore gives a non-null object whose declared properties all stay null, whereas
        /// GetSingle on the same table returns null.
        /// </summary>
        public ticketkindEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills the current instance from the first row and returns it, or returns null for a null
        /// or empty table. In either case it returns either this same instance or null, never a new
        /// object.
        /// </summary>
        public ticketkindEntity GetSingle(DataTable dataTable)
        {
            // The null test must come first. Because || short-circuits, Rows is never read on a
            // null table, which would otherwise throw NullReferenceException.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // On this path nothing is assigned, so any values the instance already held are
                // left untouched.
                return null;
            }
            // Only Rows[0] is copied. For a three-row table, the second and third rows are
            // ignored; use GetList to get all of them.
            GetFrom(dataTable.Rows[0]);
            // Returning this allows chaining, as in var e = new
            // ticketkindEntity().GetSingle(table);. Here e is that same instance, or null when the
            // table is null or empty.
            return this;
        }

        /// <summary>
        /// Builds one new entity for each row and leaves the instance it is called on unchanged.
        /// Unlike GetSingle, it has no null check: a null table throws NullReferenceException at
        /// the foreach, and an empty table gives an empty list.
        /// </summary>
        public List<ticketkindEntity> GetList(DataTable dataTable)
        {
            // A new list is created on every call, so the caller owns the result and later calls
            // never change it.
            List<ticketkindEntity> entities = new List<ticketkindEntity>();
            // Rows are visited in table order, so the list keeps that order. A three-row table
            // gives Count 3, with element 0 taken from Rows[0].
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each element goes through the DataRow constructor and GetFrom. A row whose table
                // lacks any of the 126 columns stops the whole call with ArgumentException, and
                // the list built so far is lost.
                entities.Add(new ticketkindEntity(dataRow));
            }
            // The returned list holds only the new entities and no reference to this instance.
            return entities;
        }

        /// <summary>
        /// Overwrites all 126 properties from one DataRow, looking up each column by its Field
        /// name, and returns this. Nothing from a previously loaded row survives, because every
        /// property is assigned.
        /// </summary>
        public ticketkindEntity GetFrom(DataRow dataRow)
        {
            // Assignment order follows the Field declarations. The IDataReader overload repeats it
            // line for line with the same converters, so a change here must be mirrored there.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToInt(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Tfare = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTfare]);
            OnLineId = BaseBusinessLogic.ConvertToInt(dataRow[FieldOnLineId]);
            IsPost = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsPost]);
            Addtfare = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAddtfare]);
            Givetfare = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGivetfare]);
            PostArea_no = BaseBusinessLogic.ConvertToString(dataRow[FieldPostArea_no]);
            PostDays = BaseBusinessLogic.ConvertToInt(dataRow[FieldPostDays]);
            IsCheck = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsCheck]);
            Area_no = BaseBusinessLogic.ConvertToString(dataRow[FieldArea_no]);
            TicketPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketPrice]);
            Charstart = BaseBusinessLogic.ConvertToString(dataRow[FieldCharstart]);
            TicketDaysType = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketDaysType]);
            TicketDays = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketDays]);
            Isprint = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsprint]);
            Report_ID = BaseBusinessLogic.ConvertToString(dataRow[FieldReport_ID]);
            Report_ID2 = BaseBusinessLogic.ConvertToString(dataRow[FieldReport_ID2]);
            Printinfo = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintinfo]);
            ReCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldReCheck]);
            OpenTeamCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldOpenTeamCheck]);
            TicketGroup = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketGroup]);
            SankeValibleCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldSankeValibleCard]);
            DuiHuanValibleCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldDuiHuanValibleCard]);
            SaleMachineGetCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleMachineGetCard]);
            SaleMachineSaleCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleMachineSaleCard]);
            GroupValibleCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldGroupValibleCard]);
            DiKouType = BaseBusinessLogic.ConvertToString(dataRow[FieldDiKouType]);
            WeixinVipValibleCard = BaseBusinessLogic.ConvertToString(dataRow[FieldWeixinVipValibleCard]);
            ZuLinYJCard = BaseBusinessLogic.ConvertToString(dataRow[FieldZuLinYJCard]);
            ZuLinZJCard = BaseBusinessLogic.ConvertToString(dataRow[FieldZuLinZJCard]);
            StaffCard = BaseBusinessLogic.ConvertToString(dataRow[FieldStaffCard]);
            CZCard = BaseBusinessLogic.ConvertToString(dataRow[FieldCZCard]);
            DiKou = BaseBusinessLogic.ConvertToString(dataRow[FieldDiKou]);
            CZDiKou = BaseBusinessLogic.ConvertToString(dataRow[FieldCZDiKou]);
            DKValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDKValue]);
            CZPartPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCZPartPrice]);
            CZFenTanType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZFenTanType]);
            ZLDiKou = BaseBusinessLogic.ConvertToString(dataRow[FieldZLDiKou]);
            ZLDKValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldZLDKValue]);
            ZLFenTanType = BaseBusinessLogic.ConvertToInt(dataRow[FieldZLFenTanType]);
            ZLFenTanValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldZLFenTanValue]);
            T_MoneyInChargeMainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldT_MoneyInChargeMainID]);
            CZYouHui = BaseBusinessLogic.ConvertToString(dataRow[FieldCZYouHui]);
            CZYouHuiType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZYouHuiType]);
            ZLYouHui = BaseBusinessLogic.ConvertToString(dataRow[FieldZLYouHui]);
            CZYouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCZYouHuiValue]);
            ZLYouHuiPlanID = BaseBusinessLogic.ConvertToInt(dataRow[FieldZLYouHuiPlanID]);
            CZYHAllowTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZYHAllowTimes]);
            VIPMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldVIPMode]);
            VIPValidays = BaseBusinessLogic.ConvertToInt(dataRow[FieldVIPValidays]);
            VipPicCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldVipPicCount]);
            OnlySFZSale = BaseBusinessLogic.ConvertToInt(dataRow[FieldOnlySFZSale]);
            PictureID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPictureID]);
            SaleDiscountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleDiscountID]);
            // These two dates use ConvertToDateTime. Their result type must stay DateTime? to
            // match the properties.
            ValidDateBegin = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidDateBegin]);
            ValidDateEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidDateEnd]);
            ValidDateType = BaseBusinessLogic.ConvertToInt(dataRow[FieldValidDateType]);
            BuPiaoPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBuPiaoPrice]);
            Report_ID3 = BaseBusinessLogic.ConvertToInt(dataRow[FieldReport_ID3]);
            NoPrint = BaseBusinessLogic.ConvertToString(dataRow[FieldNoPrint]);
            VoiceText = BaseBusinessLogic.ConvertToString(dataRow[FieldVoiceText]);
            ZjInputType = BaseBusinessLogic.ConvertToInt(dataRow[FieldZjInputType]);
            ZjMaxNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldZjMaxNum]);
            ZjNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldZjNum]);
            IsFeatures = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsFeatures]);
            FeaturesType = BaseBusinessLogic.ConvertToInt(dataRow[FieldFeaturesType]);
            SaleTicketType = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleTicketType]);
            IsSaleOne = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSaleOne]);
            IsSaleOneAll = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSaleOneAll]);
            BindICCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldBindICCard]);
            BindIDNumber = BaseBusinessLogic.ConvertToInt(dataRow[FieldBindIDNumber]);
            BindFace = BaseBusinessLogic.ConvertToInt(dataRow[FieldBindFace]);
            CanBackTime = BaseBusinessLogic.ConvertToString(dataRow[FieldCanBackTime]);
            BindHandMsg = BaseBusinessLogic.ConvertToInt(dataRow[FieldBindHandMsg]);
            BindFingerMsg = BaseBusinessLogic.ConvertToString(dataRow[FieldBindFingerMsg]);
            BackTicketMoneyWay = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackTicketMoneyWay]);
            BackTicketMoneyValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackTicketMoneyValue]);
            OnlineVipCardCode = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlineVipCardCode]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYajin]);
            // StockType and Stock are stored as raw integers from the row, with no lookup into
            // ticketkind.StockType2.
            StockType = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockType]);
            Stock = BaseBusinessLogic.ConvertToInt(dataRow[FieldStock]);
            AutoDownRight = BaseBusinessLogic.ConvertToInt(dataRow[FieldAutoDownRight]);
            Unit = BaseBusinessLogic.ConvertToString(dataRow[FieldUnit]);
            Qrcode = BaseBusinessLogic.ConvertToString(dataRow[FieldQrcode]);
            IndexValue = BaseBusinessLogic.ConvertToString(dataRow[FieldIndexValue]);
            Checkqrcode = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckqrcode]);
            Checksfz = BaseBusinessLogic.ConvertToString(dataRow[FieldChecksfz]);
            Checkiccard = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckiccard]);
            Checkfeture = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckfeture]);
            Saleover = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleover]);
            Shoprefundover = BaseBusinessLogic.ConvertToString(dataRow[FieldShoprefundover]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataRow[FieldSupplier]);
            IColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldIColor]);
            // The sixteen day-price assignments each read their own column, so a missing day
            // column makes the whole call throw rather than fall back to UsualPrice.
            UsualPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldUsualPrice]);
            UsualLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldUsualLowPrice]);
            MoneyDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyDayPrice]);
            MoneyDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyDayLowPrice]);
            ThuesDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldThuesDayPrice]);
            ThuesDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldThuesDayLowPrice]);
            ThirstDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldThirstDayPrice]);
            ThirstDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldThirstDayLowPrice]);
            FourthDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFourthDayPrice]);
            FourthDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFourthDayLowPrice]);
            FiveDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFiveDayPrice]);
            FiveDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFiveDayLowPrice]);
            SixDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSixDayPrice]);
            SixDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSixDayLowPrice]);
            SunDayPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSunDayPrice]);
            SunDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSunDayLowPrice]);
            NeedParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldNeedParentID]);
            BMobileFace = BaseBusinessLogic.ConvertToString(dataRow[FieldBMobileFace]);
            BbaoXian = BaseBusinessLogic.ConvertToInt(dataRow[FieldBbaoXian]);
            AutoCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldAutoCheck]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The audit columns are copied as stored. This method never sets or refreshes CreateOn
            // or ModifiedOn itself.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets the constructors and callers chain a load onto an expression.
            return this;
        }

        /// <summary>
        /// Overwrites all 126 properties from the reader's current record by column name and
        /// returns this. It does not call Read, so the caller advances the reader and decides when
        /// to stop.
        /// </summary>
        public ticketkindEntity GetFrom(IDataReader dataReader)
        {
            // The keys, converters and order match the DataRow overload exactly. This keeps
            // entities from either source identical for the same database row.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToInt(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Tfare = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTfare]);
            OnLineId = BaseBusinessLogic.ConvertToInt(dataReader[FieldOnLineId]);
            IsPost = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsPost]);
            Addtfare = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAddtfare]);
            Givetfare = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGivetfare]);
            PostArea_no = BaseBusinessLogic.ConvertToString(dataReader[FieldPostArea_no]);
            PostDays = BaseBusinessLogic.ConvertToInt(dataReader[FieldPostDays]);
            IsCheck = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsCheck]);
            Area_no = BaseBusinessLogic.ConvertToString(dataReader[FieldArea_no]);
            TicketPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketPrice]);
            Charstart = BaseBusinessLogic.ConvertToString(dataReader[FieldCharstart]);
            TicketDaysType = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketDaysType]);
            TicketDays = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketDays]);
            Isprint = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsprint]);
            Report_ID = BaseBusinessLogic.ConvertToString(dataReader[FieldReport_ID]);
            Report_ID2 = BaseBusinessLogic.ConvertToString(dataReader[FieldReport_ID2]);
            Printinfo = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintinfo]);
            ReCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldReCheck]);
            OpenTeamCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldOpenTeamCheck]);
            TicketGroup = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketGroup]);
            SankeValibleCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldSankeValibleCard]);
            DuiHuanValibleCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldDuiHuanValibleCard]);
            SaleMachineGetCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleMachineGetCard]);
            SaleMachineSaleCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleMachineSaleCard]);
            GroupValibleCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldGroupValibleCard]);
            DiKouType = BaseBusinessLogic.ConvertToString(dataReader[FieldDiKouType]);
            WeixinVipValibleCard = BaseBusinessLogic.ConvertToString(dataReader[FieldWeixinVipValibleCard]);
            ZuLinYJCard = BaseBusinessLogic.ConvertToString(dataReader[FieldZuLinYJCard]);
            ZuLinZJCard = BaseBusinessLogic.ConvertToString(dataReader[FieldZuLinZJCard]);
            StaffCard = BaseBusinessLogic.ConvertToString(dataReader[FieldStaffCard]);
            CZCard = BaseBusinessLogic.ConvertToString(dataReader[FieldCZCard]);
            DiKou = BaseBusinessLogic.ConvertToString(dataReader[FieldDiKou]);
            CZDiKou = BaseBusinessLogic.ConvertToString(dataReader[FieldCZDiKou]);
            DKValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDKValue]);
            CZPartPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCZPartPrice]);
            CZFenTanType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZFenTanType]);
            ZLDiKou = BaseBusinessLogic.ConvertToString(dataReader[FieldZLDiKou]);
            ZLDKValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldZLDKValue]);
            ZLFenTanType = BaseBusinessLogic.ConvertToInt(dataReader[FieldZLFenTanType]);
            ZLFenTanValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldZLFenTanValue]);
            T_MoneyInChargeMainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldT_MoneyInChargeMainID]);
            CZYouHui = BaseBusinessLogic.ConvertToString(dataReader[FieldCZYouHui]);
            CZYouHuiType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZYouHuiType]);
            ZLYouHui = BaseBusinessLogic.ConvertToString(dataReader[FieldZLYouHui]);
            CZYouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCZYouHuiValue]);
            ZLYouHuiPlanID = BaseBusinessLogic.ConvertToInt(dataReader[FieldZLYouHuiPlanID]);
            CZYHAllowTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZYHAllowTimes]);
            VIPMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldVIPMode]);
            VIPValidays = BaseBusinessLogic.ConvertToInt(dataReader[FieldVIPValidays]);
            VipPicCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldVipPicCount]);
            OnlySFZSale = BaseBusinessLogic.ConvertToInt(dataReader[FieldOnlySFZSale]);
            PictureID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPictureID]);
            SaleDiscountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleDiscountID]);
            // The DateTime? columns go through ConvertToDateTime, just as in the DataRow overload.
            ValidDateBegin = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidDateBegin]);
            ValidDateEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidDateEnd]);
            ValidDateType = BaseBusinessLogic.ConvertToInt(dataReader[FieldValidDateType]);
            BuPiaoPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBuPiaoPrice]);
            Report_ID3 = BaseBusinessLogic.ConvertToInt(dataReader[FieldReport_ID3]);
            NoPrint = BaseBusinessLogic.ConvertToString(dataReader[FieldNoPrint]);
            VoiceText = BaseBusinessLogic.ConvertToString(dataReader[FieldVoiceText]);
            ZjInputType = BaseBusinessLogic.ConvertToInt(dataReader[FieldZjInputType]);
            ZjMaxNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldZjMaxNum]);
            ZjNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldZjNum]);
            IsFeatures = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsFeatures]);
            FeaturesType = BaseBusinessLogic.ConvertToInt(dataReader[FieldFeaturesType]);
            SaleTicketType = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleTicketType]);
            IsSaleOne = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSaleOne]);
            IsSaleOneAll = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSaleOneAll]);
            BindICCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldBindICCard]);
            BindIDNumber = BaseBusinessLogic.ConvertToInt(dataReader[FieldBindIDNumber]);
            BindFace = BaseBusinessLogic.ConvertToInt(dataReader[FieldBindFace]);
            CanBackTime = BaseBusinessLogic.ConvertToString(dataReader[FieldCanBackTime]);
            BindHandMsg = BaseBusinessLogic.ConvertToInt(dataReader[FieldBindHandMsg]);
            BindFingerMsg = BaseBusinessLogic.ConvertToString(dataReader[FieldBindFingerMsg]);
            BackTicketMoneyWay = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackTicketMoneyWay]);
            BackTicketMoneyValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackTicketMoneyValue]);
            OnlineVipCardCode = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlineVipCardCode]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYajin]);
            // StockType and Stock are loaded as int? values. Comparing StockType against
            // ticketkind.StockType2 needs a cast.
            StockType = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockType]);
            Stock = BaseBusinessLogic.ConvertToInt(dataReader[FieldStock]);
            AutoDownRight = BaseBusinessLogic.ConvertToInt(dataReader[FieldAutoDownRight]);
            Unit = BaseBusinessLogic.ConvertToString(dataReader[FieldUnit]);
            Qrcode = BaseBusinessLogic.ConvertToString(dataReader[FieldQrcode]);
            IndexValue = BaseBusinessLogic.ConvertToString(dataReader[FieldIndexValue]);
            Checkqrcode = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckqrcode]);
            Checksfz = BaseBusinessLogic.ConvertToString(dataReader[FieldChecksfz]);
            Checkiccard = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckiccard]);
            Checkfeture = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckfeture]);
            Saleover = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleover]);
            Shoprefundover = BaseBusinessLogic.ConvertToString(dataReader[FieldShoprefundover]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataReader[FieldSupplier]);
            IColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldIColor]);
            UsualPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldUsualPrice]);
            UsualLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldUsualLowPrice]);
            MoneyDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyDayPrice]);
            MoneyDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyDayLowPrice]);
            ThuesDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldThuesDayPrice]);
            ThuesDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldThuesDayLowPrice]);
            ThirstDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldThirstDayPrice]);
            ThirstDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldThirstDayLowPrice]);
            FourthDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFourthDayPrice]);
            FourthDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFourthDayLowPrice]);
            FiveDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFiveDayPrice]);
            FiveDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFiveDayLowPrice]);
            SixDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSixDayPrice]);
            SixDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSixDayLowPrice]);
            SunDayPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSunDayPrice]);
            SunDayLowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSunDayLowPrice]);
            NeedParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldNeedParentID]);
            BMobileFace = BaseBusinessLogic.ConvertToString(dataReader[FieldBMobileFace]);
            BbaoXian = BaseBusinessLogic.ConvertToInt(dataReader[FieldBbaoXian]);
            AutoCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldAutoCheck]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            // The audit timestamps and user strings are copied as stored. This method never writes
            // back to the reader.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // The reader stays open and still on the same record after this method returns.
            return this;
        }
    }
}
