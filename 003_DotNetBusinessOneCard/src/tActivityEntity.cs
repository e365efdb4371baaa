/*
 * Holds one row of the tActivity table as a [Serializable] object and fills it from ADO.NET data.
 * The column names sit in public static string fields, which both GetFrom overloads use as
 * indexers, so renaming a database column means changing only its Field constant. GetFrom copies
 * each column of a DataRow, or of the reader's current record, through BaseBusinessLogic
 * converters into the properties, and the constructors hand off to GetFrom or GetSingle. GetSingle
 * loads only the first row of a table into this instance, while GetList builds a separate instance
 * for each row through the DataRow constructor.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Data;
    using DotNet.Utilities;
    /// <summary>
    /// tActivityEntity 
    /// </summary>
    [Serializable]
    public class tActivityEntity : BaseEntity
    {
        /// <summary>
        /// tActivity
        /// </summary>
        [NonSerialized]
        public static string TableName = "tActivity";
        /// <summary>
        /// 主键是否自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 负责人
        /// </summary>
        [NonSerialized]
        public static string FieldPeopleID = "PeopleID";
        /// <summary>
        /// 活动类型
        /// </summary>
        [NonSerialized]
        public static string FieldActivityType = "ActivityType";
        /// <summary>
        /// 是否永久
        /// </summary>
        [NonSerialized]
        public static string FieldIsForever = "IsForever";
        /// <summary>
        /// 活动开始日期
        /// </summary>
        [NonSerialized]
        public static string FieldBdate = "Bdate";
        /// <summary>
        /// 活动结束日期
        /// </summary>
        [NonSerialized]
        public static string FieldEdate = "Edate";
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
        /// <summary>
        /// 自助机显示图片
        /// </summary>
        [NonSerialized]
        public static string FieldPicID = "PicID";

        /// <summary>
        /// Backing field for Id. It holds whatever ConvertToString returns for the Id column, and
        /// GetFrom is the only method here that sets it from data.
        /// </summary>
        private string id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        private string name;
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name", "Name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
        /// <summary>
        /// PeopleID, ActivityType, IsForever, Enabled, DeletionStateCode and SortCode are all int?,
        /// so a value that ConvertToInt yields can be kept without forcing a default into the type.
        /// </summary>
        private int? peopleID;
        /// <summary>
        /// 负责人
        /// </summary>
        [Column("PeopleID", "负责人")]
        public int? PeopleID
        {
            get
            {
                return this.peopleID;
            }
            set
            {
                this.peopleID = value;
            }
        }
        private int? activityType;
        /// <summary>
        /// 活动类型
        /// </summary>
        [Column("ActivityType", "活动类型")]
        public int? ActivityType
        {
            get
            {
                return this.activityType;
            }
            set
            {
                this.activityType = value;
            }
        }
        /// <summary>
        /// IsForever is stored as a nullable int, not a bool, so code that tests it must compare
        /// against the integer values the table holds rather than true or false.
        /// </summary>
        private int? isForever;
        /// <summary>
        /// 是否永久
        /// </summary>
        [Column("IsForever", "是否永久")]
        public int? IsForever
        {
            get
            {
                return this.isForever;
            }
            set
            {
                this.isForever = value;
            }
        }
        /// <summary>
        /// Bdate and Edate are independent nullable dates. Nothing in this class checks that Bdate
        /// comes before Edate, or ties either of them to IsForever.
        /// </summary>
        private DateTime? bdate;
        /// <summary>
        /// 活动开始日期
        /// </summary>
        [Column("Bdate", "活动开始日期")]
        public DateTime? Bdate
        {
            get
            {
                return this.bdate;
            }
            set
            {
                this.bdate = value;
            }
        }
        private DateTime? edate;
        /// <summary>
        /// 活动结束日期
        /// </summary>
        [Column("Edate", "活动结束日期")]
        public DateTime? Edate
        {
            get
            {
                return this.edate;
            }
            set
            {
                this.edate = value;
            }
        }
        /// <summary>
        /// Enabled and DeletionStateCode are plain nullable ints copied straight from their
        /// columns. Any meaning given to their values is applied by code that reads the entity, not
        /// by this class.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        /// <summary>
        /// GetFrom fills this field like any other column. It has no effect on GetSingle or
        /// GetList, which copy rows whatever its value.
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }
        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// CreateOn and ModifiedOn are set only from the data source in this class. Nothing here
        /// stamps them with the current time when the object is created or changed.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }
        /// <summary>
        /// CreateUserId and ModifiedUserId are strings, while PeopleID is an int?, so user keys and
        /// the PeopleID value are held in different types.
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }
        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }
        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }
        /// <summary>
        /// PicID is the last column GetFrom reads in both overloads, matching the order of the
        /// FieldPicID constant at the end of the list.
        /// </summary>
        private string picID;
        /// <summary>
        /// 自助机显示图片
        /// </summary>
        [Column("PicID", "自助机显示图片")]
        public string PicID
        {
            get
            {
                return this.picID;
            }
            set
            {
                this.picID = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tActivityEntity()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tActivityEntity(DataRow dataRow)
        {
            // Loads the instance from one row at construction. A column missing from the row's
            // table makes the DataRow indexer throw ArgumentException, so the constructor fails
            // instead of returning a half-filled object.
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public tActivityEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only and never calls Read. The caller must already
            // have advanced the reader onto a row, or the indexers inside GetFrom have no record
            // to read.
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">表</param>
        public tActivityEntity(DataTable dataTable)
        {
            // The return value of GetSingle is ignored here. For a null or empty table the new
            // object therefore stays with every property at its default null, rather than the
            // construction failing.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataTable">object</param>
        public tActivityEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows both give null. A caller of GetSingle can
            // then tell "nothing loaded" from a loaded entity, which it gets back as this.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop runs at most once. For a table with three rows, only Rows[0] is copied into
            // this instance, and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                // The break stops after the first row. Without it, each later row would overwrite
                // the same instance, leaving the last row's values instead of the first.
                break;
            }
            // Returns the same instance it was called on, so the entity can be used straight away
            // in an expression after loading.
            return this;
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataTable">object</param>
        public System.Collections.Generic.List<tActivityEntity> GetList(DataTable dataTable)
        {
            // The list holds new objects and never includes this instance, whose own properties
            // GetList does not touch.
            System.Collections.Generic.List<tActivityEntity> entityList = new System.Collections.Generic.List<tActivityEntity>();
            // dataTable must not be null. Unlike GetSingle there is no guard, and reading Rows on
            // a null reference throws NullReferenceException. An empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, and so through GetFrom. A table
                // with 5 rows therefore yields 5 independent entities in row order.
                entityList.Add(new tActivityEntity(dataRow));
            }
            return entityList;
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tActivityEntity GetFrom(DataRow dataRow)
        {
            // Copies the 19 columns in the order their Field constants are declared. If an indexer
            // throws partway, the properties already assigned keep their new values and the rest
            // keep their old ones.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            // Numeric columns go through ConvertToInt and date columns through ConvertToDateTime,
            // matching the int? and DateTime? property types. A converter that returned a
            // non-nullable value would still fit, because it converts to the nullable type.
            this.PeopleID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeopleID]);
            this.ActivityType = BaseBusinessLogic.ConvertToInt(dataRow[FieldActivityType]);
            this.IsForever = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsForever]);
            // Bdate and Edate are converted one after the other with no comparison between them,
            // so a row whose end date comes before its start date loads unchanged.
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.PicID = BaseBusinessLogic.ConvertToString(dataRow[FieldPicID]);
            // Returning this lets a caller such as new tActivityEntity().GetFrom(row) load and use
            // the object in one expression.
            return this;
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public tActivityEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, but indexes the reader by name. Any
            // column added to the table needs a matching line in both overloads, or the two will
            // load different fields.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.PeopleID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeopleID]);
            this.ActivityType = BaseBusinessLogic.ConvertToInt(dataReader[FieldActivityType]);
            this.IsForever = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsForever]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.PicID = BaseBusinessLogic.ConvertToString(dataReader[FieldPicID]);
            // The reader is left on the same record and stays open. Advancing it and disposing it
            // remain the caller's job, for example by calling Read before each new
            // tActivityEntity(reader).
            return this;
        }
    }
}
