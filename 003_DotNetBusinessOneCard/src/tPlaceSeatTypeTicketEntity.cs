/*
 * Holds one record of the tPlaceSeatTypeTicket table as a serializable object with one backing
 * field and one property per column, and fills it from ADO.NET data. A DataRow or IDataReader
 * given to a constructor is copied in by the matching GetFrom overload, while a DataTable goes to
 * GetSingle, which uses only its first row. Both GetFrom overloads look each column up by the name
 * held in a public static Field* string and convert the raw value through BaseBusinessLogic, so
 * the Field* names and the two GetFrom bodies must list the same columns. GetList builds a
 * separate entity for each row and leaves the instance it is called on unchanged.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 场馆座位票类明细(tPlaceSeatTypeTicket)
    /// </summary>
    [Serializable]
    public class tPlaceSeatTypeTicketEntity : BaseEntity
    {
        #region tPlaceSeatTypeTicketEntity(构造)

        /// <summary>
        /// tPlaceSeatTypeTicketEntity(构造)
        /// </summary>
        public tPlaceSeatTypeTicketEntity()
        {
        }
        #endregion

        #region tPlaceSeatTypeTicketEntity(DataRow dataRow) 构造函数
        /// <summary>
        /// tPlaceSeatTypeTicketEntity(构造)
        /// </summary>
        public tPlaceSeatTypeTicketEntity(DataRow dataRow)
        {
            // Copies every column of the row into this instance; the row must contain each column
            // named by a Field* string, because the DataRow indexer throws ArgumentException for
            // an unknown column name.
            GetFrom(dataRow);
        }
        #endregion

        #region tPlaceSeatTypeTicketEntity(IDataReader dataReader) 构造函数
        /// <summary>
        /// tPlaceSeatTypeTicketEntity(构造)
        /// </summary>
        public tPlaceSeatTypeTicketEntity(IDataReader dataReader)
        {
            // Reads only the record the reader is currently positioned on, so the caller must
            // already have called Read() and got true; this constructor neither advances nor
            // closes the reader.
            GetFrom(dataReader);
        }
        #endregion

        #region tPlaceSeatTypeTicketEntity(DataTable dataTable) 构造函数
        /// <summary>
        /// tPlaceSeatTypeTicketEntity(构造)
        /// </summary>
        public tPlaceSeatTypeTicketEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here, so a null or empty table still
            // produces an object, just one whose backing fields all keep their default of null.
            GetSingle(dataTable);
        }
        #endregion

        #region 表 tPlaceSeatTypeTicket 的出来方法 GetSingle 单一实体(只有一条数据时使用：如根据主键)

        #region GetSingle 获取单位实体
        /// <summary>
        /// GetSingle 获取单位实体(如果有多个，只返回第一个。)
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>实体对象</returns>
		public tPlaceSeatTypeTicketEntity GetSingle(DataTable dataTable)
		{
			// Null and an empty table are handled the same way: null is returned and no field of
			// this instance is touched, so an entity that was reused keeps whatever values it
			// already held.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{ 
				return null; 
			} 
			else
			{ 
				// The loop exists only to reach the first row; with three rows, Rows[0] is copied
				// and the break skips the other two.
				foreach(DataRow dataRow in dataTable.Rows)
				{ 
					GetFrom(dataRow);
					break;
				}
				// The receiver itself is returned, not a new object, so the caller's variable and
				// the result are the same reference.
				return this;
			} 
		}

		#endregion

		#endregion

		#region 表 tPlaceSeatTypeTicket 的出来方法 GetList 实体集合

		#region GetList 实体集合
		/// <summary>
		/// GetList 获取实体集合
		/// </summary>
		/// <param name="dataTable">数据表</param>
		/// <returns>实体集合</returns>
        public System.Collections.Generic.List<tPlaceSeatTypeTicketEntity> GetList(DataTable dataTable)
		{
            // Each element is a fresh entity created through the DataRow constructor; the instance
            // this is called on is neither read nor changed.
            System.Collections.Generic.List<tPlaceSeatTypeTicketEntity> List = new System.Collections.Generic.List<tPlaceSeatTypeTicketEntity>();
			// A table with no rows gives an empty list, and a null dataTable throws
			// NullReferenceException when Rows is read, since nothing checks for null first.
			foreach (DataRow dr in dataTable.Rows)
			{
				// Entries are added in row order, so element i of the list comes from
				// dataTable.Rows[i].
				List.Add(new tPlaceSeatTypeTicketEntity(dr));
			}
			return List;
		} 
		#endregion

		#endregion

		#region 表 tPlaceSeatTypeTicket 辅助方法--包含：GetFrom

		#region GetFrom 析取DataRow
		/// <summary>
		/// GetFrom 析取DataRow
		/// </summary>
		/// <param name="dataRow">数据集合中的一行</param>
		public tPlaceSeatTypeTicketEntity GetFrom(DataRow dataRow)
		{
			#region 取得字段数据
		
			// Each of the sixteen assignments overwrites the current value, so calling GetFrom on
			// an already filled entity replaces every column rather than merging.
			Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			SeatTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldSeatTypeID]);
			// Kind_no, Enabled, DeletionStateCode and SortCode pass through ConvertToInt into int?
			// properties, while Id, SeatTypeID and PlaceID stay strings.
			Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			PlaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldPlaceID]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// CreateOn and ModifiedOn are the only columns converted with ConvertToDateTime, into
			// DateTime? properties.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);

            #endregion
            // Returning this allows a load to be chained, for example new
            // tPlaceSeatTypeTicketEntity().GetFrom(row).Name.
            return this;
		}
		#endregion

		#region GetFrom 析取IDataReader
		/// <summary>
		/// GetFrom 析取IDataReader
		/// </summary>
		/// <param name="dataReader">数据集合中的一行</param>
		public tPlaceSeatTypeTicketEntity GetFrom(IDataReader dataReader)
		{
			#region 取得字段数据
			
			// Same sixteen columns and converters as the DataRow overload, read by name from the
			// current record; a column added to or removed from one overload has to be changed in
			// the other too.
			Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			SeatTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldSeatTypeID]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			PlaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldPlaceID]);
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

            #endregion
            // Returns the receiver so reader-based loads can be chained the same way as row-based
            // ones.
            return this;
		}
		#endregion

		#endregion

		#region 表 tPlaceSeatTypeTicket 的属性

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tPlaceSeatTypeTicket";

        /// <summary>
        /// Id 主键
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        /// <summary>
        /// The Field* strings are public, static and writable, so assigning one changes the column
        /// name both GetFrom overloads read, for every instance at once.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// The m* backing fields are the per-instance state that binary serialization of this
        /// [Serializable] class stores; static fields such as the Field* names belong to the class
        /// and are never part of an instance's serialized data.
        /// </summary>
        private string mId;

        /// <summary>
        /// Name Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        private string mName;

        /// <summary>
        /// Code 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        private string mCode;

        /// <summary>
        /// SeatTypeID 座位类型id
        /// </summary>
        [NonSerialized]
        public static string FieldSeatTypeID = "SeatTypeID";
        private string mSeatTypeID;

        /// <summary>
        /// Kind_no 关联票类id
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        /// <summary>
        /// Kind_no is held as int? although the other id-like columns in this class are strings.
        /// </summary>
        private System.Nullable<int> mKind_no;

        /// <summary>
        /// PlaceID 所属场馆id
        /// </summary>
        [NonSerialized]
        public static string FieldPlaceID = "PlaceID";
        private string mPlaceID;

        /// <summary>
        /// Enabled 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        private System.Nullable<int> mEnabled;

        /// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        private System.Nullable<int> mDeletionStateCode;

        /// <summary>
        /// SortCode 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        private System.Nullable<int> mSortCode;

        /// <summary>
        /// Description 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        private string mDescription;

        /// <summary>
        /// CreateOn 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        private System.Nullable<DateTime> mCreateOn;

        /// <summary>
        /// CreateUserId 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        private string mCreateUserId;

        /// <summary>
        /// CreateBy 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        private string mCreateBy;

        /// <summary>
        /// ModifiedOn 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        private System.Nullable<DateTime> mModifiedOn;

        /// <summary>
        /// ModifiedUserId 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        private string mModifiedUserId;

        /// <summary>
        /// ModifiedBy 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        private string mModifiedBy;

        #endregion

        #region 对象属性
        /// <summary>
        /// Id 主键
        /// </summary>
        [ColumnAttribute("Id","主键")]
		public  string Id
		{
			get { return this.mId; }
			set { this.mId = value; }
		}

		/// <summary>
        /// Name Name
        /// </summary>
        [ColumnAttribute("Name","Name")]
		public  string Name
		{
			get { return this.mName; }
			set { this.mName = value; }
		}

		/// <summary>
        /// Code 编号
        /// </summary>
        [ColumnAttribute("Code","编号")]
		public  string Code
		{
			get { return this.mCode; }
			set { this.mCode = value; }
		}

		/// <summary>
        /// PlaceID 所属场馆ID
        /// </summary>
        [ColumnAttribute("PlaceID","所属场馆id")]
		public  string PlaceID
		{
			// PlaceID is declared before SeatTypeID here, the reverse of the field and GetFrom
			// order; GetFrom is unaffected because it reads columns by name.
			get { return this.mPlaceID; }
			set { this.mPlaceID = value; }
		}


		/// <summary>
        /// SeatTypeID 座位类型id
        /// </summary>
        [ColumnAttribute("SeatTypeID","座位类型id")]
		public  string SeatTypeID
		{
			get { return this.mSeatTypeID; }
			set { this.mSeatTypeID = value; }
		}


		/// <summary>
        /// Kind_no 关联票类id
        /// </summary>
        [ColumnAttribute("Kind_no","关联票类id")]
		public  System.Nullable<int> Kind_no
		{
			get { return this.mKind_no; }
			set { this.mKind_no = value; }
		}


		/// <summary>
        /// Enabled 有效
        /// </summary>
        [ColumnAttribute("Enabled","有效")]
		public  System.Nullable<int> Enabled
		{
			get { return this.mEnabled; }
			set { this.mEnabled = value; }
		}


		/// <summary>
        /// DeletionStateCode 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
		public  System.Nullable<int> DeletionStateCode
		{
			get { return this.mDeletionStateCode; }
			set { this.mDeletionStateCode = value; }
		}


		/// <summary>
        /// SortCode 排序码
        /// </summary>
        [ColumnAttribute("SortCode","排序码")]
		public  System.Nullable<int> SortCode
		{
			get { return this.mSortCode; }
			set { this.mSortCode = value; }
		}


		/// <summary>
        /// Description 备注
        /// </summary>
        [ColumnAttribute("Description","备注")]
		public  string Description
		{
			get { return this.mDescription; }
			set { this.mDescription = value; }
		}


		/// <summary>
        /// CreateOn 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn","创建日期")]
		public  System.Nullable<DateTime> CreateOn
		{
			get { return this.mCreateOn; }
			set { this.mCreateOn = value; }
		}


		/// <summary>
        /// CreateUserId 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId","创建用户主键")]
		public  string CreateUserId
		{
			get { return this.mCreateUserId; }
			set { this.mCreateUserId = value; }
		}


		/// <summary>
        /// CreateBy 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy","创建用户")]
		public  string CreateBy
		{
			get { return this.mCreateBy; }
			set { this.mCreateBy = value; }
		}


		/// <summary>
        /// ModifiedOn 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn","修改日期")]
		public  System.Nullable<DateTime> ModifiedOn
		{
			get { return this.mModifiedOn; }
			set { this.mModifiedOn = value; }
		}


		/// <summary>
        /// ModifiedUserId 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
		public  string ModifiedUserId
		{
			get { return this.mModifiedUserId; }
			set { this.mModifiedUserId = value; }
		}


		/// <summary>
        /// ModifiedBy 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy","修改用户")]
		public  string ModifiedBy
		{
			// Like every property in the class, this is a plain get/set over its backing field
			// with no validation, so values from GetFrom or from callers are stored as given.
			get { return this.mModifiedBy; }
			set { this.mModifiedBy = value; }
		}
		#endregion

    }
}
