/*
 * Turns one row of tabular data into a serializable object with nullable properties, filled either
 * from a DataRow or from the current record of an IDataReader. Column names are kept in public
 * static string fields, and both GetFrom overloads index their source by those names, passing each
 * value through the BaseBusinessLogic helper that matches the property's type. The DataTable
 * constructor and GetSingle consult only the first row, while GetList builds a separate new entity
 * for every row through the DataRow constructor. Adding or renaming a column means changing the
 * name constant, the attributed property and both GetFrom overloads together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 账单明细证件信息实体类:表 tMobileBillDetailIDMsg 的一行。
    /// </summary>
    [Serializable]
    public class tMobileBillDetailIDMsgEntity : BaseEntity
    {
        /// <summary>
        /// Shared by every instance and reassignable at run time, since it is neither const nor
        /// readonly; nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tMobileBillDetailIDMsg";

        /// <summary>
        /// Class-wide flag set to true; no member of this class consults it, so changing it alters
        /// nothing in GetFrom, GetSingle or GetList.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// These constants are the indexer keys used by both GetFrom overloads, so each must name a
        /// column present in the source. If one does not, the lookup throws partway through the
        /// fill, and the properties assigned above that line keep their new values.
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
        public static string FieldBillDetailID = "BillDetailID";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldIdno = "Idno";
        [NonSerialized]
        public static string FieldIdname = "Idname";
        [NonSerialized]
        public static string FieldIdtype = "Idtype";
        [NonSerialized]
        public static string FieldIdgroup = "Idgroup";
        [NonSerialized]
        public static string FieldActivityid = "Activityid";
        [NonSerialized]
        public static string FieldActivityName = "ActivityName";
        [NonSerialized]
        public static string FieldTimelimitid = "Timelimitid";
        [NonSerialized]
        public static string FieldTimelimitnm = "Timelimitnm";
        [NonSerialized]
        public static string FieldTicketSaleDiscountID = "TicketSaleDiscountID";
        [NonSerialized]
        public static string FieldSeatid = "Seatid";
        [NonSerialized]
        public static string FieldIsSeat = "IsSeat";
        [NonSerialized]
        public static string FieldSalenum = "Salenum";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldYajin = "Yajin";
        [NonSerialized]
        public static string FieldSalemoney = "Salemoney";
        [NonSerialized]
        public static string FieldOneout = "Oneout";
        [NonSerialized]
        public static string FieldMainKindno = "MainKindno";
        [NonSerialized]
        public static string FieldPhone = "Phone";
        [NonSerialized]
        public static string FieldPriceID = "PriceID";
        [NonSerialized]
        public static string FieldPlaceAreaID = "PlaceAreaID";
        [NonSerialized]
        public static string FieldIsyuliu = "Isyuliu";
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
        /// The name given to Column repeats the matching Field constant, so a rename has to be made
        /// in both places. Value types are declared nullable, so a freshly constructed entity holds
        /// null in every property until a GetFrom runs.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        [Column("MainID", "MainID")]
        public int? MainID { get; set; }
        [Column("BillDetailID", "BillDetailID")]
        public int? BillDetailID { get; set; }
        [Column("Kind_no", "Kind_no")]
        public int? Kind_no { get; set; }
        [Column("Idno", "Idno")]
        public string Idno { get; set; }
        [Column("Idname", "Idname")]
        public string Idname { get; set; }
        [Column("Idtype", "Idtype")]
        public string Idtype { get; set; }
        [Column("Idgroup", "Idgroup")]
        public string Idgroup { get; set; }
        [Column("Activityid", "Activityid")]
        public string Activityid { get; set; }
        [Column("ActivityName", "ActivityName")]
        public string ActivityName { get; set; }
        [Column("Timelimitid", "Timelimitid")]
        public int? Timelimitid { get; set; }
        [Column("Timelimitnm", "Timelimitnm")]
        public string Timelimitnm { get; set; }
        [Column("TicketSaleDiscountID", "TicketSaleDiscountID")]
        public int? TicketSaleDiscountID { get; set; }
        [Column("Seatid", "Seatid")]
        public string Seatid { get; set; }
        [Column("IsSeat", "IsSeat")]
        public int? IsSeat { get; set; }
        [Column("Salenum", "Salenum")]
        public int? Salenum { get; set; }
        /// <summary>
        /// Price, Yajin and Salemoney are the decimal properties and are filled through
        /// ConvertToDecimal, while the whole-number columns go through ConvertToInt.
        /// </summary>
        [Column("Price", "Price")]
        public decimal? Price { get; set; }
        [Column("Yajin", "Yajin")]
        public decimal? Yajin { get; set; }
        [Column("Salemoney", "Salemoney")]
        public decimal? Salemoney { get; set; }
        [Column("Oneout", "Oneout")]
        public string Oneout { get; set; }
        [Column("MainKindno", "MainKindno")]
        public int? MainKindno { get; set; }
        [Column("Phone", "Phone")]
        public string Phone { get; set; }
        [Column("PriceID", "PriceID")]
        public int? PriceID { get; set; }
        [Column("PlaceAreaID", "PlaceAreaID")]
        public string PlaceAreaID { get; set; }
        [Column("Isyuliu", "Isyuliu")]
        public int? Isyuliu { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        /// <summary>
        /// CreateOn and ModifiedOn are the DateTime properties, and both GetFrom overloads fill
        /// them through ConvertToDateTime.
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
        /// Leaves every property null; the caller sets values directly or calls a GetFrom overload
        /// afterwards.
        /// </summary>
        public tMobileBillDetailIDMsgEntity()
        {
        }

        /// <summary>
        /// Fills the new instance from a single DataRow. GetList uses this constructor for each
        /// row, so any change to the DataRow mapping also shows up in list results.
        /// </summary>
        public tMobileBillDetailIDMsgEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record. It never calls Read, so the caller must already
        /// have positioned the reader on a row.
        /// </summary>
        public tMobileBillDetailIDMsgEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Calls GetSingle and discards its return value, so a null or empty table does not produce
        /// null here. For example, a zero-row table gives a non-null entity whose Id and every
        /// other property are still null.
        /// </summary>
        public tMobileBillDetailIDMsgEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from row 0 and returns it for chaining; with a null table or zero
        /// rows it returns null and leaves this unchanged. Extra rows are ignored: a three-row
        /// table fills from row 0, and rows 1 and 2 are never read.
        /// </summary>
        public tMobileBillDetailIDMsgEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds one new entity per row, in table order, and never reads or changes this instance.
        /// Unlike GetSingle it does no null check, so a null table throws NullReferenceException
        /// when Rows is read. An empty table gives an empty list, and four rows give four separate
        /// entities.
        /// </summary>
        public List<tMobileBillDetailIDMsgEntity> GetList(DataTable dataTable)
        {
            List<tMobileBillDetailIDMsgEntity> entities = new List<tMobileBillDetailIDMsgEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entities.Add(new tMobileBillDetailIDMsgEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Overwrites every mapped property from the row, whatever it held before, and returns this
        /// so GetSingle and callers can chain it. Each column is fetched by name through its Field
        /// constant and converted by the helper for the property's type. A missing column makes
        /// DataRow's indexer throw ArgumentException, leaving only the properties above that line
        /// filled.
        /// </summary>
        public tMobileBillDetailIDMsgEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            BillDetailID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillDetailID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            Idtype = BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype]);
            Idgroup = BaseBusinessLogic.ConvertToString(dataRow[FieldIdgroup]);
            Activityid = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityid]);
            ActivityName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivityName]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataRow[FieldTimelimitnm]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketSaleDiscountID]);
            Seatid = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatid]);
            IsSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSeat]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYajin]);
            Salemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSalemoney]);
            Oneout = BaseBusinessLogic.ConvertToString(dataRow[FieldOneout]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainKindno]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
            PriceID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPriceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            Isyuliu = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsyuliu]);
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
        /// Repeats the DataRow overload line for line against the reader's current record. The two
        /// overloads must list the same columns with the same conversions, or an entity read from a
        /// reader will differ from one read from a DataTable. It neither advances nor closes the
        /// reader, so iteration and disposal stay with the caller.
        /// </summary>
        public tMobileBillDetailIDMsgEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            BillDetailID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillDetailID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            Idtype = BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype]);
            Idgroup = BaseBusinessLogic.ConvertToString(dataReader[FieldIdgroup]);
            Activityid = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityid]);
            ActivityName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivityName]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataReader[FieldTimelimitnm]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketSaleDiscountID]);
            Seatid = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatid]);
            IsSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSeat]);
            Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Yajin = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYajin]);
            Salemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSalemoney]);
            Oneout = BaseBusinessLogic.ConvertToString(dataReader[FieldOneout]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainKindno]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
            PriceID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPriceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            Isyuliu = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsyuliu]);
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
