/*
 * Maps one row of the ticketmoneyList table into a serializable object with a nullable property
 * for each column, and maps tables back into these objects. Public static strings hold the column
 * names. The two GetFrom overloads use them to read a DataRow or an IDataReader record, converting
 * each value with the BaseBusinessLogic helper that matches the property type. The constructors
 * that take a row, a reader or a table hand off to those overloads. GetSingle fills the current
 * instance from the first row of a table, and GetList builds a new instance for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One instance carries one record. It only holds values and copies them in from ADO.NET
    /// sources: nothing here writes back to the database or checks whether values are consistent
    /// with each other.
    /// </summary>
    [Serializable]
    public class ticketmoneyListEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every backing field at null, because none of them has an initializer. An entity
        /// built this way reports null for every property until a caller sets values or calls
        /// GetFrom.
        /// </summary>
        public ticketmoneyListEntity()
        {
        }
        /// <summary>
        /// Table name for this entity, kept next to the column-name constants below. It is public
        /// and static but not readonly, so any assignment to it changes the value for all code that
        /// reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "ticketmoneyList";
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// Each Field constant below is the column key that both GetFrom overloads pass to the row
        /// or reader indexer. Changing a value here changes which column every mapping reads, for
        /// all instances at once.
        /// </summary>
        [NonSerialized]
        public static string FieldId="Id";
        [NonSerialized]
        public static string FieldCode="Code";
        [NonSerialized]
        public static string FieldName="Name";
        [NonSerialized]
        public static string FieldParentId="ParentId";
        /// <summary>
        /// Column key for Cardno. The constant and the property use the same casing.
        /// </summary>
        [NonSerialized]
        public static string FieldCardno="Cardno";
        [NonSerialized]
        public static string FieldLogiccardno="Logiccardno";
        [NonSerialized]
        public static string FieldPeople_id="People_id";
        /// <summary>
        /// Column key for Orderno. GetFrom reads it with ConvertToInt, so the column has to hold
        /// something that helper can turn into an integer.
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno="Orderno";
        [NonSerialized]
        public static string FieldEcuno="Ecuno";
        [NonSerialized]
        public static string FieldTerminalNum="TerminalNum";
        [NonSerialized]
        public static string FieldMcno="Mcno";
        [NonSerialized]
        public static string FieldPassdt="Passdt";
        [NonSerialized]
        public static string FieldTerminalSerialno="TerminalSerialno";
        [NonSerialized]
        public static string FieldCardSerialno="CardSerialno";
        /// <summary>
        /// Column key for Rectype. The values this column takes and what each means are not defined
        /// in this class.
        /// </summary>
        [NonSerialized]
        public static string FieldRectype="Rectype";
        [NonSerialized]
        public static string FieldAllowtimes="Allowtimes";
        [NonSerialized]
        public static string FieldStatus="Status";
        [NonSerialized]
        public static string FieldBackMoney="BackMoney";
        [NonSerialized]
        public static string FieldKind_no="Kind_no";
        [NonSerialized]
        public static string FieldPosItem="PosItem";
        [NonSerialized]
        public static string FieldPosItemType="PosItemType";
        [NonSerialized]
        public static string FieldBeforeMoney="BeforeMoney";
        [NonSerialized]
        public static string FieldRec_money="Rec_money";
        [NonSerialized]
        public static string FieldLastMoney="LastMoney";
        [NonSerialized]
        public static string FieldPosttimes="Posttimes";
        [NonSerialized]
        public static string FieldBackTimes="BackTimes";
        [NonSerialized]
        public static string FieldCheckIP="CheckIP";
        [NonSerialized]
        public static string FieldIsWrite="IsWrite";
        [NonSerialized]
        public static string FieldSortCode="SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode="DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled="Enabled";
        [NonSerialized]
        public static string FieldDescription="Description";
        [NonSerialized]
        public static string FieldCreateOn="CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId="CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy="CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn="ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId="ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy="ModifiedBy";
        [NonSerialized]
        public static string FieldOperateOrder="OperateOrder";
        [NonSerialized]
        public static string FieldWillmoney="Willmoney";
        [NonSerialized]
        public static string FieldRebate="Rebate";
        [NonSerialized]
        public static string FieldOperateID="OperateID";
        [NonSerialized]
        public static string FieldUpLoaded="UpLoaded";
        /// <summary>
        /// Column key for MerchantInfoID. GetFrom reads it as an integer id.
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantInfoID="MerchantInfoID";
        [NonSerialized]
        public static string FieldIdnamelist="Idnamelist";
        [NonSerialized]
        public static string FieldIdnolist="Idnolist";
        [NonSerialized]
        public static string FieldInOut="InOut";
        [NonSerialized]
        public static string FieldISend="ISend";
        [NonSerialized]
        public static string FieldGivemoney="Givemoney";
        [NonSerialized]
        public static string FieldPaymoney="Paymoney";
        [NonSerialized]
        public static string FieldRefundGivemoney="RefundGivemoney";
        [NonSerialized]
        public static string FieldRefundPaymoney="RefundPaymoney";
        [NonSerialized]
        public static string FieldLastGiveMoney="LastGiveMoney";
        [NonSerialized]
        public static string FieldLastPayMoney="LastPayMoney";
        [NonSerialized]
        public static string FieldPayType="PayType";
        /// <summary>
        /// Key used to fill AllGivemoney. Note that the constant uses the spelling AllGiveMoney,
        /// while the property and its attribute use AllGivemoney.
        /// </summary>
        [NonSerialized]
        public static string FieldAllGiveMoney="AllGiveMoney";
        [NonSerialized]
        public static string FieldAllPayMoney="AllPayMoney";
        /// <summary>
        /// Last column key. GetFrom reads it as a string into TActivitySessionId, which is the
        /// final assignment in both overloads.
        /// </summary>
        [NonSerialized]
        public static string FieldTActivitySessionId="TActivitySessionId";
        /// <summary>
        /// Backing field for the key. It is nullable, so an entity that has not been loaded or
        /// assigned shows no key value rather than zero.
        /// </summary>
        private Int32? id;
        [ColumnAttribute("Id","主键")]
        public Int32? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// Backing field for Code. Code and Name are plain strings, so an empty string and null
        /// remain two different states.
        /// </summary>
        private string code;

        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
        /// <summary>
        /// Backing field for Name. The getter and setter add no trimming or validation.
        /// </summary>
        private string name;

        [ColumnAttribute("Name","名称")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// Parent reference, stored as a nullable integer. GetFrom fills it through ConvertToInt,
        /// like Id.
        /// </summary>
        private Int32? parentId;

        [ColumnAttribute("ParentId","ParentId")]
        public Int32? ParentId
        {
            get
            {
                return this.parentId;
            }
            set
            {
                this.parentId = value;
            }
        }
        /// <summary>
        /// Ticket number by its label. It is stored as a string, not a number, so leading zeros and
        /// non-digit characters survive the mapping.
        /// </summary>
        private string cardno;

        [ColumnAttribute("Cardno","票号")]
        public string Cardno
        {
            get
            {
                return this.cardno;
            }
            set
            {
                this.cardno = value;
            }
        }
        /// <summary>
        /// Logical card number, also stored as a string. No rule in this class ties it to Cardno.
        /// </summary>
        private string logiccardno;

        [ColumnAttribute("Logiccardno","逻辑卡号")]
        public string Logiccardno
        {
            get
            {
                return this.logiccardno;
            }
            set
            {
                this.logiccardno = value;
            }
        }
        /// <summary>
        /// Member id by its label. The property keeps the underscored name People_id, while the
        /// backing field is named peopleId.
        /// </summary>
        private Int32? peopleId;

        [ColumnAttribute("People_id","会员id")]
        public Int32? People_id
        {
            get
            {
                return this.peopleId;
            }
            set
            {
                this.peopleId = value;
            }
        }
        /// <summary>
        /// Ticket-sale order number by its label. It is stored as a nullable integer, unlike the
        /// string-typed Cardno.
        /// </summary>
        private Int32? orderno;

        [ColumnAttribute("Orderno","售票单号")]
        public Int32? Orderno
        {
            get
            {
                return this.orderno;
            }
            set
            {
                this.orderno = value;
            }
        }
        /// <summary>
        /// Integer labelled as a monitoring id. It is filled from the Ecuno column.
        /// </summary>
        private Int32? ecuno;

        [ColumnAttribute("Ecuno","监控ID")]
        public Int32? Ecuno
        {
            get
            {
                return this.ecuno;
            }
            set
            {
                this.ecuno = value;
            }
        }
        /// <summary>
        /// Consumption-terminal number. It is a string, while TerminalSerialno below is an integer.
        /// </summary>
        private string terminalNum;

        [ColumnAttribute("TerminalNum","消费终端号")]
        public string TerminalNum
        {
            get
            {
                return this.terminalNum;
            }
            set
            {
                this.terminalNum = value;
            }
        }
        /// <summary>
        /// Merchant number, stored as a string and read through ConvertToString.
        /// </summary>
        private string mcno;

        [ColumnAttribute("Mcno","商户号")]
        public string Mcno
        {
            get
            {
                return this.mcno;
            }
            set
            {
                this.mcno = value;
            }
        }
        /// <summary>
        /// Timestamp labelled as the time of the top-up or spending. GetFrom fills it through
        /// ConvertToDateTime.
        /// </summary>
        private DateTime? passdt;

        [ColumnAttribute("Passdt","充值消费时间")]
        public DateTime? Passdt
        {
            get
            {
                return this.passdt;
            }
            set
            {
                this.passdt = value;
            }
        }
        /// <summary>
        /// Serial number issued by the terminal, paired in meaning with TerminalNum above.
        /// </summary>
        private Int32? terminalSerialno;

        [ColumnAttribute("TerminalSerialno","消费终端流水号")]
        public Int32? TerminalSerialno
        {
            get
            {
                return this.terminalSerialno;
            }
            set
            {
                this.terminalSerialno = value;
            }
        }
        /// <summary>
        /// Serial number on the card side, held separately from the terminal serial number.
        /// </summary>
        private Int32? cardSerialno;

        [ColumnAttribute("CardSerialno","卡流水号")]
        public Int32? CardSerialno
        {
            get
            {
                return this.cardSerialno;
            }
            set
            {
                this.cardSerialno = value;
            }
        }
        /// <summary>
        /// Operation type. It is a bare integer code; the meaning of each value is not defined in
        /// this class.
        /// </summary>
        private Int32? rectype;

        [ColumnAttribute("Rectype","操作类型")]
        public Int32? Rectype
        {
            get
            {
                return this.rectype;
            }
            set
            {
                this.rectype = value;
            }
        }
        /// <summary>
        /// Remaining-count field by its label. Nothing here decrements it; callers or the database
        /// maintain it.
        /// </summary>
        private Int32? allowtimes;

        [ColumnAttribute("Allowtimes","剩余次数")]
        public Int32? Allowtimes
        {
            get
            {
                return this.allowtimes;
            }
            set
            {
                this.allowtimes = value;
            }
        }
        /// <summary>
        /// Generic status code, stored as a nullable integer.
        /// </summary>
        private Int32? status;

        [ColumnAttribute("Status","状态")]
        public Int32? Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
        /// <summary>
        /// Amount labelled as a spending reversal. It is a decimal, so fractional currency values
        /// keep their exact value instead of picking up binary rounding.
        /// </summary>
        private decimal? backMoney;

        [ColumnAttribute("BackMoney","消费回退金额")]
        public decimal? BackMoney
        {
            get
            {
                return this.backMoney;
            }
            set
            {
                this.backMoney = value;
            }
        }
        /// <summary>
        /// Ticket category code, under the underscored property name Kind_no.
        /// </summary>
        private Int32? kindNo;

        [ColumnAttribute("Kind_no","票类")]
        public Int32? Kind_no
        {
            get
            {
                return this.kindNo;
            }
            set
            {
                this.kindNo = value;
            }
        }
        /// <summary>
        /// Top-up or spending item by its label, stored as an integer code.
        /// </summary>
        private Int32? posItem;

        [ColumnAttribute("PosItem","充值消费项目")]
        public Int32? PosItem
        {
            get
            {
                return this.posItem;
            }
            set
            {
                this.posItem = value;
            }
        }
        /// <summary>
        /// Labelled wallet type. It sits next to PosItem, but no logic in this class links the two.
        /// </summary>
        private Int32? posItemType;

        [ColumnAttribute("PosItemType","钱包类型")]
        public Int32? PosItemType
        {
            get
            {
                return this.posItemType;
            }
            set
            {
                this.posItemType = value;
            }
        }
        /// <summary>
        /// Balance before the operation, by its label. The class stores it as given and does not
        /// recompute it from other amounts.
        /// </summary>
        private decimal? beforeMoney;

        [ColumnAttribute("BeforeMoney","充值消费发卡前金额")]
        public decimal? BeforeMoney
        {
            get
            {
                return this.beforeMoney;
            }
            set
            {
                this.beforeMoney = value;
            }
        }
        /// <summary>
        /// Amount credited, stored as a decimal. Its relation to BeforeMoney and LastMoney is not
        /// enforced here.
        /// </summary>
        private decimal? recMoney;

        [ColumnAttribute("Rec_money","入账金额")]
        public decimal? Rec_money
        {
            get
            {
                return this.recMoney;
            }
            set
            {
                this.recMoney = value;
            }
        }
        /// <summary>
        /// Balance after the operation, by its label. It is kept independently of BeforeMoney and
        /// Rec_money.
        /// </summary>
        private decimal? lastMoney;

        [ColumnAttribute("LastMoney","充值消费发卡后金额")]
        public decimal? LastMoney
        {
            get
            {
                return this.lastMoney;
            }
            set
            {
                this.lastMoney = value;
            }
        }
        /// <summary>
        /// Count of top-up or spending operations by its label, stored as a nullable integer.
        /// </summary>
        private Int32? posttimes;

        [ColumnAttribute("Posttimes","充值消费次数")]
        public Int32? Posttimes
        {
            get
            {
                return this.posttimes;
            }
            set
            {
                this.posttimes = value;
            }
        }
        /// <summary>
        /// Count of spending withdrawals by its label. It is an integer companion to the BackMoney
        /// amount.
        /// </summary>
        private Int32? backTimes;

        [ColumnAttribute("BackTimes","消费撤回次数")]
        public Int32? BackTimes
        {
            get
            {
                return this.backTimes;
            }
            set
            {
                this.backTimes = value;
            }
        }
        /// <summary>
        /// Address of the ticket-checking machine, stored as free text with no format check.
        /// </summary>
        private string checkIP;

        [ColumnAttribute("CheckIP","检票机子IP")]
        public string CheckIP
        {
            get
            {
                return this.checkIP;
            }
            set
            {
                this.checkIP = value;
            }
        }
        /// <summary>
        /// Completion flag for writing the card. It is stored as a nullable integer rather than a
        /// bool, so a value other than 0 or 1 passes through unchanged.
        /// </summary>
        private Int32? isWrite;

        [ColumnAttribute("IsWrite","是否完成写卡")]
        public Int32? IsWrite
        {
            get
            {
                return this.isWrite;
            }
            set
            {
                this.isWrite = value;
            }
        }
        /// <summary>
        /// Ordering value, kept as a nullable integer.
        /// </summary>
        private Int32? sortCode;

        [ColumnAttribute("SortCode","顺序码")]
        public Int32? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
        /// <summary>
        /// Deletion marker, stored as an integer code. This class does not filter on it.
        /// </summary>
        private Int32? deletionStateCode;

        [ColumnAttribute("DeletionStateCode","删除标记")]
        public Int32? DeletionStateCode
        {
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }
        /// <summary>
        /// Validity flag, held as a nullable integer like IsWrite.
        /// </summary>
        private Int32? enabled;

        [ColumnAttribute("Enabled","有效")]
        public Int32? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        /// <summary>
        /// Free-text remark.
        /// </summary>
        private string description;

        [ColumnAttribute("Description","备注")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// Creation timestamp. Like the other audit fields below, it is only set by GetFrom or by
        /// callers, never by this class on its own.
        /// </summary>
        private DateTime? createOn;

        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }
        /// <summary>
        /// Creator's key, held as a string even though Id and People_id are integers.
        /// </summary>
        private string createUserId;

        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
        /// <summary>
        /// Creator's display name, stored as text next to the key above.
        /// </summary>
        private string createBy;

        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }
        /// <summary>
        /// Last-modified timestamp. No setter in this class updates it automatically.
        /// </summary>
        private DateTime? modifiedOn;

        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }
        /// <summary>
        /// Modifier's key, held as a string like CreateUserId.
        /// </summary>
        private string modifiedUserId;

        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }
        /// <summary>
        /// Modifier's display name.
        /// </summary>
        private string modifiedBy;

        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }
        /// <summary>
        /// Operation serial number, stored as an integer next to OperateID.
        /// </summary>
        private Int32? operateOrder;

        [ColumnAttribute("OperateOrder","操作流水号")]
        public Int32? OperateOrder
        {
            get
            {
                return this.operateOrder;
            }
            set
            {
                this.operateOrder = value;
            }
        }
        /// <summary>
        /// Submitted amount, as a nullable decimal.
        /// </summary>
        private decimal? willmoney;

        [ColumnAttribute("Willmoney","提交金额")]
        public decimal? Willmoney
        {
            get
            {
                return this.willmoney;
            }
            set
            {
                this.willmoney = value;
            }
        }
        /// <summary>
        /// Crediting discount, stored as a decimal. This class never applies it to any amount.
        /// </summary>
        private decimal? rebate;

        [ColumnAttribute("Rebate","入账折扣")]
        public decimal? Rebate
        {
            get
            {
                return this.rebate;
            }
            set
            {
                this.rebate = value;
            }
        }
        /// <summary>
        /// Operation order number, stored as an integer.
        /// </summary>
        private Int32? operateID;

        [ColumnAttribute("OperateID","操作单号")]
        public Int32? OperateID
        {
            get
            {
                return this.operateID;
            }
            set
            {
                this.operateID = value;
            }
        }
        /// <summary>
        /// Upload flag, stored as a nullable integer.
        /// </summary>
        private Int32? upLoaded;

        [ColumnAttribute("UpLoaded","已上传")]
        public Int32? UpLoaded
        {
            get
            {
                return this.upLoaded;
            }
            set
            {
                this.upLoaded = value;
            }
        }
        /// <summary>
        /// Ticket-sales site id.
        /// </summary>
        private Int32? merchantInfoID;

        [ColumnAttribute("MerchantInfoID","售票站点id")]
        public Int32? MerchantInfoID
        {
            get
            {
                return this.merchantInfoID;
            }
            set
            {
                this.merchantInfoID = value;
            }
        }
        /// <summary>
        /// Backing field for the list of purchaser identity documents. It is a single string, so
        /// whatever separates the entries is left to the writer and reader of that string.
        /// </summary>
        private string idnolist;

        [ColumnAttribute("idnolist","购票证件列表")]
        public string Idnolist
        {
            get
            {
                return this.idnolist;
            }
            set
            {
                this.idnolist = value;
            }
        }
        /// <summary>
        /// Backing field for the purchaser name list. Like Idnolist, it is one string with no
        /// splitting done here.
        /// </summary>
        private string idnamelist;

        [ColumnAttribute("idnamelist","购票姓名列表")]
        public string Idnamelist
        {
            get
            {
                return this.idnamelist;
            }
            set
            {
                this.idnamelist = value;
            }
        }
        /// <summary>
        /// Integer flag marking whether the record was sent to a third-party platform.
        /// </summary>
        private Int32? iSend;

        [ColumnAttribute("ISend","是否上传第三方平台")]
        public Int32? ISend
        {
            get
            {
                return this.iSend;
            }
            set
            {
                this.iSend = value;
            }
        }
        /// <summary>
        /// Park entry/exit marker, stored as an integer code.
        /// </summary>
        private Int32? inOut;

        [ColumnAttribute("InOut","出入园标识")]
        public Int32? InOut
        {
            get
            {
                return this.inOut;
            }
            set
            {
                this.inOut = value;
            }
        }
        /// <summary>
        /// Paid balance on the card, by its label. It is a decimal, read through ConvertToDecimal.
        /// </summary>
        private decimal? paymoney;

        [ColumnAttribute("Paymoney","卡支付余额")]
        public decimal? Paymoney
        {
            get
            {
                return this.paymoney;
            }
            set
            {
                this.paymoney = value;
            }
        }
        /// <summary>
        /// Bonus balance on the card, by its label. It is kept apart from the paid balance.
        /// </summary>
        private decimal? givemoney;

        [ColumnAttribute("Givemoney","卡赠送余额")]
        public decimal? Givemoney
        {
            get
            {
                return this.givemoney;
            }
            set
            {
                this.givemoney = value;
            }
        }
        /// <summary>
        /// Paid-part figure for refunds. It is filled from its own column, separate from Paymoney.
        /// </summary>
        private decimal? refundPaymoney;

        [ColumnAttribute("RefundPaymoney","卡支付余额")]
        public decimal? RefundPaymoney
        {
            get
            {
                return this.refundPaymoney;
            }
            set
            {
                this.refundPaymoney = value;
            }
        }
        /// <summary>
        /// Bonus-part figure for refunds. It is filled from its own column, separate from
        /// Givemoney.
        /// </summary>
        private decimal? refundGivemoney;

        [ColumnAttribute("RefundGivemoney","卡赠送余额")]
        public decimal? RefundGivemoney
        {
            get
            {
                return this.refundGivemoney;
            }
            set
            {
                this.refundGivemoney = value;
            }
        }
        /// <summary>
        /// Bonus amount after the operation. It is the bonus-side counterpart of LastMoney.
        /// </summary>
        private decimal? lastGiveMoney;

        [ColumnAttribute("LastGiveMoney","充值消费发卡后赠送金额")]
        public decimal? LastGiveMoney
        {
            get
            {
                return this.lastGiveMoney;
            }
            set
            {
                this.lastGiveMoney = value;
            }
        }
        /// <summary>
        /// Paid amount after the operation. It is the paid-side counterpart of LastMoney.
        /// </summary>
        private decimal? lastPayMoney;

        [ColumnAttribute("LastPayMoney","充值消费发卡后支付金额")]
        public decimal? LastPayMoney
        {
            get
            {
                return this.lastPayMoney;
            }
            set
            {
                this.lastPayMoney = value;
            }
        }
        /// <summary>
        /// Integer code for the source the record came from. Its values are not enumerated here.
        /// </summary>
        private Int32? payType;

        [ColumnAttribute("PayType","记录使用来源")]
        public Int32? PayType
        {
            get
            {
                return this.payType;
            }
            set
            {
                this.payType = value;
            }
        }
        /// <summary>
        /// Total paid figure. GetFrom fills it from the column named in FieldAllPayMoney.
        /// </summary>
        private decimal? allPaymoney;

        [ColumnAttribute("AllPaymoney","卡支付余额")]
        public decimal? AllPaymoney
        {
            get
            {
                return this.allPaymoney;
            }
            set
            {
                this.allPaymoney = value;
            }
        }
        /// <summary>
        /// Total bonus figure. GetFrom fills it from the column named in FieldAllGiveMoney.
        /// </summary>
        private decimal? allGivemoney;

        [ColumnAttribute("AllGivemoney","卡赠送余额")]
        public decimal? AllGivemoney
        {
            get
            {
                return this.allGivemoney;
            }
            set
            {
                this.allGivemoney = value;
            }
        }
        /// <summary>
        /// Session reference stored as a string. It is the last property that GetFrom fills.
        /// </summary>
        private string tActivitySessionId;

        [ColumnAttribute("TActivitySessionId","购票姓名列表")]
        public string TActivitySessionId
        {
            get
            {
                return this.tActivitySessionId;
            }
            set
            {
                this.tActivitySessionId = value;
            }
        }
		/// <summary>
		/// Builds an entity straight from a row. Every column listed in the Field constants must
		/// exist in the row's table, or the DataRow indexer throws ArgumentException.
		/// </summary>
		public ticketmoneyListEntity(DataRow dataRow)
		{
			GetFrom(dataRow);
		}
		/// <summary>
		/// Reads the reader's current record, so the caller must already have called Read and
		/// received true. The reader is neither advanced nor closed here.
		/// </summary>
		public ticketmoneyListEntity(IDataReader dataReader)
		{
			GetFrom(dataReader);
		}
        /// <summary>
        /// Fills the new instance from the first row of the table. The constructor discards the
        /// return value of GetSingle, so for a null or empty table the caller still gets an object,
        /// with every property null.
        /// </summary>
        public ticketmoneyListEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// Returns null when the table is null or has no rows. Otherwise it overwrites this
        /// instance from the first row and returns it. For example, a table of three rows maps only
        /// Rows[0], and the other two are ignored.
        /// </summary>
        public ticketmoneyListEntity GetSingle(DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
                return null;
            // The loop breaks after its first pass, so it only takes the first row without
            // indexing Rows[0] directly.
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                break;
            }
            return this;
        }
        /// <summary>
        /// Ignores the state of this instance and creates a fresh entity per row, in table order. A
        /// table with 0 rows gives an empty list and one with 3 rows gives 3 entities. A null table
        /// throws NullReferenceException on dataTable.Rows.
        /// </summary>
        public List<ticketmoneyListEntity> GetList(DataTable dataTable)
        {
            var entityList = new List<ticketmoneyListEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                entityList.Add(new ticketmoneyListEntity(row));
            }
            return entityList;
        }

		/// <summary>
		/// Overwrites every property from the row through the matching BaseBusinessLogic converter
		/// and returns this, so constructors and GetSingle can pass the result on. Each assignment
		/// stands alone, so if a lookup or conversion throws partway through, the properties
		/// assigned before it already hold the new values and the rest keep their old ones.
		/// </summary>
		public ticketmoneyListEntity GetFrom(DataRow dataRow)
		{
			Id =  BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code =  BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name =  BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			ParentId =  BaseBusinessLogic.ConvertToInt(dataRow[FieldParentId]);
			Cardno =  BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			Logiccardno =  BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
			People_id =  BaseBusinessLogic.ConvertToInt(dataRow[FieldPeople_id]);
			Orderno =  BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			Ecuno =  BaseBusinessLogic.ConvertToInt(dataRow[FieldEcuno]);
			TerminalNum =  BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
			Mcno =  BaseBusinessLogic.ConvertToString(dataRow[FieldMcno]);
			Passdt =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPassdt]);
			TerminalSerialno =  BaseBusinessLogic.ConvertToInt(dataRow[FieldTerminalSerialno]);
			CardSerialno =  BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
			Rectype =  BaseBusinessLogic.ConvertToInt(dataRow[FieldRectype]);
			Allowtimes =  BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
			Status =  BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
			BackMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
			Kind_no =  BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			PosItem =  BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItem]);
			PosItemType =  BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItemType]);
			BeforeMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBeforeMoney]);
			Rec_money =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
			LastMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastMoney]);
			Posttimes =  BaseBusinessLogic.ConvertToInt(dataRow[FieldPosttimes]);
			BackTimes =  BaseBusinessLogic.ConvertToInt(dataRow[FieldBackTimes]);
			CheckIP =  BaseBusinessLogic.ConvertToString(dataRow[FieldCheckIP]);
			IsWrite =  BaseBusinessLogic.ConvertToInt(dataRow[FieldIsWrite]);
			SortCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			DeletionStateCode =  BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			Enabled =  BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			Description =  BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn =  BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy =  BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			OperateOrder =  BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateOrder]);
			Willmoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillmoney]);
			Rebate =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRebate]);
			OperateID =  BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateID]);
			UpLoaded =  BaseBusinessLogic.ConvertToInt(dataRow[FieldUpLoaded]);
			MerchantInfoID =  BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
			Idnamelist =  BaseBusinessLogic.ConvertToString(dataRow[FieldIdnamelist]);
			Idnolist =  BaseBusinessLogic.ConvertToString(dataRow[FieldIdnolist]);
			InOut =  BaseBusinessLogic.ConvertToInt(dataRow[FieldInOut]);
			ISend =  BaseBusinessLogic.ConvertToInt(dataRow[FieldISend]);
			Paymoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
			Givemoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGivemoney]);
			RefundPaymoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRefundPaymoney]);
			RefundGivemoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRefundGivemoney]);
			LastGiveMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastGiveMoney]);
			LastPayMoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastPayMoney]);
			PayType =  BaseBusinessLogic.ConvertToInt(dataRow[FieldPayType]);
			// The Field constant names AllGiveMoney, while the property is AllGivemoney; the
			// mapping joins them here.
			AllGivemoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllGiveMoney]);
			AllPaymoney =  BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllPayMoney]);
			TActivitySessionId =  BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionId]);
			return this;
		}

		/// <summary>
		/// Same mapping as the DataRow overload, in the same order and with the same converters,
		/// but it reads through the reader's string indexer. A property added to the class needs a
		/// line in both overloads to be loaded from either source.
		/// </summary>
		public ticketmoneyListEntity GetFrom(IDataReader dataReader)
		{
			// Every value comes from the record the reader currently points at. This method never
			// moves the reader to another record.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			ParentId = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentId]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
			People_id = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeople_id]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			Ecuno = BaseBusinessLogic.ConvertToInt(dataReader[FieldEcuno]);
			TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
			Mcno = BaseBusinessLogic.ConvertToString(dataReader[FieldMcno]);
			Passdt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPassdt]);
			TerminalSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldTerminalSerialno]);
			CardSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
			Rectype = BaseBusinessLogic.ConvertToInt(dataReader[FieldRectype]);
			Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
			Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
			BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			PosItem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItem]);
			PosItemType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItemType]);
			BeforeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBeforeMoney]);
			Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
			LastMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastMoney]);
			Posttimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosttimes]);
			BackTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackTimes]);
			CheckIP = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckIP]);
			IsWrite = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsWrite]);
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
			OperateOrder = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateOrder]);
			Willmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillmoney]);
			Rebate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRebate]);
			OperateID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateID]);
			UpLoaded = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpLoaded]);
			MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
			Idnamelist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnamelist]);
			Idnolist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnolist]);
			InOut = BaseBusinessLogic.ConvertToInt(dataReader[FieldInOut]);
			ISend = BaseBusinessLogic.ConvertToInt(dataReader[FieldISend]);
			Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
			Givemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGivemoney]);
			RefundPaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRefundPaymoney]);
			RefundGivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRefundGivemoney]);
			LastGiveMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastGiveMoney]);
			LastPayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastPayMoney]);
			PayType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayType]);
			AllGivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllGiveMoney]);
			AllPaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllPayMoney]);
			TActivitySessionId = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionId]);
			// Returns the same instance, so a caller can pass a reused entity in and chain further
			// calls on the result.
			return this;
		}
    }
}
