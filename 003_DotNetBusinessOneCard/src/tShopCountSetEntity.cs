/*
 * Maps one row of the shop-to-financial-account table into a serializable entity, and back from a
 * DataRow, an IDataReader or the first row of a DataTable. Every loading path ends in one of the
 * two GetFrom overloads. Each overload looks up all 17 columns by the static Field* names and
 * converts each value with a BaseBusinessLogic helper that matches the property's type. GetSingle
 * and GetList build on the DataRow overload, for one row and for all rows. The static TableName
 * and keyIsIdentity describe the table: its key is a string and is not an identity column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
   
namespace DotNet.Business.OneCard
{ 
	/// <summary>
	/// 门店与财务账户关系(tShopCountSet)实体类
	/// </summary>
	[Serializable]
	public partial class tShopCountSetEntity : BaseEntity
	{
        #region 构造函数
		/// <summary>
		/// Leaves every backing field at null until a GetFrom call or the property setters fill it.
		/// </summary>
		public tShopCountSetEntity()
		{}
        
		public tShopCountSetEntity(DataRow dataRow)
		{
            // Fills the new instance from this row straight away, so the row must contain every
            // column named by the Field* constants.
            GetFrom(dataRow);
        }

        public tShopCountSetEntity(IDataReader dataReader)
		{
			// The reader must already be positioned on a row (Read returned true), because GetFrom
			// reads the current record and does not advance it.
			GetFrom(dataReader);
        }

		/// <summary>
		/// 按DataTable设置当前Entity的值，此时固定取第一条记录 
		/// </summary>
		/// <param name="dataTable">要取得数据的DataTable</param>
        public tShopCountSetEntity(DataTable dataTable)
		{
			// GetSingle's return value is dropped here, so a null or empty table does not give a
			// null object; it gives an entity whose fields are all still null.
			GetSingle(dataTable);
		}

		/// <summary>
		/// 按DataTable设置当前Entity的值，此时固定取第一条记录 
		/// </summary>
		/// <param name="dataTable">要取得数据的DataTable</param>
		/// <returns>取得数据的entity</returns>
		public  tShopCountSetEntity GetSingle(DataTable dataTable)
		{
		    // Callers must check for null, since nothing is loaded in this case and the entity is
		    // not returned.
		    if (dataTable == null || dataTable.Rows.Count == 0)
		    {
		        return null;
		    }

		    // The loop stops after the first pass, so only row 0 is read; a table of three rows
		    // fills the entity from its first row and ignores the other two.
		    foreach (DataRow dataRow in dataTable.Rows)
		    {
		        GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, which allows chained calls.
            return this;
		}

        /// <summary>
        /// 按DataTable的每条记录生成Entity列表
        /// </summary>
        /// <param name="dataTable">要取得数据的DataTable</param>
        /// <returns>取得数据的entity列表</returns>
        public List<tShopCountSetEntity> GetList(DataTable dataTable)
        {
            // Uses none of the current instance's values; each row becomes a new entity through
            // the DataRow constructor. An empty table gives an empty list, and a null table is not
            // checked before Rows is read.
            List<tShopCountSetEntity> entityList = new List<tShopCountSetEntity>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new tShopCountSetEntity(dataRow));
            }
            return entityList;
        }
		#endregion
		
		#region 公共静态属性

        /// <summary>
        /// tShopCountSet的表名
        /// </summary>
        [NonSerialized]
        public static String TableName = "tShopCountSet";
        /// <summary>
        /// 表主键是否为自增列
        /// </summary>
        [NonSerialized]
        public static Boolean keyIsIdentity = false;
		#endregion
		
		#region 属性 字段
		/// <summary>
		/// These public static names are the keys both GetFrom overloads use to find columns. The
		/// Column attribute repeats each name as its own literal, so a renamed column has to be
		/// changed in both places.
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

        /// <summary>
        /// The key is held as a string, which matches keyIsIdentity being false for this table.
        /// </summary>
        [Column("Id", "主键")]
        public String Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
		[NonSerialized]
		public static string FieldCode = "Code";

        [Column("Code", "Code")]
        public String Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
		[NonSerialized]
		public static string FieldName = "Name";

        [Column("Name", "name")]
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
		[NonSerialized]
		public static string FieldCountID = "CountID";

        [Column("CountID", "账户ID")]
        public String CountID
        {
            get { return this.countID; }
            set { this.countID = value; }
        }
		[NonSerialized]
		public static string FieldCashRate = "CashRate";

        /// <summary>
        /// Nullable decimal, converted with ConvertToDecimal; this class enforces no range on the
        /// ratio.
        /// </summary>
        [Column("CashRate", "分账比例")]
        public Decimal? CashRate
        {
            get { return this.cashRate; }
            set { this.cashRate = value; }
        }
		[NonSerialized]
		public static string FieldKindNO = "KindNO";

        [Column("KindNO", "产品ID")]
        public Int32? KindNO
        {
            get { return this.kindNO; }
            set { this.kindNO = value; }
        }
		[NonSerialized]
		public static string FieldKIndType = "KIndType";

        /// <summary>
        /// The property, constant and column keep the spelling KIndType, with a capital I, and that
        /// spelling is what the lookup uses.
        /// </summary>
        [Column("KIndType", "产品类型")]
        public Int32? KIndType
        {
            get { return this.kIndType; }
            set { this.kIndType = value; }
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
		public static string FieldCreateBy = "CreateBy";

        [Column("CreateBy", "创建用户")]
        public String CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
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
		/// Backing storage for the properties; the nullable value types let an unset or unloaded
		/// column stay null instead of zero.
		/// </summary>
		private String id;
		private String code;
		private String name;
		private String countID;
		private Nullable<Decimal> cashRate;
		private Nullable<Int32> kindNO;
		private Nullable<Int32> kIndType;
		private Nullable<Int32> enabled;
		private Nullable<Int32> deletionStateCode;
		private Nullable<Int32> sortCode;
		private String description;
		private String createBy;
		private Nullable<DateTime> createOn;
		private String createUserId;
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
		public tShopCountSetEntity GetFrom(DataRow dataRow)
		{
			 // Assignments run in order, so if a column is missing the indexer throws partway
			 // through and the properties set before it keep their new values.
			 Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
			 Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			 Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			 CountID = BaseBusinessLogic.ConvertToString(dataRow[FieldCountID]);
			 // Each helper must match the property type: decimal for CashRate, int for the Int32?
			 // columns, DateTime for the dates, string for the rest.
			 CashRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCashRate]);
			 KindNO = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNO]);
			 KIndType = BaseBusinessLogic.ConvertToInt(dataRow[FieldKIndType]);
			 Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			 DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			 SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			 Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			 CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			 CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			 CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			 ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			 ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			 ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returns this, so the constructors and GetSingle can call GetFrom without creating a
			// new object.
			return this;
		}

		/// <summary>
		/// 从DataReader中读取数据到该Entity实例中
		/// </summary>
		/// <param name="dataReader">原始数据</param>
		/// <returns>当前实体类</returns>
		public tShopCountSetEntity GetFrom(IDataReader dataReader)
		{
			 // Mirrors the DataRow overload column for column, so a column added to one overload
			 // must also be added to the other.
			 Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
			 Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			 Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			 CountID = BaseBusinessLogic.ConvertToString(dataReader[FieldCountID]);
			 CashRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCashRate]);
			 KindNO = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNO]);
			 KIndType = BaseBusinessLogic.ConvertToInt(dataReader[FieldKIndType]);
			 Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			 DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			 SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			 Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			 CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			 CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			 CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			 ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			 ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			 ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Reads only the reader's current record; moving to the next row is up to the caller.
			return this;
		}
		#endregion
	}
}
