/*
 * Maps one row of the tDebtPerson table onto a serializable entity built from ADO.NET results.
 * Public static strings hold the table and column names. GetFrom uses those names to read each
 * column from either a DataRow or an IDataReader, converting it through BaseBusinessLogic into the
 * matching string, decimal?, int? or DateTime? property. The constructors hand off to GetFrom or
 * GetSingle, so an entity can be built directly from a row, a positioned reader or a table.
 * GetSingle fills the current instance from the first row only, while GetList builds one new
 * entity per row through the DataRow constructor.
 */
using System;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 公用集体单位
	/// </summary>
    [Serializable]
    public class tDebtPersonEntity : BaseEntity
    {
        #region 成员变量
        /// <summary>
        /// The table and column names are public static strings that are not readonly, and every
        /// instance shares them. GetFrom looks columns up through these names, so reassigning one
        /// at runtime changes which column every later read uses.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tDebtPerson";
        /// <summary>
        /// This flag is set to false for this table, whose Id is held as a string rather than a
        /// number.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldPhone = "Phone";
        [NonSerialized]
        public static string FieldAddress = "Address";
        /// <summary>
        /// AllMoney and AllMoney2 are separate columns, each read into its own nullable decimal;
        /// nothing in this class derives one from the other.
        /// </summary>
        [NonSerialized]
        public static string FieldAllMoney = "AllMoney";
        [NonSerialized]
        public static string FieldAllMoney2 = "AllMoney2";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Every backing field is a reference or nullable type, so all of them start null. An
        /// entity made with the parameterless constructor, or from an empty table, has no values
        /// until a setter or GetFrom assigns them.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string phone;
        private string address;
        /// <summary>
        /// This is a nullable decimal, so the property can hold null as well as an amount; GetFrom
        /// stores whatever ConvertToDecimal returns.
        /// </summary>
        private decimal? allMoney;
        private decimal? allMoney2;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private string createBy;
        /// <summary>
        /// GetFrom fills the timestamps through ConvertToDateTime; nothing in this class sets them
        /// to the current time.
        /// </summary>
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        #endregion

        #region 属性
        /// <summary>
         /// 主键
         /// </summary>
        [ColumnAttribute("Id", "主键")]  
		public string Id 
		{ 
			// The accessors pass values straight through with no validation or trimming, so any
			// string, including null or empty, is stored as given.
			get { return id; }
			set { id = value;}
		}
         /// <summary>
         /// 单位编号
         /// </summary>
        [ColumnAttribute("Code", "单位编号")]  
		public string Code 
		{ 
			get { return code; }
			set { code = value;}
		}
         /// <summary>
         /// 单位名称
         /// </summary>
        [ColumnAttribute("Name", "单位名称")]  
		public string Name 
		{ 
			get { return name; }
			set { name = value;}
		}
         /// <summary>
         /// 单位手机
         /// </summary>
        [ColumnAttribute("Phone", "单位手机")]  
		public string Phone 
		{ 
			get { return phone; }
			set { phone = value;}
		}
         /// <summary>
         /// 单位地址
         /// </summary>
        [ColumnAttribute("Address", "单位地址")]  
		public string Address 
		{ 
			get { return address; }
			set { address = value;}
		}
		/// <summary>
		/// 挂账总额
		/// </summary>
        [ColumnAttribute("AllMoney", "挂账总额")]  
		public decimal? AllMoney 
		{ 
			// The setter accepts negative or null amounts unchanged, so any range rule has to be
			// enforced by the caller.
			get { return allMoney; }
			set { allMoney = value;}
		}
		/// <summary>
		/// 未结挂账总额
		/// </summary>
        [ColumnAttribute("AllMoney2", "未结挂账总额")]  
		public decimal? AllMoney2 
		{ 
			get { return allMoney2; }
			set { allMoney2 = value;}
		}
		/// <summary>
		/// 启用状态
		/// </summary>
        [ColumnAttribute("Enabled", "启用状态")]  
		public int? Enabled 
		{ 
			get { return enabled; }
			set { enabled = value;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]  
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
         /// 创建用户
         /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]  
		public string CreateBy 
		{ 
			get { return createBy; }
			set { createBy = value;}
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
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every field at its default so the caller can set properties one by one or call
        /// GetFrom later.
        /// </summary>
        public tDebtPersonEntity()
        {
        }

        public tDebtPersonEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        public tDebtPersonEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Calls GetSingle and discards its return value. For a null or empty table the new entity
        /// is still created, with all fields left null, instead of the caller getting null.
        /// </summary>
        public tDebtPersonEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        /// <summary>
        /// 获取单个实体，若有多行，仅获取第一行数据
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tDebtPersonEntity GetSingle(DataTable dataTable)
        {
            // Missing or empty input returns null rather than this and leaves the instance
            // untouched, so callers must check the return value, not the object they called it on.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break ends the loop after one pass, so for a 3-row table only row 0 is read and
            // rows 1 and 2 are ignored.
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
        public List<tDebtPersonEntity> GetList(DataTable dataTable)
        {
            // Each row yields a fresh entity through the DataRow constructor, in table order, and
            // this instance is neither filled nor added. Rows is read without a null check, so the
            // table must not be null; an empty table gives an empty list.
            List<tDebtPersonEntity> entityList = new List<tDebtPersonEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entityList.Add(new tDebtPersonEntity(dr));
            }
            return entityList;
        }

        public tDebtPersonEntity GetFrom(DataRow dataRow)
        {
            // The row must contain every column named by the Field constants, because DataRow's
            // string indexer throws ArgumentException for an unknown name. Properties are assigned
            // in sequence, so a failure partway through leaves the earlier ones already
            // overwritten.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
            Address = BaseBusinessLogic.ConvertToString(dataRow[FieldAddress]);
			AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney]);
			AllMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney2]);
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
            // Returns this so the call can be chained; the constructors and GetSingle ignore the
            // returned value.
            return this;
        }

        public tDebtPersonEntity GetFrom(IDataReader dataReader)
        {
            // The reader must already be positioned on a record by Read, since the indexer reads
            // the current row by column name. Every Field column must also be present in the
            // result set.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
            Address = BaseBusinessLogic.ConvertToString(dataReader[FieldAddress]);
			AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney]);
			AllMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney2]);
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
            // Uses the same column list and conversions as the DataRow overload. Keeping the two
            // lists identical keeps entities read from rows and from readers equal for the same
            // data.
            return this;
        }
        #endregion
    }
}
