/*
 * Maps one row of the tpaidfor_main table onto a serializable object whose nullable properties
 * hold a payment record's ids, amounts, times, ticket, customer and terminal data. Each property
 * has a matching static column-name string, and both GetFrom overloads use those names to read a
 * DataRow or the current row of an IDataReader, converting each value through the
 * BaseBusinessLogic helper that fits the property type. The DataRow and IDataReader constructors
 * call GetFrom directly. The DataTable constructor goes through GetSingle and reads only the first
 * row, while GetList builds a fresh entity for every row. Every fill path assigns all properties
 * from columns, so a source must carry each listed column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 缴费主表：一笔收款（售票、充值、退款等）的金额、方式与票据信息
    /// </summary>
    [Serializable]
    public class tpaidformainEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property declared here null, for callers that set the values by hand before
        /// the entity is saved.
        /// </summary>
        public tpaidformainEntity()
        { }

        /// <summary>
        /// Reads all columns of the given row in one call, so the row's table must contain every
        /// column named by the Field strings below.
        /// </summary>
        public tpaidformainEntity(DataRow dataRow)
        {
            // The result of GetFrom is this same object, so it can be ignored inside the
            // constructor.
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a row, with Read having returned true; only
        /// that current row is read and the reader is not advanced.
        /// </summary>
        public tpaidformainEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Fills from the first row only. With a null or empty table, GetSingle's null result is
        /// dropped because a constructor cannot return it, and the new object keeps all its
        /// properties null.
        /// </summary>
        public tpaidformainEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// 取第一行填充本实例，没有数据时返回null
        /// </summary>
        public tpaidformainEntity GetSingle(DataTable dataTable)
        {
            // Null and zero-row tables are treated the same and never reach GetFrom, so Rows[0] is
            // only indexed when at least one row exists.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Rows after the first are ignored; for example, a three-row table yields only the
            // values of row 0.
            GetFrom(dataTable.Rows[0]);
            // The same object is filled and returned, not a copy, so a caller can chain this onto
            // a new instance.
            return this;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tpaidfor_main";

        /// <summary>
        /// 主键是否为自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Column names passed to the row or reader indexer by both GetFrom overloads. Each is a
        /// public, non-readonly static string, so changing one changes the column read by every
        /// instance in the process.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// These audit column names are declared with new, so code that goes through this class
        /// uses these strings and shadows any same-named fields inherited from BaseEntity.
        /// </summary>
        [NonSerialized]
        public new static string FieldCreateOn = "CreateOn";

        [NonSerialized]
        public new static string FieldCreateUserId = "CreateUserId";

        [NonSerialized]
        public new static string FieldCreateBy = "CreateBy";

        [NonSerialized]
        public new static string FieldModifiedOn = "ModifiedOn";

        [NonSerialized]
        public new static string FieldModifiedUserId = "ModifiedUserId";

        [NonSerialized]
        public new static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// The payment columns start here. Each string is the database column name and happens to
        /// equal its property name; if a column is renamed, only the string needs to change.
        /// </summary>
        [NonSerialized]
        public static string FieldUserid = "Userid";

        [NonSerialized]
        public static string FieldWindowsno = "Windowsno";

        [NonSerialized]
        public static string FieldDt = "Dt";

        [NonSerialized]
        public static string FieldTotalmoney = "Totalmoney";

        [NonSerialized]
        public static string FieldAddtotalmoney = "Addtotalmoney";

        [NonSerialized]
        public static string FieldTotalmoney2 = "Totalmoney2";

        [NonSerialized]
        public static string FieldGivetotalmoney = "Givetotalmoney";

        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";

        [NonSerialized]
        public static string FieldBillType = "BillType";

        [NonSerialized]
        public static string FieldBookno = "Bookno";

        [NonSerialized]
        public static string FieldGetTicketTime = "GetTicketTime";

        [NonSerialized]
        public static string FieldSocialno = "Socialno";

        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";

        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";

        [NonSerialized]
        public static string FieldSalePCIP = "SalePCIP";

        [NonSerialized]
        public static string FieldSalePCName = "SalePCName";

        [NonSerialized]
        public static string FieldBdate = "Bdate";

        [NonSerialized]
        public static string FieldEdatr = "Edatr";

        [NonSerialized]
        public static string FieldPeople = "People";

        [NonSerialized]
        public static string FieldPhone = "Phone";

        [NonSerialized]
        public static string FieldSaleNO = "SaleNO";

        [NonSerialized]
        public static string FieldIsVirtual = "IsVirtual";

        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";

        [NonSerialized]
        public static string FieldReceipt = "Receipt";

        [NonSerialized]
        public static string FieldSaleCount = "SaleCount";

        [NonSerialized]
        public static string FieldTicketCount = "TicketCount";

        [NonSerialized]
        public static string FieldPreOrderNo = "PreOrderNo";

        [NonSerialized]
        public static string FieldPayDetail = "PayDetail";

        [NonSerialized]
        public static string FieldOperateID = "OperateID";

        [NonSerialized]
        public static string FieldBillState = "BillState";

        [NonSerialized]
        public static string FieldOut_trade_no = "Out_trade_no";

        [NonSerialized]
        public static string FieldTMobileBillMainID = "TMobileBillMainID";

        [NonSerialized]
        public static string FieldSalePage = "SalePage";

        [NonSerialized]
        public static string FieldBillOperateID = "BillOperateID";

        [NonSerialized]
        public static string FieldJobType = "JobType";

        [NonSerialized]
        public static string FieldTableID = "TableID";

        /// <summary>
        /// Each property type matches the converter used in GetFrom: int? via ConvertToInt, string
        /// via ConvertToString, DateTime? via ConvertToDateTime and decimal? via ConvertToDecimal.
        /// Changing a type means changing the line in both GetFrom overloads.
        /// </summary>
        public int? Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int? SortCode { get; set; }

        public int? Enabled { get; set; }

        public int? DeletionStateCode { get; set; }

        public string Description { get; set; }

        public DateTime? CreateOn { get; set; }

        public string CreateUserId { get; set; }

        public string CreateBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedUserId { get; set; }

        public string ModifiedBy { get; set; }

        public string Userid { get; set; }

        public string Windowsno { get; set; }

        public DateTime? Dt { get; set; }

        /// <summary>
        /// Money values are decimal?, so an amount such as 12.50 keeps its exact cents, and an
        /// amount never filled stays null rather than 0.
        /// </summary>
        public decimal? Totalmoney { get; set; }

        public decimal? Addtotalmoney { get; set; }

        public decimal? Totalmoney2 { get; set; }

        public decimal? Givetotalmoney { get; set; }

        public int? Paidtype { get; set; }

        public int? BillType { get; set; }

        public string Bookno { get; set; }

        public DateTime? GetTicketTime { get; set; }

        public string Socialno { get; set; }

        public string SocialNM { get; set; }

        public string TerminalNum { get; set; }

        public string SalePCIP { get; set; }

        public string SalePCName { get; set; }

        public DateTime? Bdate { get; set; }

        public DateTime? Edatr { get; set; }

        public string People { get; set; }

        public string Phone { get; set; }

        public string SaleNO { get; set; }

        public int? IsVirtual { get; set; }

        public int? MerchantInfoID { get; set; }

        public int? Receipt { get; set; }

        public int? SaleCount { get; set; }

        public int? TicketCount { get; set; }

        public int? PreOrderNo { get; set; }

        public string PayDetail { get; set; }

        public int? OperateID { get; set; }

        public int? BillState { get; set; }

        public string Out_trade_no { get; set; }

        public string TMobileBillMainID { get; set; }

        public string SalePage { get; set; }

        public int? BillOperateID { get; set; }

        public int? JobType { get; set; }

        public int? TableID { get; set; }

        public tpaidformainEntity GetFrom(DataRow dataRow)
        {
            // Each line reads one column by its Field name and converts it. A column missing from
            // the row's table makes the DataRow indexer throw, and the properties on later lines
            // then keep whatever values they held before the call.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Dates go through ConvertToDateTime into DateTime?. CreateOn and ModifiedOn are read
            // from the columns named by this class's shadowing statics.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            Userid = BaseBusinessLogic.ConvertToString(dataRow[FieldUserid]);
            Windowsno = BaseBusinessLogic.ConvertToString(dataRow[FieldWindowsno]);
            Dt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldDt]);
            // The four amount columns are read in declaration order. When adding a column, add it
            // here and in the IDataReader overload in the same position so the two mappings stay
            // identical.
            Totalmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalmoney]);
            Addtotalmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAddtotalmoney]);
            Totalmoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalmoney2]);
            Givetotalmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGivetotalmoney]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            Bookno = BaseBusinessLogic.ConvertToString(dataRow[FieldBookno]);
            GetTicketTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldGetTicketTime]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            SalePCIP = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCIP]);
            SalePCName = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCName]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            Edatr = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdatr]);
            People = BaseBusinessLogic.ConvertToString(dataRow[FieldPeople]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
            SaleNO = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleNO]);
            IsVirtual = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsVirtual]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            Receipt = BaseBusinessLogic.ConvertToInt(dataRow[FieldReceipt]);
            SaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleCount]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketCount]);
            PreOrderNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldPreOrderNo]);
            PayDetail = BaseBusinessLogic.ConvertToString(dataRow[FieldPayDetail]);
            OperateID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateID]);
            BillState = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillState]);
            Out_trade_no = BaseBusinessLogic.ConvertToString(dataRow[FieldOut_trade_no]);
            TMobileBillMainID = BaseBusinessLogic.ConvertToString(dataRow[FieldTMobileBillMainID]);
            SalePage = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePage]);
            BillOperateID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillOperateID]);
            JobType = BaseBusinessLogic.ConvertToInt(dataRow[FieldJobType]);
            TableID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTableID]);
            // Returns this so both the constructors and GetSingle can hand back the filled object.
            return this;
        }

        public tpaidformainEntity GetFrom(IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, but through the reader's string indexer, so
            // the query's select list must include every Field column; a missing one fails at its
            // own line.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            Userid = BaseBusinessLogic.ConvertToString(dataReader[FieldUserid]);
            Windowsno = BaseBusinessLogic.ConvertToString(dataReader[FieldWindowsno]);
            Dt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldDt]);
            Totalmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalmoney]);
            Addtotalmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAddtotalmoney]);
            Totalmoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalmoney2]);
            Givetotalmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGivetotalmoney]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            Bookno = BaseBusinessLogic.ConvertToString(dataReader[FieldBookno]);
            // GetTicketTime, Bdate and Edatr are read as dates like the audit times, through the
            // same converter.
            GetTicketTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldGetTicketTime]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            SalePCIP = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCIP]);
            SalePCName = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCName]);
            Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            Edatr = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdatr]);
            People = BaseBusinessLogic.ConvertToString(dataReader[FieldPeople]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
            SaleNO = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleNO]);
            IsVirtual = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsVirtual]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            Receipt = BaseBusinessLogic.ConvertToInt(dataReader[FieldReceipt]);
            SaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleCount]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketCount]);
            PreOrderNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldPreOrderNo]);
            PayDetail = BaseBusinessLogic.ConvertToString(dataReader[FieldPayDetail]);
            OperateID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateID]);
            BillState = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillState]);
            Out_trade_no = BaseBusinessLogic.ConvertToString(dataReader[FieldOut_trade_no]);
            TMobileBillMainID = BaseBusinessLogic.ConvertToString(dataReader[FieldTMobileBillMainID]);
            SalePage = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePage]);
            BillOperateID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillOperateID]);
            JobType = BaseBusinessLogic.ConvertToInt(dataReader[FieldJobType]);
            TableID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTableID]);
            // A second call on the same object overwrites every property. When reading a loop of
            // rows, each row therefore needs its own new entity.
            return this;
        }

        /// <summary>
        /// Does not use this object's own values. Each row becomes a new entity through the DataRow
        /// constructor, in table order, and an empty table gives an empty list.
        /// </summary>
        public List<tpaidformainEntity> GetList(DataTable dataTable)
        {
            List<tpaidformainEntity> list = new List<tpaidformainEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A separate instance per row keeps the list entries from sharing state with each
                // other or with this object.
                list.Add(new tpaidformainEntity(dataRow));
            }
            return list;
        }
    }
}
