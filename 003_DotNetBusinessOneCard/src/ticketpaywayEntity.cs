/*
 * Builds typed objects for the ticketpayway table out of ADO.NET data, either from one DataRow or
 * from the record an IDataReader is positioned on. Every constructor hands off to GetFrom or
 * GetSingle. GetSingle and GetList pick rows out of a DataTable and pass them on to the DataRow
 * path. The two GetFrom overloads read the same set of columns, by name, through the public static
 * Field* strings, which act as state shared by all instances. Each value goes through a
 * BaseBusinessLogic conversion helper that matches the property's type: int, decimal, DateTime or
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 支付方式实体类:表 ticketpayway 的一行。
    /// </summary>
    [Serializable]
    public class ticketpaywayEntity : BaseEntity
    {
        /// <summary>
        /// Public, non-readonly static: assigning a new value changes it for every user of the
        /// class in the process, not just for one instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "ticketpayway";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// These names are the lookup keys used by both GetFrom overloads. Each must match a column
        /// in the incoming row or result set exactly, or that indexer call fails. Being public
        /// mutable statics, a reassignment redirects the lookups for every instance at once.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldRec_money = "Rec_money";
        [NonSerialized]
        public static string FieldJieSuanMoney = "JieSuanMoney";
        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";
        [NonSerialized]
        public static string FieldTPayWayid = "TPayWayid";
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [NonSerialized]
        public static string FieldAdd_date = "Add_date";
        [NonSerialized]
        public static string FieldWindowsno = "Windowsno";
        [NonSerialized]
        public static string FieldSaleIP = "SaleIP";
        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";
        [NonSerialized]
        public static string FieldUserid = "Userid";
        [NonSerialized]
        public static string FieldBodate = "Bodate";
        [NonSerialized]
        public static string FieldOperateOrder = "OperateOrder";
        [NonSerialized]
        public static string FieldIsSuccess = "IsSuccess";
        [NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
        [NonSerialized]
        public static string FieldTbackticketMainID = "TbackticketMainID";
        [NonSerialized]
        public static string FieldPayType = "PayType";
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        [NonSerialized]
        public static string FieldSaleDate = "SaleDate";
        [NonSerialized]
        public static string FieldBillType = "BillType";
        [NonSerialized]
        public static string FieldSaleUser = "SaleUser";
        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        [NonSerialized]
        public static string FieldUseDate = "UseDate";
        [NonSerialized]
        public static string FieldDebt = "Debt";
        [NonSerialized]
        public static string FieldIndebt = "Indebt";
        [NonSerialized]
        public static string FieldJobType = "JobType";
        [NonSerialized]
        public static string FieldMoneyAccount = "MoneyAccount";
        [NonSerialized]
        public static string FieldMoneyAccountID = "MoneyAccountID";
        [NonSerialized]
        public static string FieldDebtPeople = "DebtPeople";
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
        /// Every value-type property is declared nullable, so a freshly built instance, or one
        /// whose load was skipped, holds null in every property rather than 0 or DateTime.MinValue.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        [Column("Orderno", "Orderno")]
        public int? Orderno { get; set; }
        [Column("Rec_money", "Rec_money")]
        public decimal? Rec_money { get; set; }
        [Column("JieSuanMoney", "JieSuanMoney")]
        public decimal? JieSuanMoney { get; set; }
        [Column("BackMoney", "BackMoney")]
        public decimal? BackMoney { get; set; }
        [Column("TPayWayid", "TPayWayid")]
        public int? TPayWayid { get; set; }
        [Column("Socialno", "Socialno")]
        public string Socialno { get; set; }
        [Column("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }
        [Column("Add_date", "Add_date")]
        public DateTime? Add_date { get; set; }
        [Column("Windowsno", "Windowsno")]
        public string Windowsno { get; set; }
        [Column("SaleIP", "SaleIP")]
        public string SaleIP { get; set; }
        [Column("TerminalNum", "TerminalNum")]
        public string TerminalNum { get; set; }
        [Column("Userid", "Userid")]
        public string Userid { get; set; }
        [Column("Bodate", "Bodate")]
        public DateTime? Bodate { get; set; }
        [Column("OperateOrder", "OperateOrder")]
        public int? OperateOrder { get; set; }
        [Column("IsSuccess", "IsSuccess")]
        public int? IsSuccess { get; set; }
        [Column("Tb_ticketsale_id", "Tb_ticketsale_id")]
        public string Tb_ticketsale_id { get; set; }
        [Column("TbackticketMainID", "TbackticketMainID")]
        public string TbackticketMainID { get; set; }
        [Column("PayType", "PayType")]
        public int? PayType { get; set; }
        [Column("Paidtype", "Paidtype")]
        public int? Paidtype { get; set; }
        [Column("SaleDate", "SaleDate")]
        public DateTime? SaleDate { get; set; }
        [Column("BillType", "BillType")]
        public int? BillType { get; set; }
        [Column("SaleUser", "SaleUser")]
        public string SaleUser { get; set; }
        [Column("MerchantInfoID", "MerchantInfoID")]
        public int? MerchantInfoID { get; set; }
        [Column("UseDate", "UseDate")]
        public DateTime? UseDate { get; set; }
        [Column("Debt", "Debt")]
        public string Debt { get; set; }
        [Column("Indebt", "Indebt")]
        public string Indebt { get; set; }
        [Column("JobType", "JobType")]
        public int? JobType { get; set; }
        [Column("MoneyAccount", "MoneyAccount")]
        public string MoneyAccount { get; set; }
        [Column("MoneyAccountID", "MoneyAccountID")]
        public int? MoneyAccountID { get; set; }
        [Column("DebtPeople", "DebtPeople")]
        public string DebtPeople { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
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
        /// Leaves every property null; the caller fills the entity through the setters or a later
        /// GetFrom call.
        /// </summary>
        public ticketpaywayEntity()
        {
        }

        /// <summary>
        /// Fills the new instance at once from the given row. This is also the constructor GetList
        /// uses for each row, so the same column rules apply to both.
        /// </summary>
        public ticketpaywayEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a record, because GetFrom reads the current
        /// record and never calls Read itself.
        /// </summary>
        public ticketpaywayEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is discarded here. A null or empty table therefore still
        /// yields a non-null instance whose properties all stay null, so callers can't tell "no
        /// row" from a row of nulls by a null check alone.
        /// </summary>
        public ticketpaywayEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns this instance after loading the first row, or null when there is nothing to
        /// load, and in the null case it leaves the current property values untouched.
        /// </summary>
        public ticketpaywayEntity GetSingle(DataTable dataTable)
        {
            // The null check comes first, so Rows is never touched on a null table; both the null
            // table and the zero-row table take the same return path.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used. With a table of 3 rows, the entity gets row 0's values
            // and rows 1 and 2 are ignored without any signal.
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a new entity for each row and does not modify the instance it is called on, so it
        /// can be called on any throwaway instance. Unlike GetSingle it has no null guard:
        /// dataTable must not be null, or the Rows access throws NullReferenceException. An empty
        /// table gives an empty list, never null.
        /// </summary>
        public List<ticketpaywayEntity> GetList(DataTable dataTable)
        {
            List<ticketpaywayEntity> entities = new List<ticketpaywayEntity>();
            // Keeps the table's row order, so the list order matches whatever ordering the query
            // that filled the table produced.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom(DataRow);
                // an unexpected column layout fails on the first row that hits it.
                entities.Add(new ticketpaywayEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Overwrites every mapped property in a fixed order and returns this, so calls can be
        /// chained. Any column missing from the row's table makes the string indexer throw
        /// ArgumentException. Properties assigned before that column keep their new values, and the
        /// rest keep their old ones, so a failed call can leave the entity half-updated.
        /// </summary>
        public ticketpaywayEntity GetFrom(DataRow dataRow)
        {
            // The converter is chosen to match each property's declared type: ConvertToInt for
            // int?, ConvertToDecimal for decimal?, ConvertToDateTime for DateTime? and
            // ConvertToString for string. A new column has to follow the same pairing.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            // The three money columns, Rec_money, JieSuanMoney and BackMoney, are the only ones
            // read as decimal. Their precision and sign come straight from whatever the conversion
            // helper returns.
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
            JieSuanMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldJieSuanMoney]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
            TPayWayid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTPayWayid]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            Add_date = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldAdd_date]);
            Windowsno = BaseBusinessLogic.ConvertToString(dataRow[FieldWindowsno]);
            SaleIP = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleIP]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            Userid = BaseBusinessLogic.ConvertToString(dataRow[FieldUserid]);
            Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            OperateOrder = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateOrder]);
            IsSuccess = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsSuccess]);
            // The two sale and back-ticket reference ids are read as strings, unlike Id,
            // TPayWayid, MerchantInfoID and MoneyAccountID, which are converted to int.
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            TbackticketMainID = BaseBusinessLogic.ConvertToString(dataRow[FieldTbackticketMainID]);
            PayType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayType]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDate]);
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            SaleUser = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleUser]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            UseDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUseDate]);
            // Debt and Indebt are mapped as strings, not decimals, so any arithmetic on them has
            // to parse the text first.
            Debt = BaseBusinessLogic.ConvertToString(dataRow[FieldDebt]);
            Indebt = BaseBusinessLogic.ConvertToString(dataRow[FieldIndebt]);
            JobType = BaseBusinessLogic.ConvertToInt(dataRow[FieldJobType]);
            MoneyAccount = BaseBusinessLogic.ConvertToString(dataRow[FieldMoneyAccount]);
            MoneyAccountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMoneyAccountID]);
            DebtPeople = BaseBusinessLogic.ConvertToString(dataRow[FieldDebtPeople]);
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
            // Returning this lets GetSingle and the constructors use this method without a second
            // lookup.
            return this;
        }

        /// <summary>
        /// Mirrors GetFrom(DataRow) column for column and in the same order. Adding, removing or
        /// renaming a column needs matching changes in both overloads, in the Field* constants and
        /// in the property list, or the two load paths will fill different sets of properties.
        /// </summary>
        public ticketpaywayEntity GetFrom(IDataReader dataReader)
        {
            // On an IDataReader, the indexer's behaviour for an unknown column name depends on the
            // data provider. A missing column can throw a different exception type here than on
            // the DataRow path, but it still stops the load partway through.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
            JieSuanMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldJieSuanMoney]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
            TPayWayid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTPayWayid]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            Add_date = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldAdd_date]);
            Windowsno = BaseBusinessLogic.ConvertToString(dataReader[FieldWindowsno]);
            SaleIP = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleIP]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            Userid = BaseBusinessLogic.ConvertToString(dataReader[FieldUserid]);
            Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            OperateOrder = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateOrder]);
            IsSuccess = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsSuccess]);
            Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            TbackticketMainID = BaseBusinessLogic.ConvertToString(dataReader[FieldTbackticketMainID]);
            PayType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayType]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDate]);
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            SaleUser = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleUser]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            UseDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUseDate]);
            Debt = BaseBusinessLogic.ConvertToString(dataReader[FieldDebt]);
            Indebt = BaseBusinessLogic.ConvertToString(dataReader[FieldIndebt]);
            JobType = BaseBusinessLogic.ConvertToInt(dataReader[FieldJobType]);
            MoneyAccount = BaseBusinessLogic.ConvertToString(dataReader[FieldMoneyAccount]);
            MoneyAccountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMoneyAccountID]);
            DebtPeople = BaseBusinessLogic.ConvertToString(dataReader[FieldDebtPeople]);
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
            // The reader stays on the same record after this call; advancing to the next row and
            // disposing the reader are the caller's job.
            return this;
        }
    }
}
