/*
 * Maps one row of the tDebtRecord table onto a serializable entity built from ADO.NET results.
 * Static strings name the table and each column. The two GetFrom overloads read those columns from
 * a DataRow or a positioned IDataReader, converting them through BaseBusinessLogic into int?,
 * decimal?, DateTime? or string properties. The constructors route through GetFrom or GetSingle:
 * GetSingle fills this instance from the first row of a table, and GetList creates one new entity
 * per row. The key Id is a nullable int. Alongside the Enabled, DeletionStateCode, SortCode,
 * Description and create/modify columns, the record carries order number, payment and buyer
 * columns.
 */
using System;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 挂账还款记录
	/// </summary>
    [Serializable]
    public class tDebtRecordEntity : BaseEntity
    {
        #region 成员变量
        /// <summary>
        /// The table and column names are public static strings that are not readonly. GetFrom
        /// indexes rows with them, so changing one at runtime redirects every later read across all
        /// instances.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tDebtRecord";
        /// <summary>
        /// This flag is set to true for this table, whose Id is a nullable int rather than a
        /// string.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// Orderno and Ticketpaywayid are read through ConvertToInt into nullable ints, while Code
        /// and Name stay strings.
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldTicketpaywayid = "Ticketpaywayid";
        [NonSerialized]
        public static string FieldRecmoney = "Recmoney";
        [NonSerialized]
        public static string FieldDt = "Dt";
        /// <summary>
        /// Payway1 and Payway2 are plain int codes; this class neither defines nor checks what
        /// their values mean.
        /// </summary>
        [NonSerialized]
        public static string FieldPayway1 = "Payway1";
        [NonSerialized]
        public static string FieldPayway2 = "Payway2";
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
        [NonSerialized]
        public static string FieldPeoplenm = "Peoplenm";
        [NonSerialized]
        public static string FieldPhone = "Phone";
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        /// <summary>
        /// Saledatetime is read with ConvertToString and kept as text, unlike Dt, CreateOn and
        /// ModifiedOn, which go through ConvertToDateTime. No date parsing or formatting happens
        /// for it here.
        /// </summary>
        [NonSerialized]
        public static string FieldSaledatetime = "Saledatetime";

        /// <summary>
        /// Every backing field is a reference or nullable type, so all of them start null until a
        /// setter or GetFrom assigns them.
        /// </summary>
        private int? id;
        private string name;
        private string code;
        private int? orderno;
        private int? ticketpaywayid;
        /// <summary>
        /// Holds one amount per record; this class does no summing, rounding or sign check on it.
        /// </summary>
        private decimal? recmoney;
        private DateTime? dt;
        private int? payway1;
        private int? payway2;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private string peoplenm;
        private string phone;
        private string socialno;
        private string saledatetime;
        #endregion

        #region 属性
        /// <summary>
         /// 主键
         /// </summary>
        [ColumnAttribute("Id", "主键")]  
		public int? Id 
		{ 
			// The accessors store values unchanged with no validation, so a null, zero or negative
			// Id is accepted.
			get { return id; }
			set { id = value;}
		}
         /// <summary>
         /// 名称
         /// </summary>
        [ColumnAttribute("Name", "名称")]  
		public string Name 
		{ 
			get { return name; }
			set { name = value;}
		}
         /// <summary>
         /// 编号
         /// </summary>
        [ColumnAttribute("Code", "编号")]  
		public string Code 
		{ 
			get { return code; }
			set { code = value;}
		}
		/// <summary>
		/// 售票单号
		/// </summary>
        [ColumnAttribute("Orderno", "售票单号")]  
		public int? Orderno 
		{ 
			get { return orderno; }
			set { orderno = value;}
		}
		/// <summary>
		/// 收款单号
		/// </summary>
        [ColumnAttribute("Ticketpaywayid", "收款单号")]  
		public int? Ticketpaywayid 
		{ 
			get { return ticketpaywayid; }
			set { ticketpaywayid = value;}
		}
		/// <summary>
		/// 挂账金额
		/// </summary>
        [ColumnAttribute("Recmoney", "挂账金额")]  
		public decimal? Recmoney 
		{ 
			// Any decimal, including null or a negative value, is kept exactly as given.
			get { return recmoney; }
			set { recmoney = value;}
		}
		/// <summary>
		/// 还款时间
		/// </summary>
        [ColumnAttribute("Dt", "还款时间")]  
		public DateTime? Dt 
		{ 
			get { return dt; }
			set { dt = value;}
		}
		/// <summary>
		/// 结账状态
		/// </summary>
        [ColumnAttribute("Payway1", "结账状态")]  
		public int? Payway1 
		{ 
			get { return payway1; }
			set { payway1 = value;}
		}
		/// <summary>
		/// 结算支付方式
		/// </summary>
        [ColumnAttribute("Payway2", "结算支付方式")]  
		public int? Payway2 
		{ 
			get { return payway2; }
			set { payway2 = value;}
		}
		/// <summary>
		/// 有效
		/// </summary>
        [ColumnAttribute("Enabled", "有效")]  
		public int? Enabled 
		{ 
			get { return enabled; }
			set { enabled = value;}
		}
		/// <summary>
		/// 删除
		/// </summary>
        [ColumnAttribute("DeletionStateCode", "删除")]  
		public int? DeletionStateCode 
		{ 
			get { return deletionStateCode; }
			set { deletionStateCode = value;}
		}
		/// <summary>
		/// 排序码
		/// </summary>
        [ColumnAttribute("SortCode", "排序码")]  
		public int? SortCode 
		{ 
			get { return sortCode; }
			set { sortCode = value;}
		}
         /// <summary>
         /// 备注
         /// </summary>
        [ColumnAttribute("Description", "备注")]  
		public string Description 
		{ 
			get { return description; }
			set { description = value;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]  
		public DateTime? CreateOn 
		{ 
			get { return createOn; }
			set { createOn = value;}
		}
         /// <summary>
         /// 创建用户主键
         /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]  
		public string CreateUserId 
		{ 
			get { return createUserId; }
			set { createUserId = value;}
		}
         /// <summary>
         /// 创建用户
         /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]  
		public string CreateBy 
		{ 
			get { return createBy; }
			set { createBy = value;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]  
		public DateTime? ModifiedOn 
		{ 
			get { return modifiedOn; }
			set { modifiedOn = value;}
		}
         /// <summary>
         /// 修改用户主键
         /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]  
		public string ModifiedUserId 
		{ 
			get { return modifiedUserId; }
			set { modifiedUserId = value;}
		}
         /// <summary>
         /// 修改用户
         /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]  
		public string ModifiedBy 
		{ 
			get { return modifiedBy; }
			set { modifiedBy = value;}
		}
         /// <summary>
         /// 挂账单位
         /// </summary>
        [ColumnAttribute("Peoplenm", "挂账单位")]  
		public string Peoplenm 
		{ 
			get { return peoplenm; }
			set { peoplenm = value;}
		}
         /// <summary>
         /// 购票人电话
         /// </summary>
        [ColumnAttribute("Phone", "购票人电话")]  
		public string Phone 
		{ 
			get { return phone; }
			set { phone = value;}
		}
         /// <summary>
         /// 购票单位
         /// </summary>
        [ColumnAttribute("Socialno", "购票单位")]  
		public string Socialno 
		{ 
			get { return socialno; }
			set { socialno = value;}
		}
         /// <summary>
         /// 购票时间
         /// </summary>
        [ColumnAttribute("Saledatetime", "购票时间")]  
		public string Saledatetime 
		{ 
			// Because this is a string, comparing or sorting on it is textual unless the caller
			// parses it into a date first.
			get { return saledatetime; }
			set { saledatetime = value;}
		}
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves all fields null so properties can be set one by one before the entity is used.
        /// </summary>
        public tDebtRecordEntity()
        {
        }

        public tDebtRecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        public tDebtRecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Calls GetSingle and ignores its result. A null or empty table still yields an entity,
        /// one whose fields are all null.
        /// </summary>
        public tDebtRecordEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        /// <summary>
        /// 获取单个实体，若有多行，仅获取第一行数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tDebtRecordEntity GetSingle(DataTable dataTable)
        {
            // On null or empty input this returns null and leaves the instance as it was; with
            // data it returns this.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read: the break ends the loop after one pass, so a 5-row table
            // fills the entity from row 0 alone.
            foreach (DataRow dr in dataTable.Rows)
            {
                GetFrom(dr);
                break;
            }
            return this;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<tDebtRecordEntity> GetList(DataTable dataTable)
        {
            // Builds a new entity per row through the DataRow constructor, in table order, and
            // leaves this instance unchanged. An empty table gives an empty list. A null table is
            // not checked, so reading Rows throws NullReferenceException.
            List<tDebtRecordEntity> entityList = new List<tDebtRecordEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entityList.Add(new tDebtRecordEntity(dr));
            }
            return entityList;
        }

        public tDebtRecordEntity GetFrom(DataRow dataRow)
        {
            // Reads 23 columns by name, and the row must contain every one of them, because
            // DataRow's string indexer throws ArgumentException on an unknown column. Properties
            // set before the failing column keep their new values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			Ticketpaywayid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketpaywayid]);
			Recmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRecmoney]);
			Dt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldDt]);
			Payway1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayway1]);
			Payway2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayway2]);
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
            // Peoplenm, Phone, Socialno and Saledatetime are read last. A result set lacking these
            // columns fails only after the other 19 properties have already been overwritten.
            Peoplenm = BaseBusinessLogic.ConvertToString(dataRow[FieldPeoplenm]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            Saledatetime = BaseBusinessLogic.ConvertToString(dataRow[FieldSaledatetime]);
            // Returns this to allow chaining; the constructors and GetSingle discard it.
            return this;
        }

        public tDebtRecordEntity GetFrom(IDataReader dataReader)
        {
            // The reader must be positioned on a record by a prior Read call, since the indexer
            // fetches the current row's value by column name. Each of the 23 names must therefore
            // appear in the query's select list.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			Ticketpaywayid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketpaywayid]);
			Recmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRecmoney]);
			Dt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldDt]);
			Payway1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayway1]);
			Payway2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayway2]);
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
            Peoplenm = BaseBusinessLogic.ConvertToString(dataReader[FieldPeoplenm]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            Saledatetime = BaseBusinessLogic.ConvertToString(dataReader[FieldSaledatetime]);
            // Column order and converters match the DataRow overload. Keeping both lists identical
            // keeps entities built from rows and from readers equal for the same data.
            return this;
        }
        #endregion
    }
}
