/*
 * Maps one row of the tbackticket table to a serializable object with one nullable property per
 * column, and fills it from ADO.NET results. Each column has a public static Field string holding
 * its name and a property whose ColumnAttribute carries that same name. Both GetFrom overloads
 * read every column by those names, from a DataRow or from the current IDataReader record. Each
 * raw value goes through the BaseBusinessLogic Convert helper that matches the property's type.
 * The constructors delegate to GetFrom or GetSingle, and GetList turns a whole DataTable into a
 * new list, so adding or renaming a column means changing the constant, the property and both
 * GetFrom overloads together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tbackticket table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tbackticketEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default, which is null for all of them because each is a
        /// string or a nullable value type; nothing is read from any data source.
        /// </summary>
        public tbackticketEntity()
        {
        }

        /// <summary>
        /// Fills the new instance from one DataRow through GetFrom, so the row's table must carry
        /// every column named by the Field constants or the read throws before the object is
        /// returned.
        /// </summary>
        public tbackticketEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the record the reader is already positioned on; it does not call Read, so the
        /// caller must advance the reader first and remains responsible for closing it.
        /// </summary>
        public tbackticketEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Delegates to GetSingle and discards its return value, so a null or empty table does not
        /// produce null here: the caller gets an instance whose properties are all still null, and
        /// must call GetSingle directly to tell that case apart.
        /// </summary>
        public tbackticketEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row and returns it, or returns null without touching
        /// any property when the table is null or has no rows. For a table with 3 rows only Rows[0]
        /// is read and the other 2 are ignored; for 0 rows the result is null.
        /// </summary>
        public tbackticketEntity GetSingle(DataTable dataTable)
        {
            // Testing for null first short-circuits the Rows access, which would otherwise throw
            // on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used, so when a query returns several rows its sort order
            // decides which one becomes the entity.
            this.GetFrom(dataTable.Rows[0]);
            // Returning this rather than a new object lets the call be chained and lets the
            // DataTable constructor fill the instance it is building.
            return this;
        }

        /// <summary>
        /// Builds a fresh entity per row and never reads or changes the instance it is called on,
        /// so any instance, even an empty one, can serve as the entry point. Row order is kept: a
        /// table of 3 rows gives a list of 3 items in the same order, and an empty table gives an
        /// empty list rather than null.
        /// </summary>
        public List<tbackticketEntity> GetList(DataTable dataTable)
        {
            List<tbackticketEntity> items = new List<tbackticketEntity>();
            // The table must not be null: Rows is read without a guard, so a null table throws
            // before any list is returned.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so a table lacking any Field
                // column makes the first row throw and no list is returned.
                items.Add(new tbackticketEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Copies every mapped column of the row into the matching property and returns this.
        /// Columns are looked up by the names held in the static Field constants, so the row's
        /// table must contain all of them; an absent column makes the DataRow indexer throw
        /// ArgumentException partway through, leaving the properties assigned so far already
        /// changed.
        /// </summary>
        public tbackticketEntity GetFrom(DataRow dataRow)
        {
            // The Convert helper is picked by the property's type: ConvertToInt for int?,
            // ConvertToString for string, ConvertToDateTime for DateTime? and ConvertToDecimal for
            // decimal?. Changing a property's type requires changing its helper in both GetFrom
            // overloads.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            this.KindName = BaseBusinessLogic.ConvertToString(dataRow[FieldKindName]);
            this.Backtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldBacktimes]);
            // Yajin is read with ConvertToString while the Backmoney columns that follow use
            // ConvertToDecimal, so Yajin arrives as text and any caller doing arithmetic on it
            // must parse it first.
            this.Yajin = BaseBusinessLogic.ConvertToString(dataRow[FieldYajin]);
            // Backmoney, Backmoney1 and Backmoney2 are three separate decimal columns; nothing
            // here derives one from the others, so each comes straight from its own column.
            this.Backmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackmoney]);
            this.Backmoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackmoney1]);
            this.Backmoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackmoney2]);
            this.Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldMakedate]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            this.Mcno = BaseBusinessLogic.ConvertToString(dataRow[FieldMcno]);
            this.Passdt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPassdt]);
            // TerminalSerialno and CardSerialno are read as integers, while TerminalNum and Mcno
            // just before them stay strings.
            this.TerminalSerialno = BaseBusinessLogic.ConvertToInt(dataRow[FieldTerminalSerialno]);
            this.CardSerialno = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
            this.SalePCIP = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCIP]);
            this.SalePCName = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCName]);
            // DeletionStateCode and Enabled are int? rather than bool, so any flag meaning is an
            // integer comparison left to callers.
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // TPayWayID, OperateID, Paidtype, VIPMode and UpLoaded are read as integers, while
            // Backtype and BackTicketStatus are read as strings.
            this.TPayWayID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTPayWayID]);
            this.Backtype = BaseBusinessLogic.ConvertToString(dataRow[FieldBacktype]);
            this.Neworderno = BaseBusinessLogic.ConvertToString(dataRow[FieldNeworderno]);
            this.TbackticketMainid = BaseBusinessLogic.ConvertToString(dataRow[FieldTbackticketMainid]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.Saletimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletimes]);
            // BackBL and BackFixM are read as decimals independently; no arithmetic in this class
            // combines them.
            this.BackBL = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackBL]);
            this.BackFixM = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackFixM]);
            this.OperateID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateID]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            this.BackTicketStatus = BaseBusinessLogic.ConvertToString(dataRow[FieldBackTicketStatus]);
            this.VIPMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldVIPMode]);
            this.AuthorizeID = BaseBusinessLogic.ConvertToString(dataRow[FieldAuthorizeID]);
            this.UpLoaded = BaseBusinessLogic.ConvertToInt(dataRow[FieldUpLoaded]);
            this.Seatid = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatid]);
            // UseDate is a string property read with ConvertToString, while SaleDate on the next
            // line is read as DateTime?, so the two date-like values reach callers in different
            // forms.
            this.UseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate]);
            this.SaleUser = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleUser]);
            this.SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDate]);
            this.MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]);
            this.Idnamelist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnamelist]);
            this.Idnolist = BaseBusinessLogic.ConvertToString(dataRow[FieldIdnolist]);
            this.Bookid = BaseBusinessLogic.ConvertToString(dataRow[FieldBookid]);
            this.Saletype = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletype]);
            this.Supplier = BaseBusinessLogic.ConvertToString(dataRow[FieldSupplier]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            this.StockCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockCode]);
            // Subject is read as a decimal, the same as Price and Price2 after it.
            this.Subject = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSubject]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.Price2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice2]);
            this.BFenZhan = BaseBusinessLogic.ConvertToString(dataRow[FieldBFenZhan]);
            // Returning this lets the constructors and GetSingle use the filled instance directly
            // without a copy.
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload column for column against the current reader record; the
        /// two lists must stay identical in columns and conversions, or an entity read from a
        /// reader will differ from one read from a table. A column missing from the reader's result
        /// set makes the named indexer throw.
        /// </summary>
        public tbackticketEntity GetFrom(IDataReader dataReader)
        {
            // Reading by name rather than ordinal means the query's column order does not matter,
            // but every Field name must appear in its select list.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            this.KindName = BaseBusinessLogic.ConvertToString(dataReader[FieldKindName]);
            this.Backtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldBacktimes]);
            this.Yajin = BaseBusinessLogic.ConvertToString(dataReader[FieldYajin]);
            this.Backmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackmoney]);
            this.Backmoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackmoney1]);
            this.Backmoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackmoney2]);
            this.Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldMakedate]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            this.Mcno = BaseBusinessLogic.ConvertToString(dataReader[FieldMcno]);
            this.Passdt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPassdt]);
            this.TerminalSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldTerminalSerialno]);
            this.CardSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
            this.SalePCIP = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCIP]);
            this.SalePCName = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCName]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.TPayWayID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTPayWayID]);
            this.Backtype = BaseBusinessLogic.ConvertToString(dataReader[FieldBacktype]);
            this.Neworderno = BaseBusinessLogic.ConvertToString(dataReader[FieldNeworderno]);
            this.TbackticketMainid = BaseBusinessLogic.ConvertToString(dataReader[FieldTbackticketMainid]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.Saletimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletimes]);
            this.BackBL = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackBL]);
            this.BackFixM = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackFixM]);
            this.OperateID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateID]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            this.BackTicketStatus = BaseBusinessLogic.ConvertToString(dataReader[FieldBackTicketStatus]);
            this.VIPMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldVIPMode]);
            this.AuthorizeID = BaseBusinessLogic.ConvertToString(dataReader[FieldAuthorizeID]);
            this.UpLoaded = BaseBusinessLogic.ConvertToInt(dataReader[FieldUpLoaded]);
            this.Seatid = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatid]);
            this.UseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate]);
            this.SaleUser = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleUser]);
            this.SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDate]);
            this.MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]);
            this.Idnamelist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnamelist]);
            this.Idnolist = BaseBusinessLogic.ConvertToString(dataReader[FieldIdnolist]);
            this.Bookid = BaseBusinessLogic.ConvertToString(dataReader[FieldBookid]);
            this.Saletype = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletype]);
            this.Supplier = BaseBusinessLogic.ConvertToString(dataReader[FieldSupplier]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            this.StockCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockCode]);
            this.Subject = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSubject]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.Price2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice2]);
            this.BFenZhan = BaseBusinessLogic.ConvertToString(dataReader[FieldBFenZhan]);
            // The reader is left on the same record; moving to the next one is up to the caller.
            return this;
        }

        /// <summary>
        /// TableName and keyIsIdentity are static, so they are shared by every instance and neither
        /// GetFrom overload sets or reads them; assigning to them changes the value seen
        /// everywhere.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tbackticket";
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each column is declared as a pair: a public static Field string with the column name,
        /// used as the lookup key in both GetFrom overloads, and a property whose ColumnAttribute
        /// repeats that name. The constants are not readonly, so reassigning one changes which
        /// column every later GetFrom call reads.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Id is an int? and, like every value-typed property here, stays null until something
        /// assigns it.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public int? Id { get; set; }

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
        public static string FieldCardno = "Cardno";
        [ColumnAttribute("Cardno", "Cardno")]
        public string Cardno { get; set; }

        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";
        [ColumnAttribute("Logiccardno", "Logiccardno")]
        public string Logiccardno { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public int? Orderno { get; set; }

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [ColumnAttribute("Kind_no", "Kind_no")]
        public int? Kind_no { get; set; }

        [NonSerialized]
        public static string FieldKindName = "KindName";
        [ColumnAttribute("KindName", "KindName")]
        public string KindName { get; set; }

        [NonSerialized]
        public static string FieldBacktimes = "Backtimes";
        [ColumnAttribute("Backtimes", "Backtimes")]
        public int? Backtimes { get; set; }

        [NonSerialized]
        public static string FieldYajin = "Yajin";
        [ColumnAttribute("Yajin", "Yajin")]
        public string Yajin { get; set; }

        [NonSerialized]
        public static string FieldBackmoney = "Backmoney";
        /// <summary>
        /// Backmoney, Backmoney1 and Backmoney2 are decimal?, so a caller summing them must handle
        /// a null in any of them.
        /// </summary>
        [ColumnAttribute("Backmoney", "Backmoney")]
        public decimal? Backmoney { get; set; }

        [NonSerialized]
        public static string FieldBackmoney1 = "Backmoney1";
        [ColumnAttribute("Backmoney1", "Backmoney1")]
        public decimal? Backmoney1 { get; set; }

        [NonSerialized]
        public static string FieldBackmoney2 = "Backmoney2";
        [ColumnAttribute("Backmoney2", "Backmoney2")]
        public decimal? Backmoney2 { get; set; }

        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        [ColumnAttribute("Makeuser", "Makeuser")]
        public string Makeuser { get; set; }

        [NonSerialized]
        public static string FieldMakedate = "Makedate";
        [ColumnAttribute("Makedate", "Makedate")]
        public DateTime? Makedate { get; set; }

        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";
        [ColumnAttribute("TerminalNum", "TerminalNum")]
        public string TerminalNum { get; set; }

        [NonSerialized]
        public static string FieldMcno = "Mcno";
        [ColumnAttribute("Mcno", "Mcno")]
        public string Mcno { get; set; }

        [NonSerialized]
        public static string FieldPassdt = "Passdt";
        /// <summary>
        /// Passdt, like CreateOn, ModifiedOn, Makedate, Bodate and SaleDate, is a DateTime? filled
        /// through ConvertToDateTime; UseDate is the one date-like property kept as a string.
        /// </summary>
        [ColumnAttribute("Passdt", "Passdt")]
        public DateTime? Passdt { get; set; }

        [NonSerialized]
        public static string FieldTerminalSerialno = "TerminalSerialno";
        [ColumnAttribute("TerminalSerialno", "TerminalSerialno")]
        public int? TerminalSerialno { get; set; }

        [NonSerialized]
        public static string FieldCardSerialno = "CardSerialno";
        [ColumnAttribute("CardSerialno", "CardSerialno")]
        public int? CardSerialno { get; set; }

        [NonSerialized]
        public static string FieldSalePCIP = "SalePCIP";
        [ColumnAttribute("SalePCIP", "SalePCIP")]
        public string SalePCIP { get; set; }

        [NonSerialized]
        public static string FieldSalePCName = "SalePCName";
        [ColumnAttribute("SalePCName", "SalePCName")]
        public string SalePCName { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldTPayWayID = "TPayWayID";
        [ColumnAttribute("TPayWayID", "TPayWayID")]
        public int? TPayWayID { get; set; }

        [NonSerialized]
        public static string FieldBacktype = "Backtype";
        [ColumnAttribute("Backtype", "Backtype")]
        public string Backtype { get; set; }

        [NonSerialized]
        public static string FieldNeworderno = "Neworderno";
        [ColumnAttribute("Neworderno", "Neworderno")]
        public string Neworderno { get; set; }

        [NonSerialized]
        public static string FieldTbackticketMainid = "TbackticketMainid";
        /// <summary>
        /// TbackticketMainid is a string, unlike the int? Id, so it cannot be compared with Id
        /// without a conversion.
        /// </summary>
        [ColumnAttribute("TbackticketMainid", "TbackticketMainid")]
        public string TbackticketMainid { get; set; }

        [NonSerialized]
        public static string FieldBodate = "Bodate";
        [ColumnAttribute("Bodate", "Bodate")]
        public DateTime? Bodate { get; set; }

        [NonSerialized]
        public static string FieldSaletimes = "Saletimes";
        [ColumnAttribute("Saletimes", "Saletimes")]
        public int? Saletimes { get; set; }

        [NonSerialized]
        public static string FieldBackBL = "BackBL";
        [ColumnAttribute("BackBL", "BackBL")]
        public decimal? BackBL { get; set; }

        [NonSerialized]
        public static string FieldBackFixM = "BackFixM";
        [ColumnAttribute("BackFixM", "BackFixM")]
        public decimal? BackFixM { get; set; }

        [NonSerialized]
        public static string FieldOperateID = "OperateID";
        [ColumnAttribute("OperateID", "OperateID")]
        public int? OperateID { get; set; }

        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        [ColumnAttribute("Socialno", "Socialno")]
        public string Socialno { get; set; }

        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [ColumnAttribute("Paidtype", "Paidtype")]
        public int? Paidtype { get; set; }

        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [ColumnAttribute("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }

        [NonSerialized]
        public static string FieldBackTicketStatus = "BackTicketStatus";
        [ColumnAttribute("BackTicketStatus", "BackTicketStatus")]
        public string BackTicketStatus { get; set; }

        [NonSerialized]
        public static string FieldVIPMode = "VIPMode";
        [ColumnAttribute("VIPMode", "VIPMode")]
        public int? VIPMode { get; set; }

        [NonSerialized]
        public static string FieldAuthorizeID = "AuthorizeID";
        [ColumnAttribute("AuthorizeID", "AuthorizeID")]
        public string AuthorizeID { get; set; }

        [NonSerialized]
        public static string FieldUpLoaded = "UpLoaded";
        [ColumnAttribute("UpLoaded", "UpLoaded")]
        public int? UpLoaded { get; set; }

        [NonSerialized]
        public static string FieldSeatid = "Seatid";
        [ColumnAttribute("Seatid", "Seatid")]
        public string Seatid { get; set; }

        [NonSerialized]
        public static string FieldUseDate = "UseDate";
        /// <summary>
        /// Declared as string; changing it to DateTime? means switching both GetFrom lines for it
        /// from ConvertToString to ConvertToDateTime.
        /// </summary>
        [ColumnAttribute("UseDate", "UseDate")]
        public string UseDate { get; set; }

        [NonSerialized]
        public static string FieldSaleUser = "SaleUser";
        [ColumnAttribute("SaleUser", "SaleUser")]
        public string SaleUser { get; set; }

        [NonSerialized]
        public static string FieldSaleDate = "SaleDate";
        [ColumnAttribute("SaleDate", "SaleDate")]
        public DateTime? SaleDate { get; set; }

        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        [ColumnAttribute("MerchantInfoID", "MerchantInfoID")]
        public int? MerchantInfoID { get; set; }

        [NonSerialized]
        public static string FieldSellWithId = "SellWithId";
        [ColumnAttribute("SellWithId", "SellWithId")]
        public string SellWithId { get; set; }

        [NonSerialized]
        public static string FieldIdnamelist = "Idnamelist";
        [ColumnAttribute("Idnamelist", "Idnamelist")]
        public string Idnamelist { get; set; }

        [NonSerialized]
        public static string FieldIdnolist = "Idnolist";
        [ColumnAttribute("Idnolist", "Idnolist")]
        public string Idnolist { get; set; }

        [NonSerialized]
        public static string FieldBookid = "Bookid";
        [ColumnAttribute("Bookid", "Bookid")]
        public string Bookid { get; set; }

        [NonSerialized]
        public static string FieldSaletype = "Saletype";
        [ColumnAttribute("Saletype", "Saletype")]
        public int? Saletype { get; set; }

        [NonSerialized]
        public static string FieldSupplier = "Supplier";
        [ColumnAttribute("Supplier", "Supplier")]
        public string Supplier { get; set; }

        [NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";
        [ColumnAttribute("ActivitySessionID", "ActivitySessionID")]
        public string ActivitySessionID { get; set; }

        [NonSerialized]
        public static string FieldStockCode = "StockCode";
        [ColumnAttribute("StockCode", "StockCode")]
        public int? StockCode { get; set; }

        [NonSerialized]
        public static string FieldSubject = "Subject";
        [ColumnAttribute("Subject", "Subject")]
        public decimal? Subject { get; set; }

        [NonSerialized]
        public static string FieldPrice = "Price";
        [ColumnAttribute("Price", "Price")]
        public decimal? Price { get; set; }

        [NonSerialized]
        public static string FieldPrice2 = "Price2";
        [ColumnAttribute("Price2", "Price2")]
        public decimal? Price2 { get; set; }

        [NonSerialized]
        public static string FieldBFenZhan = "BFenZhan";
        /// <summary>
        /// BFenZhan is the last mapped column; a new column added after it needs its own Field
        /// constant, a property with a ColumnAttribute, and a line in each GetFrom overload.
        /// </summary>
        [ColumnAttribute("BFenZhan", "BFenZhan")]
        public string BFenZhan { get; set; }
    }
}
