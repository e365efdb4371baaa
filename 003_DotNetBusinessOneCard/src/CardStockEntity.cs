/*
 * Maps one row of the CardStock table onto a serializable entity with 24 properties: audit fields,
 * card identifiers, build and sale dates, user references and status values. Static Field
 * constants name the columns. The two GetFrom overloads read each column by that name from a
 * DataRow or from an IDataReader's current record and convert it with the BaseBusinessLogic helper
 * for the property's type. The constructors forward to GetFrom or GetSingle. GetSingle loads this
 * instance from a table's first row, and GetList produces a new entity for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡片库存实体类：表 CardStock 的一行。
    /// </summary>
    [Serializable]
    public class CardStockEntity : BaseEntity
    {
        /// <summary>
        /// Static and shared by every instance; since it is not readonly, an assignment changes it
        /// for the whole process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CardStock";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// One constant per column, 24 in all, in the same order as the properties and GetFrom.
        /// Their values are the keys used to index the row or reader, so each must equal the real
        /// column name, including the underscore in Kind_no.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldLogicCode = "LogicCode";
        [NonSerialized]
        public static string FieldUseMode = "UseMode";
        [NonSerialized]
        public static string FieldBuildDate = "BuildDate";
        [NonSerialized]
        public static string FieldBuildUserID = "BuildUserID";
        [NonSerialized]
        public static string FieldLevelUserID = "LevelUserID";
        [NonSerialized]
        public static string FieldMediumType = "MediumType";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldStatus = "Status";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldSaleDate = "SaleDate";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// Each property is a string or a Nullable type, so all of them start as null until GetFrom
        /// runs.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [ColumnAttribute("CreateOn", "CreateOn")]
        public Nullable<DateTime> CreateOn { get; set; }
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public Nullable<DateTime> ModifiedOn { get; set; }
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("Cardno", "Cardno")]
        public string Cardno { get; set; }
        [ColumnAttribute("LogicCode", "LogicCode")]
        public string LogicCode { get; set; }
        [ColumnAttribute("UseMode", "UseMode")]
        public string UseMode { get; set; }
        /// <summary>
        /// BuildDate and SaleDate are Nullable&lt;DateTime&gt; and are read with ConvertToDateTime.
        /// </summary>
        [ColumnAttribute("BuildDate", "BuildDate")]
        public Nullable<DateTime> BuildDate { get; set; }
        /// <summary>
        /// BuildUserID is a Nullable&lt;int&gt;, while LevelUserID below and CreateUserId above are
        /// strings. Comparing these user ids across columns therefore needs a conversion.
        /// </summary>
        [ColumnAttribute("BuildUserID", "BuildUserID")]
        public Nullable<int> BuildUserID { get; set; }
        [ColumnAttribute("LevelUserID", "LevelUserID")]
        public string LevelUserID { get; set; }
        [ColumnAttribute("MediumType", "MediumType")]
        public Nullable<int> MediumType { get; set; }
        [ColumnAttribute("Kind_no", "Kind_no")]
        public Nullable<int> Kind_no { get; set; }
        [ColumnAttribute("Status", "Status")]
        public Nullable<int> Status { get; set; }
        [ColumnAttribute("Orderno", "Orderno")]
        public Nullable<int> Orderno { get; set; }
        [ColumnAttribute("SaleDate", "SaleDate")]
        public Nullable<DateTime> SaleDate { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves all properties null for callers that fill the entity themselves.
        /// </summary>
        public CardStockEntity()
        {
        }

        public CardStockEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Uses the reader's current record, so Read() must already have been called on it.
        /// </summary>
        public CardStockEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's null return for a null or empty table is discarded. The entity is still
        /// created, with every property left null.
        /// </summary>
        public CardStockEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Loads row 0 and returns this instance. For a null or empty table it returns null and
        /// changes nothing. With a four-row table, rows 1 to 3 are ignored.
        /// </summary>
        public CardStockEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a separate new entity for each row, in row order, without touching this instance.
        /// An empty table yields an empty list, while a null table throws because Rows is read
        /// without a check.
        /// </summary>
        public List<CardStockEntity> GetList(DataTable dataTable)
        {
            List<CardStockEntity> entitys = new List<CardStockEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CardStockEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Replaces every property declared in this class from its column, so no value from a
        /// previous load remains. A DataRow indexed by a missing column name throws
        /// ArgumentException, so the row must contain all 24 columns.
        /// </summary>
        public CardStockEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            LogicCode = BaseBusinessLogic.ConvertToString(dataRow[FieldLogicCode]);
            UseMode = BaseBusinessLogic.ConvertToString(dataRow[FieldUseMode]);
            BuildDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBuildDate]);
            BuildUserID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuildUserID]);
            LevelUserID = BaseBusinessLogic.ConvertToString(dataRow[FieldLevelUserID]);
            MediumType = BaseBusinessLogic.ConvertToInt(dataRow[FieldMediumType]);
            // Kind_no, Status and Orderno are read with ConvertToInt to match their Nullable<int>
            // properties.
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDate]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Returns the same instance so callers such as GetSingle can load and return it in one
            // step.
            return this;
        }

        /// <summary>
        /// Uses the same field-by-field mapping as the DataRow overload, but against the reader's
        /// current record. Both overloads must change together when a column is added or retyped.
        /// </summary>
        public CardStockEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            LogicCode = BaseBusinessLogic.ConvertToString(dataReader[FieldLogicCode]);
            UseMode = BaseBusinessLogic.ConvertToString(dataReader[FieldUseMode]);
            BuildDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBuildDate]);
            BuildUserID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuildUserID]);
            LevelUserID = BaseBusinessLogic.ConvertToString(dataReader[FieldLevelUserID]);
            MediumType = BaseBusinessLogic.ConvertToInt(dataReader[FieldMediumType]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDate]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            return this;
        }
        #endregion
    }
}
