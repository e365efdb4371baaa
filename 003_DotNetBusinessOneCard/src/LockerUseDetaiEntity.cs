/*
 * Maps one row of the LockerUseDetai table into a serializable object of twenty nullable
 * properties, and maps whole tables into lists of such objects. Every entry point, whether the
 * DataRow, IDataReader or DataTable constructor, GetSingle or GetList, ends in one of the two
 * GetFrom overloads. Each overload looks up every column by the name held in a public static Field
 * string and passes the raw value through a BaseBusinessLogic converter. Those static strings are
 * shared by all instances, so changing one changes the lookup for every entity. GetFrom fills the
 * instance in place and returns it, and no call depends on an earlier one having run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 储物柜开柜详情表
    /// </summary>
    [Serializable]
    public class LockerUseDetaiEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every property at null; the caller then sets them directly or calls a GetFrom
        /// overload.
        /// </summary>
        public LockerUseDetaiEntity()
        {
        }

        /// <summary>
        /// Copies the row's columns at once. The row's table must hold a column for every Field
        /// string, because the DataRow name indexer throws ArgumentException for a column it cannot
        /// find.
        /// </summary>
        public LockerUseDetaiEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the record the reader currently points at, so Read must already have returned
        /// true. The reader is neither advanced nor closed here.
        /// </summary>
        public LockerUseDetaiEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is dropped, so a null or empty table does not yield null
        /// here. Instead the new entity keeps all its properties null, just as after the
        /// parameterless constructor.
        /// </summary>
        public LockerUseDetaiEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 仅供内部使用DataTable映射为实体类
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public LockerUseDetaiEntity GetSingle(DataTable dataTable)
        {
            // A null or row-less table returns null before any property is touched, so the
            // instance keeps whatever values it already held.
            if(dataTable == null || dataTable.Rows.Count == 0) return null;
            // Only the first row is copied. For a table of three rows, row 0 fills the properties
            // and the break ends the loop before rows 1 and 2 are reached.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow); break;//仅取第一行
            }
            // Returns the same instance it filled, not a new object.
            return this;//返回共有的实体操作方法
        }

        /// <summary>
        /// DataTable映射为实体类
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<LockerUseDetaiEntity> GetList(DataTable dataTable)
        {
            // Works only on the table passed in; the calling instance is left unchanged. Rows is
            // read without a null check, so the table must not be null. An empty table gives an
            // empty list.
            List<LockerUseDetaiEntity> entitys = new List<LockerUseDetaiEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so a two-row
                // table yields two separate objects in row order.
                entitys.Add(new LockerUseDetaiEntity(dataRow)); //添加到泛型
            }
            return entitys;
        }

        /// <summary>
        /// 赋值给实例
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public LockerUseDetaiEntity GetFrom(DataRow dataRow)
        {
            // Every assignment overwrites its property, so no value from an earlier fill survives.
            // Each column goes through the converter that fits its property: ConvertToInt for
            // int?, ConvertToString for string and ConvertToDateTime for DateTime?.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldTequip_detail_Id]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            UserNM = BaseBusinessLogic.ConvertToString(dataRow[FieldUserNM]);
            // Starttime and Endtime are copied as they come; nothing here compares them or
            // requires the start to precede the end.
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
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

            // Returning this lets a caller fill and use a new entity in one expression, such as
            // new LockerUseDetaiEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 赋值给实例
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public LockerUseDetaiEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, using the reader's name indexer in
            // place of the row's. Both overloads must read the same set of columns so that either
            // source fills every property.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldTequip_detail_Id]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            UserNM = BaseBusinessLogic.ConvertToString(dataReader[FieldUserNM]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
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

            return this;
        }
        #endregion

        #region 属性
        #region TableName、keyIsIdentity、FieldId 储物柜开柜详情表信息
        /// <summary>
        /// 储物柜开柜详情表 TableName
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerUseDetai";
        /// <summary>
        /// 储物柜开柜详情表 keyIsIdentity
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 储物柜开柜详情表 Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        #endregion 储物柜开柜详情表信息
        /// <summary>
        /// Each backing field simply holds its value; the properties add no checks, so any value,
        /// null included, is stored as given.
        /// </summary>
        private int? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// Every column follows the same pattern: a public static Field string naming the column, a
        /// private backing field, and a property whose ColumnAttribute repeats that name. Renaming
        /// a column means changing both strings together.
        /// </summary>
        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        private string _name;
        /// <summary>
        /// 权限标识值
        /// </summary>
        [ColumnAttribute("Name", "权限标识值")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// LockerID
        /// </summary>
        [NonSerialized]
        public static string FieldLockerID = "LockerID";
        /// <summary>
        /// LockerID and Tequip_detail_Id use the same column names as in LockerUseMainEntity.
        /// </summary>
        private int? _lockerid;
        /// <summary>
        /// 储物柜ID
        /// </summary>
        [ColumnAttribute("LockerID", "储物柜ID")]
        public int? LockerID
        {
            get { return _lockerid; }
            set { _lockerid = value; }
        }

        /// <summary>
        /// Tequip_detail_Id
        /// </summary>
        [NonSerialized]
        public static string FieldTequip_detail_Id = "Tequip_detail_Id";
        private int? _tequip_detail_id;
        /// <summary>
        /// 柜门ID
        /// </summary>
        [ColumnAttribute("Tequip_detail_Id", "柜门ID")]
        public int? Tequip_detail_Id
        {
            get { return _tequip_detail_id; }
            set { _tequip_detail_id = value; }
        }

        /// <summary>
        /// Cardno
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        private string _cardno;
        /// <summary>
        /// IC卡号
        /// </summary>
        [ColumnAttribute("Cardno", "IC卡号")]
        public string Cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        /// <summary>
        /// IDNumber
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        /// <summary>
        /// IDNumber is typed string rather than int, so it is kept as text even though its name
        /// suggests a key.
        /// </summary>
        private string _idnumber;
        /// <summary>
        /// 使用者ID
        /// </summary>
        [ColumnAttribute("IDNumber", "使用者ID")]
        public string IDNumber
        {
            get { return _idnumber; }
            set { _idnumber = value; }
        }

        /// <summary>
        /// UserNM
        /// </summary>
        [NonSerialized]
        public static string FieldUserNM = "UserNM";
        private string _usernm;
        /// <summary>
        /// 门票票号
        /// </summary>
        [ColumnAttribute("UserNM", "门票票号")]
        public string UserNM
        {
            get { return _usernm; }
            set { _usernm = value; }
        }

        /// <summary>
        /// Starttime
        /// </summary>
        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        /// <summary>
        /// Nullable, so a fresh entity holds no start time until one is set or read in.
        /// </summary>
        private DateTime? _starttime;
        /// <summary>
        /// 使用时间开始
        /// </summary>
        [ColumnAttribute("Starttime", "使用时间开始")]
        public DateTime? Starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        /// <summary>
        /// Endtime
        /// </summary>
        [NonSerialized]
        public static string FieldEndtime = "Endtime";
        private DateTime? _endtime;
        /// <summary>
        /// 使用时间结束
        /// </summary>
        [ColumnAttribute("Endtime", "使用时间结束")]
        public DateTime? Endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        private int? _sortcode;
        /// <summary>
        /// 顺序码
        /// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return _sortcode; }
            set { _sortcode = value; }
        }

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// Stored as a plain int?; this class attaches no meaning to particular values.
        /// </summary>
        private int? _deletionstatecode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return _deletionstatecode; }
            set { _deletionstatecode = value; }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// Enabled is an int?, not a bool, so any integer value can be stored in it.
        /// </summary>
        private int? _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        private string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// The six Create and Modified columns are only copied in; nothing in this class stamps
        /// them with the current time or user.
        /// </summary>
        private DateTime? _createon;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _createon; }
            set { _createon = value; }
        }

        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        private string _createuserid;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _createuserid; }
            set { _createuserid = value; }
        }

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        private string _createby;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _createby; }
            set { _createby = value; }
        }

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        private DateTime? _modifiedon;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _modifiedon; }
            set { _modifiedon = value; }
        }

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        private string _modifieduserid;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _modifieduserid; }
            set { _modifieduserid = value; }
        }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// This is the last of the twenty columns that both GetFrom overloads read. Adding a column
        /// needs a Field string, a property and one line in each overload.
        /// </summary>
        private string _modifiedby;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _modifiedby; }
            set { _modifiedby = value; }
        }
        #endregion
    }
}
