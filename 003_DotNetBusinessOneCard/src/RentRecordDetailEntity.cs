/*
 * Maps one record of the RentRecordDetail table onto a serializable entity with typed, mostly
 * nullable properties. Rows come in through the constructors or through GetSingle and GetList, and
 * every path ends in one of the two GetFrom overloads. GetFrom looks up each column by the name
 * held in a public static Field* string and converts the value with a BaseBusinessLogic helper
 * that matches the property's type. The same column names also appear in the ColumnAttribute on
 * each property. GetFrom and GetSingle fill the instance they are called on and return it, so a
 * second call overwrites the first.
 */
using System;
using System.Data;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// RentRecordDetail
    /// DotNet数据表实体
    /// 代码工具生成,不要修改代码!
    /// </summary>
    [Serializable]
    public class RentRecordDetailEntity : BaseEntity
    {
        #region 字段

        /// <summary>
        /// Backing fields for the column properties. Value-type columns are declared nullable, so
        /// each can hold null as well as a number or date.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private string mainID;
        private int? kindno;
        private int? postItem;
        private decimal? yJMoney;
        private int? iCount;
        private int? backCount;
        private decimal? rentBadMoney;
        private decimal? rentMoney;
        private decimal? rentMoney2;
        private decimal? backDiscountMoney;
        private decimal? backMoney;
        private string description;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        /// <summary>
        /// Audit fields: the two timestamps are DateTime? and are filled by ConvertToDateTime in
        /// GetFrom. The user fields are plain strings.
        /// </summary>
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;

        #endregion

        #region 默认构造器

        /// <summary>
        /// 默认构造器
        /// 代码工具生成,不要修改代码!
        /// </summary>
		public RentRecordDetailEntity()
		{
		}

        /// <summary>
        /// 构造器
        /// 代码工具生成,不要修改代码!
        /// </summary>
        /// <param name="dataRow">datarow</param>
        public RentRecordDetailEntity(DataRow dataRow)
		{
			// Fills every property from the row by delegating to GetFrom. The instance that
			// GetFrom returns is this same object, so the return value is not needed here.
			GetFrom(dataRow);
		}
        /// <summary>
        /// 构造器
        /// 代码工具生成,不要修改代码!
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public RentRecordDetailEntity(IDataReader dataReader)
		{
			// Reads only the reader's current record. The caller must already have advanced the
			// reader with Read, and the reader stays on that record afterwards.
			GetFrom(dataReader);
		}
        #endregion

        #region 构造器

        /// <summary>
        /// 构造器
        /// 代码工具生成,不要修改代码!
        /// </summary>
        /// <param name="dataTable">DataTable获取实体</param>
        public RentRecordDetailEntity(DataTable dataTable)
        {
            // The result of GetSingle is ignored here, so a null or empty table does not fail. It
            // leaves every property at its default null value.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从DataTable获取一个实体
        /// 代码工具生成,不要修改代码!
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public RentRecordDetailEntity GetSingle(DataTable dataTable)
        {
            // A null or row-less table returns null without touching this instance. Callers must
            // therefore check the return value rather than the object they called it on.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // Only the first row is read, because the loop breaks after one GetFrom call. With
            // three rows, the properties come from row 0 and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }

            // Returns the same instance it was called on, now holding the first row's values.
            return this;
        }

        /// <summary>
        /// 从DataTable获取实体列表
        /// 代码工具生成,不要修改代码!
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public System.Collections.Generic.List<RentRecordDetailEntity> GetList(DataTable dataTable)
        {
            // Builds a new entity for each row through the DataRow constructor. The instance that
            // GetList is called on is neither changed nor added to the list.
            var list = new System.Collections.Generic.List<RentRecordDetailEntity>();
            // An empty table yields an empty list. Rows is read without a null check, so the table
            // passed in must not be null.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new RentRecordDetailEntity(dataRow));
            }

            // List order follows the table's row order, one entity per row.
            return list;
        }

        #endregion

        #region GetFrom

        /// <summary>
        /// 从DataRow获取一个实体
        /// 代码工具生成,不要修改代码!
        /// </summary>
        public RentRecordDetailEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by the name in its static Field* string, so every one of
            // those columns must exist in the row's table, or the DataRow indexer throws an
            // ArgumentException. Strings go through ConvertToString, integers through
            // ConvertToInt, money through ConvertToDecimal and timestamps through
            // ConvertToDateTime. How null or DBNull values come out is decided by those helpers.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToString(dataRow[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            PostItem = BaseBusinessLogic.ConvertToInt(dataRow[FieldPostItem]);
            YJMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYJMoney]);
            ICount = BaseBusinessLogic.ConvertToInt(dataRow[FieldICount]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackCount]);
            RentBadMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentBadMoney]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney]);
            RentMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney2]);
            BackDiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackDiscountMoney]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // All 24 properties are assigned above, so no value from an earlier row survives a
            // second call on the same instance.
            return this;
        }

        /// <summary>
        /// 从DataReader获取一个实体
        /// 代码工具生成,不要修改代码!
        /// </summary>
        public RentRecordDetailEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column and converter for converter, so a
            // change to one overload needs the same change in the other. The indexer reads by
            // column name from the current record, so the query must return every column named by
            // the Field* strings.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToString(dataReader[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            PostItem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPostItem]);
            YJMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYJMoney]);
            ICount = BaseBusinessLogic.ConvertToInt(dataReader[FieldICount]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackCount]);
            RentBadMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentBadMoney]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney]);
            RentMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney2]);
            BackDiscountMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackDiscountMoney]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns the same instance, now overwritten with the current record's values; the
            // reader's position is unchanged.
            return this;
        }

        #endregion

        #region 数据表、键、字段名

        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "RentRecordDetail";

        /// <summary>
        /// 数据表键值是否自增?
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
        /// MainID
        /// 租赁主表
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";

        /// <summary>
        /// Kindno
        /// 租赁商品
        /// </summary>
        [NonSerialized]
        public static string FieldKindno = "Kindno";

        /// <summary>
        /// PostItem
        /// 租赁项目
        /// </summary>
        [NonSerialized]
        public static string FieldPostItem = "PostItem";

        /// <summary>
        /// YJMoney
        /// 押金金额
        /// </summary>
        [NonSerialized]
        public static string FieldYJMoney = "YJMoney";

        /// <summary>
        /// ICount
        /// 租赁商品数量
        /// </summary>
        [NonSerialized]
        public static string FieldICount = "ICount";

        /// <summary>
        /// BackCount
        /// 归还数量
        /// </summary>
        [NonSerialized]
        public static string FieldBackCount = "BackCount";

        /// <summary>
        /// RentBadMoney
        /// 租赁报损金额
        /// </summary>
        [NonSerialized]
        public static string FieldRentBadMoney = "RentBadMoney";

        /// <summary>
        /// RentMoney
        /// 租赁租金金额
        /// </summary>
        [NonSerialized]
        public static string FieldRentMoney = "RentMoney";

        /// <summary>
        /// RentMoney2
        /// 固定租金
        /// </summary>
        [NonSerialized]
        public static string FieldRentMoney2 = "RentMoney2";

        /// <summary>
        /// BackDiscountMoney
        /// 结算优惠金额
        /// </summary>
        [NonSerialized]
        public static string FieldBackDiscountMoney = "BackDiscountMoney";

        /// <summary>
        /// BackMoney
        /// 结算退款金额
        /// </summary>
        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";

        /// <summary>
        /// Description
        /// 备注信息
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// Enabled
        /// 租赁模式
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

        #region 属性

        /// <summary>
        /// Id
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Plain pass-through to the backing field. The setter does no validation, so any
            // string, including null, is stored as given.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Code
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// Name
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// MainID
        /// 租赁主表
        /// </summary>
        [ColumnAttribute("MainID", "租赁主表")]
        public string MainID
        {
            get { return mainID; }
            set { mainID = value; }
        }
        /// <summary>
        /// Kindno
        /// 租赁商品
        /// </summary>
        [ColumnAttribute("Kindno", "租赁商品")]
        public int? Kindno
        {
            // Holds whatever integer ConvertToInt produced from the Kindno column, or null.
            get { return kindno; }
            set { kindno = value; }
        }
        /// <summary>
        /// PostItem
        /// 租赁项目
        /// </summary>
        [ColumnAttribute("PostItem", "租赁项目")]
        public int? PostItem
        {
            get { return postItem; }
            set { postItem = value; }
        }
        /// <summary>
        /// YJMoney
        /// 押金金额
        /// </summary>
        [ColumnAttribute("YJMoney", "押金金额")]
        public decimal? YJMoney
        {
            // Money values are decimal? and are stored exactly as assigned, with no rounding in
            // the property.
            get { return yJMoney; }
            set { yJMoney = value; }
        }
        /// <summary>
        /// ICount
        /// 租赁商品数量
        /// </summary>
        [ColumnAttribute("ICount", "租赁商品数量")]
        public int? ICount
        {
            // ICount and BackCount are independent values. Nothing in this class compares
            // BackCount with ICount.
            get { return iCount; }
            set { iCount = value; }
        }
        /// <summary>
        /// BackCount
        /// 归还数量
        /// </summary>
        [ColumnAttribute("BackCount", "归还数量")]
        public int? BackCount
        {
            get { return backCount; }
            set { backCount = value; }
        }
        /// <summary>
        /// RentBadMoney
        /// 租赁报损金额
        /// </summary>
        [ColumnAttribute("RentBadMoney", "租赁报损金额")]
        public decimal? RentBadMoney
        {
            get { return rentBadMoney; }
            set { rentBadMoney = value; }
        }
        /// <summary>
        /// RentMoney
        /// 租赁租金金额
        /// </summary>
        [ColumnAttribute("RentMoney", "租赁租金金额")]
        public decimal? RentMoney
        {
            get { return rentMoney; }
            set { rentMoney = value; }
        }
        /// <summary>
        /// RentMoney2
        /// 固定租金
        /// </summary>
        [ColumnAttribute("RentMoney2", "固定租金")]
        public decimal? RentMoney2
        {
            // RentMoney2 is kept separate from RentMoney. The entity stores both and computes no
            // total from them.
            get { return rentMoney2; }
            set { rentMoney2 = value; }
        }
        /// <summary>
        /// BackDiscountMoney
        /// 结算优惠金额
        /// </summary>
        [ColumnAttribute("BackDiscountMoney", "结算优惠金额")]
        public decimal? BackDiscountMoney
        {
            get { return backDiscountMoney; }
            set { backDiscountMoney = value; }
        }
        /// <summary>
        /// BackMoney
        /// 结算退款金额
        /// </summary>
        [ColumnAttribute("BackMoney", "结算退款金额")]
        public decimal? BackMoney
        {
            get { return backMoney; }
            set { backMoney = value; }
        }
        /// <summary>
        /// Description
        /// 备注信息
        /// </summary>
        [ColumnAttribute("Description", "备注信息")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Enabled
        /// 租赁模式
        /// </summary>
        [ColumnAttribute("Enabled", "租赁模式")]
        public int? Enabled
        {
            // Declared int? rather than bool, so it can hold any integer as well as null.
            get { return enabled; }
            set { enabled = value; }
        }
        /// <summary>
        /// DeletionStateCode
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            // Stored as an integer code like the other int? columns. Reading a row through GetFrom
            // does not filter on its value.
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        /// <summary>
        /// SortCode
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        /// <summary>
        /// CreateOn
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn and ModifiedOn are kept as given, and the property applies no time-zone
            // conversion.
            get { return createOn; }
            set { createOn = value; }
        }
        /// <summary>
        /// CreateUserId
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        /// <summary>
        /// CreateBy
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        /// <summary>
        /// ModifiedOn
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        /// <summary>
        /// ModifiedUserId
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        /// <summary>
        /// ModifiedBy
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            // Like every property here, the setter only stores the value. It raises no
            // notification and records no change.
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion
    }
}
