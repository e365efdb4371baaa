/*
 * Carries one row of tMobileBillDetail as a serializable object. Its columns map to nullable
 * properties: int? for the id and count columns, decimal? for Yajin, Price and Salemoney, and
 * string for the text columns. A row can arrive as a DataRow or as the current IDataReader record;
 * both GetFrom overloads read it by the Field column names and convert each value with the
 * BaseBusinessLogic method matching the property type. The constructors taking a DataRow,
 * IDataReader or DataTable funnel into GetFrom, the DataTable one through GetSingle, which looks
 * only at the first row. GetList turns every row into its own new entity without altering the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 账单明细实体类:表 tMobileBillDetail 的一行。
    /// </summary>
    [Serializable]
    public class tMobileBillDetailEntity : BaseEntity
    {
        /// <summary>
        /// Table name for this entity, held statically so no instance is needed to read it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tMobileBillDetail";

        /// <summary>
        /// True here, where Id is int? and read with ConvertToInt, the same pairing
        /// tFaceFingerInfoEntity uses.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Column names passed to the DataRow and IDataReader indexers in GetFrom. An absent name
        /// makes the lookup throw, so the source must contain every column listed here. The Column
        /// attributes repeat these literals independently, so a column rename has to be applied to
        /// the constant and to the attribute.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldMainID = "MainID";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldMainKindno = "MainKindno";
        [NonSerialized]
        public static string FieldKind_nm = "Kind_nm";
        [NonSerialized]
        public static string FieldYajin = "Yajin";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldIdno = "Idno";
        [NonSerialized]
        public static string FieldIdname = "Idname";
        [NonSerialized]
        public static string FieldSalenum = "Salenum";
        [NonSerialized]
        public static string FieldTicketcount = "Ticketcount";
        [NonSerialized]
        public static string FieldSalemoney = "Salemoney";
        [NonSerialized]
        public static string FieldTimelimitid = "Timelimitid";
        [NonSerialized]
        public static string FieldTimelimitnm = "Timelimitnm";
        [NonSerialized]
        public static string FieldOneout = "Oneout";
        [NonSerialized]
        public static string FieldGuigenm = "Guigenm";
        [NonSerialized]
        public static string FieldGuigeid = "Guigeid";
        [NonSerialized]
        public static string FieldCardPriceID = "CardPriceID";
        [NonSerialized]
        public static string FieldSaletype = "Saletype";
        [NonSerialized]
        public static string FieldSupplier = "Supplier";
        [NonSerialized]
        public static string FieldSubject = "Subject";
        [NonSerialized]
        public static string FieldGroupID = "GroupID";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

        #region 属性
        /// <summary>
        /// All properties are nullable value types or strings, so a null coming back from a
        /// converter is kept as null and not turned into 0.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        /// <summary>
        /// MainID, Kind_no and MainKindno are int? and go through ConvertToInt; Kind_nm next to
        /// them is the string column read with ConvertToString.
        /// </summary>
        [Column("MainID", "MainID")]
        public int? MainID { get; set; }
        [Column("Kind_no", "Kind_no")]
        public int? Kind_no { get; set; }
        [Column("MainKindno", "MainKindno")]
        public int? MainKindno { get; set; }
        [Column("Kind_nm", "Kind_nm")]
        public string Kind_nm { get; set; }
        /// <summary>
        /// Yajin, Price and Salemoney are decimal? read with ConvertToDecimal, which keeps base-10
        /// amounts such as 0.1 exact where double would round them.
        /// </summary>
        [Column("Yajin", "Yajin")]
        public decimal? Yajin { get; set; }
        [Column("Price", "Price")]
        public decimal? Price { get; set; }
        [Column("Idno", "Idno")]
        public string Idno { get; set; }
        [Column("Idname", "Idname")]
        public string Idname { get; set; }
        [Column("Salenum", "Salenum")]
        public int? Salenum { get; set; }
        [Column("Ticketcount", "Ticketcount")]
        public int? Ticketcount { get; set; }
        [Column("Salemoney", "Salemoney")]
        public decimal? Salemoney { get; set; }
        [Column("Timelimitid", "Timelimitid")]
        public int? Timelimitid { get; set; }
        [Column("Timelimitnm", "Timelimitnm")]
        public string Timelimitnm { get; set; }
        /// <summary>
        /// Oneout is declared as a string and read with ConvertToString, so no boolean or numeric
        /// interpretation happens in this class.
        /// </summary>
        [Column("Oneout", "Oneout")]
        public string Oneout { get; set; }
        [Column("Guigenm", "Guigenm")]
        public string Guigenm { get; set; }
        [Column("Guigeid", "Guigeid")]
        public int? Guigeid { get; set; }
        [Column("CardPriceID", "CardPriceID")]
        public int? CardPriceID { get; set; }
        [Column("Saletype", "Saletype")]
        public int? Saletype { get; set; }
        [Column("Supplier", "Supplier")]
        public string Supplier { get; set; }
        [Column("Subject", "Subject")]
        public string Subject { get; set; }
        [Column("GroupID", "GroupID")]
        public int? GroupID { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        /// <summary>
        /// CreateOn and ModifiedOn are the only DateTime? properties, and both are read with
        /// ConvertToDateTime.
        /// </summary>
        [Column("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }
        [Column("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [Column("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [Column("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }
        [Column("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [Column("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        #endregion

        /// <summary>
        /// Leaves every property null, for callers that assign values themselves.
        /// </summary>
        public tMobileBillDetailEntity()
        {
        }

        /// <summary>
        /// Populates the new detail from one DataRow; GetList calls this constructor once per row.
        /// </summary>
        public tMobileBillDetailEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Maps the reader's current record, so the caller must call Read() and get true before
        /// constructing; the reader is not advanced or closed here.
        /// </summary>
        public tMobileBillDetailEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Uses only the table's first row. With a null or empty table GetSingle returns null and
        /// assigns nothing, yet the constructor still hands back an object whose properties are all
        /// null.
        /// </summary>
        public tMobileBillDetailEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from Rows[0] and returns it, or returns null when there is no row; a
        /// 4-row table maps only the first row.
        /// </summary>
        public tMobileBillDetailEntity GetSingle(DataTable dataTable)
        {
            // The guard comes before Rows[0] is indexed, because that index throws on an empty
            // table; taking this exit leaves any existing property values in place.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a separate entity for each row, so the instance it is called on is neither read
        /// nor changed and can be an empty one. An empty table returns an empty list; a null table
        /// throws as soon as Rows is read.
        /// </summary>
        public List<tMobileBillDetailEntity> GetList(DataTable dataTable)
        {
            List<tMobileBillDetailEntity> entities = new List<tMobileBillDetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Entities are added in table order: a detail table with rows for MainID 7 and
                // then MainID 9 yields a list with the MainID 7 entity first.
                entities.Add(new tMobileBillDetailEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Replaces every property with the row's value and returns this, so GetSingle can chain
        /// it. The converter for each property follows its declared type: int? uses ConvertToInt,
        /// string uses ConvertToString, decimal? uses ConvertToDecimal and DateTime? uses
        /// ConvertToDateTime. The IDataReader overload repeats these assignments, so a type change
        /// must be mirrored there.
        /// </summary>
        public tMobileBillDetailEntity GetFrom(DataRow dataRow)
        {
            // Properties are assigned top to bottom, so a missing column throws at that name after
            // the properties above it have already been overwritten; those below keep their
            // earlier values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainKindno]);
            Kind_nm = BaseBusinessLogic.ConvertToString(dataRow[FieldKind_nm]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYajin]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]);
            Ticketcount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketcount]);
            Salemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSalemoney]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataRow[FieldTimelimitnm]);
            Oneout = BaseBusinessLogic.ConvertToString(dataRow[FieldOneout]);
            Guigenm = BaseBusinessLogic.ConvertToString(dataRow[FieldGuigenm]);
            Guigeid = BaseBusinessLogic.ConvertToInt(dataRow[FieldGuigeid]);
            CardPriceID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardPriceID]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataRow[FieldSupplier]);
            Subject = BaseBusinessLogic.ConvertToString(dataRow[FieldSubject]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGroupID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow mapping but reads by column name from the reader's current record;
        /// the two lists of assignments must stay identical.
        /// </summary>
        public tMobileBillDetailEntity GetFrom(IDataReader dataReader)
        {
            // The reader's name indexer throws for any column the query left out, so the query
            // behind the reader has to select every Field column.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainKindno]);
            Kind_nm = BaseBusinessLogic.ConvertToString(dataReader[FieldKind_nm]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYajin]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]);
            Ticketcount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketcount]);
            Salemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSalemoney]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataReader[FieldTimelimitnm]);
            Oneout = BaseBusinessLogic.ConvertToString(dataReader[FieldOneout]);
            Guigenm = BaseBusinessLogic.ConvertToString(dataReader[FieldGuigenm]);
            Guigeid = BaseBusinessLogic.ConvertToInt(dataReader[FieldGuigeid]);
            CardPriceID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardPriceID]);
            Saletype = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletype]);
            Supplier = BaseBusinessLogic.ConvertToString(dataReader[FieldSupplier]);
            Subject = BaseBusinessLogic.ConvertToString(dataReader[FieldSubject]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGroupID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
    }
}
