/*
 * Maps one row of the tActivitySessionArea table onto a serializable object and back out of
 * ADO.NET results. Data enters through a DataRow, an IDataReader or a DataTable; each constructor
 * hands off to GetFrom or GetSingle, which copy every column into a typed property through the
 * BaseBusinessLogic conversion helpers. The public static Field* strings are the column names
 * GetFrom looks up, and TableName names the table. These statics are shared by every instance, and
 * the ColumnAttribute on each property repeats the same column name as a separate literal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tActivitySessionArea table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tActivitySessionAreaEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default (null for the strings and nullable numbers and
        /// dates), for callers that fill the entity by hand before saving it.
        /// </summary>
        public tActivitySessionAreaEntity()
        {
        }

        /// <summary>
        /// Builds the entity from a single row by running the DataRow overload of GetFrom, so the
        /// row's table must contain every column named by the Field* statics.
        /// </summary>
        public tActivitySessionAreaEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the record the reader is currently on and never calls Read itself, so the
        /// caller must advance the reader with Read() first. A caller building many entities
        /// creates one per successful Read().
        /// </summary>
        public tActivitySessionAreaEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is discarded here, because a constructor cannot return null.
        /// If the table is null or has no rows, the new object simply keeps all its properties
        /// unset rather than failing.
        /// </summary>
        public tActivitySessionAreaEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row only and returns it. For a null or empty table it
        /// returns null and leaves the current property values untouched, so callers must check the
        /// return value rather than the instance.
        /// </summary>
        public tActivitySessionAreaEntity GetSingle(DataTable dataTable)
        {
            // The null check comes first, so Rows is never read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // With a three-row table only Rows[0] is copied, and the other two rows are ignored.
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Returns fresh entities and neither reads nor changes this instance, so any instance,
        /// even an empty one, can serve as the factory. Unlike GetSingle there is no null guard, so
        /// the table must not be null. An empty table yields an empty list.
        /// </summary>
        public List<tActivitySessionAreaEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionAreaEntity> items = new List<tActivitySessionAreaEntity>();
            // Rows come back in the table's current row order, which is the order of the returned
            // list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new object through the DataRow constructor, so three rows
                // give three independent entities.
                items.Add(new tActivitySessionAreaEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Overwrites every mapped property from the row and returns this so the call can be
        /// chained. The DataRow indexer throws ArgumentException for a column name its table lacks,
        /// so a query that omits any of these columns fails here and not later.
        /// </summary>
        public tActivitySessionAreaEntity GetFrom(DataRow dataRow)
        {
            // String columns go through ConvertToString and numeric columns through ConvertToInt,
            // so a caller never sees the raw object the row stores.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // Both audit timestamps are read through ConvertToDateTime into nullable DateTime
            // properties.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            this.TActivitySessionId = BaseBusinessLogic.ConvertToString(dataRow[FieldTActivitySessionId]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            // From here the seat and count columns are read as integers into nullable int
            // properties.
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            this.SeatRowsCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatRowsCount]);
            this.SeatColumnsCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatColumnsCount]);
            this.AllSeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllSeatCount]);
            this.ValidSeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldValidSeatCount]);
            this.NoseatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatCount]);
            this.NoseatLockCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatLockCount]);
            this.NoseatSaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatSaleCount]);
            this.Priceareaid = BaseBusinessLogic.ConvertToInt(dataRow[FieldPriceareaid]);
            this.TextType = BaseBusinessLogic.ConvertToInt(dataRow[FieldTextType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // EmptyRow and EmptyColumn are read as strings, while BuildRow and BuildColumn below
            // are read as integers, so the two pairs are not interchangeable.
            this.EmptyRow = BaseBusinessLogic.ConvertToString(dataRow[FieldEmptyRow]);
            this.EmptyColumn = BaseBusinessLogic.ConvertToString(dataRow[FieldEmptyColumn]);
            this.BuildColumn = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuildColumn]);
            this.BuildRow = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuildRow]);
            this.Seatpriceareaid = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatpriceareaid]);
            return this;
        }

        /// <summary>
        /// Copies the same columns in the same order as the DataRow overload, so any column added
        /// to one overload must be added to the other as well. A column the reader's result set
        /// lacks makes its indexer fail.
        /// </summary>
        public tActivitySessionAreaEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            this.TActivitySessionId = BaseBusinessLogic.ConvertToString(dataReader[FieldTActivitySessionId]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
            this.SeatRowsCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatRowsCount]);
            this.SeatColumnsCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatColumnsCount]);
            this.AllSeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllSeatCount]);
            this.ValidSeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldValidSeatCount]);
            this.NoseatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatCount]);
            this.NoseatLockCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatLockCount]);
            this.NoseatSaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatSaleCount]);
            this.Priceareaid = BaseBusinessLogic.ConvertToInt(dataReader[FieldPriceareaid]);
            this.TextType = BaseBusinessLogic.ConvertToInt(dataReader[FieldTextType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.EmptyRow = BaseBusinessLogic.ConvertToString(dataReader[FieldEmptyRow]);
            this.EmptyColumn = BaseBusinessLogic.ConvertToString(dataReader[FieldEmptyColumn]);
            this.BuildColumn = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuildColumn]);
            this.BuildRow = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuildRow]);
            this.Seatpriceareaid = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatpriceareaid]);
            return this;
        }

        /// <summary>
        /// Static, so it is shared across all instances, and because it is public and not readonly,
        /// an assignment anywhere changes it for every later use.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySessionArea";
        /// <summary>
        /// A single static flag shared by every tActivitySessionArea entity. Its value is false
        /// here, while the key property Id is a string.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// These Field* names are the exact keys both GetFrom overloads pass to the row and reader
        /// indexers. Renaming one changes which column is read, and the matching ColumnAttribute
        /// literal must be changed to match.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// The attribute carries its own copy of the column name, independent of FieldId, so the
        /// two can drift apart if only one is edited.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public string Id { get; set; }

        [NonSerialized]
        public static string FieldCode = "Code";
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }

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
        /// <summary>
        /// CreateOn is nullable, so an entity made with the parameterless constructor has no
        /// creation time until one is set.
        /// </summary>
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
        public static string FieldName = "Name";
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }

        [NonSerialized]
        public static string FieldActivityID = "ActivityID";
        [ColumnAttribute("ActivityID", "ActivityID")]
        public string ActivityID { get; set; }

        [NonSerialized]
        public static string FieldTActivitySessionId = "TActivitySessionId";
        [ColumnAttribute("TActivitySessionId", "TActivitySessionId")]
        public string TActivitySessionId { get; set; }

        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        [ColumnAttribute("PlaceID", "PlaceID")]
        public string PlaceID { get; set; }

        [NonSerialized]
        public static string FieldIsUseSeat = "IsUseSeat";
        /// <summary>
        /// Typed as a nullable int rather than bool, so it is set by ConvertToInt like the other
        /// flag-like columns such as Enabled and DeletionStateCode.
        /// </summary>
        [ColumnAttribute("IsUseSeat", "IsUseSeat")]
        public int? IsUseSeat { get; set; }

        [NonSerialized]
        public static string FieldSeatRowsCount = "SeatRowsCount";
        [ColumnAttribute("SeatRowsCount", "SeatRowsCount")]
        public int? SeatRowsCount { get; set; }

        [NonSerialized]
        public static string FieldSeatColumnsCount = "SeatColumnsCount";
        [ColumnAttribute("SeatColumnsCount", "SeatColumnsCount")]
        public int? SeatColumnsCount { get; set; }

        [NonSerialized]
        public static string FieldAllSeatCount = "AllSeatCount";
        [ColumnAttribute("AllSeatCount", "AllSeatCount")]
        public int? AllSeatCount { get; set; }

        [NonSerialized]
        public static string FieldValidSeatCount = "ValidSeatCount";
        [ColumnAttribute("ValidSeatCount", "ValidSeatCount")]
        public int? ValidSeatCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatCount = "NoseatCount";
        [ColumnAttribute("NoseatCount", "NoseatCount")]
        public int? NoseatCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatLockCount = "NoseatLockCount";
        [ColumnAttribute("NoseatLockCount", "NoseatLockCount")]
        public int? NoseatLockCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatSaleCount = "NoseatSaleCount";
        [ColumnAttribute("NoseatSaleCount", "NoseatSaleCount")]
        public int? NoseatSaleCount { get; set; }

        [NonSerialized]
        public static string FieldPriceareaid = "Priceareaid";
        [ColumnAttribute("Priceareaid", "Priceareaid")]
        public int? Priceareaid { get; set; }

        [NonSerialized]
        public static string FieldTextType = "TextType";
        [ColumnAttribute("TextType", "TextType")]
        public int? TextType { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldEmptyRow = "EmptyRow";
        [ColumnAttribute("EmptyRow", "EmptyRow")]
        public string EmptyRow { get; set; }

        [NonSerialized]
        public static string FieldEmptyColumn = "EmptyColumn";
        [ColumnAttribute("EmptyColumn", "EmptyColumn")]
        public string EmptyColumn { get; set; }

        [NonSerialized]
        public static string FieldBuildColumn = "BuildColumn";
        [ColumnAttribute("BuildColumn", "BuildColumn")]
        public int? BuildColumn { get; set; }

        [NonSerialized]
        public static string FieldBuildRow = "BuildRow";
        [ColumnAttribute("BuildRow", "BuildRow")]
        public int? BuildRow { get; set; }

        [NonSerialized]
        public static string FieldSeatpriceareaid = "Seatpriceareaid";
        /// <summary>
        /// Seatpriceareaid is the last column mapped, and it is filled as an integer like
        /// Priceareaid above it.
        /// </summary>
        [ColumnAttribute("Seatpriceareaid", "Seatpriceareaid")]
        public int? Seatpriceareaid { get; set; }
    }
}
