/*
 * Maps rows of the t_MoneyInChargeMain table onto a serializable object that holds a scheme's
 * code, name, type, flags and audit columns as nullable properties. A DataRow, the current record
 * of an IDataReader, or the first row of a DataTable can supply the values, and all three paths
 * funnel into a GetFrom overload. GetFrom reads each column by the name kept in a static Field
 * constant and converts it with a BaseBusinessLogic helper. GetList builds one independent entity
 * per table row by calling the DataRow constructor.
 */
using System;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 方案主表
    /// </summary>
    [Serializable]
    public class tMoneyInChargeMainEntity : BaseEntity
    {
        /// <summary>
        /// Every backing field is a nullable value type or a string, so any value not yet assigned
        /// reads as null.
        /// </summary>
        private int? _id;
        private string _code;
        private string _name;
        /// <summary>
        /// The scheme type is kept as a raw nullable int; this class neither interprets nor checks
        /// its values.
        /// </summary>
        private int? _type;
        private int? _enabled;
        private int? _deletionstatecode;
        private int? _sortcode;
        private string _description;
        private DateTime? _createon;
        private string _createuserid;
        private string _createby;
        private DateTime? _modifiedon;
        private string _modifieduserid;
        private string _modifiedby;

        #region 属性
        /// <summary>
        /// 主键 
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // These accessors store and return values unchanged, with no validation or change
            // tracking.
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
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
        /// 方案名称 
        /// </summary>
        [ColumnAttribute("Name", "方案名称")]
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
        /// 方案类型 
        /// </summary>
        [ColumnAttribute("Type", "方案类型")]
        public int? Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        /// <summary>
        /// 有效 
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled and DeletionStateCode are integers rather than bools, so they hold whatever
            // the database column contains.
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
        /// 删除标记 
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this._deletionstatecode;
            }
            set
            {
                this._deletionstatecode = value;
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
                return this._sortcode;
            }
            set
            {
                this._sortcode = value;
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
            // Dates are nullable, so an entity that was never loaded reports null instead of
            // DateTime.MinValue.
            get
            {
                return this._createon;
            }
            set
            {
                this._createon = value;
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
                return this._createuserid;
            }
            set
            {
                this._createuserid = value;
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
                return this._createby;
            }
            set
            {
                this._createby = value;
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
                return this._modifiedon;
            }
            set
            {
                this._modifiedon = value;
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
                return this._modifieduserid;
            }
            set
            {
                this._modifieduserid = value;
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
                return this._modifiedby;
            }
            set
            {
                this._modifiedby = value;
            }
        }
        #endregion

        /// <summary>
        /// Id
        /// id</summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Code
        /// 编号</summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// Name
        /// 方案名称</summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// Type
        /// 类型</summary>
        [NonSerialized]
        public static string FieldType = "Type";
        /// <summary>
        /// Enabled
        /// 有效</summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode
        /// 删除标记</summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode
        /// 排序码</summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// Description
        /// 备注</summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn
        /// 创建日期</summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId
        /// 创建用户主键</summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// 创建用户</summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// ModifiedOn
        /// 修改日期</summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId
        /// 修改用户主键</summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy
        /// 修改用户</summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 数据库对应的表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_MoneyInChargeMain";
        /// <summary>
        /// 初始化
        /// </summary>
        public tMoneyInChargeMainEntity()
        {
        }

        /// <summary>
        /// 初始化(使用DataRow实例创建对象)
        /// </summary>
        public tMoneyInChargeMainEntity(DataRow dataRow)
        {
            // The DataRow must contain every column named by the Field constants, or GetFrom fails
            // partway through.
            GetFrom(dataRow);
        }
        /// <summary>
        /// 初始化(使用IDataReader实例创建对象)
        /// </summary>
        public tMoneyInChargeMainEntity(IDataReader dataReader)
        {
            // This reads the record the reader currently points at. Read must have returned true
            // beforehand, and the reader is left on the same record.
            GetFrom(dataReader);
        }
        /// <summary>
        /// 初始化(使用DataTable实例创建对象)
        /// </summary>
        public tMoneyInChargeMainEntity(DataTable dataTable)
        {
            // GetSingle's result is ignored here, so a null or empty table yields an object whose
            // properties are all null instead of an error.
            GetSingle(dataTable);
        }
        /// <summary>
        /// 获得单一对象实体
        /// </summary>
        public tMoneyInChargeMainEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table makes this return null and leaves the instance unchanged;
            // otherwise it returns this.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            // Only the first row is copied because of the immediate break. For a table of five
            // rows, Rows[0] fills the entity and rows 1 to 4 are skipped.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // The filled object is the caller's own instance, so any earlier values on it are
            // replaced.
            return this;
        }

        /// <summary>
        /// 获得实体列表
        /// </summary>
        public List<tMoneyInChargeMainEntity> GetList(DataTable dataTable)
        {
            // The method never reads this instance's state and returns a list of new entities, one
            // per row, in the table's row order.
            List<tMoneyInChargeMainEntity> entityList = new List<tMoneyInChargeMainEntity>();
            // The table must not be null here, since no check guards Rows, but a table with no
            // rows simply gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new tMoneyInChargeMainEntity(dataRow));
            }
            return entityList;
        }


        /// <summary>
        /// 从DataRow中创建实体
        /// </summary>
        public tMoneyInChargeMainEntity GetFrom(DataRow dataRow)
        { 
            // Each assignment replaces a property, starting with Id. If a column name is absent
            // from the row, the indexer throws ArgumentException and the properties after it keep
            // their previous values.
            Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            // This is the one column this entity has that the detail entity lacks; it goes through
            // ConvertToInt like the other integer columns.
            Type = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldType]);
            Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning the instance allows chaining, as in new
            // tMoneyInChargeMainEntity().GetFrom(row).
            return this;
        }
        /// <summary>
        /// 从IDataReader中创建实体
        /// </summary>
        public tMoneyInChargeMainEntity GetFrom(IDataReader dataReader)
        { 
            // This reads the same columns in the same order as the DataRow overload, so a new
            // column must be added to both overloads to keep the two sources consistent.
            Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Type = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldType]);
            Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // The caller still owns the reader and must advance it with Read for the next record
            // and dispose it when done.
            return this;
        }
    }
}
