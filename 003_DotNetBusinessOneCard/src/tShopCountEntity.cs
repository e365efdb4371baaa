/*
 * Represents one row of the tShopCount table as a serializable entity whose nullable properties
 * mirror its columns. The constructors fill an instance from a DataRow, an IDataReader or the
 * first row of a DataTable. GetFrom does the copying, looking up each column by the name held in
 * the matching static Field* string and converting it through BaseBusinessLogic. GetSingle and
 * GetList build on GetFrom(DataRow). The static TableName and Field* strings give other code the
 * table and column names without repeating literals.
 */
using System;
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tShopCountEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tShopCountEntity : BaseEntity
	{
        /// <summary>
        /// Leaves every property null, for callers that set values by hand or call GetFrom or
        /// GetSingle later.
        /// </summary>
        public tShopCountEntity()
		{}
        /// <summary>
        /// Copies every column of the given row at once, so the row must contain all the columns
        /// named by the Field* strings or the DataRow indexer throws.
        /// </summary>
        public tShopCountEntity(System.Data.DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the reader's current record only and does not advance it, so the caller must
        /// already have called Read() and got true.
        /// </summary>
        public tShopCountEntity(System.Data.IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// The result of GetSingle is discarded here, so an empty or null table does not fail: it
        /// yields an instance whose properties all stay null.
        /// </summary>
        public tShopCountEntity(System.Data.DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #region 扩展操作
        /// <summary>
        /// 从DataTable获取单个实体对象
        /// </summary>
        public tShopCountEntity GetSingle(System.Data.DataTable dataTable)
        {
            // A null table and a table with zero rows are handled alike and give null rather than
            // an exception.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Only the first row is used: with a three-row table, row 0 is copied into this
                // instance and rows 1 and 2 are ignored.
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    this.GetFrom(row);
                    break;
                }
                // Returns the same instance it filled, not a new one, so a caller that keeps a
                // reference sees the loaded values.
                return this;
            }
        }

        /// <summary>
        /// 从DataTable获取对象集合
        /// </summary>
        public List<tShopCountEntity> GetList(System.Data.DataTable dataTable)
        {
            // Unlike GetSingle there is no null check, so a null table throws
            // NullReferenceException on the loop below; an empty table gives an empty list.
            List<tShopCountEntity> ls = new List<tShopCountEntity>();
            // Rows come out in the table's current row order, one entity per row, and this
            // instance itself is left untouched.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                // Each element is a fresh entity filled through the DataRow constructor and so
                // through GetFrom(DataRow).
                ls.Add(new tShopCountEntity(dataRow));
            }
            return ls;
        }

        /// <summary>
        /// 从DataRow对象获取属性值
        /// </summary>
        public tShopCountEntity GetFrom(System.Data.DataRow dataRow)
        {
           	// Each assignment is independent, so if one column lookup throws, the properties
           	// assigned before it keep their new values and the later ones keep their old values.
           	this.Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			// Money and rate columns go through ConvertToDecimal, counters and flags through
			// ConvertToInt, timestamps through ConvertToDateTime, and text through
			// ConvertToString, matching each property's declared type.
			this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney]);
			this.CashMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashMoney]);
			// Enabled, DeletionStateCode and the DefaultTicketIn and DefaultPosIn flags are held
			// as integers, not bools, so any numeric value in the column is carried through as it
			// is.
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			this.CashType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCashType]);
			this.CashLowMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashLowMoney]);
			this.CashOnDays = BaseBusinessLogic.ConvertToInt(dataRow[FieldCashOnDays]);
			// CashOnSelectDays and CashOnTimes are read as plain strings, and no parsing of their
			// content happens here.
			this.CashOnSelectDays = BaseBusinessLogic.ConvertToString(dataRow[FieldCashOnSelectDays]);
			this.CashOnTimes = BaseBusinessLogic.ConvertToString(dataRow[FieldCashOnTimes]);
			this.DefaultTicketIn = BaseBusinessLogic.ConvertToInt(dataRow[FieldDefaultTicketIn]);
			this.DefaultTicketInRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDefaultTicketInRate]);
			this.DefaultPosIn = BaseBusinessLogic.ConvertToInt(dataRow[FieldDefaultPosIn]);
			this.DefaultPosInRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDefaultPosInRate]);
			this.ActTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActTime]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			// Returning this lets a call be chained, as GetSingle does implicitly by returning the
			// same instance.
			return this;
        }

        /// <summary>
        /// 从IDataReader对象获取属性值
        /// </summary>
        public tShopCountEntity GetFrom(System.Data.IDataReader dataReader)
        {
           	// Mirrors GetFrom(DataRow) column for column with the same conversions, so a column
           	// added to one overload must also be added to the other to keep both sources
           	// consistent.
           	this.Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney]);
			this.CashMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashMoney]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			this.CashType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCashType]);
			this.CashLowMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashLowMoney]);
			this.CashOnDays = BaseBusinessLogic.ConvertToInt(dataReader[FieldCashOnDays]);
			this.CashOnSelectDays = BaseBusinessLogic.ConvertToString(dataReader[FieldCashOnSelectDays]);
			this.CashOnTimes = BaseBusinessLogic.ConvertToString(dataReader[FieldCashOnTimes]);
			this.DefaultTicketIn = BaseBusinessLogic.ConvertToInt(dataReader[FieldDefaultTicketIn]);
			this.DefaultTicketInRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDefaultTicketInRate]);
			this.DefaultPosIn = BaseBusinessLogic.ConvertToInt(dataReader[FieldDefaultPosIn]);
			this.DefaultPosInRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDefaultPosInRate]);
			this.ActTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActTime]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			// As with the DataRow overload, the instance is changed in place and returned.
			return this;
        }
        /// <summary>
        /// 表名:tShopCount
        /// </summary>
        [NonSerialized]
        public static string TableName = "tShopCount";
        /// <summary>
        /// 表是否包含自动增加的主键:False
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
		/// <summary>
		/// 主键:Id
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		/// <summary>
		/// 编号:Code
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";
		/// <summary>
		/// 商户名称:Name
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";
		/// <summary>
		/// 总额度:AllMoney
		/// </summary>
		[NonSerialized]
		public static string FieldAllMoney = "AllMoney";
		/// <summary>
		/// 已提现额度:CashMoney
		/// </summary>
		[NonSerialized]
		public static string FieldCashMoney = "CashMoney";
		/// <summary>
		/// 有效:Enabled
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
		/// <summary>
		/// 删除标记:DeletionStateCode
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// 排序:SortCode
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		/// <summary>
		/// 备注:Description
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";
		/// <summary>
		/// 创建用户:CreateBy
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// 创建日期:CreateOn
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// 创建用户主键:CreateUserId
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// 修改日期:ModifiedOn
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// 修改用户主键:ModifiedUserId
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// 修改用户:ModifiedBy
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
		/// <summary>
		/// 提现模式:CashType
		/// </summary>
		[NonSerialized]
		public static string FieldCashType = "CashType";
		/// <summary>
		/// 提现最低额度:CashLowMoney
		/// </summary>
		[NonSerialized]
		public static string FieldCashLowMoney = "CashLowMoney";
		/// <summary>
		/// 入账自动提现日期:CashOnDays
		/// </summary>
		[NonSerialized]
		public static string FieldCashOnDays = "CashOnDays";
		/// <summary>
		/// 入账自动指定日期:CashOnSelectDays
		/// </summary>
		[NonSerialized]
		public static string FieldCashOnSelectDays = "CashOnSelectDays";
		/// <summary>
		/// 入账自动提现时间:CashOnTimes
		/// </summary>
		[NonSerialized]
		public static string FieldCashOnTimes = "CashOnTimes";
		/// <summary>
		/// 启用门票默认入账:DefaultTicketIn
		/// </summary>
		[NonSerialized]
		public static string FieldDefaultTicketIn = "DefaultTicketIn";
		/// <summary>
		/// 门票默认入账比例:DefaultTicketInRate
		/// </summary>
		[NonSerialized]
		public static string FieldDefaultTicketInRate = "DefaultTicketInRate";
		/// <summary>
		/// 启用零售默认入账:DefaultPosIn
		/// </summary>
		[NonSerialized]
		public static string FieldDefaultPosIn = "DefaultPosIn";
		/// <summary>
		/// 零售默认入账比例:DefaultPosInRate
		/// </summary>
		[NonSerialized]
		public static string FieldDefaultPosInRate = "DefaultPosInRate";
		/// <summary>
		/// 已统计时间:ActTime
		/// </summary>
		[NonSerialized]
		public static string FieldActTime = "ActTime";
		/// <summary>
		/// 已统计单号:Orderno
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno = "Orderno";
        #endregion tShopCountEntity

		#region 属性
		/// <summary>
		/// Id is a string key, and the table is declared with keyIsIdentity false, so the value
		/// comes from outside rather than from the database.
		/// </summary>
		private string _id;
        [ColumnAttribute( "Id", "主键" )]
		public string Id
		{
			get{ return _id; }
			set{ _id = value; }
		}

		private string _code;
        [ColumnAttribute( "Code", "Code" )]
		public string Code
		{
			get{ return _code; }
			set{ _code = value; }
		}

		private string _name;
        [ColumnAttribute( "Name", "name" )]
		public string Name
		{
			get{ return _name; }
			set{ _name = value; }
		}

		/// <summary>
		/// AllMoney and CashMoney are nullable decimals, so a missing value stays distinct from
		/// zero when the converter yields null.
		/// </summary>
		private decimal? _allmoney;
        [ColumnAttribute( "AllMoney", "总额度" )]
		public decimal? AllMoney
		{
			get{ return _allmoney; }
			set{ _allmoney = value; }
		}

		private decimal? _cashmoney;
        [ColumnAttribute( "CashMoney", "已提现额度" )]
		public decimal? CashMoney
		{
			get{ return _cashmoney; }
			set{ _cashmoney = value; }
		}

		/// <summary>
		/// Each ColumnAttribute repeats the column name also held in the matching Field* string, so
		/// a renamed column has to be changed in both places.
		/// </summary>
		private int? _enabled;
        [ColumnAttribute( "Enabled", "有效" )]
		public int? Enabled
		{
			get{ return _enabled; }
			set{ _enabled = value; }
		}

		/// <summary>
		/// DeletionStateCode is only stored here; nothing in this class filters on it.
		/// </summary>
		private int? _deletionstatecode;
        [ColumnAttribute( "DeletionStateCode", "删除标记" )]
		public int? DeletionStateCode
		{
			get{ return _deletionstatecode; }
			set{ _deletionstatecode = value; }
		}

		private int? _sortcode;
        [ColumnAttribute( "SortCode", "排序" )]
		public int? SortCode
		{
			get{ return _sortcode; }
			set{ _sortcode = value; }
		}

		private string _description;
        [ColumnAttribute( "Description", "备注" )]
		public string Description
		{
			get{ return _description; }
			set{ _description = value; }
		}

		private string _createby;
        [ColumnAttribute( "CreateBy", "创建用户" )]
		public string CreateBy
		{
			get{ return _createby; }
			set{ _createby = value; }
		}

		/// <summary>
		/// CreateOn and ModifiedOn are nullable, so a new entity has no timestamps until they are
		/// set or loaded.
		/// </summary>
		private DateTime? _createon;
        [ColumnAttribute( "CreateOn", "创建日期" )]
		public DateTime? CreateOn
		{
			get{ return _createon; }
			set{ _createon = value; }
		}

		private string _createuserid;
        [ColumnAttribute( "CreateUserId", "创建用户主键" )]
		public string CreateUserId
		{
			get{ return _createuserid; }
			set{ _createuserid = value; }
		}

		private DateTime? _modifiedon;
        [ColumnAttribute( "ModifiedOn", "修改日期" )]
		public DateTime? ModifiedOn
		{
			get{ return _modifiedon; }
			set{ _modifiedon = value; }
		}

		private string _modifieduserid;
        [ColumnAttribute( "ModifiedUserId", "修改用户主键" )]
		public string ModifiedUserId
		{
			get{ return _modifieduserid; }
			set{ _modifieduserid = value; }
		}

		private string _modifiedby;
        [ColumnAttribute( "ModifiedBy", "修改用户" )]
		public string ModifiedBy
		{
			get{ return _modifiedby; }
			set{ _modifiedby = value; }
		}

		/// <summary>
		/// CashType holds a numeric mode code whose meaning is not interpreted anywhere in this
		/// class.
		/// </summary>
		private int? _cashtype;
        [ColumnAttribute( "CashType", "提现模式" )]
		public int? CashType
		{
			get{ return _cashtype; }
			set{ _cashtype = value; }
		}

		private decimal? _cashlowmoney;
        [ColumnAttribute( "CashLowMoney", "提现最低额度" )]
		public decimal? CashLowMoney
		{
			get{ return _cashlowmoney; }
			set{ _cashlowmoney = value; }
		}

		/// <summary>
		/// CashOnDays is an integer, while CashOnSelectDays below is free text, so the two fields
		/// are kept in different forms.
		/// </summary>
		private int? _cashondays;
        [ColumnAttribute( "CashOnDays", "入账自动提现日期" )]
		public int? CashOnDays
		{
			get{ return _cashondays; }
			set{ _cashondays = value; }
		}

		/// <summary>
		/// Stored as the raw column string; any format for several days would have to be read
		/// elsewhere.
		/// </summary>
		private string _cashonselectdays;
        [ColumnAttribute( "CashOnSelectDays", "入账自动指定日期" )]
		public string CashOnSelectDays
		{
			get{ return _cashonselectdays; }
			set{ _cashonselectdays = value; }
		}

		/// <summary>
		/// Also kept as raw text rather than as a TimeSpan or DateTime.
		/// </summary>
		private string _cashontimes;
        [ColumnAttribute( "CashOnTimes", "入账自动提现时间" )]
		public string CashOnTimes
		{
			get{ return _cashontimes; }
			set{ _cashontimes = value; }
		}

		/// <summary>
		/// DefaultTicketIn pairs with DefaultTicketInRate, and DefaultPosIn pairs with
		/// DefaultPosInRate; each flag and its rate are separate nullable columns with no check
		/// tying them together.
		/// </summary>
		private int? _defaultticketin;
        [ColumnAttribute( "DefaultTicketIn", "启用门票默认入账" )]
		public int? DefaultTicketIn
		{
			get{ return _defaultticketin; }
			set{ _defaultticketin = value; }
		}

		/// <summary>
		/// The rate is a plain decimal with no range check here, so any value the column holds is
		/// accepted.
		/// </summary>
		private decimal? _defaultticketinrate;
        [ColumnAttribute( "DefaultTicketInRate", "门票默认入账比例" )]
		public decimal? DefaultTicketInRate
		{
			get{ return _defaultticketinrate; }
			set{ _defaultticketinrate = value; }
		}

		private int? _defaultposin;
        [ColumnAttribute( "DefaultPosIn", "启用零售默认入账" )]
		public int? DefaultPosIn
		{
			get{ return _defaultposin; }
			set{ _defaultposin = value; }
		}

		private decimal? _defaultposinrate;
        [ColumnAttribute( "DefaultPosInRate", "零售默认入账比例" )]
		public decimal? DefaultPosInRate
		{
			get{ return _defaultposinrate; }
			set{ _defaultposinrate = value; }
		}

		/// <summary>
		/// ActTime and Orderno together mark the last time and order number recorded for this row,
		/// and both stay null until loaded or set.
		/// </summary>
		private DateTime? _acttime;
        [ColumnAttribute( "ActTime", "已统计时间" )]
		public DateTime? ActTime
		{
			get{ return _acttime; }
			set{ _acttime = value; }
		}

		/// <summary>
		/// Orderno is an int, so it is read through ConvertToInt in both GetFrom overloads.
		/// </summary>
		private int? _orderno;
        [ColumnAttribute( "Orderno", "已统计单号" )]
		public int? Orderno
		{
			get{ return _orderno; }
			set{ _orderno = value; }
		}

		#endregion
	}
}
