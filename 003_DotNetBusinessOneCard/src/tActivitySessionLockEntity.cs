/*
 * Maps one row of the tActivitySessionLock table onto a typed, serializable object and back into
 * lists. The constructors hand their input to GetFrom or GetSingle: GetSingle reads only the first
 * row of a table, and GetList builds a separate entity for each row. Both GetFrom overloads look
 * up every column by the public static Field* strings and convert it with a BaseBusinessLogic
 * helper chosen by the property's type. Those static strings and the table name are shared by
 * every instance, and each matches the ColumnAttribute on its property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tActivitySessionLock table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tActivitySessionLockEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default, which is null for each string, int? and DateTime?
        /// property here. Callers can fill the properties themselves or call a GetFrom overload
        /// later.
        /// </summary>
        public tActivitySessionLockEntity()
        {
        }

        /// <summary>
        /// Fills the new instance through GetFrom(DataRow), so the row's table must contain every
        /// column named by the Field* strings below.
        /// </summary>
        public tActivitySessionLockEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads whatever record the reader is on, so the caller must already have moved it onto a
        /// row with Read. The reader is not advanced or closed here.
        /// </summary>
        public tActivitySessionLockEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Goes through GetSingle but ignores its return value. For a null or rowless table the
        /// constructor still produces an instance, with every property unset, rather than null.
        /// </summary>
        public tActivitySessionLockEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the table's first row into this instance and returns the same instance. Later rows
        /// are ignored: for a three-row table only Rows[0] is read.
        /// </summary>
        public tActivitySessionLockEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves the current property values as they
            // were, so callers must check the result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The row is copied into this object rather than into a new entity, so any previously
            // loaded values are overwritten column by column.
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a new entity for each row, in row order, and never reads or changes this
        /// instance's own properties. It can therefore be called on any instance, including an
        /// empty one.
        /// </summary>
        public List<tActivitySessionLockEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionLockEntity> items = new List<tActivitySessionLockEntity>();
            // An empty table gives an empty list. The table must not be null, because its Rows
            // collection is read without a check.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                items.Add(new tActivitySessionLockEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Copies each column into its property by indexing the row with that column's Field* name
        /// and converting the value with the BaseBusinessLogic helper that matches the property
        /// type (string, int or DateTime). It returns this so the call can be chained. Keep this
        /// list in step with the IDataReader overload, which reads the same columns in the same
        /// order.
        /// </summary>
        public tActivitySessionLockEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.LockCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockCount]);
            this.SeatUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUse]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataRow[FieldActivitytype]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            this.OfflineUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldOfflineUse]);
            this.SeatId = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatId]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.Priceareaid = BaseBusinessLogic.ConvertToString(dataRow[FieldPriceareaid]);
            return this;
        }

        /// <summary>
        /// Performs the same column-to-property mapping as GetFrom(DataRow), but against the
        /// reader's current record. Any column added to or removed from one overload must be
        /// changed in the other too, or the two load paths will fill different properties.
        /// </summary>
        public tActivitySessionLockEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.LockCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockCount]);
            this.SeatUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUse]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataReader[FieldActivitytype]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
            this.OfflineUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldOfflineUse]);
            this.SeatId = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatId]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.Priceareaid = BaseBusinessLogic.ConvertToString(dataReader[FieldPriceareaid]);
            return this;
        }

        /// <summary>
        /// The table name, held as a static so it is shared by all instances and can be read
        /// without creating one.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySessionLock";
        /// <summary>
        /// A static flag, set to false for this table. Nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field* string is the column name that GetFrom looks up, and it repeats the first
        /// argument of the ColumnAttribute on the property that follows. Because these are public,
        /// non-readonly statics, reassigning one changes the column that every instance reads.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [ColumnAttribute("Id", "Id")]
        public string Id { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldCode = "Code";
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }

        [NonSerialized]
        public static string FieldName = "Name";
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }

        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }

        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }

        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [ColumnAttribute("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }

        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }

        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }

        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        [NonSerialized]
        public static string FieldOrderID = "OrderID";
        [ColumnAttribute("OrderID", "OrderID")]
        public string OrderID { get; set; }

        [NonSerialized]
        public static string FieldActivityID = "ActivityID";
        [ColumnAttribute("ActivityID", "ActivityID")]
        public string ActivityID { get; set; }

        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        [ColumnAttribute("PlaceID", "PlaceID")]
        public string PlaceID { get; set; }

        [NonSerialized]
        public static string FieldPlaceAreaID = "PlaceAreaID";
        [ColumnAttribute("PlaceAreaID", "PlaceAreaID")]
        public string PlaceAreaID { get; set; }

        [NonSerialized]
        public static string FieldBodate = "Bodate";
        /// <summary>
        /// A nullable DateTime filled through ConvertToDateTime, like CreateOn and ModifiedOn.
        /// </summary>
        [ColumnAttribute("Bodate", "Bodate")]
        public DateTime? Bodate { get; set; }

        [NonSerialized]
        public static string FieldLockCount = "LockCount";
        /// <summary>
        /// A nullable int filled through ConvertToInt, as are the other int? properties below.
        /// </summary>
        [ColumnAttribute("LockCount", "LockCount")]
        public int? LockCount { get; set; }

        [NonSerialized]
        public static string FieldSeatUse = "SeatUse";
        [ColumnAttribute("SeatUse", "SeatUse")]
        public int? SeatUse { get; set; }

        [NonSerialized]
        public static string FieldActivitytype = "Activitytype";
        [ColumnAttribute("Activitytype", "Activitytype")]
        public int? Activitytype { get; set; }

        [NonSerialized]
        public static string FieldIsUseSeat = "IsUseSeat";
        [ColumnAttribute("IsUseSeat", "IsUseSeat")]
        public int? IsUseSeat { get; set; }

        [NonSerialized]
        public static string FieldOfflineUse = "OfflineUse";
        [ColumnAttribute("OfflineUse", "OfflineUse")]
        public int? OfflineUse { get; set; }

        [NonSerialized]
        public static string FieldSeatId = "SeatId";
        [ColumnAttribute("SeatId", "SeatId")]
        public string SeatId { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public string Orderno { get; set; }

        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";
        [ColumnAttribute("TerminalNum", "TerminalNum")]
        public string TerminalNum { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Priceareaid keeps this exact casing in the column string, the attribute and the property
        /// name. The string is what GetFrom passes to the row or reader indexer.
        /// </summary>
        [NonSerialized]
        public static string FieldPriceareaid = "Priceareaid";
        [ColumnAttribute("Priceareaid", "Priceareaid")]
        public string Priceareaid { get; set; }
    }
}
