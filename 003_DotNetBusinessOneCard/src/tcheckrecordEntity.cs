/*
 * Maps one record of the t_checkrecord table onto a serializable object that has one nullable
 * property per column, filled from a DataRow, from an IDataReader, or from the first row of a
 * DataTable. The column names are kept in public static string fields. Both GetFrom overloads look
 * up each column by those names and pass the raw value to the BaseBusinessLogic converter that
 * matches the property's type. The constructors only call GetFrom or GetSingle, and GetList builds
 * a separate object for each row through the DataRow constructor. Nothing here writes data back,
 * and the properties are plain get/set pairs with no checks.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 检票记录
    /// </summary>
    [Serializable]
    public class tcheckrecordEntity : BaseEntity
    {
        #region 公共静态属性

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized] public static string TableName = "t_checkrecord";

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized] public static string FieldId = "Id";
        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized] public static string FieldCode = "Code";
        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized] public static string FieldName = "Name";
        /// <summary>
        /// 票号
        /// </summary>
        [NonSerialized] public static string FieldCardno = "Cardno";
        /// <summary>
        /// 逻辑卡号
        /// </summary>
        [NonSerialized] public static string FieldLogiccardno = "Logiccardno";
        /// <summary>
        /// 检票时间
        /// </summary>
        [NonSerialized] public static string FieldPassdt = "Passdt";
        /// <summary>
        /// 票类
        /// </summary>
        [NonSerialized] public static string FieldKind_no = "Kind_no";
        /// <summary>
        /// 刷卡项目
        /// </summary>
        [NonSerialized] public static string FieldEquip_group = "Equip_group";
        /// <summary>
        /// 剩余次数
        /// </summary>
        [NonSerialized] public static string FieldAllowtimes = "Allowtimes";
        /// <summary>
        /// 消费单价
        /// </summary>
        [NonSerialized] public static string FieldPrice = "Price";
        /// <summary>
        /// 消费终端号
        /// </summary>
        [NonSerialized] public static string FieldTerminalNum = "TerminalNum";
        /// <summary>
        /// 商户号
        /// </summary>
        [NonSerialized] public static string FieldMcno = "Mcno";
        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized] public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized] public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized] public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized] public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized] public static string FieldDescription = "Description";
        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized] public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized] public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized] public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized] public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized] public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized] public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 检票类型
        /// </summary>
        [NonSerialized] public static string FieldCheckType = "CheckType";
        /// <summary>
        /// PC检票终端
        /// </summary>
        [NonSerialized] public static string FieldPCTerminalNum = "PCTerminalNum";
        #endregion

        #region 实体属性

        /// <summary>
        /// The value-type backing fields are all nullable (int?, decimal?, DateTime?), so each
        /// property can hold null as well as a value. None of the accessors below validates or
        /// converts what it stores.
        /// </summary>
        private int? _Id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Cardno;
        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
            get { return _Cardno; }
            set { _Cardno = value; }
        }

        private string _Logiccardno;
        /// <summary>
        /// 逻辑卡号
        /// </summary>
        [Column("Logiccardno", "逻辑卡号")]
        public string Logiccardno
        {
            get { return _Logiccardno; }
            set { _Logiccardno = value; }
        }

        /// <summary>
        /// Passdt is the only check-related timestamp. Like CreateOn and ModifiedOn, both GetFrom
        /// overloads fill it through ConvertToDateTime.
        /// </summary>
        private DateTime? _Passdt;
        /// <summary>
        /// 检票时间
        /// </summary>
        [Column("Passdt", "检票时间")]
        public DateTime? Passdt
        {
            get { return _Passdt; }
            set { _Passdt = value; }
        }

        private int? _Kind_no;
        /// <summary>
        /// 票类
        /// </summary>
        [Column("Kind_no", "票类")]
        public int? Kind_no
        {
            get { return _Kind_no; }
            set { _Kind_no = value; }
        }

        private int? _Equip_group;
        /// <summary>
        /// 刷卡项目
        /// </summary>
        [Column("Equip_group", "刷卡项目")]
        public int? Equip_group
        {
            get { return _Equip_group; }
            set { _Equip_group = value; }
        }

        /// <summary>
        /// Allowtimes is an int? read with ConvertToInt. Nothing in this class lowers or checks the
        /// count; it just carries whatever the column holds.
        /// </summary>
        private int? _Allowtimes;
        /// <summary>
        /// 剩余次数
        /// </summary>
        [Column("Allowtimes", "剩余次数")]
        public int? Allowtimes
        {
            get { return _Allowtimes; }
            set { _Allowtimes = value; }
        }

        /// <summary>
        /// Price is the only decimal? column, and the only one read through ConvertToDecimal in
        /// GetFrom.
        /// </summary>
        private decimal? _Price;
        /// <summary>
        /// 消费单价
        /// </summary>
        [Column("Price", "消费单价")]
        public decimal? Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private string _TerminalNum;
        /// <summary>
        /// 消费终端号
        /// </summary>
        [Column("TerminalNum", "消费终端号")]
        public string TerminalNum
        {
            get { return _TerminalNum; }
            set { _TerminalNum = value; }
        }

        private string _Mcno;
        /// <summary>
        /// 商户号
        /// </summary>
        [Column("Mcno", "商户号")]
        public string Mcno
        {
            get { return _Mcno; }
            set { _Mcno = value; }
        }

        /// <summary>
        /// Orderno is an int?, not a string like Cardno or Mcno, so it is read through
        /// ConvertToInt.
        /// </summary>
        private int? _Orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return _Orderno; }
            set { _Orderno = value; }
        }

        private int? _SortCode;
        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return _SortCode; }
            set { _SortCode = value; }
        }

        /// <summary>
        /// DeletionStateCode and Enabled are stored as int?, not bool, and are read with
        /// ConvertToInt. This class gives their values no meaning.
        /// </summary>
        private int? _DeletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return _DeletionStateCode; }
            set { _DeletionStateCode = value; }
        }

        private int? _Enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        private string _Description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private DateTime? _CreateOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _CreateOn; }
            set { _CreateOn = value; }
        }

        /// <summary>
        /// CreateUserId and ModifiedUserId are strings, although this table's own Id is an int?.
        /// Both are read with ConvertToString.
        /// </summary>
        private string _CreateUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _CreateUserId; }
            set { _CreateUserId = value; }
        }

        private string _CreateBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _CreateBy; }
            set { _CreateBy = value; }
        }

        private DateTime? _ModifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _ModifiedOn; }
            set { _ModifiedOn = value; }
        }

        private string _ModifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _ModifiedUserId; }
            set { _ModifiedUserId = value; }
        }

        private string _ModifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        /// <summary>
        /// CheckType is an int? read with ConvertToInt. Its values are not interpreted anywhere in
        /// this class.
        /// </summary>
        private int? _CheckType;
        /// <summary>
        /// 检票类型
        /// </summary>
        [Column("CheckType", "检票类型")]
        public int? CheckType
        {
            get { return _CheckType; }
            set { _CheckType = value; }
        }

        /// <summary>
        /// PCTerminalNum is a separate string column from TerminalNum, and each GetFrom overload
        /// reads the two independently.
        /// </summary>
        private string _PCTerminalNum;
        /// <summary>
        /// PC检票终端
        /// </summary>
        [Column("PCTerminalNum", "PC检票终端")]
        public string PCTerminalNum
        {
            get { return _PCTerminalNum; }
            set { _PCTerminalNum = value; }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public tcheckrecordEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow"></param>
        public tcheckrecordEntity(DataRow dataRow)
        {
            // GetFrom returns this, and that result is discarded here. The row must contain all 25
            // mapped columns, or construction throws partway through filling the properties.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader"></param>
        public tcheckrecordEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so Read() must already have been called and
            // returned true. The reader is not advanced.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable"></param>
        public tcheckrecordEntity(DataTable dataTable)
        {
            // GetSingle's return value is ignored. If the table is null or has no rows, the object
            // is still built, and every property keeps its default null.
            GetSingle(dataTable);
        }
        #endregion

        #region 获取数据(GetSingle、GetList 、GetFrom)

        /// <summary>
        /// 从 第一行 数据 中获取单个实体对像。
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tcheckrecordEntity GetSingle(DataTable dataTable)
        {
            // A null table makes GetSingle return null without touching any property. Callers can
            // tell that case from success, which returns this.
            if (dataTable == null) return null;
            // An empty table is handled like a null one: it returns null, and the instance keeps
            // whatever values it already had.
            if (dataTable.Rows.Count == 0) return null;
            // The loop only reaches the first row. For a table with 3 rows, only Rows[0] is copied
            // and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // The break makes this behave like reading Rows[0] directly. Removing it would
                // make the last row's values win, because each pass overwrites every property.
                break;
            }
            // Returning this lets a call such as new tcheckrecordEntity().GetSingle(table) be used
            // as a value, with null meaning nothing was read.
            return this;
        }

        /// <summary>
        /// 从数据中获取实体对像列表。
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<tcheckrecordEntity> GetList(DataTable dataTable)
        {
            // The list is new on every call and the current instance is never modified. A table
            // with no rows gives an empty list, not null.
            System.Collections.Generic.List<tcheckrecordEntity> modelList = new System.Collections.Generic.List<tcheckrecordEntity>();
            // Unlike GetSingle, this method does not check for null, so a null table throws
            // NullReferenceException when Rows is read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own object through the DataRow constructor, so the list order
                // matches the row order. For example, 2 rows give 2 entries, with entry 0 built
                // from Rows[0].
                modelList.Add(new tcheckrecordEntity(dataRow));
            }
            return modelList;
        }

        /// <summary>
        /// 从 DataRow 数据中获取一个实体对像。
        /// </summary>
        /// <param name="dataRow">数据行</param>
        /// <returns></returns>
        public tcheckrecordEntity GetFrom(DataRow dataRow)
        {
            // Every column is looked up by the name in its static Field string. Changing one of
            // those strings changes the column read for all instances. If a name is missing from
            // the row, the DataRow indexer throws ArgumentException, and the properties already
            // assigned above the failing line keep their new values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            // Passdt, CreateOn and ModifiedOn are the three columns that go through
            // ConvertToDateTime. Each converter matches its target property's type, so changing a
            // property's type means changing its converter here and in the IDataReader overload.
            Passdt = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPassdt]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Equip_group = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquip_group]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            // Price is the only value passed to ConvertToDecimal, which matches its decimal?
            // property.
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            Mcno = BaseBusinessLogic.ConvertToString(dataRow[FieldMcno]);
            // Orderno, SortCode, DeletionStateCode, Enabled and CheckType, together with Id,
            // Kind_no, Equip_group and Allowtimes, all go through ConvertToInt, which covers the
            // nine int? properties.
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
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
            CheckType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCheckType]);
            // PCTerminalNum is the last of the 25 assignments. A new column needs a static Field
            // name, a property, and a line in both GetFrom overloads.
            PCTerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldPCTerminalNum]);
            // Returning this lets the constructor and GetSingle reuse this method while still
            // giving callers the filled instance.
            return this;
        }

        /// <summary>
        /// 从 IDataReader 数据中获取一个实体对像。
        /// </summary>
        /// <param name="dataReader">SqlDataReader，OleDbDataReader，DB2DataReader，OdbcDataReader等IDataReader对像</param>
        /// <returns></returns>
        public tcheckrecordEntity GetFrom(IDataReader dataReader)
        {
            // This overload mirrors the DataRow one line for line, but it reads the reader's
            // current record by column name. When a name is not found, the IDataRecord name
            // indexer throws IndexOutOfRangeException, and the properties set before that point
            // stay changed.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            // The same three timestamp columns go through ConvertToDateTime here. Keeping the
            // converter choice identical to the DataRow overload makes both sources give the same
            // property values.
            Passdt = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPassdt]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Equip_group = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquip_group]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            // Price again uses ConvertToDecimal, the only decimal conversion in this overload.
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
            Mcno = BaseBusinessLogic.ConvertToString(dataReader[FieldMcno]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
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
            CheckType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCheckType]);
            // PCTerminalNum is the final column read. The order of these lines does not matter for
            // correctness, since each one reads a different column by name.
            PCTerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldPCTerminalNum]);
            // Returns this without calling Read(), so looping over a result set and moving to the
            // next record is left to the caller.
            return this;
        }
        #endregion
    }
}
