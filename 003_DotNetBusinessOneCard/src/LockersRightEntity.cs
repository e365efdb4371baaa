/*
 * Maps rows of the LockersRight table onto a mutable object with nullable properties, or onto a
 * list of such objects. Data comes in through a DataRow, the current record of an IDataReader, or
 * the first row of a DataTable. Each path ends in a GetFrom overload that reads every column by
 * the name held in the matching static Field* string and passes it through a BaseBusinessLogic
 * conversion helper. The ColumnAttribute on each property pairs it with the same column name and a
 * caption. Adding a column means adding a field, a property, a Field* name and a line in both
 * GetFrom overloads, or the two read paths will disagree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// LockersRightEntity
    /// 租赁购买权限表
    /// </summary>
	[Serializable]
	public class LockersRightEntity : BaseEntity
	{
		/// <summary>
		/// 构造函数
		/// </summary>
        public LockersRightEntity()
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
        public LockersRightEntity(DataRow dataRow)
		{
			// Delegates to GetFrom(DataRow), so the row's table must contain every Field* column.
			// The returned reference is this same instance and is not needed here.
			GetFrom(dataRow);
		}
		/// <summary>
		/// 构造函数
		/// </summary>
        public LockersRightEntity(IDataReader dataReader)
		{
			// Reads only the record the reader is currently positioned on, so the caller must
			// already have called Read and got true. The reader is neither advanced nor closed
			// here.
			GetFrom(dataReader);
		}
        /// <summary>
		/// 构造函数
		/// </summary>
        public LockersRightEntity(DataTable dataTable)
		{
			// The return value of GetSingle is dropped, so a null or empty table does not fail
			// here. It leaves every property at null instead, and Id staying null is how a caller
			// can see that nothing was loaded.
			GetSingle(dataTable);
		}
		/// <summary>
		/// Declared with new, so it hides an inherited TableName for code that reaches it through
		/// LockersRightEntity. Being a mutable static, a reassignment is seen by every caller at
		/// once.
		/// </summary>
		[NonSerialized]
		public static new string TableName = "LockersRight";

		#region Model
		private int? id; // Id
        /// <summary>
        /// Primary key column. It is nullable, so an entity built with the parameterless
        /// constructor carries no key until one is set or read.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
		public int? Id
		{
			set
			{
				id = value;
			}
			get
			{
				return id;
			}
		}
		private string code; // Code
        [ColumnAttribute("Code", "编号")]
		public string Code
		{
			set
			{
				code = value;
			}
			get
			{
				return code;
			}
		}
		private string name; // Name
        [ColumnAttribute("Name", "名称")]
		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}
		}
		private int? orderno; // Orderno
        /// <summary>
        /// Orderno is an integer while Cardno below is a string, so a card number keeps leading
        /// zeros or non-digit characters exactly as stored.
        /// </summary>
        [ColumnAttribute("Orderno", "卡发行单号")]		
		public int? Orderno
		{
			set
			{
				orderno = value;
			}
			get
			{
				return orderno;
			}
		}
		private string cardno; // Cardno
        [ColumnAttribute("Cardno", "卡号")]		
		public string Cardno
		{
			set
			{
				cardno = value;
			}
			get
			{
				return cardno;
			}
		}
		private int? tequipDetailId; // Tequip_detail_Id
        /// <summary>
        /// Tequip_detail_Id and RentPlanID hold only the keys of related records; no related object
        /// is loaded by this class.
        /// </summary>
        [ColumnAttribute("Tequip_detail_Id", "租赁物品ID")]		
		public int? Tequip_detail_Id
		{
			set
			{
				tequipDetailId = value;
			}
			get
			{
				return tequipDetailId;
			}
		}
		private int? rentPlanId; // RentPlanID
        [ColumnAttribute("RentPlanID", "计时费率")]		
		public int? RentPlanID
		{
			set
			{
				rentPlanId = value;
			}
			get
			{
				return rentPlanId;
			}
		}
		private decimal? rent; // Rent
        /// <summary>
        /// Rent and RentMoney are separate decimal? columns. Per their captions the first is the
        /// deposit total and the second the rental charge total, and nothing in this class derives
        /// one from the other.
        /// </summary>
        [ColumnAttribute("Rent", "租赁总押金")]		
		public decimal? Rent
		{
			set
			{
				rent = value;
			}
			get
			{
				return rent;
			}
		}
		private int? backcount; // Backcount
        /// <summary>
        /// Backcount and Rentcount are stored independently, with no check that Backcount stays
        /// within Rentcount, so values read from the database are kept as they are.
        /// </summary>
        [ColumnAttribute("Backcount", "已退还数量")]		
		public int? Backcount
		{
			set
			{
				backcount = value;
			}
			get
			{
				return backcount;
			}
		}
		private int? rentcount; // Rentcount
        [ColumnAttribute("Rentcount", "租赁数量")]		
		public int? Rentcount
		{
			set
			{
				rentcount = value;
			}
			get
			{
				return rentcount;
			}
		}
		private decimal? rentMoney; // RentMoney
        [ColumnAttribute("RentMoney", "租赁总金额")]		
		public decimal? RentMoney
		{
			set
			{
				rentMoney = value;
			}
			get
			{
				return rentMoney;
			}
		}
		private DateTime? starttime; // Starttime
        /// <summary>
        /// Starttime and Endtime are copied as converted, with no check that Endtime falls after
        /// Starttime.
        /// </summary>
        [ColumnAttribute("Starttime", "租赁时间开始")]		
		public DateTime? Starttime
		{
			set
			{
				starttime = value;
			}
			get
			{
				return starttime;
			}
		}
		private DateTime? endtime; // Endtime
        [ColumnAttribute("Endtime", "租赁时间结束")]		
		public DateTime? Endtime
		{
			set
			{
				endtime = value;
			}
			get
			{
				return endtime;
			}
		}
		private int? status; // Status
        [ColumnAttribute("Status", "状态")]		
		public int? Status
		{
			set
			{
				status = value;
			}
			get
			{
				return status;
			}
		}
		private string backuser; // Backuser
        [ColumnAttribute("Backuser", "退卡操作人")]		
		public string Backuser
		{
			set
			{
				backuser = value;
			}
			get
			{
				return backuser;
			}
		}
		private DateTime? backDate; // BackDate
        [ColumnAttribute("BackDate", "退卡日期")]		
		public DateTime? BackDate
		{
			set
			{
				backDate = value;
			}
			get
			{
				return backDate;
			}
		}
		private int? ticketmoneyListId; // TicketmoneyList_Id
        /// <summary>
        /// The three TicketmoneyList_Id columns each hold a separate key, told apart only by the
        /// numeric suffix in the property and column names.
        /// </summary>
        [ColumnAttribute("TicketmoneyList_Id", "押金Id")]		
		public int? TicketmoneyList_Id
		{
			set
			{
				ticketmoneyListId = value;
			}
			get
			{
				return ticketmoneyListId;
			}
		}
		private int? ticketmoneyListId2; // TicketmoneyList_Id2
        [ColumnAttribute("TicketmoneyList_Id2", "返还押金Id2")]		
		public int? TicketmoneyList_Id2
		{
			set
			{
				ticketmoneyListId2 = value;
			}
			get
			{
				return ticketmoneyListId2;
			}
		}
		private int? ticketmoneyListId3; // TicketmoneyList_Id3
        [ColumnAttribute("TicketmoneyList_Id3", "租金Id")]		
		public int? TicketmoneyList_Id3
		{
			set
			{
				ticketmoneyListId3 = value;
			}
			get
			{
				return ticketmoneyListId3;
			}
		}
		private int? sortCode; // SortCode
        [ColumnAttribute("SortCode", "顺序码")]		
		public int? SortCode
		{
			set
			{
				sortCode = value;
			}
			get
			{
				return sortCode;
			}
		}
		private int? deletionStateCode; // DeletionStateCode
        /// <summary>
        /// DeletionStateCode, Enabled and IsWrite are int? rather than bool, so the meaning of each
        /// value is set by the code that writes them, not by this class.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]		
		public int? DeletionStateCode
		{
			set
			{
				deletionStateCode = value;
			}
			get
			{
				return deletionStateCode;
			}
		}
		private int? enabled; // Enabled
        [ColumnAttribute("Enabled", "有效")]		
		public int? Enabled
		{
			set
			{
				enabled = value;
			}
			get
			{
				return enabled;
			}
		}
		private string description; // Description
        [ColumnAttribute("Description", "备注")]		
		public string Description
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}
		private DateTime? createOn; // CreateOn
        /// <summary>
        /// The Create* and Modified* audit columns are plain values here; nothing in this class
        /// fills them in on its own.
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]		
		public DateTime? CreateOn
		{
			set
			{
				createOn = value;
			}
			get
			{
				return createOn;
			}
		}
		private string createUserId; // CreateUserId
        [ColumnAttribute("CreateUserId", "创建用户主键")]		
		public string CreateUserId
		{
			set
			{
				createUserId = value;
			}
			get
			{
				return createUserId;
			}
		}
		private string createBy; // CreateBy
        [ColumnAttribute("CreateBy", "创建用户")]		
		public string CreateBy
		{
			set
			{
				createBy = value;
			}
			get
			{
				return createBy;
			}
		}
		private DateTime? modifiedOn; // ModifiedOn
        [ColumnAttribute("ModifiedOn", "修改日期")]		
		public DateTime? ModifiedOn
		{
			set
			{
				modifiedOn = value;
			}
			get
			{
				return modifiedOn;
			}
		}
		private string modifiedUserId; // ModifiedUserId
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]		
		public string ModifiedUserId
		{
			set
			{
				modifiedUserId = value;
			}
			get
			{
				return modifiedUserId;
			}
		}
		private string modifiedBy; // ModifiedBy
        [ColumnAttribute("ModifiedBy", "修改用户")]		
		public string ModifiedBy
		{
			set
			{
				modifiedBy = value;
			}
			get
			{
				return modifiedBy;
			}
		}
		private int? isWrite; // IsWrite
        [ColumnAttribute("IsWrite", "是否已写卡")]		
		public int? IsWrite
		{
			set
			{
				isWrite = value;
			}
			get
			{
				return isWrite;
			}
		}
		#endregion

		#region 从数据库中读取
        /// <summary>
        /// Copies the first row only: the foreach just reaches Rows[0] and the break stops after
        /// it. For a table with three rows, this instance takes the values of the first and the
        /// other two are ignored. On success it returns this.
        /// </summary>
        public LockersRightEntity GetSingle(DataTable dataTable)
		{
            // Checked before the loop, so a null or empty table returns null without touching this
            // instance instead of throwing.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            foreach (DataRow dataRow in dataTable.Rows)
			{
			   GetFrom(dataRow);
			   break;
			}
			return this;
		}

        /// <summary>
        /// Builds a new entity per row through the DataRow constructor, keeping row order, and an
        /// empty table gives an empty list. The table is not null-checked, so passing null throws
        /// NullReferenceException when Rows is read. This instance's own properties are neither
        /// used nor changed.
        /// </summary>
        public List<LockersRightEntity> GetList(DataTable dataTable)
        {
	        List<LockersRightEntity> lockersrightList = new List<LockersRightEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
	        {
	            LockersRightEntity lockersrightEntity = new LockersRightEntity(dataRow);
	            lockersrightList.Add(lockersrightEntity);
	        }
            return lockersrightList;
        }

		/// <summary>
		/// Overwrites every property from the row, so no value from an earlier load survives a
		/// second call. Each lookup goes by column name through the DataRow indexer, which throws
		/// if the row's table lacks that column. Returns this so a call can be chained after
		/// construction.
		/// </summary>
		public LockersRightEntity GetFrom(DataRow dataRow)
		{
// The BaseBusinessLogic helpers decide how DBNull and values of another type become the property's
// type; this method adds no checks of its own.
Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldTequip_detail_Id]);
RentPlanID = BaseBusinessLogic.ConvertToInt(dataRow[FieldRentPlanID]);
Rent = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRent]);
Backcount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackcount]);
Rentcount = BaseBusinessLogic.ConvertToInt(dataRow[FieldRentcount]);
RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney]);
Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
Backuser = BaseBusinessLogic.ConvertToString(dataRow[FieldBackuser]);
BackDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBackDate]);
TicketmoneyList_Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketmoneyList_Id]);
TicketmoneyList_Id2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketmoneyList_Id2]);
TicketmoneyList_Id3 = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketmoneyList_Id3]);
SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
IsWrite = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsWrite]);
			return this;
		}


        /// <summary>
        /// Same mapping as the DataRow overload, column for column, against the reader's current
        /// record. Keep the two overloads in step so both load paths yield the same entity. A
        /// column name the reader does not have makes the indexer fail.
        /// </summary>
        public LockersRightEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldTequip_detail_Id]);
            RentPlanID = BaseBusinessLogic.ConvertToInt(dataReader[FieldRentPlanID]);
            Rent = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRent]);
            Backcount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackcount]);
            Rentcount = BaseBusinessLogic.ConvertToInt(dataReader[FieldRentcount]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
            Backuser = BaseBusinessLogic.ConvertToString(dataReader[FieldBackuser]);
            BackDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBackDate]);
            TicketmoneyList_Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketmoneyList_Id]);
            TicketmoneyList_Id2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketmoneyList_Id2]);
            TicketmoneyList_Id3 = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketmoneyList_Id3]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            IsWrite = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsWrite]);
            return this;
        }
        #endregion

        #region 字段名

        /// <summary>
        /// Column names used by both GetFrom overloads. They are public static fields that are not
        /// readonly, so assigning one changes the column read for every entity in the process.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldTequip_detail_Id = "Tequip_detail_Id";
        [NonSerialized]
        public static string FieldRentPlanID = "RentPlanID";
        [NonSerialized]
        public static string FieldRent = "Rent";
        [NonSerialized]
        public static string FieldBackcount = "Backcount";
        [NonSerialized]
        public static string FieldRentcount = "Rentcount";
        [NonSerialized]
        public static string FieldRentMoney = "RentMoney";
        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        [NonSerialized]
        public static string FieldEndtime = "Endtime";
        [NonSerialized]
        public static string FieldStatus = "Status";
        [NonSerialized]
        public static string FieldBackuser = "Backuser";
        [NonSerialized]
        public static string FieldBackDate = "BackDate";
        [NonSerialized]
        public static string FieldTicketmoneyList_Id = "TicketmoneyList_Id";
        [NonSerialized]
        public static string FieldTicketmoneyList_Id2 = "TicketmoneyList_Id2";
        [NonSerialized]
        public static string FieldTicketmoneyList_Id3 = "TicketmoneyList_Id3";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
        public static string FieldIsWrite = "IsWrite";
		#endregion
	}
}
