/*
 * Turns rows of the t_PayWay table into tPayWayEntity objects, one nullable property per column.
 * The DataRow and IDataReader constructors pass their source to the matching GetFrom overload.
 * GetFrom looks up each column through the static Field* name strings and converts it with a
 * type-specific BaseBusinessLogic helper. The DataTable constructor goes through GetSingle, which
 * loads only the first row, and GetList builds a separate entity for every row. The Field* strings
 * are static and writable, so all instances and both GetFrom overloads share the same column
 * names.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPayWay，tPayWay时间:2017/12/19 17:39:29
    /// </summary>
    [Serializable]
    public class tPayWayEntity : BaseEntity
    {
        /// <summary>
        /// tPayWay
        /// </summary>
        public tPayWayEntity()
        { }

        /// <summary>
        /// 根据DataRow创建tPayWayEntity
        /// </summary>
        /// <param name="dataRow"></param>
        public tPayWayEntity(DataRow dataRow)
        {
            // The row must contain every column named by a Field* string, because DataRow's string
            // indexer throws when a column is missing; the table may have extra columns, which are
            // ignored.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 根据IDataReader创建tPayWayEntity
        /// </summary>
        /// <param name="dataReader"></param>
        public tPayWayEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only, so the caller must already have called
            // Read() and got true; this constructor neither advances nor closes the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 根据DataTable创建tPayWayEntity
        /// </summary>
        /// <param name="dataTable"></param>
        public tPayWayEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded here, so a null or empty table does not give a
            // null object: the new entity simply keeps every property at null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row of the table and returns it, or returns null when
        /// there is nothing to read; on that null path the instance is left unchanged.
        /// </summary>
        public tPayWayEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so that the short-circuit keeps Rows from being read on a
            // null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // With a table of three rows, only row 0 is passed to GetFrom and rows 1 and 2 are
                // never looked at; no ordering is applied, so "first" means the table's current
                // row order.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    // 由于只取第一条，因此跳出循环
                    break;
                }
                // Returns the same instance that was filled, not a copy, so the DataTable
                // constructor and any chained call see the same object.
                return this;
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_PayWay";

        /// <summary>
        /// 主键是否为自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// From here on, each Field* string is the column key that both GetFrom overloads pass to
        /// the row or reader indexer; assigning a new value to one changes the column read by every
        /// instance.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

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
        /// This column and the flag columns that follow are all converted with ConvertToInt, so
        /// each one holds a nullable int, not a bool.
        /// </summary>
        [NonSerialized]
        public static string FieldDefaultpay = "Defaultpay";

        [NonSerialized]
        public static string FieldYZSK = "YZSK";

        [NonSerialized]
        public static string FieldYZDH = "YZDH";

        [NonSerialized]
        public static string FieldYZTT = "YZTT";

        [NonSerialized]
        public static string FieldDYSK = "DYSK";

        [NonSerialized]
        public static string FieldDYDH = "DYDH";

        [NonSerialized]
        public static string FieldDYTT = "DYTT";

        [NonSerialized]
        public static string FieldCZ = "CZ";

        [NonSerialized]
        public static string FieldYJ = "YJ";

        [NonSerialized]
        public static string FieldZJ = "ZJ";

        [NonSerialized]
        public static string FieldBIsSystemSet = "BIsSystemSet";

        [NonSerialized]
        public static string FieldBUnCanChange = "BUnCanChange";

        [NonSerialized]
        public static string FieldScanCodePay = "ScanCodePay";

        /// <summary>
        /// The column name contains an underscore, while the backing field further down is named
        /// xmCode; the property keeps the column's spelling.
        /// </summary>
        [NonSerialized]
        public static string FieldXM_Code = "XM_Code";

        [NonSerialized]
        public static string FieldMobileUse = "MobileUse";

        /// <summary>
        /// Feerate，手续费率
        /// </summary>
        [NonSerialized]
        public static string FieldFeerate = "Feerate";

        /// <summary>
        /// Nullable, so an entity made with the parameterless constructor, or from an empty table,
        /// carries no key; keyIsIdentity being true marks the column as auto-increment.
        /// </summary>
        private int? id;

        /// <summary>
        /// The first ColumnAttribute argument repeats the FieldId string and the second is a
        /// display label; renaming a column means changing both the attribute and the Field*
        /// constant.
        /// </summary>
        [ColumnAttribute("Id", "id")]
        public int? Id
        {
            get { return id; }
            set { id = value; }
        }

        private string code;

        [ColumnAttribute("Code", "编码")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string name;

        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private int? sortCode;

        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }

        private int? enabled;

        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private int? deletionStateCode;

        [ColumnAttribute("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }

        private string description;

        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Filled by ConvertToDateTime in both GetFrom overloads; nothing in this class sets it
        /// automatically when an entity is created.
        /// </summary>
        private DateTime? createOn;

        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }

        private string createUserId;

        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        private string createBy;

        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        /// <summary>
        /// Like CreateOn, this is only copied from the source record and is not updated when a
        /// property of this object changes.
        /// </summary>
        private DateTime? modifiedOn;

        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        private string modifiedUserId;

        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }

        private string modifiedBy;

        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        /// <summary>
        /// Stored as a nullable int from ConvertToInt, the same way as the flag columns below.
        /// </summary>
        private int? defaultpay;

        [ColumnAttribute("Defaultpay", "默认收款方式")]
        public int? Defaultpay
        {
            get { return defaultpay; }
            set { defaultpay = value; }
        }

        private int? yzsk;

        [ColumnAttribute("YZSK", "属于挂账")]
        public int? YZSK
        {
            get { return yzsk; }
            set { yzsk = value; }
        }

        private int? yzdh;

        [ColumnAttribute("YZDH", "POS售卖")]
        public int? YZDH
        {
            get { return yzdh; }
            set { yzdh = value; }
        }

        private int? yztt;

        [ColumnAttribute("YZTT", "预制团体可用")]
        public int? YZTT
        {
            get { return yztt; }
            set { yztt = value; }
        }

        private int? dysk;

        [ColumnAttribute("DYSK", "现场购票")]
        public int? DYSK
        {
            get { return dysk; }
            set { dysk = value; }
        }

        private int? dydh;

        [ColumnAttribute("DYDH", "门票充值")]
        public int? DYDH
        {
            get { return dydh; }
            set { dydh = value; }
        }

        private int? dytt;

        [ColumnAttribute("DYTT", "预订取票")]
        public int? DYTT
        {
            get { return dytt; }
            set { dytt = value; }
        }

        private int? cz;

        [ColumnAttribute("CZ", "蔬果收费可用")]
        public int? CZ
        {
            get { return cz; }
            set { cz = value; }
        }

        private int? yj;

        [ColumnAttribute("YJ", "押金收费可用")]
        public int? YJ
        {
            get { return yj; }
            set { yj = value; }
        }

        private int? zj;

        [ColumnAttribute("ZJ", "租金收费可用")]
        public int? ZJ
        {
            get { return zj; }
            set { zj = value; }
        }

        /// <summary>
        /// This flag and BUnCanChange are only data here; no code in this class checks them before
        /// a setter runs.
        /// </summary>
        private int? bIsSystemSet;

        [ColumnAttribute("BIsSystemSet", "系统配置")]
        public int? BIsSystemSet
        {
            get { return bIsSystemSet; }
            set { bIsSystemSet = value; }
        }

        private int? bUnCanChange;

        [ColumnAttribute("BUnCanChange", "不可更改")]
        public int? BUnCanChange
        {
            get { return bUnCanChange; }
            set { bUnCanChange = value; }
        }

        private int? scanCodePay;

        [ColumnAttribute("ScanCodePay", "移动支付")]
        public int? ScanCodePay
        {
            get { return scanCodePay; }
            set { scanCodePay = value; }
        }

        /// <summary>
        /// The backing field name differs from the property and column name XM_Code, so search for
        /// both when tracing uses.
        /// </summary>
        private string xmCode;

        [ColumnAttribute("XM_Code", "西软系统代码")]
        public string XM_Code
        {
            get { return xmCode; }
            set { xmCode = value; }
        }

        private int? mobileUse;

        [ColumnAttribute("MobileUse", "手持售卖可用")]
        public int? MobileUse
        {
            get { return mobileUse; }
            set { mobileUse = value; }
        }

        /// <summary>
        /// Feerate，手续费率
        /// </summary>
        private decimal? feerate;

        /// <summary>
        /// Feerate，手续费率
        /// </summary>
        [ColumnAttribute("Feerate", "手续费率")]
        public decimal? Feerate
        {
            get { return feerate; }
            set { feerate = value; }
        }


        /// <summary>
        /// 根据DataRow创建tPayWayEntity
        /// </summary>
        /// <param name="dataRow"></param>
        public tPayWayEntity GetFrom(DataRow dataRow)
        {
            // Columns are read in declaration order, and an exception on one column leaves every
            // property assigned before it already overwritten, so the entity may end up partly
            // updated.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Defaultpay and the flag columns up to MobileUse all go through the same int
            // conversion; a new flag column needs its own line here and in the IDataReader
            // overload.
            Defaultpay = BaseBusinessLogic.ConvertToInt(dataRow[FieldDefaultpay]);
            YZSK = BaseBusinessLogic.ConvertToInt(dataRow[FieldYZSK]);
            YZDH = BaseBusinessLogic.ConvertToInt(dataRow[FieldYZDH]);
            YZTT = BaseBusinessLogic.ConvertToInt(dataRow[FieldYZTT]);
            DYSK = BaseBusinessLogic.ConvertToInt(dataRow[FieldDYSK]);
            DYDH = BaseBusinessLogic.ConvertToInt(dataRow[FieldDYDH]);
            DYTT = BaseBusinessLogic.ConvertToInt(dataRow[FieldDYTT]);
            CZ = BaseBusinessLogic.ConvertToInt(dataRow[FieldCZ]);
            YJ = BaseBusinessLogic.ConvertToInt(dataRow[FieldYJ]);
            ZJ = BaseBusinessLogic.ConvertToInt(dataRow[FieldZJ]);
            BIsSystemSet = BaseBusinessLogic.ConvertToInt(dataRow[FieldBIsSystemSet]);
            BUnCanChange = BaseBusinessLogic.ConvertToInt(dataRow[FieldBUnCanChange]);
            ScanCodePay = BaseBusinessLogic.ConvertToInt(dataRow[FieldScanCodePay]);
            // The one string column after the flag block; it is read by the same indexer rule, so
            // the column must be present even when its values are empty.
            XM_Code = BaseBusinessLogic.ConvertToString(dataRow[FieldXM_Code]);
            MobileUse = BaseBusinessLogic.ConvertToInt(dataRow[FieldMobileUse]);
            // Read with ConvertToDecimal to match the decimal? property; the other helpers return
            // int?, string or DateTime? values that could not be assigned to it.
            Feerate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFeerate]);
            // Returning this lets GetSingle and the constructors use the filled instance directly
            // without another lookup.
            return this;
        }

        /// <summary>
        /// 根据IDataReader创建tPayWayEntity
        /// </summary>
        /// <param name="dataReader"></param>
        public tPayWayEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column; the two must stay in step, because a
            // column added to only one of them would be filled by one source and silently left
            // null by the other.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            Defaultpay = BaseBusinessLogic.ConvertToInt(dataReader[FieldDefaultpay]);
            YZSK = BaseBusinessLogic.ConvertToInt(dataReader[FieldYZSK]);
            YZDH = BaseBusinessLogic.ConvertToInt(dataReader[FieldYZDH]);
            YZTT = BaseBusinessLogic.ConvertToInt(dataReader[FieldYZTT]);
            DYSK = BaseBusinessLogic.ConvertToInt(dataReader[FieldDYSK]);
            DYDH = BaseBusinessLogic.ConvertToInt(dataReader[FieldDYDH]);
            DYTT = BaseBusinessLogic.ConvertToInt(dataReader[FieldDYTT]);
            CZ = BaseBusinessLogic.ConvertToInt(dataReader[FieldCZ]);
            YJ = BaseBusinessLogic.ConvertToInt(dataReader[FieldYJ]);
            ZJ = BaseBusinessLogic.ConvertToInt(dataReader[FieldZJ]);
            BIsSystemSet = BaseBusinessLogic.ConvertToInt(dataReader[FieldBIsSystemSet]);
            BUnCanChange = BaseBusinessLogic.ConvertToInt(dataReader[FieldBUnCanChange]);
            ScanCodePay = BaseBusinessLogic.ConvertToInt(dataReader[FieldScanCodePay]);
            XM_Code = BaseBusinessLogic.ConvertToString(dataReader[FieldXM_Code]);
            MobileUse = BaseBusinessLogic.ConvertToInt(dataReader[FieldMobileUse]);
            // Same decimal conversion as in the DataRow overload, applied to the reader's current
            // record.
            Feerate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFeerate]);
            // The reader stays on the same record after this returns; moving to the next one is up
            // to the caller.
            return this;
        }

        /// <summary>
        /// 根据DataTable创建tPayWayEntity列表
        /// </summary>
        /// <param name="dataTable"></param>
        public List<tPayWayEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle, this has no null check: a null table throws when Rows is read, and
            // an empty table gives an empty list.
            List<tPayWayEntity> list = new List<tPayWayEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets a new entity through the DataRow constructor, so three rows give
                // three separate objects in row order, and the instance GetList is called on is
                // never changed.
                list.Add(new tPayWayEntity(dataRow));
            }
            return list;
        }
    }
}
