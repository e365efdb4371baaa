/*
 * Maps one row of the "LockersRightBackDetail" table onto a serializable object of nullable
 * properties, and builds such objects from a DataRow, a DataTable or an open IDataReader. The
 * static Field* strings are the column names, and both GetFrom overloads use them to index the
 * source row. Each column is passed through a BaseBusinessLogic converter picked by the property
 * type: int, decimal, DateTime or string. The constructors only delegate to GetFrom or GetSingle,
 * GetSingle copies the first row of a table into the current instance, and GetList builds a
 * separate new instance for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// LockersRightBackDetailEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class LockersRightBackDetailEntity : BaseEntity
	{
		/// <summary>
		/// Table name kept next to the column names so that query-building code can refer to this
		/// table and its columns from one class.
		/// </summary>
		[NonSerialized]
		public static string TableName = "LockersRightBackDetail";

		/// <summary>
		/// Each Field* value is the exact column key used by both GetFrom overloads. Renaming a
		/// column here changes the lookup for the DataRow path and the IDataReader path together,
		/// and the new name must exist in every result set that is read.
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
		public static string FieldTPayWayID = "TPayWayID";
		[NonSerialized]
		public static string FieldT_PayInfoid = "T_PayInfoid";
		[NonSerialized]
		public static string FieldCardno = "Cardno";
		[NonSerialized]
		public static string FieldLockersRightID = "LockersRightID";
		[NonSerialized]
		public static string FieldBackcount = "Backcount";
		[NonSerialized]
		public static string FieldYJ = "YJ";
		[NonSerialized]
		public static string FieldRentMoney = "RentMoney";
		[NonSerialized]
		public static string FieldBackrent = "Backrent";
		[NonSerialized]
		public static string FieldYHMoney = "YHMoney";
		[NonSerialized]
		public static string FieldDKType = "DKType";
		[NonSerialized]
		public static string FieldGetZJ = "GetZJ";
		[NonSerialized]
		public static string FieldEndtime = "Endtime";
		[NonSerialized]
		public static string FieldBackuser = "Backuser";
		/// <summary>
		/// The two TicketmoneyList columns are separate nullable ints. Each one is read into its
		/// own property, so one can be null while the other holds a value.
		/// </summary>
		[NonSerialized]
		public static string FieldTicketmoneyList_Id1 = "TicketmoneyList_Id1";
		[NonSerialized]
		public static string FieldTicketmoneyList_Id2 = "TicketmoneyList_Id2";
		[NonSerialized]
		public static string FieldZJDetail = "ZJDetail";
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
		/// <summary>
		/// This is the last column in the set. Its property is a string rather than an int, so
		/// GetFrom reads it with ConvertToString.
		/// </summary>
		[NonSerialized]
		public static string FieldTbackticketMainid = "TbackticketMainid";

        /// <summary>
        /// Every value-type backing field is nullable, so a column that arrives empty can stay null
        /// instead of turning into 0 or DateTime.MinValue. How empty database values become null is
        /// left to the BaseBusinessLogic converters.
        /// </summary>
        private int? _id;
        /// <summary>
		/// 主键
		///</summary>
		[Column("Id", "主键")]
		public int? Id
        {
			// Each getter in this class returns the stored field as it is, with no computing,
			// defaulting or lazy loading.
			get
			{
				return _id;
			}
			set
			{
			    // Each setter stores its value without any range or format check. GetFrom
			    // overwrites these fields in bulk, and callers may set them one at a time.
			    _id = value;
			}
		}

        private string _code;
        /// <summary>
		/// 编号
		///</summary>
		[Column("Code", "编号")]
		public string Code
        {
			get
			{
				return _code;
			}
			set
			{
			    _code = value;
			}
		}

        private string _name;
        /// <summary>
		/// 名称
		///</summary>
		[Column("Name", "名称")]
		public string Name
        {
			get
			{
				return _name;
			}
			set
			{
			    _name = value;
			}
		}

        private int? _orderno;
        /// <summary>
		/// 租金销售单号
		///</summary>
		[Column("Orderno", "租金销售单号")]
		public int? Orderno
        {
			get
			{
				return _orderno;
			}
			set
			{
			    _orderno = value;
			}
		}

        private int? _tpaywayid;
        /// <summary>
		/// 退押金支付方式
		///</summary>
		[Column("TPayWayID", "退押金支付方式")]
		public int? TPayWayID
        {
			get
			{
				return _tpaywayid;
			}
			set
			{
			    _tpaywayid = value;
			}
		}

        private int? _t_payinfoid;
        /// <summary>
		/// 退押金移动支付id
		///</summary>
		[Column("T_PayInfoid", "退押金移动支付id")]
		public int? T_PayInfoid
        {
			get
			{
				return _t_payinfoid;
			}
			set
			{
			    _t_payinfoid = value;
			}
		}

        private string _cardno;
        /// <summary>
		/// 消费卡号
		///</summary>
		[Column("Cardno", "消费卡号")]
		public string Cardno
        {
			get
			{
				return _cardno;
			}
			set
			{
			    _cardno = value;
			}
		}

        private int? _lockersrightid;
        /// <summary>
		/// 租赁记录ID
		///</summary>
		[Column("LockersRightID", "租赁记录ID")]
		public int? LockersRightID
        {
			get
			{
				return _lockersrightid;
			}
			set
			{
			    _lockersrightid = value;
			}
		}

        private int? _backcount;
        /// <summary>
		/// 退还数量
		///</summary>
		[Column("Backcount", "退还数量")]
		public int? Backcount
        {
			get
			{
				return _backcount;
			}
			set
			{
			    _backcount = value;
			}
		}

        /// <summary>
        /// Amount columns such as this one are held as decimal?, so money values are never rounded
        /// through floating point when a row is read.
        /// </summary>
        private decimal? _yj;
        /// <summary>
		/// 押金金额
		///</summary>
		[Column("YJ", "押金金额")]
		public decimal? YJ
        {
			get
			{
				return _yj;
			}
			set
			{
			    _yj = value;
			}
		}

        private decimal? _rentmoney;
        /// <summary>
		/// 租赁金额
		///</summary>
		[Column("RentMoney", "租赁金额")]
		public decimal? RentMoney
        {
			get
			{
				return _rentmoney;
			}
			set
			{
			    _rentmoney = value;
			}
		}

        private decimal? _backrent;
        /// <summary>
		/// 退押金金额
		///</summary>
		[Column("Backrent", "退押金金额")]
		public decimal? Backrent
        {
			get
			{
				return _backrent;
			}
			set
			{
			    _backrent = value;
			}
		}

        private decimal? _yhmoney;
        /// <summary>
		/// 优惠金额
		///</summary>
		[Column("YHMoney", "优惠金额")]
		public decimal? YHMoney
        {
			get
			{
				return _yhmoney;
			}
			set
			{
			    _yhmoney = value;
			}
		}

        private int? _dktype;
        /// <summary>
		/// 抵扣方式
		///</summary>
		[Column("DKType", "抵扣方式")]
		public int? DKType
        {
			get
			{
				return _dktype;
			}
			set
			{
			    _dktype = value;
			}
		}

        private decimal? _getzj;
        /// <summary>
		/// 收租金金额
		///</summary>
		[Column("GetZJ", "收租金金额")]
		public decimal? GetZJ
        {
			get
			{
				return _getzj;
			}
			set
			{
			    _getzj = value;
			}
		}

        /// <summary>
        /// Date columns are DateTime? and are filled by ConvertToDateTime. A null here means the
        /// column supplied no usable date.
        /// </summary>
        private DateTime? _endtime;
        /// <summary>
		/// 退还时间
		///</summary>
		[Column("Endtime", "退还时间")]
		public DateTime? Endtime
        {
			get
			{
				return _endtime;
			}
			set
			{
			    _endtime = value;
			}
		}

        private string _backuser;
        /// <summary>
		/// 退卡操作人
		///</summary>
		[Column("Backuser", "退卡操作人")]
		public string Backuser
        {
			get
			{
				return _backuser;
			}
			set
			{
			    _backuser = value;
			}
		}

        private int? _ticketmoneylist_id1;
        /// <summary>
		/// 返还押金Id2
		///</summary>
		[Column("TicketmoneyList_Id1", "返还押金Id2")]
		public int? TicketmoneyList_Id1
        {
			get
			{
				return _ticketmoneylist_id1;
			}
			set
			{
			    _ticketmoneylist_id1 = value;
			}
		}

        private int? _ticketmoneylist_id2;
        /// <summary>
		/// 租金Id
		///</summary>
		[Column("TicketmoneyList_Id2", "租金Id")]
		public int? TicketmoneyList_Id2
        {
			get
			{
				return _ticketmoneylist_id2;
			}
			set
			{
			    _ticketmoneylist_id2 = value;
			}
		}

        private string _zjdetail;
        /// <summary>
		/// 租金计算明细
		///</summary>
		[Column("ZJDetail", "租金计算明细")]
		public string ZJDetail
        {
			get
			{
				return _zjdetail;
			}
			set
			{
			    _zjdetail = value;
			}
		}

        private int? _sortcode;
        /// <summary>
		/// 顺序码
		///</summary>
		[Column("SortCode", "顺序码")]
		public int? SortCode
        {
			get
			{
				return _sortcode;
			}
			set
			{
			    _sortcode = value;
			}
		}

        private int? _deletionstatecode;
        /// <summary>
		/// 删除标记
		///</summary>
		[Column("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
        {
			get
			{
				return _deletionstatecode;
			}
			set
			{
			    _deletionstatecode = value;
			}
		}

        private int? _enabled;
        /// <summary>
		/// 有效
		///</summary>
		[Column("Enabled", "有效")]
		public int? Enabled
        {
			get
			{
				return _enabled;
			}
			set
			{
			    _enabled = value;
			}
		}

        private string _description;
        /// <summary>
		/// 备注
		///</summary>
		[Column("Description", "备注")]
		public string Description
        {
			get
			{
				return _description;
			}
			set
			{
			    _description = value;
			}
		}

        private DateTime? _createon;
        /// <summary>
		/// 创建日期
		///</summary>
		[Column("CreateOn", "创建日期")]
		public DateTime? CreateOn
        {
			get
			{
				return _createon;
			}
			set
			{
			    _createon = value;
			}
		}

        private string _createuserid;
        /// <summary>
		/// 创建用户主键
		///</summary>
		[Column("CreateUserId", "创建用户主键")]
		public string CreateUserId
        {
			get
			{
				return _createuserid;
			}
			set
			{
			    _createuserid = value;
			}
		}

        private string _createby;
        /// <summary>
		/// 创建用户
		///</summary>
		[Column("CreateBy", "创建用户")]
		public string CreateBy
        {
			get
			{
				return _createby;
			}
			set
			{
			    _createby = value;
			}
		}

        private DateTime? _modifiedon;
        /// <summary>
		/// 修改日期
		///</summary>
		[Column("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
        {
			get
			{
				return _modifiedon;
			}
			set
			{
			    _modifiedon = value;
			}
		}

        private string _modifieduserid;
        /// <summary>
		/// 修改用户主键
		///</summary>
		[Column("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
        {
			get
			{
				return _modifieduserid;
			}
			set
			{
			    _modifieduserid = value;
			}
		}

        private string _modifiedby;
        /// <summary>
		/// 修改用户
		///</summary>
		[Column("ModifiedBy", "修改用户")]
		public string ModifiedBy
        {
			get
			{
				return _modifiedby;
			}
			set
			{
			    _modifiedby = value;
			}
		}

        /// <summary>
        /// Unlike the int-typed id properties above, this id is a string and is read with
        /// ConvertToString.
        /// </summary>
        private string _tbackticketmainid;
        /// <summary>
		/// 退款主表id
		///</summary>
		[Column("TbackticketMainid", "退款主表id")]
		public string TbackticketMainid
        {
			get
			{
				return _tbackticketmainid;
			}
			set
			{
			    _tbackticketmainid = value;
			}
		}


		/// <summary>
		///构造函数
		///</summary>
		public LockersRightBackDetailEntity()
		{
		}
        
		/// <summary>
		///带DataRow的构造函数
		///</summary>
		/// <param name="dataRow">DataRow</param>
		public LockersRightBackDetailEntity(DataRow dataRow)
		{
            // Fills every property from the given row by delegating to GetFrom. A missing column
            // throws from the DataRow indexer, so the row must contain all thirty-one columns
            // named above.
            GetFrom(dataRow);
		}

		/// <summary>
		///带DataReader的构造函数
		///</summary>
		/// <param name="dataReader">IDataReader</param>
		public LockersRightBackDetailEntity(IDataReader dataReader)
		{
            // Reads the reader's current record, so the caller must already have called Read and
            // seen it return true. The reader stays open and is still owned by the caller after
            // this constructor.
            GetFrom(dataReader);
		}

		/// <summary>
		///带DataTable的构造函数
		///</summary>
		/// <param name="dataTable">DataTable</param>
		public LockersRightBackDetailEntity(DataTable dataTable)
		{
		    // The return value of GetSingle is discarded here. With a null or empty table the new
		    // object therefore keeps all properties null rather than becoming null itself.
		    GetSingle(dataTable);
		}

        #region 设置单个实体
        /// <summary>
        /// 将DataTable转换为实体类对象
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体类</returns>
        public LockersRightBackDetailEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table without rows are treated the same way. The current instance
            // is left unchanged, and callers of GetSingle receive null instead of this.
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The loop with an immediate break reads only the first row. For example, with a
            // three-row table only row 0 is copied and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, which lets the call be chained after
            // construction.
            return this;
        }
        #endregion

        #region 设置实体列表
        /// <summary>
        /// 将DataTable转换为实体类列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体类列表</returns>
		public List<LockersRightBackDetailEntity> GetList(DataTable dataTable)
        {
			// A new list is built on each call, and the instance on which GetList is called is
			// neither read nor changed.
			List<LockersRightBackDetailEntity> listEntity = new List<LockersRightBackDetailEntity>();
            // Dereferencing Rows means a null table throws NullReferenceException here. A table
            // with no rows returns an empty list instead.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so no state is
                // shared between list items. Every row must hold all the columns, or that
                // constructor throws.
                listEntity.Add(new LockersRightBackDetailEntity(dataRow));
            }
            // The list keeps the table's row order, so list index n corresponds to Rows[n].
            return listEntity;
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// 将DataRow转换为实体类对象
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>实体类</returns>
        public LockersRightBackDetailEntity GetFrom(DataRow dataRow)
        {
            // Assigns every property from the row in one pass, so values from an earlier GetFrom
            // call never remain. Columns are looked up by name rather than position, so their
            // order in the source table does not matter.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            TPayWayID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTPayWayID]);
            T_PayInfoid = BaseBusinessLogic.ConvertToInt(dataRow[FieldT_PayInfoid]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            LockersRightID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockersRightID]);
            Backcount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackcount]);
            // All four amount columns go through ConvertToDecimal, matching the decimal? types of
            // their properties.
            YJ = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYJ]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney]);
            Backrent = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackrent]);
            YHMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYHMoney]);
            DKType = BaseBusinessLogic.ConvertToInt(dataRow[FieldDKType]);
            GetZJ = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldGetZJ]);
            // ConvertToDateTime is used for all three date columns in this method, Endtime,
            // CreateOn and ModifiedOn.
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            Backuser = BaseBusinessLogic.ConvertToString(dataRow[FieldBackuser]);
            TicketmoneyList_Id1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketmoneyList_Id1]);
            TicketmoneyList_Id2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketmoneyList_Id2]);
            ZJDetail = BaseBusinessLogic.ConvertToString(dataRow[FieldZJDetail]);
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
            // String-typed id columns such as this one are read with ConvertToString, even though
            // the other id columns use ConvertToInt.
            TbackticketMainid = BaseBusinessLogic.ConvertToString(dataRow[FieldTbackticketMainid]);
            
			// Returning this lets GetSingle and the constructors reuse the filled instance without
			// copying it.
			return this;
        }

        /// <summary>
        /// 将IDataReader转换为实体类对象
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>实体类</returns>
        public LockersRightBackDetailEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column. The reader's indexer reads the
            // record the reader is positioned on, so this method never advances the reader itself.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            TPayWayID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTPayWayID]);
            T_PayInfoid = BaseBusinessLogic.ConvertToInt(dataReader[FieldT_PayInfoid]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            LockersRightID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockersRightID]);
            Backcount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackcount]);
            YJ = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYJ]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney]);
            Backrent = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackrent]);
            YHMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYHMoney]);
            DKType = BaseBusinessLogic.ConvertToInt(dataReader[FieldDKType]);
            GetZJ = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldGetZJ]);
            // The converters receive the reader's raw object value. Any provider-specific type or
            // empty-value marker is handled inside them, not here.
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            Backuser = BaseBusinessLogic.ConvertToString(dataReader[FieldBackuser]);
            TicketmoneyList_Id1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketmoneyList_Id1]);
            TicketmoneyList_Id2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketmoneyList_Id2]);
            ZJDetail = BaseBusinessLogic.ConvertToString(dataReader[FieldZJDetail]);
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
            // Any column added to the DataRow overload must also be added here, or entities loaded
            // through a reader will leave that property null.
            TbackticketMainid = BaseBusinessLogic.ConvertToString(dataReader[FieldTbackticketMainid]);
            

			// Returns the filled instance. A caller looping over a reader must create a new entity
			// for each Read, because calling GetFrom again on the same object overwrites all its
			// values.
			return this;
        }
        #endregion
	}
}
