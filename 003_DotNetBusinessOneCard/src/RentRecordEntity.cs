/*
 * Maps one row of the RentRecord table onto a serializable object built from ADO.NET results. Each
 * public property has a static string holding its column name. Both GetFrom overloads use those
 * names to read either a DataRow or the current row of an IDataReader, converting each value
 * through BaseBusinessLogic to the property's type. The constructors only delegate: the row and
 * reader forms call GetFrom, and the table form calls GetSingle, which loads the first row.
 * GetList builds a fresh entity for each row through the DataRow constructor, so every path that
 * starts from a table ends in GetFrom(DataRow).
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the RentRecord table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class RentRecordEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, since each one is a string or a nullable value type; fill
        /// them directly or through a GetFrom overload.
        /// </summary>
        public RentRecordEntity()
        {
        }

        /// <summary>
        /// Fills the properties through GetFrom(DataRow). The row's table must contain every column
        /// named by the static Field strings, because the DataRow string indexer throws
        /// ArgumentException for a column it does not have.
        /// </summary>
        public RentRecordEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current row. The caller must already have called Read and got
        /// true, because GetFrom neither advances the reader nor checks whether a row is there.
        /// </summary>
        public RentRecordEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Loads from the table's first row via GetSingle. A constructor cannot hand on GetSingle's
        /// null, so for a null or empty table the new object is still created, with every property
        /// null.
        /// </summary>
        public RentRecordEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Loads Rows[0] and returns this, or returns null when the table is null or has no rows,
        /// leaving this untouched in that case. Example: a table with 3 rows loads only row 0 and
        /// ignores rows 1 and 2; a table with 0 rows returns null.
        /// </summary>
        public RentRecordEntity GetSingle(DataTable dataTable)
        {
            // The null test must stay first: the short-circuit || then never touches Rows on a
            // null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Neither reads nor changes this instance; it only builds new entities, so any instance
        /// will do, e.g. new RentRecordEntity().GetList(table). The table must not be null. An
        /// empty table gives an empty list, and 3 rows give 3 entities in row order.
        /// </summary>
        public List<RentRecordEntity> GetList(DataTable dataTable)
        {
            List<RentRecordEntity> items = new List<RentRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes its own object, so editing one entity in the returned list
                // never alters another.
                items.Add(new RentRecordEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Overwrites every mapped property from the row, looking up each column by its static
        /// Field name and converting it to the property's type, then returns this so the call can
        /// be chained. A new column needs its static name, its property and a matching line in both
        /// GetFrom overloads; otherwise the DataRow and IDataReader paths load different data.
        /// </summary>
        public RentRecordEntity GetFrom(DataRow dataRow)
        {
            // The converter must match the property type: strings use ConvertToString, int? uses
            // ConvertToInt, decimal? uses ConvertToDecimal and DateTime? uses ConvertToDateTime.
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
            this.CardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNo]);
            this.YJMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYJMoney]);
            this.YJCardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldYJCardNo]);
            // Orderno is read as an int, while TicketOrderno further down is read as a string;
            // keep each converter tied to its own property when copying lines between them.
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.BeginTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBeginTime]);
            this.EndTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndTime]);
            this.UserNM = BaseBusinessLogic.ConvertToString(dataRow[FieldUserNM]);
            this.UserPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldUserPhone]);
            // All the money columns from here to ChargeMoney go through ConvertToDecimal into
            // decimal? properties.
            this.RentBadMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentBadMoney]);
            this.RentMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney2]);
            this.RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney]);
            this.BackDiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackDiscountMoney]);
            this.BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
            this.ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldChargeMoney]);
            this.BackMoneyOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackMoneyOrderno]);
            this.BackBillOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackBillOrderno]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            this.TicketOrderno = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketOrderno]);
            this.State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            // Returning this lets GetSingle and the constructors fill the same object instead of
            // copying into a new one.
            return this;
        }

        /// <summary>
        /// Same mapping as GetFrom(DataRow), column for column, but over the reader's current row.
        /// The reader's position stays where it was, so loading several records means calling Read
        /// and then this method once for each row.
        /// </summary>
        public RentRecordEntity GetFrom(IDataReader dataReader)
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
            this.CardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNo]);
            this.YJMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYJMoney]);
            this.YJCardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldYJCardNo]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.BeginTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBeginTime]);
            this.EndTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndTime]);
            this.UserNM = BaseBusinessLogic.ConvertToString(dataReader[FieldUserNM]);
            this.UserPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldUserPhone]);
            this.RentBadMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentBadMoney]);
            this.RentMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney2]);
            this.RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney]);
            this.BackDiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackDiscountMoney]);
            this.BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
            this.ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldChargeMoney]);
            this.BackMoneyOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackMoneyOrderno]);
            this.BackBillOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackBillOrderno]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            this.TicketOrderno = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketOrderno]);
            this.State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            return this;
        }

        /// <summary>
        /// Static, so it belongs to the type rather than to any one row and is not part of an
        /// instance's serialized state.
        /// </summary>
        [NonSerialized]
        public static string TableName = "RentRecord";
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field string is public, static and not readonly. Assigning one at runtime changes
        /// the column that every later GetFrom call, on every instance, looks up.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// The key is read with ConvertToString, so it is held as a string rather than a number.
        /// </summary>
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
        /// <summary>
        /// CreateOn, ModifiedOn, BeginTime and EndTime are all DateTime? and are filled through
        /// ConvertToDateTime.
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
        public static string FieldCardNo = "CardNo";
        [ColumnAttribute("CardNo", "CardNo")]
        public string CardNo { get; set; }

        [NonSerialized]
        public static string FieldYJMoney = "YJMoney";
        /// <summary>
        /// YJMoney and YJCardNo are separate columns: a decimal amount and a string read with
        /// ConvertToString.
        /// </summary>
        [ColumnAttribute("YJMoney", "YJMoney")]
        public decimal? YJMoney { get; set; }

        [NonSerialized]
        public static string FieldYJCardNo = "YJCardNo";
        [ColumnAttribute("YJCardNo", "YJCardNo")]
        public string YJCardNo { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public int? Orderno { get; set; }

        [NonSerialized]
        public static string FieldBeginTime = "BeginTime";
        [ColumnAttribute("BeginTime", "BeginTime")]
        public DateTime? BeginTime { get; set; }

        [NonSerialized]
        public static string FieldEndTime = "EndTime";
        [ColumnAttribute("EndTime", "EndTime")]
        public DateTime? EndTime { get; set; }

        [NonSerialized]
        public static string FieldUserNM = "UserNM";
        [ColumnAttribute("UserNM", "UserNM")]
        public string UserNM { get; set; }

        [NonSerialized]
        public static string FieldUserPhone = "UserPhone";
        [ColumnAttribute("UserPhone", "UserPhone")]
        public string UserPhone { get; set; }

        [NonSerialized]
        public static string FieldRentBadMoney = "RentBadMoney";
        [ColumnAttribute("RentBadMoney", "RentBadMoney")]
        public decimal? RentBadMoney { get; set; }

        [NonSerialized]
        public static string FieldRentMoney2 = "RentMoney2";
        [ColumnAttribute("RentMoney2", "RentMoney2")]
        public decimal? RentMoney2 { get; set; }

        [NonSerialized]
        public static string FieldRentMoney = "RentMoney";
        [ColumnAttribute("RentMoney", "RentMoney")]
        public decimal? RentMoney { get; set; }

        [NonSerialized]
        public static string FieldBackDiscountMoney = "BackDiscountMoney";
        [ColumnAttribute("BackDiscountMoney", "BackDiscountMoney")]
        public decimal? BackDiscountMoney { get; set; }

        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";
        [ColumnAttribute("BackMoney", "BackMoney")]
        public decimal? BackMoney { get; set; }

        [NonSerialized]
        public static string FieldChargeMoney = "ChargeMoney";
        [ColumnAttribute("ChargeMoney", "ChargeMoney")]
        public decimal? ChargeMoney { get; set; }

        [NonSerialized]
        public static string FieldBackMoneyOrderno = "BackMoneyOrderno";
        [ColumnAttribute("BackMoneyOrderno", "BackMoneyOrderno")]
        public int? BackMoneyOrderno { get; set; }

        [NonSerialized]
        public static string FieldBackBillOrderno = "BackBillOrderno";
        [ColumnAttribute("BackBillOrderno", "BackBillOrderno")]
        public int? BackBillOrderno { get; set; }

        [NonSerialized]
        public static string FieldKindno = "Kindno";
        /// <summary>
        /// In this class Kindno is an int?, filled through ConvertToInt.
        /// </summary>
        [ColumnAttribute("Kindno", "Kindno")]
        public int? Kindno { get; set; }

        [NonSerialized]
        public static string FieldTicketOrderno = "TicketOrderno";
        [ColumnAttribute("TicketOrderno", "TicketOrderno")]
        public string TicketOrderno { get; set; }

        [NonSerialized]
        public static string FieldState = "State";
        /// <summary>
        /// State, Enabled and DeletionStateCode are int? values read with ConvertToInt; this class
        /// stores them as read and never compares them with any value.
        /// </summary>
        [ColumnAttribute("State", "State")]
        public int? State { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// Last mapped property. Both GetFrom overloads end by assigning it, so the two lists of
        /// assignments can be checked against each other from top to bottom.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
    }
}
