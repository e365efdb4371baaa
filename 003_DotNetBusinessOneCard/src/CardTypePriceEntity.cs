/*
 * Holds one CardTypePrice row as typed properties, linking a CardpriceID to a Kindno, with an
 * Enabled value, sort order, description and audit columns. GetFrom reads each column by the
 * static Field* names from a DataRow or IDataReader and converts it with BaseBusinessLogic before
 * storing it. The DataRow and IDataReader constructors call GetFrom, the DataTable constructor
 * goes through GetSingle to load the first row, and GetList builds a new entity per row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Entity = DotNet.Business.BaseEntity;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// CardTypePrice 
	/// </summary>
	[Serializable]
	public class CardTypePriceEntity : BaseEntity
	{
    
		///<summary>
		///数据表名
		///</summary>
		[NonSerialized]
		public static string TableName = "CardTypePrice";

        /// <summary>
		/// 获取/设置 数据表的主键列是否是自动增长列。默认值为 false。
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = true;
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
        /// CardpriceID
        /// </summary>
        [NonSerialized]
		public static string FieldCardpriceID = "CardpriceID";
        /// <summary>
        /// Kindno
        /// </summary>
        [NonSerialized]
		public static string FieldKindno = "Kindno";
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
        /// Description
        /// </summary>
        [NonSerialized]
		public static string FieldDescription = "Description";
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
        /// Unlike CardBindEntity, the key here is a nullable int, and keyIsIdentity is true. Id
        /// stays null on an entity made with the parameterless constructor until GetFrom fills it
        /// from a row.
        /// </summary>
        private Nullable<int> id;
        private string code;
        private string name;
        /// <summary>
        /// CardpriceID and Kindno are the two integer references this row ties together. Both are
        /// nullable and are filled through ConvertToInt.
        /// </summary>
        private Nullable<int> cardpriceID;
        private Nullable<int> kindno;
        /// <summary>
        /// Held as a nullable int. The documented 0 and 1 values are not enforced here, and null
        /// can be stored as well.
        /// </summary>
        private Nullable<int> enabled;
        private Nullable<int> deletionStateCode;
        private Nullable<int> sortCode;
        private string description;
        /// <summary>
        /// The audit fields are copied from the row like any other column. Nothing in this class
        /// sets them on its own.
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
        /// 主键( int,null )
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public Nullable<int> Id
        {
            // All properties read and write their backing fields directly, with no checks. A value
            // set after loading replaces the loaded one.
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

        #region CardpriceID
        /// <summary>
        /// 充值方案( int,null )
        /// </summary>
        [ColumnAttribute("CardpriceID", "充值方案")]
        public Nullable<int> CardpriceID
        {
            get { return cardpriceID; }
            set { cardpriceID = value; }
        }
        #endregion

        #region Kindno
        /// <summary>
        /// 票类ID( int,null )
        /// </summary>
        [ColumnAttribute("Kindno", "票类ID")]
        public Nullable<int> Kindno
        {
            get { return kindno; }
            set { kindno = value; }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// 有效( int,null )
        ///0：无效
        ///1：有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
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

        #region Description
        /// <summary>
        /// 备注( nvarchar(500),null )
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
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
		public CardTypePriceEntity(DataRow dataRow)
		{
			// Loads all fifteen columns. The row's table must contain every Field* column, because
			// DataRow's string indexer throws ArgumentException for an unknown name.
			GetFrom(dataRow);
		}
        /// <summary>
		/// 初始化IDataReader
		/// </summary>
        public CardTypePriceEntity(IDataReader dataReader)
        {
			// Reads only the reader's current row, so Read must already have returned true before
			// this call.
			GetFrom(dataReader);
        }
		/// <summary>
		/// 初始化
		/// </summary>
        public CardTypePriceEntity()
        {
        }
        /// <summary>
        /// 初始化DataTable
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public CardTypePriceEntity(DataTable dataTable)
        {
            // GetSingle's return value is dropped. With a null or empty table, the new object
            // simply keeps every property null.
            this.GetSingle(dataTable);
        }
        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public CardTypePriceEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves this instance as it was.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;
            // Because of the break, only the first row is loaded. For example, with five rows only
            // row 0 is used and rows 1 to 4 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this same instance, now filled, rather than a new object.
            return this;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public List<CardTypePriceEntity> GetList(DataTable dataTable)
        {
            // Creates a new entity for each row and leaves the instance it is called on untouched.
            // An empty table gives an empty list, while a null table throws NullReferenceException
            // at Rows.
            List<CardTypePriceEntity> entitys = new List<CardTypePriceEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CardTypePriceEntity(dataRow));
            }
            return entitys;
        }
        /// <summary>
        /// 从DataRow初始化
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public CardTypePriceEntity GetFrom(DataRow dataRow)
        {
            // Each property is assigned from the column named by its Field* string, through the
            // converter that matches its type. Id uses ConvertToInt here, whereas CardBindEntity
            // reads its Id as a string.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CardpriceID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardpriceID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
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
            // Returning this lets the load chain straight into a property read.
            return this;
        }
        /// <summary>
        /// 从IDataReader初始化
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public CardTypePriceEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column by column. Both overloads must be kept in step
            // when columns change, or rows and readers will load differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CardpriceID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardpriceID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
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
            // Returns this and leaves the reader on its current row.
            return this;
        }
		#endregion
	}
}
