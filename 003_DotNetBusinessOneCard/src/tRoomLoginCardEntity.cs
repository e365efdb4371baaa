/*
 * Turns records of the tRoomLoginCard table into objects that each hold one room card's data: its
 * room, store, card number, state, dates and audit stamps. Each constructor hands its source to
 * GetFrom (a DataRow or an open IDataReader) or to GetSingle (a DataTable), and GetList builds one
 * new entity per row of a table. Both GetFrom overloads look up columns through the static Field*
 * names below. A column rename therefore needs only one string changed, but a new column must be
 * added to both overloads and given a property. The class is marked serializable, so its instance
 * fields travel with an object, while the static names and flags do not.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 登陆卡实体类tRoomLoginCardEntity
	/// </summary>
	[Serializable]			
	public class tRoomLoginCardEntity : BaseEntity
	{
		#region 本类的构造函数
		/// <summary>
		/// 登陆卡
		/// </summary>
		public tRoomLoginCardEntity()
		{

		}
		/// <summary>
		/// 登陆卡
		/// DataRow转换为实体
		/// </summary>
		public tRoomLoginCardEntity(DataRow dataRow)
		{
			// Fills every property from the row. If any named column is missing, the DataRow
			// indexer throws and so does this constructor.
			GetFrom( dataRow );
		}
		/// <summary>
		/// 登陆卡
		/// 使用一个dataReader进行初始化
		/// </summary>
		public tRoomLoginCardEntity(IDataReader dataReader)
		{
			// Reads only the reader's current record, so the caller must already have called Read
			// and got true. The reader is not advanced here, which lets a Read loop build one
			// entity per record.
			GetFrom( dataReader );
		}
		
		/// <summary>
		///登陆卡
		/// </summary>
		public tRoomLoginCardEntity(DataTable dataTable)
		{
			// The value GetSingle returns is discarded here. A null or empty table therefore does
			// not give null; it gives a new object whose properties all keep their defaults, which
			// are null because every property is a string or a nullable type.
			GetSingle( dataTable );
		}
		#endregion

		#region 实例方法
		/// <summary>
		/// 从数据记录转换为实体
		/// </summary>
		public tRoomLoginCardEntity GetSingle( DataTable dataTable )
		{
			// A null table and a table with no rows are both treated as having no record, and null
			// is returned instead of an exception. Called on an existing entity, this leaves its
			// current values unchanged.
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			foreach(DataRow dataRow in dataTable.Rows)
			{
				GetFrom( dataRow );
				// Stops after the first row. For example, a table of three rows fills this object
				// from row 0, and rows 1 and 2 are ignored.
				break;
			}
			// Returns this same instance, filled in place, not a new entity.
			return this;
		}
		/// <summary>
		/// 从数据记录列表转换为实体列表
		/// </summary>
		public List<tRoomLoginCardEntity> GetList( DataTable dataTable )
		{
			// The list starts empty, so a table with no rows gives an empty list and not null. The
			// table itself must not be null, because its Rows are read with no check.
			List<tRoomLoginCardEntity> entityList = new List<tRoomLoginCardEntity>();
			foreach ( DataRow dr in dataTable.Rows ) 
			{
				// Each row gets its own new entity through the DataRow constructor, so no entity
				// is shared between entries and the list keeps the table's row order.
				entityList.Add( new tRoomLoginCardEntity( dr ) );
			}
			return entityList;
		}
		/// <summary>
		/// 将从dataRow转换为本实体
		/// </summary>
		public tRoomLoginCardEntity GetFrom(DataRow dataRow)
		{
			// Columns are looked up by name through the static Field* strings, so their order in
			// the row does not matter. Each name must exist in the row's table, or the DataRow
			// indexer throws ArgumentException after the earlier properties have already been
			// overwritten.
			this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldId]); 
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldCode]); 
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldName]); 
			this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldTRoomUseInMain]); 
			this.RoomID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldRoomID]); 
			this.RoomText = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldRoomText]); 
			this.RoomArea = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldRoomArea]); 
			this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldMerchantID]); 
			this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldRoomTypeID]); 
			this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldCardno]); 
			this.CardState = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldCardState]); 
			// The two card dates and the audit dates go through ConvertToDateTime. Enabled,
			// DeletionStateCode and SortCode go through ConvertToInt. Every other column goes
			// through ConvertToString, matching the property types below.
			this.CardMakeDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginCardEntity.FieldCardMakeDate]); 
			this.CardMakeDate2 = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginCardEntity.FieldCardMakeDate2]); 
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginCardEntity.FieldEnabled]); 
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginCardEntity.FieldDeletionStateCode]); 
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginCardEntity.FieldSortCode]); 
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldDescription]); 
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldCreateBy]); 
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginCardEntity.FieldCreateOn]); 
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldCreateUserId]); 
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginCardEntity.FieldModifiedOn]); 
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldModifiedUserId]); 
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginCardEntity.FieldModifiedBy]); 
			// Returns this so the same method can serve the constructors and also a chained call
			// such as new tRoomLoginCardEntity().GetFrom(row).
			return this;
		}
		/// <summary>
		/// 将从dataReader转换为本实体
		/// </summary>
		public tRoomLoginCardEntity GetFrom(IDataReader dataReader)
		{
			// Same mapping as the DataRow overload, column by column and with the same converters,
			// but against the reader's current record. Keep the two lists identical, or entities
			// built from a reader and from a table will differ.
			this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldId]); 
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldCode]); 
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldName]); 
			this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldTRoomUseInMain]); 
			this.RoomID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldRoomID]); 
			this.RoomText = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldRoomText]); 
			this.RoomArea = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldRoomArea]); 
			this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldMerchantID]); 
			this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldRoomTypeID]); 
			this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldCardno]); 
			this.CardState = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldCardState]); 
			this.CardMakeDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginCardEntity.FieldCardMakeDate]); 
			this.CardMakeDate2 = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginCardEntity.FieldCardMakeDate2]); 
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginCardEntity.FieldEnabled]); 
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginCardEntity.FieldDeletionStateCode]); 
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginCardEntity.FieldSortCode]); 
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldDescription]); 
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldCreateBy]); 
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginCardEntity.FieldCreateOn]); 
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldCreateUserId]); 
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginCardEntity.FieldModifiedOn]); 
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldModifiedUserId]); 
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginCardEntity.FieldModifiedBy]); 
			// Neither calls Read nor closes the reader, so moving through records and disposing
			// the reader stay with the caller.
			return this;
		}
		#endregion
		#region 自定义属性
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "tRoomLoginCard";
		/// <summary>
		/// 获取或设置 是否用标识列作主键（是-true，否-false）
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;

		#endregion
		#region 属性
		// 主键
		private string  id;
		/// <summary>
		///[Id]-主键
		/// </summary> 
		[Column("Id", "主键")]
		public string Id 
		{
			// The key is held as a string, and both GetFrom overloads set it by converting the Id
			// column with ConvertToString.
			get { return id;}
			// Like every setter in this class, it stores the value as given, null included, with
			// no validation or change tracking.
			set { id = value;}
		}
		// Code
		private string  code;
		/// <summary>
		///[Code]-Code 
		/// </summary> 
		[Column("Code", "Code")]
		public string Code 
		{
			get { return code;}
			set { code = value;}
		}
		// name
		private string  name;
		/// <summary>
		///[Name]-name 
		/// </summary> 
		[Column("Name", "name")]
		public string Name 
		{
			get { return name;}
			set { name = value;}
		}
		// 预订单号
		private string  tRoomUseInMain;
		/// <summary>
		///[TRoomUseInMain]-预订单号 
		/// </summary> 
		[Column("TRoomUseInMain", "预订单号")]
		public string TRoomUseInMain 
		{
			// The Column attribute captions this value as the booking number. It is stored as a
			// string, like the room and store references below.
			get { return tRoomUseInMain;}
			set { tRoomUseInMain = value;}
		}
		// 房间ID
		private string  roomID;
		/// <summary>
		///[RoomID]-房间ID 
		/// </summary> 
		[Column("RoomID", "房间ID")]
		public string RoomID 
		{
			get { return roomID;}
			set { roomID = value;}
		}
		// 房间编号
		private string  roomText;
		/// <summary>
		///[RoomText]-房间编号 
		/// </summary> 
		[Column("RoomText", "房间编号")]
		public string RoomText 
		{
			get { return roomText;}
			set { roomText = value;}
		}
		// 房间楼层
		private string  roomArea;
		/// <summary>
		///[RoomArea]-房间楼层 
		/// </summary> 
		[Column("RoomArea", "房间楼层")]
		public string RoomArea 
		{
			get { return roomArea;}
			set { roomArea = value;}
		}
		// 所属门店
		private string  merchantID;
		/// <summary>
		///[MerchantID]-所属门店 
		/// </summary> 
		[Column("MerchantID", "所属门店")]
		public string MerchantID 
		{
			get { return merchantID;}
			set { merchantID = value;}
		}
		// 房间类型
		private string  roomTypeID;
		/// <summary>
		///[RoomTypeID]-房间类型 
		/// </summary> 
		[Column("RoomTypeID", "房间类型")]
		public string RoomTypeID 
		{
			get { return roomTypeID;}
			set { roomTypeID = value;}
		}
		// 卡号
		private string  cardno;
		/// <summary>
		///[Cardno]-卡号 
		/// </summary> 
		[Column("Cardno", "卡号")]
		public string Cardno 
		{
			get { return cardno;}
			set { cardno = value;}
		}
		// 卡状态
		private string  cardState;
		/// <summary>
		///[CardState]-卡状态 
		/// </summary> 
		[Column("CardState", "卡状态")]
		public string CardState 
		{
			// The state is kept as a plain string, and this class enforces no set of allowed
			// values.
			get { return cardState;}
			set { cardState = value;}
		}
		// 入住时间
		private DateTime?  cardMakeDate;
		/// <summary>
		///[CardMakeDate]-入住时间 
		/// </summary> 
		[Column("CardMakeDate", "入住时间")]
		public DateTime? CardMakeDate 
		{
			// The Column caption labels this value as the check-in time, and GetFrom reads it from
			// the CardMakeDate column. Being nullable, it is null on an entity that was never
			// filled.
			get { return cardMakeDate;}
			set { cardMakeDate = value;}
		}
		// 卡挂失或回收时间
		private DateTime?  cardMakeDate2;
		/// <summary>
		///[CardMakeDate2]-卡挂失或回收时间 
		/// </summary> 
		[Column("CardMakeDate2", "卡挂失或回收时间")]
		public DateTime? CardMakeDate2 
		{
			// Captioned as the time a card was reported lost or taken back, and nullable like
			// CardMakeDate.
			get { return cardMakeDate2;}
			set { cardMakeDate2 = value;}
		}
		// 有效
		private int?  enabled;
		/// <summary>
		///[Enabled]-有效 
		/// </summary> 
		[Column("Enabled", "有效")]
		public int? Enabled 
		{
			// Held as a nullable int, not a bool, to match GetFrom's ConvertToInt. It is null
			// until a row or reader sets it.
			get { return enabled;}
			set { enabled = value;}
		}
		// 删除标记
		private int?  deletionStateCode;
		/// <summary>
		///[DeletionStateCode]-删除标记 
		/// </summary> 
		[Column("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode 
		{
			// A nullable int filled by ConvertToInt. This class does not read it, so nothing here
			// filters out records by it.
			get { return deletionStateCode;}
			set { deletionStateCode = value;}
		}
		// 排序码
		private int?  sortCode;
		/// <summary>
		///[SortCode]-排序码 
		/// </summary> 
		[Column("SortCode", "排序码")]
		public int? SortCode 
		{
			// A nullable int filled by ConvertToInt. The class only carries it; it does no sorting
			// by it.
			get { return sortCode;}
			set { sortCode = value;}
		}
		// 备注
		private string  description;
		/// <summary>
		///[Description]-备注 
		/// </summary> 
		[Column("Description", "备注")]
		public string Description 
		{
			get { return description;}
			set { description = value;}
		}
		// 创建用户
		private string  createBy;
		/// <summary>
		///[CreateBy]-创建用户 
		/// </summary> 
		[Column("CreateBy", "创建用户")]
		public string CreateBy 
		{
			get { return createBy;}
			set { createBy = value;}
		}
		// 创建日期
		private DateTime?  createOn;
		/// <summary>
		///[CreateOn]-创建日期 
		/// </summary> 
		[Column("CreateOn", "创建日期")]
		public DateTime? CreateOn 
		{
			// Filled only from the CreateOn column by GetFrom. The class never stamps the current
			// time itself.
			get { return createOn;}
			set { createOn = value;}
		}
		// 创建用户主键
		private string  createUserId;
		/// <summary>
		///[CreateUserId]-创建用户主键 
		/// </summary> 
		[Column("CreateUserId", "创建用户主键")]
		public string CreateUserId 
		{
			get { return createUserId;}
			set { createUserId = value;}
		}
		// 修改日期
		private DateTime?  modifiedOn;
		/// <summary>
		///[ModifiedOn]-修改日期 
		/// </summary> 
		[Column("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn 
		{
			// Filled only from the ModifiedOn column. It is not updated when a setter changes
			// another property.
			get { return modifiedOn;}
			set { modifiedOn = value;}
		}
		// 修改用户主键
		private string  modifiedUserId;
		/// <summary>
		///[ModifiedUserId]-修改用户主键 
		/// </summary> 
		[Column("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId 
		{
			get { return modifiedUserId;}
			set { modifiedUserId = value;}
		}
		// 修改用户
		private string  modifiedBy;
		/// <summary>
		///[ModifiedBy]-修改用户 
		/// </summary> 
		[Column("ModifiedBy", "修改用户")]
		public string ModifiedBy 
		{
			// Completes the audit set that both GetFrom overloads fill: CreateBy, CreateOn,
			// CreateUserId, ModifiedOn, ModifiedUserId and ModifiedBy. Nothing in this class sets
			// any of them on its own.
			get { return modifiedBy;}
			set { modifiedBy = value;}
		}
		#endregion
		#region 数据字段相关属性
		/// <summary>
		///主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		/// <summary>
		///Code
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";
		/// <summary>
		///name
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";
		/// <summary>
		///预订单号
		/// </summary>
		[NonSerialized]
		public static string FieldTRoomUseInMain = "TRoomUseInMain";
		/// <summary>
		///房间ID
		/// </summary>
		[NonSerialized]
		public static string FieldRoomID = "RoomID";
		/// <summary>
		///房间编号
		/// </summary>
		[NonSerialized]
		public static string FieldRoomText = "RoomText";
		/// <summary>
		///房间楼层
		/// </summary>
		[NonSerialized]
		public static string FieldRoomArea = "RoomArea";
		/// <summary>
		///所属门店
		/// </summary>
		[NonSerialized]
		public static string FieldMerchantID = "MerchantID";
		/// <summary>
		///房间类型
		/// </summary>
		[NonSerialized]
		public static string FieldRoomTypeID = "RoomTypeID";
		/// <summary>
		///卡号
		/// </summary>
		[NonSerialized]
		public static string FieldCardno = "Cardno";
		/// <summary>
		///卡状态
		/// </summary>
		[NonSerialized]
		public static string FieldCardState = "CardState";
		/// <summary>
		///入住时间
		/// </summary>
		[NonSerialized]
		public static string FieldCardMakeDate = "CardMakeDate";
		/// <summary>
		///卡挂失或回收时间
		/// </summary>
		[NonSerialized]
		public static string FieldCardMakeDate2 = "CardMakeDate2";
		/// <summary>
		///有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
		/// <summary>
		///删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		///排序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		/// <summary>
		///备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";
		/// <summary>
		///创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
		/// <summary>
		///创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
		/// <summary>
		///创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		///修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		///修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		///修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
		#endregion
	}
}
