/*
 * Holds one ticket row in memory and fills it from ADO.NET data. The static Field* strings name
 * the table's columns, the private fields hold the values, and GetFrom copies a DataRow into them
 * through the BaseBusinessLogic converters. The DataTable constructor goes through GetSingle,
 * which takes only the first row. Because of those converters, integer columns that are null in
 * the database arrive as 0 rather than null, while decimal, date and text columns arrive as null.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// TicketEntity
    /// 入场券表
    /// </summary>
    [Serializable]
    public class TicketEntity
    {
        /// <summary>
        /// These are the column names GetFrom uses as DataRow indexers, so each must equal the
        /// column name in the result set. They are static and not readonly, so a change at run time
        /// affects every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "Ticket"; // 表名
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCompanyId = "CompanyId";
        [NonSerialized]
        public static string FieldFullname = "Fullname";
        [NonSerialized]
        public static string FieldCategoryId = "CategoryId";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldPrePay = "PrePay";
        [NonSerialized]
        public static string FieldBuy = "Buy";
        [NonSerialized]
        public static string FieldListInfo = "ListInfo";
        [NonSerialized]
        public static string FieldViewInfo = "ViewInfo";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Nullable, but GetFrom stores 0 for a null Id column, so null here only means the entity
        /// was never filled from a row.
        /// </summary>
        private int? id;//Id
        private string code;//代码
        private int? companyId;//公司Id
        private string fullname;//门票名称
        private int? categoryId;//类别Id
        /// <summary>
        /// Money amounts stay null when the column is null or empty, unlike the int fields, so
        /// callers must handle null before doing arithmetic with Price, PrePay or Buy.
        /// </summary>
        private decimal? price;//票价
        private decimal? prePay;//预付金额
        private decimal? buy;//实收金额
        private string listInfo;//列表信息
        private string viewInfo;//详细信息
        private int? sortCode;//排序码
        /// <summary>
        /// Read through ConvertToInt like Enabled, so a boolean column gives 1 or 0 and a null
        /// column gives 0.
        /// </summary>
        private int? deletionStateCode;//删除标记
        private int? enabled;//有效
        private string description;//说明
        /// <summary>
        /// Timestamps come through ConvertToDateTime, so an empty column yields null rather than a
        /// default date.
        /// </summary>
        private DateTime? createOn;//创建时间
        /// <summary>
        /// User id columns are kept as strings whatever their database type, since ConvertToString
        /// calls ToString on the value.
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
            get { return this.id; }
            set { this.id = value; }
        }

        ///<summary>
        /// 代码
        ///</summary>
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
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
        /// 门票名称
        ///</summary>
        public string Fullname
        {
            get { return this.fullname; }
            set { this.fullname = value; }
        }

        ///<summary>
        /// 类别Id
        ///</summary>
        public int? CategoryId
        {
            get { return this.categoryId; }
            set { this.categoryId = value; }
        }

        ///<summary>
        /// 票价
        ///</summary>
        public decimal? Price
        {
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
        /// 列表信息
        ///</summary>
        public string ListInfo
        {
            get { return this.listInfo; }
            set { this.listInfo = value; }
        }

        ///<summary>
        /// 详细信息
        ///</summary>
        public string ViewInfo
        {
            get { return this.viewInfo; }
            set { this.viewInfo = value; }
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
        public TicketEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">datatable</param>
        public TicketEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded. With a null or empty table, the
            // constructor still yields an instance whose fields are all null: new
            // TicketEntity(emptyTable).Id is null, while a row with a null Id gives 0, and that
            // difference is how "no row" is told apart.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 将datatable转成实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public TicketEntity GetSingle(DataTable dataTable)
        {
            // Null and empty tables both return null without touching any field.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Only the first row is read, because break stops the loop after it; a table with
                // three rows fills the entity from row 0 and ignores the rest.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                return this;
            }
            return null;
        }

        /// <summary>
        /// 从dataRow中赋值
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public TicketEntity GetFrom(DataRow dataRow)
        {
            // All 20 columns must be present in the row's table, since the string indexer throws
            // ArgumentException for an unknown column name. Values are converted one column at a
            // time, so a failed conversion leaves the earlier fields already overwritten.
            this.id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.companyId = BaseBusinessLogic.ConvertToInt(dataRow[FieldCompanyId]);
            this.fullname = BaseBusinessLogic.ConvertToString(dataRow[FieldFullname]);
            this.categoryId = BaseBusinessLogic.ConvertToInt(dataRow[FieldCategoryId]);
            // Convert.ToDecimal accepts numeric columns and numeric strings; a non-numeric string
            // throws FormatException.
            this.price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.prePay = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrePay]);
            this.buy = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBuy]);
            this.listInfo = BaseBusinessLogic.ConvertToString(dataRow[FieldListInfo]);
            this.viewInfo = BaseBusinessLogic.ConvertToString(dataRow[FieldViewInfo]);
            this.sortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.deletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // A string column is parsed by Convert.ToDateTime using the current culture's date
            // format.
            this.createOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.createUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.createBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.modifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.modifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.modifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns this, so GetSingle and other callers can use the filled instance directly.
            return this;
        }
    }
}
