/*
 * Maps rows of the tRoomUseInMain table onto objects with one property per column, and builds
 * lists of such objects. Data comes in through a DataRow or an IDataReader. Both GetFrom overloads
 * look up each column by the name held in its static Field constant. They pass the raw value
 * through the BaseBusinessLogic converter that matches the property's type. The constructors and
 * GetSingle all route into GetFrom, while GetList creates a fresh entity per row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
// 下面为通用数据访问类
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// tRoomUseInMainEntity
    /// 在线住客
    [Serializable]
    public class tRoomUseInMainEntity : BaseEntity
	{
        /// <summary>
        /// Leaves every property at its default (null for the strings and nullable values), for
        /// callers that set properties by hand.
        /// </summary>
        public tRoomUseInMainEntity()
		{
		}
        /// <summary>
        /// Fills the new entity from one row. The row's table must contain all 24 columns that
        /// GetFrom(DataRow) reads.
        /// </summary>
        public tRoomUseInMainEntity( DataRow dataRow )
		{
			GetFrom( dataRow );
		}
        /// <summary>
        /// Copies only the row the reader is currently positioned on. The caller must already have
        /// called Read, because neither this constructor nor GetFrom advances the reader.
        /// </summary>
        public tRoomUseInMainEntity(IDataReader dataReader)
		{
			GetFrom( dataReader );
		}
        /// <summary>
        /// GetSingle's return value is discarded here. If the table is null or empty, the object is
        /// still created, but with every property left at its default.
        /// </summary>
        public tRoomUseInMainEntity(DataTable dataTable)
		{
			GetSingle( dataTable );
		}

		/// <summary>
		/// Copies the first row of the table into this instance and returns this instance. For a
		/// null or empty table it returns null and leaves the instance unchanged.
		/// </summary>
		public tRoomUseInMainEntity GetSingle( DataTable dataTable )
		{
			// The null check comes first so that a null table never reaches the Rows access.
			if ( dataTable == null || dataTable.Rows.Count == 0 )
				return null;
			// The loop is only a way to reach the first row whatever the table's row type; it
			// never runs more than once.
			foreach ( DataRow dataRow in dataTable.Rows ) 
			{
				GetFrom( dataRow );
				// Stops after one row. For a table with 3 rows, row 0 is copied and rows 1 and 2
				// are ignored.
				break;
			}
			// Returning this lets a caller chain from the same instance, though the DataTable
			// constructor ignores it.
			return this;
		}

		/// <summary>
		/// Builds one new entity per row and never reads or changes this instance. A table with 3
		/// rows gives a list of 3 separate objects, and an empty table gives an empty list. Unlike
		/// GetSingle there is no null check, so the table must not be null.
		/// </summary>
		public List<tRoomUseInMainEntity> GetList( DataTable dataTable )
		{
			List<tRoomUseInMainEntity> tRoomUseInMainEntityList = new List<tRoomUseInMainEntity>();
			foreach ( DataRow dataRow in dataTable.Rows )
			{
                // Each row gets its own instance, so later changes to one list item do not affect
                // the others.
                tRoomUseInMainEntityList.Add( new tRoomUseInMainEntity( dataRow ) );
			}
            return tRoomUseInMainEntityList;
		}


		/// <summary>
		/// Assigns all 24 properties from the row, one column at a time, and returns this instance.
		/// The row is indexed by column name, so a DataTable missing any of these columns makes the
		/// DataRow indexer throw before the remaining properties are set. Adding a column means
		/// adding a property, a Field constant and a line in both GetFrom overloads.
		/// </summary>
		public tRoomUseInMainEntity GetFrom( DataRow dataRow )
		{
			Id = BaseBusinessLogic.ConvertToString( dataRow[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
			UserNM = BaseBusinessLogic.ConvertToString( dataRow[FieldUserNM] );
			UserPhone = BaseBusinessLogic.ConvertToString( dataRow[FieldUserPhone] );
			UserID = BaseBusinessLogic.ConvertToString( dataRow[FieldUserID] );
			// UserMoney is the only decimal column, so it goes through ConvertToDecimal rather
			// than ConvertToString.
			UserMoney = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldUserMoney] );
			MerchantID = BaseBusinessLogic.ConvertToString( dataRow[FieldMerchantID] );
			TMobileBillMainID = BaseBusinessLogic.ConvertToString( dataRow[FieldTMobileBillMainID] );
			// LoginDate, CreateOn and ModifiedOn are the three DateTime columns and are read with
			// ConvertToDateTime.
			LoginDate = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldLoginDate] );
			Orderno = BaseBusinessLogic.ConvertToString( dataRow[FieldOrderno] );
			// ValidRoomCount, State, Enabled, DeletionStateCode and SortCode are the integer
			// columns and all go through ConvertToInt.
			ValidRoomCount = BaseBusinessLogic.ConvertToInt( dataRow[FieldValidRoomCount] );
			State = BaseBusinessLogic.ConvertToInt( dataRow[FieldState] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
			Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
			Name2 = BaseBusinessLogic.ConvertToString( dataRow[FieldName2] );
			// Returns the same instance that was filled, which the DataRow constructor relies on
			// by calling this for its side effects.
			return this;
		}

		/// <summary>
		/// Mirrors GetFrom(DataRow) property for property and converter for converter. The two
		/// overloads must be kept in step, or entities loaded from a reader and from a table will
		/// differ. The reader's current record must expose every column named below.
		/// </summary>
		public tRoomUseInMainEntity GetFrom( IDataReader dataReader )
		{
			Id = BaseBusinessLogic.ConvertToString( dataReader[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
			UserNM = BaseBusinessLogic.ConvertToString( dataReader[FieldUserNM] );
			UserPhone = BaseBusinessLogic.ConvertToString( dataReader[FieldUserPhone] );
			UserID = BaseBusinessLogic.ConvertToString( dataReader[FieldUserID] );
			// The converters are chosen per column exactly as in the DataRow overload, so a type
			// change to a property must be made in both places.
			UserMoney = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldUserMoney] );
			MerchantID = BaseBusinessLogic.ConvertToString( dataReader[FieldMerchantID] );
			TMobileBillMainID = BaseBusinessLogic.ConvertToString( dataReader[FieldTMobileBillMainID] );
			LoginDate = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldLoginDate] );
			Orderno = BaseBusinessLogic.ConvertToString( dataReader[FieldOrderno] );
			ValidRoomCount = BaseBusinessLogic.ConvertToInt( dataReader[FieldValidRoomCount] );
			State = BaseBusinessLogic.ConvertToInt( dataReader[FieldState] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
			Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
			Name2 = BaseBusinessLogic.ConvertToString( dataReader[FieldName2] );
			// Leaves the reader on the same record; moving to the next one is the caller's job.
			return this;
		}

        #region 属性
		/// <summary>
		/// Backing field for the primary key. It is a string, and keyIsIdentity is false, so the
		/// key value is not generated as a database identity.
		/// </summary>
		private string id;
		/// <summary>
		/// 主键
		/// </summary>
        [Column("Id", "主键")]
		public string Id
		{
			get{ return id;}
			set{ id = value;}
		}

		private string code;
		/// <summary>
		/// Code
		/// </summary>
        [Column("Code", "Code")]
		public string Code
		{
			get{ return code;}
			set{ code = value;}
		}

		private string name;
		/// <summary>
		/// name
		/// </summary>
        [Column("Name", "name")]
		public string Name
		{
			get{ return name;}
			set{ name = value;}
		}

		private string userNM;
		/// <summary>
		/// 账户姓名
		/// </summary>
        [Column("UserNM", "账户姓名")]
		public string UserNM
		{
			get{ return userNM;}
			set{ userNM = value;}
		}

		private string userPhone;
		/// <summary>
		/// 账户电话
		/// </summary>
        [Column("UserPhone", "账户电话")]
		public string UserPhone
		{
			get{ return userPhone;}
			set{ userPhone = value;}
		}

		private string userID;
		/// <summary>
		/// 账户证件
		/// </summary>
        [Column("UserID", "账户证件")]
		public string UserID
		{
			get{ return userID;}
			set{ userID = value;}
		}

		/// <summary>
		/// Nullable so that an entity can hold no amount at all, as it does when built with the
		/// parameterless constructor.
		/// </summary>
		private decimal? userMoney;
		/// <summary>
		/// 账户余额
		/// </summary>
        [Column("UserMoney", "账户余额")]
		public decimal? UserMoney
		{
			// The getter and setter store the value as given, with no range or sign checks.
			get{ return userMoney;}
			set{ userMoney = value;}
		}

		private string merchantID;
		/// <summary>
		/// 所属门店
		/// </summary>
        [Column("MerchantID", "所属门店")]
		public string MerchantID
		{
			get{ return merchantID;}
			set{ merchantID = value;}
		}

		private string tMobileBillMainID;
		/// <summary>
		/// 入住下单缓存单号
		/// </summary>
        [Column("TMobileBillMainID", "入住下单缓存单号")]
		public string TMobileBillMainID
		{
			get{ return tMobileBillMainID;}
			set{ tMobileBillMainID = value;}
		}

		/// <summary>
		/// DateTime? lets the entity hold no date instead of a default DateTime value.
		/// </summary>
		private DateTime? loginDate;
		/// <summary>
		/// 注册日期
		/// </summary>
        [Column("LoginDate", "注册日期")]
		public DateTime? LoginDate
		{
			get{ return loginDate;}
			set{ loginDate = value;}
		}

		private string orderno;
		/// <summary>
		/// 售票单号
		/// </summary>
        [Column("Orderno", "售票单号")]
		public string Orderno
		{
			get{ return orderno;}
			set{ orderno = value;}
		}

		/// <summary>
		/// Nullable int, like the other integer columns, so that an unset count can be told apart
		/// from zero.
		/// </summary>
		private int? validRoomCount;
		/// <summary>
		/// 房间权数
		/// </summary>
        [Column("ValidRoomCount", "房间权数")]
		public int? ValidRoomCount
		{
			get{ return validRoomCount;}
			set{ validRoomCount = value;}
		}

		/// <summary>
		/// Plain integer code. No meaning of its values is checked or enforced in this class.
		/// </summary>
		private int? state;
		/// <summary>
		/// 状态
		/// </summary>
        [Column("State", "状态")]
		public int? State
		{
			get{ return state;}
			set{ state = value;}
		}

		private int? enabled;
		/// <summary>
		/// 有效
		/// </summary>
        [Column("Enabled", "有效")]
		public int? Enabled
		{
			get{ return enabled;}
			set{ enabled = value;}
		}

		/// <summary>
		/// Stored as an integer code read from the DeletionStateCode column; this class does not
		/// act on it when loading rows.
		/// </summary>
		private int? deletionStateCode;
		/// <summary>
		/// 删除标记
		/// </summary>
        [Column("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get{ return deletionStateCode;}
			set{ deletionStateCode = value;}
		}

		private int? sortCode;
		/// <summary>
		/// 排序码
		/// </summary>
        [Column("SortCode", "排序码")]
		public int? SortCode
		{
			get{ return sortCode;}
			set{ sortCode = value;}
		}

		private string description;
		/// <summary>
		/// 备注
		/// </summary>
        [Column("Description", "备注")]
		public string Description
		{
			get{ return description;}
			set{ description = value;}
		}

		private string createBy;
		/// <summary>
		/// 创建用户
		/// </summary>
        [Column("CreateBy", "创建用户")]
		public string CreateBy
		{
			get{ return createBy;}
			set{ createBy = value;}
		}

		private DateTime? createOn;
		/// <summary>
		/// 创建日期
		/// </summary>
        [Column("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get{ return createOn;}
			set{ createOn = value;}
		}

		private string createUserId;
		/// <summary>
		/// 创建用户主键
		/// </summary>
        [Column("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get{ return createUserId;}
			set{ createUserId = value;}
		}

		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期
		/// </summary>
        [Column("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get{ return modifiedOn;}
			set{ modifiedOn = value;}
		}

		private string modifiedUserId;
		/// <summary>
		/// 修改用户主键
		/// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get{ return modifiedUserId;}
			set{ modifiedUserId = value;}
		}

		private string modifiedBy;
		/// <summary>
		/// 修改用户
		/// </summary>
        [Column("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get{ return modifiedBy;}
			set{ modifiedBy = value;}
		}

		/// <summary>
		/// Name2 is a separate column from Name and is filled from FieldName2 in both GetFrom
		/// overloads.
		/// </summary>
		private string name2;
		/// <summary>
		/// 名称
		/// </summary>
        [Column("Name2", "名称")]
		public string Name2
		{
			get{ return name2;}
			// Like every setter in this region, this one only assigns the field, so values are not
			// validated before they are stored.
			set{ name2 = value;}
		}
		#endregion

		#region 表名、主键、字段 常量

		/// <summary>
        /// tRoomUseInMain
		/// </summary>
        [NonSerialized]
        public static string TableName = "tRoomUseInMain";
		/// <summary>
		/// 主键：Id
		/// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Id, String, 50
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code, String, 50
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// Name, String, 100
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// UserNM, String, 255
        /// </summary>
        [NonSerialized]
        public static string FieldUserNM = "UserNM";

        /// <summary>
        /// UserPhone, String, 255
        /// </summary>
        [NonSerialized]
        public static string FieldUserPhone = "UserPhone";

        /// <summary>
        /// UserID, String, 255
        /// </summary>
        [NonSerialized]
        public static string FieldUserID = "UserID";

        /// <summary>
        /// UserMoney, Decimal, 6
        /// </summary>
        [NonSerialized]
        public static string FieldUserMoney = "UserMoney";

        /// <summary>
        /// MerchantID, String, 36
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";

        /// <summary>
        /// TMobileBillMainID, String, 36
        /// </summary>
        [NonSerialized]
        public static string FieldTMobileBillMainID = "TMobileBillMainID";

        /// <summary>
        /// LoginDate, DateTime, 21
        /// </summary>
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";

        /// <summary>
        /// Orderno, String, 36
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// ValidRoomCount, Int32, 10
        /// </summary>
        [NonSerialized]
        public static string FieldValidRoomCount = "ValidRoomCount";

        /// <summary>
        /// State, Int32, 10
        /// </summary>
        [NonSerialized]
        public static string FieldState = "State";

        /// <summary>
        /// Enabled, Int32, 10
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// DeletionStateCode, Int32, 10
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// SortCode, Int32, 10
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// Description, String, 500
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// CreateBy, String, 50
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// CreateOn, DateTime, 23
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// CreateUserId, String, 36
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// ModifiedOn, DateTime, 23
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// ModifiedUserId, String, 36
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// ModifiedBy, String, 50
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Name2, String, 500
        /// </summary>
        [NonSerialized]
        public static string FieldName2 = "Name2";
		#endregion
    }
}
