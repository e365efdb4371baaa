/*
 * Holds one row of the tPlaceAdmin table as a serializable object with sixteen properties, strings
 * plus nullable ints and dates, each backed by a private field and tagged with a ColumnAttribute
 * naming its column. Data enters through the two GetFrom overloads, which copy every column of a
 * DataRow or of the current IDataReader record into the properties through the BaseBusinessLogic
 * converters. The DataRow and IDataReader constructors call GetFrom, and the DataTable constructor
 * calls GetSingle, which loads only the first row into the current instance. GetList instead
 * builds a fresh entity for each row, and the static Field* strings supply the column names both
 * GetFrom overloads index by.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DotNet.Utilities;


using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 场馆管理表:tPlaceAdmin,场馆管理表
    /// </summary>
    [Serializable]
    public class tPlaceAdminEntity : BaseEntity
    {
        #region 属性成员
        /// <summary>
        /// Backing field for Id; the column is described as part of a composite key and non-null,
        /// yet the setter accepts null like every other setter here.
        /// </summary>
        private string id;
        /// <summary>
        /// 主键
        /// 数据库字段信息:Id nvarchar(200), 联合主键, 非空
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            get
            {
                return id;
            }
            // Plain assignment with no validation or change tracking; both GetFrom overloads rely
            // on these setters to overwrite every value.
            set
            {
                id = value; ;
            }
        }


        /// <summary>
        /// Name
        /// 数据库字段信息:Name nvarchar(200), 空
        /// </summary>
        private string name;
        /// <summary>
        /// The column name given here matches FieldName; GetFrom indexes rows by the static field,
        /// not by this attribute, so renaming a column means changing both.
        /// </summary>
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value; ;
            }
        }


        /// <summary>
        /// 编号
        /// 数据库字段信息:Code nvarchar(200), 空
        /// </summary>
        private string code;
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value; ;
            }
        }


        /// <summary>
        /// 负责人
        /// 数据库字段信息:PeopleID nvarchar(200), 空
        /// </summary>
        private string peopleId;
        [ColumnAttribute("PeopleID", "负责人")]
        public string PeopleID
        {
            get
            {
                return peopleId;
            }
            set
            {
                peopleId = value; ;
            }
        }


        /// <summary>
        /// 有效
        /// 数据库字段信息:Enabled int(4), 空
        /// </summary>
        private int? enabled;
        /// <summary>
        /// Stored as int?; GetFrom fills it through BaseBusinessLogic.ConvertToInt, the same
        /// converter used for DeletionStateCode, SortCode and PlaceType.
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value; ;
            }
        }


        /// <summary>
        /// 删除标记
        /// 数据库字段信息:DeletionStateCode int(4), 空
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// Kept as a plain nullable int; nothing in this class filters rows or interprets its
        /// values.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value; ;
            }
        }


        /// <summary>
        /// 排序码
        /// 数据库字段信息:SortCode int(4), 空
        /// </summary>
        private int? sortCode;
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value; ;
            }
        }


        /// <summary>
        /// 备注
        /// 数据库字段信息:Description nvarchar(9), 空
        /// </summary>
        private string description;
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value; ;
            }
        }


        /// <summary>
        /// 创建日期
        /// 数据库字段信息:CreateOn datetime(8), 空
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// Filled through BaseBusinessLogic.ConvertToDateTime, as is ModifiedOn; this class never
        /// sets either date itself.
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return createOn;
            }
            set
            {
                createOn = value; ;
            }
        }


        /// <summary>
        /// 创建用户主键
        /// 数据库字段信息:CreateUserId nvarchar(200), 空
        /// </summary>
        private string createUserId;
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value; ;
            }
        }


        /// <summary>
        /// 创建用户
        /// 数据库字段信息:CreateBy nvarchar(20), 空
        /// </summary>
        private string createBy;
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
            set
            {
                createBy = value; ;
            }
        }


        /// <summary>
        /// 修改日期
        /// 数据库字段信息:ModifiedOn datetime(8), 空
        /// </summary>
        private DateTime? modifiedOn;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
            set
            {
                modifiedOn = value; ;
            }
        }


        /// <summary>
        /// 修改用户主键
        /// 数据库字段信息:ModifiedUserId nvarchar(200), 空
        /// </summary>
        private string modifiedUserId;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
            set
            {
                modifiedUserId = value; ;
            }
        }


        /// <summary>
        /// 修改用户
        /// 数据库字段信息:ModifiedBy nvarchar(20), 空
        /// </summary>
        private string modifiedBy;
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value; ;
            }
        }


        /// <summary>
        /// 场馆类型
        /// 数据库字段信息:PlaceType int(4), 空
        /// </summary>
        private int? placeType;
        /// <summary>
        /// Like the other int? properties, this is copied as converted and no set of allowed values
        /// is checked here.
        /// </summary>
        [ColumnAttribute("PlaceType", "场馆类型")]
        public int? PlaceType
        {
            get
            {
                return placeType;
            }
            set
            {
                placeType = value; ;
            }
        }


        /// <summary>
        /// 线上时段类型id
        /// 数据库字段信息:TimelimId nvarchar(200), 空
        /// </summary>
        private string timelimId;
        [ColumnAttribute("TimelimId", "线上时段类型id")]
        public string TimelimId
        {
            get
            {
                return timelimId;
            }
            set
            {
                timelimId = value; ;
            }
        }


        #endregion

        #region 构造函数

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 构造函数
        /// </summary>
        public tPlaceAdminEntity()
        {
        }

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 构造函数
        /// </summary>
        public tPlaceAdminEntity(DataRow dataRow)
        {
            // The row's table must hold every column named by the Field* strings; DataRow's string
            // indexer throws ArgumentException for a missing column, so a partial projection fails
            // here instead of leaving properties unset.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 构造函数
        /// </summary>
        public tPlaceAdminEntity(IDataReader dataReader)
        {
            // Reads only the record the reader is currently on; the caller must already have
            // advanced it with Read, since GetFrom never moves it.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 构造函数
        /// </summary>
        public tPlaceAdminEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded, so for a null or empty table this
            // constructor still yields an object whose properties all keep their default null
            // values, not a null reference.
            GetSingle(dataTable);
        }


        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 GetSingle
        /// </summary>
        public tPlaceAdminEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows both give null, and in that case this
            // instance is left untouched.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is loaded: the break leaves the loop right after GetFrom, so for
            // a table with three rows the second and third are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance, now overwritten from the first row, so callers can use
            // the result directly or test it for null in one step.
            return this;
        }

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 获取实体列表
        /// </summary>
        public List<tPlaceAdminEntity> GetList(DataTable dataTable)
        {
            // Builds a separate entity per row; the properties of the instance this is called on
            // are neither read nor changed.
            List<tPlaceAdminEntity> tPlaceAdminEntityList = new List<tPlaceAdminEntity>();
            // Unlike GetSingle there is no null guard: a null table throws NullReferenceException
            // at Rows, while an empty table yields an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom; list order
                // follows Rows order, e.g. rows [A, B] give entities [A, B].
                tPlaceAdminEntityList.Add(new tPlaceAdminEntity(dataRow));
            }
            return tPlaceAdminEntityList;
        }
        #endregion

        #region 从数据行获取属性的值 GetFrom(DataRow dataRow)
        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 从数据行获取对象实体
        /// </summary>
        public tPlaceAdminEntity GetFrom(DataRow dataRow)
        {
            // Columns are looked up by the names in the static Field* fields at each call, so
            // every listed column must be present; strings go through ConvertToString, ints
            // through ConvertToInt and dates through ConvertToDateTime, each result assigned
            // straight to its property.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            PeopleID = BaseBusinessLogic.ConvertToString(dataRow[FieldPeopleID]);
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
            PlaceType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPlaceType]);
            TimelimId = BaseBusinessLogic.ConvertToString(dataRow[FieldTimelimId]);
            // Returning this allows new tPlaceAdminEntity().GetFrom(row) in one expression; all
            // sixteen properties have been overwritten, so none keeps an earlier value.
            return this;
        }
        #endregion

        #region 从数据读取器获取属性的值 GetFrom(IDataReader dataReader)
        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 从数据读取器获取对象实体
        /// </summary>
        public tPlaceAdminEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload step for step, reading the reader's current record by
            // column name; when a column is added, both overloads must be extended to cover the
            // same set.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            PeopleID = BaseBusinessLogic.ConvertToString(dataReader[FieldPeopleID]);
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
            PlaceType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPlaceType]);
            TimelimId = BaseBusinessLogic.ConvertToString(dataReader[FieldTimelimId]);
            // Neither calls Read nor closes the reader; advancing to further records and disposing
            // of the reader stay with the caller.
            return this;
        }
        #endregion


        #region 字段字符串定义
        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 tPlaceAdmin
        /// </summary>
        [NonSerialized]
        public static string TableName = "tPlaceAdmin";

        /// <summary>
        /// 场馆管理表:tPlaceAdmin,场馆管理表 主键是否标识字段
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// 主键:Id nvarchar(200), 联合主键, 非空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Name:Name nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 编号:Code nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 负责人:PeopleID nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldPeopleID = "PeopleID";

        /// <summary>
        /// 有效:Enabled int(4), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记:DeletionStateCode int(4), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码:SortCode int(4), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注:Description nvarchar(9), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建日期:CreateOn datetime(8), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键:CreateUserId nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户:CreateBy nvarchar(20), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期:ModifiedOn datetime(8), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键:ModifiedUserId nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户:ModifiedBy nvarchar(20), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 场馆类型:PlaceType int(4), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldPlaceType = "PlaceType";

        /// <summary>
        /// 线上时段类型id:TimelimId nvarchar(200), 空(无)
        /// </summary>
        [NonSerialized]
        public static string FieldTimelimId = "TimelimId";
        #endregion _字段字符串定义
    }
} // namespace OneCard
