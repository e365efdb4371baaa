/*
 * Maps one row of the tActivitySessionSeatAll table onto a typed, serializable object, using the
 * same pattern as tActivitySessionLockEntity with a wider set of columns. The constructors pass
 * their input to GetFrom or GetSingle: GetSingle reads only the first row, and GetList builds a
 * fresh entity for each row. Both GetFrom overloads index the source by the public static Field*
 * strings and convert each value with the BaseBusinessLogic helper that fits the property type.
 * Several column names and types match the lock entity exactly, among them PlaceID, PlaceAreaID,
 * ActivityID, Orderno, Bodate, Priceareaid, Activitytype, IsUseSeat and OfflineUse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tActivitySessionSeatAll table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tActivitySessionSeatAllEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, since all of them are strings, nullable ints or nullable
        /// DateTimes. The caller fills them directly or calls a GetFrom overload afterwards.
        /// </summary>
        public tActivitySessionSeatAllEntity()
        {
        }

        /// <summary>
        /// Fills the new instance through GetFrom(DataRow), so the row's table must have a column
        /// for every Field* name below, including the lowercase stockCode.
        /// </summary>
        public tActivitySessionSeatAllEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only, so Read must already have returned true. The
        /// reader is left open and on the same record.
        /// </summary>
        public tActivitySessionSeatAllEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Goes through GetSingle and discards its result. A null or empty table therefore still
        /// yields a constructed instance whose properties are all unset, and callers cannot tell
        /// that case apart by checking for null.
        /// </summary>
        public tActivitySessionSeatAllEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the first row into this instance and returns it, ignoring any later rows. A table
        /// holding one row per seat gives only the first seat here, so use GetList when every row
        /// is needed.
        /// </summary>
        public tActivitySessionSeatAllEntity GetSingle(DataTable dataTable)
        {
            // This is the only null check in the class. The method returns null and leaves
            // existing property values untouched when there is no row to read.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The row is copied into this object rather than into a new entity, so every property
            // is overwritten by the first row's values.
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Creates a new entity for each row in the table's current row order and does not touch
        /// this instance. A table of 40 rows gives a list of 40 independent entities.
        /// </summary>
        public List<tActivitySessionSeatAllEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionSeatAllEntity> items = new List<tActivitySessionSeatAllEntity>();
            // The table must not be null, because Rows is enumerated without a check. An empty
            // table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                items.Add(new tActivitySessionSeatAllEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Copies all columns into their properties by indexing the row with each Field* name and
        /// converting with ConvertToString, ConvertToInt or ConvertToDateTime according to the
        /// property type. It returns this for chaining. The IDataReader overload repeats this exact
        /// list, so a column added, renamed or removed here must be changed there as well.
        /// </summary>
        public tActivitySessionSeatAllEntity GetFrom(DataRow dataRow)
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
            this.OnlineID = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlineID]);
            // The column string is the lowercase FieldstockCode value, while the property is
            // StockCode. The string, not the property name, decides which column is read.
            this.StockCode = BaseBusinessLogic.ConvertToString(dataRow[FieldstockCode]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            this.PlaceArea = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceArea]);
            this.Areasort = BaseBusinessLogic.ConvertToString(dataRow[FieldAreasort]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            this.ActivitySessionPID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionPID]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataRow[FieldActivitytype]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            this.SeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatCount]);
            this.RowIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldRowIndex]);
            this.ColumnIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldColumnIndex]);
            this.SText = BaseBusinessLogic.ConvertToString(dataRow[FieldSText]);
            this.Priceareaid = BaseBusinessLogic.ConvertToString(dataRow[FieldPriceareaid]);
            this.Pricearea = BaseBusinessLogic.ConvertToString(dataRow[FieldPricearea]);
            this.BUsed = BaseBusinessLogic.ConvertToInt(dataRow[FieldBUsed]);
            this.IVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldIVersion]);
            // Like LockTime, CreateOn, ModifiedOn and Bodate, this value goes through
            // ConvertToDateTime into a nullable DateTime.
            this.BUsedTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBUsedTime]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]);
            this.CardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNo]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            this.Persontypeid = BaseBusinessLogic.ConvertToString(dataRow[FieldPersontypeid]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.SeatColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatColor]);
            this.SeatType = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatType]);
            this.ActivityName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            this.LockTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLockTime]);
            this.LockTerminal = BaseBusinessLogic.ConvertToString(dataRow[FieldLockTerminal]);
            this.OfflineUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldOfflineUse]);
            return this;
        }

        /// <summary>
        /// Applies the same mapping as GetFrom(DataRow) to the reader's current record, in the same
        /// order. If the reader is opened with CommandBehavior.SequentialAccess, the order of these
        /// lookups must follow the query's column order, because such a reader cannot go back to an
        /// earlier column.
        /// </summary>
        public tActivitySessionSeatAllEntity GetFrom(IDataReader dataReader)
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
            this.OnlineID = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlineID]);
            this.StockCode = BaseBusinessLogic.ConvertToString(dataReader[FieldstockCode]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            this.PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            this.PlaceArea = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceArea]);
            this.Areasort = BaseBusinessLogic.ConvertToString(dataReader[FieldAreasort]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            this.ActivitySessionPID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionPID]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataReader[FieldActivitytype]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
            this.SeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatCount]);
            this.RowIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldRowIndex]);
            this.ColumnIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldColumnIndex]);
            this.SText = BaseBusinessLogic.ConvertToString(dataReader[FieldSText]);
            this.Priceareaid = BaseBusinessLogic.ConvertToString(dataReader[FieldPriceareaid]);
            this.Pricearea = BaseBusinessLogic.ConvertToString(dataReader[FieldPricearea]);
            this.BUsed = BaseBusinessLogic.ConvertToInt(dataReader[FieldBUsed]);
            this.IVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldIVersion]);
            this.BUsedTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBUsedTime]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]);
            this.CardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNo]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            this.Persontypeid = BaseBusinessLogic.ConvertToString(dataReader[FieldPersontypeid]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.SeatColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatColor]);
            this.SeatType = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatType]);
            this.ActivityName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityName]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            this.LockTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLockTime]);
            this.LockTerminal = BaseBusinessLogic.ConvertToString(dataReader[FieldLockTerminal]);
            this.OfflineUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldOfflineUse]);
            return this;
        }

        /// <summary>
        /// The table name, held as a static and shared by all instances, so it can be read without
        /// creating an entity.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySessionSeatAll";
        /// <summary>
        /// A static flag set to false for this table. No member of this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field* string is the column name GetFrom indexes with, and it repeats the first
        /// argument of the ColumnAttribute on the following property. These are public and not
        /// readonly, so assigning a new value changes which column every instance loads.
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
        public static string FieldOnlineID = "OnlineID";
        [ColumnAttribute("OnlineID", "OnlineID")]
        public string OnlineID { get; set; }

        /// <summary>
        /// The only column string in this class that starts with a lowercase letter. Its field name
        /// FieldstockCode keeps the same casing, so references elsewhere must use that exact
        /// identifier.
        /// </summary>
        [NonSerialized]
        public static string FieldstockCode = "stockCode";
        /// <summary>
        /// The attribute and the column string both keep the lowercase stockCode, even though the
        /// property itself is StockCode.
        /// </summary>
        [ColumnAttribute("stockCode", "stockCode")]
        public string StockCode { get; set; }

        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        [ColumnAttribute("PlaceID", "PlaceID")]
        public string PlaceID { get; set; }

        [NonSerialized]
        public static string FieldPlaceAreaID = "PlaceAreaID";
        [ColumnAttribute("PlaceAreaID", "PlaceAreaID")]
        public string PlaceAreaID { get; set; }

        [NonSerialized]
        public static string FieldPlaceArea = "PlaceArea";
        [ColumnAttribute("PlaceArea", "PlaceArea")]
        public string PlaceArea { get; set; }

        [NonSerialized]
        public static string FieldAreasort = "Areasort";
        [ColumnAttribute("Areasort", "Areasort")]
        public string Areasort { get; set; }

        [NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";
        /// <summary>
        /// ActivitySessionID and ActivitySessionPID are both read as strings through
        /// ConvertToString, like the other identifier columns here.
        /// </summary>
        [ColumnAttribute("ActivitySessionID", "ActivitySessionID")]
        public string ActivitySessionID { get; set; }

        [NonSerialized]
        public static string FieldActivitySessionPID = "ActivitySessionPID";
        [ColumnAttribute("ActivitySessionPID", "ActivitySessionPID")]
        public string ActivitySessionPID { get; set; }

        [NonSerialized]
        public static string FieldActivitytype = "Activitytype";
        [ColumnAttribute("Activitytype", "Activitytype")]
        public int? Activitytype { get; set; }

        [NonSerialized]
        public static string FieldIsUseSeat = "IsUseSeat";
        [ColumnAttribute("IsUseSeat", "IsUseSeat")]
        public int? IsUseSeat { get; set; }

        [NonSerialized]
        public static string FieldSeatCount = "SeatCount";
        [ColumnAttribute("SeatCount", "SeatCount")]
        public int? SeatCount { get; set; }

        [NonSerialized]
        public static string FieldRowIndex = "RowIndex";
        /// <summary>
        /// RowIndex and ColumnIndex are nullable ints filled through ConvertToInt. An absent value
        /// stays distinguishable from zero only if ConvertToInt returns null for it.
        /// </summary>
        [ColumnAttribute("RowIndex", "RowIndex")]
        public int? RowIndex { get; set; }

        [NonSerialized]
        public static string FieldColumnIndex = "ColumnIndex";
        [ColumnAttribute("ColumnIndex", "ColumnIndex")]
        public int? ColumnIndex { get; set; }

        [NonSerialized]
        public static string FieldSText = "SText";
        [ColumnAttribute("SText", "SText")]
        public string SText { get; set; }

        [NonSerialized]
        public static string FieldPriceareaid = "Priceareaid";
        [ColumnAttribute("Priceareaid", "Priceareaid")]
        public string Priceareaid { get; set; }

        [NonSerialized]
        public static string FieldPricearea = "Pricearea";
        [ColumnAttribute("Pricearea", "Pricearea")]
        public string Pricearea { get; set; }

        [NonSerialized]
        public static string FieldBUsed = "BUsed";
        /// <summary>
        /// A nullable int filled through ConvertToInt, like IVersion, Paidtype, Kind_no and
        /// SeatColor.
        /// </summary>
        [ColumnAttribute("BUsed", "BUsed")]
        public int? BUsed { get; set; }

        [NonSerialized]
        public static string FieldIVersion = "IVersion";
        [ColumnAttribute("IVersion", "IVersion")]
        public int? IVersion { get; set; }

        [NonSerialized]
        public static string FieldBUsedTime = "BUsedTime";
        /// <summary>
        /// A nullable DateTime read in GetFrom right after IVersion and before Orderno.
        /// </summary>
        [ColumnAttribute("BUsedTime", "BUsedTime")]
        public DateTime? BUsedTime { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public string Orderno { get; set; }

        [NonSerialized]
        public static string FieldCardNo = "CardNo";
        [ColumnAttribute("CardNo", "CardNo")]
        public string CardNo { get; set; }

        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [ColumnAttribute("Paidtype", "Paidtype")]
        public int? Paidtype { get; set; }

        [NonSerialized]
        public static string FieldBodate = "Bodate";
        /// <summary>
        /// Bodate has the same column name and nullable DateTime type as the Bodate column of
        /// tActivitySessionLockEntity.
        /// </summary>
        [ColumnAttribute("Bodate", "Bodate")]
        public DateTime? Bodate { get; set; }

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [ColumnAttribute("Kind_no", "Kind_no")]
        public int? Kind_no { get; set; }

        [NonSerialized]
        public static string FieldPersontypeid = "Persontypeid";
        [ColumnAttribute("Persontypeid", "Persontypeid")]
        public string Persontypeid { get; set; }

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

        [NonSerialized]
        public static string FieldSeatColor = "SeatColor";
        [ColumnAttribute("SeatColor", "SeatColor")]
        public int? SeatColor { get; set; }

        [NonSerialized]
        public static string FieldSeatType = "SeatType";
        [ColumnAttribute("SeatType", "SeatType")]
        public string SeatType { get; set; }

        [NonSerialized]
        public static string FieldActivityName = "ActivityName";
        [ColumnAttribute("ActivityName", "ActivityName")]
        public string ActivityName { get; set; }

        [NonSerialized]
        public static string FieldActivityID = "ActivityID";
        /// <summary>
        /// ActivityID is read after ActivityName in both GetFrom overloads, although the properties
        /// are declared in a different order. Declaration order does not affect loading, because
        /// each lookup is by name.
        /// </summary>
        [ColumnAttribute("ActivityID", "ActivityID")]
        public string ActivityID { get; set; }

        [NonSerialized]
        public static string FieldLockTime = "LockTime";
        /// <summary>
        /// A nullable DateTime filled through ConvertToDateTime, read just before LockTerminal.
        /// </summary>
        [ColumnAttribute("LockTime", "LockTime")]
        public DateTime? LockTime { get; set; }

        [NonSerialized]
        public static string FieldLockTerminal = "LockTerminal";
        [ColumnAttribute("LockTerminal", "LockTerminal")]
        public string LockTerminal { get; set; }

        [NonSerialized]
        public static string FieldOfflineUse = "OfflineUse";
        /// <summary>
        /// OfflineUse is the last column read by both GetFrom overloads. It has the same name and
        /// int? type as OfflineUse in tActivitySessionLockEntity.
        /// </summary>
        [ColumnAttribute("OfflineUse", "OfflineUse")]
        public int? OfflineUse { get; set; }
    }
}
