/*
 * Holds one row of the tRoomTypeUseInDate table and copies column values from ADO.NET sources into
 * its properties. The columns include a room type, a use date, a merchant, three usage counts and
 * audit fields. Each property has a ColumnAttribute naming its column, and the static Field*
 * strings repeat those names so GetFrom can use them as keys into a DataRow or IDataReader. The
 * row, reader and table constructors hand off to GetFrom or GetSingle, and GetList builds one new
 * entity per table row through the DataRow constructor. Each value goes through the
 * BaseBusinessLogic converter that matches its property type: string, nullable int or nullable
 * DateTime.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomTypeUseInDateEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tRoomTypeUseInDateEntity : BaseEntity
	{
		#region 属性

        /// <summary>
        /// Backing field for Id. Every field here is a reference or nullable type, so a newly
        /// constructed entity holds null in all of them until GetFrom assigns values.
        /// </summary>
        private string id;

        private string code;

        private string name;

        private string merchantId;

        /// <summary>
        /// Nullable, so a fresh entity shows null here rather than zero. After loading, the value
        /// is whatever ConvertToInt produced for the UseCount column.
        /// </summary>
        private int? useCount;

        /// <summary>
        /// Backs UseCount1, whose column description is the checked-in count.
        /// </summary>
        private int? useCount1;

        /// <summary>
        /// Backs UseCount2, whose column description is the reserved-for-booking count.
        /// </summary>
        private int? useCount2;

        /// <summary>
        /// Kept as a string rather than a DateTime, so it is read with ConvertToString. Any
        /// comparison or sort on it follows the text stored in the column, not calendar order.
        /// </summary>
        private string useDate;

        private string roomTypeId;

        /// <summary>
        /// Loaded and set like the counts. Nothing in this class reads, compares or increments it.
        /// </summary>
        private int? iVersion;

        /// <summary>
        /// Stored as a nullable int, not a bool, and converted with ConvertToInt like the counts.
        /// </summary>
        private int? enabled;

        private int? deletionStateCode;

        private int? sortCode;

        private string description;

        private string createBy;

        /// <summary>
        /// One of only two DateTime fields; it and modifiedOn are the only values loaded through
        /// ConvertToDateTime.
        /// </summary>
        private DateTime? createOn;

        private string createUserId;

        private DateTime? modifiedOn;

        private string modifiedUserId;

        private string modifiedBy;

        /// <summary>
        /// Maps to the Id column, described as the primary key. The static keyIsIdentity is false,
        /// declaring this key not to be an identity column.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Maps to the MerchantID column; the property name keeps the column's capital ID while the
        /// backing field is merchantId.
        /// </summary>
        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            get
            {
                return merchantId;
            }
            set
            {
                merchantId = value;
            }
        }

        /// <summary>
        /// Maps to UseCount, described as the occupied quantity; UseCount1 and UseCount2 below map
        /// to their own separate columns.
        /// </summary>
        [ColumnAttribute("UseCount", "占用数量")]
        public int? UseCount
        {
            get
            {
                return useCount;
            }
            set
            {
                useCount = value;
            }
        }

        [ColumnAttribute("UseCount1", "已入住数")]
        public int? UseCount1
        {
            get
            {
                return useCount1;
            }
            set
            {
                useCount1 = value;
            }
        }

        [ColumnAttribute("UseCount2", "预订预留数")]
        public int? UseCount2
        {
            get
            {
                return useCount2;
            }
            set
            {
                useCount2 = value;
            }
        }

        /// <summary>
        /// Maps to the UseDate column, described as the occupancy date, and exposed as the raw
        /// string.
        /// </summary>
        [ColumnAttribute("UseDate", "占用日期")]
        public string UseDate
        {
            get
            {
                return useDate;
            }
            set
            {
                useDate = value;
            }
        }

        /// <summary>
        /// Maps to RoomTypeID, described as the room type; only the key value is held here, not a
        /// loaded room type object.
        /// </summary>
        [ColumnAttribute("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get
            {
                return roomTypeId;
            }
            set
            {
                roomTypeId = value;
            }
        }

        /// <summary>
        /// Maps to IVersion, described as the stock occupancy version number.
        /// </summary>
        [ColumnAttribute("IVersion", "库存占用版本号")]
        public int? IVersion
        {
            get
            {
                return iVersion;
            }
            set
            {
                iVersion = value;
            }
        }

        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Maps to DeletionStateCode, described as the deletion mark; it is loaded as an int like
        /// every other flag column.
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
                deletionStateCode = value;
            }
        }

        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value;
            }
        }

        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
            set
            {
                createBy = value;
            }
        }

        /// <summary>
        /// Maps to CreateOn. Being nullable, it stays null on an entity that was never loaded.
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
                createOn = value;
            }
        }

        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
            set
            {
                modifiedOn = value;
            }
        }

        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
            set
            {
                modifiedUserId = value;
            }
        }

        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }
        #endregion

        #region 表名、主键、字段

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoomTypeUseInDate";

        /// <summary>
        /// 主键是否是自动增长标识列
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        #region 字段名

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 所属门店
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";

        /// <summary>
        /// 占用数量
        /// </summary>
        [NonSerialized]
        public static string FieldUseCount = "UseCount";

        /// <summary>
        /// 已入住数
        /// </summary>
        [NonSerialized]
        public static string FieldUseCount1 = "UseCount1";

        /// <summary>
        /// 预订预留数
        /// </summary>
        [NonSerialized]
        public static string FieldUseCount2 = "UseCount2";

        /// <summary>
        /// 占用日期
        /// </summary>
        [NonSerialized]
        public static string FieldUseDate = "UseDate";

        /// <summary>
        /// 房间类型
        /// </summary>
        [NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

        /// <summary>
        /// 库存占用版本号
        /// </summary>
        [NonSerialized]
        public static string FieldIVersion = "IVersion";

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
        /// 创建
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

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
        #endregion

        #endregion

        #region 构造函数

        /// <summary>
		/// tRoomTypeUseInDateEntity
		/// </summary>
		public tRoomTypeUseInDateEntity()
		{
		}

		/// <summary>
		/// Loads from one row and is the path GetList takes for each row. Every Field* column must
		/// exist in the row's table, because the DataRow name indexer throws ArgumentException for
		/// an unknown column.
		/// </summary>
		public tRoomTypeUseInDateEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}

		/// <summary>
		/// The reader must already be on a record, so Read() has to have returned true first. Only
		/// that current record is copied, and the reader is not advanced or closed here.
		/// </summary>
		public tRoomTypeUseInDateEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}

		/// <summary>
		/// GetSingle's return value is discarded here. For a null or empty table the constructor
		/// still produces an object, with every property left null.
		/// </summary>
		public tRoomTypeUseInDateEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}
        #endregion

        #region 方法

        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public tRoomTypeUseInDateEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so that dataTable.Rows is never reached on a null table,
            // thanks to short-circuit ||. Both cases return null without changing this instance.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop breaks after its first pass, so only the first row is loaded. With three
            // rows, Rows[0] fills this entity and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that GetFrom filled, not a new one.
            return this;
        }
        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public List<tRoomTypeUseInDateEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle there is no null check here, so a null table fails when
            // dataTable.Rows is read. An empty table gives an empty list.
            List<tRoomTypeUseInDateEntity> ctList = new List<tRoomTypeUseInDateEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, and the
                // instance GetList is called on is left unchanged.
                ctList.Add(new tRoomTypeUseInDateEntity(dataRow));
            }
            return ctList;
        }

        /// <summary>
        /// 装载单体
        /// </summary>
        /// <param name="dataRow">数据行</param>
		public tRoomTypeUseInDateEntity GetFrom(DataRow dataRow)
		{
            // Each column is looked up by the name in its Field* constant. A renamed column needs
            // that constant changed together with the matching ColumnAttribute. Every property is
            // assigned through its setter, so calling GetFrom again on a loaded entity replaces
            // all earlier values.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            // All nullable int properties go through ConvertToInt: the three counts and the
            // IVersion, Enabled, DeletionStateCode and SortCode columns.
            UseCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldUseCount]);
            UseCount1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldUseCount1]);
            UseCount2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldUseCount2]);
            // UseDate is read as text even though it holds a date; see the useDate field.
            UseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
            IVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldIVersion]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // CreateOn and ModifiedOn are the only ConvertToDateTime calls; the audit user columns
            // around them are plain string reads.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returns this so the call can be chained or used as an expression. The constructors
			// ignore the returned value.
			return this;
		}

		/// <summary>
        /// 装载单体
        /// </summary>
        /// <param name="dataReader">数据读取</param>
        public tRoomTypeUseInDateEntity GetFrom(IDataReader dataReader)
		{
            // Mirrors the DataRow overload field by field, with the same Field* names and
            // converters. A column added to or removed from one overload must also be changed in
            // the other.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            // Count and flag columns from the reader go through ConvertToInt, the same as in the
            // DataRow overload.
            UseCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldUseCount]);
            UseCount1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldUseCount1]);
            UseCount2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldUseCount2]);
            UseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
            IVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldIVersion]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            // The two timestamps use ConvertToDateTime here as well.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Returns this like the DataRow overload, and the reader constructor ignores the
			// result.
			return this;
		}
        #endregion
	}
}
