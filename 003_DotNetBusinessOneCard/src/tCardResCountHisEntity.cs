/*
 * Maps one record of the t_Card_ResCount_His table onto a serializable entity made of nullable
 * backing fields and plain pass-through properties. The column names come from the public static
 * Field strings declared after the constructors. Both GetFrom overloads read these strings at call
 * time, index a DataRow or the reader's current record with them, and pass each value through a
 * BaseBusinessLogic conversion helper that matches the property type. The row, reader and table
 * constructors hand off to GetFrom or GetSingle, while GetList builds one fresh entity per table
 * row. Every GetFrom call overwrites all properties and returns the same instance, so an entity
 * can be refilled in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// t_Card_ResCount_His
    /// </summary>
    [Serializable]
    public class tCardResCountHisEntity : BaseEntity
    {
        #region  Model

        /// <summary>
        /// Every backing field is nullable. An entity built with the parameterless constructor
        /// therefore holds null in each one, which stays distinguishable from a stored zero or
        /// empty string until a setter or GetFrom assigns a value.
        /// </summary>
        private int? _id;
        private string _code;
        private string _name;
        private string _cardno;
        private int? _kindno;
        private int? _orderno;
        private string _voucher;
        private string _idnumber;
        /// <summary>
        /// The begin and end bounds are stored independently, and no code in this class requires
        /// begin to be earlier than end.
        /// </summary>
        private DateTime? _validdatetimebegin;
        private DateTime? _validdatetimeend;
        /// <summary>
        /// _allowtimes1 and _allowtimes2 are separate counters filled from separate columns.
        /// Nothing in this class adds, compares or transfers between them.
        /// </summary>
        private int? _allowtimes1;
        private int? _allowtimes2;
        private int? _dayconsumetimes;
        /// <summary>
        /// decimal? holds base-10 amounts such as 0.10 exactly, which double would not. These two
        /// fields are filled through ConvertToDecimal to match.
        /// </summary>
        private decimal? _allowmoney1;
        private decimal? _allowmoney2;
        private int? _cardpositemid;
        private int? _allowtimesninone;
        private int? _t_accountid;
        private int? _cardstatus;
        private DateTime? _lastconsumetime;
        private int? _sortcode;
        private int? _deletionstatecode;
        private int? _enabled;
        private string _description;
        private DateTime? _createon;
        private string _createuserid;
        private string _createby;
        private DateTime? _modifiedon;
        private string _modifieduserid;
        private string _modifiedby;
        /// <summary>
        /// _idnamelist and _idnolist are single strings, not collections. This class never splits,
        /// parses or counts what they contain.
        /// </summary>
        private string _idnamelist;
        private string _idnolist;
        private string _tactivitysessionid;
        private DateTime? _jsbdate;
        private DateTime? _jsedate;
        /// <summary>
        /// _innum and _outnum are only copied from a record. No code here increments them or checks
        /// one against the other.
        /// </summary>
        private int? _innum;
        private int? _outnum;
        private int? _precondtion;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // Each property passes straight through to its backing field with no validation, so
            // any value, including null, is accepted. The first Column argument matches the static
            // Field string that GetFrom uses, here "Id" in both places.
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 门票票号
        /// </summary>
        [Column("Cardno", "门票票号")]
        public string Cardno
        {
            // Cardno is read with ConvertToString into a string property, unlike Orderno, which
            // goes through ConvertToInt into int?.
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// 所属票类
        /// </summary>
        [Column("KindNo", "所属票类")]
        public int? KindNo
        {
            set { _kindno = value; }
            get { return _kindno; }
        }
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
            set { _orderno = value; }
            get { return _orderno; }
        }
        /// <summary>
        /// 预订单取票码
        /// </summary>
        [Column("Voucher", "预订单取票码")]
        public string Voucher
        {
            set { _voucher = value; }
            get { return _voucher; }
        }
        /// <summary>
        /// 证件号码
        /// </summary>
        [Column("IDNumber", "证件号码")]
        public string IDNumber
        {
            set { _idnumber = value; }
            get { return _idnumber; }
        }
        /// <summary>
        /// 有效时间起
        /// </summary>
        [Column("ValidDateTimeBegin", "有效时间起")]
        public DateTime? ValidDateTimeBegin
        {
            // A ValidDateTimeBegin later than ValidDateTimeEnd is accepted, because neither setter
            // looks at the other property.
            set { _validdatetimebegin = value; }
            get { return _validdatetimebegin; }
        }
        /// <summary>
        /// 有效时间止
        /// </summary>
        [Column("ValidDateTimeEnd", "有效时间止")]
        public DateTime? ValidDateTimeEnd
        {
            set { _validdatetimeend = value; }
            get { return _validdatetimeend; }
        }
        /// <summary>
        /// 剩余赠送可检次数
        /// </summary>
        [Column("AllowTimes1", "剩余赠送可检次数")]
        public int? AllowTimes1
        {
            // Setting AllowTimes1 never changes AllowTimes2 or the reverse, so a caller adjusting
            // both counters must assign each one.
            set { _allowtimes1 = value; }
            get { return _allowtimes1; }
        }
        /// <summary>
        /// 剩余充值可检次数
        /// </summary>
        [Column("AllowTimes2", "剩余充值可检次数")]
        public int? AllowTimes2
        {
            set { _allowtimes2 = value; }
            get { return _allowtimes2; }
        }
        /// <summary>
        /// 当日消费次数
        /// </summary>
        [Column("DayConsumeTimes", "当日消费次数")]
        public int? DayConsumeTimes
        {
            set { _dayconsumetimes = value; }
            get { return _dayconsumetimes; }
        }
        /// <summary>
        /// 剩余赠送可用余额
        /// </summary>
        [Column("AllowMoney1", "剩余赠送可用余额")]
        public decimal? AllowMoney1
        {
            set { _allowmoney1 = value; }
            get { return _allowmoney1; }
        }
        /// <summary>
        /// 剩余充值可用余额
        /// </summary>
        [Column("AllowMoney2", "剩余充值可用余额")]
        public decimal? AllowMoney2
        {
            set { _allowmoney2 = value; }
            get { return _allowmoney2; }
        }
        /// <summary>
        /// 可检次数对应项目
        /// </summary>
        [Column("CardPosItemID", "可检次数对应项目")]
        public int? CardPosItemID
        {
            set { _cardpositemid = value; }
            get { return _cardpositemid; }
        }
        /// <summary>
        /// 可检次数共用标志
        /// </summary>
        [Column("AllowTimesNinOne", "可检次数共用标志")]
        public int? AllowTimesNinOne
        {
            // AllowTimesNinOne is int? rather than bool, so any integer can be stored, not just 0
            // or 1.
            set { _allowtimesninone = value; }
            get { return _allowtimesninone; }
        }
        /// <summary>
        /// 剩余可用余额对应账户
        /// </summary>
        [Column("T_AccountID", "剩余可用余额对应账户")]
        public int? T_AccountID
        {
            set { _t_accountid = value; }
            get { return _t_accountid; }
        }
        /// <summary>
        /// 门票状态
        /// </summary>
        [Column("CardStatus", "门票状态")]
        public int? CardStatus
        {
            // CardStatus accepts any int or null. No enum or range check constrains it in this
            // class.
            set { _cardstatus = value; }
            get { return _cardstatus; }
        }
        /// <summary>
        /// 上次检票时间
        /// </summary>
        [Column("LastConsumeTime", "上次检票时间")]
        public DateTime? LastConsumeTime
        {
            set { _lastconsumetime = value; }
            get { return _lastconsumetime; }
        }
        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            set { _sortcode = value; }
            get { return _sortcode; }
        }
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            // DeletionStateCode is copied exactly as stored. This class never filters out or skips
            // records because of its value.
            set { _deletionstatecode = value; }
            get { return _deletionstatecode; }
        }
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled is an int? like DeletionStateCode, not a bool, so values other than 0 and 1
            // pass through unchanged.
            set { _enabled = value; }
            get { return _enabled; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            set { _createon = value; }
            get { return _createon; }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            // CreateUserId and ModifiedUserId are strings even though Id is int?. GetFrom reads
            // them with ConvertToString.
            set { _createuserid = value; }
            get { return _createuserid; }
        }
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            set { _createby = value; }
            get { return _createby; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            set { _modifiedon = value; }
            get { return _modifiedon; }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            set { _modifieduserid = value; }
            get { return _modifieduserid; }
        }
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            set { _modifiedby = value; }
            get { return _modifiedby; }
        }
        /// <summary>
        /// 购票姓名列表
        /// </summary>
        [Column("Idnamelist", "购票姓名列表")]
        public string Idnamelist
        {
            set { _idnamelist = value; }
            get { return _idnamelist; }
        }
        /// <summary>
        /// 购票证件号列表
        /// </summary>
        [Column("Idnolist", "购票证件号列表")]
        public string Idnolist
        {
            set { _idnolist = value; }
            get { return _idnolist; }
        }
        /// <summary>
        /// 时段场次id
        /// </summary>
        [Column("TActivitySessionId", "时段场次id")]
        public string TActivitySessionId
        {
            // TActivitySessionId is read with ConvertToString into a string, although its column
            // name ends in Id like the int? key columns.
            set { _tactivitysessionid = value; }
            get { return _tactivitysessionid; }
        }
        /// <summary>
        /// 计时开始
        /// </summary>
        [Column("Jsbdate", "计时开始")]
        public DateTime? Jsbdate
        {
            // Jsbdate and Jsedate are independent nullable timestamps. No code here compares them
            // or derives a span between them.
            set { _jsbdate = value; }
            get { return _jsbdate; }
        }
        /// <summary>
        /// 计时结束
        /// </summary>
        [Column("Jsedate", "计时结束")]
        public DateTime? Jsedate
        {
            set { _jsedate = value; }
            get { return _jsedate; }
        }
        /// <summary>
        /// 入口刷票累计数
        /// </summary>
        [Column("InNum", "入口刷票累计数")]
        public int? InNum
        {
            // InNum and OutNum are plain settable counters, so any caller can overwrite the stored
            // tallies with arbitrary values, including negatives.
            set { _innum = value; }
            get { return _innum; }
        }
        /// <summary>
        /// 出口刷票累计数
        /// </summary>
        [Column("OutNum", "出口刷票累计数")]
        public int? OutNum
        {
            set { _outnum = value; }
            get { return _outnum; }
        }
        /// <summary>
        /// 检票前置
        /// </summary>
        [Column("PreCondtion", "检票前置")]
        public int? PreCondtion
        {
            // FieldPreCondtion holds the same spelling, "PreCondtion", and both GetFrom overloads
            // look the column up by that string. The source column name must match it exactly.
            set { _precondtion = value; }
            get { return _precondtion; }
        }
        #endregion Model

        #region 构造函数
        /// <summary>
        /// Leaves all properties null. The caller fills the entity through the setters or a later
        /// GetFrom call.
        /// </summary>
        public tCardResCountHisEntity()
        {
            // 无动作
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public tCardResCountHisEntity(DataRow dataRow)
        {
            // Copies the row at once. The DataRow string indexer throws ArgumentException for an
            // unknown column, so the row must carry all 38 columns named by the static Field
            // strings.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        public tCardResCountHisEntity(IDataReader dataReader)
        {
            // Reads whichever record the reader is positioned on and never calls Read itself. The
            // caller must already have advanced the reader to a valid record.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public tCardResCountHisEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here. For a null or empty table the new
            // entity is therefore not null, but keeps every property null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 根据DataTable数据表获取单个实体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public tCardResCountHisEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first and the || short-circuits, so a null table never reaches
            // .Rows and returns null instead of throwing.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Returning null leaves this instance untouched. Any values it held before the
                // call remain.
                return null;
            }

            // The loop serves only to reach the first row. With a three-row table it fills this
            // instance from row 0 and breaks, so rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Without this break each row would be applied in turn, and the instance would end
                // up holding the last row rather than the first.
                break;
            }
            // Returns this rather than a new entity, so the caller's instance and the returned
            // reference are the same object.
            return this;
        }

        /// <summary>
        /// 根据DataTable数据表获取对象集合
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体对象列表</returns>
        public List<tCardResCountHisEntity> GetList(DataTable dataTable)
        {
            // Builds new entities only. The instance GetList is called on is neither read nor
            // modified.
            var entityList = new List<tCardResCountHisEntity>();
            // dataTable is not checked for null here, so a null table throws
            // NullReferenceException at .Rows. An empty table yields an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A fresh entity per row keeps the list items independent. Filling one shared
                // instance would leave every entry showing the last row's values.
                var entity = new tCardResCountHisEntity(dataRow);
                entityList.Add(entity);
            }
            // List order follows dataTable.Rows order, so rows A then B give entity A then entity
            // B.
            return entityList;
        }

        /// <summary>
        /// 从数据行读取实体
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public tCardResCountHisEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by the current value of its static Field string, converted
            // by the helper for the property type, and assigned through the setter. All 38
            // properties are overwritten, so nothing from an earlier fill survives. Because the
            // Field strings are static and not readonly, reassigning one changes the lookup for
            // every instance.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNo]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            Voucher = BaseBusinessLogic.ConvertToString(dataRow[FieldVoucher]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            // Date columns go through ConvertToDateTime and land in DateTime? properties. The
            // begin and end values are assigned separately, with no ordering check.
            ValidDateTimeBegin = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidDateTimeBegin]);
            ValidDateTimeEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidDateTimeEnd]);
            AllowTimes1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimes1]);
            AllowTimes2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimes2]);
            DayConsumeTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldDayConsumeTimes]);
            // Both balance columns use ConvertToDecimal to match their decimal? properties.
            AllowMoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllowMoney1]);
            AllowMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllowMoney2]);
            CardPosItemID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardPosItemID]);
            AllowTimesNinOne = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimesNinOne]);
            T_AccountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldT_AccountID]);
            CardStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardStatus]);
            LastConsumeTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLastConsumeTime]);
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
            Idnamelist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnamelist]);
            Idnolist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnolist]);
            // This uses ConvertToString, matching the string type of TActivitySessionId rather
            // than the int? of the other key-like columns.
            TActivitySessionId = BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionId]);
            Jsbdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldJsbdate]);
            Jsedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldJsedate]);
            InNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldInNum]);
            OutNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldOutNum]);
            PreCondtion = BaseBusinessLogic.ConvertToInt(dataRow[FieldPreCondtion]);
            // Returning this allows chained use such as new tCardResCountHisEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从数据读取器读取实体
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        public tCardResCountHisEntity GetFrom(IDataReader dataReader)
        {
            // Makes the same 38 assignments, in the same order and with the same converters, as
            // the DataRow overload. A column added to the class must go into both overloads so the
            // two sources produce identical entities.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNo]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Voucher = BaseBusinessLogic.ConvertToString(dataReader[FieldVoucher]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            ValidDateTimeBegin = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidDateTimeBegin]);
            ValidDateTimeEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidDateTimeEnd]);
            AllowTimes1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimes1]);
            AllowTimes2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimes2]);
            DayConsumeTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldDayConsumeTimes]);
            // The money columns use ConvertToDecimal here too, keeping reader results in step with
            // DataRow results.
            AllowMoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllowMoney1]);
            AllowMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllowMoney2]);
            CardPosItemID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardPosItemID]);
            AllowTimesNinOne = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimesNinOne]);
            T_AccountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldT_AccountID]);
            CardStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardStatus]);
            LastConsumeTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLastConsumeTime]);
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
            Idnamelist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnamelist]);
            Idnolist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnolist]);
            TActivitySessionId = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionId]);
            Jsbdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldJsbdate]);
            Jsedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldJsedate]);
            InNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldInNum]);
            OutNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldOutNum]);
            PreCondtion = BaseBusinessLogic.ConvertToInt(dataReader[FieldPreCondtion]);
            // Returns the same instance. A loop that calls Read and then GetFrom on one entity
            // keeps overwriting it, so each record needs its own entity if all of them are to be
            // kept.
            return this;
        }
        #endregion

        #region 框架自动生成
        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_Card_ResCount_His";

        /// <summary>
        /// 主键是否自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 字段_主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 字段_编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 字段_名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 字段_门票票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 字段_所属票类
        /// </summary>
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        /// <summary>
        /// 字段_售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 字段_预订单取票码
        /// </summary>
        [NonSerialized]
        public static string FieldVoucher = "Voucher";
        /// <summary>
        /// 字段_证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        /// <summary>
        /// 字段_有效时间起
        /// </summary>
        [NonSerialized]
        public static string FieldValidDateTimeBegin = "ValidDateTimeBegin";
        /// <summary>
        /// 字段_有效时间止
        /// </summary>
        [NonSerialized]
        public static string FieldValidDateTimeEnd = "ValidDateTimeEnd";
        /// <summary>
        /// 字段_剩余赠送可检次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes1 = "AllowTimes1";
        /// <summary>
        /// 字段_剩余充值可检次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes2 = "AllowTimes2";
        /// <summary>
        /// 字段_当日消费次数
        /// </summary>
        [NonSerialized]
        public static string FieldDayConsumeTimes = "DayConsumeTimes";
        /// <summary>
        /// 字段_剩余赠送可用余额
        /// </summary>
        [NonSerialized]
        public static string FieldAllowMoney1 = "AllowMoney1";
        /// <summary>
        /// 字段_剩余充值可用余额
        /// </summary>
        [NonSerialized]
        public static string FieldAllowMoney2 = "AllowMoney2";
        /// <summary>
        /// 字段_可检次数对应项目
        /// </summary>
        [NonSerialized]
        public static string FieldCardPosItemID = "CardPosItemID";
        /// <summary>
        /// 字段_可检次数共用标志
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimesNinOne = "AllowTimesNinOne";
        /// <summary>
        /// 字段_剩余可用余额对应账户
        /// </summary>
        [NonSerialized]
        public static string FieldT_AccountID = "T_AccountID";
        /// <summary>
        /// 字段_门票状态
        /// </summary>
        [NonSerialized]
        public static string FieldCardStatus = "CardStatus";
        /// <summary>
        /// 字段_上次检票时间
        /// </summary>
        [NonSerialized]
        public static string FieldLastConsumeTime = "LastConsumeTime";
        /// <summary>
        /// 字段_顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 字段_删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 字段_有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 字段_备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 字段_创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 字段_创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 字段_创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 字段_修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 字段_修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 字段_修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 字段_购票姓名列表
        /// </summary>
        [NonSerialized]
        public static string FieldIdnamelist = "Idnamelist";
        /// <summary>
        /// 字段_购票证件号列表
        /// </summary>
        [NonSerialized]
        public static string FieldIdnolist = "Idnolist";
        /// <summary>
        /// 字段_时段场次id
        /// </summary>
        [NonSerialized]
        public static string FieldTActivitySessionId = "TActivitySessionId";
        /// <summary>
        /// 字段_计时开始
        /// </summary>
        [NonSerialized]
        public static string FieldJsbdate = "Jsbdate";
        /// <summary>
        /// 字段_计时结束
        /// </summary>
        [NonSerialized]
        public static string FieldJsedate = "Jsedate";
        /// <summary>
        /// 字段_入口刷票累计数
        /// </summary>
        [NonSerialized]
        public static string FieldInNum = "InNum";
        /// <summary>
        /// 字段_出口刷票累计数
        /// </summary>
        [NonSerialized]
        public static string FieldOutNum = "OutNum";
        /// <summary>
        /// 字段_检票前置
        /// </summary>
        [NonSerialized]
        public static string FieldPreCondtion = "PreCondtion";
        #endregion
    }
}
