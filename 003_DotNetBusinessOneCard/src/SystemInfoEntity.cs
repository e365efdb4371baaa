/*
 * Maps rows of the SystemInfo table onto a serializable entity whose nullable properties each hold
 * one setting column. Data comes in through the constructors or the public GetSingle, GetList and
 * GetFrom methods. The DataTable constructor and GetSingle copy only the first row, and GetList
 * builds a new entity for each row. Both GetFrom overloads read every column by the name held in
 * the matching static Field constant and convert it with a BaseBusinessLogic helper. Because the
 * column names live only in those shared static strings, adding a column means adding a property,
 * a Field constant and one line in each GetFrom overload, in the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// SystemInfoEntity
	/// </summary>
	[Serializable]
	public class SystemInfoEntity : BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every property at its default, which is null for each nullable value and each
		/// string. The object can then be filled by hand or by a later GetFrom call.
		/// </summary>
		public SystemInfoEntity()
		{}

		/// <summary>
		/// Copies the given row straight away through GetFrom. The row's table must contain every
		/// column GetFrom looks up, because the DataRow indexer throws on an unknown column name.
		/// </summary>
		public SystemInfoEntity(DataRow dataRow)
		{
			GetFrom(dataRow);
		}

		/// <summary>
		/// Reads the record the reader points at right now. The caller must already have called
		/// Read() and got true. This constructor never advances the reader, so a loop over results
		/// calls Read() once for each new entity.
		/// </summary>
		public SystemInfoEntity(IDataReader dataReader)
		{
			GetFrom(dataReader);
		}

		/// <summary>
		/// The value GetSingle returns is thrown away here, and a constructor cannot yield null. A
		/// null or empty table therefore gives back an entity whose properties are all still null,
		/// not a missing object.
		/// </summary>
		public SystemInfoEntity(DataTable dataTable)
		{
			GetSingle(dataTable);
		}
		#endregion

		#region 扩展操作
		/// <summary>
		/// 从一个DataTable实体里获取第一条记录
		/// </summary>
		/// <param name="dataTable">DataTable实体</param>
		public SystemInfoEntity GetSingle(DataTable dataTable)
		{
			// Both cases return null without touching this instance, so any values it already held
			// stay as they were.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			// foreach followed by an immediate break reads only Rows[0]. For a table of three
			// rows, rows 1 and 2 are ignored.
			foreach (DataRow dr in dataTable.Rows)
			{
				GetFrom(dr);
				// Without this break, every row would be copied into the same instance in turn and
				// the last row's values would be the ones left.
				break;
			}
			// Returns the instance that was just filled, not a copy, so the caller's reference and
			// the result are the same object.
			return this;
		}

		/// <summary>
		/// 从一个DataTable实体里获取列表记录
		/// </summary>
		/// <param name="dataTable">DataTable实体</param>
		public List<SystemInfoEntity> GetList(DataTable dataTable)
		{
			List<SystemInfoEntity> objs = new List<SystemInfoEntity>();
			// Unlike GetSingle, there is no null check here. A null table throws
			// NullReferenceException when Rows is read, while an empty table yields an empty list.
			foreach (DataRow dr in dataTable.Rows)
			{
				// Each row gets its own new entity through the DataRow constructor. The instance
				// GetList is called on only acts as a starting point, and its own properties never
				// change.
				objs.Add(new SystemInfoEntity(dr));
			}
			// The list keeps the table's row order: row 0 becomes objs[0]. A table of 3 rows gives
			// 3 separate entities in the same order.
			return objs;
		}

		/// <summary>
		/// 将DataRow转化成实体对象
		/// </summary>
		/// <param name="dataRow">DataRow实体</param>
		public SystemInfoEntity GetFrom(DataRow dataRow)
		{
			// Each property is read by the column name stored in its static Field constant and
			// passed through the BaseBusinessLogic converter that matches the property type: int,
			// string, decimal or DateTime. The DataRow indexer throws ArgumentException when a
			// name is not a column of the row's table, so the source query must select every
			// column listed here. Returns this so the call can be chained.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);

			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);

			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);

			LockerOnlyOneCard = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerOnlyOneCard]);

			PayMultiType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayMultiType]);

			EdtSettleTicket = BaseBusinessLogic.ConvertToInt(dataRow[FieldEdtSettleTicket]);

			// SettleTicketDiscount is converted as a string, not as a decimal like BuKaPrice, so
			// the entity keeps the column's text as it is. Any arithmetic on it needs a separate
			// parse.
			SettleTicketDiscount = BaseBusinessLogic.ConvertToString(dataRow[FieldSettleTicketDiscount]);

			// BuKaPrice is one of only three decimal conversions, together with MobileRate and
			// MobileRate2 at the end. Every other column is read as int, string or DateTime.
			BuKaPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBuKaPrice]);

			BuKaChargeMoneyWay = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuKaChargeMoneyWay]);

			BuKaPriceOnCardType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuKaPriceOnCardType]);

			SysRepEdt = BaseBusinessLogic.ConvertToInt(dataRow[FieldSysRepEdt]);

			MoneyType = BaseBusinessLogic.ConvertToInt(dataRow[FieldMoneyType]);

			// Enabled and DeletionStateCode are read through ConvertToInt like the other numeric
			// settings, so they end up as int? rather than bool.
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);

			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);

			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);

			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);

			// CreateOn, ModifiedOn and XM_LastUploadTime are the only three columns that go
			// through ConvertToDateTime.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);

			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);

			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);

			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);

			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);

			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);

			CZCOM = BaseBusinessLogic.ConvertToString(dataRow[FieldCZCOM]);

			// CZRate is read as a string while CZMode on the next line is read as an int. The
			// converter chosen for each line must match the declared property type, or the
			// assignment will not compile.
			CZRate = BaseBusinessLogic.ConvertToString(dataRow[FieldCZRate]);

			CZMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZMode]);

			IDAddrPre = BaseBusinessLogic.ConvertToString(dataRow[FieldIDAddrPre]);

			CheckTicketEndTime = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckTicketEndTime]);

			TicketPrintEndTime = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketPrintEndTime]);

			CompanyNM = BaseBusinessLogic.ConvertToString(dataRow[FieldCompanyNM]);

			SoftNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSoftNM]);

			AreaNM = BaseBusinessLogic.ConvertToString(dataRow[FieldAreaNM]);

			CompanyPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldCompanyPhone]);

			MobilePayMaxTime = BaseBusinessLogic.ConvertToInt(dataRow[FieldMobilePayMaxTime]);

			MakeTicketMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldMakeTicketMode]);

			ShowDebugLog = BaseBusinessLogic.ConvertToInt(dataRow[FieldShowDebugLog]);

			PrintInterval = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrintInterval]);

			ActPrint = BaseBusinessLogic.ConvertToInt(dataRow[FieldActPrint]);

			OnetTicketInAllLimit = BaseBusinessLogic.ConvertToInt(dataRow[FieldOnetTicketInAllLimit]);

			ServerIP = BaseBusinessLogic.ConvertToString(dataRow[FieldServerIP]);

			// ServerPort, TcpPort2 and HttpPort2 are all read as strings, whereas MeluxPort
			// further down is read as an int. Code that needs one of these as a number must
			// convert it itself.
			ServerPort = BaseBusinessLogic.ConvertToString(dataRow[FieldServerPort]);

			ServerIP2 = BaseBusinessLogic.ConvertToString(dataRow[FieldServerIP2]);

			TcpPort2 = BaseBusinessLogic.ConvertToString(dataRow[FieldTcpPort2]);

			HttpPort2 = BaseBusinessLogic.ConvertToString(dataRow[FieldHttpPort2]);

			AutoSaleMachineNotice = BaseBusinessLogic.ConvertToString(dataRow[FieldAutoSaleMachineNotice]);

			BCZCancel = BaseBusinessLogic.ConvertToInt(dataRow[FieldBCZCancel]);

			BCZCancelAudit = BaseBusinessLogic.ConvertToInt(dataRow[FieldBCZCancelAudit]);

			BXFCancel = BaseBusinessLogic.ConvertToInt(dataRow[FieldBXFCancel]);

			BXFCancelAudit = BaseBusinessLogic.ConvertToInt(dataRow[FieldBXFCancelAudit]);

			BChangeCheckDate = BaseBusinessLogic.ConvertToInt(dataRow[FieldBChangeCheckDate]);

			XFCZLatestFirst = BaseBusinessLogic.ConvertToInt(dataRow[FieldXFCZLatestFirst]);

			TPNeedAudit = BaseBusinessLogic.ConvertToInt(dataRow[FieldTPNeedAudit]);

			ExpireTicketBack = BaseBusinessLogic.ConvertToInt(dataRow[FieldExpireTicketBack]);

			Refundanlysale = BaseBusinessLogic.ConvertToInt(dataRow[FieldRefundanlysale]);

			CanBuPiao = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanBuPiao]);

			AccountbackAudit = BaseBusinessLogic.ConvertToInt(dataRow[FieldAccountbackAudit]);

			AutoSaleMachine_QRCodeType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAutoSaleMachine_QRCodeType]);

			AutoSalePayQuDao = BaseBusinessLogic.ConvertToInt(dataRow[FieldAutoSalePayQuDao]);

			CheckDSOrder = BaseBusinessLogic.ConvertToInt(dataRow[FieldCheckDSOrder]);

			OrderPreGet = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderPreGet]);

			ICCardBackStock = BaseBusinessLogic.ConvertToInt(dataRow[FieldICCardBackStock]);

			LimiteEquipment = BaseBusinessLogic.ConvertToInt(dataRow[FieldLimiteEquipment]);

			RealNameSaleOne = BaseBusinessLogic.ConvertToInt(dataRow[FieldRealNameSaleOne]);

			XM_SumCode = BaseBusinessLogic.ConvertToString(dataRow[FieldXM_SumCode]);

			XM_UploadTime = BaseBusinessLogic.ConvertToString(dataRow[FieldXM_UploadTime]);

			// XM_LastUploadTime is a DateTime?, while the XM_UploadTime just above it is kept as a
			// string.
			XM_LastUploadTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldXM_LastUploadTime]);

			MeluxPort = BaseBusinessLogic.ConvertToInt(dataRow[FieldMeluxPort]);

			SeatUseColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUseColor]);

			SeatUnUseColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUnUseColor]);

			SeatUseFontColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUseFontColor]);

			SeatUnUseFontColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUnUseFontColor]);

			SeatUnValiColor = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatUnValiColor]);

			SeatSize = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatSize]);

			DaoHanVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldDaoHanVersion]);

			SeatTextSize = BaseBusinessLogic.ConvertToInt(dataRow[FieldSeatTextSize]);

			ServerKey = BaseBusinessLogic.ConvertToInt(dataRow[FieldServerKey]);

			ServerParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldServerParentID]);

			MeluxServerUrl = BaseBusinessLogic.ConvertToString(dataRow[FieldMeluxServerUrl]);

			PrintIDType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrintIDType]);

			BigDataShowVersion = BaseBusinessLogic.ConvertToInt(dataRow[FieldBigDataShowVersion]);

			QuanYuTong = BaseBusinessLogic.ConvertToInt(dataRow[FieldQuanYuTong]);

			PrintModel = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrintModel]);
			// These five columns are read after PrintModel in the same order as their properties
			// and Field constants. Like every line above, each must also appear in the IDataReader
			// overload so that both paths fill the same properties.
			HotelBuildTime = BaseBusinessLogic.ConvertToString(dataRow[FieldHotelBuildTime]);
			HotelBuildType = BaseBusinessLogic.ConvertToInt(dataRow[FieldHotelBuildType]);
			DefaultMobilePay = BaseBusinessLogic.ConvertToInt(dataRow[FieldDefaultMobilePay]);
			MobileRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMobileRate]);
			MobileRate2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMobileRate2]);
			// The method has no try/catch. One failing conversion or missing column stops it
			// partway, leaving the properties already assigned overwritten and the later ones
			// unchanged.
			return this;
		}

		/// <summary>
		/// 将IDataReader转化成实体对象
		/// </summary>
		/// <param name="dataReader">IDataReader实体</param>
		public SystemInfoEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors the DataRow overload line for line, but reads from the reader's current
			// record. How a missing column is reported depends on the data provider's indexer. The
			// reader is neither advanced nor closed here, so calling Read() and disposing the
			// reader stay with the caller.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);

			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);

			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);

			LockerOnlyOneCard = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerOnlyOneCard]);

			PayMultiType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayMultiType]);

			EdtSettleTicket = BaseBusinessLogic.ConvertToInt(dataReader[FieldEdtSettleTicket]);

			SettleTicketDiscount = BaseBusinessLogic.ConvertToString(dataReader[FieldSettleTicketDiscount]);

			// The converter for each column here must stay the same as in the DataRow overload.
			// Otherwise an entity built from a reader would hold a different type or value than
			// one built from a row of the same data.
			BuKaPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBuKaPrice]);

			BuKaChargeMoneyWay = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuKaChargeMoneyWay]);

			BuKaPriceOnCardType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuKaPriceOnCardType]);

			SysRepEdt = BaseBusinessLogic.ConvertToInt(dataReader[FieldSysRepEdt]);

			MoneyType = BaseBusinessLogic.ConvertToInt(dataReader[FieldMoneyType]);

			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);

			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);

			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);

			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);

			// The same three DateTime conversions as the DataRow path: CreateOn, ModifiedOn and
			// XM_LastUploadTime.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);

			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);

			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);

			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);

			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);

			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);

			CZCOM = BaseBusinessLogic.ConvertToString(dataReader[FieldCZCOM]);

			CZRate = BaseBusinessLogic.ConvertToString(dataReader[FieldCZRate]);

			CZMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZMode]);

			IDAddrPre = BaseBusinessLogic.ConvertToString(dataReader[FieldIDAddrPre]);

			CheckTicketEndTime = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckTicketEndTime]);

			TicketPrintEndTime = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketPrintEndTime]);

			CompanyNM = BaseBusinessLogic.ConvertToString(dataReader[FieldCompanyNM]);

			SoftNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSoftNM]);

			AreaNM = BaseBusinessLogic.ConvertToString(dataReader[FieldAreaNM]);

			CompanyPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldCompanyPhone]);

			MobilePayMaxTime = BaseBusinessLogic.ConvertToInt(dataReader[FieldMobilePayMaxTime]);

			MakeTicketMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldMakeTicketMode]);

			ShowDebugLog = BaseBusinessLogic.ConvertToInt(dataReader[FieldShowDebugLog]);

			PrintInterval = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrintInterval]);

			ActPrint = BaseBusinessLogic.ConvertToInt(dataReader[FieldActPrint]);

			OnetTicketInAllLimit = BaseBusinessLogic.ConvertToInt(dataReader[FieldOnetTicketInAllLimit]);

			// Server addresses and ports are read as strings here too, matching the DataRow
			// overload.
			ServerIP = BaseBusinessLogic.ConvertToString(dataReader[FieldServerIP]);

			ServerPort = BaseBusinessLogic.ConvertToString(dataReader[FieldServerPort]);

			ServerIP2 = BaseBusinessLogic.ConvertToString(dataReader[FieldServerIP2]);

			TcpPort2 = BaseBusinessLogic.ConvertToString(dataReader[FieldTcpPort2]);

			HttpPort2 = BaseBusinessLogic.ConvertToString(dataReader[FieldHttpPort2]);

			AutoSaleMachineNotice = BaseBusinessLogic.ConvertToString(dataReader[FieldAutoSaleMachineNotice]);

			BCZCancel = BaseBusinessLogic.ConvertToInt(dataReader[FieldBCZCancel]);

			BCZCancelAudit = BaseBusinessLogic.ConvertToInt(dataReader[FieldBCZCancelAudit]);

			BXFCancel = BaseBusinessLogic.ConvertToInt(dataReader[FieldBXFCancel]);

			BXFCancelAudit = BaseBusinessLogic.ConvertToInt(dataReader[FieldBXFCancelAudit]);

			BChangeCheckDate = BaseBusinessLogic.ConvertToInt(dataReader[FieldBChangeCheckDate]);

			XFCZLatestFirst = BaseBusinessLogic.ConvertToInt(dataReader[FieldXFCZLatestFirst]);

			TPNeedAudit = BaseBusinessLogic.ConvertToInt(dataReader[FieldTPNeedAudit]);

			ExpireTicketBack = BaseBusinessLogic.ConvertToInt(dataReader[FieldExpireTicketBack]);

			Refundanlysale = BaseBusinessLogic.ConvertToInt(dataReader[FieldRefundanlysale]);

			CanBuPiao = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanBuPiao]);

			AccountbackAudit = BaseBusinessLogic.ConvertToInt(dataReader[FieldAccountbackAudit]);

			AutoSaleMachine_QRCodeType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAutoSaleMachine_QRCodeType]);

			AutoSalePayQuDao = BaseBusinessLogic.ConvertToInt(dataReader[FieldAutoSalePayQuDao]);

			CheckDSOrder = BaseBusinessLogic.ConvertToInt(dataReader[FieldCheckDSOrder]);

			OrderPreGet = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderPreGet]);

			ICCardBackStock = BaseBusinessLogic.ConvertToInt(dataReader[FieldICCardBackStock]);

			LimiteEquipment = BaseBusinessLogic.ConvertToInt(dataReader[FieldLimiteEquipment]);

			RealNameSaleOne = BaseBusinessLogic.ConvertToInt(dataReader[FieldRealNameSaleOne]);

			XM_SumCode = BaseBusinessLogic.ConvertToString(dataReader[FieldXM_SumCode]);

			XM_UploadTime = BaseBusinessLogic.ConvertToString(dataReader[FieldXM_UploadTime]);

			XM_LastUploadTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldXM_LastUploadTime]);

			MeluxPort = BaseBusinessLogic.ConvertToInt(dataReader[FieldMeluxPort]);

			SeatUseColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUseColor]);

			SeatUnUseColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUnUseColor]);

			SeatUseFontColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUseFontColor]);

			SeatUnUseFontColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUnUseFontColor]);

			SeatUnValiColor = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatUnValiColor]);

			SeatSize = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatSize]);

			DaoHanVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldDaoHanVersion]);

			SeatTextSize = BaseBusinessLogic.ConvertToInt(dataReader[FieldSeatTextSize]);

			ServerKey = BaseBusinessLogic.ConvertToInt(dataReader[FieldServerKey]);

			ServerParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldServerParentID]);

			MeluxServerUrl = BaseBusinessLogic.ConvertToString(dataReader[FieldMeluxServerUrl]);

			PrintIDType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrintIDType]);

			BigDataShowVersion = BaseBusinessLogic.ConvertToInt(dataReader[FieldBigDataShowVersion]);

			QuanYuTong = BaseBusinessLogic.ConvertToInt(dataReader[FieldQuanYuTong]);

			PrintModel = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrintModel]);
			// The same five trailing columns as in the DataRow overload. A column added to one
			// overload but not the other leaves that property unset on the other path: null on a
			// new instance, or its earlier value on a reused one.
			HotelBuildTime = BaseBusinessLogic.ConvertToString(dataReader[FieldHotelBuildTime]);
			HotelBuildType = BaseBusinessLogic.ConvertToInt(dataReader[FieldHotelBuildType]);
			DefaultMobilePay = BaseBusinessLogic.ConvertToInt(dataReader[FieldDefaultMobilePay]);
			MobileRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMobileRate]);
			MobileRate2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMobileRate2]);
			// Returns this, the instance just filled, as the DataRow overload does.
			return this;
		}
		#endregion

		#region 公共属性
		/// <summary>
		/// Every property below is a plain auto-property of a nullable type or string, so a freshly
		/// built instance holds null in each one. Each ColumnAttribute's first argument has the
		/// same text as the matching Field constant; for example "Id" here matches FieldId = "Id".
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get;
			set;
		}

		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get;
			set;
		}

		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Flag-like settings such as this one are stored as int?, so whatever integer ConvertToInt
		/// produces is kept without being limited to 0 and 1.
		/// </summary>
		[ColumnAttribute("LockerOnlyOneCard", "储物柜固定卡号")]
		public int? LockerOnlyOneCard
		{
			get;
			set;
		}

		[ColumnAttribute("PayMultiType", "允许使用多种支付方式")]
		public int? PayMultiType
		{
			get;
			set;
		}

		[ColumnAttribute("EdtSettleTicket", "门票购票金额可退")]
		public int? EdtSettleTicket
		{
			get;
			set;
		}

		/// <summary>
		/// Kept as a string even though its companion BuKaPrice below is a decimal. Callers compare
		/// or parse it as text.
		/// </summary>
		[ColumnAttribute("SettleTicketDiscount", "门票退款折扣")]
		public string SettleTicketDiscount
		{
			get;
			set;
		}

		/// <summary>
		/// decimal? keeps exact fractional amounts, unlike the int? settings around it.
		/// </summary>
		[ColumnAttribute("BuKaPrice", "补卡手续费")]
		public decimal? BuKaPrice
		{
			get;
			set;
		}

		[ColumnAttribute("BuKaChargeMoneyWay", "补卡手续费收取方式")]
		public int? BuKaChargeMoneyWay
		{
			get;
			set;
		}

		[ColumnAttribute("BuKaPriceOnCardType", "补卡手续费取卡类价格")]
		public int? BuKaPriceOnCardType
		{
			get;
			set;
		}

		[ColumnAttribute("SysRepEdt", "系统报表可编辑")]
		public int? SysRepEdt
		{
			get;
			set;
		}

		[ColumnAttribute("MoneyType", "中间层技术模式")]
		public int? MoneyType
		{
			get;
			set;
		}

		/// <summary>
		/// Enabled is int?, not bool, so code that tests it must compare against an integer value.
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get;
			set;
		}

		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get;
			set;
		}

		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get;
			set;
		}

		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get;
			set;
		}

		/// <summary>
		/// Filled by ConvertToDateTime in both GetFrom overloads, as ModifiedOn is.
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get;
			set;
		}

		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get;
			set;
		}

		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get;
			set;
		}

		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get;
			set;
		}

		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get;
			set;
		}

		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get;
			set;
		}

		[ColumnAttribute("CZCOM", "自动升级端口")]
		public string CZCOM
		{
			get;
			set;
		}

		[ColumnAttribute("CZRate", "采摘电子秤波特率")]
		public string CZRate
		{
			get;
			set;
		}

		[ColumnAttribute("CZMode", "采摘模式")]
		public int? CZMode
		{
			get;
			set;
		}

		[ColumnAttribute("IDAddrPre", "本地身份证地址过滤前缀")]
		public string IDAddrPre
		{
			get;
			set;
		}

		[ColumnAttribute("CheckTicketEndTime", "闸机检票闭园时间")]
		public string CheckTicketEndTime
		{
			get;
			set;
		}

		[ColumnAttribute("TicketPrintEndTime", "门票打印闭园时间")]
		public string TicketPrintEndTime
		{
			get;
			set;
		}

		[ColumnAttribute("CompanyNM", "公司名称")]
		public string CompanyNM
		{
			get;
			set;
		}

		[ColumnAttribute("SoftNM", "软件名称")]
		public string SoftNM
		{
			get;
			set;
		}

		[ColumnAttribute("AreaNM", "景区名称")]
		public string AreaNM
		{
			get;
			set;
		}

		[ColumnAttribute("CompanyPhone", "公司联系电话")]
		public string CompanyPhone
		{
			get;
			set;
		}

		[ColumnAttribute("MobilePayMaxTime", "移动支付等待最大时间")]
		public int? MobilePayMaxTime
		{
			get;
			set;
		}

		[ColumnAttribute("MakeTicketMode", "纸质票出票模式")]
		public int? MakeTicketMode
		{
			get;
			set;
		}

		[ColumnAttribute("ShowDebugLog", "显示调试日志")]
		public int? ShowDebugLog
		{
			get;
			set;
		}

		[ColumnAttribute("PrintInterval", "纸质票打印时间间隔(毫秒)")]
		public int? PrintInterval
		{
			get;
			set;
		}

		[ColumnAttribute("ActPrint", "是否启动打印")]
		public int? ActPrint
		{
			get;
			set;
		}

		[ColumnAttribute("OnetTicketInAllLimit", "打印提示一票多人票数")]
		public int? OnetTicketInAllLimit
		{
			get;
			set;
		}

		[ColumnAttribute("ServerIP", "服务器IP")]
		public string ServerIP
		{
			get;
			set;
		}

		/// <summary>
		/// A string even though it holds a port; both GetFrom overloads fill it with
		/// ConvertToString.
		/// </summary>
		[ColumnAttribute("ServerPort", "服务器tcp端口")]
		public string ServerPort
		{
			get;
			set;
		}

		[ColumnAttribute("ServerIP2", "公网服务器IP")]
		public string ServerIP2
		{
			get;
			set;
		}

		[ColumnAttribute("TcpPort2", "公网服务器tcp端口")]
		public string TcpPort2
		{
			get;
			set;
		}

		[ColumnAttribute("HttpPort2", "公网服务器http端口")]
		public string HttpPort2
		{
			get;
			set;
		}

		[ColumnAttribute("AutoSaleMachineNotice", "自助机购买须知")]
		public string AutoSaleMachineNotice
		{
			get;
			set;
		}

		[ColumnAttribute("BCZCancel", "充值可撤销")]
		public int? BCZCancel
		{
			get;
			set;
		}

		[ColumnAttribute("BCZCancelAudit", "充值撤销需审核")]
		public int? BCZCancelAudit
		{
			get;
			set;
		}

		[ColumnAttribute("BXFCancel", "消费可撤销")]
		public int? BXFCancel
		{
			get;
			set;
		}

		[ColumnAttribute("BXFCancelAudit", "消费撤销需审核")]
		public int? BXFCancelAudit
		{
			get;
			set;
		}

		[ColumnAttribute("BChangeCheckDate", "门票可延期")]
		public int? BChangeCheckDate
		{
			get;
			set;
		}

		[ColumnAttribute("XFCZLatestFirst", "消费先扣最新充值")]
		public int? XFCZLatestFirst
		{
			get;
			set;
		}

		[ColumnAttribute("TPNeedAudit", "门票退票需审核")]
		public int? TPNeedAudit
		{
			get;
			set;
		}

		[ColumnAttribute("ExpireTicketBack", "过期门票可退票")]
		public int? ExpireTicketBack
		{
			get;
			set;
		}

		[ColumnAttribute("Refundanlysale", "只退本人销售的订单")]
		public int? Refundanlysale
		{
			get;
			set;
		}

		[ColumnAttribute("CanBuPiao", "挂失门票可补票")]
		public int? CanBuPiao
		{
			get;
			set;
		}

		[ColumnAttribute("AccountbackAudit", "账户退款需审核")]
		public int? AccountbackAudit
		{
			get;
			set;
		}

		[ColumnAttribute("AutoSaleMachine_QRCodeType", "自助机扫码方式")]
		public int? AutoSaleMachine_QRCodeType
		{
			get;
			set;
		}

		[ColumnAttribute("AutoSalePayQuDao", "自助机支付渠道")]
		public int? AutoSalePayQuDao
		{
			get;
			set;
		}

		[ColumnAttribute("CheckDSOrder", "订单核销方式")]
		public int? CheckDSOrder
		{
			get;
			set;
		}

		[ColumnAttribute("OrderPreGet", "支持订单提前取票")]
		public int? OrderPreGet
		{
			get;
			set;
		}

		[ColumnAttribute("ICCardBackStock", "IC卡需要回库")]
		public int? ICCardBackStock
		{
			get;
			set;
		}

		[ColumnAttribute("LimiteEquipment", "限制设备登录")]
		public int? LimiteEquipment
		{
			get;
			set;
		}

		[ColumnAttribute("RealNameSaleOne", "证件购票控制")]
		public int? RealNameSaleOne
		{
			get;
			set;
		}

		[ColumnAttribute("XM_SumCode", "西软系统合计对账代码")]
		public string XM_SumCode
		{
			get;
			set;
		}

		[ColumnAttribute("XM_UploadTime", "西软系统上传账单时间")]
		public string XM_UploadTime
		{
			get;
			set;
		}

		/// <summary>
		/// One of three DateTime? properties; the others are CreateOn and ModifiedOn.
		/// </summary>
		[ColumnAttribute("XM_LastUploadTime", "西软系统最新上传账单时间")]
		public DateTime? XM_LastUploadTime
		{
			get;
			set;
		}

		/// <summary>
		/// MeluxPort is int?, while the server ports above are strings, so the two kinds of port
		/// value are read and written with different types.
		/// </summary>
		[ColumnAttribute("MeluxPort", "麦伦掌脉端口")]
		public int? MeluxPort
		{
			get;
			set;
		}

		/// <summary>
		/// The seat colour and size settings are stored as plain int? values, and this class does
		/// not interpret them.
		/// </summary>
		[ColumnAttribute("SeatUseColor", "启用坐席颜色")]
		public int? SeatUseColor
		{
			get;
			set;
		}

		[ColumnAttribute("SeatUnUseColor", "停用坐席颜色")]
		public int? SeatUnUseColor
		{
			get;
			set;
		}

		[ColumnAttribute("SeatUseFontColor", "启用坐席文字颜色")]
		public int? SeatUseFontColor
		{
			get;
			set;
		}

		[ColumnAttribute("SeatUnUseFontColor", "停用坐席文字颜色")]
		public int? SeatUnUseFontColor
		{
			get;
			set;
		}

		[ColumnAttribute("SeatUnValiColor", "无效坐席颜色")]
		public int? SeatUnValiColor
		{
			get;
			set;
		}

		[ColumnAttribute("SeatSize", "坐席大小尺寸")]
		public int? SeatSize
		{
			get;
			set;
		}

		[ColumnAttribute("DaoHanVersion", "首页导航版本")]
		public int? DaoHanVersion
		{
			get;
			set;
		}

		[ColumnAttribute("SeatTextSize", "坐席字体大小")]
		public int? SeatTextSize
		{
			get;
			set;
		}

		/// <summary>
		/// Filled by ConvertToInt like the other numeric settings, so it is held as int? rather
		/// than text.
		/// </summary>
		[ColumnAttribute("ServerKey", "POS请求通信密钥")]
		public int? ServerKey
		{
			get;
			set;
		}

		[ColumnAttribute("ServerParentID", "POS请求通信识别ID")]
		public int? ServerParentID
		{
			get;
			set;
		}

		[ColumnAttribute("MeluxServerUrl", "掌脉服务URL")]
		public string MeluxServerUrl
		{
			get;
			set;
		}

		[ColumnAttribute("PrintIDType", "打印证件号码模式")]
		public int? PrintIDType
		{
			get;
			set;
		}

		[ColumnAttribute("BigDataShowVersion", "窗口系统首页显示版本")]
		public int? BigDataShowVersion
		{
			get;
			set;
		}

		[ColumnAttribute("QuanYuTong", "开启全域通行程单匹配")]
		public int? QuanYuTong
		{
			get;
			set;
		}

		[ColumnAttribute("PrintModel", "打印模式")]
		public int? PrintModel
		{
			get;
			set;
		}
		/// <summary>
		/// HotelBuildTime is a string while HotelBuildType is int?. Both are filled in the last
		/// block of each GetFrom overload.
		/// </summary>
		[ColumnAttribute("HotelBuildTime", "酒店入住清单生成时间")]
		public string HotelBuildTime
		{
			get;
			set;
		}
		[ColumnAttribute("HotelBuildType", "酒店入住清单生成日期")]
		public int? HotelBuildType
		{
			get;
			set;
		}
		[ColumnAttribute("DefaultMobilePay", "默认移动支付")]
		public int? DefaultMobilePay
		{
			get;
			set;
		}
		/// <summary>
		/// MobileRate and MobileRate2 are decimal?, like BuKaPrice, and are filled by
		/// ConvertToDecimal.
		/// </summary>
		[ColumnAttribute("MobileRate", "微信手续费")]
		public decimal? MobileRate
		{
			get;
			set;
		}
		[ColumnAttribute("MobileRate2", "支付宝手续费")]
		public decimal? MobileRate2
		{
			get;
			set;
		}
		#endregion

		#region 数据字段
		/// <summary>
		/// TableName is static and not readonly, so every instance shares it, and an assignment to
		/// it anywhere is seen throughout the process.
		/// </summary>
		[NonSerialized]
		public static string TableName = "SystemInfo";
		/// <summary>
		/// Like TableName, keyIsIdentity is static and shared by all instances, so it is not part
		/// of any single entity's state.
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = true;

		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";

		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";

		/// <summary>
		/// 储物柜固定卡号
		/// </summary>
		[NonSerialized]
		public static string FieldLockerOnlyOneCard = "LockerOnlyOneCard";

		/// <summary>
		/// 允许使用多种支付方式
		/// </summary>
		[NonSerialized]
		public static string FieldPayMultiType = "PayMultiType";

		/// <summary>
		/// 门票购票金额可退
		/// </summary>
		[NonSerialized]
		public static string FieldEdtSettleTicket = "EdtSettleTicket";

		/// <summary>
		/// 门票退款折扣
		/// </summary>
		[NonSerialized]
		public static string FieldSettleTicketDiscount = "SettleTicketDiscount";

		/// <summary>
		/// 补卡手续费
		/// </summary>
		[NonSerialized]
		public static string FieldBuKaPrice = "BuKaPrice";

		/// <summary>
		/// 补卡手续费收取方式
		/// </summary>
		[NonSerialized]
		public static string FieldBuKaChargeMoneyWay = "BuKaChargeMoneyWay";

		/// <summary>
		/// 补卡手续费取卡类价格
		/// </summary>
		[NonSerialized]
		public static string FieldBuKaPriceOnCardType = "BuKaPriceOnCardType";

		/// <summary>
		/// 系统报表可编辑
		/// </summary>
		[NonSerialized]
		public static string FieldSysRepEdt = "SysRepEdt";

		/// <summary>
		/// 中间层技术模式
		/// </summary>
		[NonSerialized]
		public static string FieldMoneyType = "MoneyType";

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
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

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

		/// <summary>
		/// 自动升级端口
		/// </summary>
		[NonSerialized]
		public static string FieldCZCOM = "CZCOM";

		/// <summary>
		/// 采摘电子秤波特率
		/// </summary>
		[NonSerialized]
		public static string FieldCZRate = "CZRate";

		/// <summary>
		/// 采摘模式
		/// </summary>
		[NonSerialized]
		public static string FieldCZMode = "CZMode";

		/// <summary>
		/// 本地身份证地址过滤前缀
		/// </summary>
		[NonSerialized]
		public static string FieldIDAddrPre = "IDAddrPre";

		/// <summary>
		/// 闸机检票闭园时间
		/// </summary>
		[NonSerialized]
		public static string FieldCheckTicketEndTime = "CheckTicketEndTime";

		/// <summary>
		/// 门票打印闭园时间
		/// </summary>
		[NonSerialized]
		public static string FieldTicketPrintEndTime = "TicketPrintEndTime";

		/// <summary>
		/// 公司名称
		/// </summary>
		[NonSerialized]
		public static string FieldCompanyNM = "CompanyNM";

		/// <summary>
		/// 软件名称
		/// </summary>
		[NonSerialized]
		public static string FieldSoftNM = "SoftNM";

		/// <summary>
		/// 景区名称
		/// </summary>
		[NonSerialized]
		public static string FieldAreaNM = "AreaNM";

		/// <summary>
		/// 公司联系电话
		/// </summary>
		[NonSerialized]
		public static string FieldCompanyPhone = "CompanyPhone";

		/// <summary>
		/// 移动支付等待最大时间
		/// </summary>
		[NonSerialized]
		public static string FieldMobilePayMaxTime = "MobilePayMaxTime";

		/// <summary>
		/// 纸质票出票模式
		/// </summary>
		[NonSerialized]
		public static string FieldMakeTicketMode = "MakeTicketMode";

		/// <summary>
		/// 显示调试日志
		/// </summary>
		[NonSerialized]
		public static string FieldShowDebugLog = "ShowDebugLog";

		/// <summary>
		/// 纸质票打印时间间隔
		/// </summary>
		[NonSerialized]
		public static string FieldPrintInterval = "PrintInterval";

		/// <summary>
		/// 是否启动打印
		/// </summary>
		[NonSerialized]
		public static string FieldActPrint = "ActPrint";

		/// <summary>
		/// 打印提示一票多人票数
		/// </summary>
		[NonSerialized]
		public static string FieldOnetTicketInAllLimit = "OnetTicketInAllLimit";

		/// <summary>
		/// 服务器IP
		/// </summary>
		[NonSerialized]
		public static string FieldServerIP = "ServerIP";

		/// <summary>
		/// 服务器tcp端口
		/// </summary>
		[NonSerialized]
		public static string FieldServerPort = "ServerPort";

		/// <summary>
		/// 公网服务器IP
		/// </summary>
		[NonSerialized]
		public static string FieldServerIP2 = "ServerIP2";

		/// <summary>
		/// 公网服务器tcp端口
		/// </summary>
		[NonSerialized]
		public static string FieldTcpPort2 = "TcpPort2";

		/// <summary>
		/// 公网服务器http端口
		/// </summary>
		[NonSerialized]
		public static string FieldHttpPort2 = "HttpPort2";

		/// <summary>
		/// 自助机购买须知
		/// </summary>
		[NonSerialized]
		public static string FieldAutoSaleMachineNotice = "AutoSaleMachineNotice";

		/// <summary>
		/// 充值可撤销
		/// </summary>
		[NonSerialized]
		public static string FieldBCZCancel = "BCZCancel";

		/// <summary>
		/// 充值撤销需审核
		/// </summary>
		[NonSerialized]
		public static string FieldBCZCancelAudit = "BCZCancelAudit";

		/// <summary>
		/// 消费可撤销
		/// </summary>
		[NonSerialized]
		public static string FieldBXFCancel = "BXFCancel";

		/// <summary>
		/// 消费撤销需审核
		/// </summary>
		[NonSerialized]
		public static string FieldBXFCancelAudit = "BXFCancelAudit";

		/// <summary>
		/// 门票可延期
		/// </summary>
		[NonSerialized]
		public static string FieldBChangeCheckDate = "BChangeCheckDate";

		/// <summary>
		/// 消费先扣最新充值
		/// </summary>
		[NonSerialized]
		public static string FieldXFCZLatestFirst = "XFCZLatestFirst";

		/// <summary>
		/// 门票退票需审核
		/// </summary>
		[NonSerialized]
		public static string FieldTPNeedAudit = "TPNeedAudit";

		/// <summary>
		/// 过期门票可退票
		/// </summary>
		[NonSerialized]
		public static string FieldExpireTicketBack = "ExpireTicketBack";

		/// <summary>
		/// 只退本人销售的订单
		/// </summary>
		[NonSerialized]
		public static string FieldRefundanlysale = "Refundanlysale";

		/// <summary>
		/// 挂失门票可补票
		/// </summary>
		[NonSerialized]
		public static string FieldCanBuPiao = "CanBuPiao";

		/// <summary>
		/// 账户退款需审核
		/// </summary>
		[NonSerialized]
		public static string FieldAccountbackAudit = "AccountbackAudit";

		/// <summary>
		/// 自助机扫码方式
		/// </summary>
		[NonSerialized]
		public static string FieldAutoSaleMachine_QRCodeType = "AutoSaleMachine_QRCodeType";

		/// <summary>
		/// 自助机支付渠道
		/// </summary>
		[NonSerialized]
		public static string FieldAutoSalePayQuDao = "AutoSalePayQuDao";

		/// <summary>
		/// 订单核销方式
		/// </summary>
		[NonSerialized]
		public static string FieldCheckDSOrder = "CheckDSOrder";

		/// <summary>
		/// 支持订单提前取票
		/// </summary>
		[NonSerialized]
		public static string FieldOrderPreGet = "OrderPreGet";

		/// <summary>
		/// IC卡需要回库
		/// </summary>
		[NonSerialized]
		public static string FieldICCardBackStock = "ICCardBackStock";

		/// <summary>
		/// 限制设备登录
		/// </summary>
		[NonSerialized]
		public static string FieldLimiteEquipment = "LimiteEquipment";

		/// <summary>
		/// 证件购票控制
		/// </summary>
		[NonSerialized]
		public static string FieldRealNameSaleOne = "RealNameSaleOne";

		/// <summary>
		/// 西软系统合计对账代码
		/// </summary>
		[NonSerialized]
		public static string FieldXM_SumCode = "XM_SumCode";

		/// <summary>
		/// 西软系统上传账单时间
		/// </summary>
		[NonSerialized]
		public static string FieldXM_UploadTime = "XM_UploadTime";

		/// <summary>
		/// 西软系统最新上传账单时间
		/// </summary>
		[NonSerialized]
		public static string FieldXM_LastUploadTime = "XM_LastUploadTime";

		/// <summary>
		/// 麦伦掌脉端口
		/// </summary>
		[NonSerialized]
		public static string FieldMeluxPort = "MeluxPort";

		/// <summary>
		/// 启用坐席颜色
		/// </summary>
		[NonSerialized]
		public static string FieldSeatUseColor = "SeatUseColor";

		/// <summary>
		/// 停用坐席颜色
		/// </summary>
		[NonSerialized]
		public static string FieldSeatUnUseColor = "SeatUnUseColor";

		/// <summary>
		/// 启用坐席文字颜色
		/// </summary>
		[NonSerialized]
		public static string FieldSeatUseFontColor = "SeatUseFontColor";

		/// <summary>
		/// 停用坐席文字颜色
		/// </summary>
		[NonSerialized]
		public static string FieldSeatUnUseFontColor = "SeatUnUseFontColor";

		/// <summary>
		/// 无效坐席颜色
		/// </summary>
		[NonSerialized]
		public static string FieldSeatUnValiColor = "SeatUnValiColor";

		/// <summary>
		/// 坐席大小尺寸
		/// </summary>
		[NonSerialized]
		public static string FieldSeatSize = "SeatSize";

		/// <summary>
		/// 首页导航版本
		/// </summary>
		[NonSerialized]
		public static string FieldDaoHanVersion = "DaoHanVersion";

		/// <summary>
		/// 坐席字体大小
		/// </summary>
		[NonSerialized]
		public static string FieldSeatTextSize = "SeatTextSize";

		/// <summary>
		/// POS请求通信密钥
		/// </summary>
		[NonSerialized]
		public static string FieldServerKey = "ServerKey";

		/// <summary>
		/// POS请求通信识别ID
		/// </summary>
		[NonSerialized]
		public static string FieldServerParentID = "ServerParentID";

		/// <summary>
		/// 掌脉服务URL
		/// </summary>
		[NonSerialized]
		public static string FieldMeluxServerUrl = "MeluxServerUrl";

		/// <summary>
		/// 打印证件号码模式
		/// </summary>
		[NonSerialized]
		public static string FieldPrintIDType = "PrintIDType";

		/// <summary>
		/// 窗口系统首页显示版本
		/// </summary>
		[NonSerialized]
		public static string FieldBigDataShowVersion = "BigDataShowVersion";

		/// <summary>
		/// 开启全域通行程单匹配
		/// </summary>
		[NonSerialized]
		public static string FieldQuanYuTong = "QuanYuTong";

		/// <summary>
		/// 打印模式
		/// </summary>
		[NonSerialized]
		public static string FieldPrintModel = "PrintModel";

		/// <summary>
		/// The Field strings are static and not readonly, and GetFrom reads them on every call.
		/// Reassigning one changes which column every later load reads, so each must keep the exact
		/// column name.
		/// </summary>
		[NonSerialized]
		public static string FieldHotelBuildTime = "HotelBuildTime";
		[NonSerialized]
		public static string FieldHotelBuildType = "HotelBuildType";
		[NonSerialized]
		public static string FieldDefaultMobilePay = "DefaultMobilePay";
		/// <summary>
		/// FieldMobileRate and FieldMobileRate2 name the two decimal columns read last by both
		/// GetFrom overloads.
		/// </summary>
		[NonSerialized]
		public static string FieldMobileRate = "MobileRate";
		[NonSerialized]
		public static string FieldMobileRate2 = "MobileRate2";

		#endregion
	}
}
