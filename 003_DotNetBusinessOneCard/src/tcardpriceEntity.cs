/*
 * Maps one row of the t_cardprice table onto a serializable object holding an id, name, code,
 * three decimal amounts (Paymoney, Givemoney, Dealmoney), flags, sort order and create/modify
 * audit data. Two GetFrom overloads fill the properties, one from a DataRow and one from an
 * IDataReader's current record. Each reads the columns by the names in the static Field* strings,
 * converts them through BaseBusinessLogic, and returns the same instance. The constructors pass
 * their argument to GetFrom or GetSingle; GetSingle uses only a table's first row, and GetList
 * makes one new entity per row. The table name, the column names and the keyIsIdentity flag are
 * plain public statics, so any change to them affects every instance at once.
 */
using System;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// t_cardprice:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tcardpriceEntity : BaseEntity
	{
		/// <summary>
		/// Leaves every property null, since all backing fields are strings or nullable value
		/// types. This is the starting point for filling the entity by hand or through GetFrom.
		/// </summary>
		public tcardpriceEntity()
		{}
		#region Model
		private int? _id;
		private string _name;
		private string _code;
		/// <summary>
		/// The amounts are held as decimal?, so a property can be null as well as 0. Whether a
		/// database NULL becomes null or 0 is decided by BaseBusinessLogic.ConvertToDecimal.
		/// </summary>
		private decimal? _paymoney;
		private decimal? _givemoney;
		private decimal? _dealmoney;
		/// <summary>
		/// The int? flags and sort code are stored as read, with no range check in this class.
		/// </summary>
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
		private string _description;
		private DateTime? _createon;
		private string _createuserid;
		private string _createby;
		private DateTime? _modifiedon;
		private string _modifieduserid;
		private string _modifiedby;
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id", "主键")]
		public int? Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// Name
		/// </summary>
		[Column("Name", "Name")]
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[Column("Code", "编号")]
		public string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		/// <summary>
		/// 充值金额
		/// </summary>
		[Column("Paymoney", "充值金额")]
		public decimal? Paymoney
		{
			set{ _paymoney=value;}
			get{return _paymoney;}
		}
		/// <summary>
		/// 赠送金额
		/// </summary>
		[Column("Givemoney", "赠送金额")]
		public decimal? Givemoney
		{
			set{ _givemoney=value;}
			get{return _givemoney;}
		}
		/// <summary>
		/// 总金额
		/// </summary>
		[Column("Dealmoney", "总金额")]
		public decimal? Dealmoney
		{
			set{ _dealmoney=value;}
			get{return _dealmoney;}
		}
		/// <summary>
		/// 可用标记
		/// </summary>
		[Column("Enabled", "可用标记")]
		public int? Enabled
		{
			set{ _enabled=value;}
			get{return _enabled;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[Column("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			set{ _deletionstatecode=value;}
			get{return _deletionstatecode;}
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[Column("SortCode", "排序码")]
		public int? SortCode
		{
			set{ _sortcode=value;}
			get{return _sortcode;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[Column("Description", "备注")]
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[Column("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			set{ _createon=value;}
			get{return _createon;}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[Column("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			set{ _createuserid=value;}
			get{return _createuserid;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateBy", "创建用户")]
		public string CreateBy
		{
			set{ _createby=value;}
			get{return _createby;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[Column("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			set{ _modifiedon=value;}
			get{return _modifiedon;}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[Column("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			set{ _modifieduserid=value;}
			get{return _modifieduserid;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			set{ _modifiedby=value;}
			get{return _modifiedby;}
		}
		#endregion Model
		#region 扩展方法
        /// <summary>
        /// 构造器，根据传入的DataRow类型参数赋值
        /// </summary>
        /// <param name="dataRow">DataRow类型参数</param>
        public tcardpriceEntity(System.Data.DataRow dataRow)
        {
            // Fills the entity from the row by column name. Every Field* column must exist in the
            // row, or the DataRow indexer throws during construction.
            GetFrom(dataRow); //赋值
        }
        /// <summary>
        /// IDataRecord赋值
        /// </summary>
        /// <param name="dataReader">IDataRecord类型参数</param>
        public tcardpriceEntity(System.Data.IDataReader dataReader)
        {
            // Uses only the reader's current record, so Read() must already have returned true.
            // The reader's position and open state are left unchanged for the caller.
            GetFrom(dataReader); //赋值
        }
        /// <summary>
        /// 构造器，根据传入的DataTable类型参数赋值
        /// </summary>
        /// <param name="dataTable">DataTable类型参数</param>
        public tcardpriceEntity(System.Data.DataTable dataTable)
        {
            // The result of GetSingle is not used here. With a null or empty table, construction
            // still succeeds and every property stays null.
            GetSingle(dataTable); //赋值
        }
        /// <summary>
        /// DataTable得到一个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实例</returns>
        public tcardpriceEntity GetSingle(System.Data.DataTable dataTable)
        {
            // A null table returns null without touching this instance.
            if (dataTable == null)
            {
                return null;
            }
            // Zero rows also returns null, so callers of GetSingle must check for null before
            // using the result.
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row matters: GetFrom fills this instance from it, then break ends the
            // loop. A table of 5 price rows yields the values of row 0 and ignores rows 1 to 4.
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                GetFrom(row);
                break;
            }
            // The filled instance itself is returned, so the caller holds a reference to this
            // object, not a copy.
            return this; //返回实体
        }
        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>对象实体列表</returns>
        public System.Collections.Generic.List<tcardpriceEntity> GetList(System.Data.DataTable dataTable)
        {
            //定义集合
            System.Collections.Generic.List<tcardpriceEntity> ts = new System.Collections.Generic.List<tcardpriceEntity>();
            //遍历DataTable中所有的数据行
            foreach (System.Data.DataRow dr in dataTable.Rows)
            {
                //定义对象实体
                tcardpriceEntity entity = new tcardpriceEntity(dr);
                //给对象实体的有关属性赋值
                ts.Add(entity);//对象实体添加到对象实体集合
            }
            // Returns an empty list for an empty table; the table itself must be non-null, since
            // Rows is read directly. Each row becomes a separate entity through the DataRow
            // constructor, leaving this instance unchanged, so a 4-row table yields a list of 4
            // independent objects.
            return ts;
        }
        /// <summary>
        /// DataRow赋值
        /// </summary>
        /// <param name="dataRow">DataRow类型参数</param>
        public tcardpriceEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Each column is looked up by its Field* name and converted by the helper that matches
            // the property type: ConvertToInt, ConvertToString, ConvertToDecimal or
            // ConvertToDateTime. Changing a Field* value changes which column is read for every
            // entity.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tcardpriceEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldCode]);
            // Paymoney and Givemoney are each read from their own column and converted to
            // decimal?.
            this.Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tcardpriceEntity.FieldPaymoney]);
            this.Givemoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tcardpriceEntity.FieldGivemoney]);
            // Dealmoney is also read directly from its column. Nothing here derives it from
            // Paymoney and Givemoney, so a row with Paymoney 100 and Givemoney 20 leaves Dealmoney
            // at whatever value that row stores.
            this.Dealmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tcardpriceEntity.FieldDealmoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tcardpriceEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tcardpriceEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tcardpriceEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldDescription]);
            // The audit dates and user fields are only copied over; this class sets no timestamp
            // or user id itself.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tcardpriceEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tcardpriceEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tcardpriceEntity.FieldModifiedBy]);
            // Returning this lets callers chain, as in new tcardpriceEntity().GetFrom(row).
            return this; //返回实体
        }
        /// <summary>
        /// IDataRecord赋值
        /// </summary>
        /// <param name="dataReader">IDataRecord类型参数</param>
        public tcardpriceEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, but read from the reader's current record.
            // Both overloads must list the same columns, or entities built from a reader and from
            // a table will differ.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tcardpriceEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldCode]);
            // The amounts are converted through ConvertToDecimal, exactly as in the DataRow path.
            this.Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tcardpriceEntity.FieldPaymoney]);
            this.Givemoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tcardpriceEntity.FieldGivemoney]);
            this.Dealmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tcardpriceEntity.FieldDealmoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tcardpriceEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tcardpriceEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tcardpriceEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tcardpriceEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tcardpriceEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tcardpriceEntity.FieldModifiedBy]);
            // The reader-filled instance is returned, so both GetFrom overloads can be chained in
            // the same way.
            return this; //返回实体
        }
        #endregion 扩展方法
        #region 表名及字段名称
        /// <summary>
		/// Name:t_cardprice
		/// </summary>
		[NonSerialized] public static string TableName = "t_cardprice";
		/// <summary>
		/// 是否为Identity(ID)字段，Default:true
		/// </summary>
		[NonSerialized] public static bool keyIsIdentity = true;
		/// <summary>
		/// Name:Id
		/// Type:Int
		/// </summary>
		[NonSerialized] public static string FieldId = "Id";
		/// <summary>
		/// Name:Name
		/// </summary>
		[NonSerialized] public static string FieldName = "Name";
		/// <summary>
		/// Name:Code
		/// </summary>
		[NonSerialized] public static string FieldCode = "Code";
		/// <summary>
		/// Name:Paymoney
		/// </summary>
		[NonSerialized] public static string FieldPaymoney = "Paymoney";
		/// <summary>
		/// Name:Givemoney
		/// </summary>
		[NonSerialized] public static string FieldGivemoney = "Givemoney";
		/// <summary>
		/// Name:Dealmoney
		/// </summary>
		[NonSerialized] public static string FieldDealmoney = "Dealmoney";
		/// <summary>
		/// Name:Enabled
		/// </summary>
		[NonSerialized] public static string FieldEnabled = "Enabled";
		/// <summary>
		/// Name:DeletionStateCode
		/// </summary>
		[NonSerialized] public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// Name:SortCode
		/// </summary>
		[NonSerialized] public static string FieldSortCode = "SortCode";
		/// <summary>
		/// Name:Description
		/// </summary>
		[NonSerialized] public static string FieldDescription = "Description";
		/// <summary>
		/// Name:CreateOn
		/// </summary>
		[NonSerialized] public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// Name:CreateUserId
		/// </summary>
		[NonSerialized] public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// Name:CreateBy
		/// </summary>
		[NonSerialized] public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// Name:ModifiedOn
		/// </summary>
		[NonSerialized] public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// Name:ModifiedUserId
		/// </summary>
		[NonSerialized] public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// Name:ModifiedBy
		/// </summary>
		[NonSerialized] public static string FieldModifiedBy = "ModifiedBy";
		#endregion 表名及字段名称
	}
}
