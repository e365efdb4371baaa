/*
 * Maps one record of the MobilePaySplitFree table onto a plain object, filled from ADO.NET
 * results. Public static strings name each column, nullable private fields hold the values, and
 * each property pairs one field with a ColumnAttribute carrying the column name and a Chinese
 * label. The two GetFrom overloads are the only code that fill the object, reading every column by
 * name from a DataRow or from the current IDataReader record. The DataRow, IDataReader and
 * DataTable constructors, GetSingle and GetList all route through them. Because the column-name
 * fields are static and writable, they are state shared by every instance and every load.
 */
using System;
using System.Data;

namespace DotNet.Business.OneCard
{
    [Serializable]
    public class MobilePaySplitFreeEntity : BaseEntity
    {
        /// <summary>
        /// Leaves all 23 properties null; callers set them by hand or through one of the GetFrom
        /// overloads.
        /// </summary>
        public MobilePaySplitFreeEntity()
        { }
        #region Model
        /// <summary>
        /// TableName and the Field* strings are declared with new, so they hide any same-named
        /// static on BaseEntity, and code that reads them through the BaseEntity type gets the base
        /// value, not this table's. They are not readonly, so assigning one at run time changes the
        /// column that every later GetFrom call looks up, for all instances.
        /// </summary>
        [NonSerialized]
        public static new string TableName = "MobilePaySplitFree";

        [NonSerialized]
        public static new bool keyIsIdentity = true;

        /// <summary>
        /// Each Field* string is the exact column name the GetFrom overloads index by, so it must
        /// match what the row or reader exposes or the lookup fails. FieldPayID keeps the
        /// upper-case "ID" spelling of the column, while its backing field is payId.
        /// </summary>
        [NonSerialized]
        public static new string FieldId = "Id";
        [NonSerialized]
        public static new string FieldCode = "Code";
        [NonSerialized]
        public static new string FieldName = "Name";
        [NonSerialized]
        public static new string FieldOrderno = "Orderno";
        [NonSerialized]
        public static new string FieldSaleDt = "SaleDt";
        [NonSerialized]
        public static new string FieldAllMoney = "AllMoney";
        [NonSerialized]
        public static new string FieldPayForm = "PayForm";
        [NonSerialized]
        public static new string FieldPayID = "PayID";
        [NonSerialized]
        public static new string FieldPayBillMoney = "PayBillMoney";
        [NonSerialized]
        public static new string FieldTransaction_id = "Transaction_id";
        [NonSerialized]
        public static new string FieldOut_order_no = "Out_order_no";
        [NonSerialized]
        public static new string FieldOperState = "OperState";
        [NonSerialized]
        public static new string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static new string FieldSortCode = "SortCode";
        [NonSerialized]
        public static new string FieldDescription = "Description";
        [NonSerialized]
        public static new string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static new string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static new string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static new string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static new string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static new string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static new string FieldEnabled = "Enabled";
        [NonSerialized]
        public static new string FieldDetail_id = "Detail_id";


        /// <summary>
        /// Every value field is nullable (int?, DateTime?, Decimal?) or a string, so "not set"
        /// (null) stays distinct from a real 0 or a stored date.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private int? orderno;
        private DateTime? saleDt;
        private Decimal? allMoney;
        private int? payForm;
        private int? payId;
        private Decimal? payBillMoney;
        private string transactionId;
        private string outOrderNo;
        private int? operState;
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
        private string detailId;
        /// <summary>
        /// Each property passes straight through to its private field with no validation or
        /// conversion. The ColumnAttribute's first argument repeats the column name from the
        /// matching Field* string, and the second is its label, here primary key.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return this.orderno; }
            set { this.orderno = value; }
        }
        [ColumnAttribute("SaleDt", "售票时间")]
        public DateTime? SaleDt
        {
            get { return this.saleDt; }
            set { this.saleDt = value; }
        }
        [ColumnAttribute("AllMoney", "售票金额")]
        public Decimal? AllMoney
        {
            get { return this.allMoney; }
            set { this.allMoney = value; }
        }
        [ColumnAttribute("PayForm", "支付平台")]
        public int? PayForm
        {
            get { return this.payForm; }
            set { this.payForm = value; }
        }
        /// <summary>
        /// PayID is an int? payment order ID, separate from the string Transaction_id below, which
        /// holds the payment order number.
        /// </summary>
        [ColumnAttribute("PayID", "支付订单ID")]
        public int? PayID
        {
            get { return this.payId; }
            set { this.payId = value; }
        }
        /// <summary>
        /// Money columns use Decimal?, not double, so an amount such as 12.50 keeps exact cents
        /// when compared or summed.
        /// </summary>
        [ColumnAttribute("PayBillMoney", "移动支付金额")]
        public Decimal? PayBillMoney
        {
            get { return this.payBillMoney; }
            set { this.payBillMoney = value; }
        }
        [ColumnAttribute("Transaction_id", "支付订单号")]
        public string Transaction_id
        {
            get { return this.transactionId; }
            set { this.transactionId = value; }
        }
        [ColumnAttribute("Out_order_no", "商户分账单号")]
        public string Out_order_no
        {
            get { return this.outOrderNo; }
            set { this.outOrderNo = value; }
        }
        [ColumnAttribute("OperState", "操作状态")]
        public int? OperState
        {
            get { return this.operState; }
            set { this.operState = value; }
        }
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }
        [ColumnAttribute("Enabled", "收款来源系统")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        [ColumnAttribute("Detail_id", "平台分账明细单号")]
        public string Detail_id
        {
            get { return this.detailId; }
            set { this.detailId = value; }
        }
        #endregion Model
        #region Method
        /// <summary>
        /// Fills a new instance from one row through GetFrom(DataRow). The row's table must contain
        /// every Field* column, because DataRow's string indexer throws ArgumentException for an
        /// unknown column name.
        /// </summary>
        public MobilePaySplitFreeEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads only the reader's current record, so the caller must have called Read() and got
        /// true first. Neither this constructor nor GetFrom advances or closes the reader; moving
        /// to the next record before building the next entity is up to the caller.
        /// </summary>
        public MobilePaySplitFreeEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// Copies the first row of the table via GetSingle. GetSingle's return value is dropped
        /// here, so a null or empty table does not make the constructor fail; it yields an instance
        /// whose properties are all still null.
        /// </summary>
        public MobilePaySplitFreeEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// Loads this instance from the table's first row and returns it. With 3 rows, only row 0
        /// is copied and rows 1 and 2 are ignored. With 0 rows, or a null table, it returns null
        /// and leaves the instance's current values untouched.
        /// </summary>
        public MobilePaySplitFreeEntity GetSingle(DataTable dataTable)
        {
            // The null test runs before Rows is read, so a null table returns null instead of
            // throwing.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // A foreach with an immediate break reads just the first row, the same as Rows[0] once
            // the emptiness check has passed.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            return this;
        }
        /// <summary>
        /// Builds a fresh entity per row, in table order, and ignores the state of the instance it
        /// is called on. An empty table gives an empty list. The table must not be null: Rows is
        /// read without a check, so null throws NullReferenceException.
        /// </summary>
        public System.Collections.Generic.List<MobilePaySplitFreeEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<MobilePaySplitFreeEntity> list = new System.Collections.Generic.List<MobilePaySplitFreeEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                list.Add(new MobilePaySplitFreeEntity(dr));
            }
            return list;
        }
        /// <summary>
        /// Overwrites all 23 properties from the row in declaration order and returns this so calls
        /// can be chained, as GetSingle and the constructors do. The assignments are not atomic. If
        /// a column lookup or a conversion throws partway, say at SaleDt, then Id, Code, Name and
        /// Orderno already hold the new row's values while the rest keep the old ones.
        /// </summary>
        public MobilePaySplitFreeEntity GetFrom(DataRow dataRow)
        {
            // The shared BaseBusinessLogic helpers (ConvertToInt, ConvertToString,
            // ConvertToDateTime and ConvertToDecimal) convert each raw cell object to the
            // property's type. How DBNull and badly formatted values end up is decided by those
            // helpers, not here.
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldId]); //主键
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldCode]); //Code
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldName]); //name
            this.Orderno = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldOrderno]); //售票单号
            this.SaleDt = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitFreeEntity.FieldSaleDt]); //售票时间
            this.AllMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitFreeEntity.FieldAllMoney]); //售票金额
            this.PayForm = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldPayForm]); //支付平台
            this.PayID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldPayID]); //支付订单ID
            this.PayBillMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitFreeEntity.FieldPayBillMoney]); //移动支付金额
            this.Transaction_id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldTransaction_id]); //支付订单号
            this.Out_order_no = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldOut_order_no]); //商户分账单号
            this.OperState = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldOperState]); //操作状态
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldDeletionStateCode]); //删除标记
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldSortCode]); //排序码
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldDescription]); //备注
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldCreateBy]); //创建用户
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitFreeEntity.FieldCreateOn]); //创建日期
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldCreateUserId]); //创建用户主键
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitFreeEntity.FieldModifiedOn]); //修改日期
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldModifiedUserId]); //修改用户主键
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldModifiedBy]); //修改用户
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitFreeEntity.FieldEnabled]); //收款来源系统
            this.Detail_id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitFreeEntity.FieldDetail_id]); //平台分账明细单号
            return this;
        }
        /// <summary>
        /// Same mapping as the DataRow overload, read from the reader's current record by column
        /// name. When a column is added, renamed or removed, both overloads must change together
        /// with its Field* string, field and property.
        /// </summary>
        public MobilePaySplitFreeEntity GetFrom(IDataReader dataReader)
        {
            // Every column is looked up by name on every call, so the reader must expose each
            // Field* name; which exception a missing one raises depends on the data provider.
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldId]); //主键
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldCode]); //Code
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldName]); //name
            this.Orderno = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldOrderno]); //售票单号
            this.SaleDt = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitFreeEntity.FieldSaleDt]); //售票时间
            this.AllMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitFreeEntity.FieldAllMoney]); //售票金额
            this.PayForm = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldPayForm]); //支付平台
            this.PayID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldPayID]); //支付订单ID
            this.PayBillMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitFreeEntity.FieldPayBillMoney]); //移动支付金额
            this.Transaction_id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldTransaction_id]); //支付订单号
            this.Out_order_no = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldOut_order_no]); //商户分账单号
            this.OperState = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldOperState]); //操作状态
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldDeletionStateCode]); //删除标记
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldSortCode]); //排序码
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldDescription]); //备注
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldCreateBy]); //创建用户
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitFreeEntity.FieldCreateOn]); //创建日期
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldCreateUserId]); //创建用户主键
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitFreeEntity.FieldModifiedOn]); //修改日期
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldModifiedUserId]); //修改用户主键
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldModifiedBy]); //修改用户
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitFreeEntity.FieldEnabled]); //收款来源系统
            this.Detail_id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitFreeEntity.FieldDetail_id]); //平台分账明细单号
            return this;
        }
        #endregion Method
    }
}
