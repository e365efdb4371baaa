/*
 * Holds one record of the tRoomUseInBookPay table in seventeen properties and fills it from
 * ADO.NET data. The constructors that take a DataRow, an IDataReader or a DataTable all lead to
 * GetFrom. GetFrom reads each column by the name stored in the matching static Field constant and
 * converts it through BaseBusinessLogic into a string or nullable property. GetSingle copies only
 * the first row of a table into this instance, while GetList builds a new entity for every row.
 * The Column attributes repeat the column names with captions, and TableName and keyIsIdentity
 * describe the table as a whole.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DotNet.Utilities;

    /// <summary>
    /// 住宿登记收款表
    /// </summary>
    [Serializable]
    public class tRoomUseInBookPayEntity : BaseEntity
    {
        /// <summary>
        /// Backing field for Id; like every backing field here it stays null until GetFrom or the
        /// setter assigns it.
        /// </summary>
        private string id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string code;
        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        private string name;
        /// <summary>
        /// name
        /// </summary>
        [Column("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The caption in the Column attribute differs from the property name; the value is
        /// whatever the Description column holds, read as a plain string.
        /// </summary>
        private string description;
        /// <summary>
        /// 账户表ID
        /// </summary>
        [Column("Description", "账户表ID")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string orderID;
        /// <summary>
        /// 预订单号
        /// </summary>
        [Column("OrderID", "预订单号")]
        public string OrderID
        {
            get { return orderID; }
            set { orderID = value; }
        }

        /// <summary>
        /// Being int?, OrderNo can hold no value, so callers must check HasValue before using it as
        /// a number.
        /// </summary>
        private int? orderNo;
        /// <summary>
        /// 收款单号
        /// </summary>
        [Column("OrderNo", "收款单号")]
        public int? OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        /// <summary>
        /// Decimal keeps amounts exact, e.g. 0.1 plus 0.2 gives exactly 0.3; since it is nullable,
        /// sums over several entities must decide how to treat a missing value.
        /// </summary>
        private decimal? allMoney;
        /// <summary>
        /// 收款金额
        /// </summary>
        [Column("AllMoney", "收款金额")]
        public decimal? AllMoney
        {
            get { return allMoney; }
            set { allMoney = value; }
        }

        private DateTime? loginDate;
        /// <summary>
        /// 登记日期
        /// </summary>
        [Column("LoginDate", "登记日期")]
        public DateTime? LoginDate
        {
            get { return loginDate; }
            set { loginDate = value; }
        }

        /// <summary>
        /// Enabled is kept as a nullable integer rather than a bool, so whatever integer the source
        /// holds is stored unchanged.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Like Enabled, this flag is a nullable integer, and no value range is enforced by the
        /// setter.
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }

        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }

        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }

        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }

        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        #region 构造函数
        /// <summary>
        /// tRoomUseInBookPayEntity
        /// </summary>
        public tRoomUseInBookPayEntity()
        {
        }
        /// <summary>
        /// tRoomUseInBookPayEntity
        /// 通过一个已有的DataRow构造一个新的实体
        /// </summary>
        public tRoomUseInBookPayEntity(DataRow dataRow)
        {
            // The value GetFrom returns is this same instance, so it is not needed inside a
            // constructor.
            GetFrom(dataRow);
        }
        /// <summary>
        /// tRoomUseInBookPayEntity
        /// 通过一个已有的IDataReader构造一个新的实体
        /// </summary>
        public tRoomUseInBookPayEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a row (Read has returned true) before this
            // runs; only the current row is copied, and the reader is not advanced.
            GetFrom(dataReader);
        }
        /// <summary>
        /// tRoomUseInBookPayEntity
        /// 通过一个指定的DataTable构造一个新的实体
        /// </summary>
        public tRoomUseInBookPayEntity(DataTable dataTable)
        {
            // GetSingle returns null for a null or empty table, but a constructor cannot pass that
            // on, so in that case the new entity keeps every property unset.
            GetSingle(dataTable);
        }
        #endregion
        #region 实体方法

        /// <summary>
        /// 得到一个实体通过指定的 DataTable
        /// </summary>
        public tRoomUseInBookPayEntity GetSingle(DataTable dataTable)
        {
            // A null or zero-row table yields null instead of this, so callers that use the return
            // value must check it.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            // Only the first row is copied: for a table of three rows the entity holds row 0, and
            // rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                // Ends the loop after one pass; without it each row would overwrite the last,
                // leaving the final row's values.
                break;
            }
            // Returns the same instance that was filled, so the call can be used inline.
            return this;
        }
        /// <summary>
        /// 通过一个指定的DataTable构造实体列表
        /// </summary>
        public List<tRoomUseInBookPayEntity> GetList(DataTable dataTable)
        {
            // Each row becomes its own new entity, and the instance this is called on is left
            // unchanged; it serves only as an entry point.
            var list = new List<tRoomUseInBookPayEntity>();
            // dataTable.Rows is read without a check, so a non-null table is required; an empty
            // table gives an empty list, and list order follows row order.
            foreach (DataRow dataRow in dataTable.Rows) list.Add(new tRoomUseInBookPayEntity(dataRow));
            return list;
        }
        /// <summary>
        /// 通过一个已有的DataRow构造一个新的实体
        /// </summary>
        public tRoomUseInBookPayEntity GetFrom(DataRow dataRow)
        {
            // Columns are looked up by the names in the static Field constants, and DataRow's
            // string indexer throws if the table has no column of that name, so the source query
            // must supply all seventeen columns. The constants are public static and not readonly,
            // so changing one affects lookups for every instance.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
            // Integer, decimal and date columns go through their own converters, so each nullable
            // property receives a typed value instead of the raw object.
            OrderNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderNo]);
            AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAllMoney]);
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets a caller fill the entity and use it in one expression.
            return this;
        }
        /// <summary>
        /// 通过一个已有的IDataReader构造一个新的实体
        /// </summary>
        public tRoomUseInBookPayEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same mapping as the DataRow overload but reads from the reader's current
            // row; when a column is added or removed, both overloads must be changed together.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
            OrderNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderNo]);
            // AllMoney uses the decimal converter here as well, so amounts read through a reader
            // and through a DataRow end up in the same type.
            AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAllMoney]);
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
        #endregion

        #region 字段名
        /// <summary>
        /// 住宿登记收款表
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoomUseInBookPay";

        /// <summary>
        /// 主键是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 账户表ID
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 预订单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderID = "OrderID";

        /// <summary>
        /// 收款单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderNo = "OrderNo";

        /// <summary>
        /// 收款金额
        /// </summary>
        [NonSerialized]
        public static string FieldAllMoney = "AllMoney";

        /// <summary>
        /// 登记日期
        /// </summary>
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
