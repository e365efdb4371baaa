/*
 * Holds one record of the tPlaceArea table as a serializable object whose properties mirror its
 * columns one to one. Data enters through the two GetFrom overloads, which look up every column by
 * the names held in the static Field strings and convert each value through BaseBusinessLogic into
 * a string, nullable int or nullable DateTime. The DataRow and IDataReader constructors call
 * GetFrom directly, the DataTable constructor goes through GetSingle so that only the first row is
 * loaded, and GetList builds a fresh entity for every row. The Field names and TableName are
 * static, so all instances and both GetFrom overloads share the same column names.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPlaceAreaEntity
    /// </summary>
    [Serializable]
    public class tPlaceAreaEntity : BaseEntity
    {
        /// <summary>
        /// Backing fields, one per column of the table, each exposed unchanged by the matching
        /// property; nothing in this class validates or derives them.
        /// </summary>
        private string _Id;
        private string _Name;
        private string _Code;
        private string _PlaceID;
        /// <summary>
        /// Kept as a nullable integer rather than a bool, so whatever integer the column holds is
        /// carried through without being narrowed to true or false.
        /// </summary>
        private Int32? _IsUseSeat;
        /// <summary>
        /// The seat counts are each read from their own column; the class computes none from the
        /// others, so rows 10 and columns 20 do not set AllSeatCount to 200, and ValidSeatCount
        /// plus NoseatCount is not checked against AllSeatCount.
        /// </summary>
        private Int32? _SeatRowsCount;
        private Int32? _SeatColumnsCount;
        private Int32? _AllSeatCount;
        private Int32? _ValidSeatCount;
        private Int32? _NoseatCount;
        private Int32? _TextType;
        /// <summary>
        /// Enabled and DeletionStateCode are only loaded, never acted on here, so a row marked as
        /// deleted or disabled still produces a fully populated entity.
        /// </summary>
        private Int32? _Enabled;
        private Int32? _DeletionStateCode;
        private Int32? _SortCode;
        private string _Description;
        /// <summary>
        /// The nullable DateTime lets a record carry no creation time, distinct from any real date.
        /// </summary>
        private DateTime? _CreateOn;
        private string _CreateUserId;
        private string _CreateBy;
        private DateTime? _ModifiedOn;
        private string _ModifiedUserId;
        private string _ModifiedBy;
        /// <summary>
        /// EmptyRow and EmptyColumn are stored as raw strings; no parsing or splitting of their
        /// contents happens in this class.
        /// </summary>
        private string _EmptyRow;
        private string _EmptyColumn;
        /// <summary>
        /// BuildColumn and BuildRow are separate columns from SeatColumnsCount and SeatRowsCount,
        /// and nothing here keeps the two pairs equal.
        /// </summary>
        private Int32? _BuildColumn;
        private Int32? _BuildRow;

        /// <summary>
        /// Leaves every field null until properties are set or GetFrom is called.
        /// </summary>
        public tPlaceAreaEntity()
        { }

        #region Constructor

        /// <summary>
        /// tPlaceAreaEntity
        /// </summary>
        public tPlaceAreaEntity(DataRow dataRow)
        {
            // If the row lacks one of the expected columns, the DataRow indexer throws and
            // construction fails.
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// class tPlaceAreaEntity
        /// </summary>
        /// <param name="dataReader"></param>
        public tPlaceAreaEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a record by a successful Read(); this reads
            // that current record and does not advance or close the reader.
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// tPlaceAreaEntity
        /// </summary>
        /// <param name="dataTable">dataTable[0];</param>
        public tPlaceAreaEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded, so a null or empty table yields an
            // object with all fields still null rather than a null reference; callers cannot tell
            // the two cases apart from the constructor alone.
            this.GetSingle(dataTable);
        }

        #endregion

        #region 

        /// <summary>
        /// Overwrites this instance with the first row of the table and returns it, or returns null
        /// when there is nothing to read.
        /// </summary>
        public tPlaceAreaEntity GetSingle(DataTable dataTable)
        {
            // Both a missing table and a table with zero rows take the null branch, and in that
            // case this instance is left untouched.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop with an immediate break reads only Rows[0]; with three rows, rows 1 and
                // 2 are ignored.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    this.GetFrom(dataRow);
                    break;
                }
                // Returns the same instance it filled, so calling this on an existing entity
                // replaces all of its properties.
                return this;
            }
        }

        /// <summary>
        /// Builds independent entities, one per row, without reading or changing this instance.
        /// </summary>
        public System.Collections.Generic.List<tPlaceAreaEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<tPlaceAreaEntity> list = new System.Collections.Generic.List<tPlaceAreaEntity>();
            // Expects a non-null table, since its Rows collection is read directly; an empty table
            // gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom; a table of
                // two rows gives two entities in row order.
                list.Add(new tPlaceAreaEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// Copies all 25 columns of the row into the properties and returns this, so it also serves
        /// to refresh an existing entity.
        /// </summary>
        public tPlaceAreaEntity GetFrom(DataRow dataRow)
        {
            // Columns are looked up by the static Field names, so the row's table must contain all
            // 25; a missing one makes the DataRow indexer throw an ArgumentException, and the
            // assignments already made above it stay applied.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldCode]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldPlaceID]);
            // The converter matches each property's type: ConvertToInt for the nullable integer
            // columns, ConvertToString for the text ones.
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldIsUseSeat]);
            this.SeatRowsCount = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldSeatRowsCount]);
            this.SeatColumnsCount = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldSeatColumnsCount]);
            this.AllSeatCount = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldAllSeatCount]);
            this.ValidSeatCount = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldValidSeatCount]);
            this.NoseatCount = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldNoseatCount]);
            this.TextType = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldTextType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldDescription]);
            // The two timestamp columns go through ConvertToDateTime to fill the nullable DateTime
            // properties.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tPlaceAreaEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tPlaceAreaEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldModifiedBy]);
            this.EmptyRow = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldEmptyRow]);
            this.EmptyColumn = BaseBusinessLogic.ConvertToString(dataRow[tPlaceAreaEntity.FieldEmptyColumn]);
            this.BuildColumn = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldBuildColumn]);
            this.BuildRow = BaseBusinessLogic.ConvertToInt(dataRow[tPlaceAreaEntity.FieldBuildRow]);
            // Returning this allows chaining, as in new tPlaceAreaEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload but read from the reader's current record; when a
        /// column is added, both lists must gain the same line or the two sources will fill
        /// different properties.
        /// </summary>
        public tPlaceAreaEntity GetFrom(IDataReader dataReader)
        {
            // Name lookup on the reader fails if the query's result set does not include the
            // column, so the SELECT feeding this must return all 25 names.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldCode]);
            this.PlaceID = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldPlaceID]);
            this.IsUseSeat = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldIsUseSeat]);
            this.SeatRowsCount = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldSeatRowsCount]);
            this.SeatColumnsCount = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldSeatColumnsCount]);
            this.AllSeatCount = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldAllSeatCount]);
            this.ValidSeatCount = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldValidSeatCount]);
            this.NoseatCount = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldNoseatCount]);
            this.TextType = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldTextType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tPlaceAreaEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tPlaceAreaEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldModifiedBy]);
            this.EmptyRow = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldEmptyRow]);
            this.EmptyColumn = BaseBusinessLogic.ConvertToString(dataReader[tPlaceAreaEntity.FieldEmptyColumn]);
            this.BuildColumn = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldBuildColumn]);
            this.BuildRow = BaseBusinessLogic.ConvertToInt(dataReader[tPlaceAreaEntity.FieldBuildRow]);
            // The reader is neither advanced nor closed here; the caller keeps ownership and must
            // call Read() again before loading the next record.
            return this;
        }
        #endregion

        #region Property

        /// <summary>
        /// 主键
        /// </summary>		
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Properties are plain get and set with no checks; the first argument of each
            // ColumnAttribute equals the property name and the matching Field string.
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Name
        /// </summary>		
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 编号
        /// </summary>		
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        /// <summary>
        /// 场馆ID
        /// </summary>		
        [ColumnAttribute("PlaceID", "场馆ID")]
        public string PlaceID
        {
            get { return _PlaceID; }
            set { _PlaceID = value; }
        }
        /// <summary>
        /// 是否启用座位
        /// </summary>		
        [ColumnAttribute("IsUseSeat", "是否启用座位")]
        public Int32? IsUseSeat
        {
            // Any integer is accepted here, so code reading IsUseSeat has to decide which values
            // mean the seat layout is in use.
            get { return _IsUseSeat; }
            set { _IsUseSeat = value; }
        }
        /// <summary>
        /// 坐席排数
        /// </summary>		
        [ColumnAttribute("SeatRowsCount", "坐席排数")]
        public Int32? SeatRowsCount
        {
            // Setting the row or column count does not update AllSeatCount or any other count.
            get { return _SeatRowsCount; }
            set { _SeatRowsCount = value; }
        }
        /// <summary>
        /// 坐席列数
        /// </summary>		
        [ColumnAttribute("SeatColumnsCount", "坐席列数")]
        public Int32? SeatColumnsCount
        {
            get { return _SeatColumnsCount; }
            set { _SeatColumnsCount = value; }
        }
        /// <summary>
        /// 坐席总数
        /// </summary>		
        [ColumnAttribute("AllSeatCount", "坐席总数")]
        public Int32? AllSeatCount
        {
            // Assigned directly from its column, never as a product of the row and column counts.
            get { return _AllSeatCount; }
            set { _AllSeatCount = value; }
        }
        /// <summary>
        /// 可用坐席总数
        /// </summary>		
        [ColumnAttribute("ValidSeatCount", "可用坐席总数")]
        public Int32? ValidSeatCount
        {
            get { return _ValidSeatCount; }
            set { _ValidSeatCount = value; }
        }
        /// <summary>
        /// 无座总数
        /// </summary>		
        [ColumnAttribute("NoseatCount", "无座总数")]
        public Int32? NoseatCount
        {
            get { return _NoseatCount; }
            set { _NoseatCount = value; }
        }
        /// <summary>
        /// 座位命名方法
        /// </summary>		
        [ColumnAttribute("TextType", "座位命名方法")]
        public Int32? TextType
        {
            // An integer code whose values are not defined in this class; it is passed through as
            // stored.
            get { return _TextType; }
            set { _TextType = value; }
        }
        /// <summary>
        /// 有效
        /// </summary>		
        [ColumnAttribute("Enabled", "有效")]
        public Int32? Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        /// <summary>
        /// 删除标记
        /// </summary>		
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
        {
            // Changing this property only changes the object in memory; nothing in this class
            // writes it back to the table.
            get { return _DeletionStateCode; }
            set { _DeletionStateCode = value; }
        }
        /// <summary>
        /// 排序码
        /// </summary>		
        [ColumnAttribute("SortCode", "排序码")]
        public Int32? SortCode
        {
            get { return _SortCode; }
            set { _SortCode = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>		
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn and ModifiedOn are set only from the data source or by callers; the class
            // does not stamp them on any change.
            get { return _CreateOn; }
            set { _CreateOn = value; }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>		
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _CreateUserId; }
            set { _CreateUserId = value; }
        }
        /// <summary>
        /// 创建用户
        /// </summary>		
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _CreateBy; }
            set { _CreateBy = value; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>		
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _ModifiedOn; }
            set { _ModifiedOn = value; }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>		
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _ModifiedUserId; }
            set { _ModifiedUserId = value; }
        }
        /// <summary>
        /// 修改用户
        /// </summary>		
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }
        /// <summary>
        /// 空白行
        /// </summary>		
        [ColumnAttribute("EmptyRow", "空白行")]
        public string EmptyRow
        {
            // Stored exactly as read, with no format imposed here.
            get { return _EmptyRow; }
            set { _EmptyRow = value; }
        }
        /// <summary>
        /// 空白列
        /// </summary>		
        [ColumnAttribute("EmptyColumn", "空白列")]
        public string EmptyColumn
        {
            get { return _EmptyColumn; }
            set { _EmptyColumn = value; }
        }
        /// <summary>
        /// 创建列数
        /// </summary>		
        [ColumnAttribute("BuildColumn", "创建列数")]
        public Int32? BuildColumn
        {
            // Independent of SeatColumnsCount; assigning one leaves the other as it was.
            get { return _BuildColumn; }
            set { _BuildColumn = value; }
        }
        /// <summary>
        /// 创建行数
        /// </summary>		
        [ColumnAttribute("BuildRow", "创建行数")]
        public Int32? BuildRow
        {
            get { return _BuildRow; }
            set { _BuildRow = value; }
        }
        #endregion

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerializedAttribute]
        public static string TableName = @"tPlaceArea";
        /// <summary>
        /// TableName, keyIsIdentity and the Field names are static and not readonly, so assigning a
        /// new value at runtime changes what every instance and both GetFrom overloads use;
        /// keyIsIdentity is set to false alongside the string Id key.
        /// </summary>
        [NonSerializedAttribute]
        public static bool keyIsIdentity = false;

        #region 字段名
        /// <summary>
        /// 主键 Id
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldId = "Id";
        /// <summary>
        /// Name Name
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldName = "Name";
        /// <summary>
        /// 编号 Code
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldCode = "Code";
        /// <summary>
        /// 场馆ID PlaceID
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldPlaceID = "PlaceID";
        /// <summary>
        /// 是否启用座位 IsUseSeat
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldIsUseSeat = "IsUseSeat";
        /// <summary>
        /// 坐席排数 SeatRowsCount
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldSeatRowsCount = "SeatRowsCount";
        /// <summary>
        /// 坐席列数 SeatColumnsCount
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldSeatColumnsCount = "SeatColumnsCount";
        /// <summary>
        /// 坐席总数 AllSeatCount
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldAllSeatCount = "AllSeatCount";
        /// <summary>
        /// 可用坐席总数 ValidSeatCount
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldValidSeatCount = "ValidSeatCount";
        /// <summary>
        /// 无座总数 NoseatCount
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldNoseatCount = "NoseatCount";
        /// <summary>
        /// 座位命名方法 TextType
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldTextType = "TextType";
        /// <summary>
        /// 有效 Enabled
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 删除标记 DeletionStateCode
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 排序码 SortCode
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 备注 Description
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 创建日期 CreateOn
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建用户主键 CreateUserId
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 创建用户 CreateBy
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改日期 ModifiedOn
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改用户主键 ModifiedUserId
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户 ModifiedBy
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 空白行 EmptyRow
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldEmptyRow = "EmptyRow";
        /// <summary>
        /// 空白列 EmptyColumn
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldEmptyColumn = "EmptyColumn";
        /// <summary>
        /// 创建列数 BuildColumn
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldBuildColumn = "BuildColumn";
        /// <summary>
        /// 创建行数 BuildRow
        /// </summary>
        [NonSerializedAttribute]
        public static string FieldBuildRow = "BuildRow";

        #endregion

    }
}
