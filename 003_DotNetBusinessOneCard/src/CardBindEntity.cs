/*
 * Holds one CardBind row as typed properties, pairing a main card number with its kind and order
 * numbers against a detail card number with its own kind and order numbers, a relation type and
 * audit columns. The static Field* strings are the column names that both GetFrom overloads use to
 * index a DataRow or IDataReader. Every value passes through a BaseBusinessLogic converter before
 * the property setter stores it in its private backing field. The constructors hand off to GetFrom
 * or GetSingle, so an instance is filled from one row, from a reader's current row, or from the
 * first row of a table. GetList instead builds a separate new entity for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Entity = DotNet.Business.BaseEntity;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// CardBind 
	/// </summary>
	[Serializable]
	public class CardBindEntity : BaseEntity
	{
    
		///<summary>
		///数据表名
		///</summary>
		[NonSerialized]
		public static string TableName = "CardBind";

        /// <summary>
		/// 获取/设置 数据表的主键列是否是自动增长列。默认值为 false。
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = false;
		#region 字段名
        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
		public static string FieldId = "Id";
        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
		public static string FieldCode = "Code";
        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
		public static string FieldName = "Name";
        /// <summary>
        /// MainCardNo
        /// </summary>
        [NonSerialized]
		public static string FieldMainCardNo = "MainCardNo";
        /// <summary>
        /// MainKindno
        /// </summary>
        [NonSerialized]
		public static string FieldMainKindno = "MainKindno";
        /// <summary>
        /// MainOrderno
        /// </summary>
        [NonSerialized]
		public static string FieldMainOrderno = "MainOrderno";
        /// <summary>
        /// CardNo
        /// </summary>
        [NonSerialized]
		public static string FieldCardNo = "CardNo";
        /// <summary>
        /// Kindno
        /// </summary>
        [NonSerialized]
		public static string FieldKindno = "Kindno";
        /// <summary>
        /// Orderno
        /// </summary>
        [NonSerialized]
		public static string FieldOrderno = "Orderno";
        /// <summary>
        /// OperType
        /// </summary>
        [NonSerialized]
		public static string FieldOperType = "OperType";
        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
		public static string FieldDescription = "Description";
        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
		public static string FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
		public static string FieldSortCode = "SortCode";
        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
		public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
		public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";
		#endregion

		#region 私有变量
        /// <summary>
        /// Id is a string, so keys for this table are text. keyIsIdentity is false, which means the
        /// key value is not marked as generated. An entity built with the parameterless constructor
        /// has Id null until GetFrom assigns it.
        /// </summary>
        private string id;
        private string code;
        private string name;
        /// <summary>
        /// The main* fields and the unprefixed cardNo, kindno and orderno below form two parallel
        /// triples, each with a card number as text, a kind as a nullable int and an order as a
        /// nullable int. GetFrom fills both triples in the same order.
        /// </summary>
        private string mainCardNo;
        private Nullable<int> mainKindno;
        private Nullable<int> mainOrderno;
        private string cardNo;
        private Nullable<int> kindno;
        private Nullable<int> orderno;
        /// <summary>
        /// Holds the raw nullable int read from the OperType column. Nothing in this class checks
        /// it against the listed relation codes, so whatever integer the converter returns is kept
        /// as is.
        /// </summary>
        private Nullable<int> operType;
        private string description;
        /// <summary>
        /// A nullable int rather than a bool, so it can carry more than two states or null. This
        /// class gives it no meaning beyond storing it.
        /// </summary>
        private Nullable<int> enabled;
        private Nullable<int> deletionStateCode;
        private Nullable<int> sortCode;
        /// <summary>
        /// The six audit fields (create and modify time, user key and user name) are loaded from
        /// the row like any other column. Nothing in this class sets or stamps them on its own.
        /// </summary>
        private Nullable<DateTime> createOn;
        private string createUserId;
        private string createBy;
        private Nullable<DateTime> modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        
		#endregion

		#region 属性

        #region Id
        /// <summary>
        /// 主键( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Every property is a plain pass-through to its backing field, with no conversion or
            // validation. Setting a property after GetFrom simply overwrites the loaded value.
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region Code
        /// <summary>
        /// 编号( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        #endregion

        #region Name
        /// <summary>
        /// 名称( nvarchar(100),null )
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region MainCardNo
        /// <summary>
        /// 主票号( nvarchar(20),null )
        /// </summary>
        [ColumnAttribute("MainCardNo", "主票号")]
        public string MainCardNo
        {
            get { return mainCardNo; }
            set { mainCardNo = value; }
        }
        #endregion

        #region MainKindno
        /// <summary>
        /// 主票号票类ID( int,null )
        /// </summary>
        [ColumnAttribute("MainKindno", "主票号票类ID")]
        public Nullable<int> MainKindno
        {
            get { return mainKindno; }
            set { mainKindno = value; }
        }
        #endregion

        #region MainOrderno
        /// <summary>
        /// 主票号售票单号( int,null )
        /// </summary>
        [ColumnAttribute("MainOrderno", "主票号售票单号")]
        public Nullable<int> MainOrderno
        {
            get { return mainOrderno; }
            set { mainOrderno = value; }
        }
        #endregion

        #region CardNo
        /// <summary>
        /// 明细票号( nvarchar(20),null )
        /// </summary>
        [ColumnAttribute("CardNo", "明细票号")]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        #endregion

        #region Kindno
        /// <summary>
        /// 明细票号票类( int,null )
        /// </summary>
        [ColumnAttribute("Kindno", "明细票号票类")]
        public Nullable<int> Kindno
        {
            get { return kindno; }
            set { kindno = value; }
        }
        #endregion

        #region Orderno
        /// <summary>
        /// 明细票号售票单号( int,null )
        /// </summary>
        [ColumnAttribute("Orderno", "明细票号售票单号")]
        public Nullable<int> Orderno
        {
            get { return orderno; }
            set { orderno = value; }
        }
        #endregion

        #region OperType
        /// <summary>
        /// 关系类型( int,null )
        ///0：主票号
        ///1：租赁，押金
        ///2：租赁，充值
        ///3：租赁类型最早一张票，不消费，不能转账
        ///4：合并到另外一张票中
        ///5：停车加追缴
        /// </summary>
        [ColumnAttribute("OperType", "关系类型")]
        public Nullable<int> OperType
        {
            get { return operType; }
            set { operType = value; }
        }
        #endregion

        #region Description
        /// <summary>
        /// 备注信息( nvarchar(500),null )
        /// </summary>
        [ColumnAttribute("Description", "备注信息")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// 租赁模式( int,null )
        /// </summary>
        [ColumnAttribute("Enabled", "租赁模式")]
        public Nullable<int> Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        #region DeletionStateCode
        /// <summary>
        /// 删除标记( int,null )
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        #endregion

        #region SortCode
        /// <summary>
        /// 排序码( int,null )
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public Nullable<int> SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        #endregion

        #region CreateOn
        /// <summary>
        /// 创建日期( datetime,null )
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        #endregion

        #region CreateUserId
        /// <summary>
        /// 创建用户主键( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        #endregion

        #region CreateBy
        /// <summary>
        /// 创建用户( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        #endregion

        #region ModifiedOn
        /// <summary>
        /// 修改日期( datetime,null )
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<DateTime> ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        #endregion

        #region ModifiedUserId
        /// <summary>
        /// 修改用户主键( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        #endregion

        #region ModifiedBy
        /// <summary>
        /// 修改用户( nvarchar(50),null )
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion
		#endregion

		#region 方法
        /// <summary>
		/// 初始化DataRow
		/// </summary>
		public CardBindEntity(DataRow dataRow)
		{
			// Loads all twenty columns at once. DataRow's string indexer throws ArgumentException
			// when the row's table has no column with the given name, so the row must contain
			// every Field* column.
			GetFrom(dataRow);
		}
        /// <summary>
		/// 初始化IDataReader
		/// </summary>
        public CardBindEntity(IDataReader dataReader)
        {
			// The reader must already be positioned on a row, meaning Read has returned true. Only
			// the current row is read, and the reader is not advanced.
			GetFrom(dataReader);
        }
		/// <summary>
		/// 初始化
		/// </summary>
        public CardBindEntity()
        {
        }
        /// <summary>
        /// 初始化DataTable
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public CardBindEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded. For a null or empty table, the new
            // instance keeps every property null instead of the constructor producing null.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public CardBindEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves this instance unchanged. Callers that
            // use the return value must therefore check it for null.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;
            // The unconditional break means only the first row is read and any further rows are
            // ignored. For example, a table with three rows loads row 0 into this instance and
            // returns it.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was just filled, so the caller and the returned
            // reference share state.
            return this;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public List<CardBindEntity> GetList(DataTable dataTable)
        {
            // Each row becomes a new entity through the DataRow constructor, and the instance
            // GetList is called on is neither read nor changed. An empty table yields an empty
            // list. Unlike GetSingle, there is no null check, so a null table throws
            // NullReferenceException when Rows is accessed.
            List<CardBindEntity> entitys = new List<CardBindEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CardBindEntity(dataRow));
            }
            return entitys;
        }
        /// <summary>
        /// 从DataRow初始化
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public CardBindEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by its static name field and passed to the converter that
            // matches the property's type: ConvertToString for text, ConvertToInt for nullable
            // ints and ConvertToDateTime for nullable dates. Changing a Field* value therefore
            // changes the column that every load path reads.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainCardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldMainCardNo]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainKindno]);
            MainOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainOrderno]);
            CardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNo]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows calls to chain, for example new
            // CardBindEntity().GetFrom(row).CardNo.
            return this;
        }
        /// <summary>
        /// 从IDataReader初始化
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public CardBindEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column-to-property mapping as the DataRow overload, line by line. A
            // column added or renamed in one overload must be changed in the other too, or rows
            // and readers will load differently.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainCardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldMainCardNo]);
            MainKindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainKindno]);
            MainOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainOrderno]);
            CardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNo]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this, and the reader stays on the row it was positioned on.
            return this;
        }
		#endregion
	}
}
