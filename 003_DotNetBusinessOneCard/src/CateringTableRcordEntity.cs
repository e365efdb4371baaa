/*
 * Holds one record of the CateringTableRcord table as a serializable object and fills it from
 * ADO.NET results. The static Field* strings name the columns. Both GetFrom overloads look up each
 * of those names in a row or reader and pass the value through the BaseBusinessLogic converter
 * that matches the property's type. The constructors hand off to GetFrom or GetSingle, and GetList
 * builds one entity per row through the DataRow constructor. Each property only wraps a private
 * backing field, so the entity keeps no rule linking its amounts, counts or flags.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 餐饮台桌表
    /// </summary>
    [Serializable]
    public class CateringTableRcordEntity: BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default, null for all 29 fields, for callers that assign
        /// the properties themselves.
        /// </summary>
        public CateringTableRcordEntity()
        {
        }

        /// <summary>
        /// Copies all 29 columns from the row at once. The row must carry every column named by the
        /// Field* constants, because GetFrom looks up each one by name and a DataRow throws an
        /// ArgumentException for a name it lacks.
        /// </summary>
        public CateringTableRcordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be positioned on a row, that is, after Read has returned true.
        /// Only the current row is copied, and the reader is neither advanced nor closed here.
        /// </summary>
        public CateringTableRcordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Takes the first row of the table. The value GetSingle returns is discarded here, so a
        /// null or empty table does not fail: it yields an entity whose properties all stay at
        /// their defaults, and the caller has to check Id or another field to tell that case apart.
        /// </summary>
        public CateringTableRcordEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the first row into this instance and returns the same object, so calls can be
        /// chained. On a null or row-less table it returns null and leaves the current values
        /// untouched.
        /// </summary>
        public CateringTableRcordEntity GetSingle(DataTable dataTable)
        {
            // The short-circuit order matters: Rows is only read once the table is known to be
            // non-null.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop with an unconditional break takes just the first row. With three rows, only
            // Rows[0] is copied and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);

                break;
            }

            // Returns this rather than a new entity, so values from an earlier load are
            // overwritten column by column.
            return this;
        }

        /// <summary>
        /// Builds a new entity per row, in table order; for example, three rows give a list of
        /// three independent objects. The instance it is called on is not changed.
        /// </summary>
        public System.Collections.Generic.List<CateringTableRcordEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<CateringTableRcordEntity> modelList = new System.Collections.Generic.List<CateringTableRcordEntity>();

            // Unlike GetSingle, this has no null check, so the table must not be null; an empty
            // table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each element goes through the DataRow constructor, so the same name-based
                // lookups and conversions as in GetFrom apply.
                modelList.Add(new CateringTableRcordEntity(dataRow));
            }
            return modelList;
        }

        /// <summary>
        /// Overwrites every property from the row and returns this. The assignments run in column
        /// order, so if one lookup or conversion throws, the properties set before it already hold
        /// the new row's values while the rest keep their old ones.
        /// </summary>
        public CateringTableRcordEntity GetFrom(DataRow dataRow)
        {
            // Text columns use ConvertToString, whole-number columns use ConvertToInt, amounts use
            // ConvertToDecimal and the two timestamps use ConvertToDateTime. Adding a column means
            // picking the converter that matches the property's type.
            Id = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldId]);
        	Code = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldCode]);
        	Name = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldName]);
        	MainBill = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldMainBill]);
        	TableID = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldTableID]);
        	ShopID = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldShopID]);
        	// CountPeople and the user columns such as FreeUser and OrderUser are ints, unlike
        	// string ids such as CreateUserId, so they go through ConvertToInt.
        	CountPeople = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldCountPeople]);
        	// All money values, Discount included, are decimal, so an amount such as 12.50 is held
        	// exactly in base ten.
        	WillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldWillMoney]);
        	FreeUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldFreeUser]);
        	DiscountUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldDiscountUser]);
        	ActUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldActUser]);
        	OrderUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldOrderUser]);
        	DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldDiscountMoney]);
        	FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldFreeMoney]);
        	Discount = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldDiscount]);
        	RecMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldRecMoney]);
        	BrokeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringTableRcordEntity.FieldBrokeMoney]);
        	BrokeUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldBrokeUser]);
        	BrokeMsg = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldBrokeMsg]);
        	Description = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldDescription]);
        	Enabled = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldEnabled]);
        	DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldDeletionStateCode]);
        	SortCode = BaseBusinessLogic.ConvertToInt(dataRow[CateringTableRcordEntity.FieldSortCode]);
        	// CreateOn and ModifiedOn are the only date columns, and both go through
        	// ConvertToDateTime.
        	CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringTableRcordEntity.FieldCreateOn]);
        	CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldCreateUserId]);
        	CreateBy = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldCreateBy]);
        	ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringTableRcordEntity.FieldModifiedOn]);
        	ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldModifiedUserId]);
        	ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[CateringTableRcordEntity.FieldModifiedBy]);
            // Returning this lets a caller write new CateringTableRcordEntity().GetFrom(row) as
            // one expression.
            return this;
        }
        /// <summary>
        /// Mirrors the DataRow overload column for column. When a column is added or renamed, both
        /// overloads must change together, or rows and readers will fill the entity differently.
        /// </summary>
        public CateringTableRcordEntity GetFrom(IDataReader dataReader)
        {
            // The reader is indexed by column name, so the column order in the query does not
            // matter, but every named column must be present in the result.
            Id = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldId]);
        	Code = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldCode]);
        	Name = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldName]);
        	MainBill = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldMainBill]);
        	TableID = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldTableID]);
        	ShopID = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldShopID]);
        	CountPeople = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldCountPeople]);
        	WillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldWillMoney]);
        	FreeUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldFreeUser]);
        	DiscountUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldDiscountUser]);
        	ActUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldActUser]);
        	OrderUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldOrderUser]);
        	DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldDiscountMoney]);
        	FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldFreeMoney]);
        	Discount = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldDiscount]);
        	RecMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldRecMoney]);
        	BrokeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringTableRcordEntity.FieldBrokeMoney]);
        	BrokeUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldBrokeUser]);
        	BrokeMsg = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldBrokeMsg]);
        	Description = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldDescription]);
        	Enabled = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldEnabled]);
        	DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldDeletionStateCode]);
        	SortCode = BaseBusinessLogic.ConvertToInt(dataReader[CateringTableRcordEntity.FieldSortCode]);
        	CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringTableRcordEntity.FieldCreateOn]);
        	CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldCreateUserId]);
        	CreateBy = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldCreateBy]);
        	ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringTableRcordEntity.FieldModifiedOn]);
        	ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldModifiedUserId]);
        	ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[CateringTableRcordEntity.FieldModifiedBy]);
            // Returns the same instance, matching the DataRow overload.
            return this;
        }

        #region 类名 TableName
        /// <summary>
        ///类名
        /// </summary>
        [NonSerialized]
        public static string TableName = "CateringTableRcord";
        #endregion

        #region 主键是否自增长 keyIsIdentity
        /// <summary>
        /// 主键是否自增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        #endregion

        /// <summary>
        /// Each Field* constant holds the column name that GetFrom looks up, and it matches the
        /// first argument of the Column attribute on the property. The fields are static but not
        /// readonly, so reassigning one changes the lookup for every later GetFrom call in the
        /// process.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldMainBill = "MainBill";
        [NonSerialized]
        public static string FieldTableID = "TableID";
        [NonSerialized]
        public static string FieldShopID = "ShopID";
        [NonSerialized]
        public static string FieldCountPeople = "CountPeople";
        [NonSerialized]
        public static string FieldWillMoney = "WillMoney";
        [NonSerialized]
        public static string FieldFreeUser = "FreeUser";
        [NonSerialized]
        public static string FieldDiscountUser = "DiscountUser";
        [NonSerialized]
        public static string FieldActUser = "ActUser";
        [NonSerialized]
        public static string FieldOrderUser = "OrderUser";
        [NonSerialized]
        public static string FieldDiscountMoney = "DiscountMoney";
        [NonSerialized]
        public static string FieldFreeMoney = "FreeMoney";
        [NonSerialized]
        public static string FieldDiscount = "Discount";
        [NonSerialized]
        public static string FieldRecMoney = "RecMoney";
        [NonSerialized]
        public static string FieldBrokeMoney = "BrokeMoney";
        [NonSerialized]
        public static string FieldBrokeUser = "BrokeUser";
        [NonSerialized]
        public static string FieldBrokeMsg = "BrokeMsg";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
        /// <summary>
        /// ModifiedBy is the last of the 29 column names; this count matches the assignments in
        /// each GetFrom and the backing fields below.
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            // Every property is a plain pass-through to its private field, with no validation or
            // change tracking, so any value, null included, is stored as given.
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 桌子编号
        /// </summary>
        [Column("Code", "桌子编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 区域名称
        /// </summary>
        [Column("Name", "区域名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 餐饮主表
        /// </summary>
        [Column("MainBill", "餐饮主表")]
        public string MainBill
        {
            // MainBill, TableID and ShopID are strings read with ConvertToString, so they hold
            // whatever text the row contains, with no lookup against other tables here.
            get { return mainBill; }
            set { mainBill = value; }
        }

        /// <summary>
        /// 桌子ID
        /// </summary>
        [Column("TableID", "桌子ID")]
        public string TableID
        {
            get { return tableID; }
            set { tableID = value; }
        }

        /// <summary>
        /// 所属门店
        /// </summary>
        [Column("ShopID", "所属门店")]
        public string ShopID
        {
            get { return shopID; }
            set { shopID = value; }
        }

        /// <summary>
        /// 就餐人数
        /// </summary>
        [Column("CountPeople", "就餐人数")]
        public int? CountPeople
        {
            // CountPeople is nullable, so it can be left without a value; nothing here ties it to
            // the amounts or to any other count.
            get { return countPeople; }
            set { countPeople = value; }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        [Column("WillMoney", "应收金额")]
        public decimal? WillMoney
        {
            // WillMoney, DiscountMoney, FreeMoney, RecMoney and BrokeMoney are stored
            // independently. The entity does not work out RecMoney from the others or check that
            // they add up, so any such rule must be kept by the code that sets them.
            get { return willMoney; }
            set { willMoney = value; }
        }

        /// <summary>
        /// 赠送人员
        /// </summary>
        [Column("FreeUser", "赠送人员")]
        public int? FreeUser
        {
            get { return freeUser; }
            set { freeUser = value; }
        }

        /// <summary>
        /// 优惠人员
        /// </summary>
        [Column("DiscountUser", "优惠人员")]
        public int? DiscountUser
        {
            get { return discountUser; }
            set { discountUser = value; }
        }

        /// <summary>
        /// 开桌人员
        /// </summary>
        [Column("ActUser", "开桌人员")]
        public int? ActUser
        {
            get { return actUser; }
            set { actUser = value; }
        }

        /// <summary>
        /// 预订人员
        /// </summary>
        [Column("OrderUser", "预订人员")]
        public int? OrderUser
        {
            get { return orderUser; }
            set { orderUser = value; }
        }

        /// <summary>
        /// 优惠折扣金额
        /// </summary>
        [Column("DiscountMoney", "优惠折扣金额")]
        public decimal? DiscountMoney
        {
            get { return discountMoney; }
            set { discountMoney = value; }
        }

        /// <summary>
        /// 赠送金额
        /// </summary>
        [Column("FreeMoney", "赠送金额")]
        public decimal? FreeMoney
        {
            get { return freeMoney; }
            set { freeMoney = value; }
        }

        /// <summary>
        /// 优惠折扣
        /// </summary>
        [Column("Discount", "优惠折扣")]
        public decimal? Discount
        {
            // Discount is a separate value from DiscountMoney, and setting one does not update the
            // other.
            get { return discount; }
            set { discount = value; }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        [Column("RecMoney", "实收金额")]
        public decimal? RecMoney
        {
            get { return recMoney; }
            set { recMoney = value; }
        }

        /// <summary>
        /// 报损金额
        /// </summary>
        [Column("BrokeMoney", "报损金额")]
        public decimal? BrokeMoney
        {
            get { return brokeMoney; }
            set { brokeMoney = value; }
        }

        /// <summary>
        /// 报损人员
        /// </summary>
        [Column("BrokeUser", "报损人员")]
        public int? BrokeUser
        {
            get { return brokeUser; }
            set { brokeUser = value; }
        }

        /// <summary>
        /// 报损信息
        /// </summary>
        [Column("BrokeMsg", "报损信息")]
        public string BrokeMsg
        {
            get { return brokeMsg; }
            set { brokeMsg = value; }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        [Column("Description", "备注信息")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [Column("Enabled", "状态")]
        public int? Enabled
        {
            // Enabled and DeletionStateCode are int? flags whose allowed values are not checked
            // here; any int is accepted.
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }

        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn is not filled automatically when the entity is built. It only gets a value
            // from a row, a reader or an explicit set.
            get { return createOn; }
            set { createOn = value; }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            // The audit fields are not updated by any setter, so whoever changes the entity must
            // set ModifiedOn, ModifiedUserId and ModifiedBy themselves.
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        #region Model
        /// <summary>
        /// The instance backing fields are the state that [Serializable] binary serialization
        /// writes; the static Field* names and flags are not part of an instance's serialized form.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string mainBill;
        private string tableID;
        private string shopID;
        /// <summary>
        /// Value-type columns use nullable types, so each can hold no value instead of a forced
        /// zero or minimum date.
        /// </summary>
        private int? countPeople;
        private decimal? willMoney;
        private int? freeUser;
        private int? discountUser;
        private int? actUser;
        private int? orderUser;
        private decimal? discountMoney;
        private decimal? freeMoney;
        private decimal? discount;
        private decimal? recMoney;
        private decimal? brokeMoney;
        private int? brokeUser;
        private string brokeMsg;
        private string description;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        /// <summary>
        /// Keep this list in step with the properties and with both GetFrom methods when changing
        /// columns.
        /// </summary>
        private string modifiedBy;
        #endregion
    }
}
