/*
 * Maps rows of the table named by TableName onto a serializable entity that holds one detail
 * record: a person's name, document number and type, sex, a ticket type with its price and a
 * confirmation flag, plus enable, deletion, sort and audit columns. The public static Field*
 * strings hold the column names, and both GetFrom overloads read each column by looking up those
 * strings at call time. The constructors hand a DataRow, an open IDataReader or the first row of a
 * DataTable to GetFrom, which runs every value through a BaseBusinessLogic converter into a
 * nullable property. GetList builds one new entity per row and leaves the instance it is called on
 * untouched.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tQuanYuTongSheetDetail。
	/// </summary>
	[Serializable]
	public class tQuanYuTongSheetDetailEntity: BaseEntity
	{
		/// <summary>
		/// 表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "tQuanYuTongSheet_Detail";

		/// <summary>
		/// 是否是自增主键
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = true;

		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";

		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";

		/// <summary>
		/// 主表ID
		/// </summary>
		[NonSerialized]
		public static string FieldParentID = "ParentID";

		/// <summary>
		/// 游客姓名
		/// </summary>
		[NonSerialized]
		public static string FieldIDNM = "IDNM";

		/// <summary>
		/// 游客证件
		/// </summary>
		[NonSerialized]
		public static string FieldIDNumber = "IDNumber";

		/// <summary>
		/// 证件类型
		/// </summary>
		[NonSerialized]
		public static string FieldIDType = "IDType";

		/// <summary>
		/// 游客性别
		/// </summary>
		[NonSerialized]
		public static string FieldSex = "Sex";

		/// <summary>
		/// 购票票类名称
		/// </summary>
		[NonSerialized]
		public static string FieldTicketNM = "TicketNM";

		/// <summary>
		/// 购票金额
		/// </summary>
		[NonSerialized]
		public static string FieldTicketPrice = "TicketPrice";

		/// <summary>
		/// 确认购票
		/// </summary>
		[NonSerialized]
		public static string FieldGetTicket = "GetTicket";

		/// <summary>
		/// 购票票类ID
		/// </summary>
		[NonSerialized]
		public static string FieldTicketCode = "TicketCode";

		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";

		/// <summary>
		/// 删除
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
		/// Every column has a private backing field and a property tagged with ColumnAttribute,
		/// whose first argument repeats the matching Field* string, so renaming a column means
		/// changing the Field* value, the attribute and nothing in GetFrom.
		/// </summary>
		private int? id;
		/// <summary>
		/// 主键 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		
		private string name;
		/// <summary>
		/// 名称 名称
		/// </summary>
		[ColumnAttribute("Name", "名称")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		
		private string code;
		/// <summary>
		/// 编号 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		
		private int? parentId;
		/// <summary>
		/// 主表ID 主表ID
		/// </summary>
		[ColumnAttribute("ParentID", "主表ID")]
		public int? ParentID
		{
			get
			{
				return parentId;
			}
			set
			{
				parentId = value;
			}
		}
		
		/// <summary>
		/// The field is named idName but backs the IDNM property and its IDNM column.
		/// </summary>
		private string idName;
		/// <summary>
		/// 游客姓名 游客姓名
		/// </summary>
		[ColumnAttribute("IDNM", "游客姓名")]
		public string IDNM
		{
			get
			{
				return idName;
			}
			set
			{
				idName = value;
			}
		}
		
		private string idNumber;
		/// <summary>
		/// 游客证件 游客证件
		/// </summary>
		[ColumnAttribute("IDNumber", "游客证件")]
		public string IDNumber
		{
			get
			{
				return idNumber;
			}
			set
			{
				idNumber = value;
			}
		}
		
		private string idType;
		/// <summary>
		/// 证件类型 证件类型
		/// </summary>
		[ColumnAttribute("IDType", "证件类型")]
		public string IDType
		{
			get
			{
				return idType;
			}
			set
			{
				idType = value;
			}
		}
		
		private string sex;
		/// <summary>
		/// 游客性别 游客性别
		/// </summary>
		[ColumnAttribute("Sex", "游客性别")]
		public string Sex
		{
			get
			{
				return sex;
			}
			set
			{
				sex = value;
			}
		}
		
		private string ticketName;
		/// <summary>
		/// 购票票类名称 购票票类名称
		/// </summary>
		[ColumnAttribute("TicketNM", "购票票类名称")]
		public string TicketNM
		{
			get
			{
				return ticketName;
			}
			set
			{
				ticketName = value;
			}
		}
		
		/// <summary>
		/// Held as decimal? and filled by ConvertToDecimal, so the price keeps exact decimal digits
		/// instead of passing through a floating-point type.
		/// </summary>
		private decimal? ticketPrice;
		/// <summary>
		/// 购票金额 购票金额
		/// </summary>
		[ColumnAttribute("TicketPrice", "购票金额")]
		public decimal? TicketPrice
		{
			get
			{
				return ticketPrice;
			}
			set
			{
				ticketPrice = value;
			}
		}
		
		/// <summary>
		/// The confirmation flag is an int? filled by ConvertToInt rather than a bool, so callers
		/// compare against numbers, and null means the property was never set.
		/// </summary>
		private int? getTicket;
		/// <summary>
		/// 确认购票 确认购票
		/// </summary>
		[ColumnAttribute("GetTicket", "确认购票")]
		public int? GetTicket
		{
			get
			{
				return getTicket;
			}
			set
			{
				getTicket = value;
			}
		}
		
		private string ticketCode;
		/// <summary>
		/// 购票票类ID 购票票类ID
		/// </summary>
		[ColumnAttribute("TicketCode", "购票票类ID")]
		public string TicketCode
		{
			get
			{
				return ticketCode;
			}
			set
			{
				ticketCode = value;
			}
		}
		
		/// <summary>
		/// Enabled and DeletionStateCode are also int? flags, each filled by ConvertToInt in both
		/// GetFrom overloads.
		/// </summary>
		private int? enabled;
		/// <summary>
		/// 有效 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		
		private int? deletionStateCode;
		/// <summary>
		/// 删除 删除
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除")]
		public int? DeletionStateCode
		{
			get
			{
				return deletionStateCode;
			}
			set
			{
				deletionStateCode = value;
			}
		}
		
		private int? sortCode;
		/// <summary>
		/// 排序码 排序码
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get
			{
				return sortCode;
			}
			set
			{
				sortCode = value;
			}
		}
		
		private string description;
		/// <summary>
		/// 备注 备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		
		/// <summary>
		/// The two audit dates are DateTime? and go through ConvertToDateTime, while the matching
		/// user id columns stay strings.
		/// </summary>
		private DateTime? createOn;
		/// <summary>
		/// 创建日期 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get
			{
				return createOn;
			}
			set
			{
				createOn = value;
			}
		}
		
		private string createUserId;
		/// <summary>
		/// 创建用户主键 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				createUserId = value;
			}
		}
		
		private string createBy;
		/// <summary>
		/// 创建用户 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get
			{
				return createBy;
			}
			set
			{
				createBy = value;
			}
		}
		
		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期 修改日期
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
				modifiedOn = value;
			}
		}
		
		private string modifiedUserId;
		/// <summary>
		/// 修改用户主键 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get
			{
				return modifiedUserId;
			}
			set
			{
				modifiedUserId = value;
			}
		}
		
		private string modifiedBy;
		/// <summary>
		/// 修改用户 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				modifiedBy = value;
			}
		}
		
		/// <summary>
		/// 初始化 tQuanYuTongSheetDetailEntity 类的新实例。
		/// </summary>
		public tQuanYuTongSheetDetailEntity()
		{
		}

		/// <summary>
		/// 通过指定参数初始化 tQuanYuTongSheetDetailEntity 类的新实例。
		/// </summary>
		public tQuanYuTongSheetDetailEntity(DataRow dataRow)
		{
			// Fills all 22 properties from the row; the DataRow indexer throws if any Field*
			// column is absent from the row's table.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 通过指定参数初始化 tQuanYuTongSheetDetailEntity 类的新实例。
		/// </summary>
		public tQuanYuTongSheetDetailEntity(IDataReader dataReader)
		{
			// The reader must already be positioned on a row, that is Read has returned true,
			// before this constructor runs; only that current row is copied and the reader is not
			// advanced.
			GetFrom(dataReader);
		}

		/// <summary>
		/// 初始化 tQuanYuTongSheetDetailEntity 类的新实例。
		/// </summary>
		public tQuanYuTongSheetDetailEntity(DataTable dataTable)
		{
			// The return value of GetSingle is discarded here, so for a null or empty table the
			// new instance is still created, with every property left at null.
			GetSingle(dataTable);
		}

		/// <summary>
		/// 获取单一实体
		/// </summary>
		public tQuanYuTongSheetDetailEntity GetSingle(DataTable dataTable)
		{
			// A null table and a table with zero rows are both reported as null rather than as an
			// empty entity, so callers of GetSingle must check for null.
			if (dataTable == null || dataTable.Rows.Count == 0) {
				return null;
			}
			// The loop breaks after its first pass, so only row 0 is used; a table of three rows
			// fills this instance from row 0 and rows 1 and 2 are ignored.
			foreach (DataRow dataRow in dataTable.Rows) {
				GetFrom(dataRow);
				break;
			}
			// Returns the same instance it filled, not a copy, so a later GetFrom on it changes
			// what the caller holds.
			return this;
		}

		/// <summary>
		/// 获取实体列表
		/// </summary>
		public List<tQuanYuTongSheetDetailEntity> GetList(DataTable dataTable)
		{
			// Unlike GetSingle there is no null check, so a null table throws when Rows is read;
			// an empty table returns an empty list.
			List<tQuanYuTongSheetDetailEntity> list = new List<tQuanYuTongSheetDetailEntity>();
			foreach (DataRow dataRow in dataTable.Rows) {
				// Each row goes through the DataRow constructor, producing a separate instance;
				// the entity GetList is called on is not filled or added.
				list.Add(new tQuanYuTongSheetDetailEntity(dataRow));
			}
			return list;
		}

		/// <summary>
		/// Overwrites all 22 properties from the row, reading each column by the current value of
		/// its static Field* string, so reassigning one of those strings changes the column read
		/// here; it returns this so a call can be chained, as in new
		/// tQuanYuTongSheetDetailEntity().GetFrom(row).
		/// </summary>
		public tQuanYuTongSheetDetailEntity GetFrom(DataRow dataRow)
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			ParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentID]);
			IDNM = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNM]);
			IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
			IDType = BaseBusinessLogic.ConvertToString(dataRow[FieldIDType]);
			Sex = BaseBusinessLogic.ConvertToString(dataRow[FieldSex]);
			TicketNM = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketNM]);
			TicketPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTicketPrice]);
			GetTicket = BaseBusinessLogic.ConvertToInt(dataRow[FieldGetTicket]);
			TicketCode = BaseBusinessLogic.ConvertToString(dataRow[FieldTicketCode]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}

		/// <summary>
		/// Mirrors the DataRow overload column for column, with the same converter per property; a
		/// new column needs a Field* string, a property and a line in both overloads, or one source
		/// will leave it null.
		/// </summary>
		public tQuanYuTongSheetDetailEntity GetFrom(IDataReader dataReader)
		{
		    Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
		    Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
		    Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
		    ParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentID]);
		    IDNM = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNM]);
		    IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
		    IDType = BaseBusinessLogic.ConvertToString(dataReader[FieldIDType]);
		    Sex = BaseBusinessLogic.ConvertToString(dataReader[FieldSex]);
		    TicketNM = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketNM]);
		    TicketPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTicketPrice]);
		    GetTicket = BaseBusinessLogic.ConvertToInt(dataReader[FieldGetTicket]);
		    TicketCode = BaseBusinessLogic.ConvertToString(dataReader[FieldTicketCode]);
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
			return this;
		}

	}
}
