/*
 * Maps one row of the checksightarea table into a serializable entity holding a code, a name, a
 * card kind (Ticket_kind) and a check plan detail (Sightarea_detail), plus flag, sort and audit
 * columns. The DataRow, IDataReader and DataTable constructors all delegate to GetFrom or
 * GetSingle. Those read each column by the name in the matching static Field* string and convert
 * it through BaseBusinessLogic. GetSingle fills this instance from the first table row, and
 * GetList creates one new entity per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// checksightareaEntity
    /// checksightarea
    /// </summary>
    [Serializable]
    public class checksightareaEntity: BaseEntity
    {
            /// <summary>
            /// 构造函数
            /// </summary>
            public checksightareaEntity()
            {}
            /// <summary>
            /// 构造函数
            /// </summary>
            public checksightareaEntity(DataRow dataRow)
            {
                // Reads all fifteen mapped columns in one pass, so each Field* name must exist as
                // a column of the row's table.
                GetFrom(dataRow);
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            public checksightareaEntity(IDataReader dataReader)
            {
                // The reader must already sit on a record, for example after Read returned true,
                // because GetFrom reads the current record without moving the reader.
                GetFrom(dataReader);
            }
            /// <summary>
            /// 构造函数
            /// </summary>
            public checksightareaEntity(DataTable dataTable)
            {
                // GetSingle's return value is dropped, so a null or empty table leaves an entity
                // with all properties at their defaults rather than a null reference.
                GetSingle(dataTable);
            }
            #region 方法
            /// <summary>
            /// Fills this instance from the table's first row and returns it, or returns null for a
            /// null table or one with zero rows.
            /// </summary>
            public  checksightareaEntity GetSingle(DataTable dataTable)
            {
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    return null;
                }
                // The break after the first pass means only row 0 is used; with two rows, the
                // second never affects the result.
                foreach(DataRow row in dataTable.Rows)
                {
                    GetFrom(row);
                    break;
                }
                return this;
            }
            /// <summary>
            /// Builds a new entity per row and does not touch the instance it is called on. The
            /// table must not be null; an empty table returns an empty list.
            /// </summary>
            public  List<checksightareaEntity> GetList(DataTable dataTable)
            {
                List<checksightareaEntity> checksightareaEntitys = new List<checksightareaEntity>();
                foreach (DataRow row in dataTable.Rows)
                {
                    // Each entity is filled through the DataRow constructor, so list order follows
                    // the table's row order.
                    checksightareaEntitys.Add(new checksightareaEntity(row));
                }
                return checksightareaEntitys;
            }
             /// <summary>
             /// Assigns properties in the same order and with the same converters as the
             /// IDataReader overload, so both paths give identical entities. A new column has to be
             /// added to both overloads and to the Field region. Returns this for chaining.
             /// </summary>
             public checksightareaEntity GetFrom(DataRow dataRow)
            {
                Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
                Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
                Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
                // Ticket_kind and Sightarea_detail are converted with ConvertToInt into nullable
                // int properties, not read as text.
                Ticket_kind = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicket_kind]);
                Sightarea_detail = BaseBusinessLogic.ConvertToInt(dataRow[FieldSightarea_detail]);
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
                return this;
            }
             /// <summary>
             /// Reads the reader's current record column for column, matching the DataRow overload.
             /// </summary>
             public checksightareaEntity GetFrom(IDataReader dataReader)
            {
                Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
                Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
                Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
                Ticket_kind = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicket_kind]);
                Sightarea_detail = BaseBusinessLogic.ConvertToInt(dataReader[FieldSightarea_detail]);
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
			/// 编号
			/// </summary>
            [ColumnAttribute("Code","编号")]
			public string Code { get; set; }
			/// <summary>
			/// 姓名
			/// </summary>
            [ColumnAttribute("Name","姓名")]
			public string Name { get; set; }
			/// <summary>
			/// 卡类
			/// </summary>
            [ColumnAttribute("Ticket_kind","卡类")]
			public int? Ticket_kind { get; set; }
			/// <summary>
			/// 检票方案明细
			/// </summary>
            [ColumnAttribute("Sightarea_detail","检票方案明细")]
			public int? Sightarea_detail { get; set; }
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
            #endregion
            #region Field
            /// <summary>
            /// Public static and not readonly, so these names are shared by every instance, and
            /// changing one redirects every later GetFrom lookup. TableName names the table the
            /// columns come from.
            /// </summary>
            [NonSerialized]
            public static string TableName = "checksightarea";
            /// <summary>
            /// Each Field* value is the indexer key used by GetFrom and must match the result set's
            /// column name exactly.
            /// </summary>
            [NonSerialized]
            public static string FieldId = "Id";
            [NonSerialized]
            public static string FieldCode = "Code";
            [NonSerialized]
            public static string FieldName = "Name";
            [NonSerialized]
            public static string FieldTicket_kind = "Ticket_kind";
            [NonSerialized]
            public static string FieldSightarea_detail = "Sightarea_detail";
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
            #endregion
    }
}
