/*
 * Maps one row of the card table, 91 columns, onto a serializable object filled from a DataRow, an
 * IDataReader or the first row of a DataTable. Static Field* strings name the columns, and both
 * GetFrom overloads index the source by those names. Each value is converted to its property type
 * through BaseBusinessLogic, and every constructor and helper ends in GetFrom. The class only
 * loads and holds values and computes nothing from them. It is the card type inside Rent_Back,
 * Rent_Back2, Rent_YaJinBill and Rent_YaJinDetail, so a change of shape here changes what those
 * holders serialize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡片实体类：表 card 的一行。
    /// </summary>
    [Serializable]
    public class cardEntity : BaseEntity
    {
        /// <summary>
        /// Table name this entity maps to: card, while cardBiaoXianEntity maps to card_BiaoXian.
        /// </summary>
        [NonSerialized]
        public static string TableName = "card";

        /// <summary>
        /// Marks the key as an identity column, and no member of this class reads it. As with every
        /// static here, [NonSerialized] changes nothing, since static fields are never serialized
        /// with an instance.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Column-name keys for both GetFrom overloads, 91 in all, one per property. They are
        /// public, static and writable, so changing one at run time changes which column every
        /// later load reads. Keep each one in step with the ColumnAttribute name on the property it
        /// feeds.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldLabno = "Labno";
        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";
        [NonSerialized]
        public static string FieldLockerCode = "LockerCode";
        [NonSerialized]
        public static string FieldPeople_id = "People_id";
        [NonSerialized]
        public static string FieldCipher = "Cipher";
        [NonSerialized]
        public static string FieldBuildDate = "BuildDate";
        [NonSerialized]
        public static string FieldMakedate = "Makedate";
        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        [NonSerialized]
        public static string FieldEndtime = "Endtime";
        [NonSerialized]
        public static string FieldMediumType = "MediumType";
        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        [NonSerialized]
        public static string FieldCondition = "Condition";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldKindName = "KindName";
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldSaletimes = "Saletimes";
        [NonSerialized]
        public static string FieldOrdPrice = "OrdPrice";
        [NonSerialized]
        public static string FieldOrgprice = "Orgprice";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldPrice2 = "Price2";
        [NonSerialized]
        public static string FieldWill_money = "Will_money";
        [NonSerialized]
        public static string FieldYouHuiMoney = "YouHuiMoney";
        [NonSerialized]
        public static string FieldBackmoney = "Backmoney";
        [NonSerialized]
        public static string FieldRec_money = "Rec_money";
        [NonSerialized]
        public static string FieldSaleOutType = "SaleOutType";
        [NonSerialized]
        public static string FieldYajin = "Yajin";
        [NonSerialized]
        public static string FieldLastmoney = "Lastmoney";
        [NonSerialized]
        public static string FieldLastmoney2 = "Lastmoney2";
        [NonSerialized]
        public static string FieldCardSerialno = "CardSerialno";
        [NonSerialized]
        public static string FieldPremakedate = "Premakedate";
        [NonSerialized]
        public static string FieldLostdate = "Lostdate";
        [NonSerialized]
        public static string FieldCardStatus = "CardStatus";
        [NonSerialized]
        public static string FieldRemakedate = "Remakedate";
        [NonSerialized]
        public static string FieldRemakCardno = "RemakCardno";
        [NonSerialized]
        public static string FieldBuKaPhone = "BuKaPhone";
        [NonSerialized]
        public static string FieldLevelStatus = "LevelStatus";
        [NonSerialized]
        public static string FieldLevelUser = "LevelUser";
        [NonSerialized]
        public static string FieldLeveldate = "Leveldate";
        [NonSerialized]
        public static string FieldAPPID = "APPID";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// T_MoneyInChargeMainID and ZLYouHuiPlanID are text columns, not int?, so compare them as
        /// strings.
        /// </summary>
        [NonSerialized]
        public static string FieldT_MoneyInChargeMainID = "T_MoneyInChargeMainID";
        [NonSerialized]
        public static string FieldZLYouHuiPlanID = "ZLYouHuiPlanID";
        /// <summary>
        /// Column of the raw number that the VIPMode enum names for the values 5 and 9.
        /// </summary>
        [NonSerialized]
        public static string FieldVIPMode = "VIPMode";
        [NonSerialized]
        public static string FieldVIPValidays = "VIPValidays";
        [NonSerialized]
        public static string FieldVipSynState = "VipSynState";
        [NonSerialized]
        public static string FieldVipSynDate = "VipSynDate";
        [NonSerialized]
        public static string FieldAllowTimesType = "AllowTimesType";
        [NonSerialized]
        public static string FieldVipSynStateHint = "VipSynStateHint";
        [NonSerialized]
        public static string FieldVipPicCount = "VipPicCount";
        [NonSerialized]
        public static string FieldVipSynAskCount = "VipSynAskCount";
        [NonSerialized]
        public static string FieldIDCount = "IDCount";
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        [NonSerialized]
        public static string FieldBillType = "BillType";
        [NonSerialized]
        public static string FieldLockTime = "LockTime";
        /// <summary>
        /// BackTicketOrderno is loaded as int?, like Orderno.
        /// </summary>
        [NonSerialized]
        public static string FieldBackTicketOrderno = "BackTicketOrderno";
        [NonSerialized]
        public static string FieldUpLoaded = "UpLoaded";
        [NonSerialized]
        public static string FieldBodate = "Bodate";
        [NonSerialized]
        public static string FieldUsedate = "Usedate";
        [NonSerialized]
        public static string FieldSeatid = "Seatid";
        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        [NonSerialized]
        public static string FieldSellWithId = "SellWithId";
        [NonSerialized]
        public static string FieldIdnamelist = "Idnamelist";
        [NonSerialized]
        public static string FieldIdnolist = "Idnolist";
        [NonSerialized]
        public static string FieldBookid = "Bookid";
        [NonSerialized]
        public static string FieldSaletype = "Saletype";
        [NonSerialized]
        public static string FieldSupplier = "Supplier";
        [NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";
        [NonSerialized]
        public static string FieldStockCode = "StockCode";
        [NonSerialized]
        public static string FieldSubject = "Subject";
        [NonSerialized]
        public static string FieldUseUser = "UseUser";
        [NonSerialized]
        public static string FieldGroupID = "GroupID";
        [NonSerialized]
        public static string FieldBFenZhan = "BFenZhan";
        [NonSerialized]
        public static string FieldBBaoXian = "BBaoXian";
        [NonSerialized]
        public static string FieldCcode = "Ccode";
        /// <summary>
        /// Idcard is the last of the 91 keys, matching the last property and the last assignment in
        /// each GetFrom.
        /// </summary>
        [NonSerialized]
        public static string FieldIdcard = "Idcard";
        #endregion

        #region 属性
        /// <summary>
        /// Each property carries a ColumnAttribute naming its column and has a type that fixes its
        /// converter: int? for whole numbers, decimal? for money, DateTime? for dates and string
        /// for the rest. Value types are Nullable, so a row without a value can be held as null.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [ColumnAttribute("CreateOn", "CreateOn")]
        public Nullable<DateTime> CreateOn { get; set; }
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public Nullable<DateTime> ModifiedOn { get; set; }
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        /// <summary>
        /// Cardno, Labno, Logiccardno and LockerCode are separate text columns; the class never
        /// derives one from another, so each is loaded and set on its own.
        /// </summary>
        [ColumnAttribute("Cardno", "Cardno")]
        public string Cardno { get; set; }
        [ColumnAttribute("Labno", "Labno")]
        public string Labno { get; set; }
        [ColumnAttribute("Logiccardno", "Logiccardno")]
        public string Logiccardno { get; set; }
        [ColumnAttribute("LockerCode", "LockerCode")]
        public string LockerCode { get; set; }
        [ColumnAttribute("People_id", "People_id")]
        public string People_id { get; set; }
        [ColumnAttribute("Cipher", "Cipher")]
        public string Cipher { get; set; }
        [ColumnAttribute("BuildDate", "BuildDate")]
        public Nullable<DateTime> BuildDate { get; set; }
        [ColumnAttribute("Makedate", "Makedate")]
        public Nullable<DateTime> Makedate { get; set; }
        [ColumnAttribute("Starttime", "Starttime")]
        public Nullable<DateTime> Starttime { get; set; }
        /// <summary>
        /// Starttime and Endtime are DateTime? columns taken as stored; nothing here checks that
        /// Starttime comes before Endtime.
        /// </summary>
        [ColumnAttribute("Endtime", "Endtime")]
        public Nullable<DateTime> Endtime { get; set; }
        [ColumnAttribute("MediumType", "MediumType")]
        public Nullable<int> MediumType { get; set; }
        /// <summary>
        /// Allowtimes is int?; AllowTimesType further down is a separate int? column read the same
        /// way.
        /// </summary>
        [ColumnAttribute("Allowtimes", "Allowtimes")]
        public Nullable<int> Allowtimes { get; set; }
        [ColumnAttribute("Condition", "Condition")]
        public Nullable<int> Condition { get; set; }
        [ColumnAttribute("Kind_no", "Kind_no")]
        public Nullable<int> Kind_no { get; set; }
        [ColumnAttribute("KindName", "KindName")]
        public string KindName { get; set; }
        [ColumnAttribute("Makeuser", "Makeuser")]
        public string Makeuser { get; set; }
        /// <summary>
        /// Orderno is int?, matching cardBiaoXianEntity.Orderno and BackTicketOrderno on this
        /// class.
        /// </summary>
        [ColumnAttribute("Orderno", "Orderno")]
        public Nullable<int> Orderno { get; set; }
        [ColumnAttribute("Saletimes", "Saletimes")]
        public Nullable<int> Saletimes { get; set; }
        /// <summary>
        /// Eleven decimal? amounts run from OrdPrice to Lastmoney2, with only SaleOutType among
        /// them being text. Each is copied straight from its column, and no amount is computed from
        /// another here.
        /// </summary>
        [ColumnAttribute("OrdPrice", "OrdPrice")]
        public Nullable<decimal> OrdPrice { get; set; }
        [ColumnAttribute("Orgprice", "Orgprice")]
        public Nullable<decimal> Orgprice { get; set; }
        [ColumnAttribute("Price", "Price")]
        public Nullable<decimal> Price { get; set; }
        [ColumnAttribute("Price2", "Price2")]
        public Nullable<decimal> Price2 { get; set; }
        [ColumnAttribute("Will_money", "Will_money")]
        public Nullable<decimal> Will_money { get; set; }
        [ColumnAttribute("YouHuiMoney", "YouHuiMoney")]
        public Nullable<decimal> YouHuiMoney { get; set; }
        [ColumnAttribute("Backmoney", "Backmoney")]
        public Nullable<decimal> Backmoney { get; set; }
        [ColumnAttribute("Rec_money", "Rec_money")]
        public Nullable<decimal> Rec_money { get; set; }
        /// <summary>
        /// SaleOutType sits among the amounts but is text and is read with ConvertToString.
        /// </summary>
        [ColumnAttribute("SaleOutType", "SaleOutType")]
        public string SaleOutType { get; set; }
        [ColumnAttribute("Yajin", "Yajin")]
        public Nullable<decimal> Yajin { get; set; }
        [ColumnAttribute("Lastmoney", "Lastmoney")]
        public Nullable<decimal> Lastmoney { get; set; }
        [ColumnAttribute("Lastmoney2", "Lastmoney2")]
        public Nullable<decimal> Lastmoney2 { get; set; }
        /// <summary>
        /// CardSerialno is int?, while Cardno and RemakCardno are text, so they cannot be compared
        /// without a conversion.
        /// </summary>
        [ColumnAttribute("CardSerialno", "CardSerialno")]
        public Nullable<int> CardSerialno { get; set; }
        [ColumnAttribute("Premakedate", "Premakedate")]
        public Nullable<DateTime> Premakedate { get; set; }
        [ColumnAttribute("Lostdate", "Lostdate")]
        public Nullable<DateTime> Lostdate { get; set; }
        /// <summary>
        /// CardStatus and LevelStatus hold raw int? codes; this class gives them no meaning and
        /// does not check their range.
        /// </summary>
        [ColumnAttribute("CardStatus", "CardStatus")]
        public Nullable<int> CardStatus { get; set; }
        [ColumnAttribute("Remakedate", "Remakedate")]
        public Nullable<DateTime> Remakedate { get; set; }
        [ColumnAttribute("RemakCardno", "RemakCardno")]
        public string RemakCardno { get; set; }
        [ColumnAttribute("BuKaPhone", "BuKaPhone")]
        public string BuKaPhone { get; set; }
        [ColumnAttribute("LevelStatus", "LevelStatus")]
        public Nullable<int> LevelStatus { get; set; }
        [ColumnAttribute("LevelUser", "LevelUser")]
        public string LevelUser { get; set; }
        [ColumnAttribute("Leveldate", "Leveldate")]
        public Nullable<DateTime> Leveldate { get; set; }
        [ColumnAttribute("APPID", "APPID")]
        public string APPID { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        /// <summary>
        /// DeletionStateCode and Enabled are raw int? values. Neither the constructors nor GetList
        /// skip rows by them, so deleted or disabled cards load like any other.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("T_MoneyInChargeMainID", "T_MoneyInChargeMainID")]
        public string T_MoneyInChargeMainID { get; set; }
        [ColumnAttribute("ZLYouHuiPlanID", "ZLYouHuiPlanID")]
        public string ZLYouHuiPlanID { get; set; }
        /// <summary>
        /// Holds the raw number of the VIPMode column. Inside cardEntity the simple name VIPMode
        /// binds to this property, so the enum of the same name must be written with its namespace
        /// and cast to int before comparing. For example,
        /// (int)DotNet.Business.OneCard.VIPMode.VIP充值卡 == 9.
        /// </summary>
        [ColumnAttribute("VIPMode", "VIPMode")]
        public Nullable<int> VIPMode { get; set; }
        /// <summary>
        /// VIPValidays, VipSynState, VipPicCount and VipSynAskCount are text columns read with
        /// ConvertToString, so any count or day number in them must be parsed before arithmetic.
        /// AllowTimesType and IDCount, by contrast, are int?.
        /// </summary>
        [ColumnAttribute("VIPValidays", "VIPValidays")]
        public string VIPValidays { get; set; }
        [ColumnAttribute("VipSynState", "VipSynState")]
        public string VipSynState { get; set; }
        [ColumnAttribute("VipSynDate", "VipSynDate")]
        public Nullable<DateTime> VipSynDate { get; set; }
        [ColumnAttribute("AllowTimesType", "AllowTimesType")]
        public Nullable<int> AllowTimesType { get; set; }
        [ColumnAttribute("VipSynStateHint", "VipSynStateHint")]
        public string VipSynStateHint { get; set; }
        [ColumnAttribute("VipPicCount", "VipPicCount")]
        public string VipPicCount { get; set; }
        [ColumnAttribute("VipSynAskCount", "VipSynAskCount")]
        public string VipSynAskCount { get; set; }
        [ColumnAttribute("IDCount", "IDCount")]
        public Nullable<int> IDCount { get; set; }
        /// <summary>
        /// Paidtype, BillType and Saletype are int? codes read with ConvertToInt, the same as the
        /// Paidtype of cardBiaoXianEntity.
        /// </summary>
        [ColumnAttribute("Paidtype", "Paidtype")]
        public Nullable<int> Paidtype { get; set; }
        [ColumnAttribute("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }
        [ColumnAttribute("Socialno", "Socialno")]
        public string Socialno { get; set; }
        [ColumnAttribute("BillType", "BillType")]
        public Nullable<int> BillType { get; set; }
        [ColumnAttribute("LockTime", "LockTime")]
        public Nullable<DateTime> LockTime { get; set; }
        [ColumnAttribute("BackTicketOrderno", "BackTicketOrderno")]
        public Nullable<int> BackTicketOrderno { get; set; }
        [ColumnAttribute("UpLoaded", "UpLoaded")]
        public Nullable<int> UpLoaded { get; set; }
        /// <summary>
        /// Bodate and Usedate are DateTime? here, whereas cardBiaoXianEntity.Bodate is a string, so
        /// copying between the two needs a parse or format.
        /// </summary>
        [ColumnAttribute("Bodate", "Bodate")]
        public Nullable<DateTime> Bodate { get; set; }
        [ColumnAttribute("Usedate", "Usedate")]
        public Nullable<DateTime> Usedate { get; set; }
        [ColumnAttribute("Seatid", "Seatid")]
        public string Seatid { get; set; }
        [ColumnAttribute("MerchantInfoID", "MerchantInfoID")]
        public Nullable<int> MerchantInfoID { get; set; }
        [ColumnAttribute("SellWithId", "SellWithId")]
        public string SellWithId { get; set; }
        /// <summary>
        /// Idnamelist and Idnolist are each a single text column, and this class does not split any
        /// list held inside them.
        /// </summary>
        [ColumnAttribute("Idnamelist", "Idnamelist")]
        public string Idnamelist { get; set; }
        [ColumnAttribute("Idnolist", "Idnolist")]
        public string Idnolist { get; set; }
        [ColumnAttribute("Bookid", "Bookid")]
        public string Bookid { get; set; }
        [ColumnAttribute("Saletype", "Saletype")]
        public Nullable<int> Saletype { get; set; }
        [ColumnAttribute("Supplier", "Supplier")]
        public string Supplier { get; set; }
        [ColumnAttribute("ActivitySessionID", "ActivitySessionID")]
        public string ActivitySessionID { get; set; }
        [ColumnAttribute("StockCode", "StockCode")]
        public string StockCode { get; set; }
        [ColumnAttribute("Subject", "Subject")]
        public string Subject { get; set; }
        [ColumnAttribute("UseUser", "UseUser")]
        public string UseUser { get; set; }
        /// <summary>
        /// GroupID and BBaoXian are int?, while the neighbouring BFenZhan is text.
        /// </summary>
        [ColumnAttribute("GroupID", "GroupID")]
        public Nullable<int> GroupID { get; set; }
        [ColumnAttribute("BFenZhan", "BFenZhan")]
        public string BFenZhan { get; set; }
        [ColumnAttribute("BBaoXian", "BBaoXian")]
        public Nullable<int> BBaoXian { get; set; }
        [ColumnAttribute("Ccode", "Ccode")]
        public string Ccode { get; set; }
        [ColumnAttribute("Idcard", "Idcard")]
        public string Idcard { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property null, for filling the object by hand.
        /// </summary>
        public cardEntity()
        {
        }

        /// <summary>
        /// Loads through GetFrom; the row's table must carry all 91 columns, or the DataRow indexer
        /// throws ArgumentException.
        /// </summary>
        public cardEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only; call Read() first, because GetFrom never
        /// advances the reader.
        /// </summary>
        public cardEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Loads the first row through GetSingle. Because a constructor always yields an object, a
        /// null or empty table gives an instance with all 91 properties null, not a null reference.
        /// To detect that no row came back, call GetSingle on a new instance and test its result
        /// for null.
        /// </summary>
        public cardEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from row 0 and returns this; later rows are ignored. For null or an
        /// empty table it returns null and leaves the current values untouched, so after an earlier
        /// load the old values remain.
        /// </summary>
        public cardEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so that || stops before Rows is read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds one new cardEntity per row in row order and leaves this instance unchanged. Zero
        /// rows give an empty list, while a null table reaches the foreach unchecked and throws
        /// NullReferenceException.
        /// </summary>
        public List<cardEntity> GetList(DataTable dataTable)
        {
            List<cardEntity> entitys = new List<cardEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new cardEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Assigns all 91 properties from the row and returns this for chaining. The converter
        /// follows the property type: ConvertToInt for int?, ConvertToDecimal for decimal?,
        /// ConvertToDateTime for DateTime? and ConvertToString for string. Every property is
        /// written, so reloading the same object replaces all old values. A missing column stops
        /// the load part-way with an exception, leaving earlier properties set and later ones as
        /// they were.
        /// </summary>
        public cardEntity GetFrom(DataRow dataRow)
        {
            // Id is read like any other column; keyIsIdentity has no effect on loading.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Labno = BaseBusinessLogic.ConvertToString(dataRow[FieldLabno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            LockerCode = BaseBusinessLogic.ConvertToString(dataRow[FieldLockerCode]);
            People_id = BaseBusinessLogic.ConvertToString(dataRow[FieldPeople_id]);
            Cipher = BaseBusinessLogic.ConvertToString(dataRow[FieldCipher]);
            BuildDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBuildDate]);
            Makedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldMakedate]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            MediumType = BaseBusinessLogic.ConvertToInt(dataRow[FieldMediumType]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataRow[FieldCondition]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            KindName = BaseBusinessLogic.ConvertToString(dataRow[FieldKindName]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            Saletimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletimes]);
            // The money columns from here to Lastmoney2 all go through ConvertToDecimal, except
            // SaleOutType, which is text.
            OrdPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOrdPrice]);
            Orgprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOrgprice]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Price2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice2]);
            Will_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWill_money]);
            YouHuiMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYouHuiMoney]);
            Backmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackmoney]);
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
            SaleOutType = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleOutType]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYajin]);
            Lastmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastmoney]);
            Lastmoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastmoney2]);
            CardSerialno = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
            Premakedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPremakedate]);
            Lostdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLostdate]);
            // CardStatus comes in as a raw int with no range check.
            CardStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardStatus]);
            Remakedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldRemakedate]);
            RemakCardno = BaseBusinessLogic.ConvertToString(dataRow[FieldRemakCardno]);
            BuKaPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldBuKaPhone]);
            LevelStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldLevelStatus]);
            LevelUser = BaseBusinessLogic.ConvertToString(dataRow[FieldLevelUser]);
            Leveldate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLeveldate]);
            APPID = BaseBusinessLogic.ConvertToString(dataRow[FieldAPPID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            T_MoneyInChargeMainID = BaseBusinessLogic.ConvertToString(dataRow[FieldT_MoneyInChargeMainID]);
            ZLYouHuiPlanID = BaseBusinessLogic.ConvertToString(dataRow[FieldZLYouHuiPlanID]);
            // VIPMode is stored as a raw int; compare it with the VIPMode enum by casting, as
            // shown on the property.
            VIPMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldVIPMode]);
            // These VIP columns are read as text, even VipPicCount and VipSynAskCount.
            VIPValidays = BaseBusinessLogic.ConvertToString(dataRow[FieldVIPValidays]);
            VipSynState = BaseBusinessLogic.ConvertToString(dataRow[FieldVipSynState]);
            VipSynDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldVipSynDate]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimesType]);
            VipSynStateHint = BaseBusinessLogic.ConvertToString(dataRow[FieldVipSynStateHint]);
            VipPicCount = BaseBusinessLogic.ConvertToString(dataRow[FieldVipPicCount]);
            VipSynAskCount = BaseBusinessLogic.ConvertToString(dataRow[FieldVipSynAskCount]);
            // IDCount and Paidtype are ints, even though the VIP fields just above are text.
            IDCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldIDCount]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            LockTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLockTime]);
            BackTicketOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackTicketOrderno]);
            UpLoaded = BaseBusinessLogic.ConvertToInt(dataRow[FieldUpLoaded]);
            // Bodate is converted to a date here, unlike the text read in
            // cardBiaoXianEntity.GetFrom.
            Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUsedate]);
            Seatid = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatid]);
            // MerchantInfoID and the later GroupID are int?, while Supplier, StockCode and Bookid
            // stay text.
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]);
            Idnamelist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnamelist]);
            Idnolist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnolist]);
            Bookid = BaseBusinessLogic.ConvertToString(dataRow[FieldBookid]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataRow[FieldSupplier]);
            ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            StockCode = BaseBusinessLogic.ConvertToString(dataRow[FieldStockCode]);
            Subject = BaseBusinessLogic.ConvertToString(dataRow[FieldSubject]);
            UseUser = BaseBusinessLogic.ConvertToString(dataRow[FieldUseUser]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGroupID]);
            BFenZhan = BaseBusinessLogic.ConvertToString(dataRow[FieldBFenZhan]);
            BBaoXian = BaseBusinessLogic.ConvertToInt(dataRow[FieldBBaoXian]);
            Ccode = BaseBusinessLogic.ConvertToString(dataRow[FieldCcode]);
            Idcard = BaseBusinessLogic.ConvertToString(dataRow[FieldIdcard]);
            return this;
        }

        /// <summary>
        /// Uses the same 91 columns, converters and order as the DataRow overload. A column added
        /// to or removed from one must be changed in the other and in the Field* list, or the two
        /// load paths will fill different properties. IDataRecord's name indexer throws
        /// IndexOutOfRangeException for a column the result set lacks.
        /// </summary>
        public cardEntity GetFrom(IDataReader dataReader)
        {
            // Reads the current record only; the caller's Read() loop decides which row this is.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Labno = BaseBusinessLogic.ConvertToString(dataReader[FieldLabno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            LockerCode = BaseBusinessLogic.ConvertToString(dataReader[FieldLockerCode]);
            People_id = BaseBusinessLogic.ConvertToString(dataReader[FieldPeople_id]);
            Cipher = BaseBusinessLogic.ConvertToString(dataReader[FieldCipher]);
            BuildDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBuildDate]);
            Makedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldMakedate]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            MediumType = BaseBusinessLogic.ConvertToInt(dataReader[FieldMediumType]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataReader[FieldCondition]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            KindName = BaseBusinessLogic.ConvertToString(dataReader[FieldKindName]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Saletimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletimes]);
            OrdPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOrdPrice]);
            Orgprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOrgprice]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Price2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice2]);
            Will_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWill_money]);
            YouHuiMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYouHuiMoney]);
            // Backmoney, Rec_money and the later Yajin, Lastmoney and Lastmoney2 stay decimal?
            // through ConvertToDecimal.
            Backmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackmoney]);
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
            SaleOutType = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleOutType]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYajin]);
            Lastmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastmoney]);
            Lastmoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastmoney2]);
            CardSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
            Premakedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPremakedate]);
            Lostdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLostdate]);
            CardStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardStatus]);
            Remakedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldRemakedate]);
            RemakCardno = BaseBusinessLogic.ConvertToString(dataReader[FieldRemakCardno]);
            BuKaPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldBuKaPhone]);
            LevelStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldLevelStatus]);
            LevelUser = BaseBusinessLogic.ConvertToString(dataReader[FieldLevelUser]);
            Leveldate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLeveldate]);
            APPID = BaseBusinessLogic.ConvertToString(dataReader[FieldAPPID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            T_MoneyInChargeMainID = BaseBusinessLogic.ConvertToString(dataReader[FieldT_MoneyInChargeMainID]);
            ZLYouHuiPlanID = BaseBusinessLogic.ConvertToString(dataReader[FieldZLYouHuiPlanID]);
            // Raw int VIPMode, as in the DataRow overload.
            VIPMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldVIPMode]);
            VIPValidays = BaseBusinessLogic.ConvertToString(dataReader[FieldVIPValidays]);
            VipSynState = BaseBusinessLogic.ConvertToString(dataReader[FieldVipSynState]);
            VipSynDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldVipSynDate]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimesType]);
            VipSynStateHint = BaseBusinessLogic.ConvertToString(dataReader[FieldVipSynStateHint]);
            VipPicCount = BaseBusinessLogic.ConvertToString(dataReader[FieldVipPicCount]);
            VipSynAskCount = BaseBusinessLogic.ConvertToString(dataReader[FieldVipSynAskCount]);
            IDCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldIDCount]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            LockTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLockTime]);
            BackTicketOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackTicketOrderno]);
            UpLoaded = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpLoaded]);
            // Dates again, matching the DataRow overload.
            Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUsedate]);
            Seatid = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatid]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]);
            Idnamelist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnamelist]);
            Idnolist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnolist]);
            Bookid = BaseBusinessLogic.ConvertToString(dataReader[FieldBookid]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataReader[FieldSupplier]);
            ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            StockCode = BaseBusinessLogic.ConvertToString(dataReader[FieldStockCode]);
            Subject = BaseBusinessLogic.ConvertToString(dataReader[FieldSubject]);
            UseUser = BaseBusinessLogic.ConvertToString(dataReader[FieldUseUser]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGroupID]);
            BFenZhan = BaseBusinessLogic.ConvertToString(dataReader[FieldBFenZhan]);
            BBaoXian = BaseBusinessLogic.ConvertToInt(dataReader[FieldBBaoXian]);
            Ccode = BaseBusinessLogic.ConvertToString(dataReader[FieldCcode]);
            // Idcard is the last of the 91 columns; after it the method returns this, so a fully
            // loaded entity can be used straight from the call.
            Idcard = BaseBusinessLogic.ConvertToString(dataReader[FieldIdcard]);
            return this;
        }
        #endregion
    }
}
