/*
 * Maps one row of the tReportPrinter table onto a typed object and back out of ADO.NET data
 * sources. Each column name lives in a static Field* string. Both GetFrom overloads use these
 * names to read a DataRow or the current IDataReader record. They pass each value through a
 * BaseBusinessLogic conversion helper into a nullable int, string or DateTime property. The
 * constructors hand off to GetFrom or GetSingle, and GetList builds one new entity per row.
 * Properties are plain get/set wrappers with no checks, so an entity holds whatever was last
 * loaded or assigned.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;

using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tReportPrinter - 
    /// </summary>
    [Serializable]
    public class tReportPrinterEntity : BaseEntity
    {

        /// <summary>
        /// 表名
        /// </summary>
		[NonSerialized]
        public static string TableName = "tReportPrinter";

        #region Model

		/// <summary>
		/// Backing fields for the sixteen mapped columns. The int and DateTime fields are nullable,
		/// so an entity made with the parameterless constructor starts with every value null rather
		/// than 0 or DateTime.MinValue.
		/// </summary>
		private int? id;
		private string name;
		private string code;
		private string tReportInfo;
		private string compterNM;
		private string printerNM;
		private int? enabled;
		private int? deletionStateCode;
		private int? sortCode;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;

		/// <summary>
		///主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
        /// <summary>
        /// The first attribute argument repeats the value of FieldId. Renaming a column means
        /// changing both the static string and this attribute, or they will disagree.
        /// </summary>
        [ColumnAttribute("Id","主键")]
		public int? Id
		{
            get { return id; }
			set { id = value; }
		}

		/// <summary>
		///Name
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";
        [ColumnAttribute("Name","Name")]
		public string Name
		{
            get { return name; }
			set { name = value; }
		}

		/// <summary>
		///编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";
        [ColumnAttribute("Code","编号")]
		public string Code
		{
            get { return code; }
			set { code = value; }
		}

		/// <summary>
		///报表编号
		/// </summary>
		[NonSerialized]
		public static string FieldTReportInfo = "TReportInfo";
        /// <summary>
        /// Held as a plain string. This class does not parse or validate it, so any text loaded
        /// from the column is kept as is.
        /// </summary>
        [ColumnAttribute("TReportInfo","报表编号")]
		public string TReportInfo
		{
            get { return tReportInfo; }
			set { tReportInfo = value; }
		}

		/// <summary>
		///计算机名称
		/// </summary>
		[NonSerialized]
		public static string FieldCompterNM = "CompterNM";
        [ColumnAttribute("CompterNM","计算机名称")]
		public string CompterNM
		{
            get { return compterNM; }
			set { compterNM = value; }
		}

		/// <summary>
		///打印机
		/// </summary>
		[NonSerialized]
		public static string FieldPrinterNM = "PrinterNM";
        [ColumnAttribute("PrinterNM","打印机")]
		public string PrinterNM
		{
            get { return printerNM; }
			set { printerNM = value; }
		}

		/// <summary>
		///有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
        /// <summary>
        /// Stored as a raw nullable int. Nothing here limits it to particular values such as 0 or
        /// 1.
        /// </summary>
        [ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
            get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		///删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// Loaded and stored like any other column. This class never filters or acts on its value.
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
            get { return deletionStateCode; }
			set { deletionStateCode = value; }
		}

		/// <summary>
		///排序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
            get { return sortCode; }
			set { sortCode = value; }
		}

		/// <summary>
		///备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";
        [ColumnAttribute("Description","备注")]
		public string Description
		{
            get { return description; }
			set { description = value; }
		}

		/// <summary>
		///创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
        [ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
            get { return createOn; }
			set { createOn = value; }
		}

		/// <summary>
		///创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
        [ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
            get { return createUserId; }
			set { createUserId = value; }
		}

		/// <summary>
		///创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
        [ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
            get { return createBy; }
			set { createBy = value; }
		}

		/// <summary>
		///修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
        [ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
            get { return modifiedOn; }
			set { modifiedOn = value; }
		}

		/// <summary>
		///修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
            get { return modifiedUserId; }
			set { modifiedUserId = value; }
		}

		/// <summary>
		///修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
        [ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
            get { return modifiedBy; }
			set { modifiedBy = value; }
		}
        #endregion

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public tReportPrinterEntity()
        {
		}

        /// <summary>
        /// DataRow constructor
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tReportPrinterEntity(DataRow dataRow)
        {
            // Fills every property from the row at construction time. A column missing from the
            // row's table makes the DataRow indexer throw, so construction fails.
            GetFrom(dataRow);
        }

        /// <summary>
        /// IDataReader constructor
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tReportPrinterEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only. The caller must already have called Read and
            // got true, because this does not advance the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// DataTable constructor
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tReportPrinterEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. A null or empty table therefore
            // still yields a constructed entity, with every property left null.
            GetSingle(dataTable);
        }
        #endregion

        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体</returns>
        public tReportPrinterEntity GetSingle(DataTable dataTable)
        {
            // Guards against both a null table and one with zero rows. In either case the method
            // returns null instead of this, and no property changes.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used. For a table of 5 rows, the fields come from row 0 and
            // rows 1 to 4 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled in place. The result and the caller's
            // object are one object, not a copy.
            return this;
        }

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体List</returns>
        public List<tReportPrinterEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle, this has no null check: dataTable must not be null. The instance
            // it is called on is neither read nor changed.
            List<tReportPrinterEntity> entityList = new List<tReportPrinterEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes a separate entity through the DataRow constructor, keeping
                // table order. A 3-row table gives a list of 3, and an empty table gives an empty
                // list.
                entityList.Add(new tReportPrinterEntity(dataRow));
            }
            return entityList;
        }

		/// <summary>
		/// 把DataRow的值赋于这个实体类
		/// </summary>
		/// <param name="dataRow">DataRow</param>
        public tReportPrinterEntity GetFrom(DataRow dataRow)
        {
			// Overwrites all sixteen properties, so no value from an earlier load survives. Column
			// lookups use the Field* strings, so every one of those columns must exist in the
			// row's table. The assignments are independent, so their order does not matter.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			TReportInfo = BaseBusinessLogic.ConvertToString(dataRow[FieldTReportInfo]);
			CompterNM = BaseBusinessLogic.ConvertToString(dataRow[FieldCompterNM]);
			PrinterNM = BaseBusinessLogic.ConvertToString(dataRow[FieldPrinterNM]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// Date columns go through ConvertToDateTime. String columns use ConvertToString and
			// numeric columns use ConvertToInt, matching each property's declared type.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets callers chain the load, as in new
            // tReportPrinterEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 把IDataReader的值赋于这个实体类
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tReportPrinterEntity GetFrom(IDataReader dataReader)
        {
			// Same mapping as the DataRow overload, keyed by column name rather than position. The
			// reader's column order does not matter, but every Field* name must be present in the
			// result set.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			TReportInfo = BaseBusinessLogic.ConvertToString(dataReader[FieldTReportInfo]);
			CompterNM = BaseBusinessLogic.ConvertToString(dataReader[FieldCompterNM]);
			PrinterNM = BaseBusinessLogic.ConvertToString(dataReader[FieldPrinterNM]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this, so the constructor and chained calls get the same instance back.
            return this;
        }
    }
}
