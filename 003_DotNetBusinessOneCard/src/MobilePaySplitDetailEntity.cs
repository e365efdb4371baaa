/*
 * Loads one row of the MobilePaySplitDetail table into a serializable object from ADO.NET sources.
 * Data comes in one of three ways: a DataRow, an IDataReader already positioned on a row, or a
 * DataTable whose first row is taken. All three go through the two GetFrom overloads, which read
 * the same 29 columns by the names held in the public static Field* strings and convert each value
 * with a BaseBusinessLogic helper. GetList builds a fresh entity for each row and does not reuse
 * the instance it is called on. TableName and the Field* strings are static, so every instance
 * reads the same column names.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// MobilePaySplitDetailEntity
	/// </summary>
	[Serializable]
	public class MobilePaySplitDetailEntity : BaseEntity
	{
		#region 私有变量
		/// <summary>
		/// Backing fields for the public properties, one per mapped column. In a new instance every
		/// field is null. A field changes only through its property setter, which GetFrom calls for
		/// each column, so an instance built with the parameterless constructor holds no data until
		/// it is filled.
		/// </summary>
		private string id;
		private string code;
		private string name;
		private string transaction_id;
		/// <summary>
		/// Numeric and date columns use nullable types (Int32?, Decimal?, DateTime?), so a property
		/// can hold no value instead of 0 or a default date. Code that reads PayID, the amounts or
		/// the dates must handle null.
		/// </summary>
		private Int32? payID;
		/// <summary>
		/// BillMoney, AllMoney and Rate are decimal rather than double, so amounts keep exact
		/// base-ten digits; for example, 0.1 + 0.2 is exactly 0.3.
		/// </summary>
		private Decimal? billMoney;
		private Int32? orderno;
		private Int32? payForm;
		private DateTime? operDt;
		private Int32? operType;
		private Decimal? allMoney;
		private string out_order_no;
		private string detail_id;
		private string detail_id2;
		private string account;
		private Int32? mainAccount;
		private string operState;
		/// <summary>
		/// DeletionStateCode, Enabled and BBack are integers, not bools. The code here puts no
		/// limit on their values, so any Int32 that arrives is kept.
		/// </summary>
		private Int32? deletionStateCode;
		private Int32? sortCode;
		private string description;
		private string createBy;
		private DateTime? createOn;
		private string createUserId;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		private Int32? enabled;
		private Int32? bBack;
		/// <summary>
		/// Rate is a plain decimal. Nothing in this class relates it to BillMoney or AllMoney or
		/// checks its range.
		/// </summary>
		private Decimal? rate;
		#endregion

		#region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
		public MobilePaySplitDetailEntity()
		{}

        /// <summary>
        /// 构造函数
        /// </summary>
		public MobilePaySplitDetailEntity(DataRow dataRow)
		{
			// Fills every property from the row. The row's table must contain all 29 column names
			// held in the Field* strings; otherwise the DataRow indexer throws ArgumentException
			// and construction fails.
			GetFrom(dataRow);
		}

        /// <summary>
        /// 构造函数
        /// </summary>
		public MobilePaySplitDetailEntity(IDataReader dataReader)
		{
			// Reads only the reader's current record. The caller must already have called Read and
			// got true, because this constructor never advances the reader. To build several
			// entities from one reader, call Read and then this constructor in a loop.
			GetFrom(dataReader);
		}

        /// <summary>
        /// 构造函数
        /// </summary>
		public MobilePaySplitDetailEntity(DataTable dataTable)
		{
			// The return value of GetSingle is dropped. For a null or empty table GetSingle
			// returns null without touching any field, so the object built here still exists but
			// holds all-null properties rather than being null. To detect the no-row case, call
			// GetSingle on an instance and test its result instead.
			GetSingle(dataTable);
		}
        #endregion

		#region public MobilePaySplitDetailEntity GetSingle(DataTable dataTable)
		/// <summary>
		/// 获取实体类。
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public MobilePaySplitDetailEntity GetSingle(DataTable dataTable)
		{
			// Guard for a null table or one with no rows. It returns null and leaves this instance
			// unchanged, so a reused instance keeps whatever values it already had.
			if ((dataTable == null) || (dataTable.Rows.Count == 0))
			{
				return null;
			}
			else
			{
				// The loop only reaches the first row. The break after one GetFrom call means a
				// table with, say, three rows fills this instance from row 0 and ignores rows 1
				// and 2.
				foreach (DataRow dataRow in dataTable.Rows)
				{
					GetFrom(dataRow);
					break;
				}
				// Returns this same instance, now filled, so callers can chain the call or tell it
				// apart from the null empty-table result.
				return this;
			}
		}
		#endregion

		#region public List<MobilePaySplitDetailEntity> GetList(DataTable dataTable)
        /// <summary>
        /// 获取列表。
        /// </summary>
        /// <param name="dataTable">DataTable</param>
		public List<MobilePaySplitDetailEntity> GetList(DataTable dataTable)
		{
			// Creates a new list on each call. The instance GetList is called on is neither read
			// nor changed, so any instance, even an empty one, can serve as the receiver.
			List<MobilePaySplitDetailEntity> mobilePaySplitDetailEntityList = new List<MobilePaySplitDetailEntity>();
			// Unlike GetSingle, there is no guard here: reading Rows on a null table throws
			// NullReferenceException. An empty table yields an empty list, not null.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each row gets its own new entity through the DataRow constructor. List items
				// share no state, and they keep the table's row order: row 0 becomes item 0, and
				// so on.
				mobilePaySplitDetailEntityList.Add(new MobilePaySplitDetailEntity(dataRow));
			}
			return mobilePaySplitDetailEntityList;
		}
        #endregion

		#region public MobilePaySplitDetailEntity GetFrom(DataRow dataRow)
		/// <summary>
		/// 获取实体类。
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		public MobilePaySplitDetailEntity GetFrom(DataRow dataRow)
		{
			// Each line looks up one column by its Field* name and converts the raw cell with the
			// BaseBusinessLogic helper that matches the property type. Every assignment goes
			// through the public setter and overwrites any earlier value. To add a column, add a
			// private field, a property, a Field* string, and a line here and in the IDataReader
			// overload, all with matching types.
			Id = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldName]);
			Transaction_id = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldTransaction_id]);
			// PayID, Orderno, PayForm, OperType, MainAccount, DeletionStateCode, SortCode, Enabled
			// and BBack are all converted with ConvertToInt, and the result is assigned to an
			// Int32? property.
			PayID = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldPayID]);
			// BillMoney, AllMoney and Rate are converted with ConvertToDecimal into Decimal?
			// properties.
			BillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitDetailEntity.FieldBillMoney]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldOrderno]);
			PayForm = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldPayForm]);
			// OperDt, CreateOn and ModifiedOn are converted with ConvertToDateTime into DateTime?
			// properties.
			OperDt = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitDetailEntity.FieldOperDt]);
			OperType = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldOperType]);
			AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitDetailEntity.FieldAllMoney]);
			Out_order_no = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldOut_order_no]);
			Detail_id = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldDetail_id]);
			Detail_id2 = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldDetail_id2]);
			Account = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldAccount]);
			MainAccount = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldMainAccount]);
			OperState = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldOperState]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitDetailEntity.FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[MobilePaySplitDetailEntity.FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[MobilePaySplitDetailEntity.FieldModifiedBy]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldEnabled]);
			BBack = BaseBusinessLogic.ConvertToInt(dataRow[MobilePaySplitDetailEntity.FieldBBack]);
			// Columns are read in a fixed order. If the indexer throws partway, for example on a
			// missing column, the properties assigned before that line have already been
			// overwritten, so a reused instance is left partly refilled.
			Rate = BaseBusinessLogic.ConvertToDecimal(dataRow[MobilePaySplitDetailEntity.FieldRate]);
			// Returns the same instance, which lets GetSingle and other callers chain or test the
			// result.
			return this;
		}
		#endregion

		#region public MobilePaySplitDetailEntity GetFrom(IDataReader dataReader)
		/// <summary>
		/// 从数据库取到扩展实体类。
		/// </summary>
		/// <param name="dataReader">DataRowView</param>
		public MobilePaySplitDetailEntity GetFrom(IDataReader dataReader)
		{
			// Mirrors the DataRow overload line for line: the same 29 columns, in the same order,
			// with the same converters. The difference is that it indexes the reader's current
			// record by column name. Keep both overloads in step when a column is added or
			// renamed, or the two load paths will fill different properties.
			Id = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldName]);
			Transaction_id = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldTransaction_id]);
			PayID = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldPayID]);
			BillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitDetailEntity.FieldBillMoney]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldOrderno]);
			PayForm = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldPayForm]);
			OperDt = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitDetailEntity.FieldOperDt]);
			OperType = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldOperType]);
			AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitDetailEntity.FieldAllMoney]);
			Out_order_no = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldOut_order_no]);
			Detail_id = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldDetail_id]);
			Detail_id2 = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldDetail_id2]);
			Account = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldAccount]);
			MainAccount = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldMainAccount]);
			OperState = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldOperState]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldDescription]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldCreateBy]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitDetailEntity.FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldCreateUserId]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[MobilePaySplitDetailEntity.FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[MobilePaySplitDetailEntity.FieldModifiedBy]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldEnabled]);
			BBack = BaseBusinessLogic.ConvertToInt(dataReader[MobilePaySplitDetailEntity.FieldBBack]);
			// The reader's result set must include every one of these column names, because each
			// is looked up by name rather than by position. Column order in the query therefore
			// does not matter.
			Rate = BaseBusinessLogic.ConvertToDecimal(dataReader[MobilePaySplitDetailEntity.FieldRate]);
			// Returns the same instance so the reader constructor and other callers can chain the
			// call.
			return this;
		}
		#endregion

        #region 属性
        #region public string Id 主键
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Plain pass-through with no validation or trimming. Id is a string, nothing here
            // generates it, and keyIsIdentity is false, so Id stays null until a row or a caller
            // sets it.
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region public string Code Code
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            // Stores whatever string is given, including null or empty; there is no length or
            // format check.
            get { return code; }
            set { code = value; }
        }
        #endregion

        #region public string Name name
        /// <summary>
        /// name
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region public string Transaction_id 支付订单号
        /// <summary>
        /// 支付订单号
        /// </summary>
        [ColumnAttribute("Transaction_id", "支付订单号")]
        public string Transaction_id
        {
            // Transaction_id is filled independently of PayID and Out_order_no. Nothing here
            // checks that they refer to the same record.
            get { return transaction_id; }
            set { transaction_id = value; }
        }
        #endregion

        #region public Int32? PayID 支付订单ID
        /// <summary>
        /// 支付订单ID
        /// </summary>
        [ColumnAttribute("PayID", "支付订单ID")]
        public Int32? PayID
        {
            // The setter stores the value as given. Null is allowed and no range check applies.
            get { return payID; }
            set { payID = value; }
        }
        #endregion

        #region public Decimal? BillMoney 支付单金额
        /// <summary>
        /// 支付单金额
        /// </summary>
        [ColumnAttribute("BillMoney", "支付单金额")]
        public Decimal? BillMoney
        {
            // BillMoney and AllMoney are set independently. Nothing in this class keeps them
            // consistent with each other or with Rate.
            get { return billMoney; }
            set { billMoney = value; }
        }
        #endregion

        #region public Int32? Orderno 售票单号
        /// <summary>
        /// 售票单号
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public Int32? Orderno
        {
            get { return orderno; }
            set { orderno = value; }
        }
        #endregion

        #region public Int32? PayForm 支付平台
        /// <summary>
        /// 支付平台
        /// </summary>
        [ColumnAttribute("PayForm", "支付平台")]
        public Int32? PayForm
        {
            // PayForm is a raw integer. This class attaches no meaning to particular values and
            // rejects none.
            get { return payForm; }
            set { payForm = value; }
        }
        #endregion

        #region public DateTime? OperDt 操作时间
        /// <summary>
        /// 操作时间
        /// </summary>
        [ColumnAttribute("OperDt", "操作时间")]
        public DateTime? OperDt
        {
            get { return operDt; }
            set { operDt = value; }
        }
        #endregion

        #region public Int32? OperType 操作类型
        /// <summary>
        /// 操作类型
        /// </summary>
        [ColumnAttribute("OperType", "操作类型")]
        public Int32? OperType
        {
            get { return operType; }
            set { operType = value; }
        }
        #endregion

        #region public Decimal? AllMoney 操作金额
        /// <summary>
        /// 操作金额
        /// </summary>
        [ColumnAttribute("AllMoney", "操作金额")]
        public Decimal? AllMoney
        {
            get { return allMoney; }
            set { allMoney = value; }
        }
        #endregion

        #region public string Out_order_no 商户单号
        /// <summary>
        /// 商户单号
        /// </summary>
        [ColumnAttribute("Out_order_no", "商户单号")]
        public string Out_order_no
        {
            // Out_order_no is kept as a string even though Orderno is an integer, so the two are
            // never compared or converted here.
            get { return out_order_no; }
            set { out_order_no = value; }
        }
        #endregion

        #region public string Detail_id 平台返回ID
        /// <summary>
        /// 平台返回ID
        /// </summary>
        [ColumnAttribute("Detail_id", "平台返回ID")]
        public string Detail_id
        {
            get { return detail_id; }
            set { detail_id = value; }
        }
        #endregion

        #region public string Detail_id2 分账平台返回ID
        /// <summary>
        /// 分账平台返回ID
        /// </summary>
        [ColumnAttribute("Detail_id2", "分账平台返回ID")]
        public string Detail_id2
        {
            // Detail_id and Detail_id2 are separate columns that are read and set independently of
            // each other.
            get { return detail_id2; }
            set { detail_id2 = value; }
        }
        #endregion

        #region public string Account 操作账号
        /// <summary>
        /// 操作账号
        /// </summary>
        [ColumnAttribute("Account", "操作账号")]
        public string Account
        {
            get { return account; }
            set { account = value; }
        }
        #endregion

        #region public Int32? MainAccount 主账户
        /// <summary>
        /// 主账户
        /// </summary>
        [ColumnAttribute("MainAccount", "主账户")]
        public Int32? MainAccount
        {
            // MainAccount is an integer, not a bool. Any Int32, or null, is stored as given.
            get { return mainAccount; }
            set { mainAccount = value; }
        }
        #endregion

        #region public string OperState 操作结果状态
        /// <summary>
        /// 操作结果状态
        /// </summary>
        [ColumnAttribute("OperState", "操作结果状态")]
        public string OperState
        {
            get { return operState; }
            set { operState = value; }
        }
        #endregion

        #region public Int32? DeletionStateCode 删除标记
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
        {
            // DeletionStateCode has no effect inside this class. It is only carried between the
            // row and whatever code reads the property.
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        #endregion

        #region public Int32? SortCode 排序码
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public Int32? SortCode
        {
            // SortCode is stored but never used for ordering here. GetList keeps table row order
            // regardless of this value.
            get { return sortCode; }
            set { sortCode = value; }
        }
        #endregion

        #region public string Description 备注
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        #region public string CreateBy 创建用户
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        #endregion

        #region public DateTime? CreateOn 创建日期
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn and ModifiedOn are set only from the row or by a caller. Nothing in this
            // class stamps the current time.
            get { return createOn; }
            set { createOn = value; }
        }
        #endregion

        #region public string CreateUserId 创建用户主键
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        #endregion

        #region public DateTime? ModifiedOn 修改日期
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        #endregion

        #region public string ModifiedUserId 修改用户主键
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        #endregion

        #region public string ModifiedBy 修改用户
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion

        #region public Int32? Enabled 有效
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Int32? Enabled
        {
            // Enabled is an integer flag. This class filters nothing by it, so GetList returns
            // disabled rows too.
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        #region public Int32? BBack 已退回
        /// <summary>
        /// 已退回
        /// </summary>
        [ColumnAttribute("BBack", "已退回")]
        public Int32? BBack
        {
            // BBack is an integer like Enabled. Its value does not affect loading or listing.
            get { return bBack; }
            set { bBack = value; }
        }
        #endregion

        #region public Decimal? Rate 分账比例
        /// <summary>
        /// 分账比例
        /// </summary>
        [ColumnAttribute("Rate", "分账比例")]
        public Decimal? Rate
        {
            // Last property. The setter accepts any decimal, including zero, negative or null, and
            // stores it unchanged.
            get { return rate; }
            set { rate = value; }
        }
        #endregion
		#endregion

		#region 数据表和主键定义
		#region public static string TableName 表格名
		/// <summary>
		/// 表格名
		/// </summary>
		[NonSerialized]
		public static string TableName = "MobilePaySplitDetail";
		#endregion

		#region public static bool keyIsIdentity 主键是否自动增加
		/// <summary>
		/// 主键是否自动增加
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;
		#endregion

		/// <summary>
		/// 表格字段(用于字体智能感应，防止表中的字段名更改后，没有更改下面的字段名，导致编译可以通过，但运行会出错。)
		/// </summary>
		#region public static FieldList
		#region public static string FieldId 主键
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		#endregion

		#region public static string FieldCode Code
		/// <summary>
		/// Code
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";
		#endregion

		#region public static string FieldName name
		/// <summary>
		/// name
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";
		#endregion

		#region public static string FieldTransaction_id 支付订单号
		/// <summary>
		/// 支付订单号
		/// </summary>
		[NonSerialized]
		public static string FieldTransaction_id = "Transaction_id";
		#endregion

		#region public static string FieldPayID 支付订单ID
		/// <summary>
		/// 支付订单ID
		/// </summary>
		[NonSerialized]
		public static string FieldPayID = "PayID";
		#endregion

		#region public static string FieldBillMoney 支付单金额
		/// <summary>
		/// 支付单金额
		/// </summary>
		[NonSerialized]
		public static string FieldBillMoney = "BillMoney";
		#endregion

		#region public static string FieldOrderno 售票单号
		/// <summary>
		/// 售票单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno = "Orderno";
		#endregion

		#region public static string FieldPayForm 支付平台
		/// <summary>
		/// 支付平台
		/// </summary>
		[NonSerialized]
		public static string FieldPayForm = "PayForm";
		#endregion

		#region public static string FieldOperDt 操作时间
		/// <summary>
		/// 操作时间
		/// </summary>
		[NonSerialized]
		public static string FieldOperDt = "OperDt";
		#endregion

		#region public static string FieldOperType 操作类型
		/// <summary>
		/// 操作类型
		/// </summary>
		[NonSerialized]
		public static string FieldOperType = "OperType";
		#endregion

		#region public static string FieldAllMoney 操作金额
		/// <summary>
		/// 操作金额
		/// </summary>
		[NonSerialized]
		public static string FieldAllMoney = "AllMoney";
		#endregion

		#region public static string FieldOut_order_no 商户单号
		/// <summary>
		/// 商户单号
		/// </summary>
		[NonSerialized]
		public static string FieldOut_order_no = "Out_order_no";
		#endregion

		#region public static string FieldDetail_id 平台返回ID
		/// <summary>
		/// 平台返回ID
		/// </summary>
		[NonSerialized]
		public static string FieldDetail_id = "Detail_id";
		#endregion

		#region public static string FieldDetail_id2 分账平台返回ID
		/// <summary>
		/// 分账平台返回ID
		/// </summary>
		[NonSerialized]
		public static string FieldDetail_id2 = "Detail_id2";
		#endregion

		#region public static string FieldAccount 操作账号
		/// <summary>
		/// 操作账号
		/// </summary>
		[NonSerialized]
		public static string FieldAccount = "Account";
		#endregion

		#region public static string FieldMainAccount 主账户
		/// <summary>
		/// 主账户
		/// </summary>
		[NonSerialized]
		public static string FieldMainAccount = "MainAccount";
		#endregion

		#region public static string FieldOperState 操作结果状态
		/// <summary>
		/// 操作结果状态
		/// </summary>
		[NonSerialized]
		public static string FieldOperState = "OperState";
		#endregion

		#region public static string FieldDeletionStateCode 删除标记
		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		#endregion

		#region public static string FieldSortCode 排序码
		/// <summary>
		/// 排序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		#endregion

		#region public static string FieldDescription 备注
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";
		#endregion

		#region public static string FieldCreateBy 创建用户
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
		#endregion

		#region public static string FieldCreateOn 创建日期
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
		#endregion

		#region public static string FieldCreateUserId 创建用户主键
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
		#endregion

		#region public static string FieldModifiedOn 修改日期
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
		#endregion

		#region public static string FieldModifiedUserId 修改用户主键
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
		#endregion

		#region public static string FieldModifiedBy 修改用户
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
		#endregion

		#region public static string FieldEnabled 有效
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
		#endregion

		#region public static string FieldBBack 已退回
		/// <summary>
		/// 已退回
		/// </summary>
		[NonSerialized]
		public static string FieldBBack = "BBack";
		#endregion

		#region public static string FieldRate 分账比例
		/// <summary>
		/// 分账比例
		/// </summary>
		[NonSerialized]
		public static string FieldRate = "Rate";
		#endregion
		#endregion
		#endregion
	}
}
