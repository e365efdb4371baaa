/*
 * Holds one record of the tRoomUsePlanDetail table, a per-day detail line of a room use plan, as a
 * serializable object with 24 column-backed properties. Instances are filled only by reading
 * ADO.NET data. The constructors hand a DataRow or IDataReader to the matching GetFrom overload,
 * or a DataTable to GetSingle, which in turn calls GetFrom on the first row. GetList turns every
 * row of a table into a new entity through the DataRow constructor. Each column is found by its
 * static Field name and converted by a BaseBusinessLogic helper chosen to match the property's
 * type, so the Field names, GetFrom bodies, properties and backing fields must all be kept in
 * step.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 实体类tRoomUsePlanDetail。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tRoomUsePlanDetailEntity : BaseEntity
	{
		/// <summary>
		/// Leaves every property at its default, which is null for all 24 because each one is a
		/// reference type or a nullable value type; useful when the caller fills the fields by
		/// hand.
		/// </summary>
		public tRoomUsePlanDetailEntity()
		{}

        /// <summary>
        /// Fills the new instance at once from a single row via GetFrom; GetList creates each of
        /// its entities through this constructor.
        /// </summary>
        public tRoomUsePlanDetailEntity(DataRow dataRow)
		{
			GetFrom(dataRow);
		}

		/// <summary>
		/// The reader must already be positioned on a record, meaning Read has returned true,
		/// because GetFrom reads the current record's values by column name.
		/// </summary>
		public tRoomUsePlanDetailEntity(IDataReader dataReader)
		{
			GetFrom(dataReader);
		}

        /// <summary>
        /// Delegates to GetSingle and ignores what it returns, so a null or empty table does not
        /// make the new object null; the instance simply keeps its default values.
        /// </summary>
        public tRoomUsePlanDetailEntity(DataTable dataTable)
		{
			GetSingle(dataTable);
		}

        /// <summary>
        /// Loads this instance from the first row only and returns this; a null table or one with
        /// zero rows returns null and leaves the fields untouched. For example, a table of 3 rows
        /// fills the fields from row 0, and rows 1 and 2 are never read.
        /// </summary>
        public tRoomUsePlanDetailEntity GetSingle(DataTable dataTable)
		{
            if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
            // The loop breaks after its first pass, so it works as a way to take Rows[0] and runs
            // GetFrom at most once.
            foreach (DataRow dataRow in dataTable.Rows)
			{
				GetFrom(dataRow);
				break;
			}
			return this;
		}

        /// <summary>
        /// Builds a fresh entity for each row, in row order, and neither uses nor changes this
        /// instance. A table with no rows gives an empty list, and the table must not be null
        /// because its Rows property is read directly.
        /// </summary>
        public System.Collections.Generic.List<tRoomUsePlanDetailEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<tRoomUsePlanDetailEntity> list = new System.Collections.Generic.List<tRoomUsePlanDetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so its columns are read exactly
                // as GetFrom(DataRow) reads them.
                list.Add(new tRoomUsePlanDetailEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// Copies all 24 columns into the properties, looking each one up through its static Field
        /// name, so every listed column must exist in the row's table or the DataRow indexer
        /// throws. Returns this so a caller can chain the call, which is how GetSingle hands back
        /// its result.
        /// </summary>
        public tRoomUsePlanDetailEntity GetFrom(DataRow dataRow)
		{
			Id=BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			Code=BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name=BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			TRoomUseInMain=BaseBusinessLogic.ConvertToString(dataRow[FieldTRoomUseInMain]);
			RoomID=BaseBusinessLogic.ConvertToString(dataRow[FieldRoomID]);
			RoomText=BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
			RoomArea=BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
			MerchantID=BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
			RoomTypeID=BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
			UseDate=BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate]);
			PriceType=BaseBusinessLogic.ConvertToString(dataRow[FieldPriceType]);
			// The three prices use the decimal converter, and Enabled, DeletionStateCode and
			// SortCode use the int converter, matching their nullable property types; every other
			// column is read as text except the two timestamps.
			WillPrice=BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillPrice]);
			LowPrice=BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLowPrice]);
			Price=BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
			Enabled=BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode=BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode=BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description=BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateBy=BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			// CreateOn and ModifiedOn are the only columns converted to DateTime; UseDate,
			// although it is a date, stays a string to match its String(50) column.
			CreateOn=BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId=BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			ModifiedOn=BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId=BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy=BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}

		/// <summary>
		/// Uses the same mapping and order as the DataRow overload, but reads from the reader's
		/// current record. When a column is added or renamed, both overloads must change together
		/// with its Field name, property and backing field.
		/// </summary>
		public tRoomUsePlanDetailEntity GetFrom(IDataReader dataReader)
		{
			// As with a DataRow, a column name missing from the reader's result set makes the
			// indexer throw, so the query must select every column mapped here.
			Id=BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			Code=BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name=BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			TRoomUseInMain=BaseBusinessLogic.ConvertToString(dataReader[FieldTRoomUseInMain]);
			RoomID=BaseBusinessLogic.ConvertToString(dataReader[FieldRoomID]);
			RoomText=BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
			RoomArea=BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
			MerchantID=BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
			RoomTypeID=BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
			UseDate=BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate]);
			PriceType=BaseBusinessLogic.ConvertToString(dataReader[FieldPriceType]);
			WillPrice=BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillPrice]);
			LowPrice=BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLowPrice]);
			Price=BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
			Enabled=BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode=BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode=BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description=BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateBy=BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			CreateOn=BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId=BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			ModifiedOn=BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId=BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy=BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			return this;
		}


        /// <summary>
        /// 表名:tRoomUsePlanDetail
        /// 表说明:客房入住计划(每天记录一条记录，方便统计)明细
        /// 主键:Id
        /// </summary>
        [NonSerialized]
        public static String TableName = "tRoomUsePlanDetail";
		/// <summary>
		/// 表名:tRoomUsePlanDetail
		/// 表说明:客房入住计划(每天记录一条记录，方便统计)明细
		/// 主键:Id
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;
		/// <summary>
		/// 字段名:Id
		/// 数据库字段说明:主键
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:0
		/// 数据库字段是否为主键:1
		/// </summary>
		[NonSerialized]
		public static String FieldId = "Id";
		/// <summary>
		/// 字段名:Code
		/// 数据库字段说明:Code
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldCode = "Code";
		/// <summary>
		/// 字段名:Name
		/// 数据库字段说明:name
		/// 数据库字段类型:String(200)
		/// 数据库字段长度:200
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldName = "Name";
		/// <summary>
		/// 字段名:TRoomUseInMain
		/// 数据库字段说明:入住主表ID
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldTRoomUseInMain = "TRoomUseInMain";
		/// <summary>
		/// 字段名:RoomID
		/// 数据库字段说明:房间ID
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldRoomID = "RoomID";
		/// <summary>
		/// 字段名:RoomText
		/// 数据库字段说明:房间编号
		/// 数据库字段类型:String(100)
		/// 数据库字段长度:100
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldRoomText = "RoomText";
		/// <summary>
		/// 字段名:RoomArea
		/// 数据库字段说明:房间楼层
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldRoomArea = "RoomArea";
		/// <summary>
		/// 字段名:MerchantID
		/// 数据库字段说明:所属门店
		/// 数据库字段类型:String(500)
		/// 数据库字段长度:500
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldMerchantID = "MerchantID";
		/// <summary>
		/// 字段名:RoomTypeID
		/// 数据库字段说明:房间类型
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldRoomTypeID = "RoomTypeID";
		/// <summary>
		/// 字段名:UseDate
		/// 数据库字段说明:入住日期
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldUseDate = "UseDate";
		/// <summary>
		/// 字段名:PriceType
		/// 数据库字段说明:价格类型
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldPriceType = "PriceType";
		/// <summary>
		/// 字段名:WillPrice
		/// 数据库字段说明:默认价格
		/// 数据库字段类型:Decimal
		/// 数据库字段长度:19
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldWillPrice = "WillPrice";
		/// <summary>
		/// 字段名:LowPrice
		/// 数据库字段说明:最低价格
		/// 数据库字段类型:Decimal
		/// 数据库字段长度:19
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldLowPrice = "LowPrice";
		/// <summary>
		/// 字段名:Price
		/// 数据库字段说明:实收价格
		/// 数据库字段类型:Decimal
		/// 数据库字段长度:19
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldPrice = "Price";
		/// <summary>
		/// 字段名:Enabled
		/// 数据库字段说明:有效
		/// 数据库字段类型:Int32
		/// 数据库字段长度:10
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldEnabled = "Enabled";
		/// <summary>
		/// 字段名:DeletionStateCode
		/// 数据库字段说明:删除标记
		/// 数据库字段类型:Int32
		/// 数据库字段长度:10
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// 字段名:SortCode
		/// 数据库字段说明:排序码
		/// 数据库字段类型:Int32
		/// 数据库字段长度:10
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldSortCode = "SortCode";
		/// <summary>
		/// 字段名:Description
		/// 数据库字段说明:备注
		/// 数据库字段类型:String(1073741823)
		/// 数据库字段长度:1073741823
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldDescription = "Description";
		/// <summary>
		/// 字段名:CreateBy
		/// 数据库字段说明:创建用户
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldCreateBy = "CreateBy";
		/// <summary>
		/// 字段名:CreateOn
		/// 数据库字段说明:创建日期
		/// 数据库字段类型:DateTime
		/// 数据库字段长度:28
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldCreateOn = "CreateOn";
		/// <summary>
		/// 字段名:CreateUserId
		/// 数据库字段说明:创建用户主键
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// 字段名:ModifiedOn
		/// 数据库字段说明:修改日期
		/// 数据库字段类型:DateTime
		/// 数据库字段长度:28
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// 字段名:ModifiedUserId
		/// 数据库字段说明:修改用户主键
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// 字段名:ModifiedBy
		/// 数据库字段说明:修改用户
		/// 数据库字段类型:String(50)
		/// 数据库字段长度:50
		/// 数据库字段是否允许为空:1
		/// 数据库字段是否为主键:0
		/// </summary>
		[NonSerialized]
		public static String FieldModifiedBy = "ModifiedBy";
		/// <summary>
		/// ID
		/// 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public String Id
		{
			// Id is the primary key, and its column doc marks it as not nullable, but the entity
			// does not enforce this; a default-constructed instance has a null Id until one is
			// assigned.
			get
			{
				return id;
			}
			set
			{
				id=value;
			}
		}
		/// <summary>
		/// Code
		/// </summary>
		[ColumnAttribute("Code", "Code")]
		public String Code
		{
			get
			{
				return code;
			}
			set
			{
				code=value;
			}
		}
		/// <summary>
		/// name
		/// </summary>
		[ColumnAttribute("Name", "name")]
		public String Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}
		/// <summary>
		/// 入住主表ID
		/// </summary>
		[ColumnAttribute("TRoomUseInMain", "入住主表ID")]
		public String TRoomUseInMain
		{
			// Holds the id of the related main check-in record, according to its column
			// description, which links each daily detail row to its parent entry.
			get
			{
				return tRoomUseInMain;
			}
			set
			{
				tRoomUseInMain=value;
			}
		}
		/// <summary>
		/// 房间ID
		/// </summary>
		[ColumnAttribute("RoomID", "房间ID")]
		public String RoomID
		{
			get
			{
				return roomID;
			}
			set
			{
				roomID=value;
			}
		}
		/// <summary>
		/// 房间编号
		/// </summary>
		[ColumnAttribute("RoomText", "房间编号")]
		public String RoomText
		{
			get
			{
				return roomText;
			}
			set
			{
				roomText=value;
			}
		}
		/// <summary>
		/// 房间楼层
		/// </summary>
		[ColumnAttribute("RoomArea", "房间楼层")]
		public String RoomArea
		{
			get
			{
				return roomArea;
			}
			set
			{
				roomArea=value;
			}
		}
		/// <summary>
		/// 所属门店
		/// </summary>
		[ColumnAttribute("MerchantID", "所属门店")]
		public String MerchantID
		{
			get
			{
				return merchantID;
			}
			set
			{
				merchantID=value;
			}
		}
		/// <summary>
		/// 房间类型
		/// </summary>
		[ColumnAttribute("RoomTypeID", "房间类型")]
		public String RoomTypeID
		{
			get
			{
				return roomTypeID;
			}
			set
			{
				roomTypeID=value;
			}
		}
		/// <summary>
		/// 入住日期
		/// </summary>
		[ColumnAttribute("UseDate", "入住日期")]
		public String UseDate
		{
			// The use date is stored and returned as plain text, so any date comparison or sorting
			// has to parse it first or rely on a consistent string format.
			get
			{
				return useDate;
			}
			set
			{
				useDate=value;
			}
		}
		/// <summary>
		/// 价格类型
		/// </summary>
		[ColumnAttribute("PriceType", "价格类型")]
		public String PriceType
		{
			get
			{
				return priceType;
			}
			set
			{
				priceType=value;
			}
		}
		/// <summary>
		/// 默认价格
		/// </summary>
		[ColumnAttribute("WillPrice", "默认价格")]
		public Decimal? WillPrice
		{
			// WillPrice, LowPrice and Price are Decimal?, so each can hold null as well as 0,
			// matching their nullable Decimal columns.
			get
			{
				return willPrice;
			}
			set
			{
				willPrice=value;
			}
		}
		/// <summary>
		/// 最低价格
		/// </summary>
		[ColumnAttribute("LowPrice", "最低价格")]
		public Decimal? LowPrice
		{
			get
			{
				return lowPrice;
			}
			set
			{
				lowPrice=value;
			}
		}
		/// <summary>
		/// 实收价格
		/// </summary>
		[ColumnAttribute("Price", "实收价格")]
		public Decimal? Price
		{
			get
			{
				return price;
			}
			set
			{
				price=value;
			}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public Int32? Enabled
		{
			// Enabled, DeletionStateCode and SortCode are plain nullable ints; this class gives no
			// special meaning to any particular value.
			get
			{
				return enabled;
			}
			set
			{
				enabled=value;
			}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public Int32? DeletionStateCode
		{
			get
			{
				return deletionStateCode;
			}
			set
			{
				deletionStateCode=value;
			}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public Int32? SortCode
		{
			get
			{
				return sortCode;
			}
			set
			{
				sortCode=value;
			}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public String Description
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public String CreateBy
		{
			get
			{
				return createBy;
			}
			set
			{
				createBy=value;
			}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			// CreateOn and ModifiedOn are nullable DateTime values, so a record read without
			// timestamps can be told apart from one carrying DateTime.MinValue.
			get
			{
				return createOn;
			}
			set
			{
				createOn=value;
			}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public String CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				createUserId=value;
			}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get
			{
				return modifiedOn;
			}
			set
			{
				modifiedOn=value;
			}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public String ModifiedUserId
		{
			get
			{
				return modifiedUserId;
			}
			set
			{
				modifiedUserId=value;
			}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public String ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				modifiedBy=value;
			}
		}

		#region 私有字段
			/// <summary>
			/// These are the backing fields for the properties above. GetFrom writes them through
			/// the properties, not directly, and all of them stay null until a row is loaded or a
			/// value is assigned.
			/// </summary>
			private String id;
			private String code;
			private String name;
			private String tRoomUseInMain;
			private String roomID;
			private String roomText;
			private String roomArea;
			private String merchantID;
			private String roomTypeID;
			private String useDate;
			private String priceType;
			private Decimal? willPrice;
			private Decimal? lowPrice;
			private Decimal? price;
			private Int32? enabled;
			private Int32? deletionStateCode;
			private Int32? sortCode;
			private String description;
			private String createBy;
			private DateTime? createOn;
			private String createUserId;
			private DateTime? modifiedOn;
			private String modifiedUserId;
			private String modifiedBy;

		#endregion
	}
}
