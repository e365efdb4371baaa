/*
 * Maps one row of the OrderBill table onto a plain object that has one nullable property per
 * column and a public static string holding each column's name. Rows come in through GetFrom,
 * which has an overload for a DataRow and one for an IDataReader positioned on a record. Both
 * overloads look up every column by those static names and pass the raw value through a
 * BaseBusinessLogic conversion helper before storing it. The constructors and GetSingle route a
 * row, a reader or the first row of a table into GetFrom, while GetList builds a separate entity
 * for each row of a table. Nothing here opens a connection or writes data back; the object only
 * holds values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// OrderBillEntity 业务实体类
    /// </summary>
    [Serializable]
    public class OrderBillEntity
    {
        /// <summary>
        /// The static column names are shared by every instance and are the keys GetFrom uses to
        /// index rows and readers. They are plain static fields, not constants, so assigning a new
        /// value to any of them changes the lookup for all later reads of this type in the process.
        /// TableName is not read anywhere in this class.
        /// </summary>
        [NonSerialized]
        public static string TableName = "OrderBill";
        /// <summary>
        /// Id
        /// </summary>  
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 单据编号
        /// </summary>  
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 订单编号
        /// </summary>  
        [NonSerialized]
        public static string FieldBillCode = "BillCode";
        /// <summary>
        /// 门票Id
        /// </summary>  
        [NonSerialized]
        public static string FieldTicketId = "TicketId";
        /// <summary>
        /// 下单规则Id
        /// </summary>  
        [NonSerialized]
        public static string FieldRuleId = "RuleId";
        /// <summary>
        /// 会员Id
        /// </summary>  
        [NonSerialized]
        public static string FieldMemberId = "MemberId";
        /// <summary>
        /// 订单类型
        /// </summary>  
        [NonSerialized]
        public static string FieldBillType = "BillType";
        /// <summary>
        /// 是否付款
        /// </summary>  
        [NonSerialized]
        public static string FieldPayState = "PayState";
        /// <summary>
        /// 联系人
        /// </summary>  
        [NonSerialized]
        public static string FieldContact = "Contact";
        /// <summary>
        /// 联系电话
        /// </summary>  
        [NonSerialized]
        public static string FieldContactMobile = "ContactMobile";
        /// <summary>
        /// 数量
        /// </summary>  
        [NonSerialized]
        public static string FieldTicketNum = "TicketNum";
        /// <summary>
        /// 单价
        /// </summary>  
        [NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        /// 总价
        /// </summary>  
        [NonSerialized]
        public static string FieldBillMoney = "BillMoney";
        /// <summary>
        /// 订单日期
        /// </summary>  
        [NonSerialized]
        public static string FieldBillDate = "BillDate";
        /// <summary>
        /// 下单日期
        /// </summary>  
        [NonSerialized]
        public static string FieldApplyDate = "ApplyDate";
        /// <summary>
        /// 确认码
        /// </summary>  
        [NonSerialized]
        public static string FieldVerifyCode = "VerifyCode";
        /// <summary>
        /// SortCode
        /// </summary>  
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标志
        /// </summary>  
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>  
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        /// </summary>  
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建人Id
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// </summary>  
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改时间
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改人Id
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 最后修改人
        /// </summary>  
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		/// <summary>
		/// Id
		/// </summary>
		private int? _id = null;
		/// <summary>
		/// Every property is nullable and starts as null, so a new entity that has not been through
		/// GetFrom reports null for every column rather than zero or empty values. The setters
		/// store whatever they are given without checks.
		/// </summary>
		public int? Id
		{
			get { return _id;}
			set { _id = value;}
		}
		/// <summary>
		/// 单据编号
		/// </summary>
		private string _code = null;
		public string Code
		{
			get { return _code;}
			set { _code = value;}
		}
		/// <summary>
		/// 订单编号
		/// </summary>
		private string _billCode = null;
		public string BillCode
		{
			get { return _billCode;}
			set { _billCode = value;}
		}
		/// <summary>
		/// 门票Id
		/// </summary>
		private int? _ticketId = null;
		public int? TicketId
		{
			get { return _ticketId;}
			set { _ticketId = value;}
		}
		/// <summary>
		/// 下单规则Id
		/// </summary>
		private int? _ruleId = null;
		public int? RuleId
		{
			get { return _ruleId;}
			set { _ruleId = value;}
		}
		/// <summary>
		/// 会员Id
		/// </summary>
		private int? _memberId = null;
		public int? MemberId
		{
			get { return _memberId;}
			set { _memberId = value;}
		}
		/// <summary>
		/// 订单类型
		/// </summary>
		private int? _billType = null;
		public int? BillType
		{
			get { return _billType;}
			set { _billType = value;}
		}
		/// <summary>
		/// 是否付款
		/// </summary>
		private int? _payState = null;
		/// <summary>
		/// PayState, BillType, Enabled and DeletionStateCode are held as raw int? values, and this
		/// class attaches no meaning to any particular number.
		/// </summary>
		public int? PayState
		{
			get { return _payState;}
			set { _payState = value;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		private string _contact = null;
		public string Contact
		{
			get { return _contact;}
			set { _contact = value;}
		}
		/// <summary>
		/// 联系电话
		/// </summary>
		private string _contactMobile = null;
		public string ContactMobile
		{
			get { return _contactMobile;}
			set { _contactMobile = value;}
		}
		/// <summary>
		/// 数量
		/// </summary>
		private int? _ticketNum = null;
		public int? TicketNum
		{
			get { return _ticketNum;}
			set { _ticketNum = value;}
		}
		/// <summary>
		/// 单价
		/// </summary>
		private decimal? _price = null;
		public decimal? Price
		{
			get { return _price;}
			set { _price = value;}
		}
		/// <summary>
		/// 总价
		/// </summary>
		private decimal? _billMoney = null;
		/// <summary>
		/// BillMoney is held as read from the row. No code here derives it from Price and
		/// TicketNum, so the three values agree only if the stored data already does.
		/// </summary>
		public decimal? BillMoney
		{
			get { return _billMoney;}
			set { _billMoney = value;}
		}
		/// <summary>
		/// 订单日期
		/// </summary>
		private DateTime? _billDate = null;
		public DateTime? BillDate
		{
			get { return _billDate;}
			set { _billDate = value;}
		}
		/// <summary>
		/// 下单日期
		/// </summary>
		private DateTime? _applyDate = null;
		public DateTime? ApplyDate
		{
			get { return _applyDate;}
			set { _applyDate = value;}
		}
		/// <summary>
		/// 确认码
		/// </summary>
		private string _verifyCode = null;
		public string VerifyCode
		{
			get { return _verifyCode;}
			set { _verifyCode = value;}
		}
		/// <summary>
		/// SortCode
		/// </summary>
		private int? _sortCode = null;
		public int? SortCode
		{
			get { return _sortCode;}
			set { _sortCode = value;}
		}
		/// <summary>
		/// 删除标志
		/// </summary>
		private int? _deletionStateCode = null;
		public int? DeletionStateCode
		{
			get { return _deletionStateCode;}
			set { _deletionStateCode = value;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		private int? _enabled = null;
		public int? Enabled
		{
			get { return _enabled;}
			set { _enabled = value;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		private string _description = null;
		public string Description
		{
			get { return _description;}
			set { _description = value;}
		}
		/// <summary>
		/// CreateOn
		/// </summary>
		private DateTime? _createOn = null;
		public DateTime? CreateOn
		{
			get { return _createOn;}
			set { _createOn = value;}
		}
		/// <summary>
		/// 创建人Id
		/// </summary>
		private string _createUserId = null;
		/// <summary>
		/// CreateUserId and ModifiedUserId are strings filled through ConvertToString, unlike the
		/// int? identifiers such as MemberId or TicketId.
		/// </summary>
		public string CreateUserId
		{
			get { return _createUserId;}
			set { _createUserId = value;}
		}
		/// <summary>
		/// CreateBy
		/// </summary>
		private string _createBy = null;
		public string CreateBy
		{
			get { return _createBy;}
			set { _createBy = value;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		private DateTime? _modifiedOn = null;
		public DateTime? ModifiedOn
		{
			get { return _modifiedOn;}
			set { _modifiedOn = value;}
		}
		/// <summary>
		/// 修改人Id
		/// </summary>
		private string _modifiedUserId = null;
		public string ModifiedUserId
		{
			get { return _modifiedUserId;}
			set { _modifiedUserId = value;}
		}
		/// <summary>
		/// 最后修改人
		/// </summary>
		private string _modifiedBy = null;
		public string ModifiedBy
		{
			get { return _modifiedBy;}
			set { _modifiedBy = value;}
		}

        /// <summary>
        /// 功能描述：构造函数
        /// </summary>
        public OrderBillEntity()
        {
		}
		/// <summary>
		/// 功能描述: 根据DataRow进行构造赋值
		/// 日　　期：2014-11-02 16:37:18
		/// </summary>
		/// <param name="dataRow">数据行</param>
        public OrderBillEntity(DataRow dataRow)
        {
            // Builds the entity straight from one row. Every column named by the static fields
            // must exist in the row's table, because DataRow's string indexer throws
            // ArgumentException for an unknown column name.
            this.GetFrom(dataRow);
		}
        /// <summary>
        /// 功能描述：根据DataReader进行构造赋值
        /// </summary>
        public OrderBillEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so the caller must already have called Read
            // and received true. The reader is neither advanced nor closed here.
            this.GetFrom(dataReader);
        }
		/// <summary>
		/// 功能描述: 根据DataTable赋值
		/// 日　　期：2014-11-02 16:37:18
		/// </summary>
		/// <param name="dataTable">数据集</param>
        public OrderBillEntity(DataTable dataTable)
        {
            // The result of GetSingle is discarded here, so for a null or empty table the
            // constructor still yields an object, with all properties left at null, rather than
            // null.
            this.GetSingle(dataTable);
        }
		/// <summary>
		/// 功能描述: 根据DataTable的首行赋值
		/// 日　　期：2014-11-02 16:37:18
		/// </summary>
		/// <param name="dataTable">数据集</param>
		public OrderBillEntity GetSingle(DataTable dataTable)
		{
		    // A null table and a table with no rows both return null instead of this, so callers
		    // that chain on the result must check it before use.
		    if (dataTable == null || dataTable.Rows.Count == 0){return null;}            
			// Only the first row is copied. With three rows in the table, the loop runs GetFrom on
			// row 0, hits break, and ignores rows 1 and 2.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				break;
			}
			// Returns the same instance it filled, so the caller's object and the returned
			// reference share all state.
			return this;
		}
		/// <summary>
		/// 功能描述: 根据DataTable转为实体集合
		/// 日　　期：2014-11-02 16:37:18
		/// </summary>
		/// <param name="dataTable">数据集</param>
		public List<OrderBillEntity> GetList(DataTable dataTable)
        {
            // GetList never reads or changes the instance it is called on, so any entity, even an
            // empty one, can be used to call it.
            var list = new List<OrderBillEntity>();
            // There is no null check here, unlike in GetSingle. A null table fails with
            // NullReferenceException when Rows is read, while a table with no rows gives an empty
            // list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so a table of
                // 3 rows yields 3 independent objects in row order.
                list.Add(new OrderBillEntity(dataRow));
            } 
            return list;
		}

        /// <summary>
        /// 功能描述: 根据dataRow赋值
        /// 日　　期：2014-11-02 16:37:18
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public OrderBillEntity GetFrom(DataRow dataRow)
        {
            // Columns are read by name through the static field values. Each raw value goes
            // through the BaseBusinessLogic helper that matches the property type: ConvertToInt
            // for int?, ConvertToString for string, ConvertToDecimal for decimal? and
            // ConvertToDateTime for DateTime?.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            BillCode = BaseBusinessLogic.ConvertToString(dataRow[FieldBillCode]);
            TicketId = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketId]);
            RuleId = BaseBusinessLogic.ConvertToInt(dataRow[FieldRuleId]);
            MemberId = BaseBusinessLogic.ConvertToInt(dataRow[FieldMemberId]);
            BillType = BaseBusinessLogic.ConvertToInt(dataRow[FieldBillType]);
            PayState = BaseBusinessLogic.ConvertToInt(dataRow[FieldPayState]);
            Contact = BaseBusinessLogic.ConvertToString(dataRow[FieldContact]);
            ContactMobile = BaseBusinessLogic.ConvertToString(dataRow[FieldContactMobile]);
            TicketNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketNum]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            BillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBillMoney]);
            BillDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBillDate]);
            ApplyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyDate]);
            VerifyCode = BaseBusinessLogic.ConvertToString(dataRow[FieldVerifyCode]);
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
            // All 26 properties are assigned on every call, so reusing one object for several rows
            // overwrites every earlier value, including any set by hand. Returning this lets the
            // fill be used inline, as in new OrderBillEntity().GetFrom(row).
            return this;
        }
        /// <summary>
        /// 功能描述: 根据dataReader赋值
        /// 日　　期：2014-11-02 16:37:18
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public OrderBillEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column but indexes the reader by name, so
            // each listed column must be present in the query's result set. How a missing name
            // fails depends on the reader implementation.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            BillCode = BaseBusinessLogic.ConvertToString(dataReader[FieldBillCode]);
            TicketId = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketId]);
            RuleId = BaseBusinessLogic.ConvertToInt(dataReader[FieldRuleId]);
            MemberId = BaseBusinessLogic.ConvertToInt(dataReader[FieldMemberId]);
            BillType = BaseBusinessLogic.ConvertToInt(dataReader[FieldBillType]);
            PayState = BaseBusinessLogic.ConvertToInt(dataReader[FieldPayState]);
            Contact = BaseBusinessLogic.ConvertToString(dataReader[FieldContact]);
            ContactMobile = BaseBusinessLogic.ConvertToString(dataReader[FieldContactMobile]);
            TicketNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketNum]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            BillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBillMoney]);
            BillDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBillDate]);
            ApplyDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldApplyDate]);
            VerifyCode = BaseBusinessLogic.ConvertToString(dataReader[FieldVerifyCode]);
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
            // Returns this after filling from the current record. Reading the next record takes
            // another Read on the reader and another call, either on this object or on a new
            // entity.
            return this;
        }
    }
}
