/*
 * Maps one row of the MobilePaySplitMain table onto a serializable object that has one nullable
 * property per column, each tagged with a ColumnAttribute holding the column name and a label.
 * Data arrives through the constructors or through GetSingle and GetList, and all of these funnel
 * into one of the two GetFrom overloads. GetFrom reads every column by the names held in the
 * public static Field constants at the end of the class, and converts each value through a
 * BaseBusinessLogic helper matched to the property type. Because those constants are static and
 * not readonly, reassigning one at runtime changes which column every later load reads, in every
 * instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 分账主表类
    /// </summary>
    [Serializable]
    public class MobilePaySplitMainEntity : BaseEntity
    {
        /// <summary>
        /// The backing fields are private and are reached only through the properties below; value
        /// types are nullable, so a property can hold no value as well as zero.
        /// </summary>
        private string id;
        private string code;
        private string name;
        /// <summary>
        /// Backs the Transaction_id property: the field uses camel case while the property keeps
        /// the column's underscore spelling.
        /// </summary>
        private string transactionId;
        private int? payId;
        private int? orderno;
        private int? payForm;
        private DateTime? operDt;
        /// <summary>
        /// The only decimal field; it is filled through ConvertToDecimal in both GetFrom overloads.
        /// </summary>
        private decimal? allMoney;
        private string outOrderNo;
        private int? operState;
        private string orderid;
        private int? operType;
        private int? operResult;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private int? enabled;
        private int? freePayMoney;
        /// <summary>
        /// The first ColumnAttribute argument repeats the string in the matching Field constant;
        /// GetFrom reads through the constant, not the attribute, so renaming a column means
        /// changing both to keep them in step.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The property is a string, while PayID below is an int?, so the two payment identifiers
        /// are loaded by different converters.
        /// </summary>
        [ColumnAttribute("Transaction_id", "支付订单号")]
        public string Transaction_id
        {
            get { return transactionId; }
            set { transactionId = value; }
        }
        [ColumnAttribute("PayID", "支付订单ID")]
        public int? PayID
        {
            get { return payId; }
            set { payId = value; }
        }
        /// <summary>
        /// Orderno is an int? column and Orderid further down is a separate string column; the
        /// names are close, but GetFrom maps them independently.
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return orderno; }
            set { orderno = value; }
        }
        [ColumnAttribute("PayForm", "支付平台")]
        public int? PayForm
        {
            get { return payForm; }
            set { payForm = value; }
        }
        [ColumnAttribute("OperDt", "申请分账时间")]
        public DateTime? OperDt
        {
            get { return operDt; }
            set { operDt = value; }
        }
        /// <summary>
        /// The only money property; its decimal type keeps the value exact, rather than rounding it
        /// through a binary floating-point type.
        /// </summary>
        [ColumnAttribute("AllMoney", "分账总金额")]
        public decimal? AllMoney
        {
            get { return allMoney; }
            set { allMoney = value; }
        }
        /// <summary>
        /// Another underscore-named column whose property name matches the column string in
        /// FieldOut_order_no exactly.
        /// </summary>
        [ColumnAttribute("Out_order_no", "商户分账单号")]
        public string Out_order_no
        {
            get { return outOrderNo; }
            set { outOrderNo = value; }
        }
        [ColumnAttribute("OperState", "操作状态")]
        public int? OperState
        {
            get { return operState; }
            set { operState = value; }
        }
        [ColumnAttribute("Orderid", "平台分账单号")]
        public string Orderid
        {
            get { return orderid; }
            set { orderid = value; }
        }
        [ColumnAttribute("OperType", "操作类型")]
        public int? OperType
        {
            get { return operType; }
            set { operType = value; }
        }
        [ColumnAttribute("OperResult", "操作结果")]
        public int? OperResult
        {
            get { return operResult; }
            set { operResult = value; }
        }
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        /// <summary>
        /// The last mapped column, and the last assignment in both GetFrom overloads; a new column
        /// added after it must be added to both overloads and given its own Field constant.
        /// </summary>
        [ColumnAttribute("FreePayMoney", "解冻标识")]
        public int? FreePayMoney
        {
            get { return freePayMoney; }
            set { freePayMoney = value; }
        }
        /// <summary>
        /// Leaves every field null, so an entity built here carries no column values until its
        /// properties are set or GetFrom is called.
        /// </summary>
        public MobilePaySplitMainEntity()
        {
        }
        /// <summary>
        /// Fills the new instance from one row through GetFrom; GetList builds each list element
        /// through this constructor.
        /// </summary>
        public MobilePaySplitMainEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// The reader must already be positioned on a record, meaning Read has returned true,
        /// because the IDataReader indexer reads the current record.
        /// </summary>
        public MobilePaySplitMainEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// Delegates to GetSingle and ignores its return value, so for a null or empty table the
        /// constructed object is not null but keeps every field null, since a constructor cannot
        /// return null.
        /// </summary>
        public MobilePaySplitMainEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// Copies the first row into this instance and returns this, or returns null without
        /// touching any field when the table is null or has no rows. For example, a table with
        /// three rows loads row 0 and ignores rows 1 and 2.
        /// </summary>
        public MobilePaySplitMainEntity GetSingle(DataTable dataTable)
        {
            // The null check comes first, so Rows is never read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // A foreach that breaks after one pass is how the first row is taken; no other row
            // reaches GetFrom.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                // Without this break, each later row would overwrite the fields again, and the
                // result would reflect the last row instead of the first.
                break;
            }
            // Returns the same instance that was filled, so a caller holding the original
            // reference sees the loaded values too.
            return this;
        }
        /// <summary>
        /// Builds a fresh entity for each row and neither reads nor changes this instance. For
        /// example, three rows give three entities in row order, and an empty table gives an empty
        /// list.
        /// </summary>
        public List<MobilePaySplitMainEntity> GetList(DataTable dataTable)
        {
            List<MobilePaySplitMainEntity> list = new List<MobilePaySplitMainEntity>();
            // Each iteration goes through the DataRow constructor, so every element is filled by
            // the same GetFrom mapping as a single load.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new MobilePaySplitMainEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// Overwrites all 25 properties from the row, in the order the columns are declared. The
        /// DataRow indexer throws ArgumentException when a named column is absent from the row's
        /// table, and if a conversion throws partway through, the properties already assigned keep
        /// their new values.
        /// </summary>
        public MobilePaySplitMainEntity GetFrom(DataRow dataRow)
        {
            // String columns go through ConvertToString; what a database null becomes in the
            // property is decided by that helper.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldName]);
            this.Transaction_id = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldTransaction_id]);
            // The int? columns (PayID, Orderno, PayForm, OperState, OperType, OperResult,
            // DeletionStateCode, SortCode, Enabled and FreePayMoney) all go through ConvertToInt.
            this.PayID = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldPayID]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldOrderno]);
            this.PayForm = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldPayForm]);
            // The three DateTime? columns, OperDt, CreateOn and ModifiedOn, all go through
            // ConvertToDateTime.
            this.OperDt = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitMainEntity.FieldOperDt]);
            // The only column converted with ConvertToDecimal, which matches the decimal? type of
            // AllMoney.
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitMainEntity.FieldAllMoney]);
            this.Out_order_no = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldOut_order_no]);
            this.OperState = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldOperState]);
            this.Orderid = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldOrderid]);
            this.OperType = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldOperType]);
            this.OperResult = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldOperResult]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitMainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitMainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitMainEntity.FieldModifiedBy]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldEnabled]);
            this.FreePayMoney = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitMainEntity.FieldFreePayMoney]);
            // Returning this lets a load be chained, as in new
            // MobilePaySplitMainEntity().GetFrom(row).
            return this;
        }
        /// <summary>
        /// Same mapping as the DataRow overload, column for column and converter for converter;
        /// adding or changing a column in one overload without the other would make rows and
        /// readers load differently.
        /// </summary>
        public MobilePaySplitMainEntity GetFrom(IDataReader dataReader)
        {
            // The IDataReader indexer looks up the column by name on the current record, so each
            // Field constant must match a column returned by the query.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldName]);
            this.Transaction_id = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldTransaction_id]);
            this.PayID = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldPayID]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldOrderno]);
            this.PayForm = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldPayForm]);
            this.OperDt = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitMainEntity.FieldOperDt]);
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitMainEntity.FieldAllMoney]);
            this.Out_order_no = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldOut_order_no]);
            this.OperState = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldOperState]);
            this.Orderid = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldOrderid]);
            this.OperType = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldOperType]);
            this.OperResult = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldOperResult]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitMainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitMainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitMainEntity.FieldModifiedBy]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldEnabled]);
            this.FreePayMoney = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitMainEntity.FieldFreePayMoney]);
            // Like the DataRow overload, this returns the same instance for chaining.
            return this;
        }

        [NonSerialized]
        public static string TableName = "MobilePaySplitMain";

        /// <summary>
        /// 是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 支付订单号
        /// </summary>
        [NonSerialized]
        public static string FieldTransaction_id = "Transaction_id";

        /// <summary>
        /// 支付订单ID
        /// </summary>
        [NonSerialized]
        public static string FieldPayID = "PayID";

        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 支付平台
        /// </summary>
        [NonSerialized]
        public static string FieldPayForm = "PayForm";

        /// <summary>
        /// 申请分账时间
        /// </summary>
        [NonSerialized]
        public static string FieldOperDt = "OperDt";

        /// <summary>
        /// 分账总金额
        /// </summary>
        [NonSerialized]
        public static string FieldAllMoney = "AllMoney";

        /// <summary>
        /// 商户分账单号
        /// </summary>
        [NonSerialized]
        public static string FieldOut_order_no = "Out_order_no";

        /// <summary>
        /// 操作状态
        /// </summary>
        [NonSerialized]
        public static string FieldOperState = "OperState";

        /// <summary>
        /// 平台分账单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderid = "Orderid";

        /// <summary>
        /// 操作类型
        /// </summary>
        [NonSerialized]
        public static string FieldOperType = "OperType";

        /// <summary>
        /// 操作结果
        /// </summary>
        [NonSerialized]
        public static string FieldOperResult = "OperResult";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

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
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 解冻标识
        /// </summary>
        [NonSerialized]
        public static string FieldFreePayMoney = "FreePayMoney";
    }
}
