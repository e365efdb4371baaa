/*
 * Maps one row of the TicketAddDays table onto a TicketAddDaysEntity. The constructors that take
 * data forward to GetFrom or GetSingle. GetFrom copies nineteen columns, looking each one up by
 * the name held in a static Field* string and passing it through the BaseBusinessLogic converter
 * that matches the property's type. GetSingle fills this instance from the first row of a table.
 * GetList builds a separate new entity for every row and leaves the instance it is called on
 * untouched. Column lookups in this class read names only from the Field* strings, so a renamed
 * column needs only its Field* value changed here.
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
    public class TicketAddDaysEntity : BaseEntity
    {
        #region 默认构造器
        /// <summary>
        /// Leaves every property at its default of null; callers fill it later by setting
        /// properties or by calling GetFrom or GetSingle.
        /// </summary>
        public TicketAddDaysEntity()
        {
        }

        /// <summary>
        /// Copies the row through GetFrom. The row must carry every column named by the Field*
        /// strings, because DataRow's string indexer throws ArgumentException for an unknown column
        /// name.
        /// </summary>
        public TicketAddDaysEntity(System.Data.DataRow dataRow)
        {
            // The this returned by GetFrom is discarded, since a constructor already yields the
            // instance.
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have advanced it with
        /// Read. The reader is neither advanced nor closed here.
        /// </summary>
        public TicketAddDaysEntity(System.Data.IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 初始化对象。
        /// </summary>
        public TicketAddDaysEntity(System.Data.DataTable dataTable)
        {
            // The null that GetSingle returns for a null or empty table is dropped here. Such a
            // table therefore yields an instance whose properties all stay null, not a null
            // reference. Emptiness can be detected only by calling GetSingle directly and checking
            // its result.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 从数据对象中提取数据并填充为实体对象。
        /// </summary>
        /// <param name="dataTable">数据源。</param>
        /// <returns>实体对象。</returns>
        public TicketAddDaysEntity GetSingle(System.Data.DataTable dataTable)
        {
            // A null table and a zero-row table both return null and leave this instance's current
            // values unchanged. An entity reused for a second lookup that finds no rows therefore
            // still holds the first lookup's data.
            if (null == dataTable || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used: for a table of three rows, row 0 is copied and rows 1
            // and 2 are ignored, which is the same as reading dataTable.Rows[0].
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Stops after one row so that later rows cannot overwrite the values just copied.
                break;
            }
            // Returns this, so a non-null result always means the instance was refilled from row
            // 0.
            return this;
        }
        /// <summary>
        /// 将数据集转实体列表
        /// </summary>
        public List<TicketAddDaysEntity> GetList(DataTable dataTable)
        {
            // A new list is built on each call. A three-row table gives three entities in row
            // order, and an empty table gives an empty list rather than null.
            List<TicketAddDaysEntity> result = new List<TicketAddDaysEntity>();
            // dataTable must not be null here, because Rows is read without the null check that
            // GetSingle makes.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so no list element
                // is this object or shares state with it.
                result.Add(new TicketAddDaysEntity(dataRow));
            }
            return result;
        }
        #endregion

        #region 数据映射
        /// <summary>
        /// Assigns properties in a fixed order from the named columns. If one lookup or conversion
        /// throws, the properties assigned before it keep their new values and the rest keep their
        /// old ones, leaving a mixed instance.
        /// </summary>
        public TicketAddDaysEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Whether a DBNull cell turns into null or into some other value is decided inside the
            // BaseBusinessLogic converters, not in this method.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldCode]);
            this.OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldOperatorID]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldKind_no]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldTerminalNum]);
            // NewDate is copied exactly as stored; nothing in this entity computes it from a
            // number of days or from an earlier date.
            this.NewDate = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysEntity.FieldNewDate]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldCardNO]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[TicketAddDaysEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[TicketAddDaysEntity.FieldModifiedBy]);
            // AddType is read last. A column added to this table is loaded only once it has a
            // Field* string, a property, and a line in both GetFrom overloads.
            this.AddType = BaseBusinessLogic.ConvertToInt(dataRow[TicketAddDaysEntity.FieldAddType]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload column for column, but reads by name from the reader's
        /// current record. The two overloads must list the same columns, or entities built from a
        /// reader and from a table will differ.
        /// </summary>
        public TicketAddDaysEntity GetFrom(System.Data.IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldCode]);
            this.OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldOperatorID]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldKind_no]);
            this.TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldTerminalNum]);
            this.NewDate = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysEntity.FieldNewDate]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldCardNO]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[TicketAddDaysEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[TicketAddDaysEntity.FieldModifiedBy]);
            this.AddType = BaseBusinessLogic.ConvertToInt(dataReader[TicketAddDaysEntity.FieldAddType]);
            return this;
        }
        #endregion

        #region 列表字段与属性
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketAddDays";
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
        /// 操作员
        /// </summary>		
        [ColumnAttribute("OperatorID", "操作员")]
        public int? OperatorID { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        [NonSerialized]
        public static string FieldOperatorID = "OperatorID";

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
        /// 售票电脑编号
        /// </summary>		
        [ColumnAttribute("TerminalNum", "售票电脑编号")]
        public string TerminalNum { get; set; }

        /// <summary>
        /// 售票电脑编号
        /// </summary>
        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";

        /// <summary>
        /// 新有效期至
        /// </summary>		
        [ColumnAttribute("NewDate", "新有效期至")]
        public DateTime? NewDate { get; set; }

        /// <summary>
        /// 新有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldNewDate = "NewDate";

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

        #endregion

    }
}
