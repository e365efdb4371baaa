/*
 * Maps one row of the t_ShopSplitRules table, the shop income split rules, into a serializable
 * entity. It loads from a DataRow, an IDataReader, or the first row of a DataTable. Both GetFrom
 * overloads look up all 20 columns by the static Field* names and convert each value to the
 * property's type. GetSingle and GetList route through the DataRow overload. Unlike the
 * shop-account entity, the key here is a nullable integer and keyIsIdentity is true. The table
 * name also differs from the class name, so code that builds SQL has to use TableName rather than
 * the type name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
   
namespace DotNet.Business.OneCard
{ 
	/// <summary>
	/// 门店收入分账规则(tShopSplitRules)实体类
	/// </summary>
	[Serializable]
	public partial class tShopSplitRulesEntity : BaseEntity
	{
        #region 构造函数
		/// <summary>
		/// Creates an empty rule with every field null, for callers that set the properties
		/// directly.
		/// </summary>
		public tShopSplitRulesEntity()
		{}
        
		public tShopSplitRulesEntity(DataRow dataRow)
		{
            // Loads immediately, so the row must contain all 20 columns named by the Field*
            // constants.
            GetFrom(dataRow);
        }

        public tShopSplitRulesEntity(IDataReader dataReader)
		{
			// Expects the reader to be on a valid current record already; this constructor never
			// calls Read.
			GetFrom(dataReader);
        }

		/// <summary>
		/// 按DataTable设置当前Entity的值，此时固定取第一条记录 
		/// </summary>
		/// <param name="dataTable">要取得数据的DataTable</param>
        public tShopSplitRulesEntity(DataTable dataTable)
		{
			// The result of GetSingle is discarded, so a null or empty table leaves the new entity
			// with all fields null instead of making it null.
			GetSingle(dataTable);
		}

		/// <summary>
		/// 按DataTable设置当前Entity的值，此时固定取第一条记录 
		/// </summary>
		/// <param name="dataTable">要取得数据的DataTable</param>
		/// <returns>取得数据的entity</returns>
		public  tShopSplitRulesEntity GetSingle(DataTable dataTable)
		{
		    // A null table and a table with no rows are treated alike: nothing is loaded and null
		    // is returned.
		    if (dataTable == null || dataTable.Rows.Count == 0)
		    {
		        return null;
		    }

		    // Only the first row is loaded because of the break; with two matching rules in the
		    // table, the second is ignored without any error.
		    foreach (DataRow dataRow in dataTable.Rows)
		    {
		        GetFrom(dataRow);
                break;
            }
            // Returning this lets a caller write new tShopSplitRulesEntity().GetSingle(table) and
            // test the result for null.
            return this;
		}

        /// <summary>
        /// 按DataTable的每条记录生成Entity列表
        /// </summary>
        /// <param name="dataTable">要取得数据的DataTable</param>
        /// <returns>取得数据的entity列表</returns>
        public List<tShopSplitRulesEntity> GetList(DataTable dataTable)
        {
            // Builds one new entity per row in table order and does not touch this instance; zero
            // rows give an empty list, and the table itself must not be null.
            List<tShopSplitRulesEntity> entityList = new List<tShopSplitRulesEntity>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new tShopSplitRulesEntity(dataRow));
            }
            return entityList;
        }
		#endregion
		
		#region 公共静态属性

        /// <summary>
        /// t_ShopSplitRules的表名
        /// </summary>
        [NonSerialized]
        public static String TableName = "t_ShopSplitRules";
        /// <summary>
        /// 表主键是否为自增列
        /// </summary>
        [NonSerialized]
        public static Boolean keyIsIdentity = true;
		#endregion
		
		#region 属性 字段
		/// <summary>
		/// Column keys shared by both GetFrom overloads; the Column attributes carry separate
		/// copies of the same text, so a rename has to keep both in step.
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

        /// <summary>
        /// Nullable integer key. It stays null on an entity built in code until a value is loaded
        /// or assigned.
        /// </summary>
        [Column("Id", "主键")]
        public Int32? Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
		[NonSerialized]
		public static string FieldCode = "Code";

        [Column("Code", "编号")]
        public String Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
		[NonSerialized]
		public static string FieldName = "Name";

        [Column("Name", "名称")]
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
		[NonSerialized]
		public static string FieldKindno = "Kindno";

        /// <summary>
        /// The spelling here is Kindno, not KindNO as in the shop-account entity, and each class
        /// looks up columns by its own spelling.
        /// </summary>
        [Column("Kindno", "票类id")]
        public Int32? Kindno
        {
            get { return this.kindno; }
            set { this.kindno = value; }
        }
		[NonSerialized]
		public static string FieldIsman = "Isman";

        /// <summary>
        /// Stored as a nullable integer rather than a bool, so the values it holds come from the
        /// data and are not limited by this class.
        /// </summary>
        [Column("Isman", "主归属标记")]
        public Int32? Isman
        {
            get { return this.isman; }
            set { this.isman = value; }
        }
		[NonSerialized]
		public static string FieldSplitOper = "SplitOper";

        [Column("SplitOper", "分摊触发")]
        public Int32? SplitOper
        {
            get { return this.splitOper; }
            set { this.splitOper = value; }
        }
		[NonSerialized]
		public static string FieldPosItem = "PosItem";

        [Column("PosItem", "检票项目id")]
        public Int32? PosItem
        {
            get { return this.posItem; }
            set { this.posItem = value; }
        }
		[NonSerialized]
		public static string FieldShopid = "Shopid";

        [Column("Shopid", "门店id")]
        public Int32? Shopid
        {
            get { return this.shopid; }
            set { this.shopid = value; }
        }
		[NonSerialized]
		public static string FieldSplittype = "Splittype";

        /// <summary>
        /// The split method and the amount-or-ratio value are stored independently; nothing in this
        /// class checks that they agree.
        /// </summary>
        [Column("Splittype", "分摊方式")]
        public Int32? Splittype
        {
            get { return this.splittype; }
            set { this.splittype = value; }
        }
		[NonSerialized]
		public static string FieldSplitvalue = "Splitvalue";

        /// <summary>
        /// Nullable decimal, filled with ConvertToDecimal; no bounds are applied on load or set.
        /// </summary>
        [Column("Splitvalue", "金额比例")]
        public Decimal? Splitvalue
        {
            get { return this.splitvalue; }
            set { this.splitvalue = value; }
        }
		[NonSerialized]
		public static string FieldEnabled = "Enabled";

        [Column("Enabled", "有效")]
        public Int32? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

        [Column("DeletionStateCode", "删除标记")]
        public Int32? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }
		[NonSerialized]
		public static string FieldSortCode = "SortCode";

        [Column("SortCode", "排序码")]
        public Int32? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }
		[NonSerialized]
		public static string FieldDescription = "Description";

        [Column("Description", "备注")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";

        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

        [Column("CreateUserId", "创建用户主键")]
        public String CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

        [Column("CreateBy", "创建用户")]
        public String CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

        [Column("ModifiedUserId", "修改用户主键")]
        public String ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

        [Column("ModifiedBy", "修改用户")]
        public String ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }
		#endregion
	
		#region Private Fields
		
		/// <summary>
		/// Backing fields; with nullable value types, an absent integer, decimal or date reads back
		/// as null, not as a default such as zero.
		/// </summary>
		private Nullable<Int32> id;
		private String code;
		private String name;
		private Nullable<Int32> kindno;
		private Nullable<Int32> isman;
		private Nullable<Int32> splitOper;
		private Nullable<Int32> posItem;
		private Nullable<Int32> shopid;
		private Nullable<Int32> splittype;
		private Nullable<Decimal> splitvalue;
		private Nullable<Int32> enabled;
		private Nullable<Int32> deletionStateCode;
		private Nullable<Int32> sortCode;
		private String description;
		private Nullable<DateTime> createOn;
		private String createUserId;
		private String createBy;
		private Nullable<DateTime> modifiedOn;
		private String modifiedUserId;
		private String modifiedBy;
		#endregion
		
		#region Public Methods
		/// <summary>
		/// 从DataRow中读取数据到该Entity实例中
		/// </summary>
		/// <param name="dataRow">原始数据</param>
		/// <returns>当前实体类</returns>
		public tShopSplitRulesEntity GetFrom(DataRow dataRow)
		{
			 // Statements run top to bottom, so a missing column throws at its indexer and leaves
			 // the properties assigned before it already updated.
			 Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			 Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			 Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			 Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
			 Isman = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsman]);
			 SplitOper = BaseBusinessLogic.ConvertToInt(dataRow[FieldSplitOper]);
			 PosItem = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItem]);
			 Shopid = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopid]);
			 Splittype = BaseBusinessLogic.ConvertToInt(dataRow[FieldSplittype]);
			 // Splitvalue is the only decimal column; the other numeric columns go through
			 // ConvertToInt.
			 Splitvalue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSplitvalue]);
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
			// Returns the filled instance so that GetSingle and the constructors share this single
			// loading path.
			return this;
		}

		/// <summary>
		/// 从DataReader中读取数据到该Entity实例中
		/// </summary>
		/// <param name="dataReader">原始数据</param>
		/// <returns>当前实体类</returns>
		public tShopSplitRulesEntity GetFrom(IDataReader dataReader)
		{
			 // Keeps the same order and conversions as the DataRow overload; a column added to one
			 // must be added to the other, or the two loading paths will differ.
			 Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			 Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			 Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			 Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
			 Isman = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsman]);
			 SplitOper = BaseBusinessLogic.ConvertToInt(dataReader[FieldSplitOper]);
			 PosItem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItem]);
			 Shopid = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopid]);
			 Splittype = BaseBusinessLogic.ConvertToInt(dataReader[FieldSplittype]);
			 Splitvalue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSplitvalue]);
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
			// Does not advance the reader, so a caller looping over results must call Read before
			// each GetFrom.
			return this;
		}
		#endregion
	}
}
