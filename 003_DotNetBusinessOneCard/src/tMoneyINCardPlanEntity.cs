/*
 * Loads one row of a card top-up plan table into a serializable entity. The row holds Code, Name,
 * two decimal amounts Money1 and Money2, status and audit columns. The DataRow and IDataReader
 * constructors call the matching GetFrom overload directly. The DataTable constructor goes through
 * GetSingle, which copies just the first row, and GetList makes one fresh entity per row through
 * the DataRow constructor. Column lookups use the public static Field* names and BaseBusinessLogic
 * conversion helpers, so those names must match the columns returned by the query.
 */
using System;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡充值套餐
    /// </summary>
    [Serializable]
    public class tMoneyINCardPlanEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// All fields start null; set properties directly or call GetFrom to fill them.
        /// </summary>
        public tMoneyINCardPlanEntity()
        {
        }
        
        /// <summary>
		/// 实例化一个DataRow对象(用于通用列表)
		/// </summary>
		/// <param name="dataRow">通过sql查询返回的DataRow类型的一行数据,一般用于通用列表绑定</param>
        public tMoneyINCardPlanEntity(DataRow dataRow)
        {
            // Sets all fifteen mapped properties, so each Field* column must exist in the row's
            // table.
            GetFrom(dataRow);
        }

		/// <summary>
		/// 实例化一个数据读取器对象(用于通用列表)
		/// </summary>
		/// <param name="dataReader">SqlDataReader/OleDBDataReader</param>
        public tMoneyINCardPlanEntity(IDataReader dataReader)
        {
            // Uses the record the reader is currently on and does not call Read() itself, so the
            // caller must position the reader first.
            GetFrom(dataReader);
        }

		/// <summary>
		/// 实例化一个DataTable对象
		/// </summary>
		/// <param name="dataTable">DataTable对象,用于对象赋值</param>
        public tMoneyINCardPlanEntity(DataTable dataTable)
        {
            // GetSingle's result is ignored. With a null or empty table the constructed object is
            // still returned, with every field null, and with several rows only row 0 is used.
            GetSingle(dataTable);
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// 数据表名
        /// </summary>		
        [NonSerialized]
        public static string TableName = "t_MoneyINCardPlan";

        /// <summary>
        /// The Field* names are shared, writable statics read by both GetFrom overloads. Changing
        /// one affects every instance of this entity.
        /// </summary>
        [NonSerialized]
		public static string FieldId = "Id";

        [NonSerialized]
		public static string FieldCode = "Code";

        [NonSerialized]
		public static string FieldName = "Name";

        /// <summary>
        /// 本金钱包金额
        /// </summary>		
        [NonSerialized]
        public static string FieldMoney1 = "Money1";

        /// <summary>
        /// 游乐金钱包金额
        /// </summary>		
        [NonSerialized]
        public static string FieldMoney2 = "Money2";

        [NonSerialized]
		public static string FieldEnabled = "Enabled";

        [NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
		public static string FieldSortCode = "SortCode";

        [NonSerialized]
		public static string FieldDescription = "Description";

        [NonSerialized]
		public static string FieldCreateOn = "CreateOn";

        [NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

        [NonSerialized]
		public static string FieldCreateBy = "CreateBy";

        [NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

        [NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

        [NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 主键 
        /// </summary>
	    private int? id;

        /// <summary>
        /// 编号 
        /// </summary>
	    private string code;

        /// <summary>
        /// 名称 
        /// </summary>
	    private string name;

        /// <summary>
        /// 本金钱包金额 
        /// </summary>
	    private decimal? money1;

        /// <summary>
        /// 游乐金钱包金额 
        /// </summary>
	    private decimal? money2;

        /// <summary>
        /// 有效 
        /// </summary>
	    private int? enabled;

        /// <summary>
        /// 删除标记 
        /// </summary>
	    private int? deletionStateCode;

        /// <summary>
        /// 排序码 
        /// </summary>
	    private int? sortCode;

        /// <summary>
        /// 备注 
        /// </summary>
	    private string description;

        /// <summary>
        /// 创建日期 
        /// </summary>
	    private DateTime? createOn;

        /// <summary>
        /// 创建用户主键 
        /// </summary>
	    private string createUserId;

        /// <summary>
        /// 创建用户 
        /// </summary>
	    private string createBy;

        /// <summary>
        /// 修改日期 
        /// </summary>
	    private DateTime? modifiedOn;

        /// <summary>
        /// 修改用户主键 
        /// </summary>
	    private string modifiedUserId;

        /// <summary>
        /// 修改用户 
        /// </summary>
	    private string modifiedBy;

        #endregion

        #region 对象属性
		/// <summary>
        /// 主键
		/// 数据库字段信息: int(10) AUTO_INCREMENT
        /// </summary>
        [Column("Id" , "主键")]
		public int? Id
        {
            // Null until filled by GetFrom or set by a caller.
            get{return id;}
            set{ id = value;}
        }
		/// <summary>
        /// 编号
		/// 数据库字段信息: nvarchar(50)
        /// </summary>
        [Column("Code" , "编号")]
		public string Code
        {
            get{return code;}
            set{ code = value;}
        }
		/// <summary>
        /// 名称
		/// 数据库字段信息: nvarchar(200)
        /// </summary>
        [Column("Name" , "名称")]
		public string Name
        {
            get{return name;}
            set{ name = value;}
        }
		/// <summary>
        /// 本金钱包金额
		/// 数据库字段信息: decimal(18,4)
        /// </summary>
        [Column("Money1" , "本金钱包金额")]
		public decimal? Money1
        {
            // Holds whatever ConvertToDecimal produced from the Money1 column; no rounding or
            // range check is applied here.
            get{return money1;}
            set{ money1 = value;}
        }
		/// <summary>
        /// 游乐金钱包金额
		/// 数据库字段信息: decimal(18,4)
        /// </summary>
        [Column("Money2" , "游乐金钱包金额")]
		public decimal? Money2
        {
            // Filled from the Money2 column in the same way as Money1, independently of it.
            get{return money2;}
            set{ money2 = value;}
        }
		/// <summary>
        /// 有效
		/// 数据库字段信息: int(10)
        /// </summary>
        [Column("Enabled" , "有效")]
		public int? Enabled
        {
            get{return enabled;}
            set{ enabled = value;}
        }
		/// <summary>
        /// 删除标记
		/// 数据库字段信息: int(10)
        /// </summary>
        [Column("DeletionStateCode" , "删除标记")]
		public int? DeletionStateCode
        {
            get{return deletionStateCode;}
            set{ deletionStateCode = value;}
        }
		/// <summary>
        /// 排序码
		/// 数据库字段信息: int(10) AUTO_INCREMENT
        /// </summary>
        [Column("SortCode" , "排序码")]
		public int? SortCode
        {
            get{return sortCode;}
            set{ sortCode = value;}
        }
		/// <summary>
        /// 备注
		/// 数据库字段信息: nvarchar(255)
        /// </summary>
        [Column("Description" , "备注")]
		public string Description
        {
            get{return description;}
            set{ description = value;}
        }
		/// <summary>
        /// 创建日期
		/// 数据库字段信息: datetime
        /// </summary>
        [Column("CreateOn" , "创建日期")]
		public DateTime? CreateOn
        {
            get{return createOn;}
            set{ createOn = value;}
        }
		/// <summary>
        /// 创建用户主键
		/// 数据库字段信息: int(10)
        /// </summary>
        [Column("CreateUserId" , "创建用户主键")]
		public string CreateUserId
        {
            // Stored as a string, which is why GetFrom converts it with ConvertToString.
            get{return createUserId;}
            set{ createUserId = value;}
        }
		/// <summary>
        /// 创建用户
		/// 数据库字段信息: nvarchar(255)
        /// </summary>
        [Column("CreateBy" , "创建用户")]
		public string CreateBy
        {
            get{return createBy;}
            set{ createBy = value;}
        }
		/// <summary>
        /// 修改日期
		/// 数据库字段信息: datetime
        /// </summary>
        [Column("ModifiedOn" , "修改日期")]
		public DateTime? ModifiedOn
        {
            get{return modifiedOn;}
            set{ modifiedOn = value;}
        }
		/// <summary>
        /// 修改用户主键
		/// 数据库字段信息: int(10)
        /// </summary>
        [Column("ModifiedUserId" , "修改用户主键")]
		public string ModifiedUserId
        {
            get{return modifiedUserId;}
            set{ modifiedUserId = value;}
        }
		/// <summary>
        /// 修改用户
		/// 数据库字段信息: nvarchar(255)
        /// </summary>
        [Column("ModifiedBy" , "修改用户")]
		public string ModifiedBy
        {
            get{return modifiedBy;}
            set{ modifiedBy = value;}
        }

		#endregion

		#region 公共方法

        /// <summary>
        /// 得到一个对象实体
        /// 相应的只有.GetList(DataTable dataTable),没有.GetList(IDataReader dataReader)方法,
        /// 因为GetList(DataTable dataTable)使用DataSet的拷贝方法,而IDataReader不能使用DataSet拷贝方法
        /// </summary>
        public tMoneyINCardPlanEntity GetSingle(DataTable dataTable)
        {
            // Returns null for either a null table or a table with no rows, and in both cases this
            // instance is not modified.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Example: given rows for plans P1, P2 and P3, only P1 is copied into this
                // instance, and P2 and P3 are skipped.
                foreach (DataRow objRow in dataTable.Rows)
                {
                    GetFrom(objRow);
                    break; //(考虑到得到的数据表中不带主键的查询)
                }
                // Hands back this same instance after it is filled, not a new object.
                return this;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.List<tMoneyINCardPlanEntity> GetList(DataTable dataTable)
        {
            // The resulting entities are separate objects; this instance's own fields are neither
            // read nor changed.
            System.Collections.Generic.List<tMoneyINCardPlanEntity> objList = new System.Collections.Generic.List<tMoneyINCardPlanEntity>();
            // dataTable must not be null because no check is made before reading Rows. Zero rows
            // produce an empty list.
            foreach (DataRow row in dataTable.Rows)
            {
                // Each row becomes a new entity through the DataRow constructor, in the same order
                // as the table's rows.
                objList.Add(new tMoneyINCardPlanEntity(row));
            }
            
            return objList;

        }

        /// <summary>
        /// 实例化对象并赋值(在已知DataRow对象的情况下使用改方法)
        /// </summary>
        public tMoneyINCardPlanEntity GetFrom(DataRow dataRow)
        {
			// Properties are assigned one after another. If a column is missing or a conversion
			// throws midway, the earlier properties already hold the new values and the later ones
			// keep their previous values.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			// Both amount columns go through ConvertToDecimal to match the decimal? properties.
			Money1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoney1]);
			Money2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoney2]);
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
	        // Returns this to allow chaining.
	        return this;
        }

        /// <summary>
        /// 得到一个对象实体
        /// 参数为SQL语句返回的IDataReader
        /// </summary>
        public tMoneyINCardPlanEntity GetFrom(IDataReader dataReader)
        {
			// Same column mapping as the DataRow overload, read by name from the reader's current
			// record, which stays current after the call.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			// The two amounts are read with ConvertToDecimal exactly as in the DataRow path.
			Money1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoney1]);
			Money2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoney2]);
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
	        // Only this one instance is filled, so a loop over a reader needs a new entity for
	        // each record.
	        return this;
        }

		#endregion
	}
}
