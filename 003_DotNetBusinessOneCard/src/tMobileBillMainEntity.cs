/*
 * Maps one row of the table named in TableName onto a serializable object, copying column values
 * from either a DataRow or the current record of an IDataReader into nullable properties. Public
 * static string fields hold the column names, and each GetFrom overload uses them as indexer keys,
 * converting every value with the BaseBusinessLogic helper suited to the property's type. The
 * DataTable entry points, the constructor and GetSingle, take the first row only, while GetList
 * returns a new entity per row and leaves the instance it is called on untouched. A column change
 * must be repeated in the name constant, the property and both GetFrom overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 账单主表实体类:表 tMobileBillMain 的一行。
    /// </summary>
    [Serializable]
    public class tMobileBillMainEntity : BaseEntity
    {
        /// <summary>
        /// Static and not readonly, so any assignment affects every instance; no member of this
        /// class reads it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tMobileBillMain";

        /// <summary>
        /// Set to true for the whole class; neither fill method nor GetList looks at it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Both GetFrom overloads use these strings as lookup keys, so each must match a column the
        /// source actually returns. One mismatch makes the indexer throw in the middle of a fill,
        /// leaving earlier properties already overwritten and later ones untouched.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldBillType = "BillType";
        [NonSerialized]
        public static string FieldPayCode = "PayCode";
        [NonSerialized]
        public static string FieldPayid = "Payid";
        [NonSerialized]
        public static string FieldPaymoney = "Paymoney";
        [NonSerialized]
        public static string FieldPayid2 = "Payid2";
        [NonSerialized]
        public static string FieldPaymoney2 = "Paymoney2";
        [NonSerialized]
        public static string FieldTotalnum = "Totalnum";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldShopMsg = "ShopMsg";
        [NonSerialized]
        public static string FieldTerminal = "Terminal";
        [NonSerialized]
        public static string FieldOperateID = "OperateID";
        [NonSerialized]
        public static string FieldSocialNO = "SocialNO";
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [NonSerialized]
        public static string FieldBuyer = "Buyer";
        [NonSerialized]
        public static string FieldBuyerPhone = "BuyerPhone";
        [NonSerialized]
        public static string FieldTicketCount = "TicketCount";
        [NonSerialized]
        public static string FieldTimelimitid = "Timelimitid";
        [NonSerialized]
        public static string FieldTimelimitnm = "Timelimitnm";
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [NonSerialized]
        public static string FieldSalePage = "SalePage";
        [NonSerialized]
        public static string FieldTableID = "TableID";
        [NonSerialized]
        public static string FieldSVCardno = "SVCardno";
        [NonSerialized]
        public static string FieldJobType = "JobType";
        [NonSerialized]
        public static string FieldOtherData = "OtherData";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldBatchBZ = "BatchBZ";
        [NonSerialized]
        public static string FieldOut_trade_no = "Out_trade_no";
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
        /// Each Column attribute carries the same name as the corresponding Field constant, so the
        /// two must change together. Until a GetFrom runs, every property of a new entity is null.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        [Column("BillType", "BillType")]
        public int? BillType { get; set; }
        [Column("PayCode", "PayCode")]
        public string PayCode { get; set; }
        /// <summary>
        /// Payid and Payid2 are int?, and each sits beside a decimal? amount, Paymoney and
        /// Paymoney2. GetFrom reads all four columns separately, each through its own helper call.
        /// </summary>
        [Column("Payid", "Payid")]
        public int? Payid { get; set; }
        [Column("Paymoney", "Paymoney")]
        public decimal? Paymoney { get; set; }
        [Column("Payid2", "Payid2")]
        public int? Payid2 { get; set; }
        [Column("Paymoney2", "Paymoney2")]
        public decimal? Paymoney2 { get; set; }
        [Column("Totalnum", "Totalnum")]
        public int? Totalnum { get; set; }
        /// <summary>
        /// Orderno is an int? filled through ConvertToInt, whereas Out_trade_no further down is a
        /// string filled through ConvertToString, so the two are not interchangeable.
        /// </summary>
        [Column("Orderno", "Orderno")]
        public int? Orderno { get; set; }
        [Column("ShopMsg", "ShopMsg")]
        public string ShopMsg { get; set; }
        [Column("Terminal", "Terminal")]
        public string Terminal { get; set; }
        [Column("OperateID", "OperateID")]
        public string OperateID { get; set; }
        [Column("SocialNO", "SocialNO")]
        public string SocialNO { get; set; }
        [Column("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }
        [Column("Buyer", "Buyer")]
        public string Buyer { get; set; }
        [Column("BuyerPhone", "BuyerPhone")]
        public string BuyerPhone { get; set; }
        [Column("TicketCount", "TicketCount")]
        public int? TicketCount { get; set; }
        [Column("Timelimitid", "Timelimitid")]
        public int? Timelimitid { get; set; }
        [Column("Timelimitnm", "Timelimitnm")]
        public string Timelimitnm { get; set; }
        [Column("Paidtype", "Paidtype")]
        public int? Paidtype { get; set; }
        [Column("SalePage", "SalePage")]
        public string SalePage { get; set; }
        [Column("TableID", "TableID")]
        public int? TableID { get; set; }
        /// <summary>
        /// SVCardno is stored as int? and converted with ConvertToInt, unlike the other identifiers
        /// such as OperateID and MerchantID, which are strings.
        /// </summary>
        [Column("SVCardno", "SVCardno")]
        public int? SVCardno { get; set; }
        [Column("JobType", "JobType")]
        public int? JobType { get; set; }
        [Column("OtherData", "OtherData")]
        public string OtherData { get; set; }
        [Column("MerchantID", "MerchantID")]
        public string MerchantID { get; set; }
        [Column("BatchBZ", "BatchBZ")]
        public string BatchBZ { get; set; }
        [Column("Out_trade_no", "Out_trade_no")]
        public string Out_trade_no { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        /// <summary>
        /// CreateOn and ModifiedOn are the DateTime columns, and both fill paths convert them with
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
        /// Produces an empty entity with every property null, for callers that set properties
        /// themselves or call GetFrom later.
        /// </summary>
        public tMobileBillMainEntity()
        {
        }

        /// <summary>
        /// Fills the new instance from one DataRow. GetList builds its results through this
        /// constructor, so the DataRow overload of GetFrom decides what list entries contain.
        /// </summary>
        public tMobileBillMainEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Uses whatever record the reader is on and does not call Read itself, so the reader must
        /// already be positioned on a row.
        /// </summary>
        public tMobileBillMainEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is ignored here, so a null or empty table still yields an object
        /// rather than null. For example, a table with zero rows gives an entity whose Id, Paymoney
        /// and all other properties are null.
        /// </summary>
        public tMobileBillMainEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns this after filling from row 0, or null when the table is null or has no rows, in
        /// which case the instance is left as it was. With a two-row table only row 0 is used and
        /// row 1 is skipped.
        /// </summary>
        public tMobileBillMainEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Creates a fresh entity for each row in table order and does not use or modify the
        /// instance it is called on. The table is dereferenced without a null check, so null throws
        /// NullReferenceException. Zero rows give an empty list, and five rows give five
        /// independent entities.
        /// </summary>
        public List<tMobileBillMainEntity> GetList(DataTable dataTable)
        {
            List<tMobileBillMainEntity> entities = new List<tMobileBillMainEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entities.Add(new tMobileBillMainEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Replaces every mapped property with the row's value, regardless of earlier contents,
        /// then returns this for chaining. Each lookup goes through a Field constant and each value
        /// through the helper matching the property's type. If a column is absent, DataRow's string
        /// indexer throws ArgumentException and the assignments made before that line remain.
        /// </summary>
        public tMobileBillMainEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            PayCode = BaseBusinessLogic.ConvertToString(dataRow[FieldPayCode]);
            Payid = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayid]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
            Payid2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayid2]);
            Paymoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney2]);
            Totalnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalnum]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            ShopMsg = BaseBusinessLogic.ConvertToString(dataRow[FieldShopMsg]);
            Terminal = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminal]);
            OperateID = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateID]);
            SocialNO = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNO]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            Buyer = BaseBusinessLogic.ConvertToString(dataRow[FieldBuyer]);
            BuyerPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldBuyerPhone]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketCount]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataRow[FieldTimelimitnm]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            SalePage = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePage]);
            TableID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTableID]);
            SVCardno = BaseBusinessLogic.ConvertToInt(dataRow[FieldSVCardno]);
            JobType = BaseBusinessLogic.ConvertToInt(dataRow[FieldJobType]);
            OtherData = BaseBusinessLogic.ConvertToString(dataRow[FieldOtherData]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            BatchBZ = BaseBusinessLogic.ConvertToString(dataRow[FieldBatchBZ]);
            Out_trade_no = BaseBusinessLogic.ConvertToString(dataRow[FieldOut_trade_no]);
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
        /// Same mapping as the DataRow overload, applied to the reader's current record. Keep the
        /// two overloads identical in columns and conversions so both sources yield equal entities.
        /// The reader is neither advanced nor closed here, so moving to the next row and disposing
        /// of the reader are the caller's job.
        /// </summary>
        public tMobileBillMainEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            PayCode = BaseBusinessLogic.ConvertToString(dataReader[FieldPayCode]);
            Payid = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayid]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
            Payid2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayid2]);
            Paymoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney2]);
            Totalnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalnum]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            ShopMsg = BaseBusinessLogic.ConvertToString(dataReader[FieldShopMsg]);
            Terminal = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminal]);
            OperateID = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateID]);
            SocialNO = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNO]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            Buyer = BaseBusinessLogic.ConvertToString(dataReader[FieldBuyer]);
            BuyerPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldBuyerPhone]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketCount]);
            Timelimitid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTimelimitid]);
            Timelimitnm = BaseBusinessLogic.ConvertToString(dataReader[FieldTimelimitnm]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            SalePage = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePage]);
            TableID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTableID]);
            SVCardno = BaseBusinessLogic.ConvertToInt(dataReader[FieldSVCardno]);
            JobType = BaseBusinessLogic.ConvertToInt(dataReader[FieldJobType]);
            OtherData = BaseBusinessLogic.ConvertToString(dataReader[FieldOtherData]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            BatchBZ = BaseBusinessLogic.ConvertToString(dataReader[FieldBatchBZ]);
            Out_trade_no = BaseBusinessLogic.ConvertToString(dataReader[FieldOut_trade_no]);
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
