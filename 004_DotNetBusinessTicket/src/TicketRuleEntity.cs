/*
 * Holds one row of the TicketRule table as an object and copies that row in from ADO.NET data. The
 * static Field* strings name the columns, each private nullable field holds one column value, and
 * a public property wraps each field with no extra logic. Both GetFrom overloads, for DataRow and
 * IDataReader, read every named column through BaseBusinessLogic conversion helpers and overwrite
 * all fields on this instance. GetSingle fills the instance from the first row of a table, and
 * GetList builds a new entity per row. Nothing is written back: the class only reads data in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// TicketRuleEntity
    /// 幼儿园活动、证书规则表
    /// </summary>
    [Serializable]
    public class TicketRuleEntity
    {
        /// <summary>
        /// These are the column names both GetFrom overloads use as indexer keys. They are public
        /// static and not readonly, so assigning one at run time changes which column every
        /// instance reads from then on.
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketRule"; // 表名
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldParentId = "ParentId";
        [NonSerialized]
        public static string FieldCompanyId = "CompanyId";
        [NonSerialized]
        public static string FieldTicketId = "TicketId";
        [NonSerialized]
        public static string FieldFullname = "Fullname";
        [NonSerialized]
        public static string FieldLevel = "Level";
        [NonSerialized]
        public static string FieldAllowBuy = "AllowBuy";
        /// <summary>
        /// Price, PrePay and Buy are three separate decimal columns. This class stores each as read
        /// and computes none of them from the others.
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldPrePay = "PrePay";
        [NonSerialized]
        public static string FieldBuy = "Buy";
        [NonSerialized]
        public static string FieldActiveStart = "ActiveStart";
        [NonSerialized]
        public static string FieldActiveEnd = "ActiveEnd";
        [NonSerialized]
        public static string FieldApplyStart = "ApplyStart";
        [NonSerialized]
        public static string FieldApplyEnd = "ApplyEnd";
        [NonSerialized]
        public static string FieldDayPreNum = "DayPreNum";
        [NonSerialized]
        public static string FieldTotalPreNum = "TotalPreNum";
        [NonSerialized]
        public static string FieldTotalBuyNum = "TotalBuyNum";
        [NonSerialized]
        public static string FieldDayBuyNum = "DayBuyNum";
        [NonSerialized]
        public static string FieldFeeInfo = "FeeInfo";
        [NonSerialized]
        public static string FieldAudit = "Audit";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// Like AllowBuy, Audit and Enabled, this flag column maps to an int? rather than a bool.
        /// Whatever integer codes the table holds pass through unchanged.
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
        /// <summary>
        /// This is the last column name. A new column needs a constant here, a private field and
        /// property below, and one matching line in each GetFrom overload, or the two readers will
        /// disagree.
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Every field starts as null, so a fresh entity from the parameterless constructor stays
        /// empty until a setter or GetFrom fills it. A null value stays distinct from zero.
        /// </summary>
        private int? id;//Id
        private string code;//活动、证书代码
        private int? parentId;//父级Id
        private int? companyId;//公司Id
        private int? ticketId;//票务类型
        private string fullname;//票务、活动名称
        private int? level;//级别
        private int? allowBuy;//是否允许购票
        /// <summary>
        /// Money fields use decimal, which keeps exact base-ten amounts such as 12.50 without
        /// binary rounding.
        /// </summary>
        private decimal? price;//票价
        private decimal? prePay;//预付金额
        private decimal? buy;//实收金额
        /// <summary>
        /// The active and apply date pairs are stored as given. No code in this class requires a
        /// start to come before its end.
        /// </summary>
        private DateTime? activeStart;//活动、证书有效开始时期
        private DateTime? activeEnd;//活动、证书有效截至时期
        private DateTime? applyStart;//报名开始时间
        private DateTime? applyEnd;//报名截至时间
        /// <summary>
        /// The four counters are plain stored values. Nothing here increments them or ties the
        /// daily counts to the running totals.
        /// </summary>
        private int? dayPreNum;//每日预订（收藏）数
        private int? totalPreNum;//累计预订（收藏）数
        private int? totalBuyNum;//累计购票数
        private int? dayBuyNum;//每日购票数
        private string feeInfo;//收费信息
        private int? audit;//审核
        private int? sortCode;//排序码
        private int? deletionStateCode;//删除标记
        private int? enabled;//有效
        private string description;//说明
        private DateTime? createOn;//创建时间
        /// <summary>
        /// User ids are held as strings, unlike the int? Id of the rule itself, and are read with
        /// ConvertToString.
        /// </summary>
        private string createUserId;//创建人Id
        private string createBy;//创建人
        private DateTime? modifiedOn;//修改时间
        private string modifiedUserId;//修改人Id
        private string modifiedBy;//修改人

        ///<summary>
        /// Id
        ///</summary>
        public int? Id
        {
            // Each property is a direct get/set of its private field with no checks, so callers
            // may set any value, including null.
            get { return this.id; }
            set { this.id = value; }
        }

        ///<summary>
        /// 活动、证书代码
        ///</summary>
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        ///<summary>
        /// 父级Id
        ///</summary>
        public int? ParentId
        {
            get { return this.parentId; }
            set { this.parentId = value; }
        }

        ///<summary>
        /// 公司Id
        ///</summary>
        public int? CompanyId
        {
            get { return this.companyId; }
            set { this.companyId = value; }
        }

        ///<summary>
        /// 票务类型
        ///</summary>
        public int? TicketId
        {
            get { return this.ticketId; }
            set { this.ticketId = value; }
        }

        ///<summary>
        /// 票务、活动名称
        ///</summary>
        public string Fullname
        {
            get { return this.fullname; }
            set { this.fullname = value; }
        }

        ///<summary>
        /// 级别
        ///</summary>
        public int? Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        ///<summary>
        /// 是否允许购票
        ///</summary>
        public int? AllowBuy
        {
            get { return this.allowBuy; }
            set { this.allowBuy = value; }
        }

        ///<summary>
        /// 票价
        ///</summary>
        public decimal? Price
        {
            // Setting Price leaves PrePay and Buy as they were; no property here updates another.
            get { return this.price; }
            set { this.price = value; }
        }

        ///<summary>
        /// 预付金额
        ///</summary>
        public decimal? PrePay
        {
            get { return this.prePay; }
            set { this.prePay = value; }
        }

        ///<summary>
        /// 实收金额
        ///</summary>
        public decimal? Buy
        {
            get { return this.buy; }
            set { this.buy = value; }
        }

        ///<summary>
        /// 活动、证书有效开始时期
        ///</summary>
        public DateTime? ActiveStart
        {
            // The setter stores the value exactly as passed, with no time-zone or range
            // conversion.
            get { return this.activeStart; }
            set { this.activeStart = value; }
        }

        ///<summary>
        /// 活动、证书有效截至时期
        ///</summary>
        public DateTime? ActiveEnd
        {
            get { return this.activeEnd; }
            set { this.activeEnd = value; }
        }

        ///<summary>
        /// 报名开始时间
        ///</summary>
        public DateTime? ApplyStart
        {
            get { return this.applyStart; }
            set { this.applyStart = value; }
        }

        ///<summary>
        /// 报名截至时间
        ///</summary>
        public DateTime? ApplyEnd
        {
            get { return this.applyEnd; }
            set { this.applyEnd = value; }
        }

        ///<summary>
        /// 每日预订（收藏）数
        ///</summary>
        public int? DayPreNum
        {
            get { return this.dayPreNum; }
            set { this.dayPreNum = value; }
        }

        ///<summary>
        /// 累计预订（收藏）数
        ///</summary>
        public int? TotalPreNum
        {
            get { return this.totalPreNum; }
            set { this.totalPreNum = value; }
        }

        ///<summary>
        /// 累计购票数
        ///</summary>
        public int? TotalBuyNum
        {
            get { return this.totalBuyNum; }
            set { this.totalBuyNum = value; }
        }

        ///<summary>
        /// 每日购票数
        ///</summary>
        public int? DayBuyNum
        {
            get { return this.dayBuyNum; }
            set { this.dayBuyNum = value; }
        }

        ///<summary>
        /// 收费信息
        ///</summary>
        public string FeeInfo
        {
            get { return this.feeInfo; }
            set { this.feeInfo = value; }
        }

        ///<summary>
        /// 审核
        ///</summary>
        public int? Audit
        {
            get { return this.audit; }
            set { this.audit = value; }
        }

        ///<summary>
        /// 排序码
        ///</summary>
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        ///<summary>
        /// 删除标记
        ///</summary>
        public int? DeletionStateCode
        {
            // Deletion is only a stored marker here. Reading an entity never filters rows by it,
            // so GetList returns marked rows too.
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        ///<summary>
        /// 有效
        ///</summary>
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        ///<summary>
        /// 说明
        ///</summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        ///<summary>
        /// 创建时间
        ///</summary>
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }

        ///<summary>
        /// 创建人Id
        ///</summary>
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        ///<summary>
        /// 创建人
        ///</summary>
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        ///<summary>
        /// 修改时间
        ///</summary>
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        ///<summary>
        /// 修改人Id
        ///</summary>
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }

        ///<summary>
        /// 修改人
        ///</summary>
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketRuleEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public TicketRuleEntity(DataRow dataRow)
        {
            // Fills every field from the row at once. Each Field* column must exist in the row's
            // table, since DataRow's string indexer throws ArgumentException for an unknown
            // column.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public TicketRuleEntity(IDataReader dataReader)
        {
            // The reader must already be on a current row, with Read having returned true, because
            // GetFrom reads values from whatever row it is on. The reader is neither advanced nor
            // closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">datatable</param>
        public TicketRuleEntity(DataTable dataTable)
        {
            // Delegates to GetSingle and discards its result. For a null or empty table, the new
            // object still exists, with every field null, rather than being null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 将datatable转成实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public TicketRuleEntity GetSingle(DataTable dataTable)
        {
            // Returns this, filled from the first row, when the table has rows; otherwise it
            // returns null and leaves the fields as they were. For example, a table of 3 rows
            // yields the values of row 0, and rows 1 and 2 are ignored.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // The loop with an immediate break reads just the first row, the same as using
                // dataTable.Rows[0].
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                return this;
            }
            // A null result, not an exception, signals that there is no data, so callers must test
            // for null.
            return null;
        }

        /// <summary>
        /// 将datatable转成实体list
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public List<TicketRuleEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh entity per row through the DataRow constructor and leaves this
            // instance untouched, so it can be called on any entity, even an empty one. An empty
            // table gives an empty list, and a null table throws NullReferenceException at Rows.
            List<TicketRuleEntity> ticketRuleEntityList = new List<TicketRuleEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Row order is kept: the i-th list item comes from the i-th row.
                ticketRuleEntityList.Add(new TicketRuleEntity(dataRow));
            }
            return ticketRuleEntityList;
        }

        /// <summary>
        /// 从dataRow中赋值
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public TicketRuleEntity GetFrom(DataRow dataRow)
        {
            // Overwrites all 31 fields from the named columns, using the BaseBusinessLogic
            // converter for each field's type. Reusing one entity for a second row replaces every
            // value, so nothing from the first row survives.
            this.id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.parentId = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentId]);
            this.companyId = BaseBusinessLogic.ConvertToInt(dataRow[FieldCompanyId]);
            this.ticketId = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketId]);
            this.fullname = BaseBusinessLogic.ConvertToString(dataRow[FieldFullname]);
            this.level = BaseBusinessLogic.ConvertToInt(dataRow[FieldLevel]);
            this.allowBuy = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowBuy]);
            // The three amounts go through ConvertToDecimal to match their decimal? fields.
            // Changing a field's type needs the matching converter both here and in the reader
            // overload.
            this.price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.prePay = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrePay]);
            this.buy = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBuy]);
            // Date columns go through ConvertToDateTime, and the result is stored in the DateTime?
            // field with no further checks.
            this.activeStart = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActiveStart]);
            this.activeEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActiveEnd]);
            this.applyStart = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyStart]);
            this.applyEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyEnd]);
            this.dayPreNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldDayPreNum]);
            this.totalPreNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalPreNum]);
            this.totalBuyNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalBuyNum]);
            this.dayBuyNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldDayBuyNum]);
            this.feeInfo = BaseBusinessLogic.ConvertToString(dataRow[FieldFeeInfo]);
            this.audit = BaseBusinessLogic.ConvertToInt(dataRow[FieldAudit]);
            this.sortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // DeletionStateCode is copied like any other column; no row is skipped because of its
            // value.
            this.deletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.createOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.createUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.createBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.modifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.modifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.modifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows chaining. GetSingle and the constructors call this method only
            // for its effect on the fields and ignore the result.
            return this;
        }

        /// <summary>
        /// 从dataReader中赋值
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public TicketRuleEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column-to-field mapping, in the same order, as the DataRow overload,
            // but reads by name from the reader's current row. It must stay in step with that
            // overload when columns change. The reader is not moved, so a caller looping over
            // results calls Read and then this method for each row.
            this.id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.parentId = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentId]);
            this.companyId = BaseBusinessLogic.ConvertToInt(dataReader[FieldCompanyId]);
            this.ticketId = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketId]);
            this.fullname = BaseBusinessLogic.ConvertToString(dataReader[FieldFullname]);
            this.level = BaseBusinessLogic.ConvertToInt(dataReader[FieldLevel]);
            this.allowBuy = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowBuy]);
            this.price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.prePay = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrePay]);
            this.buy = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBuy]);
            this.activeStart = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActiveStart]);
            this.activeEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActiveEnd]);
            this.applyStart = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldApplyStart]);
            this.applyEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldApplyEnd]);
            this.dayPreNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldDayPreNum]);
            this.totalPreNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalPreNum]);
            this.totalBuyNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalBuyNum]);
            this.dayBuyNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldDayBuyNum]);
            this.feeInfo = BaseBusinessLogic.ConvertToString(dataReader[FieldFeeInfo]);
            this.audit = BaseBusinessLogic.ConvertToInt(dataReader[FieldAudit]);
            this.sortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.deletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.createOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.createUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.createBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.modifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.modifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.modifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this, like the DataRow overload. Nothing here closes or disposes the reader,
            // which stays owned by the caller.
            return this;
        }
    } // end 
}
