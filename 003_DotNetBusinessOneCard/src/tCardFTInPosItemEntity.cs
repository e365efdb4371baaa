/*
 * Holds one record of the table named by TableName and fills it from ADO.NET sources. Its columns
 * mix ids, text, money amounts and a rate as decimal?, and dates. Constructors route a DataRow or
 * IDataReader to the matching GetFrom overload and a DataTable to GetSingle, which reads only the
 * first row; GetList maps every row to its own entity. Both GetFrom overloads look up the same
 * twenty-three columns through the public static Field* names and convert values with the
 * BaseBusinessLogic helpers. No arithmetic is done here, so amounts and rates are stored as the
 * helpers return them.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 实体类t_CardFTInPosItem。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tCardFTInPosItemEntity : BaseEntity
	{
		#region 属性定义
		/// <summary>
		/// Backing field for the key. It is nullable, so a freshly constructed entity has no Id
		/// until one is set or read.
		/// </summary>
		private int? id;
		/// <summary>
		/// 主键 
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		private string code;
		/// <summary>
		/// 编号 
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}

		private string name;
		/// <summary>
		/// 名称 
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Orderno and Cardno differ in type. The first is an int? filled through ConvertToInt; the
		/// second is a string filled through ConvertToString. Matching records on them must respect
		/// that difference.
		/// </summary>
		private int? orderno;
		/// <summary>
		/// 售票单号 
		/// </summary>
		[ColumnAttribute("Orderno", "售票单号")]
		public int? Orderno
		{
			get
			{
				return this.orderno;
			}
			set
			{
				this.orderno = value;
			}
		}

		private string cardno;
		/// <summary>
		/// 票号 
		/// </summary>
		[ColumnAttribute("Cardno", "票号")]
		public string Cardno
		{
			get
			{
				return this.cardno;
			}
			set
			{
				this.cardno = value;
			}
		}

		private int? kindNo;
		/// <summary>
		/// 票类 
		/// </summary>
		[ColumnAttribute("KindNo", "票类")]
		public int? KindNo
		{
			get
			{
				return this.kindNo;
			}
			set
			{
				this.kindNo = value;
			}
		}

		/// <summary>
		/// The money fields CardPrice and FTMoney use decimal?, filled through ConvertToDecimal.
		/// Decimal keeps base-10 amounts without the binary rounding a double would add. This class
		/// never relates the two values to each other.
		/// </summary>
		private decimal? cardPrice;
		/// <summary>
		/// 入账金额 
		/// </summary>
		[ColumnAttribute("CardPrice", "入账金额")]
		public decimal? CardPrice
		{
			get
			{
				return this.cardPrice;
			}
			set
			{
				this.cardPrice = value;
			}
		}

		/// <summary>
		/// Holds only the numeric id of the item; no lookup of what it refers to happens in this
		/// class.
		/// </summary>
		private int? cardPostItem;
		/// <summary>
		/// 项目ID 
		/// </summary>
		[ColumnAttribute("CardPostItem", "项目ID")]
		public int? CardPostItem
		{
			get
			{
				return this.cardPostItem;
			}
			set
			{
				this.cardPostItem = value;
			}
		}

		private decimal? ftMoney;
		/// <summary>
		/// 分摊金额 
		/// </summary>
		[ColumnAttribute("FTMoney", "分摊金额")]
		public decimal? FTMoney
		{
			get
			{
				return this.ftMoney;
			}
			set
			{
				this.ftMoney = value;
			}
		}

		private int? enabled;
		/// <summary>
		/// 有效 
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}

		/// <summary>
		/// Enabled and DeletionStateCode are nullable ints, not flags. Neither GetList nor
		/// GetSingle skips rows because of them.
		/// </summary>
		private int? deletionStateCode;
		/// <summary>
		/// 删除标记 
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get
			{
				return this.deletionStateCode;
			}
			set
			{
				this.deletionStateCode = value;
			}
		}

		private int? sortCode;
		/// <summary>
		/// 排序码 
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get
			{
				return this.sortCode;
			}
			set
			{
				this.sortCode = value;
			}
		}

		private string description;
		/// <summary>
		/// 备注 
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		private DateTime? createOn;
		/// <summary>
		/// 创建日期 
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get
			{
				return this.createOn;
			}
			set
			{
				this.createOn = value;
			}
		}

		private string createUserId;
		/// <summary>
		/// 创建用户主键 
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return this.createUserId;
			}
			set
			{
				this.createUserId = value;
			}
		}

		private string createBy;
		/// <summary>
		/// 创建用户 
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get
			{
				return this.createBy;
			}
			set
			{
				this.createBy = value;
			}
		}

		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期 
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get
			{
				return this.modifiedOn;
			}
			set
			{
				this.modifiedOn = value;
			}
		}

		private string modifiedUserId;
		/// <summary>
		/// 修改用户主键 
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get
			{
				return this.modifiedUserId;
			}
			set
			{
				this.modifiedUserId = value;
			}
		}

		private string modifiedBy;
		/// <summary>
		/// 修改用户 
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get
			{
				return this.modifiedBy;
			}
			set
			{
				this.modifiedBy = value;
			}
		}

		/// <summary>
		/// Rate is a decimal? like the amounts above. This class only stores it and computes
		/// nothing from it together with CardPrice or FTMoney.
		/// </summary>
		private decimal? rate;
		/// <summary>
		/// 提成比例 
		/// </summary>
		[ColumnAttribute("Rate", "提成比例")]
		public decimal? Rate
		{
			get
			{
				return this.rate;
			}
			set
			{
				this.rate = value;
			}
		}

		/// <summary>
		/// Stored as a bare int?. This class gives its values no meaning and checks no range.
		/// </summary>
		private int? inType;
		/// <summary>
		/// 提成类型 
		/// </summary>
		[ColumnAttribute("InType", "提成类型")]
		public int? InType
		{
			get
			{
				return this.inType;
			}
			set
			{
				this.inType = value;
			}
		}

		private int? operateId;
		/// <summary>
		/// 跟踪单号 
		/// </summary>
		[ColumnAttribute("OperateID", "跟踪单号")]
		public int? OperateID
		{
			get
			{
				return this.operateId;
			}
			set
			{
				this.operateId = value;
			}
		}

		/// <summary>
		/// SaleDate is filled through ConvertToDateTime like CreateOn and ModifiedOn, and it is the
		/// last value read in both GetFrom overloads.
		/// </summary>
		private DateTime? saleDate;
		/// <summary>
		/// 售票时间 
		/// </summary>
		[ColumnAttribute("SaleDate", "售票时间")]
		public DateTime? SaleDate
		{
			get
			{
				return this.saleDate;
			}
			set
			{
				this.saleDate = value;
			}
		}

		#endregion

		#region 构造函数
		/// <summary>
		/// Leaves every property null, for building a record by hand or filling it later with
		/// GetFrom or GetSingle.
		/// </summary>
		public tCardFTInPosItemEntity()
		{ }

		/// <summary>
		/// Fills all twenty-three properties via GetFrom. The row must carry every column named by
		/// the Field* statics, including Rate, InType, OperateID and SaleDate.
		/// </summary>
		public tCardFTInPosItemEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}

		/// <summary>
		/// Reads only the reader's current row. Call Read() before constructing; the reader stays
		/// on that row afterwards.
		/// </summary>
		public tCardFTInPosItemEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}

		/// <summary>
		/// GetSingle's return value is dropped here, so a null or empty table gives an entity with
		/// every property null instead of a null reference. Check Id to tell the cases apart.
		/// </summary>
		public tCardFTInPosItemEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}
		#endregion

		#region 转换方法
		/// <summary>
		/// Copies row 0 into this instance and returns this. For a null or empty table it returns
		/// null without touching this instance. Example: a two-row table fills the entity from the
		/// first row and ignores the second.
		/// </summary>
		public tCardFTInPosItemEntity GetSingle(DataTable dataTable)
		{
			if((dataTable == null) || (dataTable.Rows.Count == 0))
			{
				return null;
			}
			else
			{
				foreach (DataRow r in dataTable.Rows)
				{
					this.GetFrom(r);
					// Stopping after one GetFrom call limits the loop to the first row.
					break;
				}
				return this;
			}
		}
		
		/// <summary>
		/// Creates a separate entity per row, in table order, through the DataRow constructor, and
		/// does not modify this instance. Zero rows give an empty list. This method lacks
		/// GetSingle's null check, so a null table throws NullReferenceException.
		/// </summary>
		public System.Collections.Generic.List<tCardFTInPosItemEntity> GetList(DataTable dataTable)
		{
			System.Collections.Generic.List<tCardFTInPosItemEntity> entities = new System.Collections.Generic.List<tCardFTInPosItemEntity>();
			foreach (DataRow r in dataTable.Rows)
			{
				entities.Add(new tCardFTInPosItemEntity(r));
			}
			return entities;
		}

		/// <summary>
		/// Overwrites every property, including the audit and sale columns, and returns this for
		/// chaining, so an entity reused for a second row keeps nothing from the first. A column
		/// name missing from the row makes DataRow's indexer throw ArgumentException, so a partial
		/// result set cannot be loaded through this method. Money and rate values go through
		/// ConvertToDecimal. What DBNull becomes is up to the BaseBusinessLogic helpers.
		/// </summary>
		public tCardFTInPosItemEntity GetFrom(DataRow dataRow)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldName]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldOrderno]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldCardno]);
			this.KindNo = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldKindNo]);
			this.CardPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[tCardFTInPosItemEntity.FieldCardPrice]);
			this.CardPostItem = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldCardPostItem]);
			this.FTMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tCardFTInPosItemEntity.FieldFTMoney]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardFTInPosItemEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardFTInPosItemEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tCardFTInPosItemEntity.FieldModifiedBy]);
			this.Rate = BaseBusinessLogic.ConvertToDecimal(dataRow[tCardFTInPosItemEntity.FieldRate]);
			this.InType = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldInType]);
			this.OperateID = BaseBusinessLogic.ConvertToInt(dataRow[tCardFTInPosItemEntity.FieldOperateID]);
			this.SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardFTInPosItemEntity.FieldSaleDate]);
			return this;
		}

		/// <summary>
		/// Mirrors the DataRow overload column for column and in the same order. A column added to
		/// one overload must also be added to the other and to the Field* statics. It reads the row
		/// the reader is positioned on and never advances it, so looping code must call Read()
		/// between calls and build a new entity each time, or every list element would be the same
		/// instance.
		/// </summary>
		public tCardFTInPosItemEntity GetFrom(IDataReader dataReader)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldName]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldOrderno]);
			this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldCardno]);
			this.KindNo = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldKindNo]);
			this.CardPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[tCardFTInPosItemEntity.FieldCardPrice]);
			this.CardPostItem = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldCardPostItem]);
			this.FTMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tCardFTInPosItemEntity.FieldFTMoney]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardFTInPosItemEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardFTInPosItemEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tCardFTInPosItemEntity.FieldModifiedBy]);
			this.Rate = BaseBusinessLogic.ConvertToDecimal(dataReader[tCardFTInPosItemEntity.FieldRate]);
			this.InType = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldInType]);
			this.OperateID = BaseBusinessLogic.ConvertToInt(dataReader[tCardFTInPosItemEntity.FieldOperateID]);
			this.SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardFTInPosItemEntity.FieldSaleDate]);
			return this;
		}
		#endregion

		#region 静态字段
		/// <summary>
		/// 数据表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "t_CardFTInPosItem";

		/// <summary>
		/// 主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

		/// <summary>
		/// 编号 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";

		/// <summary>
		/// 名称 字段
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";

		/// <summary>
		/// 售票单号 字段
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno = "Orderno";

		/// <summary>
		/// 票号 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCardno = "Cardno";

		/// <summary>
		/// 票类 字段
		/// </summary>
		[NonSerialized]
		public static string FieldKindNo = "KindNo";

		/// <summary>
		/// 入账金额 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCardPrice = "CardPrice";

		/// <summary>
		/// 项目ID 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCardPostItem = "CardPostItem";

		/// <summary>
		/// 分摊金额 字段
		/// </summary>
		[NonSerialized]
		public static string FieldFTMoney = "FTMoney";

		/// <summary>
		/// 有效 字段
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";

		/// <summary>
		/// 删除标记 字段
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

		/// <summary>
		/// 排序码 字段
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";

		/// <summary>
		/// 备注 字段
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";

		/// <summary>
		/// 创建日期 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";

		/// <summary>
		/// 创建用户主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

		/// <summary>
		/// 创建用户 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

		/// <summary>
		/// 修改日期 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

		/// <summary>
		/// 修改用户主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

		/// <summary>
		/// 修改用户 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

		/// <summary>
		/// 提成比例 字段
		/// </summary>
		[NonSerialized]
		public static string FieldRate = "Rate";

		/// <summary>
		/// 提成类型 字段
		/// </summary>
		[NonSerialized]
		public static string FieldInType = "InType";

		/// <summary>
		/// 跟踪单号 字段
		/// </summary>
		[NonSerialized]
		public static string FieldOperateID = "OperateID";

		/// <summary>
		/// 售票时间 字段
		/// </summary>
		[NonSerialized]
		public static string FieldSaleDate = "SaleDate";

		#endregion
	}
}
