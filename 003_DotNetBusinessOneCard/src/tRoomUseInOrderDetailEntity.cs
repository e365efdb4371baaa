/*
 * Holds one row of the tRoomUseInOrderDetail table as a serializable entity, with one property for
 * each column and a public static string holding each column's name. Rows come in through GetFrom,
 * which has one overload for a DataRow and one for an IDataReader. Each overload copies every
 * column by its Field* name into the matching property, converting it with a BaseBusinessLogic
 * helper. The constructors that take a row, reader or table just forward to GetFrom or GetSingle.
 * GetList builds a new entity for each row of a table, and GetSingle fills the current instance
 * from the first row only.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// Marked Serializable, so an instance is serialized as its private fields below; the static
	/// table name, key flag and column-name strings belong to the type, not to an instance.
	/// </summary>
	[Serializable]
	public class tRoomUseInOrderDetailEntity: BaseEntity
	{
		/// <summary>
		/// Backing fields for the column properties; reference and nullable types start as null, so
		/// a column that was never loaded reads back as null rather than a default such as 0 or
		/// DateTime.MinValue.
		/// </summary>
		private string id;
		private string code;
		private string name;
		private string orderID;
		private string roomID;
		private string roomText;
		private string roomArea;
		private string merchantID;
		private string roomTypeID;
		/// <summary>
		/// LoginDate is the only date held as DateTime?, so it is read with ConvertToDateTime in
		/// both GetFrom overloads.
		/// </summary>
		private DateTime? loginDate;
		/// <summary>
		/// BeginLenDate and EndDate are kept as plain strings and read with ConvertToString, so no
		/// date parsing or range checking happens in this class.
		/// </summary>
		private string beginLenDate;
		private string endDate;
		/// <summary>
		/// Days is stored exactly as read from its column; nothing in this class computes it from
		/// BeginLenDate and EndDate or checks it against them.
		/// </summary>
		private int? days;
		/// <summary>
		/// Enabled, DeletionStateCode and SortCode are nullable ints, so a value taken from the row
		/// is kept as converted, with no range or flag check here.
		/// </summary>
		private int? enabled;
		private int? deletionStateCode;
		private int? sortCode;
		private string description;
		private string createBy;
		private DateTime? createOn;
		private string createUserId;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		
		/// <summary>
		/// 主键(System.String)
		/// </summary>
		[ColumnAttribute("Id","主键")]
		public string Id
		{
			// Each property getter and setter passes its value through to the backing field with
			// no validation, trimming or change tracking, so null and empty strings are stored as
			// given.
			get{return id;}
			set{id=value;}
		}
		
		/// <summary>
		/// Code(System.String)
		/// </summary>
		[ColumnAttribute("Code","Code")]
		public string Code
		{
			get{return code;}
			set{code=value;}
		}
		
		/// <summary>
		/// name(System.String)
		/// </summary>
		[ColumnAttribute("Name","name")]
		public string Name
		{
			get{return name;}
			set{name=value;}
		}
		
		/// <summary>
		/// 预留单号(System.String)
		/// </summary>
		[ColumnAttribute("OrderID","预留单号")]
		public string OrderID
		{
			get{return orderID;}
			set{orderID=value;}
		}
		
		/// <summary>
		/// 房间ID(System.String)
		/// </summary>
		[ColumnAttribute("RoomID","房间ID")]
		public string RoomID
		{
			get{return roomID;}
			set{roomID=value;}
		}
		
		/// <summary>
		/// 房间编号(System.String)
		/// </summary>
		[ColumnAttribute("RoomText","房间编号")]
		public string RoomText
		{
			get{return roomText;}
			set{roomText=value;}
		}
		
		/// <summary>
		/// 房间楼层(System.String)
		/// </summary>
		[ColumnAttribute("RoomArea","房间楼层")]
		public string RoomArea
		{
			get{return roomArea;}
			set{roomArea=value;}
		}
		
		/// <summary>
		/// 所属门店(System.String)
		/// </summary>
		[ColumnAttribute("MerchantID","所属门店")]
		public string MerchantID
		{
			get{return merchantID;}
			set{merchantID=value;}
		}
		
		/// <summary>
		/// 房间类型(System.String)
		/// </summary>
		[ColumnAttribute("RoomTypeID","房间类型")]
		public string RoomTypeID
		{
			get{return roomTypeID;}
			set{roomTypeID=value;}
		}
		
		/// <summary>
		/// 登记日期(System.DateTime)
		/// </summary>
		[ColumnAttribute("LoginDate","登记日期")]
		public DateTime? LoginDate
		{
			get{return loginDate;}
			set{loginDate=value;}
		}
		
		/// <summary>
		/// 起始日期时间(System.String)
		/// </summary>
		[ColumnAttribute("BeginLenDate","起始日期时间")]
		public string BeginLenDate
		{
			get{return beginLenDate;}
			set{beginLenDate=value;}
		}
		
		/// <summary>
		/// 计划退房日期(System.String)
		/// </summary>
		[ColumnAttribute("EndDate","计划退房日期")]
		public string EndDate
		{
			get{return endDate;}
			set{endDate=value;}
		}
		
		/// <summary>
		/// 天数(System.Int32)
		/// </summary>
		[ColumnAttribute("Days","天数")]
		public int? Days
		{
			get{return days;}
			set{days=value;}
		}
		
		/// <summary>
		/// 有效(System.Int32)
		/// </summary>
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			get{return enabled;}
			set{enabled=value;}
		}
		
		/// <summary>
		/// 删除标记(System.Int32)
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			get{return deletionStateCode;}
			set{deletionStateCode=value;}
		}
		
		/// <summary>
		/// 排序码(System.Int32)
		/// </summary>
		[ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
			get{return sortCode;}
			set{sortCode=value;}
		}
		
		/// <summary>
		/// 备注(System.String)
		/// </summary>
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			get{return description;}
			set{description=value;}
		}
		
		/// <summary>
		/// 创建用户(System.String)
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			get{return createBy;}
			set{createBy=value;}
		}
		
		/// <summary>
		/// 创建日期(System.DateTime)
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			get{return createOn;}
			set{createOn=value;}
		}
		
		/// <summary>
		/// 创建用户主键(System.String)
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			get{return createUserId;}
			set{createUserId=value;}
		}
		
		/// <summary>
		/// 修改日期(System.DateTime)
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			get{return modifiedOn;}
			set{modifiedOn=value;}
		}
		
		/// <summary>
		/// 修改用户主键(System.String)
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			get{return modifiedUserId;}
			set{modifiedUserId=value;}
		}
		
		/// <summary>
		/// 修改用户(System.String)
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			get{return modifiedBy;}
			set{modifiedBy=value;}
		}
		
		#region 表名与主键
		/// <summary>
		/// 表名(System.String)
		/// </summary>
		[NonSerialized]
		public static string TableName="tRoomUseInOrderDetail";

		/// <summary>
		/// 主键是否是自增列(System.Boolean)
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;


		#endregion
		
		#region 默认构造器
		/// <summary>
		/// Leaves every property null; fill it with the setters or a later GetFrom call before use.
		/// </summary>
		public tRoomUseInOrderDetailEntity()
		{
		}
		
		public tRoomUseInOrderDetailEntity(DataRow dataRow)
		{
			// Copies every mapped column of the row. The row's table must contain a column for
			// each Field* name, or the DataRow indexer throws for the first one that is missing.
			GetFrom(dataRow);
		}

		public tRoomUseInOrderDetailEntity(IDataReader dataReader)
		{
			// Reads the reader's current record and does not advance it, so the caller must
			// already have moved onto a row with Read, and must call Read again to get the next
			// one.
			GetFrom(dataReader);
		}
		
		public tRoomUseInOrderDetailEntity(DataTable dataTable)
		{
			// The result of GetSingle is ignored here. A null or empty table therefore leaves a
			// constructed entity with all properties null, not a null reference.
			GetSingle(dataTable);
		}
		
		/// <summary>
		/// 从表中得到一行记录(返回：tRoomUseInOrderDetailEntity)
		/// </summary>
        public tRoomUseInOrderDetailEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with zero rows returns null and leaves this instance unchanged,
            // so callers must check the result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop breaks after its first pass, so only row 0 is read. For example, a table of
            // three rows fills the entity from row 0 and ignores rows 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }

            // Returns this same instance, now filled, so the call can be chained or compared by
            // reference with the entity it was called on.
            return this;
        }
        #endregion
        #region 得到列表
        /// <summary>
        /// Makes a separate new entity for each row, in table order, and never changes the instance
        /// it is called on. An empty table gives an empty list. A null table throws when Rows is
        /// read, because nothing guards against it here.
        /// </summary>
        public List<tRoomUseInOrderDetailEntity> GetList(DataTable dataTable)
        {
            List<tRoomUseInOrderDetailEntity> list = new List<tRoomUseInOrderDetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Goes through the DataRow constructor, so each element is filled by
                // GetFrom(DataRow) with the same column rules.
                list.Add(new tRoomUseInOrderDetailEntity(dataRow));
            }
            return list;
        }


        /// <summary>
        /// Overwrites all 23 properties from the row, whatever they held before, and then returns
        /// this. Each value is passed through ConvertToString, ConvertToDateTime or ConvertToInt
        /// according to the property's type.
        /// </summary>
        public tRoomUseInOrderDetailEntity GetFrom(DataRow dataRow)
		{
			Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
			RoomID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomID]);
			RoomText = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
			RoomArea = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
			MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
			RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
			// Only the dates held as DateTime? (LoginDate, CreateOn, ModifiedOn) use
			// ConvertToDateTime; BeginLenDate and EndDate next to it stay strings.
			LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
			BeginLenDate = BaseBusinessLogic.ConvertToString(dataRow[FieldBeginLenDate]);
			EndDate = BaseBusinessLogic.ConvertToString(dataRow[FieldEndDate]);
			// The four int? properties (Days, Enabled, DeletionStateCode, SortCode) all go through
			// ConvertToInt.
			Days = BaseBusinessLogic.ConvertToInt(dataRow[FieldDays]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets the constructors and GetSingle use one call both to fill the
			// instance and to hand it back.
			return this;
		}
		
		/// <summary>
		/// Same mapping as the DataRow overload, using the same Field* names and converters. When a
		/// column is added, add its field, property and Field* constant, and a line in both GetFrom
		/// overloads, so the two ways of loading stay equal.
		/// </summary>
		public tRoomUseInOrderDetailEntity GetFrom(IDataReader dataReader)
		{
			// Reader values are read by column name, so the query behind the reader must return
			// every mapped column under exactly these names, in any order.
			Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
			RoomID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomID]);
			RoomText = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
			RoomArea = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
			MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
			RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
			LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
			BeginLenDate = BaseBusinessLogic.ConvertToString(dataReader[FieldBeginLenDate]);
			EndDate = BaseBusinessLogic.ConvertToString(dataReader[FieldEndDate]);
			Days = BaseBusinessLogic.ConvertToInt(dataReader[FieldDays]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Returns the instance it filled; the reader stays open and on the same record, so
			// closing it is left to the caller.
			return this;
		}


		#endregion

		
		#region 字段名
        /// <summary>
        /// 主键(System.String)[Id]
        /// </summary>
		[NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code(System.String)[Code]
        /// </summary>
		[NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// name(System.String)[Name]
        /// </summary>
		[NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 预留单号(System.String)[OrderID]
        /// </summary>
		[NonSerialized]
        public static string FieldOrderID = "OrderID";

        /// <summary>
        /// 房间ID(System.String)[RoomID]
        /// </summary>
		[NonSerialized]
        public static string FieldRoomID = "RoomID";

        /// <summary>
        /// 房间编号(System.String)[RoomText]
        /// </summary>
		[NonSerialized]
        public static string FieldRoomText = "RoomText";

        /// <summary>
        /// 房间楼层(System.String)[RoomArea]
        /// </summary>
		[NonSerialized]
        public static string FieldRoomArea = "RoomArea";

        /// <summary>
        /// 所属门店(System.String)[MerchantID]
        /// </summary>
		[NonSerialized]
        public static string FieldMerchantID = "MerchantID";

        /// <summary>
        /// 房间类型(System.String)[RoomTypeID]
        /// </summary>
		[NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

        /// <summary>
        /// 登记日期(System.DateTime)[LoginDate]
        /// </summary>
		[NonSerialized]
        public static string FieldLoginDate = "LoginDate";

        /// <summary>
        /// 起始日期时间(System.String)[BeginLenDate]
        /// </summary>
		[NonSerialized]
        public static string FieldBeginLenDate = "BeginLenDate";

        /// <summary>
        /// 计划退房日期(System.String)[EndDate]
        /// </summary>
		[NonSerialized]
        public static string FieldEndDate = "EndDate";

        /// <summary>
        /// 天数(System.Int32)[Days]
        /// </summary>
		[NonSerialized]
        public static string FieldDays = "Days";

        /// <summary>
        /// 有效(System.Int32)[Enabled]
        /// </summary>
		[NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记(System.Int32)[DeletionStateCode]
        /// </summary>
		[NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码(System.Int32)[SortCode]
        /// </summary>
		[NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注(System.String)[Description]
        /// </summary>
		[NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建用户(System.String)[CreateBy]
        /// </summary>
		[NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 创建日期(System.DateTime)[CreateOn]
        /// </summary>
		[NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键(System.String)[CreateUserId]
        /// </summary>
		[NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 修改日期(System.DateTime)[ModifiedOn]
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键(System.String)[ModifiedUserId]
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户(System.String)[ModifiedBy]
        /// </summary>
		[NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		#endregion
	}
}
