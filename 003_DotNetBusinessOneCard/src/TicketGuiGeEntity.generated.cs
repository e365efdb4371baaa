/*
 * Maps one row of the TicketGuiGe table onto a serializable object with one nullable property per
 * column, including an integer GroupID. Column names live in public static Field* strings. The two
 * GetFrom overloads look each one up in a DataRow or in the current record of an IDataReader,
 * convert it through BaseBusinessLogic and overwrite every property of this instance. Data-taking
 * constructors delegate to GetFrom or GetSingle; GetSingle reads only the first row of a table,
 * and GetList creates a separate entity for each row. A new column needs a Field string, a backing
 * field with a property, and a line in both GetFrom overloads.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using DotNet.Utilities;

    [Serializable]
    public class TicketGuiGeEntity : BaseEntity
    {
        #region private field

        /// <summary>
        /// Static and writable, so a new value here is seen by every user of the class at once.
        /// </summary>
        [NonSerialized]
        public static String TableName = "TicketGuiGe"; //设置表名,便于维护.
        
        [NonSerialized]
        public static bool keyIsIdentity = true;//是否是自增列	
       
        /// <summary>
        /// GetFrom indexes the source by these strings, so each must match a column present in the
        /// row or reader. Reassigning one changes the lookup for all instances.
        /// </summary>
        [NonSerialized]
        public static String FieldId      = "Id"; //主键Id
        
        [NonSerialized]
        public static String FieldCode    = "Code"; //编号
        [NonSerialized]
        public static String FieldName    = "Name"; //名称
        [NonSerialized]
        public static String FieldKindno  = "Kindno"; //商品ID
        [NonSerialized]
        public static String FieldGroupID  = "GroupID"; //规格分组
        [NonSerialized]
        public static String FieldDescription = "Description"; //备注信息
        [NonSerialized]
        public static String FieldEnabled = "Enabled"; //有效
        [NonSerialized]
        public static String FieldDeletionStateCode = "DeletionStateCode"; //删除标记
        [NonSerialized]
        public static String FieldSortCode   = "SortCode"; //排序码
        [NonSerialized]
        public static String FieldCreateOn   = "CreateOn"; //创建日期
        [NonSerialized]
        public static String FieldCreateUserId    = "CreateUserId"; //创建用户主键
        [NonSerialized]
        public static String FieldCreateBy   = "CreateBy"; //创建用户
        [NonSerialized]
        public static String FieldModifiedOn   = "ModifiedOn"; //修改日期
        [NonSerialized]
        public static String FieldModifiedUserId  = "ModifiedUserId"; //修改用户主键
        [NonSerialized]
        public static String FieldModifiedBy  = "ModifiedBy"; //修改用户
        #endregion

        #region private property 
        /// <summary>
        /// All backing fields are nullable, so until GetFrom runs every property reads as null.
        /// </summary>
        private int? _id;
         
        /// <summary>
        /// The attribute's column name repeats FieldId, and GetFrom uses only FieldId, so a rename
        /// must update both.
        /// </summary>
        [ColumnAttribute("Id", @"主键")]
        public int? Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private string _code;
         
        [ColumnAttribute("Code", @"编号")]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        private string _name;

        [ColumnAttribute("Name", @"名称")]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        private int? _kindno;
         
        [ColumnAttribute("Kindno", @"商品ID")]
        public int? Kindno
        {
            get { return this._kindno; }
            set { this._kindno = value; }
        }

        private int? _groupid;

        /// <summary>
        /// GroupID is read with ConvertToInt, the same conversion used for Id and Kindno.
        /// </summary>
        [ColumnAttribute("GroupID", @"规格分组")]
        public int? GroupID
        {
            get { return this._groupid; }
            set { this._groupid = value; }
        }

        private string _description;

        [ColumnAttribute("Description", @"备注信息")]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        private int? _enabled;

        [ColumnAttribute("Enabled", @"有效")]
        public int? Enabled
        {
            get { return this._enabled; }
            set { this._enabled = value; }
        }

        private int? _deletionstatecode;

        [ColumnAttribute("DeletionStateCode", @"删除标记")]
        public int? DeletionStateCode
        {
            get { return this._deletionstatecode; }
            set { this._deletionstatecode = value; }
        }

        private int? _sortcode;

        [ColumnAttribute("SortCode", @"排序码")]
        public int? SortCode
        {
            get { return this._sortcode; }
            set { this._sortcode = value; }
        }

        private DateTime? _createon;

        [ColumnAttribute("CreateOn", @"创建日期")]
        public DateTime? CreateOn
        {
            get { return this._createon; }
            set { this._createon = value; }
        }

        private string _createuserid;

        [ColumnAttribute("CreateUserId", @"创建用户主键")]
        public string CreateUserId
        {
            get { return this._createuserid; }
            set { this._createuserid = value; }
        }

        private string _createby;

        [ColumnAttribute("CreateBy", @"创建用户")]
        public string CreateBy
        {
            get { return this._createby; }
            set { this._createby = value; }
        }

        private DateTime? _modifiedon;

        [ColumnAttribute("ModifiedOn", @"修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this._modifiedon; }
            set { this._modifiedon = value; }
        }

        private string _modifieduserid;

        [ColumnAttribute("ModifiedUserId", @"修改用户主键")]
        public string ModifiedUserId
        {
            get { return this._modifieduserid; }
            set { this._modifieduserid = value; }
        }

        private string _modifiedby;

        [ColumnAttribute("ModifiedBy", @"修改用户")]
        public string ModifiedBy
        {
            get { return this._modifiedby; }
            set { this._modifiedby = value; }
        }
        #endregion
        
        #region contructor
        /// <summary>
        /// Builds an empty entity whose properties are all null, to be filled by hand or by a later
        /// GetFrom or GetSingle call.
        /// </summary>
        public TicketGuiGeEntity(){}

        public TicketGuiGeEntity(System.Data.DataRow dataRow)
        {
            // Fills the entity at once from the given row, so every Field column has to exist in
            // that row's table.
            this.GetFrom(dataRow);
        }
        
        public TicketGuiGeEntity(System.Data.IDataReader dataReader)
        {
           // Uses whatever record the reader is on now, so the caller must have called Read and
           // got true; this does not move the reader.
           this.GetFrom(dataReader);
        }

        public TicketGuiGeEntity(System.Data.DataTable dataTable)
        {
         	// GetSingle's result is thrown away here, so for a null or empty table the new object
         	// comes back with all properties null, not as a null reference.
         	this.GetSingle(dataTable);
        }
        #endregion

        #region methods
        /// <summary>
        /// Copies the table's first row into this instance and returns the same instance; with five
        /// rows, only the first is used.
        /// </summary>
        public TicketGuiGeEntity GetSingle(System.Data.DataTable dataTable)
        {
            // On a null or empty table it returns null and leaves the current property values as
            // they were.
            if (dataTable == null || dataTable.Rows.Count == 0) { return null; }
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Exiting after one pass means only Rows[0] is ever read.
                break;
            }
            return this;
        }

        /// <summary>
        /// Each row becomes a separate entity through the DataRow constructor, in row order; this
        /// instance is not used or modified.
        /// </summary>
        public System.Collections.Generic.List<TicketGuiGeEntity> GetList(System.Data.DataTable dataTable)
        {
            System.Collections.Generic.List<TicketGuiGeEntity> list = new System.Collections.Generic.List<TicketGuiGeEntity>();
            // No null guard exists here, unlike GetSingle: a null table throws
            // NullReferenceException at Rows, and an empty table gives an empty list.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                list.Add(new TicketGuiGeEntity(dataRow));
            }
            return list;
        }

        public TicketGuiGeEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Assignments run top to bottom, so an exception from a lookup or conversion leaves
            // earlier properties already updated and later ones unchanged.
            this.Id   = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Kindno = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            this.GroupID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldGroupID]);
            this.Description= DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // The same object is returned, not a copy, so every holder of this reference sees the
            // new values.
            return this;
        }
        
        public TicketGuiGeEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // This overload lists the columns in the same order as the DataRow one; when columns
            // change, both must be edited, since they share no code.
            this.Id   = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Kindno = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            this.GroupID = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldGroupID]);
            this.Description= DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy  = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
        #endregion
    }
}
