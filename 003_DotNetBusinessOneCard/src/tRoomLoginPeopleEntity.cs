/*
 * Reads rows of the tRoomLoginPeople table into objects of this class, one object per row. Column
 * names are kept as public static strings, and both GetFrom overloads look up every column through
 * them. Each value is converted with BaseBusinessLogic helpers into a string, nullable int or
 * nullable DateTime property. The DataRow, IDataReader and DataTable constructors only forward to
 * GetFrom or GetSingle, and GetList builds a fresh object per row through the DataRow constructor.
 * The properties simply pass through to private backing fields, so an instance holds no other
 * state and needs no call order beyond being filled before it is read.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DotNet.Utilities;

    /// <summary>
    /// 客人在房间订单的过程 1天之内 需要换成 就变更操作过去
    /// </summary>
    [Serializable]
    public class tRoomLoginPeopleEntity : BaseEntity
    {

        /// <summary>
        /// Backing fields, one per column. Outside the property setters nothing writes them, and
        /// each GetFrom call overwrites all 23 in one pass, so an instance refilled from a second
        /// row keeps nothing from the first.
        /// </summary>
        private string _id;
        private string _code;
        private string _name;
        private string _troomuseinmain;
        private string _roomid;
        private string _roomtext;
        private string _roomarea;
        private string _merchantid;
        private string _roomtypeid;
        private string _username;
        private string _userid;
        private string _phone;
        private string _staffid;
        /// <summary>
        /// Enabled, DeletionStateCode and SortCode are nullable ints and the two timestamps are
        /// nullable DateTimes. On an instance built with the empty constructor they stay null,
        /// where a plain int or DateTime would default to 0 or DateTime.MinValue.
        /// </summary>
        private Nullable<int> _enabled;
        private Nullable<int> _deletionstatecode;
        private Nullable<int> _sortcode;
        private string _description;
        private string _createby;
        private Nullable<System.DateTime> _createon;
        private string _createuserid;
        private Nullable<System.DateTime> _modifiedon;
        private string _modifieduserid;
        private string _modifiedby;

        // Constructor
        public tRoomLoginPeopleEntity()
        {
        }

        // Constructor
        public tRoomLoginPeopleEntity(DataRow dataRow)
        {
            // Fills every property from this row at once. The row's table must contain every
            // column named by the Field constants, because the DataRow string indexer throws
            // ArgumentException for a column name it does not have.
            this.GetFrom(dataRow);
        }

        // Constructor
        public tRoomLoginPeopleEntity(IDataReader dataReader)
        {
            // Copies only the reader's current record and does not call Read itself. The caller
            // must already have advanced the reader onto a row, and must keep it open until this
            // constructor returns.
            this.GetFrom(dataReader);
        }

        // Constructor
        public tRoomLoginPeopleEntity(DataTable dataTable)
        {
            // The value GetSingle returns is not used here. A null or empty table therefore
            // produces an object whose properties are all left null, not a null reference, and
            // callers must check the properties themselves to notice that case.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 获取单实体
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tRoomLoginPeopleEntity GetSingle(DataTable dataTable)
        {
            // A null table, or one with no rows, returns null and leaves this instance untouched.
            // Callers that use the return value must check it for null before reading any
            // property.
            if (null == dataTable || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop runs once and then breaks, so only the first row is read. For a table with
            // three rows the properties come from Rows[0], and the other two rows are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }

            // Returns this same instance, not a new one, so the result and the object GetSingle
            // was called on are the same reference.
            return this;
        }


        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<tRoomLoginPeopleEntity> GetList(DataTable dataTable)
        {
            // Does not read or change this instance. Each row becomes a new entity through the
            // DataRow constructor, so the list keeps the table's row order, an empty table gives
            // an empty list, and a null table throws when Rows is read.
            List<tRoomLoginPeopleEntity> result = new List<tRoomLoginPeopleEntity>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                result.Add(new tRoomLoginPeopleEntity(dataRow));
            }
            return result;
        }



        /// <summary>
        /// 给实体赋值
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public tRoomLoginPeopleEntity GetFrom(DataRow dataRow)
        {
            // Each line reads one column by the name held in the matching static Field constant
            // and converts it with BaseBusinessLogic. To add a column, add the field, constant and
            // property, then add a line here and one in the IDataReader overload, keeping both
            // lists in step.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldName]);
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldTRoomUseInMain]);
            this.RoomID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldRoomID]);
            this.RoomText = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldRoomText]);
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldRoomArea]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldMerchantID]);
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldRoomTypeID]);
            this.UserName = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldUserName]);
            this.UserID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldUserID]);
            this.Phone = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldPhone]);
            this.StaffID = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldStaffID]);
            // Only these three columns go through ConvertToInt, and only CreateOn and ModifiedOn
            // go through ConvertToDateTime, matching the nullable types of their properties. Every
            // other column is read with ConvertToString.
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginPeopleEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginPeopleEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomLoginPeopleEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginPeopleEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomLoginPeopleEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomLoginPeopleEntity.FieldModifiedBy]);
            // Returning this allows chaining such as new tRoomLoginPeopleEntity().GetFrom(row),
            // which fills and yields the same object in one expression.
            return this;

        }


        /// <summary>
        /// 给实体赋值
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public tRoomLoginPeopleEntity GetFrom(IDataReader dataReader)
        {
            // Reads the same 23 columns in the same order, with the same conversions, as the
            // DataRow overload. The reader is indexed by column name, so the query that produced
            // it must return every one of these columns under exactly these names.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldName]);
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldTRoomUseInMain]);
            this.RoomID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldRoomID]);
            this.RoomText = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldRoomText]);
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldRoomArea]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldMerchantID]);
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldRoomTypeID]);
            this.UserName = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldUserName]);
            this.UserID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldUserID]);
            this.Phone = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldPhone]);
            this.StaffID = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldStaffID]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginPeopleEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginPeopleEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomLoginPeopleEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginPeopleEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomLoginPeopleEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomLoginPeopleEntity.FieldModifiedBy]);
            return this;

        }


        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoomLoginPeople";

        /// <summary>
        /// 是否是标识主键
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Id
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
        /// 订单ID
        /// </summary>
        [NonSerialized]
        public static string FieldTRoomUseInMain = "TRoomUseInMain";

        /// <summary>
        /// 房间ID
        /// </summary>
        [NonSerialized]
        public static string FieldRoomID = "RoomID";

        /// <summary>
        /// 房间编号
        /// </summary>
        [NonSerialized]
        public static string FieldRoomText = "RoomText";

        /// <summary>
        /// 房间楼层
        /// </summary>
        [NonSerialized]
        public static string FieldRoomArea = "RoomArea";

        /// <summary>
        /// 所属门店
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";

        /// <summary>
        /// 房间类型
        /// </summary>
        [NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

        /// <summary>
        /// 姓名
        /// </summary>
        [NonSerialized]
        public static string FieldUserName = "UserName";

        /// <summary>
        /// 证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldUserID = "UserID";

        /// <summary>
        /// 手机号码
        /// </summary>
        [NonSerialized]
        public static string FieldPhone = "Phone";

        /// <summary>
        /// 人员表ID
        /// </summary>
        [NonSerialized]
        public static string FieldStaffID = "StaffID";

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
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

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

        #region 属性
        /// <summary>
        /// Id
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            // Like every property below, this passes the value through with no validation or
            // trimming. The first argument of each ColumnAttribute repeats the column name from
            // the matching Field constant that GetFrom uses.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        [ColumnAttribute("TRoomUseInMain", "订单ID")]
        public string TRoomUseInMain
        {
            // TRoomUseInMain is held as a string like the other id columns. No numeric or format
            // check happens when it is set directly or copied from a row.
            get { return _troomuseinmain; }
            set { _troomuseinmain = value; }
        }

        /// <summary>
        /// 房间ID
        /// </summary>
        [ColumnAttribute("RoomID", "房间ID")]
        public string RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        /// <summary>
        /// 房间编号
        /// </summary>
        [ColumnAttribute("RoomText", "房间编号")]
        public string RoomText
        {
            get { return _roomtext; }
            set { _roomtext = value; }
        }

        /// <summary>
        /// 房间楼层
        /// </summary>
        [ColumnAttribute("RoomArea", "房间楼层")]
        public string RoomArea
        {
            get { return _roomarea; }
            set { _roomarea = value; }
        }

        /// <summary>
        /// 所属门店
        /// </summary>
        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            get { return _merchantid; }
            set { _merchantid = value; }
        }

        /// <summary>
        /// 房间类型
        /// </summary>
        [ColumnAttribute("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get { return _roomtypeid; }
            set { _roomtypeid = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        [ColumnAttribute("UserName", "姓名")]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        [ColumnAttribute("UserID", "证件号码")]
        public string UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        [ColumnAttribute("Phone", "手机号码")]
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// 人员表ID
        /// </summary>
        [ColumnAttribute("StaffID", "人员表ID")]
        public string StaffID
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled
        {
            // Enabled, DeletionStateCode and SortCode keep whatever value ConvertToInt produced
            // from the row, and null is possible. Nothing in this class filters or orders
            // instances by these values.
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
        {
            get { return _deletionstatecode; }
            set { _deletionstatecode = value; }
        }

        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public Nullable<int> SortCode
        {
            get { return _sortcode; }
            set { _sortcode = value; }
        }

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
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _createby; }
            set { _createby = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<System.DateTime> CreateOn
        {
            // CreateOn and ModifiedOn are not stamped automatically. They change only when GetFrom
            // copies them from a row or a caller assigns them.
            get { return _createon; }
            set { _createon = value; }
        }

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
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<System.DateTime> ModifiedOn
        {
            get { return _modifiedon; }
            set { _modifiedon = value; }
        }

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
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            // ModifiedBy and CreateBy sit beside ModifiedUserId and CreateUserId as separate
            // strings. Each is read from its own column, and nothing here keeps a pair consistent
            // with each other.
            get { return _modifiedby; }
            set { _modifiedby = value; }
        }

        #endregion
    }
}
