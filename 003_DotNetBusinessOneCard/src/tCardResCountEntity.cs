/*
 * Maps one record of the ticket-card table named by TableName onto a serializable entity whose
 * nullable properties mirror its columns one to one. Each column name is kept in a public static
 * Field… string. The two GetFrom overloads use those strings as indexers on a DataRow or on the
 * current IDataReader record, and route each value through the BaseBusinessLogic conversion helper
 * that matches the property's type. The constructors and GetSingle fill the instance from one
 * source. GetList builds a separate entity for every row of a table.
 */
using DotNet.Utilities;
using System;
using System.Data;
using System.Collections.Generic;
namespace DotNet.Business.OneCard {
    /// <summary>
    /// tCardResCountEntity
    /// </summary>
    [Serializable]
    public class tCardResCountEntity : BaseEntity {
        #region 构造函数
        /// <summary>
        /// Leaves every backing field at its initializer value, so all properties, including Id,
        /// start as null until a caller sets them or calls a GetFrom overload.
        /// </summary>
        public tCardResCountEntity() {
        }
        /// <summary>
        /// Delegates straight to GetFrom(DataRow). The row must therefore contain every column
        /// named by the Field constants, or the DataRow indexer throws before the object is usable.
        /// </summary>
        public tCardResCountEntity(DataRow dataRow) {
            this.GetFrom (dataRow);
        }
        /// <summary>
        /// Reads whatever record the reader is currently positioned on. The caller must already
        /// have called Read() and received true, because the constructor does not advance the
        /// reader itself.
        /// </summary>
        public tCardResCountEntity(IDataReader dataReader) {
            this.GetFrom (dataReader);
        }
        /// <summary>
        /// The result of GetSingle is discarded here. A null or empty table therefore leaves this
        /// new instance in its all-null default state rather than producing null, and callers
        /// cannot tell the two cases apart from the constructor alone.
        /// </summary>
        public tCardResCountEntity(DataTable dataTable) {
            this.GetSingle (dataTable);
        }
        /// <summary>
        /// Fills this existing instance from the first row of the table and returns the same
        /// instance, so the return value and the receiver are one object. Any later rows are
        /// ignored. Example: for a three-row table, only Rows[0] is copied and the other two are
        /// never read.
        /// </summary>
        public tCardResCountEntity GetSingle(DataTable dataTable) {
            // Returning null, rather than this, tells callers of the method form that there was
            // nothing to load. Any values already held by the instance are left untouched in that
            // case.
            if (dataTable == null || dataTable.Rows.Count == 0) {
                return null;
            }
            // The return inside the loop body ends the method on the first iteration, so the
            // foreach acts only as a way to reach the first row without indexing Rows[0]
            // explicitly.
            foreach (DataRow dataRow in dataTable.Rows) {
                this.GetFrom (dataRow);
                return this;
            }
            return this;
        }
        /// <summary>
        /// Builds one new, independent entity per row through the DataRow constructor, so changing
        /// one list element never affects another or the receiver. The receiver's own properties
        /// are neither read nor modified. There is no null check here, so dataTable must be
        /// non-null, because reading Rows on a null reference throws NullReferenceException. An
        /// empty table yields an empty list.
        /// </summary>
        public List<tCardResCountEntity> GetList(DataTable dataTable) {
            List<tCardResCountEntity> entitys = new List<tCardResCountEntity>();
            // Rows are visited in the table's current order, so the list order matches the
            // DataTable order. Example: rows with Id 7, 3 and 9 give a list whose elements hold Id
            // 7, 3 and 9 in that sequence.
            foreach (DataRow dataRow in dataTable.Rows) {
                entitys.Add (new tCardResCountEntity (dataRow));
            }
            return entitys;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_Card_ResCount";
        /// <summary>
        /// 主键是否自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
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
        /// 门票票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 所属票类
        /// </summary>
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 预订单取票码
        /// </summary>
        [NonSerialized]
        public static string FieldVoucher = "Voucher";
        /// <summary>
        /// 证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        /// <summary>
        /// 有效时间起
        /// </summary>
        [NonSerialized]
        public static string FieldValidDateTimeBegin = "ValidDateTimeBegin";
        /// <summary>
        /// 有效时间止
        /// </summary>
        [NonSerialized]
        public static string FieldValidDateTimeEnd = "ValidDateTimeEnd";
        /// <summary>
        /// 赠送可检次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes1 = "AllowTimes1";
        /// <summary>
        /// 剩余可检次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes2 = "AllowTimes2";
        /// <summary>
        /// 当日消费次数
        /// </summary>
        [NonSerialized]
        public static string FieldDayConsumeTimes = "DayConsumeTimes";
        /// <summary>
        /// 赠送可用余额
        /// </summary>
        [NonSerialized]
        public static string FieldAllowMoney1 = "AllowMoney1";
        /// <summary>
        /// 剩余可用余额
        /// </summary>
        [NonSerialized]
        public static string FieldAllowMoney2 = "AllowMoney2";
        /// <summary>
        /// 可检次数对应项目
        /// </summary>
        [NonSerialized]
        public static string FieldCardPosItemID = "CardPosItemID";
        /// <summary>
        /// 可检次数共用标志
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimesNinOne = "AllowTimesNinOne";
        /// <summary>
        /// 剩余可用余额对应账户
        /// </summary>
        [NonSerialized]
        public static string FieldT_AccountID = "T_AccountID";
        /// <summary>
        /// 门票状态
        /// </summary>
        [NonSerialized]
        public static string FieldCardStatus = "CardStatus";
        /// <summary>
        /// 上次检票时间
        /// </summary>
        [NonSerialized]
        public static string FieldLastConsumeTime = "LastConsumeTime";
        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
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
        /// <summary>
        /// 购票姓名列表
        /// </summary>
        [NonSerialized]
        public static string FieldIdnamelist = "Idnamelist";
        /// <summary>
        /// 购票证件号列表
        /// </summary>
        [NonSerialized]
        public static string FieldIdnolist = "Idnolist";
        /// <summary>
        /// 时段场次id
        /// </summary>
        [NonSerialized]
        public static string FieldTActivitySessionId = "TActivitySessionId";
        /// <summary>
        /// 计时开始
        /// </summary>
        [NonSerialized]
        public static string FieldJsbdate = "Jsbdate";
        /// <summary>
        /// 计时结束
        /// </summary>
        [NonSerialized]
        public static string FieldJsedate = "Jsedate";
        /// <summary>
        /// 入口刷票累计数
        /// </summary>
        [NonSerialized]
        public static string FieldInNum = "InNum";
        /// <summary>
        /// 出口刷票累计数
        /// </summary>
        [NonSerialized]
        public static string FieldOutNum = "OutNum";
        /// <summary>
        /// 检票前置
        /// </summary>
        [NonSerialized]
        public static string FieldPreCondtion = "PreCondtion";
        /// <summary>
        /// 编码
        /// </summary>
        [NonSerialized]
        public static string FieldCcode = "Ccode";
        /// <summary>
        /// 身份证号
        /// </summary>
        [NonSerialized]
        public static string FieldIdcard = "Idcard";
        /// <summary>
        /// Each property below is backed by a private field initialised to null. Its
        /// ColumnAttribute repeats the column name held in the matching static Field constant.
        /// Adding a column therefore takes four coordinated edits: the constant, the backing field
        /// and property, and one assignment in each GetFrom overload.
        /// </summary>
        private Nullable<int> id = null;
        /// <summary>
        /// The first attribute argument must match FieldId exactly. The second argument is a
        /// caption that repeats the summary text of the constant. Id is nullable, so an entity
        /// built with the parameterless constructor carries no key until one is assigned.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public Nullable<int> Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }
        /// <summary>
        /// Stored as a plain string with no trimming or validation. Whatever ConvertToString
        /// returns for the Code column is kept as is.
        /// </summary>
        private string code = null;
        [ColumnAttribute("Code", "编号")]
        public string Code {
            get {
                return code;
            }
            set {
                code = value;
            }
        }
        private string name = null;
        [ColumnAttribute("Name", "名称")]
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
        /// <summary>
        /// The ticket number is kept as a string rather than an integer. Leading zeros or non-digit
        /// characters in the column survive the round trip unchanged.
        /// </summary>
        private string cardno = null;
        [ColumnAttribute("Cardno", "门票票号")]
        public string Cardno {
            get {
                return cardno;
            }
            set {
                cardno = value;
            }
        }
        /// <summary>
        /// The ticket kind is held as a nullable int and read with ConvertToInt, so the column's
        /// value must be something that helper can turn into an int.
        /// </summary>
        private Nullable<int> kindNo = null;
        [ColumnAttribute("KindNo", "所属票类")]
        public Nullable<int> KindNo {
            get {
                return kindNo;
            }
            set {
                kindNo = value;
            }
        }
        /// <summary>
        /// The sale order number is a nullable int here while Voucher is a string. The two
        /// identifiers go through different conversion helpers in GetFrom.
        /// </summary>
        private Nullable<int> orderno = null;
        [ColumnAttribute("Orderno", "售票单号")]
        public Nullable<int> Orderno {
            get {
                return orderno;
            }
            set {
                orderno = value;
            }
        }
        private string voucher = null;
        [ColumnAttribute("Voucher", "预订单取票码")]
        public string Voucher {
            get {
                return voucher;
            }
            set {
                voucher = value;
            }
        }
        private string iDNumber = null;
        [ColumnAttribute("IDNumber", "证件号码")]
        public string IDNumber {
            get {
                return iDNumber;
            }
            set {
                iDNumber = value;
            }
        }
        /// <summary>
        /// ValidDateTimeBegin and ValidDateTimeEnd are independent nullable DateTime values.
        /// Nothing in this class checks that the begin time precedes the end time, so any ordering
        /// rule must be enforced by the code that sets them.
        /// </summary>
        private Nullable<DateTime> validDateTimeBegin = null;
        [ColumnAttribute("ValidDateTimeBegin", "有效时间起")]
        public Nullable<DateTime> ValidDateTimeBegin {
            get {
                return validDateTimeBegin;
            }
            set {
                validDateTimeBegin = value;
            }
        }
        private Nullable<DateTime> validDateTimeEnd = null;
        [ColumnAttribute("ValidDateTimeEnd", "有效时间止")]
        public Nullable<DateTime> ValidDateTimeEnd {
            get {
                return validDateTimeEnd;
            }
            set {
                validDateTimeEnd = value;
            }
        }
        /// <summary>
        /// AllowTimes1 and AllowTimes2 are separate nullable counters read from separate columns.
        /// The entity does not keep any arithmetic relation between them, or between them and
        /// DayConsumeTimes.
        /// </summary>
        private Nullable<int> allowTimes1 = null;
        [ColumnAttribute("AllowTimes1", "赠送可检次数")]
        public Nullable<int> AllowTimes1 {
            get {
                return allowTimes1;
            }
            set {
                allowTimes1 = value;
            }
        }
        private Nullable<int> allowTimes2 = null;
        [ColumnAttribute("AllowTimes2", "剩余可检次数")]
        public Nullable<int> AllowTimes2 {
            get {
                return allowTimes2;
            }
            set {
                allowTimes2 = value;
            }
        }
        private Nullable<int> dayConsumeTimes = null;
        [ColumnAttribute("DayConsumeTimes", "当日消费次数")]
        public Nullable<int> DayConsumeTimes {
            get {
                return dayConsumeTimes;
            }
            set {
                dayConsumeTimes = value;
            }
        }
        /// <summary>
        /// The money amounts use decimal, read through ConvertToDecimal, so values keep exact
        /// decimal scale instead of binary floating-point rounding. AllowMoney1 and AllowMoney2 are
        /// held independently of each other.
        /// </summary>
        private Nullable<decimal> allowMoney1 = null;
        [ColumnAttribute("AllowMoney1", "赠送可用余额")]
        public Nullable<decimal> AllowMoney1 {
            get {
                return allowMoney1;
            }
            set {
                allowMoney1 = value;
            }
        }
        private Nullable<decimal> allowMoney2 = null;
        [ColumnAttribute("AllowMoney2", "剩余可用余额")]
        public Nullable<decimal> AllowMoney2 {
            get {
                return allowMoney2;
            }
            set {
                allowMoney2 = value;
            }
        }
        private Nullable<int> cardPosItemID = null;
        [ColumnAttribute("CardPosItemID", "可检次数对应项目")]
        public Nullable<int> CardPosItemID {
            get {
                return cardPosItemID;
            }
            set {
                cardPosItemID = value;
            }
        }
        /// <summary>
        /// This flag is stored as a nullable int, not a bool. The meaning of its individual values
        /// is not defined in this class, so any value the column holds is copied through unchanged.
        /// </summary>
        private Nullable<int> allowTimesNinOne = null;
        [ColumnAttribute("AllowTimesNinOne", "可检次数共用标志")]
        public Nullable<int> AllowTimesNinOne {
            get {
                return allowTimesNinOne;
            }
            set {
                allowTimesNinOne = value;
            }
        }
        private Nullable<int> t_AccountID = null;
        [ColumnAttribute("T_AccountID", "剩余可用余额对应账户")]
        public Nullable<int> T_AccountID {
            get {
                return t_AccountID;
            }
            set {
                t_AccountID = value;
            }
        }
        /// <summary>
        /// The card status is a raw nullable int with no enum or range check applied. Whatever
        /// integer the column holds is exposed as is.
        /// </summary>
        private Nullable<int> cardStatus = null;
        [ColumnAttribute("CardStatus", "门票状态")]
        public Nullable<int> CardStatus {
            get {
                return cardStatus;
            }
            set {
                cardStatus = value;
            }
        }
        private Nullable<DateTime> lastConsumeTime = null;
        [ColumnAttribute("LastConsumeTime", "上次检票时间")]
        public Nullable<DateTime> LastConsumeTime {
            get {
                return lastConsumeTime;
            }
            set {
                lastConsumeTime = value;
            }
        }
        private Nullable<int> sortCode = null;
        [ColumnAttribute("SortCode", "顺序码")]
        public Nullable<int> SortCode {
            get {
                return sortCode;
            }
            set {
                sortCode = value;
            }
        }
        /// <summary>
        /// DeletionStateCode and Enabled are nullable ints rather than bools. Code that filters on
        /// them must compare integer values and also decide how to treat null.
        /// </summary>
        private Nullable<int> deletionStateCode = null;
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode {
            get {
                return deletionStateCode;
            }
            set {
                deletionStateCode = value;
            }
        }
        private Nullable<int> enabled = null;
        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled {
            get {
                return enabled;
            }
            set {
                enabled = value;
            }
        }
        private string description = null;
        [ColumnAttribute("Description", "备注")]
        public string Description {
            get {
                return description;
            }
            set {
                description = value;
            }
        }
        /// <summary>
        /// CreateOn and ModifiedOn are nullable DateTime values that are simply copied from their
        /// columns. This class never stamps them itself when an entity is created or changed.
        /// </summary>
        private Nullable<DateTime> createOn = null;
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn {
            get {
                return createOn;
            }
            set {
                createOn = value;
            }
        }
        /// <summary>
        /// The user key columns are held as strings, unlike the int Id of this entity, so they are
        /// read with ConvertToString rather than ConvertToInt.
        /// </summary>
        private string createUserId = null;
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId {
            get {
                return createUserId;
            }
            set {
                createUserId = value;
            }
        }
        private string createBy = null;
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy {
            get {
                return createBy;
            }
            set {
                createBy = value;
            }
        }
        private Nullable<DateTime> modifiedOn = null;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<DateTime> ModifiedOn {
            get {
                return modifiedOn;
            }
            set {
                modifiedOn = value;
            }
        }
        private string modifiedUserId = null;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId {
            get {
                return modifiedUserId;
            }
            set {
                modifiedUserId = value;
            }
        }
        private string modifiedBy = null;
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy {
            get {
                return modifiedBy;
            }
            set {
                modifiedBy = value;
            }
        }
        /// <summary>
        /// The name list and the ID-number list are each held as one string. No splitting or
        /// pairing of their entries happens in this class.
        /// </summary>
        private string idnamelist = null;
        [ColumnAttribute("Idnamelist", "购票姓名列表")]
        public string Idnamelist {
            get {
                return idnamelist;
            }
            set {
                idnamelist = value;
            }
        }
        private string idnolist = null;
        [ColumnAttribute("Idnolist", "购票证件号列表")]
        public string Idnolist {
            get {
                return idnolist;
            }
            set {
                idnolist = value;
            }
        }
        /// <summary>
        /// This session identifier is a string, while the other foreign-key-like properties such as
        /// CardPosItemID and T_AccountID are nullable ints.
        /// </summary>
        private string tActivitySessionId = null;
        [ColumnAttribute("TActivitySessionId", "时段场次id")]
        public string TActivitySessionId {
            get {
                return tActivitySessionId;
            }
            set {
                tActivitySessionId = value;
            }
        }
        /// <summary>
        /// Jsbdate and Jsedate are independent nullable DateTime values. No duration is derived
        /// from them here, and they are not compared with each other.
        /// </summary>
        private Nullable<DateTime> jsbdate = null;
        [ColumnAttribute("Jsbdate", "计时开始")]
        public Nullable<DateTime> Jsbdate {
            get {
                return jsbdate;
            }
            set {
                jsbdate = value;
            }
        }
        private Nullable<DateTime> jsedate = null;
        [ColumnAttribute("Jsedate", "计时结束")]
        public Nullable<DateTime> Jsedate {
            get {
                return jsedate;
            }
            set {
                jsedate = value;
            }
        }
        /// <summary>
        /// InNum and OutNum are separate nullable counters read as is. The entity does not
        /// increment them or relate one to the other.
        /// </summary>
        private Nullable<int> inNum = null;
        [ColumnAttribute("InNum", "入口刷票累计数")]
        public Nullable<int> InNum {
            get {
                return inNum;
            }
            set {
                inNum = value;
            }
        }
        private Nullable<int> outNum = null;
        [ColumnAttribute("OutNum", "出口刷票累计数")]
        public Nullable<int> OutNum {
            get {
                return outNum;
            }
            set {
                outNum = value;
            }
        }
        /// <summary>
        /// The property name, the FieldPreCondtion constant and the attribute all share the
        /// spelling PreCondtion. Renaming any one of them without the others would make the indexer
        /// lookup in GetFrom miss the column.
        /// </summary>
        private Nullable<int> preCondtion = null;
        [ColumnAttribute("PreCondtion", "检票前置")]
        public Nullable<int> PreCondtion {
            get {
                return preCondtion;
            }
            set {
                preCondtion = value;
            }
        }
        private string ccode = null;
        [ColumnAttribute("Ccode", "编码")]
        public string Ccode {
            get {
                return ccode;
            }
            set {
                ccode = value;
            }
        }
        /// <summary>
        /// Idcard and IDNumber are two distinct columns and properties. Each GetFrom overload fills
        /// them separately, and neither is derived from the other.
        /// </summary>
        private string idcard = null;
        [ColumnAttribute("Idcard", "身份证号")]
        public string Idcard {
            get {
                return idcard;
            }
            set {
                idcard = value;
            }
        }

        #endregion

        #region GetFrom
        /// <summary>
        /// Overwrites every property from the named columns of the row, including values already
        /// set, and then returns this so that calls can be chained. The assignments do not depend
        /// on each other, so their order carries no meaning. The row must expose every column named
        /// by a Field constant, because the DataRow string indexer throws ArgumentException for an
        /// unknown column name.
        /// </summary>
        public tCardResCountEntity GetFrom(DataRow dataRow) {
            // Columns are looked up by the current value of each static Field string. Because
            // those statics are public and assignable, any change to one alters the column read by
            // every instance from then on.
            this.Id = BaseBusinessLogic.ConvertToInt (dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString (dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString (dataRow[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString (dataRow[FieldCardno]);
            this.KindNo = BaseBusinessLogic.ConvertToInt (dataRow[FieldKindNo]);
            this.Orderno = BaseBusinessLogic.ConvertToInt (dataRow[FieldOrderno]);
            this.Voucher = BaseBusinessLogic.ConvertToString (dataRow[FieldVoucher]);
            this.IDNumber = BaseBusinessLogic.ConvertToString (dataRow[FieldIDNumber]);
            // Date columns go through ConvertToDateTime, matching the Nullable<DateTime> type of
            // the target property. Changing a property's type requires switching the helper used
            // on its line in both overloads.
            this.ValidDateTimeBegin = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldValidDateTimeBegin]);
            this.ValidDateTimeEnd = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldValidDateTimeEnd]);
            this.AllowTimes1 = BaseBusinessLogic.ConvertToInt (dataRow[FieldAllowTimes1]);
            this.AllowTimes2 = BaseBusinessLogic.ConvertToInt (dataRow[FieldAllowTimes2]);
            this.DayConsumeTimes = BaseBusinessLogic.ConvertToInt (dataRow[FieldDayConsumeTimes]);
            // ConvertToDecimal is used only for the two money columns. Every other numeric column
            // here goes through ConvertToInt.
            this.AllowMoney1 = BaseBusinessLogic.ConvertToDecimal (dataRow[FieldAllowMoney1]);
            this.AllowMoney2 = BaseBusinessLogic.ConvertToDecimal (dataRow[FieldAllowMoney2]);
            this.CardPosItemID = BaseBusinessLogic.ConvertToInt (dataRow[FieldCardPosItemID]);
            this.AllowTimesNinOne = BaseBusinessLogic.ConvertToInt (dataRow[FieldAllowTimesNinOne]);
            this.T_AccountID = BaseBusinessLogic.ConvertToInt (dataRow[FieldT_AccountID]);
            this.CardStatus = BaseBusinessLogic.ConvertToInt (dataRow[FieldCardStatus]);
            this.LastConsumeTime = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldLastConsumeTime]);
            this.SortCode = BaseBusinessLogic.ConvertToInt (dataRow[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt (dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt (dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString (dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString (dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString (dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString (dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString (dataRow[FieldModifiedBy]);
            this.Idnamelist = BaseBusinessLogic.ConvertToString (dataRow[FieldIdnamelist]);
            this.Idnolist = BaseBusinessLogic.ConvertToString (dataRow[FieldIdnolist]);
            this.TActivitySessionId = BaseBusinessLogic.ConvertToString (dataRow[FieldTActivitySessionId]);
            this.Jsbdate = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldJsbdate]);
            this.Jsedate = BaseBusinessLogic.ConvertToDateTime (dataRow[FieldJsedate]);
            this.InNum = BaseBusinessLogic.ConvertToInt (dataRow[FieldInNum]);
            this.OutNum = BaseBusinessLogic.ConvertToInt (dataRow[FieldOutNum]);
            this.PreCondtion = BaseBusinessLogic.ConvertToInt (dataRow[FieldPreCondtion]);
            this.Ccode = BaseBusinessLogic.ConvertToString (dataRow[FieldCcode]);
            this.Idcard = BaseBusinessLogic.ConvertToString (dataRow[FieldIdcard]);
            // Returning the receiver lets GetSingle and other callers use the filled instance
            // directly in an expression.
            return this;
        }
        /// <summary>
        /// Performs the same column-to-property mapping as the DataRow overload and must be kept in
        /// step with it line by line. It reads only the record the reader currently points at, and
        /// that record must contain every column named by a Field constant.
        /// </summary>
        public tCardResCountEntity GetFrom(IDataReader dataReader) {
            // The IDataReader string indexer resolves the name against the current result set. A
            // column missing from the query's select list fails here rather than producing a null
            // property.
            this.Id = BaseBusinessLogic.ConvertToInt (dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString (dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString (dataReader[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString (dataReader[FieldCardno]);
            this.KindNo = BaseBusinessLogic.ConvertToInt (dataReader[FieldKindNo]);
            this.Orderno = BaseBusinessLogic.ConvertToInt (dataReader[FieldOrderno]);
            this.Voucher = BaseBusinessLogic.ConvertToString (dataReader[FieldVoucher]);
            this.IDNumber = BaseBusinessLogic.ConvertToString (dataReader[FieldIDNumber]);
            this.ValidDateTimeBegin = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldValidDateTimeBegin]);
            this.ValidDateTimeEnd = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldValidDateTimeEnd]);
            this.AllowTimes1 = BaseBusinessLogic.ConvertToInt (dataReader[FieldAllowTimes1]);
            this.AllowTimes2 = BaseBusinessLogic.ConvertToInt (dataReader[FieldAllowTimes2]);
            this.DayConsumeTimes = BaseBusinessLogic.ConvertToInt (dataReader[FieldDayConsumeTimes]);
            this.AllowMoney1 = BaseBusinessLogic.ConvertToDecimal (dataReader[FieldAllowMoney1]);
            this.AllowMoney2 = BaseBusinessLogic.ConvertToDecimal (dataReader[FieldAllowMoney2]);
            this.CardPosItemID = BaseBusinessLogic.ConvertToInt (dataReader[FieldCardPosItemID]);
            this.AllowTimesNinOne = BaseBusinessLogic.ConvertToInt (dataReader[FieldAllowTimesNinOne]);
            this.T_AccountID = BaseBusinessLogic.ConvertToInt (dataReader[FieldT_AccountID]);
            this.CardStatus = BaseBusinessLogic.ConvertToInt (dataReader[FieldCardStatus]);
            this.LastConsumeTime = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldLastConsumeTime]);
            this.SortCode = BaseBusinessLogic.ConvertToInt (dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt (dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt (dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString (dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString (dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString (dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString (dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString (dataReader[FieldModifiedBy]);
            this.Idnamelist = BaseBusinessLogic.ConvertToString (dataReader[FieldIdnamelist]);
            this.Idnolist = BaseBusinessLogic.ConvertToString (dataReader[FieldIdnolist]);
            this.TActivitySessionId = BaseBusinessLogic.ConvertToString (dataReader[FieldTActivitySessionId]);
            this.Jsbdate = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldJsbdate]);
            this.Jsedate = BaseBusinessLogic.ConvertToDateTime (dataReader[FieldJsedate]);
            this.InNum = BaseBusinessLogic.ConvertToInt (dataReader[FieldInNum]);
            this.OutNum = BaseBusinessLogic.ConvertToInt (dataReader[FieldOutNum]);
            this.PreCondtion = BaseBusinessLogic.ConvertToInt (dataReader[FieldPreCondtion]);
            this.Ccode = BaseBusinessLogic.ConvertToString (dataReader[FieldCcode]);
            this.Idcard = BaseBusinessLogic.ConvertToString (dataReader[FieldIdcard]);
            // The reader is left at the same position and stays open. Advancing or closing it
            // remains the caller's job.
            return this;
        }
        #endregion
    }
}
