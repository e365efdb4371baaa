/*
 * Maps one row of the tTicketControlRole table to an object. Data comes in through a DataRow,
 * through an IDataReader positioned on a record, or through the first row of a DataTable. Each
 * path ends in one of the two GetFrom overloads, which copy every column into a nullable property
 * through BaseBusinessLogic converters. The static Field strings hold the column names both
 * overloads read, so renaming a column means changing its constant and its ColumnAttribute name.
 * Adding a column needs a property, a constant and a line in each GetFrom.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///数据实体
    ///</summary>	
    [Serializable]
    public class tTicketControlRoleEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, including Id, so a record can be built up in code before it
        /// has been stored.
        /// </summary>
        public tTicketControlRoleEntity() { }
        /// <summary>
        /// Fills all properties at once, so the row's table must carry every column named by the
        /// Field constants.
        /// </summary>
        public tTicketControlRoleEntity(DataRow dataRow) { GetFrom(dataRow); }
        /// <summary>
        /// Reads only the reader's current record, so the caller must already have called Read and
        /// got true. The reader is neither advanced nor closed here.
        /// </summary>
        public tTicketControlRoleEntity(IDataReader dataReader) { GetFrom(dataReader); }
        /// <summary>
        /// GetSingle returns null for a null or empty table, but a constructor cannot pass that on.
        /// In that case the caller gets an object with every property still null, so check the
        /// table's row count to tell the two outcomes apart.
        /// </summary>
        public tTicketControlRoleEntity(DataTable dataTable) { GetSingle(dataTable); }

        /// <summary>
        /// Copies only the first row, ignores the rest and returns this for chaining. For a table
        /// with rows 0 and 1, row 1 is never read. On a null table or zero rows it returns null and
        /// leaves this instance untouched.
        /// </summary>
        public tTicketControlRoleEntity GetSingle(DataTable dataTable) { if (dataTable == null || dataTable.Rows.Count == 0) { return null; } foreach (DataRow row in dataTable.Rows) { GetFrom(row); break; } return this; }
        /// <summary>
        /// Builds a new entity for each row through the DataRow constructor, so list order is row
        /// order. An empty table gives an empty list, and the instance it is called on is neither
        /// read nor changed.
        /// </summary>
        public List<tTicketControlRoleEntity> GetList(DataTable dataTable) { List<tTicketControlRoleEntity> list = new List<tTicketControlRoleEntity>(); foreach (DataRow row in dataTable.Rows) { list.Add(new tTicketControlRoleEntity(row)); } return list; }
        /// <summary>
        /// Overwrites every property, including ones set earlier, and returns this. Columns are
        /// looked up by name, and DataRow throws ArgumentException when its table lacks one, so a
        /// query that selects fewer columns cannot be loaded here. How DBNull or unconvertible
        /// values come out is decided by BaseBusinessLogic.
        /// </summary>
        public tTicketControlRoleEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[tTicketControlRoleEntity.FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldCode]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataRow[tTicketControlRoleEntity.FieldKindNo]);
            RoleID = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldRoleID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tTicketControlRoleEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tTicketControlRoleEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tTicketControlRoleEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tTicketControlRoleEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tTicketControlRoleEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tTicketControlRoleEntity.FieldModifiedBy]);
            return this;
        }
        /// <summary>
        /// Mirrors the DataRow overload line for line. When a column is added or its conversion
        /// changes, both overloads must change together, or entities loaded by the two paths will
        /// differ.
        /// </summary>
        public tTicketControlRoleEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[tTicketControlRoleEntity.FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldCode]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataReader[tTicketControlRoleEntity.FieldKindNo]);
            RoleID = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldRoleID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tTicketControlRoleEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tTicketControlRoleEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tTicketControlRoleEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tTicketControlRoleEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tTicketControlRoleEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tTicketControlRoleEntity.FieldModifiedBy]);
            return this;
        }

        #region 实体属性
        /// <summary>
        /// Each column sits in a plain backing field behind a pass-through property. Value types
        /// are nullable so a NULL column stays distinct from zero. ColumnAttribute pairs the column
        /// name with a display label.
        /// </summary>
        private int? id;
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get { return id; }
            set { id = value; }
        }
        private string name;
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string code;
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private int? kindNo;
        [ColumnAttribute("KindNo", "票类")]
        public int? KindNo
        {
            get { return kindNo; }
            set { kindNo = value; }
        }
        private string roleID;
        [ColumnAttribute("RoleID", "用户角色")]
        public string RoleID
        {
            get { return roleID; }
            set { roleID = value; }
        }
        private int? enabled;
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private int? deletionStateCode;
        [ColumnAttribute("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        private int? sortCode;
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        private string description;
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private System.DateTime? createOn;
        [ColumnAttribute("CreateOn", "创建日期")]
        public System.DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        private string createUserId;
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        private string createBy;
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        private System.DateTime? modifiedOn;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public System.DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        private string modifiedUserId;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        private string modifiedBy;
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion

        #region 与数据库的映射

        /// <summary>
        /// Static fields are not part of an instance's serialized state, so these values stay with
        /// the type. They are public and writable, so assigning one changes the mapping for every
        /// instance in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tTicketControlRole";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each Field string must equal both the table's column name and the first ColumnAttribute
        /// argument on its property, since both GetFrom overloads index by it.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldKindNo = "KindNo";

        [NonSerialized]
        public static string FieldRoleID = "RoleID";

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
