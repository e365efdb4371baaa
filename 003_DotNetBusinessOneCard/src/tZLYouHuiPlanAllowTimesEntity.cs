/*
 * Maps one record of the t_ZLYouHuiPlanAllowTimes table to a serializable object whose properties
 * are all nullable, so a column can be left without a value. Values come in through the
 * constructors or the GetFrom overloads. These look up each column by the name held in the
 * matching static Field* string, convert it with a BaseBusinessLogic helper, and store it through
 * the property. GetSingle and the DataTable constructor read only the first row of a table, while
 * GetList builds one fresh instance per row and leaves the instance it is called on untouched. The
 * static TableName and Field* strings are shared by every instance, so changing one changes the
 * column mapping for all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 优惠方案类型表，每天限制次数表实体类。
    /// </summary>
    [Serializable]
    public class tZLYouHuiPlanAllowTimesEntity : BaseEntity
    {
        /// <summary>
        /// Backing field for Id. It and every other backing field start as null, and that is what
        /// an entity still holds after the parameterless constructor, or after the DataTable
        /// constructor on an empty table.
        /// </summary>
        private int? id;

        /// <summary>
        /// 主键。
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get => id;
            set => id = value;
        }

        private string code;

        /// <summary>
        /// 编号。
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get => code;
            set => code = value;
        }

        private string name;

        /// <summary>
        /// 名称。
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// Holds the MainID column value as read by GetFrom; nothing in this class checks that the
        /// referenced record exists.
        /// </summary>
        private int? mainID;

        /// <summary>
        /// 方案主表ID。
        /// </summary>
        [ColumnAttribute("MainID", "方案主表ID")]
        public int? MainID
        {
            get => mainID;
            set => mainID = value;
        }

        /// <summary>
        /// Stored as a plain nullable int read from the GoodsType column; this class attaches no
        /// meaning to the number itself.
        /// </summary>
        private int? goodsType;

        /// <summary>
        /// 物品类别Value。
        /// </summary>
        [ColumnAttribute("GoodsType", "物品类别Value")]
        public int? GoodsType
        {
            get => goodsType;
            set => goodsType = value;
        }

        /// <summary>
        /// Daily allowed count as read from the table; this class only stores the number and
        /// neither counts uses nor compares anything against it.
        /// </summary>
        private int? allowTimes;

        /// <summary>
        /// 每天有效次数。
        /// </summary>
        [ColumnAttribute("AllowTimes", "每天有效次数")]
        public int? AllowTimes
        {
            get => allowTimes;
            set => allowTimes = value;
        }

        /// <summary>
        /// Enabled and DeletionStateCode are kept as raw nullable ints; no code here interprets
        /// their values, so filtering on them is up to the caller.
        /// </summary>
        private int? enabled;

        /// <summary>
        /// 有效。
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        private int? deletionStateCode;

        /// <summary>
        /// 删除标记。
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get => deletionStateCode;
            set => deletionStateCode = value;
        }

        private int? sortCode;

        /// <summary>
        /// 排序码。
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get => sortCode;
            set => sortCode = value;
        }

        private string description;

        /// <summary>
        /// 备注。
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// The audit fields from CreateOn through ModifiedBy are only carried: nothing here fills
        /// them with a current time or user, so they keep whatever the source row or caller put in.
        /// </summary>
        private DateTime? createOn;

        /// <summary>
        /// 创建日期。
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get => createOn;
            set => createOn = value;
        }

        private string createUserId;

        /// <summary>
        /// 创建用户主键。
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get => createUserId;
            set => createUserId = value;
        }

        private string createBy;

        /// <summary>
        /// 创建用户。
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get => createBy;
            set => createBy = value;
        }

        private DateTime? modifiedOn;

        /// <summary>
        /// 修改日期。
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get => modifiedOn;
            set => modifiedOn = value;
        }

        private string modifiedUserId;

        /// <summary>
        /// 修改用户主键。
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get => modifiedUserId;
            set => modifiedUserId = value;
        }

        private string modifiedBy;

        /// <summary>
        /// 修改用户。
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get => modifiedBy;
            set => modifiedBy = value;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tZLYouHuiPlanAllowTimesEntity()
        {
        }

        /// <summary>
        /// 从DataRow转成Entity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public tZLYouHuiPlanAllowTimesEntity(DataRow dataRow)
        {
            // Delegates to GetFrom, so the row must contain every column named by the Field*
            // strings; GetFrom's return value is not needed because it fills this instance.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 从IDataReader转成Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public tZLYouHuiPlanAllowTimesEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record: the caller must already have called Read,
            // and the reader is neither advanced nor closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 从DataTable(只有一行数据)转成Entity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public tZLYouHuiPlanAllowTimesEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored, so for a null or empty table the constructor
            // still yields an instance whose properties are all null, not a null reference.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从DataTable(只有一行数据)转成Entity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public tZLYouHuiPlanAllowTimesEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves this instance as it was, so a caller
            // can test the result to tell whether a row was found.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop with an immediate break reads only the first row. For a table of three
            // rows, every value comes from row 0 and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this same instance, now filled, so the call can be used in an expression.
            return this;
        }

        /// <summary>
        /// 从DataTable转成List
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>List</returns>
        public List<tZLYouHuiPlanAllowTimesEntity> GetList(DataTable dataTable)
        {
            // A new entity is built for each row instead of filling this one, so the instance
            // GetList is called on is not changed.
            var list = new List<tZLYouHuiPlanAllowTimesEntity>();
            // Unlike GetSingle there is no null check: a null table throws a
            // NullReferenceException on Rows, while an empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new tZLYouHuiPlanAllowTimesEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// 从DataRow转成Entity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public tZLYouHuiPlanAllowTimesEntity GetFrom(DataRow dataRow)
        {
            // Each of the sixteen columns is looked up by name through its Field* string and
            // converted by a BaseBusinessLogic helper. DataRow throws an ArgumentException for a
            // name missing from its table, so the query must return all sixteen columns under
            // these names.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            GoodsType = BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodsType]);
            AllowTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimes]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets GetSingle and callers use the filled object directly.
            return this;
        }

        /// <summary>
        /// 从IDataReader转成Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public tZLYouHuiPlanAllowTimesEntity GetFrom(IDataReader dataReader)
        {
            // Same column list and conversions as the DataRow overload. When a column is added or
            // removed, keep both overloads, the Field* strings and the matching property in step.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            GoodsType = BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodsType]);
            AllowTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimes]);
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

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_ZLYouHuiPlanAllowTimes";

        #region 字段名

        /// <summary>
        /// *主键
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
        /// 方案主表ID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";

        /// <summary>
        /// 物品类别Value
        /// </summary>
        [NonSerialized]
        public static string FieldGoodsType = "GoodsType";

        /// <summary>
        /// 每天有效次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes = "AllowTimes";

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
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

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
    }
}
