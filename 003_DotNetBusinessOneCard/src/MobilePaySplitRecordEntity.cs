/*
 * Holds one row of the MobilePaySplitRecord table as an entity with nullable fields and
 * pass-through properties, and fills itself from ADO.NET sources. Data comes in through the
 * constructors or the public GetFrom overloads. A DataRow, or the current IDataReader record, is
 * read column by column, using the static Field* strings as keys and the BaseBusinessLogic
 * converters to turn each cell into the property's type. GetSingle loads only the first row of a
 * DataTable into this instance, while GetList builds a separate entity for each row through the
 * DataRow constructor. The Field* name strings are static, so every instance shares one column
 * mapping, and the properties do no checking of their own.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 移动支付分账记录
    /// </summary>
    [Serializable]
    public class MobilePaySplitRecordEntity : BaseEntity
    {
        #region 字段
        /// <summary>
        /// Backing fields, one per table column. Every value-type field is nullable, so an entity
        /// can hold "no value" apart from 0, 0m or DateTime.MinValue. What a database NULL turns
        /// into when loading is decided by the BaseBusinessLogic converters, not here.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private int? orderno;
        /// <summary>
        /// saleDt and the other DateTime? fields keep whatever date and time the converter
        /// produced; no time zone or date-only rounding is applied in this class.
        /// </summary>
        private DateTime? saleDt;
        private int? kindNo;
        private string cardno;
        /// <summary>
        /// validateDT1 and validateDT2 are separate nullable dates. Nothing in this class requires
        /// the first to come before the second, or both to be set together.
        /// </summary>
        private DateTime? validateDT1;
        private DateTime? validateDT2;
        /// <summary>
        /// allMoney, payMoney and payBillMoney use decimal?, so money amounts stay exact decimals
        /// rather than floating-point values.
        /// </summary>
        private decimal? allMoney;
        private int? splitAccpuntID;
        private string splitAccpunt;
        private decimal? payMoney;
        private int? payForm;
        private int? payID;
        private decimal? payBillMoney;
        /// <summary>
        /// The underscore names (transaction_id, out_order_no, out_order_no2, detail_id) follow the
        /// column names as they stand, and the matching Field* strings are used for the lookups.
        /// </summary>
        private string transaction_id;
        private string out_order_no;
        private int? operState;
        private string applyID;
        private string des;
        private string out_order_no2;
        /// <summary>
        /// deletionStateCode, sortCode and enabled are plain int? values. Any meaning of particular
        /// numbers lives outside this class.
        /// </summary>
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
        /// <summary>
        /// detail_id is the last column read by both GetFrom overloads. A new field must also be
        /// added to each of them to be loaded.
        /// </summary>
        private string detail_id;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MobilePaySplitRecordEntity()
        { }
        /// <summary>
        /// 使用DataRow的构造函数
        /// </summary>
        /// <param name="dataRow">DataRow对象</param>
        public MobilePaySplitRecordEntity(DataRow dataRow)
        {
            // Delegates straight to GetFrom. Every column named by a Field* string must exist in
            // the row's table, or the DataRow string indexer throws ArgumentException partway
            // through, leaving some properties set and others not.
            GetFrom(dataRow);
        }
        /// <summary>
        /// 使用IDataReader的构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader对象</param>
        public MobilePaySplitRecordEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a record, meaning Read has returned true.
            // Only that current record is copied. The reader is neither advanced nor closed here,
            // so the caller keeps ownership of it and decides when to move on.
            GetFrom(dataReader);
        }
        /// <summary>
        /// 使用DataTable的构造函数
        /// </summary>
        /// <param name="dataTable">DataTable对象</param>
        public MobilePaySplitRecordEntity(DataTable dataTable)
        {
            // The value GetSingle returns is ignored. For a null or empty table it returns null
            // without touching any field, so this constructor then yields an entity whose
            // properties are all null instead of failing.
            GetSingle(dataTable);
        }
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "MobilePaySplitRecord";
        /// <summary>
        /// 主键可以是自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 从DataTable中获取单个实体,默认取第一行
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public MobilePaySplitRecordEntity GetSingle(DataTable dataTable)
        {
            // Null and zero rows are handled alike. The null test must come first, because Rows on
            // a null table would throw; || short-circuits, so Rows.Count is only read when a table
            // exists.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Returns null instead of this, so a caller using the result can tell "nothing
                // loaded" from a loaded entity. The fields of this instance stay as they were
                // before the call.
                return null;
            }

            // The loop exits at once after the first row, so only row 0 is read. A table with 3
            // rows loads exactly the same values as a table holding just its first row.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Overwrites every mapped property of this instance, so values set before the call
                // are replaced by the row's values.
                GetFrom(dr);
                // Without this break, each later row would overwrite the previous one and the last
                // row's values would win.
                break;
            }
            // Returns the same instance that was filled, not a new object. The caller and this
            // entity share one state, so later changes through either reference show in both.
            return this;
        }

        /// <summary>
        /// 从DataTable中获取对象列表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<MobilePaySplitRecordEntity> GetList(DataTable dataTable)
        {
            // The list is built without reading or changing any field of this instance. The
            // instance only serves as a way to reach the method.
            List<MobilePaySplitRecordEntity> entitys = new List<MobilePaySplitRecordEntity>();
            // Unlike GetSingle, there is no null test here, so the table must not be null. A table
            // with zero rows simply gives an empty list.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so list order
                // follows the table's row order and no instance is shared between entries. For 2
                // rows, the result holds 2 distinct objects.
                entitys.Add(new MobilePaySplitRecordEntity(dr));
            }
            // The list is newly created on each call, so the caller owns it and may change it
            // freely.
            return entitys;
        }

        /// <summary>
        /// 从DataRow给当前对象赋值
        /// </summary>
        /// <param name="dataRow">DataRow对象</param>
        public MobilePaySplitRecordEntity GetFrom(DataRow dataRow)
        {
            // Each cell is looked up by the column name held in its static Field* string, then
            // passed through the BaseBusinessLogic converter that matches the property's type. The
            // assignments do not depend on one another, so their order does not affect the result.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);                           // 主键 
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);                    // Code 
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);                    // name 
            // Orderno and KindNo go through ConvertToInt into int?, the same path used for every
            // integer column.
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);                 // 售票单号 
            this.SaleDt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDt]);              // 售票时间 
            this.KindNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNo]);                   // 票类ID 
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);                // 票号 
            this.ValidateDT1 = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidateDT1]);    // 门票有效期起始 
            this.ValidateDT2 = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldValidateDT2]);    // 门票有效期结束 
            // Money columns go through ConvertToDecimal, so AllMoney, PayMoney and PayBillMoney
            // end up as decimal? amounts.
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney]);           // 售票金额 
            this.SplitAccpuntID = BaseBusinessLogic.ConvertToInt(dataRow[FieldSplitAccpuntID]);   // 分账账户ID 
            this.SplitAccpunt = BaseBusinessLogic.ConvertToString(dataRow[FieldSplitAccpunt]);    // 分账账户账号 
            this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPayMoney]);           // 分账金额 
            this.PayForm = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayForm]);                 // 支付平台 
            this.PayID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayID]);                     // 支付订单ID 
            this.PayBillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPayBillMoney]);   // 移动支付金额 
            // Transaction_id, Out_order_no, ApplyID, Out_order_no2 and Detail_id are read as
            // strings, while the integer-typed PayID goes through ConvertToInt.
            this.Transaction_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTransaction_id]);    // 支付订单号 
            this.Out_order_no = BaseBusinessLogic.ConvertToString(dataRow[FieldOut_order_no]);    // 商户分账单号 
            this.OperState = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperState]);             // 操作状态 
            this.ApplyID = BaseBusinessLogic.ConvertToString(dataRow[FieldApplyID]);              // 分账申请单ID 
            this.Des = BaseBusinessLogic.ConvertToString(dataRow[FieldDes]);                      // 分账描述 
            this.Out_order_no2 = BaseBusinessLogic.ConvertToString(dataRow[FieldOut_order_no2]);  // 原商户分账单号 
            // The row's DeletionStateCode is copied like any other column; rows are not skipped or
            // filtered here whatever its value is.
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);    // 删除标记 
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);               // 排序码 
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);      // 备注 
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);            // 创建用户 
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);          // 创建日期 
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);    // 创建用户主键 
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);      // 修改日期 
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);    // 修改用户主键 
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);        // 修改用户 
            // The Enabled column is converted with ConvertToInt and stored as int?, like the other
            // integer columns.
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);                 // 收款来源系统 
            this.Detail_id = BaseBusinessLogic.ConvertToString(dataRow[FieldDetail_id]);          // 平台分账明细单号 
            // Returning this lets a call be chained. GetSingle relies on the same instance being
            // filled, not on this return value.
            return this;
        }

        /// <summary>
        /// 从IDataReader给当前对象赋值
        /// </summary>
        /// <param name="dataReader"></param>
        public MobilePaySplitRecordEntity GetFrom(IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, but it reads by name from the reader's current
            // record. The two overloads must be kept in step when a column is added or removed, or
            // entities built from one source would lack the new property.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);                           // 主键 
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);                    // Code 
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);                    // name 
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);                 // 售票单号 
            this.SaleDt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDt]);              // 售票时间 
            this.KindNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNo]);                   // 票类ID 
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);                // 票号 
            this.ValidateDT1 = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidateDT1]);    // 门票有效期起始 
            this.ValidateDT2 = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldValidateDT2]);    // 门票有效期结束 
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney]);           // 售票金额 
            this.SplitAccpuntID = BaseBusinessLogic.ConvertToInt(dataReader[FieldSplitAccpuntID]);   // 分账账户ID 
            this.SplitAccpunt = BaseBusinessLogic.ConvertToString(dataReader[FieldSplitAccpunt]);    // 分账账户账号 
            // PayMoney and the other decimal columns use the same converter here as in the DataRow
            // overload, so both sources give the same value for the same cell.
            this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPayMoney]);           // 分账金额 
            this.PayForm = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayForm]);                 // 支付平台 
            this.PayID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayID]);                     // 支付订单ID 
            this.PayBillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPayBillMoney]);   // 移动支付金额 
            this.Transaction_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTransaction_id]);    // 支付订单号 
            this.Out_order_no = BaseBusinessLogic.ConvertToString(dataReader[FieldOut_order_no]);    // 商户分账单号 
            this.OperState = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperState]);             // 操作状态 
            this.ApplyID = BaseBusinessLogic.ConvertToString(dataReader[FieldApplyID]);              // 分账申请单ID 
            this.Des = BaseBusinessLogic.ConvertToString(dataReader[FieldDes]);                      // 分账描述 
            this.Out_order_no2 = BaseBusinessLogic.ConvertToString(dataReader[FieldOut_order_no2]);  // 原商户分账单号 
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);    // 删除标记 
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);               // 排序码 
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);      // 备注 
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);            // 创建用户 
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);          // 创建日期 
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);    // 创建用户主键 
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);      // 修改日期 
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);    // 修改用户主键 
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);        // 修改用户 
            // Enabled is read the same way as in the DataRow overload.
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);                 // 收款来源系统 
            this.Detail_id = BaseBusinessLogic.ConvertToString(dataReader[FieldDetail_id]);          // 平台分账明细单号 
            // Returns this, and the reader stays on the same record. Moving to the next row is
            // left to the caller.
            return this;
        }


        #endregion

        #region 属性

        /// <summary>
        ///  主键 
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Plain accessor over the backing field with no validation. Any value, including null,
            // is stored as given and read back unchanged.
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        ///  Code 
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        ///  name 
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        ///  售票单号 
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            // Orderno is an int? column, so an order number too large for int cannot be held here.
            get { return orderno; }
            set { orderno = value; }
        }

        /// <summary>
        ///  售票时间 
        /// </summary>
        [ColumnAttribute("SaleDt", "售票时间")]
        public DateTime? SaleDt
        {
            get { return saleDt; }
            set { saleDt = value; }
        }

        /// <summary>
        ///  票类ID 
        /// </summary>
        [ColumnAttribute("KindNo", "票类ID")]
        public int? KindNo
        {
            get { return kindNo; }
            set { kindNo = value; }
        }

        /// <summary>
        ///  票号 
        /// </summary>
        [ColumnAttribute("Cardno", "票号")]
        public string Cardno
        {
            get { return cardno; }
            set { cardno = value; }
        }

        /// <summary>
        ///  门票有效期起始 
        /// </summary>
        [ColumnAttribute("ValidateDT1", "门票有效期起始")]
        public DateTime? ValidateDT1
        {
            // Setting ValidateDT1 does not check it against ValidateDT2. Any pair of dates, or
            // either one alone, is accepted.
            get { return validateDT1; }
            set { validateDT1 = value; }
        }

        /// <summary>
        ///  门票有效期结束 
        /// </summary>
        [ColumnAttribute("ValidateDT2", "门票有效期结束")]
        public DateTime? ValidateDT2
        {
            get { return validateDT2; }
            set { validateDT2 = value; }
        }

        /// <summary>
        ///  售票金额 
        /// </summary>
        [ColumnAttribute("AllMoney", "售票金额")]
        public decimal? AllMoney
        {
            // Amounts are stored as given. Nothing here checks that values are non-negative or
            // that the other amount properties relate to AllMoney in any way.
            get { return allMoney; }
            set { allMoney = value; }
        }

        /// <summary>
        ///  分账账户ID 
        /// </summary>
        [ColumnAttribute("SplitAccpuntID", "分账账户ID")]
        public int? SplitAccpuntID
        {
            get { return splitAccpuntID; }
            set { splitAccpuntID = value; }
        }

        /// <summary>
        ///  分账账户账号 
        /// </summary>
        [ColumnAttribute("SplitAccpunt", "分账账户账号")]
        public string SplitAccpunt
        {
            get { return splitAccpunt; }
            set { splitAccpunt = value; }
        }

        /// <summary>
        ///  分账金额 
        /// </summary>
        [ColumnAttribute("PayMoney", "分账金额")]
        public decimal? PayMoney
        {
            get { return payMoney; }
            set { payMoney = value; }
        }

        /// <summary>
        ///  支付平台 
        /// </summary>
        [ColumnAttribute("PayForm", "支付平台")]
        public int? PayForm
        {
            // PayForm holds a bare int?; no set of allowed values is defined or checked in this
            // class.
            get { return payForm; }
            set { payForm = value; }
        }

        /// <summary>
        ///  支付订单ID 
        /// </summary>
        [ColumnAttribute("PayID", "支付订单ID")]
        public int? PayID
        {
            get { return payID; }
            set { payID = value; }
        }

        /// <summary>
        ///  移动支付金额 
        /// </summary>
        [ColumnAttribute("PayBillMoney", "移动支付金额")]
        public decimal? PayBillMoney
        {
            get { return payBillMoney; }
            set { payBillMoney = value; }
        }

        /// <summary>
        ///  支付订单号 
        /// </summary>
        [ColumnAttribute("Transaction_id", "支付订单号")]
        public string Transaction_id
        {
            get { return transaction_id; }
            set { transaction_id = value; }
        }

        /// <summary>
        ///  商户分账单号 
        /// </summary>
        [ColumnAttribute("Out_order_no", "商户分账单号")]
        public string Out_order_no
        {
            get { return out_order_no; }
            set { out_order_no = value; }
        }

        /// <summary>
        ///  操作状态 
        /// </summary>
        [ColumnAttribute("OperState", "操作状态")]
        public int? OperState
        {
            // OperState is a bare int? too, and its state values are neither listed nor checked
            // here.
            get { return operState; }
            set { operState = value; }
        }

        /// <summary>
        ///  分账申请单ID 
        /// </summary>
        [ColumnAttribute("ApplyID", "分账申请单ID")]
        public string ApplyID
        {
            get { return applyID; }
            set { applyID = value; }
        }

        /// <summary>
        ///  分账描述 
        /// </summary>
        [ColumnAttribute("Des", "分账描述")]
        public string Des
        {
            get { return des; }
            set { des = value; }
        }

        /// <summary>
        ///  原商户分账单号 
        /// </summary>
        [ColumnAttribute("Out_order_no2", "原商户分账单号")]
        public string Out_order_no2
        {
            get { return out_order_no2; }
            set { out_order_no2 = value; }
        }

        /// <summary>
        ///  删除标记 
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            // The deletion flag is only stored. Queries or callers must apply any filtering on it
            // themselves.
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }

        /// <summary>
        ///  排序码 
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }

        /// <summary>
        ///  备注 
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        ///  创建用户 
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        /// <summary>
        ///  创建日期 
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }

        /// <summary>
        ///  创建用户主键 
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        /// <summary>
        ///  修改日期 
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        /// <summary>
        ///  修改用户主键 
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }

        /// <summary>
        ///  修改用户 
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        /// <summary>
        ///  收款来源系统 
        /// </summary>
        [ColumnAttribute("Enabled", "收款来源系统")]
        public int? Enabled
        {
            // The setter stores the value unchanged. Both the property and the column it is read
            // from are named Enabled.
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        ///  平台分账明细单号 
        /// </summary>
        [ColumnAttribute("Detail_id", "平台分账明细单号")]
        public string Detail_id
        {
            // A new column needs a backing field, a property with ColumnAttribute, a Field* name
            // string and a line in each GetFrom overload.
            get { return detail_id; }
            set { detail_id = value; }
        }


        #endregion

        #region 其他属性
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
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 售票时间
        /// </summary>
        [NonSerialized]
        public static string FieldSaleDt = "SaleDt";
        /// <summary>
        /// 票类ID
        /// </summary>
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        /// <summary>
        /// 票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 门票有效期起始
        /// </summary>
        [NonSerialized]
        public static string FieldValidateDT1 = "ValidateDT1";
        /// <summary>
        /// 门票有效期结束
        /// </summary>
        [NonSerialized]
        public static string FieldValidateDT2 = "ValidateDT2";
        /// <summary>
        /// 售票金额
        /// </summary>
        [NonSerialized]
        public static string FieldAllMoney = "AllMoney";
        /// <summary>
        /// 分账账户ID
        /// </summary>
        [NonSerialized]
        public static string FieldSplitAccpuntID = "SplitAccpuntID";
        /// <summary>
        /// 分账账户账号
        /// </summary>
        [NonSerialized]
        public static string FieldSplitAccpunt = "SplitAccpunt";
        /// <summary>
        /// 分账金额
        /// </summary>
        [NonSerialized]
        public static string FieldPayMoney = "PayMoney";
        /// <summary>
        /// 支付平台
        /// </summary>
        [NonSerialized]
        public static string FieldPayForm = "PayForm";
        /// <summary>
        /// 支付订单ID
        /// </summary>
        [NonSerialized]
        public static string FieldPayID = "PayID";
        /// <summary>
        /// 移动支付金额
        /// </summary>
        [NonSerialized]
        public static string FieldPayBillMoney = "PayBillMoney";
        /// <summary>
        /// 支付订单号
        /// </summary>
        [NonSerialized]
        public static string FieldTransaction_id = "Transaction_id";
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
        /// 分账申请单ID
        /// </summary>
        [NonSerialized]
        public static string FieldApplyID = "ApplyID";
        /// <summary>
        /// 分账描述
        /// </summary>
        [NonSerialized]
        public static string FieldDes = "Des";
        /// <summary>
        /// 原商户分账单号
        /// </summary>
        [NonSerialized]
        public static string FieldOut_order_no2 = "Out_order_no2";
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
        /// 收款来源系统
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 平台分账明细单号
        /// </summary>
        [NonSerialized]
        public static string FieldDetail_id = "Detail_id";
        #endregion
    }
}
