/*
 * Holds one record of the AllDataUploadTask table as nullable properties and fills them from
 * ADO.NET data sources. Each property carries a Column attribute giving its column name and a
 * caption, and the public static Field strings at the end give the column names that both GetFrom
 * overloads read. The DataRow and IDataReader constructors call the matching GetFrom, the
 * DataTable constructor goes through GetSingle, and GetList builds one fresh entity per row
 * through the DataRow constructor. Every loader overwrites all fifteen properties, so when several
 * are called on one instance, the last call wins.
 */
using System;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// AllDataUploadTask
    /// </summary>
    [Serializable]
    public class AllDataUploadTaskEntity: BaseEntity
    {  
        #region Public Properties

        /// <summary>
        /// Nullable, so a record whose key has not been set can be told apart from one whose key is
        /// 0.
        /// </summary>
        private Int32? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public Int32? Id
        {
            get
            {
                return this._id;
            }
            set 
            {                
                this._id = value;
            }
        }
        private String _name;
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name", "Name")]
        public String Name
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
        private String _code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public String Code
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
        /// The column is spelled TargetID with a capital D, matching FieldTargetID, while Id and
        /// the user key columns use Id.
        /// </summary>
        private Int32? _targetId;
        /// <summary>
        /// 目标ID
        /// </summary>
        [Column("TargetID", "目标ID")]
        public Int32? TargetID
        {
            get
            {
                return this._targetId;
            }
            set 
            {                
                this._targetId = value;
            }
        }
        private Int32? _targetType;
        /// <summary>
        /// 目标类型
        /// </summary>
        [Column("TargetType", "目标类型")]
        public Int32? TargetType
        {
            get
            {
                return this._targetType;
            }
            set 
            {                
                this._targetType = value;
            }
        }
        /// <summary>
        /// Kept as a nullable integer rather than a bool, and read through ConvertToInt like the
        /// other numeric columns.
        /// </summary>
        private Int32? _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public Int32? Enabled
        {
            get
            {
                return this._enabled;
            }
            set 
            {                
                this._enabled = value;
            }
        }
        /// <summary>
        /// Also an integer column read through ConvertToInt, kept apart from Enabled by its own
        /// field name.
        /// </summary>
        private Int32? _deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
        {
            get
            {
                return this._deletionStateCode;
            }
            set 
            {                
                this._deletionStateCode = value;
            }
        }
        private Int32? _sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public Int32? SortCode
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
        private String _description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public String Description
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
        /// Filled through ConvertToDateTime in both GetFrom overloads, and left null by the
        /// parameterless constructor.
        /// </summary>
        private DateTime? _createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this._createOn;
            }
            set 
            {                
                this._createOn = value;
            }
        }
        /// <summary>
        /// User keys are held as strings here, unlike the integer Id of the record itself.
        /// </summary>
        private String _createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public String CreateUserId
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
        private String _createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public String CreateBy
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
        /// Filled the same way as CreateOn, through ConvertToDateTime.
        /// </summary>
        private DateTime? _modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set 
            {                
                this._modifiedOn = value;
            }
        }
        private String _modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public String ModifiedUserId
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
        private String _modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public String ModifiedBy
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

        #region Methods

        #region public AllDataUploadTaskEntity()
        /// <summary>
        /// Leaves every property null until a GetFrom or GetSingle call, or direct assignment,
        /// fills it.
        /// </summary>
        public AllDataUploadTaskEntity() {}
        #endregion

        #region public AllDataUploadTaskEntity(DataRow dataRow)
        /// <summary>
        /// Copies every mapped column of the row at once. GetList calls this constructor once for
        /// each row it turns into an entity.
        /// </summary>
        public AllDataUploadTaskEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        #endregion

        #region public AllDataUploadTaskEntity(IDataReader dataReader)
        /// <summary>
        /// Reads the reader's current record only. The caller must already have moved the reader
        /// onto a row with Read, since nothing here advances or closes it.
        /// </summary>
        public AllDataUploadTaskEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        #endregion

        #region public AllDataUploadTaskEntity(DataTable dataTable)
        /// <summary>
        /// The value GetSingle returns is dropped here. A null or empty table therefore gives an
        /// entity whose properties all stay null, not a null reference.
        /// </summary>
        public AllDataUploadTaskEntity(DataTable dataTable)
        {
           GetSingle(dataTable);
        }
        #endregion

        #region public AllDataUploadTaskEntity GetSingle(DataTable dataTable)
        public AllDataUploadTaskEntity GetSingle(DataTable dataTable)
        {
            // Returns null before touching any property, so a caller that uses GetSingle directly
            // must check the result, while the instance keeps whatever values it had.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is copied. The break ends the loop after one pass, so for a table
            // of three rows the second and third are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this same instance, now filled from the first row, so the call can be
            // chained or assigned.
            return this;
        }
        #endregion

        #region GetList(DataTable dataTable)
        /// <summary>
        /// Works on a fresh entity per row and never reads or changes this instance. There is no
        /// null check, so the table must not be null. An empty table yields an empty list.
        /// </summary>
        public System.Collections.Generic.List<AllDataUploadTaskEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<AllDataUploadTaskEntity> list = new System.Collections.Generic.List<AllDataUploadTaskEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new object, so the entities in the list share no state
                // with each other or with the instance GetList was called on.
                list.Add(new AllDataUploadTaskEntity(dataRow));
            }
            return list;
        }
        #endregion

        #region public AllDataUploadTaskEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// Looks up each column by the name stored in the matching static Field string and converts
        /// it with the BaseBusinessLogic helpers. Every one of the fifteen columns must exist in
        /// the row's table, since DataRow's string indexer throws ArgumentException for an unknown
        /// column name.
        /// </summary>
        public AllDataUploadTaskEntity GetFrom(DataRow dataRow)
        {
            // Numeric columns go through ConvertToInt, text columns through ConvertToString, and
            // the two date columns through ConvertToDateTime. A new column needs a property, a
            // Field name and a line in both GetFrom overloads.
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.TargetID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldTargetID]);
            this.TargetType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldTargetType]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets GetSingle and the constructors reuse the same instance, with no
            // copy made.
            return this;
        }
        #endregion
        
        #region public AllDataUploadTaskEntity GetFrom(IDataReader dataReader)
        /// <summary>
        /// Mirrors the DataRow overload line for line, but indexes the reader by column name. Any
        /// column added to or removed from one overload must be changed in the other too.
        /// </summary>
        public AllDataUploadTaskEntity GetFrom(IDataReader dataReader)
        {
            // Reads from the reader's current position only, so every named column must be in the
            // query's result set.
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.TargetID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldTargetID]);
            this.TargetType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldTargetType]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this, matching the DataRow overload, so the caller keeps the same instance.
            return this;
        }
        #endregion
       
        #endregion

        #region Persistent Property Name
        /// <summary>
        /// These strings are public static and not readonly. Assigning a new value to one changes
        /// the column that every later GetFrom call reads, for all instances in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "AllDataUploadTask";
        /// <summary>
        /// Must agree with the name given in each property's Column attribute. GetFrom reads by
        /// these strings, not by the attributes.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldTargetID = "TargetID";
        [NonSerialized]
        public static string FieldTargetType = "TargetType";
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
