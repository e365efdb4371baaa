/*
 * Loads one row of a table with Code, Name, WxAcount, ZfbAcount, ZfbAppAuthToken, status and audit
 * columns into a serializable entity. It can also turn a whole table into a list of such entities.
 * Every loading path ends in one of the two GetFrom overloads. The DataRow and IDataReader
 * constructors call them directly, the DataTable constructor goes through GetSingle, and GetList
 * builds one new entity per row through the DataRow constructor. GetFrom looks up each column by
 * the public static Field* names and converts it with BaseBusinessLogic helpers, so those names
 * tie this class to the query results. Properties are plain get/set wrappers over private nullable
 * fields and do no validation.
 */
using System;
using System.Data;
using System.Data.Common;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 收款账户设置(微信，支付宝)
    /// </summary>
    [Serializable]
    public class tMoneyAccountEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every field null; a caller sets the properties by hand or calls a GetFrom
        /// overload afterwards.
        /// </summary>
        public tMoneyAccountEntity()
        {
        }
        
        /// <summary>
		/// 实例化一个DataRow对象(用于通用列表)
		/// </summary>
		/// <param name="dataRow">通过sql查询返回的DataRow类型的一行数据,一般用于通用列表绑定</param>
        public tMoneyAccountEntity(DataRow dataRow)
        {
            // Fills all sixteen mapped properties at once, so the row's table must contain every
            // column named by the Field* constants.
            GetFrom(dataRow);
        }

		/// <summary>
		/// 实例化一个数据读取器对象(用于通用列表)
		/// </summary>
		/// <param name="dataReader">SqlDataReader/OleDBDataReader</param>
        public tMoneyAccountEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record and does not move it, so Read() must already
            // have returned true before this constructor runs.
            GetFrom(dataReader);
        }

		/// <summary>
		/// 实例化一个DataTable对象
		/// </summary>
		/// <param name="dataTable">DataTable对象,用于对象赋值</param>
        public tMoneyAccountEntity(DataTable dataTable)
        {
            // The return value of GetSingle is dropped here. For a null or empty table the new
            // object keeps all fields null instead of becoming null, and for several rows only the
            // first row is loaded.
            GetSingle(dataTable);
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// 数据表名
        /// </summary>		
        [NonSerialized]
        public static string TableName = "tMoneyAccount";

        /// <summary>
        /// 表是否带有自增列,如果带有自增列(一般情况下带有自增列),
        /// 那么在添加一条信息时就会忽略主键
        /// </summary>
		[NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// The Field* names are used by both GetFrom overloads. They are mutable statics shared by
        /// every instance, so reassigning one changes the column looked up for every entity of this
        /// type.
        /// </summary>
        [NonSerialized]
		public static string FieldId = "Id";

        [NonSerialized]
		public static string FieldCode = "Code";

        [NonSerialized]
		public static string FieldName = "Name";

        [NonSerialized]
		public static string FieldWxAcount = "WxAcount";

        [NonSerialized]
		public static string FieldZfbAcount = "ZfbAcount";

        [NonSerialized]
        public static string FieldZfbAppAuthToken = "ZfbAppAuthToken";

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
        /// 收款账户名称 
        /// </summary>
	    private string name;

        /// <summary>
        /// 微信收款账户 
        /// </summary>
	    private string wxAcount;

        /// <summary>
        /// 支付宝收款账户 
        /// </summary>
	    private string zfbAcount;

        /// <summary>
        /// 支付宝授权token 
        /// </summary>
	    private string zfbAppAuthToken;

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
            // Stays null until a GetFrom overload or a caller sets it.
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
        /// 收款账户名称
		/// 数据库字段信息: nvarchar(200)
        /// </summary>
        [Column("Name" , "收款账户名称")]
		public string Name
        {
            get{return name;}
            set{ name = value;}
        }
		/// <summary>
        /// 微信收款账户
		/// 数据库字段信息: nvarchar(100)
        /// </summary>
        [Column("WxAcount" , "微信收款账户")]
		public string WxAcount
        {
            get{return wxAcount;}
            set{ wxAcount = value;}
        }
		/// <summary>
        /// 支付宝收款账户
		/// 数据库字段信息: nvarchar(100)
        /// </summary>
        [Column("ZfbAcount" , "支付宝收款账户")]
		public string ZfbAcount
        {
            get{return zfbAcount;}
            set{ zfbAcount = value;}
        }
		/// <summary>
        /// 支付宝授权token
		/// 数据库字段信息: varchar(100)
        /// </summary>
        [Column("ZfbAppAuthToken" , "支付宝授权token")]
		public string ZfbAppAuthToken
        {
            get{return zfbAppAuthToken;}
            set{ zfbAppAuthToken = value;}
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
            // Held as a string, so GetFrom reads this column with ConvertToString rather than
            // ConvertToInt.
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
        public tMoneyAccountEntity GetSingle(DataTable dataTable)
        {
            // A null table and an empty table are handled the same way: both return null and leave
            // this entity's fields as they were.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Example: for a three-row table only row 0 is copied into this instance, and rows
                // 1 and 2 are ignored.
                foreach (DataRow objRow in dataTable.Rows)
                {
                    GetFrom(objRow);
                    break; //(考虑到得到的数据表中不带主键的查询)
                }
                // Returns the same instance it filled, not a copy.
                return this;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public System.Collections.Generic.List<tMoneyAccountEntity> GetList(DataTable dataTable)
        {
            // Builds independent entities and never reads or writes this instance's fields, so it
            // can be called on an empty entity.
            System.Collections.Generic.List<tMoneyAccountEntity> objList = new System.Collections.Generic.List<tMoneyAccountEntity>();
            // Unlike GetSingle there is no null check, so dataTable must be non-null. An empty
            // table gives an empty list.
            foreach (DataRow row in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, and the list keeps row order:
                // rows A, B, C give entities A, B, C.
                objList.Add(new tMoneyAccountEntity(row));
            }
            
            return objList;

        }

        /// <summary>
        /// 实例化对象并赋值(在已知DataRow对象的情况下使用改方法)
        /// </summary>
        public tMoneyAccountEntity GetFrom(DataRow dataRow)
        {
			// Properties are assigned one at a time in this order. If a lookup or conversion
			// throws partway, the properties already set hold the new row's values while the rest
			// keep their old ones. Integer columns use ConvertToInt, text uses ConvertToString and
			// dates use ConvertToDateTime, matching each property's type.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			WxAcount = BaseBusinessLogic.ConvertToString(dataRow[FieldWxAcount]);
			ZfbAcount = BaseBusinessLogic.ConvertToString(dataRow[FieldZfbAcount]);
			ZfbAppAuthToken = BaseBusinessLogic.ConvertToString(dataRow[FieldZfbAppAuthToken]);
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
	        // Returns this so the call can be chained on the same instance.
	        return this;
        }

        /// <summary>
        /// 得到一个对象实体
        /// 参数为SQL语句返回的IDataReader
        /// </summary>
        public tMoneyAccountEntity GetFrom(IDataReader dataReader)
        {
			// Same mapping as the DataRow overload, but by name on the reader's current record.
			// The reader is left on that record for the caller to advance.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			WxAcount = BaseBusinessLogic.ConvertToString(dataReader[FieldWxAcount]);
			ZfbAcount = BaseBusinessLogic.ConvertToString(dataReader[FieldZfbAcount]);
			ZfbAppAuthToken = BaseBusinessLogic.ConvertToString(dataReader[FieldZfbAppAuthToken]);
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
	        // Fills only this one instance, so reading several records means creating a new entity
	        // for each successful Read().
	        return this;
        }

		#endregion
	}
}
