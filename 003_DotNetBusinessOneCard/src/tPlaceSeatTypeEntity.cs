/*
 * Holds one record of the tPlaceSeatType table and fills it from a DataRow, a DataTable or an
 * IDataReader. Constructors hand off to GetSingle or GetFrom. GetFrom reads each column by the
 * name in its static Field* constant, converts it through BaseBusinessLogic and sets the property,
 * while GetList makes one new entity per row. Several private backing fields have names unlike
 * their properties, so the property and its Field* constant, not the field name, show which column
 * a value comes from.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
namespace DotNet.Business.OneCard
{
    /// <summary>
    ///tPlaceSeatType
    /// </summary>
    [Serializable]
    public class tPlaceSeatTypeEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null until the setters or a GetFrom call assign them.
        /// </summary>
        public tPlaceSeatTypeEntity()
        { }

        /// <summary>
        /// Loads one row at construction; the row's table needs every column named by the Field*
        /// constants, SeatCount included, or the DataRow string indexer throws.
        /// </summary>
        public tPlaceSeatTypeEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only, so Read() must already have been called; the
        /// reader is neither advanced nor closed.
        /// </summary>
        public tPlaceSeatTypeEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's return value is not used here, so a null or empty table leaves a constructed
        /// entity with all properties null instead of a null reference.
        /// </summary>
        public tPlaceSeatTypeEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns null for a null or rowless table; otherwise it fills this instance from the
        /// first row and returns this. For a table of five rows, only Rows[0] is read.
        /// </summary>
        public tPlaceSeatTypeEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // The break limits the loop to its first pass, which makes the foreach a way to
                // reach Rows[0].
                break;
            }
            return this;
        }

        /// <summary>
        /// Creates a new entity per row and leaves this instance unchanged. An empty table yields
        /// an empty list; a null table is not checked for and must not be passed.
        /// </summary>
        public List<tPlaceSeatTypeEntity> GetList(DataTable dataTable)
        {
            List<tPlaceSeatTypeEntity> entityList = new List<tPlaceSeatTypeEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new tPlaceSeatTypeEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// Sets every property from the row by column name and returns this. Strings, integers and
        /// dates each go through their own BaseBusinessLogic converter, which decides how DBNull
        /// becomes a value.
        /// </summary>
        public tPlaceSeatTypeEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            // IsUseSeat and IColor are read in the opposite order in the reader overload; each
            // assignment is independent, so the order has no effect.
            IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUseSeat]);
            IColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldIColor]);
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
            // SeatCount is read last, although its constant sits among the early ones; only the
            // column name matters, not where the constant is declared.
            SeatCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatCount]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload column for column. A new column must be added to both, or
        /// one load path will leave it null.
        /// </summary>
        public tPlaceSeatTypeEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            IColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldIColor]);
            IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUseSeat]);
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
            SeatCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatCount]);
            return this;
        }

        #region Constants
        /// <summary>
        /// Column names shared by both GetFrom overloads and the Column attributes. These are
        /// mutable statics, so changing one at run time changes the column read for every instance.
        /// </summary>
        [NonSerialized]
        public static String TableName = "tPlaceSeatType";
        [NonSerialized]
        public static bool keyIsIdentity = false;
        [NonSerialized]
        public static String FieldId = "Id";
        [NonSerialized]
        public static String FieldName = "Name";
        [NonSerialized]
        public static String FieldCode = "Code";
        [NonSerialized]
        public static String FieldPlaceID = "PlaceID";
        [NonSerialized]
        public static String FieldIColor = "IColor";
        [NonSerialized]
        public static String FieldSeatCount = "SeatCount";
        [NonSerialized]
        public static String FieldIsUseSeat = "IsUseSeat";
        [NonSerialized]
        public static String FieldEnabled = "Enabled";
        [NonSerialized]
        public static String FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static String FieldSortCode = "SortCode";
        [NonSerialized]
        public static String FieldDescription = "Description";
        [NonSerialized]
        public static String FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static String FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static String FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static String FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static String FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static String FieldModifiedBy = "ModifiedBy";
        #endregion
        #region Model
        /// <summary>
        /// Private backing fields. Under [Serializable] these field names, not the property names,
        /// form the serialized state.
        /// </summary>
        private string id;
        private string name;
        private string code;
        private string placeid;
        /// <summary>
        /// Names differ from the properties here: iscolor backs IColor, isusingseat backs
        /// IsUseSeat, deletestate backs DeletionStateCode, and createtime and modifytime back
        /// CreateOn and ModifiedOn.
        /// </summary>
        private int? iscolor;
        private int? isusingseat;
        private int? enabled;
        private int? deletestate;
        private int? sortcode;
        private string description;
        private DateTime? createtime;
        private string createuserid;
        private string createuserrealname;
        private DateTime? modifytime;
        private string modifyuserid;
        private string modifyuserrealname;
        private int? seatcount;
        /// <summary>
        /// 主键
        /// Entity.id 
        /// </summary> 
        [Column("Id", "主键")]
        public string Id
        {
            // Each property is a plain get/set over its backing field with no validation; the
            // [Column] name matches the Field* constant GetFrom uses.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Name
        /// Entity.name 
        /// </summary> 
        [Column("Name", "Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 编号
        /// Entity.code 
        /// </summary> 
        [Column("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// 场馆ID
        /// Entity.placeID 
        /// </summary> 
        [Column("PlaceID", "场馆ID")]
        public string PlaceID
        {
            get { return placeid; }
            set { placeid = value; }
        }
        /// <summary>
        /// 颜色
        /// Entity.iColor 
        /// </summary> 
        [Column("IColor", "颜色")]
        public int? IColor
        {
            // IColor returns iscolor and stores the raw int? unchanged; no conversion to a color
            // type happens here.
            get { return iscolor; }
            set { iscolor = value; }
        }
        /// <summary>
        /// 是否有座
        /// Entity.isUseSeat 
        /// </summary> 
        [Column("IsUseSeat", "是否有座")]
        public int? IsUseSeat
        {
            // IsUseSeat is an int? flag rather than a bool, kept in isusingseat.
            get { return isusingseat; }
            set { isusingseat = value; }
        }
        /// <summary>
        /// 是否座位默认类型
        /// Entity.enabled 
        /// </summary> 
        [Column("Enabled", "是否座位默认类型")]
        public int? Enabled
        {
            // Uses the same Enabled column name as the area-seat entity, though its label
            // describes a default seat type. The class stores the int? without interpreting it.
            get { return enabled; }
            set { enabled = value; }
        }
        /// <summary>
        /// 删除标记
        /// Entity.deletionStateCode 
        /// </summary> 
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            // Reads and writes deletestate; the value is kept as a raw int?.
            get { return deletestate; }
            set { deletestate = value; }
        }
        /// <summary>
        /// 排序码
        /// Entity.sortCode 
        /// </summary> 
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortcode; }
            set { sortcode = value; }
        }
        /// <summary>
        /// 备注
        /// Entity.description 
        /// </summary> 
        [Column("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// 创建日期
        /// Entity.createOn 
        /// </summary> 
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn is backed by createtime and is only copied from data or set by callers,
            // never stamped here.
            get { return createtime; }
            set { createtime = value; }
        }
        /// <summary>
        /// 创建用户主键
        /// Entity.createUserId 
        /// </summary> 
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createuserid; }
            set { createuserid = value; }
        }
        /// <summary>
        /// 创建用户
        /// Entity.createBy 
        /// </summary> 
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            // CreateBy reads and writes createuserrealname; ModifiedBy does the same with
            // modifyuserrealname.
            get { return createuserrealname; }
            set { createuserrealname = value; }
        }
        /// <summary>
        /// 修改日期
        /// Entity.modifiedOn 
        /// </summary> 
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            // ModifiedOn is backed by modifytime and, like CreateOn, is never set automatically.
            get { return modifytime; }
            set { modifytime = value; }
        }
        /// <summary>
        /// 修改用户主键
        /// Entity.modifiedUserId 
        /// </summary> 
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifyuserid; }
            set { modifyuserid = value; }
        }
        /// <summary>
        /// 修改用户
        /// Entity.modifiedBy 
        /// </summary> 
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifyuserrealname; }
            set { modifyuserrealname = value; }
        }
        /// <summary>
        /// 可售数量
        /// Entity.seatCount 
        /// </summary> 
        [Column("SeatCount", "可售数量")]
        public int? SeatCount
        {
            // SeatCount is an int? with no lower bound: a negative count or null is stored exactly
            // as given.
            get { return seatcount; }
            set { seatcount = value; }
        }
        #endregion
    }
}
