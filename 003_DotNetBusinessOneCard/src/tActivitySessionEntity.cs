/*
 * Holds one row of the tActivitySession table and moves it between ADO.NET results and a
 * serializable object. A DataRow, an IDataReader or a DataTable enters through a constructor,
 * which forwards to GetFrom or GetSingle, and these copy every column into a typed property
 * through the BaseBusinessLogic conversion helpers. Column names live in public static Field*
 * strings shared by all instances and used as lookup keys, and TableName names the table. Like the
 * area entity in the other file, it carries ActivityID and PlaceID as strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tActivitySession table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tActivitySessionEntity : BaseEntity
    {
        /// <summary>
        /// Every property starts at its default (null for strings, nullable numbers and dates), so
        /// a caller building a new session sets each value it needs before use.
        /// </summary>
        public tActivitySessionEntity()
        {
        }

        /// <summary>
        /// Delegates to the DataRow overload of GetFrom, so the row must come from a table holding
        /// all forty-eight mapped columns.
        /// </summary>
        public tActivitySessionEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Works on the reader's current record only. The caller must have moved the reader onto a
        /// row with Read() beforehand, and this constructor never advances it, so building a list
        /// means one construction per successful Read().
        /// </summary>
        public tActivitySessionEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's return value cannot be passed out of a constructor. If the table is null or
        /// empty, the caller still receives a non-null object whose properties are all unset, so
        /// checking the object for null does not detect a missing row.
        /// </summary>
        public tActivitySessionEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Returns this after filling it from the first row, or null for a null or rowless table.
        /// On the null path the existing property values stay exactly as they were, so reusing an
        /// old instance can leave stale data that only the null return reveals.
        /// </summary>
        public tActivitySessionEntity GetSingle(DataTable dataTable)
        {
            // The null check runs before Rows.Count, so a null table returns null instead of
            // throwing.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only Rows[0] is read: for a query returning five sessions, the last four are dropped
            // without notice.
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Acts as a factory that ignores this instance's state and creates one new entity per row.
        /// There is no null check, so the table must be non-null, and an empty table gives an empty
        /// list rather than null.
        /// </summary>
        public List<tActivitySessionEntity> GetList(DataTable dataTable)
        {
            List<tActivitySessionEntity> items = new List<tActivitySessionEntity>();
            // Rows are visited in the table's order, so a query sorted by SortCode yields a list
            // in that same order.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each item is a separate object built by the DataRow constructor, so editing one
                // never affects another or the instance GetList was called on.
                items.Add(new tActivitySessionEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Replaces every mapped property from the row and returns this for chaining. A column
        /// missing from the row's table makes the DataRow indexer throw ArgumentException, and
        /// properties assigned before that point already hold the new values while later ones keep
        /// their old ones.
        /// </summary>
        public tActivitySessionEntity GetFrom(DataRow dataRow)
        {
            // The assignments follow the table's column order rather than the property declaration
            // order. Each one is independent, so reordering them changes nothing except which
            // properties are already set if a lookup throws.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            // SortCode is read as an integer here, second in line, while the area entity reads it
            // near the end.
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            // Pid is read as a string, whereas PeopleID on the next line is read as an integer.
            this.Pid = BaseBusinessLogic.ConvertToString(dataRow[FieldPid]);
            this.PeopleID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeopleID]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityID]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataRow[FieldActivitytype]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            // The show, sale and check windows are six separate date columns, each converted on
            // its own through ConvertToDateTime. The code does not check their order against each
            // other.
            this.ShowBeginTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldShowBeginTime]);
            this.ShowOverTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldShowOverTime]);
            this.TicketSaleBeginTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldTicketSaleBeginTime]);
            this.TicketSaleEndTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldTicketSaleEndTime]);
            this.TicketCheckBeginTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldTicketCheckBeginTime]);
            this.TicketCheckEndTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldTicketCheckEndTime]);
            // IsForever is read as an integer, not a bool, so callers compare it as a number.
            this.IsForever = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsForever]);
            // Bodate, Bdate and Edate are three more date columns, filled the same way as the time
            // windows above.
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            this.ValidCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldValidCount]);
            this.SaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleCount]);
            this.OfflinesaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldOfflinesaleCount]);
            this.Noseatnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatnum]);
            this.NoseatsaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatsaleCount]);
            this.NoseatofflinesaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatofflinesaleCount]);
            this.TotalCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalCount]);
            this.CheckType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCheckType]);
            // IsCanCheck is the one Is-prefixed column read as a string; IsForever and
            // IsTimeToSeat are integers, so comparisons on it must use text values.
            this.IsCanCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldIsCanCheck]);
            // IVersion is stored as a nullable int, converted like the other numeric columns.
            this.IVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldIVersion]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.LockCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockCount]);
            this.NoseatlockCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldNoseatlockCount]);
            this.ActivityName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityName]);
            this.PicID = BaseBusinessLogic.ConvertToString(dataRow[FieldPicID]);
            this.SeatSessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatSessionID]);
            // SeatUse and IsTimeToSeat are both read as integers through ConvertToInt.
            this.SeatUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUse]);
            this.IsTimeToSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsTimeToSeat]);
            this.YuliuCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldYuliuCount]);
            this.YuliusaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldYuliusaleCount]);
            this.YuliuOnlinesaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldYuliuOnlinesaleCount]);
            // Returning this lets a caller write new tActivitySessionEntity().GetFrom(row) in a
            // single expression.
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload column for column and in the same order, so a change to
        /// either overload has to be copied to the other. The reader must already sit on a record,
        /// and a name absent from its result set makes the indexer fail.
        /// </summary>
        public tActivitySessionEntity GetFrom(IDataReader dataReader)
        {
            // The reader indexer returns the current record's value for the named column, so the
            // same Field* keys serve both overloads.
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
            this.Pid = BaseBusinessLogic.ConvertToString(dataReader[FieldPid]);
            this.PeopleID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeopleID]);
            this.ActivityID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityID]);
            this.Activitytype = BaseBusinessLogic.ConvertToInt(dataReader[FieldActivitytype]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            this.ShowBeginTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldShowBeginTime]);
            this.ShowOverTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldShowOverTime]);
            this.TicketSaleBeginTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldTicketSaleBeginTime]);
            this.TicketSaleEndTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldTicketSaleEndTime]);
            this.TicketCheckBeginTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldTicketCheckBeginTime]);
            this.TicketCheckEndTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldTicketCheckEndTime]);
            this.IsForever = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsForever]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            this.ValidCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldValidCount]);
            this.SaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleCount]);
            this.OfflinesaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldOfflinesaleCount]);
            this.Noseatnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatnum]);
            this.NoseatsaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatsaleCount]);
            this.NoseatofflinesaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatofflinesaleCount]);
            this.TotalCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalCount]);
            this.CheckType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCheckType]);
            this.IsCanCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldIsCanCheck]);
            this.IVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldIVersion]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.LockCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockCount]);
            this.NoseatlockCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldNoseatlockCount]);
            this.ActivityName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityName]);
            this.PicID = BaseBusinessLogic.ConvertToString(dataReader[FieldPicID]);
            this.SeatSessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatSessionID]);
            this.SeatUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUse]);
            this.IsTimeToSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsTimeToSeat]);
            this.YuliuCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldYuliuCount]);
            this.YuliusaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldYuliusaleCount]);
            // YuliuOnlinesaleCount is the last column read, matching the last property declared.
            this.YuliuOnlinesaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldYuliuOnlinesaleCount]);
            // The reader is left on the same record, and advancing it is up to the caller.
            return this;
        }

        /// <summary>
        /// Public, static and not readonly, so it is one shared value that any code can reassign
        /// for every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivitySession";
        /// <summary>
        /// A static flag shared by every session entity, set to false here. The key property Id
        /// that goes with it is typed as a string.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field* string is the exact column name that both GetFrom overloads use as an
        /// indexer key. Changing one redirects both reads to another column, and the
        /// ColumnAttribute literal beside the property must be changed with it.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// The attribute repeats the column name as its own literal instead of using FieldId, so
        /// editing one without the other leaves them inconsistent.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public string Id { get; set; }

        /// <summary>
        /// SortCode is nullable, so it has no value until it is set or read from a row.
        /// </summary>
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

        /// <summary>
        /// CreateOn and ModifiedOn are nullable dates, so a newly constructed entity has neither
        /// until they are set.
        /// </summary>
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
        public static string FieldPid = "Pid";
        [ColumnAttribute("Pid", "Pid")]
        public string Pid { get; set; }

        /// <summary>
        /// PeopleID is an int while Pid is a string, so the two cannot be compared or assigned to
        /// each other without conversion.
        /// </summary>
        [NonSerialized]
        public static string FieldPeopleID = "PeopleID";
        /// <summary>
        /// Nullable, so a row read through ConvertToInt or a new entity may hold no number here.
        /// </summary>
        [ColumnAttribute("PeopleID", "PeopleID")]
        public int? PeopleID { get; set; }

        [NonSerialized]
        public static string FieldActivityID = "ActivityID";
        [ColumnAttribute("ActivityID", "ActivityID")]
        public string ActivityID { get; set; }

        [NonSerialized]
        public static string FieldActivitytype = "Activitytype";
        [ColumnAttribute("Activitytype", "Activitytype")]
        public int? Activitytype { get; set; }

        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        [ColumnAttribute("PlaceID", "PlaceID")]
        public string PlaceID { get; set; }

        [NonSerialized]
        public static string FieldShowBeginTime = "ShowBeginTime";
        /// <summary>
        /// The show window pairs this property with ShowOverTime, and each side is nullable
        /// independently.
        /// </summary>
        [ColumnAttribute("ShowBeginTime", "ShowBeginTime")]
        public DateTime? ShowBeginTime { get; set; }

        [NonSerialized]
        public static string FieldShowOverTime = "ShowOverTime";
        [ColumnAttribute("ShowOverTime", "ShowOverTime")]
        public DateTime? ShowOverTime { get; set; }

        [NonSerialized]
        public static string FieldTicketSaleBeginTime = "TicketSaleBeginTime";
        [ColumnAttribute("TicketSaleBeginTime", "TicketSaleBeginTime")]
        public DateTime? TicketSaleBeginTime { get; set; }

        [NonSerialized]
        public static string FieldTicketSaleEndTime = "TicketSaleEndTime";
        [ColumnAttribute("TicketSaleEndTime", "TicketSaleEndTime")]
        public DateTime? TicketSaleEndTime { get; set; }

        [NonSerialized]
        public static string FieldTicketCheckBeginTime = "TicketCheckBeginTime";
        [ColumnAttribute("TicketCheckBeginTime", "TicketCheckBeginTime")]
        public DateTime? TicketCheckBeginTime { get; set; }

        [NonSerialized]
        public static string FieldTicketCheckEndTime = "TicketCheckEndTime";
        [ColumnAttribute("TicketCheckEndTime", "TicketCheckEndTime")]
        public DateTime? TicketCheckEndTime { get; set; }

        [NonSerialized]
        public static string FieldIsForever = "IsForever";
        /// <summary>
        /// Flag-like columns in this class (IsForever, IsTimeToSeat, SeatUse, Enabled) are nullable
        /// ints rather than bools.
        /// </summary>
        [ColumnAttribute("IsForever", "IsForever")]
        public int? IsForever { get; set; }

        [NonSerialized]
        public static string FieldBodate = "Bodate";
        /// <summary>
        /// Bodate, Bdate and Edate are declared together as nullable dates and carry no constraint
        /// relating them.
        /// </summary>
        [ColumnAttribute("Bodate", "Bodate")]
        public DateTime? Bodate { get; set; }

        [NonSerialized]
        public static string FieldBdate = "Bdate";
        [ColumnAttribute("Bdate", "Bdate")]
        public DateTime? Bdate { get; set; }

        [NonSerialized]
        public static string FieldEdate = "Edate";
        [ColumnAttribute("Edate", "Edate")]
        public DateTime? Edate { get; set; }

        [NonSerialized]
        public static string FieldValidCount = "ValidCount";
        /// <summary>
        /// The sale, seat and lock counters below are all independent nullable ints, and no
        /// property here computes one from the others.
        /// </summary>
        [ColumnAttribute("ValidCount", "ValidCount")]
        public int? ValidCount { get; set; }

        [NonSerialized]
        public static string FieldSaleCount = "SaleCount";
        [ColumnAttribute("SaleCount", "SaleCount")]
        public int? SaleCount { get; set; }

        [NonSerialized]
        public static string FieldOfflinesaleCount = "OfflinesaleCount";
        [ColumnAttribute("OfflinesaleCount", "OfflinesaleCount")]
        public int? OfflinesaleCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatnum = "Noseatnum";
        [ColumnAttribute("Noseatnum", "Noseatnum")]
        public int? Noseatnum { get; set; }

        [NonSerialized]
        public static string FieldNoseatsaleCount = "NoseatsaleCount";
        [ColumnAttribute("NoseatsaleCount", "NoseatsaleCount")]
        public int? NoseatsaleCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatofflinesaleCount = "NoseatofflinesaleCount";
        [ColumnAttribute("NoseatofflinesaleCount", "NoseatofflinesaleCount")]
        public int? NoseatofflinesaleCount { get; set; }

        [NonSerialized]
        public static string FieldTotalCount = "TotalCount";
        [ColumnAttribute("TotalCount", "TotalCount")]
        public int? TotalCount { get; set; }

        [NonSerialized]
        public static string FieldCheckType = "CheckType";
        [ColumnAttribute("CheckType", "CheckType")]
        public int? CheckType { get; set; }

        /// <summary>
        /// Declared separately from CheckType, which is an int.
        /// </summary>
        [NonSerialized]
        public static string FieldIsCanCheck = "IsCanCheck";
        /// <summary>
        /// A string property, so code testing it must compare text and not numbers.
        /// </summary>
        [ColumnAttribute("IsCanCheck", "IsCanCheck")]
        public string IsCanCheck { get; set; }

        [NonSerialized]
        public static string FieldIVersion = "IVersion";
        /// <summary>
        /// A plain nullable int property.
        /// </summary>
        [ColumnAttribute("IVersion", "IVersion")]
        public int? IVersion { get; set; }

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
        /// LockCount and NoseatlockCount are separate counters, each read from its own column.
        /// </summary>
        [NonSerialized]
        public static string FieldLockCount = "LockCount";
        [ColumnAttribute("LockCount", "LockCount")]
        public int? LockCount { get; set; }

        [NonSerialized]
        public static string FieldNoseatlockCount = "NoseatlockCount";
        [ColumnAttribute("NoseatlockCount", "NoseatlockCount")]
        public int? NoseatlockCount { get; set; }

        [NonSerialized]
        public static string FieldActivityName = "ActivityName";
        [ColumnAttribute("ActivityName", "ActivityName")]
        public string ActivityName { get; set; }

        [NonSerialized]
        public static string FieldPicID = "PicID";
        [ColumnAttribute("PicID", "PicID")]
        public string PicID { get; set; }

        /// <summary>
        /// SeatSessionID is a string and SeatUse below is a nullable int.
        /// </summary>
        [NonSerialized]
        public static string FieldSeatSessionID = "SeatSessionID";
        [ColumnAttribute("SeatSessionID", "SeatSessionID")]
        public string SeatSessionID { get; set; }

        [NonSerialized]
        public static string FieldSeatUse = "SeatUse";
        /// <summary>
        /// Read through ConvertToInt like the other integer columns.
        /// </summary>
        [ColumnAttribute("SeatUse", "SeatUse")]
        public int? SeatUse { get; set; }

        [NonSerialized]
        public static string FieldIsTimeToSeat = "IsTimeToSeat";
        [ColumnAttribute("IsTimeToSeat", "IsTimeToSeat")]
        public int? IsTimeToSeat { get; set; }

        [NonSerialized]
        public static string FieldYuliuCount = "YuliuCount";
        [ColumnAttribute("YuliuCount", "YuliuCount")]
        public int? YuliuCount { get; set; }

        [NonSerialized]
        public static string FieldYuliusaleCount = "YuliusaleCount";
        [ColumnAttribute("YuliusaleCount", "YuliusaleCount")]
        public int? YuliusaleCount { get; set; }

        [NonSerialized]
        public static string FieldYuliuOnlinesaleCount = "YuliuOnlinesaleCount";
        /// <summary>
        /// Last mapped column. A new column needs a Field* string, a property with its
        /// ColumnAttribute, and a line in both GetFrom overloads.
        /// </summary>
        [ColumnAttribute("YuliuOnlinesaleCount", "YuliuOnlinesaleCount")]
        public int? YuliuOnlinesaleCount { get; set; }
    }
}
