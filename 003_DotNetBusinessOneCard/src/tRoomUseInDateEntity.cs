/*
 * Holds one row of the tRoomUseInDate table as a plain object and fills it from ADO.NET data
 * sources. Public static Field* strings name each column, and both GetFrom overloads use them as
 * keys to copy every column into the matching property, converting each value through
 * BaseBusinessLogic helpers to string, nullable int, nullable decimal or nullable DateTime. The
 * constructors taking a DataRow, IDataReader or DataTable hand off to GetFrom or GetSingle, and
 * GetList builds one new entity per table row through the DataRow constructor. Instances carry no
 * state beyond their properties, so each fill call overwrites what an earlier one set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDate:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class tRoomUseInDateEntity : BaseEntity
    {
        #region 变量定义
        // 数据库表名
        [NonSerialized]
        public static string TableName = "tRoomUseInDate";
        // 数据库表的主键标识列是否自增
        [NonSerialized]
        public static bool keyIsIdentity = false;
        // 定义数据库字段名变量，并赋予初值;在业务逻辑层中可能会使用这些变量;数据字典中表的字段信息发生变化时修改这些字段信息也要重新生成相应项
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Each Field* value is the exact column name looked up in GetFrom; the strings are public,
        /// static and not readonly, so reassigning one changes the lookup for every instance in the
        /// process.
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldRoomID = "RoomID";
        [NonSerialized]
        public static string FieldRoomText = "RoomText";
        [NonSerialized]
        public static string FieldRoomArea = "RoomArea";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldUseDate = "UseDate";
        [NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";
        /// <summary>
        /// The B-prefixed columns from here on are read with ConvertToInt, so they surface as int?
        /// values and not bool; callers compare them as numbers.
        /// </summary>
        [NonSerialized]
        public static string FieldBLeave = "BLeave";
        [NonSerialized]
        public static string FieldState = "State";
        [NonSerialized]
        public static string FieldBDirty = "BDirty";
        [NonSerialized]
        public static string FieldBShortLen = "BShortLen";
        [NonSerialized]
        public static string FieldBOwnMoeny = "BOwnMoeny";
        [NonSerialized]
        public static string FieldBOverdue = "BOverdue";
        /// <summary>
        /// GetFrom looks the column up by this exact text, so any change to FieldOwnMoeny or
        /// FieldBOwnMoeny must match the table's column name letter for letter, whatever the
        /// property is called.
        /// </summary>
        [NonSerialized]
        public static string FieldOwnMoeny = "OwnMoeny";
        [NonSerialized]
        public static string FieldBillOrderno = "BillOrderno";
        [NonSerialized]
        public static string FieldRoomPlanID = "RoomPlanID";
        [NonSerialized]
        public static string FieldBeginLenDate = "BeginLenDate";
        [NonSerialized]
        public static string FieldEndDate = "EndDate";
        [NonSerialized]
        public static string FieldUserName = "UserName";
        [NonSerialized]
        public static string FieldKindno = "Kindno";
        [NonSerialized]
        public static string FieldLockTerminal = "LockTerminal";
        [NonSerialized]
        public static string FieldLockTime = "LockTime";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// FieldModifiedBy is the last of 34 column names; both GetFrom overloads read exactly
        /// these 34 columns, so a column added to the table is ignored until it gets a constant, a
        /// property and a line in each overload.
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

        #region 属性定义
        // 主键
        private string id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Id is a string and keyIsIdentity is false; nothing in this class generates or checks
            // an Id, so it keeps whatever value a caller or a fill call gives it, including null.
            get { return id; }
            set { id = value; }
        }
        // Code
        private string code;
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        // name
        private string name;
        /// <summary>
        /// name
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        // 房间ID
        private string roomID;
        /// <summary>
        /// 房间ID
        /// </summary>
        [ColumnAttribute("RoomID", "房间ID")]
        public string RoomID
        {
            get { return roomID; }
            set { roomID = value; }
        }
        // 房间编号
        private string roomText;
        /// <summary>
        /// 房间编号
        /// </summary>
        [ColumnAttribute("RoomText", "房间编号")]
        public string RoomText
        {
            get { return roomText; }
            set { roomText = value; }
        }
        // 房间楼层
        private string roomArea;
        /// <summary>
        /// 房间楼层
        /// </summary>
        [ColumnAttribute("RoomArea", "房间楼层")]
        public string RoomArea
        {
            get { return roomArea; }
            set { roomArea = value; }
        }
        // 所属门店
        private string merchantID;
        /// <summary>
        /// 所属门店
        /// </summary>
        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            get { return merchantID; }
            // MerchantID, like RoomID and RoomTypeID, is a string filled by ConvertToString, so
            // matching it against a key is a text comparison.
            set { merchantID = value; }
        }
        // 日期
        private string useDate;
        /// <summary>
        /// 日期
        /// </summary>
        [ColumnAttribute("UseDate", "日期")]
        public string UseDate
        {
            get { return useDate; }
            // UseDate is kept as text and filled with ConvertToString, unlike BeginLenDate; any
            // ordering done on it is ordinal string ordering, which follows date order only if the
            // stored format is fixed-width with the year first.
            set { useDate = value; }
        }
        // 房间类型
        private string roomTypeID;
        /// <summary>
        /// 房间类型
        /// </summary>
        [ColumnAttribute("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get { return roomTypeID; }
            set { roomTypeID = value; }
        }
        // 预离
        private int? bLeave;
        /// <summary>
        /// 预离
        /// </summary>
        [ColumnAttribute("BLeave", "预离")]
        public int? BLeave
        {
            // Like the other int? flags, BLeave takes whatever integer the column holds; no range
            // is enforced here, and null stays possible for an entity built without a fill call.
            get { return bLeave; }
            set { bLeave = value; }
        }
        // 房间状态
        private int? state;
        /// <summary>
        /// 房间状态
        /// </summary>
        [ColumnAttribute("State", "房间状态")]
        public int? State
        {
            // State holds a raw integer code; the class defines no named values for it, so every
            // reader and writer of the column has to use the same numbers.
            get { return state; }
            set { state = value; }
        }
        // 脏房
        private int? bDirty;
        /// <summary>
        /// 脏房
        /// </summary>
        [ColumnAttribute("BDirty", "脏房")]
        public int? BDirty
        {
            get { return bDirty; }
            set { bDirty = value; }
        }
        // 钟点房
        private int? bShortLen;
        /// <summary>
        /// 钟点房
        /// </summary>
        [ColumnAttribute("BShortLen", "钟点房")]
        public int? BShortLen
        {
            get { return bShortLen; }
            set { bShortLen = value; }
        }
        // 欠费
        private int? bOwnMoeny;
        /// <summary>
        /// 欠费
        /// </summary>
        [ColumnAttribute("BOwnMoeny", "欠费")]
        public int? BOwnMoeny
        {
            get { return bOwnMoeny; }
            set { bOwnMoeny = value; }
        }
        // 超期未退
        private int? bOverdue;
        /// <summary>
        /// 超期未退
        /// </summary>
        [ColumnAttribute("BOverdue", "超期未退")]
        public int? BOverdue
        {
            get { return bOverdue; }
            set { bOverdue = value; }
        }
        // 欠费金额
        private decimal? ownMoeny;
        /// <summary>
        /// 欠费金额
        /// </summary>
        [ColumnAttribute("OwnMoeny", "欠费金额")]
        public decimal? OwnMoeny
        {
            // OwnMoeny is the only decimal? property and is filled through ConvertToDecimal, so
            // amounts keep decimal precision instead of passing through double.
            get { return ownMoeny; }
            set { ownMoeny = value; }
        }
        // 预订单号
        private string billOrderno;
        /// <summary>
        /// 预订单号
        /// </summary>
        [ColumnAttribute("BillOrderno", "预订单号")]
        public string BillOrderno
        {
            get { return billOrderno; }
            set { billOrderno = value; }
        }
        // 住房计划单号
        private string roomPlanID;
        /// <summary>
        /// 住房计划单号
        /// </summary>
        [ColumnAttribute("RoomPlanID", "住房计划单号")]
        public string RoomPlanID
        {
            get { return roomPlanID; }
            set { roomPlanID = value; }
        }
        // 开房起始日期时间
        private DateTime? beginLenDate;
        /// <summary>
        /// 开房起始日期时间
        /// </summary>
        [ColumnAttribute("BeginLenDate", "开房起始日期时间")]
        public DateTime? BeginLenDate
        {
            // BeginLenDate is a DateTime? filled by ConvertToDateTime, while the related EndDate
            // below is plain text; code that compares the two has to convert EndDate itself.
            get { return beginLenDate; }
            set { beginLenDate = value; }
        }
        // 计划退房日期
        private string endDate;
        /// <summary>
        /// 计划退房日期
        /// </summary>
        [ColumnAttribute("EndDate", "计划退房日期")]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        // 住房人员名称
        private string userName;
        /// <summary>
        /// 住房人员名称
        /// </summary>
        [ColumnAttribute("UserName", "住房人员名称")]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        // 住房联系人员ID
        private int? kindno;
        /// <summary>
        /// 住房联系人员ID
        /// </summary>
        [ColumnAttribute("Kindno", "住房联系人员ID")]
        public int? Kindno
        {
            get { return kindno; }
            // Kindno is an int? read with ConvertToInt, while UserName next to it is text; the two
            // are filled independently and nothing ties them together here.
            set { kindno = value; }
        }
        // 锁定方标识值
        private string lockTerminal;
        /// <summary>
        /// 锁定方标识值
        /// </summary>
        [ColumnAttribute("LockTerminal", "锁定方标识值")]
        public string LockTerminal
        {
            get { return lockTerminal; }
            // LockTerminal and LockTime are only stored here; this class sets neither on its own
            // and never checks, expires or clears a lock.
            set { lockTerminal = value; }
        }
        // 锁定时间
        private DateTime? lockTime;
        /// <summary>
        /// 锁定时间
        /// </summary>
        [ColumnAttribute("LockTime", "锁定时间")]
        public DateTime? LockTime
        {
            get { return lockTime; }
            set { lockTime = value; }
        }
        // 有效
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        // 删除标记
        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            // DeletionStateCode and Enabled are plain integers; the fill methods load rows
            // whatever these hold, so leaving out deleted or disabled rows is up to the query that
            // produced the data.
            set { deletionStateCode = value; }
        }
        // 排序码
        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        // 备注
        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        // 创建用户
        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        // 创建日期
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        // 创建用户主键
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        // 修改日期
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        // 修改用户主键
        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        // 修改用户
        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every property at its default null, with no column read; callers then set
        /// properties directly or call a GetFrom overload.
        /// </summary>
        public tRoomUseInDateEntity()
        {
        }

        /// <summary>
        /// 赋值构造函数
        /// </summary>
        /// <param name="dataRow">包含实体信息的数据集</param>
        public tRoomUseInDateEntity(DataRow dataRow)
        {
            // Copies every column of dataRow through GetFrom; the row's table must contain all 34
            // named columns, because the DataRow string indexer throws ArgumentException for a
            // missing column.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 赋值构造函数
        /// </summary>
        /// <param name="dataReader">包含实体信息的数据集</param>
        public tRoomUseInDateEntity(IDataReader dataReader)
        {
            // Reads the reader's current record, so the caller must already have called Read and
            // had it return true; the constructor does not advance the reader, which lets a loop
            // of Read calls build one entity per record.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 赋值构造函数
        /// </summary>
        /// <param name="dataTable">包含实体信息的数据集</param>
        public tRoomUseInDateEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here, so a null or empty table yields an
            // entity whose properties are all still null rather than a null reference; test Id or
            // another property to tell the cases apart.
            GetSingle(dataTable);
        }
        #endregion

        #region 取单个实体
        /// <summary>
        /// 取单个实体
        /// </summary>
        /// <param name="dataTable">包含实体信息的数据集</param>
        /// <returns>实体变量名</returns>
        public tRoomUseInDateEntity GetSingle(DataTable dataTable)
        {
            // A null table or one without rows returns null and leaves this instance untouched, so
            // callers using the return value must test for null.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // For a table with three rows, row 0 is copied and rows 1 and 2 are never read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // 只取第一个实体
                break;
            }

            // Returns this same instance, not a copy, so the caller and the constructor share one
            // object.
            return this;
        }
        #endregion

        /// <summary>
        /// 取实体集
        /// </summary>
        /// <param name="dataTable">包含实体信息的数据集</param>
        /// <returns>实体集变量名</returns>
        public List<tRoomUseInDateEntity> GetList(DataTable dataTable)
        {
            // GetList never reads or changes the instance it is called on; it works the same on
            // any entity, such as one made by the parameterless constructor.
            List<tRoomUseInDateEntity> entities = new List<tRoomUseInDateEntity>();
            // Unlike GetSingle there is no null check: a null dataTable throws
            // NullReferenceException at dataTable.Rows, while an empty table returns an empty
            // list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A new entity per row keeps the list items independent; filling one shared
                // instance would make every list entry the same object holding the last row.
                tRoomUseInDateEntity tRoomUseInDateEntity = new tRoomUseInDateEntity(dataRow);
                entities.Add(tRoomUseInDateEntity);
            }
            // The list keeps the table's row order, so a table already sorted by SortCode gives a
            // list in that order.
            return entities;
        }

        #region 取得实体
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="dataRow">包含实体信息的数据行</param>
        /// <returns>实体</returns>
        public tRoomUseInDateEntity GetFrom(DataRow dataRow)
        {
            // Every assignment reads a column by its Field* name and overwrites the property even
            // when an earlier fill set it; how DBNull and empty values become null or a default is
            // decided by the BaseBusinessLogic converters.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            RoomID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomText]);
            RoomArea = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomArea]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            UseDate = BaseBusinessLogic.ConvertToString(dataRow[FieldUseDate]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
            // No try/catch surrounds these lines, so an exception from a converter stops the fill
            // part way, leaving earlier properties set and later ones with their previous values.
            BLeave = BaseBusinessLogic.ConvertToInt(dataRow[FieldBLeave]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            BDirty = BaseBusinessLogic.ConvertToInt(dataRow[FieldBDirty]);
            BShortLen = BaseBusinessLogic.ConvertToInt(dataRow[FieldBShortLen]);
            BOwnMoeny = BaseBusinessLogic.ConvertToInt(dataRow[FieldBOwnMoeny]);
            BOverdue = BaseBusinessLogic.ConvertToInt(dataRow[FieldBOverdue]);
            OwnMoeny = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOwnMoeny]);
            BillOrderno = BaseBusinessLogic.ConvertToString(dataRow[FieldBillOrderno]);
            RoomPlanID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomPlanID]);
            // Four columns go through ConvertToDateTime: BeginLenDate, LockTime, CreateOn and
            // ModifiedOn; UseDate and EndDate stay strings.
            BeginLenDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBeginLenDate]);
            EndDate = BaseBusinessLogic.ConvertToString(dataRow[FieldEndDate]);
            UserName = BaseBusinessLogic.ConvertToString(dataRow[FieldUserName]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            LockTerminal = BaseBusinessLogic.ConvertToString(dataRow[FieldLockTerminal]);
            LockTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLockTime]);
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

            // Returning this lets a caller chain calls, for example new
            // tRoomUseInDateEntity().GetFrom(row).Id.
            return this;
        }

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="dataReader">包含实体信息的数据行</param>
        /// <returns>实体</returns>
        public tRoomUseInDateEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload line for line with the same columns and converters; a
            // column added to one overload has to be added to the other as well, or entities built
            // from a reader and from a table will differ.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            // A column name missing from the reader makes the string indexer throw, with the
            // exception type set by the provider; SqlDataReader, for one, throws
            // IndexOutOfRangeException.
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            RoomID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomID]);
            RoomText = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomText]);
            RoomArea = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomArea]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            UseDate = BaseBusinessLogic.ConvertToString(dataReader[FieldUseDate]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
            BLeave = BaseBusinessLogic.ConvertToInt(dataReader[FieldBLeave]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            BDirty = BaseBusinessLogic.ConvertToInt(dataReader[FieldBDirty]);
            BShortLen = BaseBusinessLogic.ConvertToInt(dataReader[FieldBShortLen]);
            BOwnMoeny = BaseBusinessLogic.ConvertToInt(dataReader[FieldBOwnMoeny]);
            BOverdue = BaseBusinessLogic.ConvertToInt(dataReader[FieldBOverdue]);
            OwnMoeny = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOwnMoeny]);
            BillOrderno = BaseBusinessLogic.ConvertToString(dataReader[FieldBillOrderno]);
            RoomPlanID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomPlanID]);
            BeginLenDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBeginLenDate]);
            EndDate = BaseBusinessLogic.ConvertToString(dataReader[FieldEndDate]);
            UserName = BaseBusinessLogic.ConvertToString(dataReader[FieldUserName]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            LockTerminal = BaseBusinessLogic.ConvertToString(dataReader[FieldLockTerminal]);
            LockTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLockTime]);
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

            // Only the current record is read; the reader's position and open state are left as
            // they were, and closing it stays with the caller.
            return this;
        }
        #endregion
    }
}
