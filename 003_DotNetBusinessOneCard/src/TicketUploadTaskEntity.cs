/*
 * Holds one record of the TicketUploadTask table as a serializable object of nullable fields and
 * fills it from ADO.NET rows or readers. The DataRow and IDataReader constructors call the
 * matching GetFrom overload. Each GetFrom reads its columns by the static Field names and converts
 * each value with a BaseBusinessLogic helper matched to the property type. The DataTable path goes
 * through GetSingle, which uses the first row only. GetList creates a separate entity for every
 * row. The layout follows the ticket sale entity, but here there are no price columns and an IType
 * task-type column is added.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// 票卡上传任务表实体类 TicketUploadTask
    /// </summary>
    [Serializable]
    public class TicketUploadTaskEntity : BaseEntity
    {
        #region Public 属性
        /// <summary>
        /// Backing fields for the properties. The ints and dates are nullable so that an unset or
        /// empty column can be held as null, which is also the state of every field after the
        /// parameterless constructor.
        /// </summary>
        private int? _id;
        private string _name;
        private string _code;
        /// <summary>
        /// Ticket kind and task type are plain integer codes; this class stores them without
        /// interpreting them.
        /// </summary>
        private int? _kind_no;
        private int? _iType;
        private int? _enabled;
        private int? _deletionStateCode;
        private int? _sortCode;
        private string _description;
        private DateTime? _createOn;
        private string _createUserId;
        private string _createBy;
        private DateTime? _modifiedOn;
        private string _modifiedUserId;
        private string _modifiedBy;
        

        /// <summary>
        /// 主键
        /// </summary> 
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Returns the key as stored, which is null until it is assigned or read by GetFrom.
            get
            {
                return this._id;
            }
            set
            {
                // Assigns without validation; this holds for every property in the class.
                this._id = value;
            }
        }

        /// <summary>
        /// Name
        /// </summary> 
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// 编号
        /// </summary> 
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }
		
        /// <summary>
        /// 票类
        /// </summary> 
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            get
            {
                return this._kind_no;
            }
            set
            {
                this._kind_no = value;
            }
        }

        /// <summary>
        /// 任务类型
        /// </summary> 
        [ColumnAttribute("IType", "任务类型")]
        public int? IType
        {
            get
            {
                // IType is read with ConvertToInt in both GetFrom overloads. Its values are never
                // compared anywhere in this class.
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }
		
        /// <summary>
        /// 有效
        /// </summary> 
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                // Enabled is an int? rather than a bool, so which numbers mean enabled is not
                // fixed by this code.
                this._enabled = value;
            }
        }
        
        /// <summary>
        /// 删除标记
        /// </summary> 
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this._deletionStateCode;
            }
            set
            {
                // Only stored; no method here hides or skips records by this mark.
                this._deletionStateCode = value;
            }
        }

        /// <summary>
        /// 排序码
        /// </summary> 
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this._sortCode;
            }
            set
            {
                this._sortCode = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary> 
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// 创建日期
        /// </summary> 
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this._createOn;
            }
            set
            {
                // Not stamped automatically; the caller or GetFrom supplies the creation time.
                this._createOn = value;
            }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary> 
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this._createUserId;
            }
            set
            {
                this._createUserId = value;
            }
        }

        /// <summary>
        /// 创建用户
        /// </summary> 
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this._createBy;
            }
            set
            {
                this._createBy = value;
            }
        }

        /// <summary>
        /// 修改日期
        /// </summary> 
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set
            {
                // Like CreateOn, the modification time changes only when something assigns it.
                this._modifiedOn = value;
            }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary> 
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this._modifiedUserId;
            }
            set
            {
                this._modifiedUserId = value;
            }
        }

        /// <summary>
        /// 修改用户
        /// </summary> 
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this._modifiedBy;
            }
            set
            {
                this._modifiedBy = value;
            }
        }

        #endregion

        #region 构造函数


        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketUploadTaskEntity()
        {
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketUploadTaskEntity(DataRow dataRow)
        {
            // Populates all fifteen properties from the row. Every Field name must exist as a
            // column in the row's table.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketUploadTaskEntity(IDataReader dataReader)
        {
            // Uses the record the reader is currently on, so Read() must have returned true before
            // this call. The reader is left open and where it was.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketUploadTaskEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored. For a null or empty table the entity still
            // exists, with all properties null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketUploadTaskEntity GetSingle(DataTable dataTable)
        {
            // Both a missing table and zero rows return null rather than this, so direct callers
            // must test for null.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break stops after the first row. For a two-row table, only row 0 is read and row
            // 1 is ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the instance it filled, so earlier values on this object are replaced.
            return this;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public System.Collections.Generic.List<TicketUploadTaskEntity> GetList(DataTable dataTable)
        {
            // The list is new on each call, and the receiving instance is not modified.
            System.Collections.Generic.List<TicketUploadTaskEntity> entitys = new System.Collections.Generic.List<TicketUploadTaskEntity>();
            // There is no null guard: a null table throws NullReferenceException when Rows is
            // accessed, and a table with no rows returns an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // One new entity is made per row, so the entities come out in row order.
                entitys.Add(new TicketUploadTaskEntity(dataRow));
            }
            return entitys;
        }
        #endregion


        #region 从DataRow中创建实体
        /// <summary>
        /// 从DataRow中创建实体
        /// </summary>
        public TicketUploadTaskEntity GetFrom(DataRow dataRow)
        {
            // DataRow's string indexer throws ArgumentException for a missing column. The
            // properties assigned before that column are then already changed and those after it
            // keep their old values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            // The task-type column goes through the same integer helper as the other int? columns.
            IType = BaseBusinessLogic.ConvertToInt(dataRow[FieldIType]);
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
            // Returns this so that filling and using the entity can be written as one expression.
            return this;
        }

        /// <summary>
        /// 从IDataReader中创建实体
        /// </summary>
        public TicketUploadTaskEntity GetFrom(IDataReader dataReader)
        {
            // Must read the same columns as the DataRow overload. If a column is added to only one
            // of the two methods, entities built from the other source will lack that value.
            Id = (BaseBusinessLogic.ConvertToInt(dataReader[FieldId]));
            Name = (BaseBusinessLogic.ConvertToString(dataReader[FieldName]));
            Code = (BaseBusinessLogic.ConvertToString(dataReader[FieldCode]));
            Kind_no = (BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]));
            IType = (BaseBusinessLogic.ConvertToInt(dataReader[FieldIType]));
            Enabled = (BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]));
            DeletionStateCode = (BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]));
            SortCode = (BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]));
            Description = (BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]));
            CreateOn = (BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]));
            CreateUserId = (BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]));
            CreateBy = (BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]));
            ModifiedOn = (BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]));
            ModifiedUserId = (BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]));
            ModifiedBy = (BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]));
            // Returns the filled instance, matching the DataRow overload.
            return this;
        }
        #endregion


        #region 和数据库表关联的属性名称

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = @"TicketUploadTask";

        /// <summary>
        /// 主键
        /// </summary> 
        [NonSerialized]
        public static string FieldId = @"Id";

        /// <summary>
        /// Name
        /// </summary> 
        [NonSerialized]
        public static string FieldName = @"Name";

        /// <summary>
        /// 编号
        /// </summary> 
        [NonSerialized]
        public static string FieldCode = @"Code";

        /// <summary>
        /// 票类
        /// </summary> 
        [NonSerialized]
        public static string FieldKind_no = @"Kind_no";

        /// <summary>
        /// 任务类型
        /// </summary> 
        [NonSerialized]
        public static string FieldIType = @"IType";

        /// <summary>
        /// 有效
        /// </summary> 
        [NonSerialized]
        public static string FieldEnabled = @"Enabled";

        /// <summary>
        /// 删除标记
        /// </summary> 
        [NonSerialized]
        public static string FieldDeletionStateCode = @"DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary> 
        [NonSerialized]
        public static string FieldSortCode = @"SortCode";

        /// <summary>
        /// 备注
        /// </summary> 
        [NonSerialized]
        public static string FieldDescription = @"Description";

        /// <summary>
        /// 创建日期
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateOn = @"CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateUserId = @"CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateBy = @"CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedOn = @"ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedUserId = @"ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedBy = @"ModifiedBy";

        #endregion
    }
}
