/*
 * Loads one record of the tRoomUseInOrder table into an entity object from ADO.NET data. A record
 * can come from a DataRow, from an IDataReader positioned on a record, or from a DataTable. The
 * constructors, GetSingle and GetList all end in one of the two GetFrom overloads. GetFrom looks
 * up each column by the name held in the matching static Field* string and converts it with a
 * BaseBusinessLogic helper chosen by the property's type. The Field* strings, the Column
 * attributes on the properties and the two GetFrom bodies list the same columns, so they must be
 * changed together.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 点房开单实体类tRoomUseInOrderEntity
    /// </summary>
    [Serializable]
    public class tRoomUseInOrderEntity : BaseEntity
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public tRoomUseInOrderEntity()
        {
        }
        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName="tRoomUseInOrder";
        /// <summary>
        /// 数据库表主键是否Identity
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// 构造函数
        /// </summary> 
        public tRoomUseInOrderEntity(DataRow dataRow)
        {
            // Fills this instance from one DataRow. The row must contain every column named by the
            // Field* strings, because GetFrom indexes each one by name and a DataRow throws when
            // it is asked for a column its table does not have.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        public tRoomUseInOrderEntity(IDataReader dataReader)
        {
            // The reader must already be on a record, with Read called and returning true, because
            // GetFrom reads the current record's columns. Nothing here advances or closes the
            // reader, so the caller still owns it.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        public tRoomUseInOrderEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here. A constructor cannot produce null, so
            // a null or empty table leaves every property at its default, which is null for the
            // strings and for the nullable dates and integers.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从一个DataTable获取单个实体
        /// </summary>
        public tRoomUseInOrderEntity GetSingle(DataTable dataTable)
        {
            // Catches both a missing table and a table with no rows. In that case the instance is
            // left untouched, and only a direct caller of GetSingle sees the null.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Copies only the first row, because the loop body runs once and then breaks. For a
            // table of three rows, rows two and three are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same object the method was called on, not a new entity, so any earlier
            // values on it are overwritten by the first row.
            return this;
        }
        /// <summary>
        /// 从一个DataTable获取实体列表
        /// </summary>
        public System.Collections.Generic.List<tRoomUseInOrderEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh entity for each row, in table order, and leaves this instance
            // unchanged. An empty table gives an empty list. The table itself must not be null,
            // because its Rows are read directly.
            System.Collections.Generic.List<tRoomUseInOrderEntity> list = new System.Collections.Generic.List<tRoomUseInOrderEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each element goes through the DataRow constructor, so every row must have all
                // the Field* columns. One missing column stops the whole list from being built.
                list.Add(new tRoomUseInOrderEntity(dataRow));
            }
            return list;
        }


        /// <summary>
        /// 将DataRow的数据赋值给实体类中的属性
        /// </summary>
        public tRoomUseInOrderEntity GetFrom(DataRow dataRow)
        {
            // Each column is read by the name in its Field* string and converted by the property's
            // type: ConvertToString for text, ConvertToDateTime for the DateTime? properties and
            // ConvertToInt for the int? ones. The Field* strings are static and writable, so
            // reassigning one changes the column read here for every instance.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            UserNM = BaseBusinessLogic.ConvertToString(dataRow[FieldUserNM]);
            UserPhone = BaseBusinessLogic.ConvertToString(dataRow[FieldUserPhone]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            // LoginDate, CreateOn and ModifiedOn take whatever ConvertToDateTime returns for the
            // cell. How a database null turns into a value is decided by that helper.
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            RoomCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldRoomCount]);
            Des = BaseBusinessLogic.ConvertToString(dataRow[FieldDes]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows chaining, for example new
            // tRoomUseInOrderEntity().GetFrom(row).Id.
            return this;
        }

        /// <summary>
        /// 从IDataReader 读取读取器读取数据
        /// </summary>
        public tRoomUseInOrderEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, in the same order. A column added to
            // only one of the two overloads would load through one path and stay null through the
            // other. A name missing from the result set makes the reader's indexer fail.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            UserNM = BaseBusinessLogic.ConvertToString(dataReader[FieldUserNM]);
            UserPhone = BaseBusinessLogic.ConvertToString(dataReader[FieldUserPhone]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            RoomCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldRoomCount]);
            Des = BaseBusinessLogic.ConvertToString(dataReader[FieldDes]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns this for chaining, just like the DataRow overload.
            return this;
        }

        #region 属性
        /// <summary>
        /// Id(主键)
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Each backing field sits under a static Field* string, which is the column name GetFrom
        /// reads. The first argument of the Column attribute repeats that name, so renaming a
        /// column means changing both strings.
        /// </summary>
        private string _Id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        private string _Code;
        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "Code")]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        private string _Name;
        /// <summary>
        /// name
        /// </summary>
        [Column("Name", "name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// UserNM
        /// </summary>
        [NonSerialized]
        public static string FieldUserNM = "UserNM";
        private string _UserNM;
        /// <summary>
        /// 联系人姓名
        /// </summary>
        [Column("UserNM", "联系人姓名")]
        public string UserNM
        {
            get { return _UserNM; }
            set { _UserNM = value; }
        }

        /// <summary>
        /// UserPhone
        /// </summary>
        [NonSerialized]
        public static string FieldUserPhone = "UserPhone";
        private string _UserPhone;
        /// <summary>
        /// 联系人电话
        /// </summary>
        [Column("UserPhone", "联系人电话")]
        public string UserPhone
        {
            get { return _UserPhone; }
            set { _UserPhone = value; }
        }

        /// <summary>
        /// IDNumber
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        private string _IDNumber;
        /// <summary>
        /// 证件号码
        /// </summary>
        [Column("IDNumber", "证件号码")]
        public string IDNumber
        {
            get { return _IDNumber; }
            set { _IDNumber = value; }
        }

        /// <summary>
        /// MerchantID
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        private string _MerchantID;
        /// <summary>
        /// 所属门店
        /// </summary>
        [Column("MerchantID", "所属门店")]
        public string MerchantID
        {
            get { return _MerchantID; }
            set { _MerchantID = value; }
        }

        /// <summary>
        /// LoginDate
        /// </summary>
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";
        /// <summary>
        /// LoginDate is nullable, so a record without a date can hold null instead of a sentinel
        /// date.
        /// </summary>
        private DateTime? _LoginDate;
        /// <summary>
        /// 登记日期
        /// </summary>
        [Column("LoginDate", "登记日期")]
        public DateTime? LoginDate
        {
            get { return _LoginDate; }
            set { _LoginDate = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        [NonSerialized]
        public static string FieldState = "State";
        /// <summary>
        /// The setter stores State unchanged with no range check, so any integer that is read or
        /// assigned is kept as it is.
        /// </summary>
        private int? _State;
        /// <summary>
        /// 状态
        /// </summary>
        [Column("State", "状态")]
        public int? State
        {
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// RoomCount
        /// </summary>
        [NonSerialized]
        public static string FieldRoomCount = "RoomCount";
        /// <summary>
        /// RoomCount accepts any int, including zero or negative values, because the setter does no
        /// validation.
        /// </summary>
        private int? _RoomCount;
        /// <summary>
        /// 房间数量
        /// </summary>
        [Column("RoomCount", "房间数量")]
        public int? RoomCount
        {
            get { return _RoomCount; }
            set { _RoomCount = value; }
        }

        /// <summary>
        /// Des
        /// </summary>
        [NonSerialized]
        public static string FieldDes = "Des";
        private string _Des;
        /// <summary>
        /// 备注说明
        /// </summary>
        [Column("Des", "备注说明")]
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// Enabled is stored as int? rather than bool, so it holds whatever integer ConvertToInt
        /// produces for the column rather than a true or false flag.
        /// </summary>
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

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// DeletionStateCode is, like Enabled, a nullable integer. Records are filtered on it only
        /// where other code chooses to; nothing in this class checks it.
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

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// SortCode is nullable, so any ordering by it must decide where null values go.
        /// </summary>
        private int? _SortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return _SortCode; }
            set { _SortCode = value; }
        }

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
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

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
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

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// The audit columns load like all the others. Nothing in this class fills CreateOn,
        /// ModifiedOn or the user fields on its own, so they change only through GetFrom or direct
        /// assignment.
        /// </summary>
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
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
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

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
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

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedUserId and ModifiedBy are two separate string columns, and GetFrom reads each
        /// one by its own name. Setting one does not update the other.
        /// </summary>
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

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// ModifiedBy is the last column both GetFrom overloads read. A new property needs its own
        /// Field* string, a Column attribute with the same name, and an assignment in each
        /// overload.
        /// </summary>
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

        #endregion
    }
}
