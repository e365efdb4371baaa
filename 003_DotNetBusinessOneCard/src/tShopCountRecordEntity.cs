/*
 * Holds one record of the tShopCountRecord table as an object with 26 string or nullable
 * properties, and fills it from ADO.NET data. The static Field strings name each column. Each
 * GetFrom overload reads every one of those columns from a DataRow, or from the current record of
 * an IDataReader, converts it with the BaseBusinessLogic helper that matches the property's type,
 * and assigns the result. The constructors that take a row, a reader or a table hand off to
 * GetFrom or GetSingle. GetList builds one new entity per table row. The only state shared between
 * instances is the static column names, which every GetFrom call reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCountRecord
    /// </summary>
    [Serializable]
    public class tShopCountRecordEntity : BaseEntity
    {
        /// <summary>
        /// These static strings are the column keys the GetFrom overloads use to index the row or
        /// reader. They are neither const nor readonly, so assigning a new value changes the lookup
        /// for every instance in the process from then on.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tShopCountRecord";
        /// <summary>
        /// Public static flag kept next to the column names. Nothing in this class reads it; it
        /// only travels with the table metadata.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCountID = "CountID";
        [NonSerialized]
        public static string FieldCashMoney = "CashMoney";
        [NonSerialized]
        public static string FieldCashRate = "CashRate";
        [NonSerialized]
        public static string FieldKindNO = "KindNO";
        [NonSerialized]
        public static string FieldKIndType = "KIndType";
        [NonSerialized]
        public static string FieldOperType = "OperType";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldActime = "Actime";
        [NonSerialized]
        public static string FieldRecMoney = "RecMoney";
        [NonSerialized]
        public static string FieldMobileRate = "MobileRate";
        [NonSerialized]
        public static string FieldGetMoney = "GetMoney";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// The last column name. Adding a column means adding a name here, a backing field, a
        /// property, and one line in each GetFrom overload. Otherwise the column is silently never
        /// loaded.
        /// </summary>
        [NonSerialized]
        public static string FieldMobileRate2 = "MobileRate2";

        /// <summary>
        /// Backing fields for the properties below. None of them is initialised, so an entity made
        /// with the parameterless constructor has every value null.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string countID;
        /// <summary>
        /// The numeric and date fields are nullable. A null here means no value was set or
        /// converted, which stays distinct from a stored 0 or minimum date.
        /// </summary>
        private decimal? cashMoney;
        private decimal? cashRate;
        private int? kindNO;
        private int? kIndType;
        private int? operType;
        private string cardno;
        private int? orderno;
        private DateTime? actime;
        private decimal? recMoney;
        private decimal? mobileRate;
        private decimal? getMoney;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private decimal? mobileRate2;

        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Each property is a plain pass-through to its field, with no validation. Any value,
            // including null, is stored as given. The ColumnAttribute pairs the property with its
            // column name and a label.
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        /// <summary>
        /// name
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// 账户ID
        /// </summary>
        [ColumnAttribute("CountID", "账户ID")]
        public string CountID
        {
            get { return this.countID; }
            set { this.countID = value; }
        }
        /// <summary>
        /// 分账金额
        /// </summary>
        [ColumnAttribute("CashMoney", "分账金额")]
        public decimal? CashMoney
        {
            get { return this.cashMoney; }
            set { this.cashMoney = value; }
        }
        /// <summary>
        /// 分账比例
        /// </summary>
        [ColumnAttribute("CashRate", "分账比例")]
        public decimal? CashRate
        {
            get { return this.cashRate; }
            set { this.cashRate = value; }
        }
        /// <summary>
        /// 付款方式ID
        /// </summary>
        [ColumnAttribute("KindNO", "付款方式ID")]
        public int? KindNO
        {
            get { return this.kindNO; }
            set { this.kindNO = value; }
        }
        /// <summary>
        /// 业务类型
        /// </summary>
        [ColumnAttribute("KIndType", "业务类型")]
        public int? KIndType
        {
            get { return this.kIndType; }
            set { this.kIndType = value; }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        [ColumnAttribute("OperType", "操作类型")]
        public int? OperType
        {
            get { return this.operType; }
            set { this.operType = value; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        [ColumnAttribute("Cardno", "付款方式")]
        public string Cardno
        {
            get { return this.cardno; }
            set { this.cardno = value; }
        }
        /// <summary>
        /// 操作单号
        /// </summary>
        [ColumnAttribute("Orderno", "操作单号")]
        public int? Orderno
        {
            get { return this.orderno; }
            set { this.orderno = value; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        [ColumnAttribute("Actime", "操作时间")]
        public DateTime? Actime
        {
            get { return this.actime; }
            set { this.actime = value; }
        }
        /// <summary>
        /// 操作金额
        /// </summary>
        [ColumnAttribute("RecMoney", "操作金额")]
        public decimal? RecMoney
        {
            get { return this.recMoney; }
            set { this.recMoney = value; }
        }
        /// <summary>
        /// 平台手续费
        /// </summary>
        [ColumnAttribute("MobileRate", "平台手续费")]
        public decimal? MobileRate
        {
            get { return this.mobileRate; }
            set { this.mobileRate = value; }
        }
        /// <summary>
        /// 实收金额
        /// </summary>
        [ColumnAttribute("GetMoney", "实收金额")]
        public decimal? GetMoney
        {
            get { return this.getMoney; }
            set { this.getMoney = value; }
        }
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        [ColumnAttribute("Description", "支付方式")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }
        /// <summary>
        /// 平台手续费2
        /// </summary>
        [ColumnAttribute("MobileRate2", "平台手续费2")]
        public decimal? MobileRate2
        {
            get { return this.mobileRate2; }
            set { this.mobileRate2 = value; }
        }

        /// <summary>
        /// Leaves every property null, for building a new record by hand before it is written
        /// anywhere.
        /// </summary>
        public tShopCountRecordEntity()
        {
        }

        /// <summary>
        /// Copies all 26 columns of the given row through GetFrom. The row must contain every
        /// column named by the Field strings.
        /// </summary>
        public tShopCountRecordEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have called Read and had
        /// it return true. The constructor does not advance the reader.
        /// </summary>
        public tShopCountRecordEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Loads only the first row of the table through GetSingle. The return value of GetSingle
        /// is dropped here, so a null or empty table leaves the new object with all properties null
        /// rather than producing null.
        /// </summary>
        public tShopCountRecordEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row of the table and returns it, or returns null when
        /// there is nothing to read.
        /// </summary>
        public tShopCountRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows are treated alike. Both return null without
            // touching any property, so an existing instance keeps its earlier values.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop only reaches the first row: the break stops after one GetFrom call. A table
            // of 3 rows copies row 0 into this instance and ignores rows 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns the same instance it was called on, so the result can be chained or compared
            // by reference with the caller's object.
            return this;
        }

        /// <summary>
        /// Turns every row of the table into its own entity. The instance GetList is called on is
        /// not read or changed; it only serves as a way to reach the method.
        /// </summary>
        public List<tShopCountRecordEntity> GetList(DataTable dataTable)
        {
            // The list starts empty, so a table with zero rows yields an empty list rather than
            // null.
            List<tShopCountRecordEntity> entities = new List<tShopCountRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. A table of
                // 3 rows gives a list of 3 separate objects in row order.
                entities.Add(new tShopCountRecordEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Overwrites every property of this instance from the row, so calling it on an already
        /// filled entity replaces all 26 earlier values and keeps none.
        /// </summary>
        public tShopCountRecordEntity GetFrom(DataRow dataRow)
        {
            // Indexing a DataRow by a name that is not among its table's columns throws
            // ArgumentException. The query behind the row therefore has to select every column
            // listed in the Field strings, not just the ones a caller needs.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CountID = BaseBusinessLogic.ConvertToString(dataRow[FieldCountID]);
            // Money and rate columns go through ConvertToDecimal, count and flag columns through
            // ConvertToInt, and time columns through ConvertToDateTime. Each helper matches the
            // nullable type of its property, so changing a property's type means changing the
            // helper on this line and on the matching line of the IDataReader overload.
            this.CashMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashMoney]);
            this.CashRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashRate]);
            this.KindNO = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNO]);
            this.KIndType = BaseBusinessLogic.ConvertToInt(dataRow[FieldKIndType]);
            this.OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.Actime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActime]);
            this.RecMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRecMoney]);
            this.MobileRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMobileRate]);
            this.GetMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGetMoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // MobileRate2 is converted with the same decimal helper as MobileRate, but from its
            // own column. The two values are independent.
            this.MobileRate2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMobileRate2]);
            // Returning this lets a caller fill an instance and use it in one expression, as in
            // new tShopCountRecordEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, but it reads the reader's current record. Both
        /// overloads must list the same columns and helpers, or the entity would differ depending
        /// on how the data was fetched.
        /// </summary>
        public tShopCountRecordEntity GetFrom(IDataReader dataReader)
        {
            // The IDataReader string indexer looks the column up in the current result set. The
            // reader has to be positioned on a record, and every named column has to be present in
            // that result set.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CountID = BaseBusinessLogic.ConvertToString(dataReader[FieldCountID]);
            this.CashMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashMoney]);
            this.CashRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashRate]);
            this.KindNO = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNO]);
            this.KIndType = BaseBusinessLogic.ConvertToInt(dataReader[FieldKIndType]);
            this.OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.Actime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActime]);
            this.RecMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRecMoney]);
            this.MobileRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMobileRate]);
            this.GetMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGetMoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.MobileRate2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMobileRate2]);
            // Returns the filled instance without moving the reader, so a loop over a result set
            // calls Read before each new entity.
            return this;
        }
    }
}
