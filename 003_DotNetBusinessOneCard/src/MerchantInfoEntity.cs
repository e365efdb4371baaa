/*
 * Holds one row of the MerchantInfo table as typed, nullable properties and fills them from
 * ADO.NET sources. Each column name lives in a public static Field constant. Both GetFrom
 * overloads use those constants to index a DataRow or an IDataReader, passing each value through
 * the BaseBusinessLogic converter that matches the property's type. The DataRow, IDataReader and
 * DataTable constructors only delegate to GetFrom or GetSingle, and GetList builds one new entity
 * per row through the DataRow constructor. The ColumnAttribute strings repeat the same column
 * names, so renaming a column means changing the constant, the attribute and both GetFrom
 * overloads together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 商户信息实体类：表 MerchantInfo 的一行。
    /// </summary>
    [Serializable]
    public class MerchantInfoEntity : BaseEntity
    {
        /// <summary>
        /// Public, static and writable rather than readonly: an assignment anywhere in the process
        /// changes the value seen by every caller at once.
        /// </summary>
        [NonSerialized]
        public static string TableName = "MerchantInfo";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// GetFrom indexes rows and readers by these exact strings, so each value must match a
        /// column returned by the query. DataRow throws ArgumentException for an unknown column
        /// name, and a reader fails the lookup in the same way. The string value, not the property
        /// name, decides which column is read, and changing a value here redirects both GetFrom
        /// overloads at once.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldMerchanAddr = "MerchanAddr";
        [NonSerialized]
        public static string FieldMerchanPerson = "MerchanPerson";
        [NonSerialized]
        public static string FieldMerchanTel = "MerchanTel";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldParentid = "Parentid";
        [NonSerialized]
        public static string FieldIType = "IType";
        [NonSerialized]
        public static string FieldOpenForm = "OpenForm";
        [NonSerialized]
        public static string FieldActModel = "ActModel";
        /// <summary>
        /// Saleprinttimes and Fundprinttimes back string properties, so GetFrom reads them with
        /// ConvertToString and callers receive text, not numbers.
        /// </summary>
        [NonSerialized]
        public static string FieldSaleprinttimes = "Saleprinttimes";
        [NonSerialized]
        public static string FieldFundprinttimes = "Fundprinttimes";
        [NonSerialized]
        public static string FieldMoneyAccountId = "MoneyAccountId";
        [NonSerialized]
        public static string FieldCanSaleAllTicket = "CanSaleAllTicket";
        [NonSerialized]
        public static string FieldCanSaleAllPos = "CanSaleAllPos";
        [NonSerialized]
        public static string FieldCanSaleAllFood = "CanSaleAllFood";
        /// <summary>
        /// FenZhanMoney, FenZhanRate and CashLowMoney map to decimal properties and go through
        /// ConvertToDecimal. BFenZhan sits among them but is a string property and is read with
        /// ConvertToString.
        /// </summary>
        [NonSerialized]
        public static string FieldFenZhanMoney = "FenZhanMoney";
        [NonSerialized]
        public static string FieldBFenZhan = "BFenZhan";
        [NonSerialized]
        public static string FieldFenZhanRate = "FenZhanRate";
        [NonSerialized]
        public static string FieldCashType = "CashType";
        [NonSerialized]
        public static string FieldCashLowMoney = "CashLowMoney";
        [NonSerialized]
        public static string FieldCashOnDays = "CashOnDays";
        /// <summary>
        /// CashShopCount, CashOnSelectDays and CashOnTimes are string properties and are read with
        /// ConvertToString, while CashOnDays beside them is an int property read with ConvertToInt.
        /// </summary>
        [NonSerialized]
        public static string FieldCashShopCount = "CashShopCount";
        [NonSerialized]
        public static string FieldCashOnSelectDays = "CashOnSelectDays";
        [NonSerialized]
        public static string FieldCashOnTimes = "CashOnTimes";
        [NonSerialized]
        public static string FieldCaterPrintID = "CaterPrintID";
        [NonSerialized]
        public static string FieldCaterPrintID2 = "CaterPrintID2";
        #endregion

        #region 属性
        /// <summary>
        /// Each ColumnAttribute repeats the column name held by the matching Field constant.
        /// GetFrom never reads these attributes, so the two strings have to be kept equal by hand.
        /// All value-type properties are nullable (Nullable&lt;int&gt; and int? name the same
        /// type), so each can hold null as well as a value.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [ColumnAttribute("CreateOn", "CreateOn")]
        public Nullable<DateTime> CreateOn { get; set; }
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public Nullable<DateTime> ModifiedOn { get; set; }
        [ColumnAttribute("MerchanAddr", "MerchanAddr")]
        public string MerchanAddr { get; set; }
        [ColumnAttribute("MerchanPerson", "MerchanPerson")]
        public string MerchanPerson { get; set; }
        [ColumnAttribute("MerchanTel", "MerchanTel")]
        public string MerchanTel { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("Parentid", "Parentid")]
        public Nullable<int> Parentid { get; set; }
        [ColumnAttribute("IType", "IType")]
        public Nullable<int> IType { get; set; }
        [ColumnAttribute("OpenForm", "OpenForm")]
        public string OpenForm { get; set; }
        [ColumnAttribute("ActModel", "ActModel")]
        public int? ActModel { get; set; }
        [ColumnAttribute("Saleprinttimes", "Saleprinttimes")]
        public string Saleprinttimes { get; set; }
        [ColumnAttribute("Fundprinttimes", "Fundprinttimes")]
        public string Fundprinttimes { get; set; }
        [ColumnAttribute("MoneyAccountId", "MoneyAccountId")]
        public string MoneyAccountId { get; set; }
        [ColumnAttribute("CanSaleAllTicket", "CanSaleAllTicket")]
        public int? CanSaleAllTicket { get; set; }
        [ColumnAttribute("CanSaleAllPos", "CanSaleAllPos")]
        public int? CanSaleAllPos { get; set; }
        [ColumnAttribute("CanSaleAllFood", "CanSaleAllFood")]
        public int? CanSaleAllFood { get; set; }
        [ColumnAttribute("FenZhanMoney", "FenZhanMoney")]
        public Nullable<decimal> FenZhanMoney { get; set; }
        [ColumnAttribute("BFenZhan", "BFenZhan")]
        public string BFenZhan { get; set; }
        [ColumnAttribute("FenZhanRate", "FenZhanRate")]
        public Nullable<decimal> FenZhanRate { get; set; }
        [ColumnAttribute("CashType", "CashType")]
        public Nullable<int> CashType { get; set; }
        [ColumnAttribute("CashLowMoney", "CashLowMoney")]
        public Nullable<decimal> CashLowMoney { get; set; }
        [ColumnAttribute("CashOnDays", "CashOnDays")]
        public Nullable<int> CashOnDays { get; set; }
        [ColumnAttribute("CashShopCount", "CashShopCount")]
        public string CashShopCount { get; set; }
        [ColumnAttribute("CashOnSelectDays", "CashOnSelectDays")]
        public string CashOnSelectDays { get; set; }
        [ColumnAttribute("CashOnTimes", "CashOnTimes")]
        public string CashOnTimes { get; set; }
        [ColumnAttribute("CaterPrintID", "CaterPrintID")]
        public string CaterPrintID { get; set; }
        [ColumnAttribute("CaterPrintID2", "CaterPrintID2")]
        public string CaterPrintID2 { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property at its default of null until it is set by hand or loaded by
        /// GetFrom.
        /// </summary>
        public MerchantInfoEntity()
        {
        }

        /// <summary>
        /// Copies the row into the new object. The row's table must contain every column named by
        /// the Field constants, or construction fails partway through the assignments.
        /// </summary>
        public MerchantInfoEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only. The caller must already have positioned the
        /// reader with Read(), because GetFrom never advances it.
        /// </summary>
        public MerchantInfoEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Uses only the first row of the table. For a null or empty table, GetSingle's null result
        /// is discarded and the new object keeps all properties null, so the constructor alone does
        /// not tell the caller that nothing was found.
        /// </summary>
        public MerchantInfoEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the first row into this instance and returns this instance; any further rows are
        /// ignored. For a null or empty table it returns null and leaves the instance untouched.
        /// Example: a table holding rows for merchants 4 and 9 fills this object with merchant 4
        /// and drops merchant 9.
        /// </summary>
        public MerchantInfoEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds fresh entities through the DataRow constructor, one per row in table order. The
        /// instance this is called on is neither read nor changed. An empty table yields an empty
        /// list. The table must not be null, because its Rows are read without a check.
        /// </summary>
        public List<MerchantInfoEntity> GetList(DataTable dataTable)
        {
            List<MerchantInfoEntity> entitys = new List<MerchantInfoEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new MerchantInfoEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Overwrites each of the 37 properties from the row and returns this so the call can be
        /// chained. Every property is assigned, so no value from an earlier load survives. The
        /// converter follows the property type: ConvertToInt for int?, ConvertToDateTime for
        /// DateTime?, ConvertToDecimal for decimal? and ConvertToString for string. If one column
        /// lookup throws, the properties assigned before it already hold the new row's values.
        /// </summary>
        public MerchantInfoEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // Both date columns use ConvertToDateTime because their properties are DateTime?.
            // Reading them as strings would not compile against the property type.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            MerchanAddr = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchanAddr]);
            MerchanPerson = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchanPerson]);
            MerchanTel = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchanTel]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Parentid = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentid]);
            IType = BaseBusinessLogic.ConvertToInt(dataRow[FieldIType]);
            OpenForm = BaseBusinessLogic.ConvertToString(dataRow[FieldOpenForm]);
            // ActModel is declared int? rather than Nullable<int>. That is the same type, so it
            // takes ConvertToInt like the other integer columns.
            ActModel = BaseBusinessLogic.ConvertToInt(dataRow[FieldActModel]);
            Saleprinttimes = BaseBusinessLogic.ConvertToString(dataRow[FieldSaleprinttimes]);
            Fundprinttimes = BaseBusinessLogic.ConvertToString(dataRow[FieldFundprinttimes]);
            MoneyAccountId = BaseBusinessLogic.ConvertToString(dataRow[FieldMoneyAccountId]);
            CanSaleAllTicket = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanSaleAllTicket]);
            CanSaleAllPos = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanSaleAllPos]);
            CanSaleAllFood = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanSaleAllFood]);
            FenZhanMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFenZhanMoney]);
            BFenZhan = BaseBusinessLogic.ConvertToString(dataRow[FieldBFenZhan]);
            FenZhanRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFenZhanRate]);
            CashType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCashType]);
            CashLowMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashLowMoney]);
            CashOnDays = BaseBusinessLogic.ConvertToInt(dataRow[FieldCashOnDays]);
            CashShopCount = BaseBusinessLogic.ConvertToString(dataRow[FieldCashShopCount]);
            CashOnSelectDays = BaseBusinessLogic.ConvertToString(dataRow[FieldCashOnSelectDays]);
            CashOnTimes = BaseBusinessLogic.ConvertToString(dataRow[FieldCashOnTimes]);
            CaterPrintID = BaseBusinessLogic.ConvertToString(dataRow[FieldCaterPrintID]);
            CaterPrintID2 = BaseBusinessLogic.ConvertToString(dataRow[FieldCaterPrintID2]);
            // Returning this lets GetSingle hand back the loaded instance. The constructors ignore
            // the return value.
            return this;
        }

        /// <summary>
        /// Makes the same 37 assignments, in the same order, as the DataRow overload, reading from
        /// the reader's current record. When a column is added or retyped, the constant, the
        /// property and a line in both overloads must change together. Otherwise the two loading
        /// paths fill different sets of properties.
        /// </summary>
        public MerchantInfoEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            MerchanAddr = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchanAddr]);
            MerchanPerson = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchanPerson]);
            MerchanTel = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchanTel]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Parentid = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentid]);
            IType = BaseBusinessLogic.ConvertToInt(dataReader[FieldIType]);
            OpenForm = BaseBusinessLogic.ConvertToString(dataReader[FieldOpenForm]);
            ActModel = BaseBusinessLogic.ConvertToInt(dataReader[FieldActModel]);
            Saleprinttimes = BaseBusinessLogic.ConvertToString(dataReader[FieldSaleprinttimes]);
            Fundprinttimes = BaseBusinessLogic.ConvertToString(dataReader[FieldFundprinttimes]);
            MoneyAccountId = BaseBusinessLogic.ConvertToString(dataReader[FieldMoneyAccountId]);
            CanSaleAllTicket = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanSaleAllTicket]);
            CanSaleAllPos = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanSaleAllPos]);
            CanSaleAllFood = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanSaleAllFood]);
            FenZhanMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFenZhanMoney]);
            BFenZhan = BaseBusinessLogic.ConvertToString(dataReader[FieldBFenZhan]);
            FenZhanRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFenZhanRate]);
            CashType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCashType]);
            CashLowMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashLowMoney]);
            CashOnDays = BaseBusinessLogic.ConvertToInt(dataReader[FieldCashOnDays]);
            CashShopCount = BaseBusinessLogic.ConvertToString(dataReader[FieldCashShopCount]);
            CashOnSelectDays = BaseBusinessLogic.ConvertToString(dataReader[FieldCashOnSelectDays]);
            CashOnTimes = BaseBusinessLogic.ConvertToString(dataReader[FieldCashOnTimes]);
            CaterPrintID = BaseBusinessLogic.ConvertToString(dataReader[FieldCaterPrintID]);
            CaterPrintID2 = BaseBusinessLogic.ConvertToString(dataReader[FieldCaterPrintID2]);
            return this;
        }
        #endregion
    }
}
