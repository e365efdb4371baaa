/*
 * Maps one row of the TicketAddDaysRecord table onto a TicketAddDaysRecordEntity, which holds a
 * card's old and new validity dates, the extension type and reason, and the audit columns. The
 * constructors that take data forward to GetFrom or GetSingle. GetFrom copies twenty-one columns
 * by the names held in the static Field* strings, converting each one with the BaseBusinessLogic
 * helper that matches the property's type. The old and new date pairs are copied as stored;
 * nothing here derives one from the other or checks their order. GetSingle reuses this instance
 * for the first row of a table, while GetList creates one new entity per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;

using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票卡数据表实体类。
    /// </summary>
    [Serializable]
    public class TicketAddDaysRecordEntity : BaseEntity
    {
        #region 默认构造器
        /// <summary>
        /// Every property starts as null until GetFrom, GetSingle or a caller sets it.
        /// </summary>
        public TicketAddDaysRecordEntity()
        {
        }

        /// <summary>
        /// The row must contain all twenty-one columns named by the Field* strings; DataRow's
        /// string indexer throws ArgumentException for a name the table lacks.
        /// </summary>
        public TicketAddDaysRecordEntity(System.Data.DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Takes values from whatever record the reader currently points at. Read must have
        /// returned true beforehand, and the reader's position and open state are left as they
        /// were.
        /// </summary>
        public TicketAddDaysRecordEntity(System.Data.IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 初始化对象。
        /// </summary>
        public TicketAddDaysRecordEntity(System.Data.DataTable dataTable)
        {
            // A constructor cannot return null, so a null or zero-row table leaves this object
            // with all properties null. Only a direct call to GetSingle reports that case, by
            // returning null.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 从数据对象中提取数据并填充为实体对象。
        /// </summary>
        /// <param name="dataTable">数据源。</param>
        /// <returns>实体对象。</returns>
        public TicketAddDaysRecordEntity GetSingle(System.Data.DataTable dataTable)
        {
            // Both failure cases return before any property is touched. An instance filled earlier
            // therefore keeps its previous card and dates when a later table comes back empty.
            if (null == dataTable || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Rows beyond the first are ignored: a table of two records for the same card fills
            // this instance from the first row only, so the caller's query order decides which
            // record is seen.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Exits after the first row, so later rows cannot overwrite the values just
                // copied.
                break;
            }
            // A non-null result is always this same instance, now refilled from row 0.
            return this;
        }
        /// <summary>
        /// 将数据集转实体列表
        /// </summary>
        public List<TicketAddDaysRecordEntity> GetList(DataTable dataTable)
        {
            // Each call builds a new list. Zero rows give an empty list, not null, and four rows
            // give four entities in the table's row order.
            List<TicketAddDaysRecordEntity> result = new List<TicketAddDaysRecordEntity>();
            // No null check is made here, so dataTable must be non-null before this call.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                // The DataRow constructor gives each row its own entity; this object is never
                // added to the list or modified.
                result.Add(new TicketAddDaysRecordEntity(dataRow));
            }
            return result;
        }
        #endregion

        #region 数据映射
        /// <summary>
        /// Fills properties one by one in a fixed order. An exception from a lookup or a conversion
        /// midway leaves the earlier properties updated and the later ones holding their old
        /// values.
        /// </summary>
        public TicketAddDaysRecordEntity GetFrom(System.Data.DataRow dataRow)
        {
            // How DBNull or an unconvertible cell is turned into a property value is decided
            // inside the BaseBusinessLogic converters.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldCardNO]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldKind_no]);
            // OldBegin and OldEnd keep the validity window as it stood before the extension, while
            // NewBegin and NewEnd, read further down, keep it afterwards. All four are independent
            // columns with no cross-check here.
            this.OldBegin = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldOldBegin]);
            this.OldEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldOldEnd]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldModifiedBy]);
            this.AddType = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysRecordEntity.FieldAddType]);
            // NewBegin and NewEnd are read after AddType. The assignment order matters only for
            // how much of the instance has changed when an exception stops the method partway
            // through.
            this.NewBegin = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldNewBegin]);
            this.NewEnd = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysRecordEntity.FieldNewEnd]);
            // The reason is copied last. A new column needs a Field* string, a property and a
            // matching line in both GetFrom overloads before it is loaded.
            this.AddDaysReason = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysRecordEntity.FieldAddDaysReason]);
            return this;
        }

        /// <summary>
        /// Must list the same columns as the DataRow overload so that an entity built from a reader
        /// matches one built from a table. Each value comes from the reader's current record by
        /// column name.
        /// </summary>
        public TicketAddDaysRecordEntity GetFrom(System.Data.IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldCardNO]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldKind_no]);
            this.OldBegin = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldOldBegin]);
            this.OldEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldOldEnd]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldModifiedBy]);
            this.AddType = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysRecordEntity.FieldAddType]);
            this.NewBegin = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldNewBegin]);
            this.NewEnd = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysRecordEntity.FieldNewEnd]);
            // Returns this so the call can be chained; the constructors ignore the returned value.
            this.AddDaysReason = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysRecordEntity.FieldAddDaysReason]);
            return this;
        }
        #endregion

        #region 列表字段与属性
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketAddDaysRecord";
        /// <summary>
        /// 主键
        /// </summary>		
        [ColumnAttribute("Id", "主键")]
        public int? Id { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Name
        /// </summary>		
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 编号
        /// </summary>		
        [ColumnAttribute("Code", "编号")]
        public string Code { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 票号
        /// </summary>		
        [ColumnAttribute("CardNO", "票号")]
        public string CardNO { get; set; }

        /// <summary>
        /// 票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardNO = "CardNO";

        /// <summary>
        /// 票类
        /// </summary>		
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no { get; set; }

        /// <summary>
        /// 票类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        /// <summary>
        /// 原有效期始
        /// </summary>		
        [ColumnAttribute("OldBegin", "原有效期始")]
        public DateTime? OldBegin { get; set; }

        /// <summary>
        /// 原有效期始
        /// </summary>
        [NonSerialized]
        public static string FieldOldBegin = "OldBegin";

        /// <summary>
        /// 原有效期至
        /// </summary>		
        [ColumnAttribute("OldEnd", "原有效期至")]
        public DateTime? OldEnd { get; set; }

        /// <summary>
        /// 原有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldOldEnd = "OldEnd";

        /// <summary>
        /// 有效
        /// </summary>		
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled { get; set; }

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记
        /// </summary>		
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>		
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode { get; set; }

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注
        /// </summary>		
        [ColumnAttribute("Description", "备注")]
        public string Description { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建日期
        /// </summary>		
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary>		
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId { get; set; }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary>		
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy { get; set; }

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary>		
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary>		
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get; set; }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary>		
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 延期类型
        /// </summary>		
        [ColumnAttribute("AddType", "延期类型")]
        public int? AddType { get; set; }

        /// <summary>
        /// 延期类型
        /// </summary>
        [NonSerialized]
        public static string FieldAddType = "AddType";

        /// <summary>
        /// 新有效期始
        /// </summary>		
        [ColumnAttribute("NewBegin", "新有效期始")]
        public DateTime? NewBegin { get; set; }

        /// <summary>
        /// 新有效期始
        /// </summary>
        [NonSerialized]
        public static string FieldNewBegin = "NewBegin";

        /// <summary>
        /// 新有效期至
        /// </summary>		
        [ColumnAttribute("NewEnd", "新有效期至")]
        public DateTime? NewEnd { get; set; }

        /// <summary>
        /// 新有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldNewEnd = "NewEnd";

        /// <summary>
        /// 延期原因
        /// </summary>		
        [ColumnAttribute("AddDaysReason", "延期原因")]
        public string AddDaysReason { get; set; }

        /// <summary>
        /// 延期原因
        /// </summary>
        [NonSerialized]
        public static string FieldAddDaysReason = "AddDaysReason";

        #endregion

    }
}
