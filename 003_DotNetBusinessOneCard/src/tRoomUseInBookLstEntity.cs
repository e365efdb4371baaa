/*
 * Maps one row of the tRoomUseInBookLst table to typed properties and back from ADO.NET data. The
 * static Field* strings name the columns. Both GetFrom overloads read every named column from a
 * DataRow or an IDataReader, convert each value with a BaseBusinessLogic helper chosen by the
 * property's type, and assign it through the property. GetSingle fills the current instance from a
 * table's first row. GetList builds a fresh entity for each row through the DataRow constructor.
 * The DataRow, IDataReader and DataTable constructors only delegate to these methods, so all
 * reading goes through the two GetFrom overloads.
 */
using System;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 房间预订单列表
	/// </summary>
	[Serializable]
	public class tRoomUseInBookLstEntity: BaseEntity
	{
		/// <summary>
		/// Sets nothing, so every property starts as null until it is assigned or filled by
		/// GetFrom.
		/// </summary>
		public tRoomUseInBookLstEntity()
		{}

		#region Model
		/// <summary>
		/// Each private field backs exactly one property in the Model region, and that property
		/// only stores and returns it with no check or conversion.
		/// </summary>
		private string _id;
		private string _code;
		private string _name;
		private string _orderid;
		private string _merchantid;
		private string _roomtypeid;
		/// <summary>
		/// Counts, flags and codes use int? rather than int, so an unset value stays null and is
		/// not confused with 0.
		/// </summary>
		private int? _bookcount;
		/// <summary>
		/// The stay dates are held as plain strings, not DateTime, so nothing here parses them or
		/// checks their format. Whatever text the column or caller supplies is kept as is.
		/// </summary>
		private string _begindate;
		private string _enddate;
		private string _roomid;
		private string _roomtext;
		private string _troommain;
		private int? _state;
		private string _roomarea;
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
		private string _description;
		private string _createby;
		private DateTime? _createon;
		private string _createuserid;
		private DateTime? _modifiedon;
		private string _modifieduserid;
		private string _modifiedby;
		/// <summary>
		/// The two amounts are stored independently as decimal?. No rounding is applied, and no
		/// relation between booked and refunded money is enforced here.
		/// </summary>
		private decimal? _bookmoney;
		private decimal? _backmoney;
		private int? _backcount;
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id","主键")]
		public string Id
		{
			// Like every setter in this class, it accepts any value, including null or an empty
			// string.
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// Code
		/// </summary>
		[ColumnAttribute("Code","Code")]
		public string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		/// <summary>
		/// 名称
		/// </summary>
		[ColumnAttribute("Name","名称")]
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 预订单号
		/// </summary>
		[ColumnAttribute("OrderID","预订单号")]
		public string OrderID
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// 所属门店
		/// </summary>
		[ColumnAttribute("MerchantID","所属门店")]
		public string MerchantID
		{
			set{ _merchantid=value;}
			get{return _merchantid;}
		}
		/// <summary>
		/// 房间类型
		/// </summary>
		[ColumnAttribute("RoomTypeID","房间类型")]
		public string RoomTypeID
		{
			set{ _roomtypeid=value;}
			get{return _roomtypeid;}
		}
		/// <summary>
		/// 预订数量
		/// </summary>
		[ColumnAttribute("BookCount","预订数量")]
		public int? BookCount
		{
			// Any int is accepted, including 0 or a negative number, and nothing compares it with
			// BackCount.
			set{ _bookcount=value;}
			get{return _bookcount;}
		}
		/// <summary>
		/// 入住日期
		/// </summary>
		[ColumnAttribute("BeginUseDate","入住日期")]
		public string BeginUseDate
		{
			set{ _begindate=value;}
			get{return _begindate;}
		}
		/// <summary>
		/// 退房日期
		/// </summary>
		[ColumnAttribute("EndUseDate","退房日期")]
		public string EndUseDate
		{
			set{ _enddate=value;}
			get{return _enddate;}
		}
		/// <summary>
		/// 订单ID
		/// </summary>
		[ColumnAttribute("RoomID","订单ID")]
		public string RoomID
		{
			set{ _roomid=value;}
			get{return _roomid;}
		}
		/// <summary>
		/// 房间编号
		/// </summary>
		[ColumnAttribute("RoomText","房间编号")]
		public string RoomText
		{
			set{ _roomtext=value;}
			get{return _roomtext;}
		}
		/// <summary>
		/// 账户表ID
		/// </summary>
		[ColumnAttribute("TRoomUseInMain","账户表ID")]
		public string TRoomUseInMain
		{
			set{ _troommain=value;}
			get{return _troommain;}
		}
		/// <summary>
		/// 房间数量
		/// </summary>
		[ColumnAttribute("State","房间数量")]
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 房间楼层
		/// </summary>
		[ColumnAttribute("RoomArea","房间楼层")]
		public string RoomArea
		{
			set{ _roomarea=value;}
			get{return _roomarea;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			set{ _enabled=value;}
			get{return _enabled;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			set{ _deletionstatecode=value;}
			get{return _deletionstatecode;}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
			set{ _sortcode=value;}
			get{return _sortcode;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			set{ _createby=value;}
			get{return _createby;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			set{ _createon=value;}
			get{return _createon;}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			set{ _createuserid=value;}
			get{return _createuserid;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			set{ _modifiedon=value;}
			get{return _modifiedon;}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			set{ _modifieduserid=value;}
			get{return _modifieduserid;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			set{ _modifiedby=value;}
			get{return _modifiedby;}
		}
		/// <summary>
		/// 预订金额
		/// </summary>
		[ColumnAttribute("BookMoney","预订金额")]
		public decimal? BookMoney
		{
			set{ _bookmoney=value;}
			get{return _bookmoney;}
		}
		/// <summary>
		/// 退款金额
		/// </summary>
		[ColumnAttribute("BackMoney","退款金额")]
		public decimal? BackMoney
		{
			set{ _backmoney=value;}
			get{return _backmoney;}
		}
		/// <summary>
		/// 退订数量
		/// </summary>
		[ColumnAttribute("BackCount","退订数量")]
		public int? BackCount
		{
			set{ _backcount=value;}
			get{return _backcount;}
		}
		#endregion Model

		#region ExtendMethod
		/// <summary>
		/// 从一条只有一行的数据表（DataTable）初始化实体对象
		/// </summary>
		/// <param name="dataTable">一条只有一行的数据表（DataTable）</param>
		/// <returns>实体对象</returns>
		public tRoomUseInBookLstEntity GetSingle(DataTable dataTable)
		{
			// A null or empty table returns null before any property is touched, so the instance
			// keeps whatever values it already had.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			// The loop breaks after its first pass, so only row 0 is read. For a three-row table,
			// the properties come from the first row and the other two are ignored.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				break;
			}
			// Returns the same instance it filled, not a copy, so callers can use the result or
			// keep their original reference.
			return this;
		}
		/// <summary>
		/// 从数据表（DataTable）初始化实体对象集合
		/// </summary>
		/// <param name="dataTable">数据表（DataTable）</param>
		public System.Collections.Generic.List<tRoomUseInBookLstEntity> GetList(DataTable dataTable)
		{
			// Starts empty, so a table with no rows yields an empty list rather than null.
			System.Collections.Generic.List<tRoomUseInBookLstEntity> entityList = new System.Collections.Generic.List<tRoomUseInBookLstEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
			    // Each row gets its own new entity, so entries share no state, and the instance
			    // GetList is called on is left unchanged. Two rows produce two separate entities.
			    entityList.Add(new tRoomUseInBookLstEntity(dataRow));
			}
			return entityList;
		}
		#endregion ExtendMethod

		#region OtherConstructor
		/// <summary>
		/// Fills all properties immediately, so the row must contain every column named by the
		/// Field* strings.
		/// </summary>
		public tRoomUseInBookLstEntity(DataRow dataRow)
		{
		    GetFrom(dataRow);
		}

		/// <summary>
		/// The reader's indexer reads the current record, so the caller must already have called
		/// Read and got true before constructing. This constructor never advances the reader.
		/// </summary>
		public tRoomUseInBookLstEntity(IDataReader dataReader)
		{
		    GetFrom(dataReader);
		}
		
		/// <summary>
		/// GetSingle's return value is discarded here. For a null or empty table, the new object is
		/// still created, with every property left null, instead of the constructor yielding null.
		/// </summary>
		public tRoomUseInBookLstEntity(DataTable dataTable)
		{
		    GetSingle(dataTable);
		}
		#endregion OtherConstructor
		#region ExtendMethod

		/// <summary>
		///  从一个 DataRow 初始化实体对象
		/// </summary>
		/// <param name="dataRow">数据行（DataRow）</param>
		public tRoomUseInBookLstEntity GetFrom(DataRow dataRow)
		{
				// Every column is looked up by name through the Field* strings. A name absent from
				// the row's table makes the DataRow indexer throw ArgumentException partway
				// through, leaving earlier properties already assigned. Adding a column means
				// adding a field, a property, a Field* name and a matching line in both GetFrom
				// overloads.
				Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
				Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
				Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
				OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
				MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
				RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
				// The converter follows the property type: ConvertToString for string,
				// ConvertToInt for int?, ConvertToDateTime for DateTime?, ConvertToDecimal for
				// decimal?. Changing a property's type means changing its converter in both
				// overloads.
				BookCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBookCount]);
				// The dates go through ConvertToString, matching their string properties, so no
				// date conversion happens on read.
				BeginUseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldBeginUseDate]);
				EndUseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldEndUseDate]);
				RoomID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomID]);
				RoomText = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
				TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[FieldTRoomUseInMain]);
				State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
				RoomArea = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
				Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
				DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
				SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
				Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
				CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
				// Only the two audit timestamps are converted as dates. Every other column is read
				// as text or a number.
				CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
				CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
				ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
				ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
				ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
				BookMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBookMoney]);
				BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
				BackCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackCount]);
		    // Returns this so the call can be chained or used directly as the filled entity.
		    return this;
		}

		/// <summary>
		/// 从一个 IDataReader 初始化实体对象
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public tRoomUseInBookLstEntity GetFrom(IDataReader dataReader)
		{
				// Mirrors the DataRow overload line for line against the reader's current record.
				// A column name the reader does not expose fails at that line, and properties set
				// before it keep their new values.
				Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
				Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
				Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
				OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
				MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
				RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
				BookCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBookCount]);
				BeginUseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldBeginUseDate]);
				EndUseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldEndUseDate]);
				RoomID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomID]);
				RoomText = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
				TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[FieldTRoomUseInMain]);
				State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
				RoomArea = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
				Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
				DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
				SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
				Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
				CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
				// Same DateTime conversion as the DataRow overload, so both sources give CreateOn
				// and ModifiedOn the same type.
				CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
				CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
				ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
				ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
				ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
				BookMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBookMoney]);
				BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
				BackCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackCount]);
		    // Returns the same instance, which is how the IDataReader constructor and any chained
		    // caller receive it.
		    return this;
		}

		#endregion ExtendMethod
		#region TableMapping
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "tRoomUseInBookLst";
		/// <summary>
		/// 当主键为自增列时，请将该属性设置为 true
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;

		/// <summary>
		/// These public static strings are the only column keys used by both GetFrom overloads.
		/// Because they are mutable and shared, reassigning one changes lookups for every instance
		/// in the process.
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		[NonSerialized]
		public static string FieldCode = "Code";
		[NonSerialized]
		public static string FieldName = "Name";
		[NonSerialized]
		public static string FieldOrderID = "OrderID";
		[NonSerialized]
		public static string FieldMerchantID = "MerchantID";
		[NonSerialized]
		public static string FieldRoomTypeID = "RoomTypeID";
		[NonSerialized]
		public static string FieldBookCount = "BookCount";
		[NonSerialized]
		public static string FieldBeginUseDate = "BeginUseDate";
		[NonSerialized]
		public static string FieldEndUseDate = "EndUseDate";
		[NonSerialized]
		public static string FieldRoomID = "RoomID";
		[NonSerialized]
		public static string FieldRoomText = "RoomText";
		/// <summary>
		/// This key feeds TRoomUseInMain, whose property name differs from its backing field
		/// _troommain.
		/// </summary>
		[NonSerialized]
		public static string FieldTRoomUseInMain = "TRoomUseInMain";
		[NonSerialized]
		public static string FieldState = "State";
		[NonSerialized]
		public static string FieldRoomArea = "RoomArea";
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		[NonSerialized]
		public static string FieldDescription = "Description";
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
		[NonSerialized]
		public static string FieldBookMoney = "BookMoney";
		[NonSerialized]
		public static string FieldBackMoney = "BackMoney";
		/// <summary>
		/// The last column read by both GetFrom overloads. A new column added after it needs its
		/// own Field* entry here.
		/// </summary>
		[NonSerialized]
		public static string FieldBackCount = "BackCount";
		#endregion
	}
}
