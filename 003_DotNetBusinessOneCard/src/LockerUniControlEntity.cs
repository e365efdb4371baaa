/*
 * Holds one record of the locker universal-control table and fills it from ADO.NET data. Static
 * Field strings give the column names. The DataRow and IDataReader overloads of GetFrom read each
 * column by those names through BaseBusinessLogic converters and return the same instance.
 * GetSingle uses only the first row of a DataTable, GetList makes a new entity for each row, and
 * the three data constructors delegate to these methods.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 储物柜通用管理控制
    /// </summary>
    [Serializable]
    public class LockerUniControlEntity : BaseEntity
    {
        /// <summary>
        /// LockerUniControlEntity
        /// </summary>
		public LockerUniControlEntity()
		{}

        /// <summary>
        /// TableName
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerUniControl";

        /// <summary>
        /// keyIsIdentity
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
        /// 卡ID或人员ID
        /// </summary>
        [NonSerialized]
        public static string FieldUniCode = "UniCode";

        /// <summary>
        /// 类型
        /// </summary>
        [NonSerialized]
        public static string FieldSType = "SType";

        /// <summary>
        /// 状态
        /// </summary>
        [NonSerialized]
        public static string FieldStatus = "Status";

        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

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

        #region 字段

        /// <summary>
        /// Starts as null, so an entity made with the parameterless constructor has no key until
        /// one is assigned or read by GetFrom.
        /// </summary>
        private System.Nullable<int> id;
		/// <summary>
        /// 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
        public System.Nullable<int> Id
        {
            get { return id; }
            set { id = value; }
        }

        
        private string code;
		/// <summary>
        /// 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        
        private string name;
		/// <summary>
        /// 名称
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        
        /// <summary>
        /// Held as a string and read through ConvertToString, whereas Id is a nullable int. A
        /// numeric value in this column arrives as text.
        /// </summary>
        private string unicode;
		/// <summary>
        /// 卡ID或人员ID
		/// </summary>
		[ColumnAttribute("UniCode", "卡ID或人员ID")]
		
        public string UniCode
        {
            get { return unicode; }
            set { unicode = value; }
        }

        
        /// <summary>
        /// SType is a string while Status below is a nullable int, so the two go through different
        /// converters in GetFrom.
        /// </summary>
        private string stype;
		/// <summary>
        /// 类型
		/// </summary>
		[ColumnAttribute("SType", "类型")]
		
        public string SType
        {
            get { return stype; }
            set { stype = value; }
        }

        
        /// <summary>
        /// A nullable int filled by ConvertToInt. This class attaches no meaning to particular
        /// values.
        /// </summary>
        private System.Nullable<int> status;
		/// <summary>
        /// 状态
		/// </summary>
		[ColumnAttribute("Status", "状态")]
		
        public System.Nullable<int> Status
        {
            get { return status; }
            set { status = value; }
        }

        
        private System.Nullable<int> sortcode;
		/// <summary>
        /// 顺序码
		/// </summary>
		[ColumnAttribute("SortCode", "顺序码")]
		
        public System.Nullable<int> SortCode
        {
            get { return sortcode; }
            set { sortcode = value; }
        }

        
        private System.Nullable<int> deletionstatecode;
		/// <summary>
        /// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		
        public System.Nullable<int> DeletionStateCode
        {
            get { return deletionstatecode; }
            set { deletionstatecode = value; }
        }

        
        /// <summary>
        /// An int rather than a bool, so checks against it compare numbers.
        /// </summary>
        private System.Nullable<int> enabled;
		/// <summary>
        /// 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		
        public System.Nullable<int> Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        
        private string description;
		/// <summary>
        /// 备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        
        private System.Nullable<System.DateTime> createon;
		/// <summary>
        /// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		
        public System.Nullable<System.DateTime> CreateOn
        {
            get { return createon; }
            set { createon = value; }
        }

        
        private string createuserid;
		/// <summary>
        /// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		
        public string CreateUserId
        {
            get { return createuserid; }
            set { createuserid = value; }
        }

        
        private string createby;
		/// <summary>
        /// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		
        public string CreateBy
        {
            get { return createby; }
            set { createby = value; }
        }

        
        private System.Nullable<System.DateTime> modifiedon;
		/// <summary>
        /// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		
        public System.Nullable<System.DateTime> ModifiedOn
        {
            get { return modifiedon; }
            set { modifiedon = value; }
        }

        
        private string modifieduserid;
		/// <summary>
        /// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		
        public string ModifiedUserId
        {
            get { return modifieduserid; }
            set { modifieduserid = value; }
        }

        
        private string modifiedby;
		/// <summary>
        /// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		
        public string ModifiedBy
        {
            get { return modifiedby; }
            set { modifiedby = value; }
        }


        #endregion


        #region GetFrom

        /// <summary>
        /// 从DataRow中获取实体，一般用在循环时实例化
        /// </summary>
        public LockerUniControlEntity(DataRow dataRow)
        {
            // The row's table must contain every column named by the Field constants, because the
            // DataRow indexer throws on an unknown name.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 从DataReader中获取实体，一般用在循环时实例化
        /// </summary>
        public LockerUniControlEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only. The caller must have called Read, and that
            // call must have returned true.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 从DataTable中获取实体，Table中必须只有一条数据
        /// </summary>
        public LockerUniControlEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored. An empty or null table leaves a non-null entity
            // whose properties are all null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从DataTable中获取实体，Table中必须只有一条数据
        /// </summary>
        public LockerUniControlEntity GetSingle(DataTable dataTable)
        {
            // Null and empty tables both return null without changing this instance.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The break stops after the first row. A table with two rows fills the entity from
                // row 0 and silently ignores row 1.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns this instance, not a copy.
                return this;
            }
        }

        /// <summary>
        /// 从DataTable中获取实体集合
        /// </summary>
        public System.Collections.Generic.List<LockerUniControlEntity> GetList(DataTable dataTable)
        {
            // Uses only the argument, not this instance. A null table throws when Rows is read,
            // and an empty table gives an empty list.
            System.Collections.Generic.List<LockerUniControlEntity> list = new System.Collections.Generic.List<LockerUniControlEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity, so the list elements do not share state.
                list.Add(new LockerUniControlEntity(dataRow));
            }
            return list;
        }


        /// <summary>
        /// 从datarow中获取实体，该方法为单行方法
        /// </summary>
        public LockerUniControlEntity GetFrom(DataRow dataRow)
        {
            // Overwrites all sixteen properties, each looked up by the column name in its Field
            // constant. Nothing from an earlier fill survives.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            UniCode = BaseBusinessLogic.ConvertToString(dataRow[FieldUniCode]);
            SType = BaseBusinessLogic.ConvertToString(dataRow[FieldSType]);
            Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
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
            // Returning this allows construction and filling in one expression.
            return this;
        }

        /// <summary>
        /// 从datareader的当前记录中获取实体
        /// </summary>
        public LockerUniControlEntity GetFrom(IDataReader dataReader)
        {
            // Same column set and converters as the DataRow overload. When a column is added, both
            // overloads must be kept in step.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            UniCode = BaseBusinessLogic.ConvertToString(dataReader[FieldUniCode]);
            SType = BaseBusinessLogic.ConvertToString(dataReader[FieldSType]);
            Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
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
            // Returns the same instance; the reader is not advanced, so the caller's loop controls
            // which record comes next.
            return this;
        }

        #endregion

    }
}
