/*
 * Maps one row of the tAllcard table onto an object whose value-type properties are all nullable,
 * filling it from a DataRow, from the current record of an IDataReader, or from the first row of a
 * DataTable. Every load path ends in one of the two GetFrom methods. Each reads every column by
 * the name held in its matching static Field* string and passes the raw value through the
 * BaseBusinessLogic.ConvertTo* helper that fits the property's type. GetSingle and GetList build
 * on GetFrom(DataRow): one loads a table's first row into this instance, the other builds a new
 * entity for each row. The TableName and Field* strings are static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tAllcard table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tAllcardEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, the default for the nullable and reference types used here,
        /// so a caller can fill the fields by hand.
        /// </summary>
        public tAllcardEntity()
        {
        }

        /// <summary>
        /// Copies every mapped column out of the row in one step. See GetFrom(DataRow) for what
        /// happens when a column is missing.
        /// </summary>
        public tAllcardEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a record, meaning Read has returned true,
        /// because GetFrom indexes the current record. It does not advance the reader, so each Read
        /// needs a new entity or a new GetFrom call.
        /// </summary>
        public tAllcardEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Loads only the first row. The value GetSingle returns is discarded here, so for a null
        /// or empty table the new object is not null: it keeps every property null.
        /// </summary>
        public tAllcardEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from Rows[0] and returns it, or returns null for a null or empty
        /// table and leaves the instance untouched. With a three-row table only the first row is
        /// read and the other two are ignored.
        /// </summary>
        public tAllcardEntity GetSingle(DataTable dataTable)
        {
            // Both checks are needed. The null test guards the Rows access, and the count test
            // guards the Rows[0] index, which throws on an empty collection.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            this.GetFrom(dataTable.Rows[0]);
            // Returns the instance itself, so the caller's reference and this object are the same.
            return this;
        }

        /// <summary>
        /// Ignores the state of the instance it is called on and builds a fresh entity for each
        /// row, so the list holds independent objects. A three-row table gives three entities; an
        /// empty table gives an empty list. The table must not be null, because its Rows collection
        /// is enumerated directly.
        /// </summary>
        public List<tAllcardEntity> GetList(DataTable dataTable)
        {
            List<tAllcardEntity> items = new List<tAllcardEntity>();
            // Enumerates in row order, so item i of the result came from Rows[i].
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so a column added to
                // GetFrom(DataRow) shows up here with no further change.
                items.Add(new tAllcardEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Overwrites every property from the row and returns this, so the call can be chained or
        /// used as an expression. Each column is looked up by the name in its Field* string. The
        /// DataRow indexer throws if the row's table has no column of that name, so the query
        /// behind the row must select all of these columns. The converter on each line matches the
        /// property's type: ConvertToInt for int?, ConvertToDecimal for decimal?, ConvertToDateTime
        /// for DateTime? and ConvertToString for string.
        /// </summary>
        public tAllcardEntity GetFrom(DataRow dataRow)
        {
            // The assignments do not depend on one another, so their order only matters when a
            // lookup throws.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            // If any lookup from here on throws, Id and the properties already assigned hold the
            // new row's values while the later ones keep their old values, which leaves the
            // instance partly loaded.
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.Physicalno = BaseBusinessLogic.ConvertToString(dataRow[FieldPhysicalno]);
            this.BeginSerialno = BaseBusinessLogic.ConvertToString(dataRow[FieldBeginSerialno]);
            this.EndSerialno = BaseBusinessLogic.ConvertToString(dataRow[FieldEndSerialno]);
            // The amount columns here and further down go through ConvertToDecimal into decimal?
            // properties.
            this.Lastmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastmoney]);
            this.Lastmoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLastmoney2]);
            this.CardSerialno = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
            this.People_id = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeople_id]);
            this.Cipher = BaseBusinessLogic.ConvertToString(dataRow[FieldCipher]);
            this.BuildDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBuildDate]);
            this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldMakedate]);
            this.Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            this.Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            this.MediumType = BaseBusinessLogic.ConvertToInt(dataRow[FieldMediumType]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            this.Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            this.Saletimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletimes]);
            this.Rec_money2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money2]);
            this.Rec_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
            this.Will_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWill_money]);
            this.OrdPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOrdPrice]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.PrintPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrintPrice]);
            this.APPID = BaseBusinessLogic.ConvertToString(dataRow[FieldAPPID]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // DeletionStateCode and Enabled are converted with ConvertToInt, so code that tests
            // them compares numbers, not booleans.
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.ZKID = BaseBusinessLogic.ConvertToString(dataRow[FieldZKID]);
            this.ZJNM = BaseBusinessLogic.ConvertToString(dataRow[FieldZJNM]);
            this.ZJID = BaseBusinessLogic.ConvertToString(dataRow[FieldZJID]);
            this.IDCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldIDCount]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            return this;
        }

        /// <summary>
        /// Mirrors GetFrom(DataRow) line for line, with the reader's current record as the source.
        /// The two lists must be kept in step, because a column added to only one of them is left
        /// null by the other load path. Reading by name works whatever order the result set's
        /// columns are in. The lookup fails if a name is absent.
        /// </summary>
        public tAllcardEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Physicalno = BaseBusinessLogic.ConvertToString(dataReader[FieldPhysicalno]);
            this.BeginSerialno = BaseBusinessLogic.ConvertToString(dataReader[FieldBeginSerialno]);
            this.EndSerialno = BaseBusinessLogic.ConvertToString(dataReader[FieldEndSerialno]);
            this.Lastmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastmoney]);
            this.Lastmoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLastmoney2]);
            this.CardSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
            this.People_id = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeople_id]);
            this.Cipher = BaseBusinessLogic.ConvertToString(dataReader[FieldCipher]);
            this.BuildDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBuildDate]);
            this.Makedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldMakedate]);
            this.Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            this.Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            this.MediumType = BaseBusinessLogic.ConvertToInt(dataReader[FieldMediumType]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            this.Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            this.Saletimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletimes]);
            this.Rec_money2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money2]);
            this.Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
            this.Will_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWill_money]);
            this.OrdPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOrdPrice]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.PrintPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrintPrice]);
            this.APPID = BaseBusinessLogic.ConvertToString(dataReader[FieldAPPID]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.ZKID = BaseBusinessLogic.ConvertToString(dataReader[FieldZKID]);
            this.ZJNM = BaseBusinessLogic.ConvertToString(dataReader[FieldZJNM]);
            this.ZJID = BaseBusinessLogic.ConvertToString(dataReader[FieldZJID]);
            this.IDCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldIDCount]);
            this.Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            this.SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            this.Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            // Returns the same instance, as the DataRow version does.
            return this;
        }

        /// <summary>
        /// Name of the mapped table, shared by all instances. Nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tAllcard";
        /// <summary>
        /// Public static flag set to true. Nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each Field* string is the column name that both GetFrom methods index with. The property
        /// declared under it carries a ColumnAttribute that repeats the same name twice. Because
        /// these strings are static, .NET serialization of an entity carries only its property
        /// values, never the column names.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Nullable like every value-type property here, so a new entity has a null Id until a load
        /// sets it.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public int? Id { get; set; }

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
        public static string FieldCardno = "Cardno";
        [ColumnAttribute("Cardno", "Cardno")]
        public string Cardno { get; set; }

        [NonSerialized]
        public static string FieldPhysicalno = "Physicalno";
        [ColumnAttribute("Physicalno", "Physicalno")]
        public string Physicalno { get; set; }

        [NonSerialized]
        public static string FieldBeginSerialno = "BeginSerialno";
        [ColumnAttribute("BeginSerialno", "BeginSerialno")]
        public string BeginSerialno { get; set; }

        [NonSerialized]
        public static string FieldEndSerialno = "EndSerialno";
        [ColumnAttribute("EndSerialno", "EndSerialno")]
        public string EndSerialno { get; set; }

        [NonSerialized]
        public static string FieldLastmoney = "Lastmoney";
        [ColumnAttribute("Lastmoney", "Lastmoney")]
        public decimal? Lastmoney { get; set; }

        [NonSerialized]
        public static string FieldLastmoney2 = "Lastmoney2";
        [ColumnAttribute("Lastmoney2", "Lastmoney2")]
        public decimal? Lastmoney2 { get; set; }

        [NonSerialized]
        public static string FieldCardSerialno = "CardSerialno";
        [ColumnAttribute("CardSerialno", "CardSerialno")]
        public int? CardSerialno { get; set; }

        [NonSerialized]
        public static string FieldPeople_id = "People_id";
        [ColumnAttribute("People_id", "People_id")]
        public int? People_id { get; set; }

        [NonSerialized]
        public static string FieldCipher = "Cipher";
        [ColumnAttribute("Cipher", "Cipher")]
        public string Cipher { get; set; }

        [NonSerialized]
        public static string FieldBuildDate = "BuildDate";
        [ColumnAttribute("BuildDate", "BuildDate")]
        public DateTime? BuildDate { get; set; }

        [NonSerialized]
        public static string FieldMakedate = "Makedate";
        [ColumnAttribute("Makedate", "Makedate")]
        public DateTime? Makedate { get; set; }

        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        [ColumnAttribute("Starttime", "Starttime")]
        public DateTime? Starttime { get; set; }

        [NonSerialized]
        public static string FieldEndtime = "Endtime";
        [ColumnAttribute("Endtime", "Endtime")]
        public DateTime? Endtime { get; set; }

        [NonSerialized]
        public static string FieldMediumType = "MediumType";
        [ColumnAttribute("MediumType", "MediumType")]
        public int? MediumType { get; set; }

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [ColumnAttribute("Kind_no", "Kind_no")]
        public int? Kind_no { get; set; }

        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        [ColumnAttribute("Allowtimes", "Allowtimes")]
        public int? Allowtimes { get; set; }

        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        [ColumnAttribute("Makeuser", "Makeuser")]
        public string Makeuser { get; set; }

        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [ColumnAttribute("Orderno", "Orderno")]
        public int? Orderno { get; set; }

        [NonSerialized]
        public static string FieldSaletimes = "Saletimes";
        [ColumnAttribute("Saletimes", "Saletimes")]
        public int? Saletimes { get; set; }

        [NonSerialized]
        public static string FieldRec_money2 = "Rec_money2";
        [ColumnAttribute("Rec_money2", "Rec_money2")]
        public decimal? Rec_money2 { get; set; }

        [NonSerialized]
        public static string FieldRec_money = "Rec_money";
        [ColumnAttribute("Rec_money", "Rec_money")]
        public decimal? Rec_money { get; set; }

        [NonSerialized]
        public static string FieldWill_money = "Will_money";
        [ColumnAttribute("Will_money", "Will_money")]
        public decimal? Will_money { get; set; }

        [NonSerialized]
        public static string FieldOrdPrice = "OrdPrice";
        [ColumnAttribute("OrdPrice", "OrdPrice")]
        public decimal? OrdPrice { get; set; }

        [NonSerialized]
        public static string FieldPrice = "Price";
        [ColumnAttribute("Price", "Price")]
        public decimal? Price { get; set; }

        [NonSerialized]
        public static string FieldPrintPrice = "PrintPrice";
        [ColumnAttribute("PrintPrice", "PrintPrice")]
        public decimal? PrintPrice { get; set; }

        [NonSerialized]
        public static string FieldAPPID = "APPID";
        [ColumnAttribute("APPID", "APPID")]
        public string APPID { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        /// <summary>
        /// Held as int?, not bool. Both GetFrom methods fill it through ConvertToInt.
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldZKID = "ZKID";
        [ColumnAttribute("ZKID", "ZKID")]
        public string ZKID { get; set; }

        [NonSerialized]
        public static string FieldZJNM = "ZJNM";
        [ColumnAttribute("ZJNM", "ZJNM")]
        public string ZJNM { get; set; }

        [NonSerialized]
        public static string FieldZJID = "ZJID";
        [ColumnAttribute("ZJID", "ZJID")]
        public string ZJID { get; set; }

        [NonSerialized]
        public static string FieldIDCount = "IDCount";
        [ColumnAttribute("IDCount", "IDCount")]
        public int? IDCount { get; set; }

        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [ColumnAttribute("Paidtype", "Paidtype")]
        public int? Paidtype { get; set; }

        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [ColumnAttribute("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }

        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        /// <summary>
        /// Last mapped column. A new column needs a Field* string, a property, and one line in each
        /// of the two GetFrom methods.
        /// </summary>
        [ColumnAttribute("Socialno", "Socialno")]
        public string Socialno { get; set; }
    }
}
