/*
 * Holds one row of the GuiGe table as a serializable object and fills it from a DataRow, an
 * IDataReader or the first row of a DataTable. Each nullable property has a backing field and a
 * static Field* column name. Both GetFrom overloads read every column under that name and convert
 * it with BaseBusinessLogic helpers. The constructors, GetSingle and GetList all go through these
 * GetFrom overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	[Serializable]
	public class GuiGeEntity: BaseEntity
	{

		#region Property Members

        /// <summary>
        /// All fields start null, so an unloaded entity has no values; the numeric and date fields
        /// are nullable so a property can hold no value.
        /// </summary>
        private int? id = null;
        private string code = null;
        private string name = null;
        /// <summary>
        /// GroupID is a plain int? read from its own column; this class does not check it against
        /// any other table.
        /// </summary>
        private int? groupID = null;
        private string description = null;
        /// <summary>
        /// Enabled and DeletionStateCode are copied as they are, with no default and no filtering
        /// in this class.
        /// </summary>
        private int? enabled = null;
        private int? deletionStateCode = null;
        private int? sortCode = null;
        /// <summary>
        /// The creation and modification fields are only loaded from columns; nothing here sets
        /// them to the current time or user.
        /// </summary>
        private DateTime? createOn = null;
        private string createUserId = null;
        private string createBy = null;
        private DateTime? modifiedOn = null;
        private string modifiedUserId = null;
        private string modifiedBy = null;

		/// <summary>
		/// 主键
		/// </summary>
        [Column("Id", "主键")]
        public int? Id
		{
			// Null until assigned or loaded; keyIsIdentity marks Id as an auto-increment key.
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// 编号
		/// </summary>
        [Column("Code", "编号")]
        public string Code
		{
			get { return this.code; }
			set { this.code = value; }
		}

		/// <summary>
		/// 名称
		/// </summary>
        [Column("Name", "名称")]
        public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// 规格分组
		/// </summary>
        [Column("GroupID", "规格分组")]
        public int? GroupID
		{
			get { return this.groupID; }
			set { this.groupID = value; }
		}

		/// <summary>
		/// 备注信息
		/// </summary>
        [Column("Description", "备注信息")]
        public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// 有效
		/// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>
		/// 删除标记
		/// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
		{
			get { return this.deletionStateCode; }
			set { this.deletionStateCode = value; }
		}

		/// <summary>
		/// 排序码
		/// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
		{
			get { return this.sortCode; }
			set { this.sortCode = value; }
		}

		/// <summary>
		/// 创建日期
		/// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
		{
			get { return this.createOn; }
			set { this.createOn = value; }
		}

		/// <summary>
		/// 创建用户主键
		/// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
		{
			get { return this.createUserId; }
			set { this.createUserId = value; }
		}

		/// <summary>
		/// 创建用户
		/// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
		{
			get { return this.createBy; }
			set { this.createBy = value; }
		}

		/// <summary>
		/// 修改日期
		/// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
		{
			get { return this.modifiedOn; }
			set { this.modifiedOn = value; }
		}

		/// <summary>
		/// 修改用户主键
		/// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
		{
			get { return this.modifiedUserId; }
			set { this.modifiedUserId = value; }
		}

		/// <summary>
		/// 修改用户
		/// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
		{
			get { return this.modifiedBy; }
			set { this.modifiedBy = value; }
		}

        /// <summary>
        /// 数据表格名
        /// </summary>
        [NonSerialized]
        public static string TableName = "GuiGe";

        /// <summary>
        /// 主键是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 规格分组
        /// </summary>
        [NonSerialized]
        public static string FieldGroupID = "GroupID";

        /// <summary>
        /// 备注信息
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		#endregion

		#region Constructor

		/// <summary>
		/// 构造函数
		/// </summary>
		public GuiGeEntity()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		public GuiGeEntity(DataRow dataRow)
		{
			// The row must contain every column GetFrom(DataRow) indexes, or the DataRow indexer
			// throws ArgumentException.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public GuiGeEntity(IDataReader dataReader)
		{
			// Reads the reader's current record without advancing it, so Read() must already have
			// returned true.
			GetFrom(dataReader);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public GuiGeEntity(DataTable dataTable)
		{
            // GetSingle's result is dropped because a constructor cannot return null; a null or
            // empty table leaves every property null.
            GetSingle(dataTable);
		}

		#endregion

		#region Methods

        #region GetSingle
        /// <summary>
        /// Fills this instance from the first row only and returns this. It returns null without
        /// touching the instance when the table is null or has 0 rows. A table of 2 rows loads row
        /// 0 and ignores row 1.
        /// </summary>
        public GuiGeEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break makes the loop stop after the first row.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            return this;
        }

        #endregion

        #region GetList
        /// <summary>
        /// Creates a new entity per row, in row order, without using this instance; 0 rows give an
        /// empty list, and the table must not be null since Rows is read unchecked.
        /// </summary>
        public List<GuiGeEntity> GetList(DataTable dataTable)
        {
            List<GuiGeEntity> guiGeEntityList = new List<GuiGeEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                guiGeEntityList.Add(new GuiGeEntity(dataRow));
            }
            return guiGeEntityList;
        }

        #endregion

		#region GetFrom(DataRow dataRow)

		/// <summary>
		/// Assigns each property from its column in order and returns this for chaining. If a
		/// column is missing or a conversion fails, the properties assigned before it keep their
		/// new values. A new column needs a field, a property, a Field* name and a line here and in
		/// the reader overload.
		/// </summary>
		public GuiGeEntity GetFrom(DataRow dataRow)
		{
            // How a database null becomes a property value is decided by the ConvertToInt,
            // ConvertToString and ConvertToDateTime helpers.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGroupID]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);

            return this;
        }

        #endregion

		#region GetFrom(IDataReader dataReader)

		/// <summary>
		/// Applies the same mapping as the DataRow overload to the reader's current record; keep
		/// both lists of columns identical.
		/// </summary>
		public GuiGeEntity GetFrom(IDataReader dataReader)
		{
            // The reader's string indexer throws IndexOutOfRangeException for a column the query
            // did not return.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            GroupID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGroupID]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);

			// Returning this allows new GuiGeEntity().GetFrom(reader) as one expression.
			return this;
		}

		#endregion

		#endregion

	}
}
