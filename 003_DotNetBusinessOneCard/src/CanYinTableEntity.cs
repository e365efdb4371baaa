/*
 * Maps one row of the CanYinTable table onto a serializable entity with 21 properties, one per
 * column, each a string or a nullable value. The static Field constants hold the column names.
 * Both GetFrom overloads use those names to read a DataRow or the current record of an
 * IDataReader, convert each value through a BaseBusinessLogic helper and return the same instance.
 * The constructors forward to GetFrom or GetSingle, so an entity can be built in one step from a
 * row, a reader or a table. GetSingle fills this instance from the first row of a table, while
 * GetList builds a separate new entity for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 餐饮桌台实体类：表 CanYinTable 的一行。
    /// </summary>
    [Serializable]
    public class CanYinTableEntity : BaseEntity
    {
        /// <summary>
        /// Static, so one value is shared by all instances. It is not readonly, so an assignment
        /// anywhere changes it for the whole process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CanYinTable";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Each constant holds one column name, and GetFrom uses it as the key to index the row or
        /// reader, so its value must match the real column. Because these are static and writable,
        /// reassigning one changes the lookup for every instance at once. Adding a column means
        /// adding a constant here, a property below and a line in each GetFrom overload.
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
        public static string FieldKindno = "Kindno";
        [NonSerialized]
        public static string FieldIcount = "Icount";
        [NonSerialized]
        public static string FieldState = "State";
        [NonSerialized]
        public static string FieldArea = "Area";
        [NonSerialized]
        public static string FieldModel = "Model";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldBatchBZ = "BatchBZ";
        [NonSerialized]
        public static string FieldPeoplecount = "Peoplecount";
        [NonSerialized]
        public static string FieldMainID = "MainID";
        #endregion

        #region 属性
        /// <summary>
        /// Every property is a string or a Nullable type, so an entity can exist with nothing
        /// filled in, as after the parameterless constructor. Each ColumnAttribute repeats the same
        /// column name that the matching Field constant holds.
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
        [ColumnAttribute("Kindno", "Kindno")]
        public Nullable<int> Kindno { get; set; }
        [ColumnAttribute("Icount", "Icount")]
        public Nullable<int> Icount { get; set; }
        [ColumnAttribute("State", "State")]
        public Nullable<int> State { get; set; }
        [ColumnAttribute("Area", "Area")]
        public string Area { get; set; }
        [ColumnAttribute("Model", "Model")]
        public Nullable<int> Model { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("BatchBZ", "BatchBZ")]
        public string BatchBZ { get; set; }
        [ColumnAttribute("Peoplecount", "Peoplecount")]
        public Nullable<int> Peoplecount { get; set; }
        [ColumnAttribute("MainID", "MainID")]
        public string MainID { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property at its default of null, for callers that set values by hand.
        /// </summary>
        public CanYinTableEntity()
        {
        }

        public CanYinTableEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have moved the reader onto
        /// a row with Read().
        /// </summary>
        public CanYinTableEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle returns null for a null or empty table, and that null is discarded here. The
        /// new entity then keeps every property null; the constructor does not fail.
        /// </summary>
        public CanYinTableEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns this instance after loading the first row. When the table is null or has no
        /// rows, it returns null and touches no property. For example, a table with three rows
        /// fills the entity from row 0, and rows 1 and 2 are ignored.
        /// </summary>
        public CanYinTableEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Neither reads nor changes this instance. Each row becomes a fresh entity through the
        /// DataRow constructor, in row order, so a two-row table yields a list of two new objects.
        /// A table with no rows gives an empty list.
        /// </summary>
        public List<CanYinTableEntity> GetList(DataTable dataTable)
        {
            List<CanYinTableEntity> entitys = new List<CanYinTableEntity>();
            // Unlike GetSingle, this method has no null check, so the table must not be null;
            // reading Rows on a null table throws.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CanYinTableEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Overwrites every property declared in this class with the converted value of its column,
        /// so nothing from an earlier load survives. Indexing a DataRow by a name its table lacks
        /// throws ArgumentException, so the row must carry all 21 columns.
        /// </summary>
        public CanYinTableEntity GetFrom(DataRow dataRow)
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
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            Icount = BaseBusinessLogic.ConvertToInt(dataRow[FieldIcount]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]);
            Model = BaseBusinessLogic.ConvertToInt(dataRow[FieldModel]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            BatchBZ = BaseBusinessLogic.ConvertToString(dataRow[FieldBatchBZ]);
            Peoplecount = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeoplecount]);
            MainID = BaseBusinessLogic.ConvertToString(dataRow[FieldMainID]);
            // Returning this lets GetSingle and other callers load and use the entity in one
            // expression.
            return this;
        }

        /// <summary>
        /// Uses the same mapping as the DataRow overload, field for field, but reads from the
        /// reader's current record. Keep the two overloads in step whenever a column is added or
        /// its type changes.
        /// </summary>
        public CanYinTableEntity GetFrom(IDataReader dataReader)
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
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            Icount = BaseBusinessLogic.ConvertToInt(dataReader[FieldIcount]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]);
            Model = BaseBusinessLogic.ConvertToInt(dataReader[FieldModel]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            BatchBZ = BaseBusinessLogic.ConvertToString(dataReader[FieldBatchBZ]);
            Peoplecount = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeoplecount]);
            MainID = BaseBusinessLogic.ConvertToString(dataReader[FieldMainID]);
            return this;
        }
        #endregion
    }
}
