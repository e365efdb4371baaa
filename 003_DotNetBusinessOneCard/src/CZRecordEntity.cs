/*
 * Maps one row of the CZRecord table into a serializable entity whose properties mirror the
 * table's columns. The DataRow, IDataReader and DataTable constructors all lead into the GetFrom
 * overloads, which read each column by the name held in the matching static Field* string and
 * convert it through a BaseBusinessLogic helper. GetSingle fills the current instance from a
 * table's first row, while GetList builds a fresh instance for each row. Amounts, prices and
 * weights are kept as strings; identifiers, type, flags, sort order and Orderno are nullable ints,
 * and the two timestamps are nullable DateTimes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CZRecordEntity
    /// CZRecord
    /// </summary>
    [Serializable]
    public class CZRecordEntity: BaseEntity
    {
            /// <summary>
            /// 构造函数
            /// </summary>
            public CZRecordEntity()
            {}
            /// <summary>
            /// 构造函数
            /// </summary>
            public CZRecordEntity(DataRow dataRow)
            {
                // Fills every mapped property from the row in one pass, so the row's table must
                // contain each column named by the Field* strings.
                GetFrom(dataRow);
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            public CZRecordEntity(IDataReader dataReader)
            {
                // The reader must already be positioned on a record, for example after Read
                // returned true, because GetFrom reads the current record and does not advance the
                // reader.
                GetFrom(dataReader);
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            public CZRecordEntity(DataTable dataTable)
            {
                // The value GetSingle returns is discarded here, so a null or empty table gives a
                // constructed entity whose properties all keep their defaults, not a null
                // reference.
                GetSingle(dataTable);
            }
            #region 方法
            /// <summary>
            /// Fills this instance from the first row of the table and returns it, or returns null
            /// when the table is null or has no rows, so callers can test the result for "no
            /// record".
            /// </summary>
            public  CZRecordEntity GetSingle(DataTable dataTable)
            {
                // Testing for null before reading Rows.Count lets the short-circuit avoid
                // dereferencing a null table.
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return null;
                }
                // The loop ends after its first pass, so only the first row is read: a table of
                // three rows yields the values of row 0, and the others are ignored.
                foreach(DataRow row in dataTable.Rows)
                {
                    GetFrom(row);
                    break;
                }
                // Reached only when at least one row exists, so a non-null result means the
                // properties were taken from that row.
                return this;
            }
            /// <summary>
            /// Unlike GetSingle, this builds new entities and leaves the instance it is called on
            /// unchanged. It has no null check, so the table must not be null, while an empty table
            /// gives an empty list.
            /// </summary>
            public  List<CZRecordEntity> GetList(DataTable dataTable)
            {
                List<CZRecordEntity> CZRecordEntitys = new List<CZRecordEntity>();
                foreach (DataRow row in dataTable.Rows)
                {
                    // Each row goes through the DataRow constructor, so the list keeps the table's
                    // row order.
                    CZRecordEntitys.Add(new CZRecordEntity(row));
                }
                return CZRecordEntitys;
            }
             /// <summary>
             /// Assigns the properties in the same order and with the same converters as the
             /// IDataReader overload. A column added to the class must be added to both overloads
             /// and to the Field region. Returns this so it can be chained, as in new
             /// CZRecordEntity().GetFrom(row).
             /// </summary>
             public CZRecordEntity GetFrom(DataRow dataRow)
            {
                // Id, CZType, Enabled, DeletionStateCode, SortCode and Orderno go through
                // ConvertToInt into nullable int properties; every other column except the two
                // dates is read as text.
                Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
                Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
                Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
                CZType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZType]);
                OriZL = BaseBusinessLogic.ConvertToString(dataRow[FieldOriZL]);
                // Price, OriMoney, DKMoney, YHMoney, Zl, Money and DKZL are all stored as strings,
                // so any calculation with them has to parse the text first.
                Price = BaseBusinessLogic.ConvertToString(dataRow[FieldPrice]);
                OriMoney = BaseBusinessLogic.ConvertToString(dataRow[FieldOriMoney]);
                Operator = BaseBusinessLogic.ConvertToString(dataRow[FieldOperator]);
                DKMoney = BaseBusinessLogic.ConvertToString(dataRow[FieldDKMoney]);
                YHMoney = BaseBusinessLogic.ConvertToString(dataRow[FieldYHMoney]);
                Zl = BaseBusinessLogic.ConvertToString(dataRow[FieldZl]);
                Money = BaseBusinessLogic.ConvertToString(dataRow[FieldMoney]);
                DKZL = BaseBusinessLogic.ConvertToString(dataRow[FieldDKZL]);
                Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
                DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
                SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
                Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
                // CreateOn and ModifiedOn are the only DateTime? properties and the only ones
                // converted with ConvertToDateTime.
                CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
                CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
                CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
                ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
                ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
                ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
                Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
                return this;
            }
             /// <summary>
             /// Mirrors the DataRow overload column for column but reads the reader's current
             /// record. The two must stay in step so that an entity built either way carries the
             /// same values.
             /// </summary>
             public CZRecordEntity GetFrom(IDataReader dataReader)
            {
                Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
                Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
                Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
                CZType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZType]);
                OriZL = BaseBusinessLogic.ConvertToString(dataReader[FieldOriZL]);
                Price = BaseBusinessLogic.ConvertToString(dataReader[FieldPrice]);
                OriMoney = BaseBusinessLogic.ConvertToString(dataReader[FieldOriMoney]);
                Operator = BaseBusinessLogic.ConvertToString(dataReader[FieldOperator]);
                DKMoney = BaseBusinessLogic.ConvertToString(dataReader[FieldDKMoney]);
                YHMoney = BaseBusinessLogic.ConvertToString(dataReader[FieldYHMoney]);
                Zl = BaseBusinessLogic.ConvertToString(dataReader[FieldZl]);
                Money = BaseBusinessLogic.ConvertToString(dataReader[FieldMoney]);
                DKZL = BaseBusinessLogic.ConvertToString(dataReader[FieldDKZL]);
                Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
                DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
                SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
                Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
                CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
                CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
                CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
                ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
                ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
                ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
                Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
                return this;
            }
            #endregion
            #region 属性
            /// <summary>
			/// 主键
			/// </summary>
            [ColumnAttribute("Id","主键")]
			public int? Id { get; set; }
			/// <summary>
			/// Name
			/// </summary>
            [ColumnAttribute("Name","Name")]
			public string Name { get; set; }
			/// <summary>
			/// 编号
			/// </summary>
            [ColumnAttribute("Code","编号")]
			public string Code { get; set; }
			/// <summary>
			/// 采摘类型
			/// </summary>
            [ColumnAttribute("CZType","采摘类型")]
			public int? CZType { get; set; }
			/// <summary>
			/// 原重量
			/// </summary>
            [ColumnAttribute("OriZL","原重量")]
			public string OriZL { get; set; }
			/// <summary>
			/// 单价
			/// </summary>
            [ColumnAttribute("Price","单价")]
			public string Price { get; set; }
			/// <summary>
			/// 原金额
			/// </summary>
            [ColumnAttribute("OriMoney","原金额")]
			public string OriMoney { get; set; }
			/// <summary>
			/// 操作人
			/// </summary>
            [ColumnAttribute("Operator","操作人")]
			public string Operator { get; set; }
			/// <summary>
			/// 抵扣金额
			/// </summary>
            [ColumnAttribute("DKMoney","抵扣金额")]
			public string DKMoney { get; set; }
			/// <summary>
			/// 优惠金额
			/// </summary>
            [ColumnAttribute("YHMoney","优惠金额")]
			public string YHMoney { get; set; }
			/// <summary>
			/// 实际重量
			/// </summary>
            [ColumnAttribute("Zl","实际重量")]
			public string Zl { get; set; }
			/// <summary>
			/// 实际金额
			/// </summary>
            [ColumnAttribute("Money","实际金额")]
			public string Money { get; set; }
			/// <summary>
			/// 抵扣重量
			/// </summary>
            [ColumnAttribute("DKZL","抵扣重量")]
			public string DKZL { get; set; }
			/// <summary>
			/// 有效
			/// </summary>
            [ColumnAttribute("Enabled","有效")]
			public int? Enabled { get; set; }
			/// <summary>
			/// 删除标记
			/// </summary>
            [ColumnAttribute("DeletionStateCode","删除标记")]
			public int? DeletionStateCode { get; set; }
			/// <summary>
			/// 排序码
			/// </summary>
            [ColumnAttribute("SortCode","排序码")]
			public int? SortCode { get; set; }
			/// <summary>
			/// 备注
			/// </summary>
            [ColumnAttribute("Description","备注")]
			public string Description { get; set; }
			/// <summary>
			/// 创建日期
			/// </summary>
            [ColumnAttribute("CreateOn","创建日期")]
			public DateTime? CreateOn { get; set; }
			/// <summary>
			/// 创建用户主键
			/// </summary>
            [ColumnAttribute("CreateUserId","创建用户主键")]
			public string CreateUserId { get; set; }
			/// <summary>
			/// 创建用户
			/// </summary>
            [ColumnAttribute("CreateBy","创建用户")]
			public string CreateBy { get; set; }
			/// <summary>
			/// 修改日期
			/// </summary>
            [ColumnAttribute("ModifiedOn","修改日期")]
			public DateTime? ModifiedOn { get; set; }
			/// <summary>
			/// 修改用户主键
			/// </summary>
            [ColumnAttribute("ModifiedUserId","修改用户主键")]
			public string ModifiedUserId { get; set; }
			/// <summary>
			/// 修改用户
			/// </summary>
            [ColumnAttribute("ModifiedBy","修改用户")]
			public string ModifiedBy { get; set; }
			/// <summary>
			/// 收款主表id
			/// </summary>
            [ColumnAttribute("Orderno","收款主表id")]
			public int? Orderno { get; set; }
            #endregion
            #region Field
            /// <summary>
            /// These strings are public static and not readonly, so every instance shares them, and
            /// reassigning one changes which column every later GetFrom call reads. TableName names
            /// the table these columns belong to.
            /// </summary>
            [NonSerialized]
            public static string TableName = "CZRecord";
            /// <summary>
            /// Each Field* value is the key GetFrom passes to the row or reader indexer, so it must
            /// match the column name in the result set exactly.
            /// </summary>
            [NonSerialized]
            public static string FieldId = "Id";
            [NonSerialized]
            public static string FieldName = "Name";
            [NonSerialized]
            public static string FieldCode = "Code";
            [NonSerialized]
            public static string FieldCZType = "CZType";
            [NonSerialized]
            public static string FieldOriZL = "OriZL";
            [NonSerialized]
            public static string FieldPrice = "Price";
            [NonSerialized]
            public static string FieldOriMoney = "OriMoney";
            [NonSerialized]
            public static string FieldOperator = "Operator";
            [NonSerialized]
            public static string FieldDKMoney = "DKMoney";
            [NonSerialized]
            public static string FieldYHMoney = "YHMoney";
            [NonSerialized]
            public static string FieldZl = "Zl";
            [NonSerialized]
            public static string FieldMoney = "Money";
            [NonSerialized]
            public static string FieldDKZL = "DKZL";
            [NonSerialized]
            public static string FieldEnabled = "Enabled";
            [NonSerialized]
            public static string FieldDeletionStateCode = "DeletionStateCode";
            [NonSerialized]
            public static string FieldSortCode = "SortCode";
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
            [NonSerialized]
            public static string FieldOrderno = "Orderno";
            #endregion
    }
}
