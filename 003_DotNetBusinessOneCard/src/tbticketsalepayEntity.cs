/*
 * Holds one row of the tb_ticketsale_pay table in nullable properties and fills them from ADO.NET
 * results. The DataRow and IDataReader constructors hand off to the matching GetFrom overload,
 * which reads each column by the name stored in a static Field constant and converts it through
 * BaseBusinessLogic. The DataTable constructor goes through GetSingle, which reads only the first
 * row. GetList leaves its receiver untouched and builds a new entity per row. Each column appears
 * in four places that must change together: the Field constant, the property with its Column
 * attribute, and both GetFrom overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the tb_ticketsale_pay table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class tbticketsalepayEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null until it is assigned or loaded through GetFrom.
        /// </summary>
        public tbticketsalepayEntity()
        {
        }

        /// <summary>
        /// Loads all properties during construction. The row's table must contain every column
        /// named by a Field constant, because GetFrom indexes the row by those names.
        /// </summary>
        public tbticketsalepayEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a record, after Read has returned true, since
        /// GetFrom copies only the current record.
        /// </summary>
        public tbticketsalepayEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Gives no signal for a null or empty table. GetSingle's null result is discarded here, so
        /// the new object keeps every property null. Callers that need to tell the cases apart can
        /// call GetSingle directly and test its result.
        /// </summary>
        public tbticketsalepayEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this same instance from the first row and returns it, so the return value and the
        /// receiver are one object. Rows after the first are ignored.
        /// </summary>
        public tbticketsalepayEntity GetSingle(DataTable dataTable)
        {
            // Both checks run before Rows[0] is touched, because indexing an empty Rows collection
            // would throw. In that case the instance is left unchanged.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds one new entity per row in table order, and the receiver is not modified. An empty
        /// table yields an empty list. The caller must pass a non-null table, because Rows is read
        /// here without a guard and a null table throws NullReferenceException.
        /// </summary>
        public List<tbticketsalepayEntity> GetList(DataTable dataTable)
        {
            List<tbticketsalepayEntity> items = new List<tbticketsalepayEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                items.Add(new tbticketsalepayEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Copies each column into its property and returns this, so the call can be chained, as in
        /// new tbticketsalepayEntity().GetFrom(row). Columns are looked up by name, so their order
        /// in the query does not matter. A missing column makes the DataRow indexer throw
        /// ArgumentException.
        /// </summary>
        public tbticketsalepayEntity GetFrom(DataRow dataRow)
        {
            // Id goes through ConvertToInt, while Tb_ticketsale_id below goes through
            // ConvertToString, so the two identifiers are not converted the same way.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            this.Tradeid = BaseBusinessLogic.ConvertToString(dataRow[FieldTradeid]);
            this.Payid = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayid]);
            this.Paydate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPaydate]);
            this.Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
            this.Svpaymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSvpaymoney]);
            this.Svgivemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSvgivemoney]);
            this.Svorderid = BaseBusinessLogic.ConvertToString(dataRow[FieldSvorderid]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Each assignment is independent, so their order has no effect. Keeping the same order
            // in both overloads makes a column missing from one of them easy to spot.
            this.MoneyAccount = BaseBusinessLogic.ConvertToString(dataRow[FieldMoneyAccount]);
            this.AppAuthToken = BaseBusinessLogic.ConvertToString(dataRow[FieldAppAuthToken]);
            return this;
        }

        /// <summary>
        /// Uses the same column list and conversions as the DataRow overload, applied to the
        /// reader's current record. The two must be edited together, or entities built from a
        /// reader and from a table will differ.
        /// </summary>
        public tbticketsalepayEntity GetFrom(IDataReader dataReader)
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
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            this.Tradeid = BaseBusinessLogic.ConvertToString(dataReader[FieldTradeid]);
            this.Payid = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayid]);
            this.Paydate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPaydate]);
            this.Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
            this.Svpaymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSvpaymoney]);
            this.Svgivemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSvgivemoney]);
            this.Svorderid = BaseBusinessLogic.ConvertToString(dataReader[FieldSvorderid]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.MoneyAccount = BaseBusinessLogic.ConvertToString(dataReader[FieldMoneyAccount]);
            this.AppAuthToken = BaseBusinessLogic.ConvertToString(dataReader[FieldAppAuthToken]);
            return this;
        }

        /// <summary>
        /// This is a public static that is not readonly, so assigning it anywhere changes the value
        /// seen by every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tb_ticketsale_pay";
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each Field constant holds the key that GetFrom passes to the indexer. Because these
        /// statics are writable, reassigning one at runtime changes which column every later
        /// GetFrom call reads.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// The Column attribute repeats the column name as a literal rather than using FieldId, so
        /// renaming a column means editing both strings.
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

        /// <summary>
        /// Tb_ticketsale_id is held as a string, unlike this table's own integer Id.
        /// </summary>
        [NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
        [ColumnAttribute("Tb_ticketsale_id", "Tb_ticketsale_id")]
        public string Tb_ticketsale_id { get; set; }

        [NonSerialized]
        public static string FieldTradeid = "Tradeid";
        [ColumnAttribute("Tradeid", "Tradeid")]
        public string Tradeid { get; set; }

        [NonSerialized]
        public static string FieldPayid = "Payid";
        [ColumnAttribute("Payid", "Payid")]
        public int? Payid { get; set; }

        [NonSerialized]
        public static string FieldPaydate = "Paydate";
        [ColumnAttribute("Paydate", "Paydate")]
        public DateTime? Paydate { get; set; }

        [NonSerialized]
        public static string FieldPaymoney = "Paymoney";
        /// <summary>
        /// Paymoney, Svpaymoney and Svgivemoney are separate decimal? values. Each can be absent on
        /// its own, and no relation between them is checked in this class.
        /// </summary>
        [ColumnAttribute("Paymoney", "Paymoney")]
        public decimal? Paymoney { get; set; }

        [NonSerialized]
        public static string FieldSvpaymoney = "Svpaymoney";
        [ColumnAttribute("Svpaymoney", "Svpaymoney")]
        public decimal? Svpaymoney { get; set; }

        [NonSerialized]
        public static string FieldSvgivemoney = "Svgivemoney";
        [ColumnAttribute("Svgivemoney", "Svgivemoney")]
        public decimal? Svgivemoney { get; set; }

        [NonSerialized]
        public static string FieldSvorderid = "Svorderid";
        [ColumnAttribute("Svorderid", "Svorderid")]
        public string Svorderid { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldMoneyAccount = "MoneyAccount";
        [ColumnAttribute("MoneyAccount", "MoneyAccount")]
        public string MoneyAccount { get; set; }

        [NonSerialized]
        public static string FieldAppAuthToken = "AppAuthToken";
        [ColumnAttribute("AppAuthToken", "AppAuthToken")]
        public string AppAuthToken { get; set; }
    }
}
