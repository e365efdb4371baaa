/*
 * Maps one record of the tpaidfor_detail table onto an object whose 27 columns each become a
 * nullable property. Each property carries a ColumnAttribute naming its column, and a matching
 * public static Field* string holds the same name for use as an indexer key. Loading goes through
 * GetFrom, in two overloads: one reads a DataRow, the other reads the current record of an
 * IDataReader. Both read every column through the BaseBusinessLogic.ConvertTo* helpers. The
 * DataTable, DataRow and IDataReader constructors delegate to GetSingle or GetFrom, and GetList
 * builds one new entity per row of a table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tpaidforDetail。(tpaidforDetailEntity)
	/// </summary>
	[Serializable]
	public class tpaidfordetailEntity :BaseEntity
	{
		/// <summary>
		/// Leaves every backing field null, so a record built by hand starts with no column values
		/// and is filled through the property setters.
		/// </summary>
		public tpaidfordetailEntity()
		{}
		#region Model
		/// <summary>
		/// The backing fields are all nullable value types or strings, so a property that was never
		/// set or loaded stays null, which can be told apart from zero or from a real date.
		/// </summary>
		private int? id;
		private string code;
		private string name;
		private int? parentid;
		private string cardno;
		private int? kindNo;
		private decimal? price;
		private decimal? price2;
		private int? payInfoId;
		private string vipStaffId;
		private int? paidtype;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private int? sortCode;
		private int? deletionStateCode;
		private int? enabled;
		private string description;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		private decimal? chongZhi;
		private int? isWrite;
		private int? saletimes;
		private decimal? czftMoney;
		private decimal? zlftMoney;
		private int? cardStatus;
		/// <summary>
		/// 主键
		/// </summary>		
		[ColumnAttribute("Id","主键")]
		public int? Id
		{
			// Each getter and setter only passes the backing field through, with no checks or
			// conversion. Values are converted once, when GetFrom reads them.
			get{ return id; }
			set{ id = value; }
		}
		/// <summary>
		/// 编号
		/// </summary>		
		[ColumnAttribute("Code","编号")]
		public string Code
		{
			get{ return code; }
			set{ code = value; }
		}
		/// <summary>
		/// 名称
		/// </summary>		
		[ColumnAttribute("Name","名称")]
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}
		/// <summary>
		/// 售票信息主表id
		/// </summary>		
		[ColumnAttribute("Parentid","售票信息主表id")]
		public int? Parentid
		{
			get{ return parentid; }
			set{ parentid = value; }
		}
		/// <summary>
		/// 卡号
		/// </summary>		
		[ColumnAttribute("Cardno","卡号")]
		public string Cardno
		{
			get{ return cardno; }
			set{ cardno = value; }
		}
		/// <summary>
		/// 卡类id
		/// </summary>		
		[ColumnAttribute("Kind_no","卡类id")]
		public int? Kind_no
		{
			// The column name "Kind_no" comes from the attribute and from FieldKind_no, not from
			// the field name kindNo. Only the FieldKind_no string is used as the key when loading.
			get{ return kindNo; }
			set{ kindNo = value; }
		}
		/// <summary>
		/// 销售价格
		/// </summary>		
		[ColumnAttribute("Price","销售价格")]
		public decimal? Price
		{
			get{ return price; }
			set{ price = value; }
		}
		/// <summary>
		/// 销售非结算价格
		/// </summary>		
		[ColumnAttribute("Price2","销售非结算价格")]
		public decimal? Price2
		{
			get{ return price2; }
			set{ price2 = value; }
		}
		/// <summary>
		/// 移动支付表ID
		/// </summary>		
		[ColumnAttribute("PayInfoID","移动支付表ID")]
		public int? PayInfoID
		{
			// The property and column are spelled PayInfoID, while the backing field is payInfoId.
			// The key used to read the column is FieldPayInfoID.
			get{ return payInfoId; }
			set{ payInfoId = value; }
		}
		/// <summary>
		/// Vip会员ID
		/// </summary>		
		[ColumnAttribute("VipStaffID","Vip会员ID")]
		public string VipStaffID
		{
			get{ return vipStaffId; }
			set{ vipStaffId = value; }
		}
		/// <summary>
		/// 售票类型
		/// </summary>		
		[ColumnAttribute("Paidtype","售票类型")]
		public int? Paidtype
		{
			get{ return paidtype; }
			set{ paidtype = value; }
		}
		/// <summary>
		/// 创建日期
		/// </summary>		
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			get{ return createOn; }
			set{ createOn = value; }
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>		
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			get{ return createUserId; }
			set{ createUserId = value; }
		}
		/// <summary>
		/// 创建用户
		/// </summary>		
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			get{ return createBy; }
			set{ createBy = value; }
		}
		/// <summary>
		/// 顺序码
		/// </summary>		
		[ColumnAttribute("SortCode","顺序码")]
		public int? SortCode
		{
			get{ return sortCode; }
			set{ sortCode = value; }
		}
		/// <summary>
		/// 删除标记
		/// </summary>		
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			get{ return deletionStateCode; }
			set{ deletionStateCode = value; }
		}
		/// <summary>
		/// 有效
		/// </summary>		
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			get{ return enabled; }
			set{ enabled = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>		
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			get{ return description; }
			set{ description = value; }
		}
		/// <summary>
		/// 修改日期
		/// </summary>		
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			get{ return modifiedOn; }
			set{ modifiedOn = value; }
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>		
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			get{ return modifiedUserId; }
			set{ modifiedUserId = value; }
		}
		/// <summary>
		/// 修改用户
		/// </summary>		
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			get{ return modifiedBy; }
			set{ modifiedBy = value; }
		}
		/// <summary>
		/// 充值金额
		/// </summary>		
		[ColumnAttribute("ChongZhi","充值金额")]
		public decimal? ChongZhi
		{
			get{ return chongZhi; }
			set{ chongZhi = value; }
		}
		/// <summary>
		/// 已写卡
		/// </summary>		
		[ColumnAttribute("IsWrite","已写卡")]
		public int? IsWrite
		{
			get{ return isWrite; }
			set{ isWrite = value; }
		}
		/// <summary>
		/// 包含人次
		/// </summary>		
		[ColumnAttribute("Saletimes","包含人次")]
		public int? Saletimes
		{
			get{ return saletimes; }
			set{ saletimes = value; }
		}
		/// <summary>
		/// 采摘分摊金额
		/// </summary>		
		[ColumnAttribute("CZFTMoney","采摘分摊金额")]
		public decimal? CZFTMoney
		{
			get{ return czftMoney; }
			set{ czftMoney = value; }
		}
		/// <summary>
		/// 租赁分摊金额
		/// </summary>		
		[ColumnAttribute("ZLFTMoney","租赁分摊金额")]
		public decimal? ZLFTMoney
		{
			get{ return zlftMoney; }
			set{ zlftMoney = value; }
		}
		/// <summary>
		/// 卡状态
		/// </summary>		
		[ColumnAttribute("CardStatus","卡状态")]
		public int? CardStatus
		{
			get{ return cardStatus; }
			set{ cardStatus = value; }
		}
		#endregion Model

		#region Method
		/// <summary>
		/// 数据库表名。
		/// </summary>
		[NonSerialized]
		public static string TableName="tpaidfor_detail";
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId="Id";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode="Code";
		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName="Name";
		/// <summary>
		/// 售票信息主表id
		/// </summary>
		[NonSerialized]
		public static string FieldParentid="Parentid";
		/// <summary>
		/// 卡号
		/// </summary>
		[NonSerialized]
		public static string FieldCardno="Cardno";
		/// <summary>
		/// 卡类id
		/// </summary>
		[NonSerialized]
		public static string FieldKind_no="Kind_no";
		/// <summary>
		/// 销售价格
		/// </summary>
		[NonSerialized]
		public static string FieldPrice="Price";
		/// <summary>
		/// 销售非结算价格
		/// </summary>
		[NonSerialized]
		public static string FieldPrice2="Price2";
		/// <summary>
		/// 移动支付表ID
		/// </summary>
		[NonSerialized]
		public static string FieldPayInfoID="PayInfoID";
		/// <summary>
		/// Vip会员ID
		/// </summary>
		[NonSerialized]
		public static string FieldVipStaffID="VipStaffID";
		/// <summary>
		/// 售票类型
		/// </summary>
		[NonSerialized]
		public static string FieldPaidtype="Paidtype";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn="CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy="CreateBy";
		/// <summary>
		/// 顺序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode="SortCode";
		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled="Enabled";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription="Description";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy="ModifiedBy";
		/// <summary>
		/// 充值金额
		/// </summary>
		[NonSerialized]
		public static string FieldChongZhi="ChongZhi";
		/// <summary>
		/// 已写卡
		/// </summary>
		[NonSerialized]
		public static string FieldIsWrite="IsWrite";
		/// <summary>
		/// 包含人次
		/// </summary>
		[NonSerialized]
		public static string FieldSaletimes="Saletimes";
		/// <summary>
		/// 采摘分摊金额
		/// </summary>
		[NonSerialized]
		public static string FieldCZFTMoney="CZFTMoney";
		/// <summary>
		/// 租赁分摊金额
		/// </summary>
		[NonSerialized]
		public static string FieldZLFTMoney="ZLFTMoney";
		/// <summary>
		/// 卡状态
		/// </summary>
		[NonSerialized]
		public static string FieldCardStatus="CardStatus";

		/// <summary>
		/// 获取单条记录。
		/// </summary>
		public tpaidfordetailEntity(System.Data.DataTable dataTable)
		{
			// GetSingle's return value is discarded. If the table is null or has no rows, this
			// constructor still yields an object whose fields are all still null, rather than a
			// null reference.
			GetSingle(dataTable);
		}

		public tpaidfordetailEntity GetSingle(System.Data.DataTable dataTable)
		{
			// Guards both null and empty input before touching Rows, so a caller of GetSingle gets
			// null back in either case.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			// The break after the first GetFrom means only the first row is read. For a table of 3
			// rows, only row 0 fills this instance, and rows 1 and 2 are ignored.
			foreach (System.Data.DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				break;
			}
			// Returns the same instance that was filled, not a copy. A later GetSingle or GetFrom
			// call on it overwrites all 27 values.
			return this;
		}

		public List<tpaidfordetailEntity> GetList(System.Data.DataTable dataTable)
		{
            // Unlike GetSingle, there is no null check here, so a null table throws
            // NullReferenceException when Rows is read. An empty table yields an empty list.
            List<tpaidfordetailEntity> entities = new List<tpaidfordetailEntity>();
			foreach (System.Data.DataRow dataRow in dataTable.Rows)
			{
				// Each row goes through the DataRow constructor, so every list element is a
				// separate instance. List order follows the order of Rows.
				entities.Add(new tpaidfordetailEntity(dataRow));
			}
			return entities;
		}

		public tpaidfordetailEntity(System.Data.DataRow dataRow)
		{
			// Fills the new instance straight from the row. No null check is made on dataRow
			// before its indexer is used.
			GetFrom(dataRow);
		}

		/// <summary>
		/// Because DataRow's string indexer throws ArgumentException for a column that its table
		/// lacks, the row must come from a table that has all 27 column names held in the Field*
		/// strings. A query that selects fewer columns cannot be loaded through this method.
		/// </summary>
		public tpaidfordetailEntity GetFrom(System.Data.DataRow dataRow)
		{
			// Assignments run in the order the properties are declared. A new column needs its
			// backing field, property, Field* name and a line here and in the IDataReader
			// overload, kept in step.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			this.Parentid = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentid]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			// Price, Price2, ChongZhi, CZFTMoney and ZLFTMoney go through ConvertToDecimal. The
			// int-typed columns use ConvertToInt, and CreateOn and ModifiedOn use
			// ConvertToDateTime, so each property's declared type decides which helper reads it.
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
			this.Price2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice2]);
			this.PayInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayInfoID]);
			this.VipStaffID = BaseBusinessLogic.ConvertToString(dataRow[FieldVipStaffID]);
			this.Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			this.SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			this.ChongZhi = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldChongZhi]);
			this.IsWrite = BaseBusinessLogic.ConvertToInt( dataRow[FieldIsWrite]);
			this.Saletimes = BaseBusinessLogic.ConvertToInt( dataRow[FieldSaletimes]);
			this.CZFTMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCZFTMoney]);
			this.ZLFTMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldZLFTMoney]);
			this.CardStatus = BaseBusinessLogic.ConvertToInt( dataRow[FieldCardStatus]);

			// Returning this lets a caller chain the call, as in new
			// tpaidfordetailEntity().GetFrom(row).
			return this;
		}

		/// <summary>
		/// The reader must already be positioned on a record, that is after Read() returned true.
		/// The constructor does not call Read itself, so a loop over a result set calls Read once
		/// before each new instance.
		/// </summary>
		public tpaidfordetailEntity(System.Data.IDataReader dataReader)
		{
			// Reads only the reader's current record and leaves its position unchanged, so the
			// caller can keep reading or close it.
			GetFrom(dataReader);
		}

		/// <summary>
		/// 获取单条记录。
		/// </summary>
		public tpaidfordetailEntity GetFrom(System.Data.IDataReader dataReader)
		{
			// Mirrors the DataRow overload line for line, with the same Field* keys and the same
			// converters. A change to one overload's mapping has to be repeated in the other, or
			// the two load paths will fill the entity differently.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			this.Parentid = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentid]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
			this.Price2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice2]);
			this.PayInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayInfoID]);
			this.VipStaffID = BaseBusinessLogic.ConvertToString(dataReader[FieldVipStaffID]);
			this.Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			this.SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			this.ChongZhi = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldChongZhi]);
			this.IsWrite = BaseBusinessLogic.ConvertToInt( dataReader[FieldIsWrite]);
			this.Saletimes = BaseBusinessLogic.ConvertToInt( dataReader[FieldSaletimes]);
			this.CZFTMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCZFTMoney]);
			this.ZLFTMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldZLFTMoney]);
			this.CardStatus = BaseBusinessLogic.ConvertToInt( dataReader[FieldCardStatus]);

			// Returns the filled instance itself, matching the DataRow overload, so both load
			// paths can be chained the same way.
			return this;
		}
		#endregion Method
	}
}
