/*
 * Holds one record of the CateringMain table as an object with typed properties. The DataRow and
 * IDataReader constructors and the two GetFrom overloads read each column by the name stored in a
 * static Field* string. They convert the value through BaseBusinessLogic helpers into a string,
 * nullable int, nullable decimal or nullable DateTime property. GetSingle copies only the first
 * row of a DataTable into the current instance, while GetList builds a separate new instance for
 * every row. The static TableName and Field* strings are shared by all instances, and the Column
 * attribute on each property repeats the column name together with a Chinese label.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using DotNet.Utilities;

    /// <summary>
    /// CateringMain
    /// 就餐主表
    /// </summary>
    [Serializable]
    public class CateringMainEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every property at its default, which is null for each string and nullable field,
        /// so callers fill the entity through setters or a later GetFrom call.
        /// </summary>
        public CateringMainEntity()
        {
        }

        /// <summary>
        /// 用DataRow初始化
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public CateringMainEntity(DataRow dataRow)
        {
            // Delegates to GetFrom(DataRow), so each column named by the Field* constants must
            // exist in the row's table, because DataRow's string indexer throws ArgumentException
            // for an unknown column name. The returned reference is discarded because GetFrom
            // already populates this instance.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 用DataReader初始化
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public CateringMainEntity(IDataReader dataReader)
        {
            // Delegates to GetFrom(IDataReader). The reader has to be positioned on a current row,
            // that is after Read returned true, because this constructor reads column values but
            // never advances the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 用DataTable初始化自己
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public CateringMainEntity(DataTable dataTable)
        {
            // The result of GetSingle is ignored here. For a null or empty table, GetSingle
            // returns null without touching any field, so the constructed object keeps all
            // properties at their defaults rather than becoming null. When rows are present, only
            // the first one is loaded.
            GetSingle(dataTable);
        }
        #endregion

        #region 从DataTable初始化单个实体
        /// <summary>
        /// 从DataTable初始化单个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>CateringMainEntity</returns>
        public CateringMainEntity GetSingle(DataTable dataTable)
        {
            // The null check comes first, so Rows is never read from a null reference and an empty
            // table is rejected only after that.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Null tells callers who use the return value that no row was found; the instance
                // itself is left unchanged.
                return null;
            }

            // The loop serves only to reach the first row. For a table with 3 rows, row 0 is
            // copied and the break below skips rows 1 and 2.
            foreach (DataRow dr in dataTable.Rows)
            {
                GetFrom(dr);
                // Stopping after one row makes this a single-entity read. Without the break, each
                // later row would overwrite the previous values and the last row's data would
                // remain.
                break;
            }

            // Returns the same instance, so calls can be chained, as in new
            // CateringMainEntity().GetSingle(table).
            return this;
        }
        #endregion

        #region 从DataTable.Rows初始化成员
        /// <summary>
        /// 从DataTable.Rows初始化成员
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>CateringMainEntity List</returns>
        public List<CateringMainEntity> GetList(DataTable dataTable)
        {
            // A new list is built on every call; for a table with 0 rows the empty list is
            // returned, never null.
            List<CateringMainEntity> cateringMainEntityList = new List<CateringMainEntity>();

            // The table must not be null, because Rows is read here without the null check that
            // GetSingle performs.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Each row becomes a separate new entity through the DataRow constructor, so the
                // current instance is neither modified nor added. A 3-row table yields 3 entities
                // in row order.
                cateringMainEntityList.Add(new CateringMainEntity(dr));
            }

            return cateringMainEntityList;
        }
        #endregion

        #region 从DataRow初始化自己
        /// <summary>
        /// 从DataRow初始化自己
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>CateringMainEntity</returns>
        public CateringMainEntity GetFrom(DataRow dataRow)
        {
            // Copies every mapped column into its matching property, using the shared Field* names
            // as column keys. Each assignment overwrites the previous value, so calling this on an
            // existing entity replaces all of its data. Strings go through ConvertToString, counts
            // and codes through ConvertToInt, amounts through ConvertToDecimal and timestamps
            // through ConvertToDateTime, matching each property's declared type.
            Id = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldName]);
            ShopID = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldShopID]);
            // CaterType, PeopleID and State are read as integers. No range check is applied here,
            // so any integer the helper produces is stored as it is.
            CaterType = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldCaterType]);
            PeopleID = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldPeopleID]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldPhone]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldState]);
            // Time columns are converted to nullable DateTime, and the same pattern repeats for
            // FinishTime, CancelTime, ActTime, CreateOn and ModifiedOn.
            OrderTime = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldOrderTime]);
            FreeUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldFreeUser]);
            DiscountUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldDiscountUser]);
            ActUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldActUser]);
            OrderUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldOrderUser]);
            FinishTime = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldFinishTime]);
            CancelTime = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldCancelTime]);
            CancelReason = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldCancelReason]);
            CountPeople = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldCountPeople]);
            TableCount = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldTableCount]);
            // The money columns from WillMoney through BrokeMoney are read as decimal, so amounts
            // keep exact decimal precision instead of binary floating point. No totals are
            // computed or cross-checked between them here.
            WillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldWillMoney]);
            DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldDiscountMoney]);
            FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldFreeMoney]);
            RecMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldRecMoney]);
            // Discount is read as a decimal like the money columns around it, not as an int, even
            // though its name has no Money suffix.
            Discount = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldDiscount]);
            DiscountMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldDiscountMoney2]);
            BrokeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[CateringMainEntity.FieldBrokeMoney]);
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldActTime]);
            BrokeUser = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldBrokeUser]);
            BrokeMsg = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldBrokeMsg]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldDescription]);
            // Enabled and DeletionStateCode are stored as nullable ints rather than booleans, so
            // any integer flag value read from the column is kept unchanged.
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[CateringMainEntity.FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldCreateOn]);
            // The audit columns from CreateOn to ModifiedBy are copied like any other data;
            // nothing here sets them to the current time or user.
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[CateringMainEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[CateringMainEntity.FieldModifiedBy]);
            // Returns this for chaining; the DataRow constructor ignores the returned value.
            return this;
        }
        #endregion

        #region 从dataReader初始化自己
        /// <summary>
        /// 从DataReader初始化自己
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>CateringMainEntity</returns>
        public CateringMainEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors GetFrom(DataRow) column for column but reads from the reader's current
            // record. A column added to one overload has to be added to the other, or the two load
            // paths will produce different entities.
            Id = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldName]);
            ShopID = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldShopID]);
            // The reader's string indexer looks up each column by name, and a name absent from the
            // result set makes it throw. The query feeding this reader must therefore select every
            // column listed here.
            CaterType = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldCaterType]);
            PeopleID = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldPeopleID]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldPhone]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldState]);
            OrderTime = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldOrderTime]);
            FreeUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldFreeUser]);
            DiscountUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldDiscountUser]);
            ActUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldActUser]);
            OrderUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldOrderUser]);
            FinishTime = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldFinishTime]);
            CancelTime = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldCancelTime]);
            CancelReason = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldCancelReason]);
            CountPeople = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldCountPeople]);
            TableCount = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldTableCount]);
            // The money columns get the same decimal conversion as in the DataRow overload.
            WillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldWillMoney]);
            DiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldDiscountMoney]);
            FreeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldFreeMoney]);
            RecMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldRecMoney]);
            Discount = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldDiscount]);
            DiscountMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldDiscountMoney2]);
            BrokeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[CateringMainEntity.FieldBrokeMoney]);
            // Reading order does not affect correctness, since each value is fetched by column
            // name rather than by position.
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldActTime]);
            BrokeUser = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldBrokeUser]);
            BrokeMsg = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldBrokeMsg]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[CateringMainEntity.FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[CateringMainEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[CateringMainEntity.FieldModifiedBy]);
            // Only the current record is consumed; advancing and closing the reader stay with the
            // caller.
            return this;
        }
        #endregion

        #region 属性
        // 主键
        private string id;
        // 编号
        private string code;
        // 名称
        private string name;
        // 所属门店
        private string shopID;
        // 就餐类型
        private System.Nullable<int> caterType;
        // 就餐联系人
        private System.Nullable<int> peopleID;
        // 联系人手机号码
        private string phone;
        // 就餐状态
        private System.Nullable<int> state;
        // 预订时间
        private System.Nullable<DateTime> orderTime;
        // 赠送人员
        private System.Nullable<int> freeUser;
        // 优惠人员
        private System.Nullable<int> discountUser;
        // 开桌人员
        private System.Nullable<int> actUser;
        // 预订人员
        private System.Nullable<int> orderUser;
        // 结账时间
        private System.Nullable<DateTime> finishTime;
        // 取消时间
        private System.Nullable<DateTime> cancelTime;
        // 桌号
        private string cancelReason;
        // 就餐总人数
        private System.Nullable<int> countPeople;
        // 预订餐桌数
        private System.Nullable<int> tableCount;
        // 应收金额
        private System.Nullable<decimal> willMoney;
        // 优惠金额
        private System.Nullable<decimal> discountMoney;
        // 赠送金额
        private System.Nullable<decimal> freeMoney;
        // 已收金额
        private System.Nullable<decimal> recMoney;
        // 退菜金额
        private System.Nullable<decimal> discount;
        // 已退优惠
        private System.Nullable<decimal> discountMoney2;
        // 废弃
        private System.Nullable<decimal> brokeMoney;
        // 开桌时间
        private System.Nullable<DateTime> actTime;
        // 报损人员
        private System.Nullable<int> brokeUser;
        // 付款信息
        private string brokeMsg;
        // 备注信息
        private string description;
        // 有效
        private System.Nullable<int> enabled;
        // 删除标记
        private System.Nullable<int> deletionStateCode;
        // 排序码
        private System.Nullable<int> sortCode;
        // 创建日期
        private System.Nullable<DateTime> createOn;
        // 创建用户主键
        private string createUserId;
        // 创建用户
        private string createBy;
        // 修改日期
        private System.Nullable<DateTime> modifiedOn;
        // 修改用户主键
        private string modifiedUserId;
        // 修改用户
        private string modifiedBy;

        #region Id
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            // These are plain backing-field accessors with no validation, change tracking or
            // conversion. Id is held as a string, and the static keyIsIdentity flag for this table
            // is false.
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region Code
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            // The name in each Column attribute and the matching static Field* string are separate
            // literals, so renaming a database column means changing both.
            get { return code; }
            set { code = value; }
        }
        #endregion

        #region Name
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region ShopID
        /// <summary>
        /// 所属门店
        /// </summary>
        [Column("ShopID", "所属门店")]
        public string ShopID
        {
            // ShopID is a string, while PeopleID and the user references are nullable ints, so
            // references to other records do not share one type.
            get { return shopID; }
            set { shopID = value; }
        }
        #endregion

        #region CaterType
        /// <summary>
        /// 就餐类型
        /// </summary>
        [Column("CaterType", "就餐类型")]
        public System.Nullable<int> CaterType
        {
            // Because this is a nullable int, null is distinct from 0. For example, CaterType == 1
            // evaluates to false when CaterType is null.
            get { return caterType; }
            set { caterType = value; }
        }
        #endregion

        #region PeopleID
        /// <summary>
        /// 就餐联系人
        /// </summary>
        [Column("PeopleID", "就餐联系人")]
        public System.Nullable<int> PeopleID
        {
            get { return peopleID; }
            set { peopleID = value; }
        }
        #endregion

        #region Phone
        /// <summary>
        /// 联系人手机号码
        /// </summary>
        [Column("Phone", "联系人手机号码")]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        #endregion

        #region State
        /// <summary>
        /// 就餐状态
        /// </summary>
        [Column("State", "就餐状态")]
        public System.Nullable<int> State
        {
            // State is an unvalidated integer code, and setting it does not update FinishTime,
            // CancelTime or any other related field.
            get { return state; }
            set { state = value; }
        }
        #endregion

        #region OrderTime
        /// <summary>
        /// 预订时间
        /// </summary>
        [Column("OrderTime", "预订时间")]
        public System.Nullable<DateTime> OrderTime
        {
            // A nullable DateTime keeps null apart from DateTime.MinValue, so an unset time can be
            // detected with HasValue.
            get { return orderTime; }
            set { orderTime = value; }
        }
        #endregion

        #region FreeUser
        /// <summary>
        /// 赠送人员
        /// </summary>
        [Column("FreeUser", "赠送人员")]
        public System.Nullable<int> FreeUser
        {
            get { return freeUser; }
            set { freeUser = value; }
        }
        #endregion

        #region DiscountUser
        /// <summary>
        /// 优惠人员
        /// </summary>
        [Column("DiscountUser", "优惠人员")]
        public System.Nullable<int> DiscountUser
        {
            get { return discountUser; }
            set { discountUser = value; }
        }
        #endregion

        #region ActUser
        /// <summary>
        /// 开桌人员
        /// </summary>
        [Column("ActUser", "开桌人员")]
        public System.Nullable<int> ActUser
        {
            get { return actUser; }
            set { actUser = value; }
        }
        #endregion

        #region OrderUser
        /// <summary>
        /// 预订人员
        /// </summary>
        [Column("OrderUser", "预订人员")]
        public System.Nullable<int> OrderUser
        {
            get { return orderUser; }
            set { orderUser = value; }
        }
        #endregion

        #region FinishTime
        /// <summary>
        /// 结账时间
        /// </summary>
        [Column("FinishTime", "结账时间")]
        public System.Nullable<DateTime> FinishTime
        {
            get { return finishTime; }
            set { finishTime = value; }
        }
        #endregion

        #region CancelTime
        /// <summary>
        /// 取消时间
        /// </summary>
        [Column("CancelTime", "取消时间")]
        public System.Nullable<DateTime> CancelTime
        {
            get { return cancelTime; }
            set { cancelTime = value; }
        }
        #endregion

        #region CancelReason
        /// <summary>
        /// 桌号
        /// </summary>
        [Column("CancelReason", "桌号")]
        public string CancelReason
        {
            get { return cancelReason; }
            set { cancelReason = value; }
        }
        #endregion

        #region CountPeople
        /// <summary>
        /// 就餐总人数
        /// </summary>
        [Column("CountPeople", "就餐总人数")]
        public System.Nullable<int> CountPeople
        {
            get { return countPeople; }
            set { countPeople = value; }
        }
        #endregion

        #region TableCount
        /// <summary>
        /// 预订餐桌数
        /// </summary>
        [Column("TableCount", "预订餐桌数")]
        public System.Nullable<int> TableCount
        {
            get { return tableCount; }
            set { tableCount = value; }
        }
        #endregion

        #region WillMoney
        /// <summary>
        /// 应收金额
        /// </summary>
        [Column("WillMoney", "应收金额")]
        public System.Nullable<decimal> WillMoney
        {
            // WillMoney, DiscountMoney, FreeMoney and RecMoney are independent setters, and none
            // of them recalculates another. Any balance, such as the amount still due, must be
            // computed by the caller.
            get { return willMoney; }
            set { willMoney = value; }
        }
        #endregion

        #region DiscountMoney
        /// <summary>
        /// 优惠金额
        /// </summary>
        [Column("DiscountMoney", "优惠金额")]
        public System.Nullable<decimal> DiscountMoney
        {
            get { return discountMoney; }
            set { discountMoney = value; }
        }
        #endregion

        #region FreeMoney
        /// <summary>
        /// 赠送金额
        /// </summary>
        [Column("FreeMoney", "赠送金额")]
        public System.Nullable<decimal> FreeMoney
        {
            get { return freeMoney; }
            set { freeMoney = value; }
        }
        #endregion

        #region RecMoney
        /// <summary>
        /// 已收金额
        /// </summary>
        [Column("RecMoney", "已收金额")]
        public System.Nullable<decimal> RecMoney
        {
            get { return recMoney; }
            set { recMoney = value; }
        }
        #endregion

        #region Discount
        /// <summary>
        /// 退菜金额
        /// </summary>
        [Column("Discount", "退菜金额")]
        public System.Nullable<decimal> Discount
        {
            // Discount holds a decimal amount in the same nullable form as the other money
            // properties.
            get { return discount; }
            set { discount = value; }
        }
        #endregion

        #region DiscountMoney2
        /// <summary>
        /// 已退优惠
        /// </summary>
        [Column("DiscountMoney2", "已退优惠")]
        public System.Nullable<decimal> DiscountMoney2
        {
            get { return discountMoney2; }
            set { discountMoney2 = value; }
        }
        #endregion

        #region BrokeMoney
        /// <summary>
        /// 废弃
        /// </summary>
        [Column("BrokeMoney", "废弃")]
        public System.Nullable<decimal> BrokeMoney
        {
            // Null here is distinct from 0m. Arithmetic with a null nullable decimal yields null,
            // so WillMoney - BrokeMoney is null whenever BrokeMoney is null.
            get { return brokeMoney; }
            set { brokeMoney = value; }
        }
        #endregion

        #region ActTime
        /// <summary>
        /// 开桌时间
        /// </summary>
        [Column("ActTime", "开桌时间")]
        public System.Nullable<DateTime> ActTime
        {
            get { return actTime; }
            set { actTime = value; }
        }
        #endregion

        #region BrokeUser
        /// <summary>
        /// 报损人员
        /// </summary>
        [Column("BrokeUser", "报损人员")]
        public System.Nullable<int> BrokeUser
        {
            // BrokeUser, like FreeUser, DiscountUser, ActUser and OrderUser, is a nullable int,
            // whereas CreateUserId and ModifiedUserId are strings.
            get { return brokeUser; }
            set { brokeUser = value; }
        }
        #endregion

        #region BrokeMsg
        /// <summary>
        /// 付款信息
        /// </summary>
        [Column("BrokeMsg", "付款信息")]
        public string BrokeMsg
        {
            get { return brokeMsg; }
            set { brokeMsg = value; }
        }
        #endregion

        #region Description
        /// <summary>
        /// 备注信息
        /// </summary>
        [Column("Description", "备注信息")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public System.Nullable<int> Enabled
        {
            // Enabled is an int, not a bool, so code testing it has to compare against an integer
            // value and allow for null.
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        #region DeletionStateCode
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public System.Nullable<int> DeletionStateCode
        {
            // Setting DeletionStateCode changes only this object; nothing in this class writes to
            // the database.
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        #endregion

        #region SortCode
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public System.Nullable<int> SortCode
        {
            // SortCode is a nullable int, so any ordering by it has to decide where null values
            // go.
            get { return sortCode; }
            set { sortCode = value; }
        }
        #endregion

        #region CreateOn
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public System.Nullable<DateTime> CreateOn
        {
            // CreateOn and ModifiedOn are nullable, so a newly constructed entity has neither date
            // until a caller or GetFrom supplies one.
            get { return createOn; }
            set { createOn = value; }
        }
        #endregion

        #region CreateUserId
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        #endregion

        #region CreateBy
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        #endregion

        #region ModifiedOn
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public System.Nullable<DateTime> ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        #endregion

        #region ModifiedUserId
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        #endregion

        #region ModifiedBy
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            // Each property has a matching static Field* name, a Column attribute and an
            // assignment in both GetFrom overloads. All of these must be kept in step whenever a
            // column is added, renamed or removed.
            set { modifiedBy = value; }
        }
        #endregion
        #endregion

        #region 表映射信息
        /// <summary>
        /// CateringMain
        /// </summary>
        [NonSerialized]
        public static string TableName = "CateringMain";

        /// <summary>
        /// 如果主键是自增长，则为true
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Id
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// Name
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// ShopID
        /// 所属门店
        /// </summary>
        [NonSerialized]
        public static string FieldShopID = "ShopID";

        /// <summary>
        /// CaterType
        /// 就餐类型
        /// </summary>
        [NonSerialized]
        public static string FieldCaterType = "CaterType";

        /// <summary>
        /// PeopleID
        /// 就餐联系人
        /// </summary>
        [NonSerialized]
        public static string FieldPeopleID = "PeopleID";

        /// <summary>
        /// Phone
        /// 联系人手机号码
        /// </summary>
        [NonSerialized]
        public static string FieldPhone = "Phone";

        /// <summary>
        /// State
        /// 就餐状态
        /// </summary>
        [NonSerialized]
        public static string FieldState = "State";

        /// <summary>
        /// OrderTime
        /// 预订时间
        /// </summary>
        [NonSerialized]
        public static string FieldOrderTime = "OrderTime";

        /// <summary>
        /// FreeUser
        /// 赠送人员
        /// </summary>
        [NonSerialized]
        public static string FieldFreeUser = "FreeUser";

        /// <summary>
        /// DiscountUser
        /// 优惠人员
        /// </summary>
        [NonSerialized]
        public static string FieldDiscountUser = "DiscountUser";

        /// <summary>
        /// ActUser
        /// 开桌人员
        /// </summary>
        [NonSerialized]
        public static string FieldActUser = "ActUser";

        /// <summary>
        /// OrderUser
        /// 预订人员
        /// </summary>
        [NonSerialized]
        public static string FieldOrderUser = "OrderUser";

        /// <summary>
        /// FinishTime
        /// 结账时间
        /// </summary>
        [NonSerialized]
        public static string FieldFinishTime = "FinishTime";

        /// <summary>
        /// CancelTime
        /// 取消时间
        /// </summary>
        [NonSerialized]
        public static string FieldCancelTime = "CancelTime";

        /// <summary>
        /// CancelReason
        /// 桌号
        /// </summary>
        [NonSerialized]
        public static string FieldCancelReason = "CancelReason";

        /// <summary>
        /// CountPeople
        /// 就餐总人数
        /// </summary>
        [NonSerialized]
        public static string FieldCountPeople = "CountPeople";

        /// <summary>
        /// TableCount
        /// 预订餐桌数
        /// </summary>
        [NonSerialized]
        public static string FieldTableCount = "TableCount";

        /// <summary>
        /// WillMoney
        /// 应收金额
        /// </summary>
        [NonSerialized]
        public static string FieldWillMoney = "WillMoney";

        /// <summary>
        /// DiscountMoney
        /// 优惠金额
        /// </summary>
        [NonSerialized]
        public static string FieldDiscountMoney = "DiscountMoney";

        /// <summary>
        /// FreeMoney
        /// 赠送金额
        /// </summary>
        [NonSerialized]
        public static string FieldFreeMoney = "FreeMoney";

        /// <summary>
        /// RecMoney
        /// 已收金额
        /// </summary>
        [NonSerialized]
        public static string FieldRecMoney = "RecMoney";

        /// <summary>
        /// Discount
        /// 退菜金额
        /// </summary>
        [NonSerialized]
        public static string FieldDiscount = "Discount";

        /// <summary>
        /// DiscountMoney2
        /// 已退优惠
        /// </summary>
        [NonSerialized]
        public static string FieldDiscountMoney2 = "DiscountMoney2";

        /// <summary>
        /// BrokeMoney
        /// 废弃
        /// </summary>
        [NonSerialized]
        public static string FieldBrokeMoney = "BrokeMoney";

        /// <summary>
        /// ActTime
        /// 开桌时间
        /// </summary>
        [NonSerialized]
        public static string FieldActTime = "ActTime";

        /// <summary>
        /// BrokeUser
        /// 报损人员
        /// </summary>
        [NonSerialized]
        public static string FieldBrokeUser = "BrokeUser";

        /// <summary>
        /// BrokeMsg
        /// 付款信息
        /// </summary>
        [NonSerialized]
        public static string FieldBrokeMsg = "BrokeMsg";

        /// <summary>
        /// Description
        /// 备注信息
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// Enabled
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// DeletionStateCode
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// SortCode
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// CreateOn
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// CreateUserId
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// CreateBy
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// ModifiedOn
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// ModifiedUserId
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// ModifiedBy
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
