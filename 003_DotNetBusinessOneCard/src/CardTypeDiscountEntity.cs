/*
 * Maps one row of the CardTypeDiscount table to a serializable object and fills it from ADO.NET
 * data. The public static strings name the columns, and both GetFrom overloads read every column
 * through them, passing each value to a BaseBusinessLogic conversion helper. The constructors,
 * GetSingle and GetList are entry points that end in GetFrom. Each GetFrom call overwrites every
 * property, so an instance holds exactly one row at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡类折扣实体类：表 CardTypeDiscount 的一行。
    /// </summary>
    [Serializable]
    public class CardTypeDiscountEntity : BaseEntity
    {
        /// <summary>
        /// Public, static and not readonly, so one value is shared by every instance, and
        /// reassigning it affects all code that reads the table name from here.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CardTypeDiscount";

        /// <summary>
        /// No code in this class reads this flag; it is only exposed for other code to consult.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// GetFrom uses these column-name strings as indexers for both DataRow and IDataReader.
        /// Like TableName they are shared and writable, so reassigning one changes the column that
        /// every later GetFrom call reads. Each must match a column in the row or reader being
        /// read.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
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
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldTicketSaleDiscountID = "TicketSaleDiscountID";
        [NonSerialized]
        public static string FieldKindno = "Kindno";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// Each attribute repeats its column name as a literal. It is not linked to the matching
        /// Field string above, so a column rename must change both places.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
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
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("TicketSaleDiscountID", "TicketSaleDiscountID")]
        public Nullable<int> TicketSaleDiscountID { get; set; }
        [ColumnAttribute("Kindno", "Kindno")]
        public Nullable<int> Kindno { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property null, which is the same state as an instance built from an empty
        /// table.
        /// </summary>
        public CardTypeDiscountEntity()
        {
        }

        public CardTypeDiscountEntity(DataRow dataRow)
        {
            // Delegates to GetFrom, so the row must contain every column named by the Field
            // strings.
            GetFrom(dataRow);
        }

        public CardTypeDiscountEntity(IDataReader dataReader)
        {
            // The reader must already be on a row, meaning Read has returned true, before this
            // constructor runs.
            GetFrom(dataReader);
        }

        public CardTypeDiscountEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. A null or empty table therefore
            // still yields an object, with all of its properties left null.
            GetSingle(dataTable);
        }

        public CardTypeDiscountEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows are treated the same way: both return null and
            // leave the instance unchanged.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read. For example, a table with three rows fills this instance
            // from Rows[0] and ignores the other two.
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a new instance for each row and leaves this instance untouched. The table must
        /// not be null, and a table with no rows returns an empty list.
        /// </summary>
        public List<CardTypeDiscountEntity> GetList(DataTable dataTable)
        {
            List<CardTypeDiscountEntity> entitys = new List<CardTypeDiscountEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. A row
                // missing any named column stops the loop at that row.
                entitys.Add(new CardTypeDiscountEntity(dataRow));
            }
            return entitys;
        }

        public CardTypeDiscountEntity GetFrom(DataRow dataRow)
        {
            // DataRow's indexer throws ArgumentException when the table has no column of that
            // name, so every Field string must exist in the row's table.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketSaleDiscountID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Returning this lets a caller build and fill an instance in one expression.
            return this;
        }

        public CardTypeDiscountEntity GetFrom(IDataReader dataReader)
        {
            // Reads by column name rather than by ordinal, so the column order in the query does
            // not matter. The column set, however, must match the one GetFrom(DataRow) reads.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketSaleDiscountID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            return this;
        }
        #endregion
    }
}
