/*
 * Maps database records of the table named by TableName onto typed objects, one property per
 * column, and maps a whole DataTable onto a list of them. Every constructor except the empty one
 * hands its input straight to GetFrom or GetSingle, and GetSingle and GetList both end up in the
 * DataRow overload of GetFrom. The two GetFrom overloads read the same 34 columns in the same
 * order, looking each one up by a static Field* name and converting it with a BaseBusinessLogic
 * helper into a string, int?, decimal? or DateTime? property. The Field* names are static and not
 * readonly, so they are shared state: reassigning one changes which column every instance reads,
 * in both overloads at once.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.ComponentModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tRoomUseInDetailEntity
	/// </summary>
    [Serializable]
    public class tRoomUseInDetailEntity : BaseEntity
    {
		#region 构造函数
        /// <summary>
        /// tRoomUseInDetailEntity
        /// </summary>
        public tRoomUseInDetailEntity()
        {
        }

        /// <summary>
        /// Fills the new entity from one DataRow by calling the DataRow overload of GetFrom, so
        /// every property is set before the constructor returns.
        /// </summary>
        public tRoomUseInDetailEntity(DataRow dataRow)
        {
            // The returned reference is this same object, so the result can be ignored here.
            this.GetFrom(dataRow);
        }

		/// <summary>
		/// Fills the new entity from the record the reader is currently positioned on; the reader
		/// is not advanced, so the caller must already have called Read.
		/// </summary>
		public tRoomUseInDetailEntity(IDataReader dataReader)
        {
            // Uses the IDataReader overload, which reads the same columns as the DataRow overload.
            this.GetFrom(dataReader);
        }

		/// <summary>
		/// Builds the entity from the first row of a table through GetSingle.
		/// </summary>
		public tRoomUseInDetailEntity(DataTable dataTable)
        {
            // GetSingle returns null for a null or empty table, but a constructor cannot return
            // null, so in that case the result is dropped and the object keeps its default null
            // properties.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Copies the first row of the table into this object and returns this object, or null when
        /// there is nothing to copy; no new entity is created.
        /// </summary>
        public tRoomUseInDetailEntity GetSingle(DataTable dataTable)
        {
			// The null check comes first because reading Rows on a null table would throw; an
			// empty table is treated the same way.
			if(dataTable == null || dataTable.Rows.Count == 0)
            {
                // On this path the properties of this object are left exactly as they were.
                return null;
            }
            // Rows has no guaranteed single element, so the loop only serves to reach the first
            // row safely.
            foreach(DataRow dataRow in dataTable.Rows )
            {
                // Overwrites every mapped property of this object with values from the first row.
                this.GetFrom(dataRow);
                // Stops after the first row, so extra rows are ignored; for a table with three
                // rows, only row 0 is mapped and rows 1 and 2 are never read.
                break;
            }            
            // Returns the same instance it was called on, so the caller's object and the return
            // value are one object.
            return this;
        }

        /// <summary>
        /// Turns every row of the table into its own entity; it never reads or changes the instance
        /// it is called on.
        /// </summary>
        public List<tRoomUseInDetailEntity> GetList(DataTable dataTable)
        {
            // An empty table yields this empty list rather than null.
            List<tRoomUseInDetailEntity> entityList = new List<tRoomUseInDetailEntity>();
            // Unlike GetSingle there is no null check, so a null table throws
            // NullReferenceException here.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A fresh entity for each row keeps the list items independent; list order follows
                // row order.
                entityList.Add(new tRoomUseInDetailEntity(dataRow));
            }
            // The list holds exactly one entity per row, for example five rows give five entities.
            return entityList;
        }

        /// <summary>
        /// Overwrites every mapped property of this object from one DataRow and returns this
        /// object, so calls can be chained.
        /// </summary>
        public tRoomUseInDetailEntity GetFrom(DataRow dataRow)
        {
            // Each value is looked up by the column name held in the matching Field* field; if the
            // row's table has no such column, the DataRow indexer throws ArgumentException and the
            // properties already assigned keep their new values.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            // Key and reference columns such as OrderID, RoomID and MerchantID are kept as
            // strings, not numbers.
            OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
            RoomID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
            RoomArea = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            // Numeric codes are converted to int? through ConvertToInt; only a nullable property
            // can also hold null.
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            // BillDateTime is converted to a DateTime?, while BillDate just below stays a string,
            // so the two date-like columns are handled differently.
            BillDateTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBillDateTime]);
            // BillDate is copied as text with no date parsing.
            BillDate = BaseBusinessLogic.ConvertToString(dataRow[FieldBillDate]);
            PayBillID = BaseBusinessLogic.ConvertToString(dataRow[FieldPayBillID]);
            Orderno = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]);
            PriceType = BaseBusinessLogic.ConvertToString(dataRow[FieldPriceType]);
            // Money values are converted with ConvertToDecimal into decimal? properties.
            LowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLowPrice]);
            DefaultPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDefaultPrice]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
            PayState = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayState]);
            OldBillID = BaseBusinessLogic.ConvertToString(dataRow[FieldOldBillID]);
            Kindno = BaseBusinessLogic.ConvertToString(dataRow[FieldKindno]);
            // ICount holds a count, converted to int?.
            ICount = BaseBusinessLogic.ConvertToInt(dataRow[FieldICount]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            // AllMoney is copied from its own column and is not computed here from Price and
            // ICount; with ICount 2 and Price 150, this code stores whatever AllMoney the row
            // holds rather than 300.
            AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney]);
            // TRoomUseInMain is read as a string, not as a linked entity.
            TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[FieldTRoomUseInMain]);
            // Enabled is converted with ConvertToInt, so it is an int? here and not a bool.
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            // DeletionStateCode and SortCode are read like any other int column; this method
            // applies no filter based on them.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // Audit timestamps CreateOn and ModifiedOn are converted to DateTime? like
            // BillDateTime.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets GetSingle and the constructors reuse the filled instance
			// directly.
			return this;
        }

        /// <summary>
        /// Mirror of the DataRow overload for a data reader: it reads only the current record and
        /// leaves the reader's position unchanged.
        /// </summary>
        public tRoomUseInDetailEntity GetFrom(IDataReader dataReader)
        {
            // Columns are read by name through the reader's indexer, so column order in the query
            // does not matter, but each name in the Field* fields must be present in the result
            // set.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
            RoomID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
            RoomArea = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            // The same conversion helper is used per column as in the DataRow overload, so both
            // sources give the same property types.
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            // BillDateTime becomes a DateTime?, while BillDate below stays text, just as in the
            // DataRow overload.
            BillDateTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBillDateTime]);
            BillDate = BaseBusinessLogic.ConvertToString(dataReader[FieldBillDate]);
            PayBillID = BaseBusinessLogic.ConvertToString(dataReader[FieldPayBillID]);
            Orderno = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]);
            PriceType = BaseBusinessLogic.ConvertToString(dataReader[FieldPriceType]);
            LowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLowPrice]);
            DefaultPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDefaultPrice]);
            // RoomTypeID is kept as a string, like the other identifier columns.
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
            PayState = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayState]);
            OldBillID = BaseBusinessLogic.ConvertToString(dataReader[FieldOldBillID]);
            Kindno = BaseBusinessLogic.ConvertToString(dataReader[FieldKindno]);
            ICount = BaseBusinessLogic.ConvertToInt(dataReader[FieldICount]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            // As in the DataRow overload, AllMoney is taken as stored and not recalculated.
            AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney]);
            TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[FieldTRoomUseInMain]);
            // Enabled is an int? here as well.
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            // CreateOn uses the DateTime conversion, matching ModifiedOn further down.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Returns this instance, matching the DataRow overload.
			return this;
        }
		#endregion
		
		#region 公共属性
		
        /// <summary>
        /// TableName
        /// </summary>
        [NonSerialized] public static string TableName = "tRoomUseInDetail";
        /// <summary>
        /// Static and not readonly, so a single value is shared by every instance, and an
        /// assignment anywhere changes it for all of them.
        /// </summary>
        [NonSerialized] public static bool keyIsIdentity = false;

        /// <summary>
        /// 主键
        ///</summary>		
        [ColumnAttribute("Id", "主键")]
		public string Id { get; set; }
        
        /// <summary>
        /// Code
        ///</summary>		
        [ColumnAttribute("Code", "Code")]
		public string Code { get; set; }
        
        /// <summary>
        /// 名称
        ///</summary>		
        [ColumnAttribute("Name", "名称")]
		public string Name { get; set; }
        
        /// <summary>
        /// 预订单号
        ///</summary>		
        [ColumnAttribute("OrderID", "预订单号")]
		public string OrderID { get; set; }
        
        /// <summary>
        /// 房间ID
        ///</summary>		
        [ColumnAttribute("RoomID", "房间ID")]
		public string RoomID { get; set; }
        
        /// <summary>
        /// 房间编号
        ///</summary>		
        [ColumnAttribute("RoomText", "房间编号")]
		public string RoomText { get; set; }
        
        /// <summary>
        /// 房间楼层
        ///</summary>		
        [ColumnAttribute("RoomArea", "房间楼层")]
		public string RoomArea { get; set; }
        
        /// <summary>
        /// 所属门店
        ///</summary>		
        [ColumnAttribute("MerchantID", "所属门店")]
		public string MerchantID { get; set; }
        
        /// <summary>
        /// 消费类型
        ///</summary>		
        [ColumnAttribute("BillType", "消费类型")]
		public int? BillType { get; set; }
        
        /// <summary>
        /// 夜审时间
        ///</summary>		
        [ColumnAttribute("BillDateTime", "夜审时间")]
		public DateTime? BillDateTime { get; set; }
        
        /// <summary>
        /// 使用日期
        ///</summary>		
        [ColumnAttribute("BillDate", "使用日期")]
		public string BillDate { get; set; }
        
        /// <summary>
        /// 门票票号
        ///</summary>		
        [ColumnAttribute("PayBillID", "门票票号")]
		public string PayBillID { get; set; }
        
        /// <summary>
        /// 售票单号
        ///</summary>		
        [ColumnAttribute("Orderno", "售票单号")]
		public string Orderno { get; set; }
        
        /// <summary>
        /// 价格类型
        ///</summary>		
        [ColumnAttribute("PriceType", "价格类型")]
		public string PriceType { get; set; }
        
        /// <summary>
        /// 最低价格
        ///</summary>		
        [ColumnAttribute("LowPrice", "最低价格")]
		public decimal? LowPrice { get; set; }
        
        /// <summary>
        /// 默认价格
        ///</summary>		
        [ColumnAttribute("DefaultPrice", "默认价格")]
		public decimal? DefaultPrice { get; set; }
        
        /// <summary>
        /// 房间类型
        ///</summary>		
        [ColumnAttribute("RoomTypeID", "房间类型")]
		public string RoomTypeID { get; set; }
        
        /// <summary>
        /// 状态
        ///</summary>		
        [ColumnAttribute("PayState", "状态")]
		public int? PayState { get; set; }
        
        /// <summary>
        /// 退款单号
        ///</summary>		
        [ColumnAttribute("OldBillID", "退款单号")]
		public string OldBillID { get; set; }
        
        /// <summary>
        /// 消费票类
        ///</summary>		
        [ColumnAttribute("Kindno", "消费票类")]
		public string Kindno { get; set; }
        
        /// <summary>
        /// 数量
        ///</summary>		
        [ColumnAttribute("ICount", "数量")]
		public int? ICount { get; set; }
        
        /// <summary>
        /// 消费价格
        ///</summary>		
        [ColumnAttribute("Price", "消费价格")]
		public decimal? Price { get; set; }
        
        /// <summary>
        /// 合计金额
        ///</summary>		
        [ColumnAttribute("AllMoney", "合计金额")]
		public decimal? AllMoney { get; set; }
        
        /// <summary>
        /// 酒店订单ID
        ///</summary>		
        [ColumnAttribute("TRoomUseInMain", "酒店订单ID")]
		public string TRoomUseInMain { get; set; }
        
        /// <summary>
        /// 支付状态
        ///</summary>		
        [ColumnAttribute("Enabled", "支付状态")]
		public int? Enabled { get; set; }
        
        /// <summary>
        /// 删除标记
        ///</summary>		
        [ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode { get; set; }
        
        /// <summary>
        /// 排序码
        ///</summary>		
        [ColumnAttribute("SortCode", "排序码")]
		public int? SortCode { get; set; }
        
        /// <summary>
        /// 消费明细
        ///</summary>		
        [ColumnAttribute("Description", "消费明细")]
		public string Description { get; set; }
        
        /// <summary>
        /// 创建用户
        ///</summary>		
        [ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy { get; set; }
        
        /// <summary>
        /// 创建日期
        ///</summary>		
        [ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn { get; set; }
        
        /// <summary>
        /// 创建用户主键
        ///</summary>		
        [ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId { get; set; }
        
        /// <summary>
        /// 修改日期
        ///</summary>		
        [ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn { get; set; }
        
        /// <summary>
        /// 修改用户主键
        ///</summary>		
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId { get; set; }
        
        /// <summary>
        /// 修改用户
        ///</summary>		
        [ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy { get; set; }

		#endregion
		
		#region 字段名
		
        /// <summary>
        /// 主键 Id
        /// </summary>
        [NonSerialized] public static string FieldId = "Id";

        /// <summary>
        /// Code Code
        /// </summary>
        [NonSerialized] public static string FieldCode = "Code";

        /// <summary>
        /// 名称 Name
        /// </summary>
        [NonSerialized] public static string FieldName = "Name";

        /// <summary>
        /// 预订单号 OrderID
        /// </summary>
        [NonSerialized] public static string FieldOrderID = "OrderID";

        /// <summary>
        /// 房间ID RoomID
        /// </summary>
        [NonSerialized] public static string FieldRoomID = "RoomID";

        /// <summary>
        /// 房间编号 RoomText
        /// </summary>
        [NonSerialized] public static string FieldRoomText = "RoomText";

        /// <summary>
        /// 房间楼层 RoomArea
        /// </summary>
        [NonSerialized] public static string FieldRoomArea = "RoomArea";

        /// <summary>
        /// 所属门店 MerchantID
        /// </summary>
        [NonSerialized] public static string FieldMerchantID = "MerchantID";

        /// <summary>
        /// 消费类型 BillType
        /// </summary>
        [NonSerialized] public static string FieldBillType = "BillType";

        /// <summary>
        /// 夜审时间 BillDateTime
        /// </summary>
        [NonSerialized] public static string FieldBillDateTime = "BillDateTime";

        /// <summary>
        /// 使用日期 BillDate
        /// </summary>
        [NonSerialized] public static string FieldBillDate = "BillDate";

        /// <summary>
        /// 门票票号 PayBillID
        /// </summary>
        [NonSerialized] public static string FieldPayBillID = "PayBillID";

        /// <summary>
        /// 售票单号 Orderno
        /// </summary>
        [NonSerialized] public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 价格类型 PriceType
        /// </summary>
        [NonSerialized] public static string FieldPriceType = "PriceType";

        /// <summary>
        /// 最低价格 LowPrice
        /// </summary>
        [NonSerialized] public static string FieldLowPrice = "LowPrice";

        /// <summary>
        /// 默认价格 DefaultPrice
        /// </summary>
        [NonSerialized] public static string FieldDefaultPrice = "DefaultPrice";

        /// <summary>
        /// 房间类型 RoomTypeID
        /// </summary>
        [NonSerialized] public static string FieldRoomTypeID = "RoomTypeID";

        /// <summary>
        /// 状态 PayState
        /// </summary>
        [NonSerialized] public static string FieldPayState = "PayState";

        /// <summary>
        /// 退款单号 OldBillID
        /// </summary>
        [NonSerialized] public static string FieldOldBillID = "OldBillID";

        /// <summary>
        /// 消费票类 Kindno
        /// </summary>
        [NonSerialized] public static string FieldKindno = "Kindno";

        /// <summary>
        /// 数量 ICount
        /// </summary>
        [NonSerialized] public static string FieldICount = "ICount";

        /// <summary>
        /// 消费价格 Price
        /// </summary>
        [NonSerialized] public static string FieldPrice = "Price";

        /// <summary>
        /// 合计金额 AllMoney
        /// </summary>
        [NonSerialized] public static string FieldAllMoney = "AllMoney";

        /// <summary>
        /// 酒店订单ID TRoomUseInMain
        /// </summary>
        [NonSerialized] public static string FieldTRoomUseInMain = "TRoomUseInMain";

        /// <summary>
        /// 支付状态 Enabled
        /// </summary>
        [NonSerialized] public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记 DeletionStateCode
        /// </summary>
        [NonSerialized] public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码 SortCode
        /// </summary>
        [NonSerialized] public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 消费明细 Description
        /// </summary>
        [NonSerialized] public static string FieldDescription = "Description";

        /// <summary>
        /// 创建用户 CreateBy
        /// </summary>
        [NonSerialized] public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 创建日期 CreateOn
        /// </summary>
        [NonSerialized] public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键 CreateUserId
        /// </summary>
        [NonSerialized] public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 修改日期 ModifiedOn
        /// </summary>
        [NonSerialized] public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键 ModifiedUserId
        /// </summary>
        [NonSerialized] public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户 ModifiedBy
        /// </summary>
        [NonSerialized] public static string FieldModifiedBy = "ModifiedBy";

		#endregion
    }
}
