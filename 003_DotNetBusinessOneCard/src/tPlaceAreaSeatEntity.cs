/*
 * Holds one seat record of the tPlaceAreaSeat table and loads it from ADO.NET results. Each
 * constructor that takes data hands off to GetFrom or GetSingle. GetFrom reads every column by the
 * name stored in the matching static Field* string, converts it through a BaseBusinessLogic helper
 * and assigns it to a property backed by a private field. GetSingle fills the current instance
 * from the first row of a table, while GetList creates a fresh entity for each row. Adding or
 * renaming a column means keeping the constant, backing field, property, Column attribute and both
 * GetFrom overloads in step.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
namespace DotNet.Business.OneCard
{
    /// <summary>
    ///tPlaceAreaSeat
    /// </summary>
    [Serializable]
    public class tPlaceAreaSeatEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null; values are set later through the properties or by calling
        /// GetFrom on the instance.
        /// </summary>
        public tPlaceAreaSeatEntity()
        { }

        /// <summary>
        /// Copies one row at construction. The row's table must contain every column named by the
        /// Field* constants, or the DataRow string indexer throws before the entity is complete.
        /// </summary>
        public tPlaceAreaSeatEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record, so the caller must already have positioned it
        /// with Read(). The reader is not advanced or closed here, and each named column must be
        /// present in the result set.
        /// </summary>
        public tPlaceAreaSeatEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is not used here. A null or rowless table therefore yields a
        /// constructed entity whose properties all stay null, not a null reference.
        /// </summary>
        public tPlaceAreaSeatEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns null for a null table or one with no rows; otherwise it loads the first row into
        /// this instance and returns this. With a three-row table, only Rows[0] is read and the
        /// other two are ignored.
        /// </summary>
        public tPlaceAreaSeatEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // The break ends the loop after one pass, so the foreach serves only to fetch
                // Rows[0].
                break;
            }
            return this;
        }

        /// <summary>
        /// Builds an independent entity per row through the DataRow constructor and never touches
        /// this instance, so any instance, even an empty one, can be used to call it. An empty
        /// table gives an empty list; the table itself must not be null because Rows is read
        /// without a check.
        /// </summary>
        public List<tPlaceAreaSeatEntity> GetList(DataTable dataTable)
        {
            List<tPlaceAreaSeatEntity> entityList = new List<tPlaceAreaSeatEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new tPlaceAreaSeatEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// Assigns every property from the row by column name and returns this so calls can be
        /// chained. Text columns go through ConvertToString, numeric ones through ConvertToInt and
        /// dates through ConvertToDateTime, and how DBNull is turned into a value is decided inside
        /// those helpers.
        /// </summary>
        public tPlaceAreaSeatEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceAreaID]);
            RowIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldRowIndex]);
            ColumnIndex = BaseBusinessLogic.ConvertToInt(dataRow[FieldColumnIndex]);
            SText = BaseBusinessLogic.ConvertToString(dataRow[FieldSText]);
            // Priceareaid is converted as an integer while PlaceID and PlaceAreaID are read as
            // strings, so each converter must match the type of the property it feeds.
            Priceareaid = BaseBusinessLogic.ConvertToInt(dataRow[FieldPriceareaid]);
            Pricearea = BaseBusinessLogic.ConvertToString(dataRow[FieldPricearea]);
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
            SeatColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatColor]);
            SeatType = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatType]);
            return this;
        }

        /// <summary>
        /// Uses the same column list and converters as the DataRow overload. When a column is
        /// added, both overloads need the new line, or one load path will leave that property null.
        /// </summary>
        public tPlaceAreaSeatEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
            PlaceAreaID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceAreaID]);
            RowIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldRowIndex]);
            ColumnIndex = BaseBusinessLogic.ConvertToInt(dataReader[FieldColumnIndex]);
            SText = BaseBusinessLogic.ConvertToString(dataReader[FieldSText]);
            Priceareaid = BaseBusinessLogic.ConvertToInt(dataReader[FieldPriceareaid]);
            Pricearea = BaseBusinessLogic.ConvertToString(dataReader[FieldPricearea]);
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
            SeatColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatColor]);
            SeatType = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatType]);
            return this;
        }

        #region Constants
        /// <summary>
        /// These static strings are the column names used by both GetFrom overloads and by the
        /// Column attributes below. They are ordinary mutable statics, so assigning one at run time
        /// changes the column read for every instance.
        /// </summary>
        [NonSerialized]
        public static String TableName = "tPlaceAreaSeat";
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
        public static String FieldPlaceAreaID = "PlaceAreaID";
        [NonSerialized]
        public static String FieldRowIndex = "RowIndex";
        [NonSerialized]
        public static String FieldColumnIndex = "ColumnIndex";
        [NonSerialized]
        public static String FieldSText = "SText";
        [NonSerialized]
        public static String FieldPriceareaid = "Priceareaid";
        [NonSerialized]
        public static String FieldPricearea = "Pricearea";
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
        [NonSerialized]
        public static String FieldSeatColor = "SeatColor";
        [NonSerialized]
        public static String FieldSeatType = "SeatType";
        #endregion
        #region Model
        /// <summary>
        /// Private backing fields. Because the class is [Serializable], these fields, not the
        /// properties, make up the serialized state, so renaming one changes the serialized form.
        /// </summary>
        private string id;
        private string name;
        private string code;
        private string placeid;
        private string placeareaid;
        /// <summary>
        /// The int? and DateTime? fields can hold null, which is their value until a GetFrom call
        /// or a setter assigns them.
        /// </summary>
        private int? rowindex;
        private int? columnindex;
        private string stext;
        private int? priceareaid;
        private string pricearea;
        private int? enabled;
        private int? deletionstatecode;
        private int? sortcode;
        private string description;
        private DateTime? createon;
        private string createuserid;
        private string createby;
        private DateTime? modifiedon;
        private string modifieduserid;
        private string modifiedby;
        private int? seatcolor;
        private string seattype;
        /// <summary>
        /// 主键
        /// Entity.id 
        /// </summary> 
        [Column("Id", "主键")]
        public string Id
        {
            // Each property is a plain get/set over its backing field with no validation; the
            // [Column] attribute pairs it with the same column name that the Field* constant
            // holds.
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
        /// 区域ID
        /// Entity.placeAreaID 
        /// </summary> 
        [Column("PlaceAreaID", "区域ID")]
        public string PlaceAreaID
        {
            get { return placeareaid; }
            set { placeareaid = value; }
        }
        /// <summary>
        /// 行序号
        /// Entity.rowIndex 
        /// </summary> 
        [Column("RowIndex", "行序号")]
        public int? RowIndex
        {
            // No range check is made: any int or null is accepted, and GetFrom stores whatever the
            // RowIndex column converts to.
            get { return rowindex; }
            set { rowindex = value; }
        }
        /// <summary>
        /// 列序号
        /// Entity.columnIndex 
        /// </summary> 
        [Column("ColumnIndex", "列序号")]
        public int? ColumnIndex
        {
            get { return columnindex; }
            set { columnindex = value; }
        }
        /// <summary>
        /// 坐席文字
        /// Entity.sText 
        /// </summary> 
        [Column("SText", "坐席文字")]
        public string SText
        {
            get { return stext; }
            set { stext = value; }
        }
        /// <summary>
        /// 价格区id
        /// Entity.priceareaid 
        /// </summary> 
        [Column("Priceareaid", "价格区id")]
        public int? Priceareaid
        {
            // The price area is kept twice, as an int? id here and as a text name in Pricearea;
            // nothing in this class keeps the two consistent.
            get { return priceareaid; }
            set { priceareaid = value; }
        }
        /// <summary>
        /// 价格区名称
        /// Entity.pricearea 
        /// </summary> 
        [Column("Pricearea", "价格区名称")]
        public string Pricearea
        {
            get { return pricearea; }
            set { pricearea = value; }
        }
        /// <summary>
        /// 有效
        /// Entity.enabled 
        /// </summary> 
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled is an int? rather than a bool, and this class does not interpret its values.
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
            // DeletionStateCode is also stored as a raw int?; filtering on it, if any, happens
            // outside this class.
            get { return deletionstatecode; }
            set { deletionstatecode = value; }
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
            // CreateOn and ModifiedOn are only copied from the data or set by callers; nothing
            // here stamps the current time.
            get { return createon; }
            set { createon = value; }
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
            get { return createby; }
            set { createby = value; }
        }
        /// <summary>
        /// 修改日期
        /// Entity.modifiedOn 
        /// </summary> 
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedon; }
            set { modifiedon = value; }
        }
        /// <summary>
        /// 修改用户主键
        /// Entity.modifiedUserId 
        /// </summary> 
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifieduserid; }
            set { modifieduserid = value; }
        }
        /// <summary>
        /// 修改用户
        /// Entity.modifiedBy 
        /// </summary> 
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedby; }
            set { modifiedby = value; }
        }
        /// <summary>
        /// 坐席背景颜色
        /// Entity.seatColor 
        /// </summary> 
        [Column("SeatColor", "坐席背景颜色")]
        public int? SeatColor
        {
            // SeatColor stays an int? and is never converted to a color type in this class.
            get { return seatcolor; }
            set { seatcolor = value; }
        }
        /// <summary>
        /// 坐席类型
        /// Entity.seatType 
        /// </summary> 
        [Column("SeatType", "坐席类型")]
        public string SeatType
        {
            // SeatType is the last column read by both GetFrom overloads and is kept as a string.
            get { return seattype; }
            set { seattype = value; }
        }
        #endregion
    }
}
