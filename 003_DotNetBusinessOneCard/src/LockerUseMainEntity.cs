/*
 * Maps one row of the LockerUseMain table into a serializable object of twenty nullable
 * properties, including the permission count UserCount and the integer Status. The constructors
 * and GetSingle all lead into a GetFrom overload, which reads each column by the name held in a
 * public static Field string and converts it through BaseBusinessLogic. GetList repeats that for
 * every row, building a fresh object each time. The static names are shared by all instances, so
 * altering one changes the lookup everywhere. The layout mirrors LockerUseDetaiEntity and shares
 * its LockerID, Tequip_detail_Id and Cardno column names, but holds UserCount and Status in place
 * of IDNumber and UserNM.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 储物柜使用主表
    /// </summary>
    [Serializable]
    public class LockerUseMainEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves all twenty properties null until they are set or a GetFrom overload fills them.
        /// </summary>
        public LockerUseMainEntity()
        {
        }

        /// <summary>
        /// Fills the entity from the row straight away. A missing column makes the DataRow name
        /// indexer throw ArgumentException, so the row's table must carry every Field name.
        /// </summary>
        public LockerUseMainEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Takes the reader's current record only, so Read must have returned true beforehand. The
        /// reader stays where it is and stays open.
        /// </summary>
        public LockerUseMainEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's result is discarded, so a null or empty table still produces an entity, just
        /// one with every property null.
        /// </summary>
        public LockerUseMainEntity(DataTable dataTable)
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
        public LockerUseMainEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with no rows returns null without touching any property, so
            // values set earlier stay in place.
            if(dataTable == null || dataTable.Rows.Count == 0) return null;
            // The break after the first GetFrom means only row 0 is used. For example, with five
            // rows, rows 1 to 4 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow); break;//仅取第一行
            }
            // Gives back this same filled instance.
            return this;//返回共有的实体操作方法
        }

        /// <summary>
        /// DataTable映射为实体类
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<LockerUseMainEntity> GetList(DataTable dataTable)
        {
            // Builds a new list without touching the calling instance. The table's Rows are read
            // without a null check, so a null table cannot be passed. Zero rows give an empty
            // list.
            List<LockerUseMainEntity> entitys = new List<LockerUseMainEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // A separate entity is built per row through the DataRow constructor, keeping row
                // order: row 0 becomes list item 0, and so on.
                entitys.Add(new LockerUseMainEntity(dataRow)); //添加到泛型
            }
            return entitys;
        }

        /// <summary>
        /// 赋值给实例
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public LockerUseMainEntity GetFrom(DataRow dataRow)
        {
            // Each line overwrites one property, so nothing from a previous fill is kept. Integer
            // columns use ConvertToInt, text columns ConvertToString and the four date columns
            // ConvertToDateTime, matching the property types.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldTequip_detail_Id]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            // UserCount is read as an integer; nothing here checks it against the number of detail
            // records or any limit.
            UserCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldUserCount]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            // Status is kept as a raw integer; this class gives no meaning to particular values.
            Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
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

            // Returning this lets a call chain continue on the same entity right after the fill.
            return this;
        }

        /// <summary>
        /// 赋值给实例
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public LockerUseMainEntity GetFrom(IDataReader dataReader)
        {
            // Repeats the DataRow overload line for line through the reader's name indexer. Both
            // lists must cover the same columns so that either source fills every property.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            LockerID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerID]);
            Tequip_detail_Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldTequip_detail_Id]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            UserCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldUserCount]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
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

            // Same instance as the caller's, returned for chaining.
            return this;
        }
        #endregion

        #region 属性
        #region TableName、keyIsIdentity、FieldId 储物柜使用主表信息
        /// <summary>
        /// 储物柜使用主表 TableName
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerUseMain";
        /// <summary>
        /// 储物柜使用主表 keyIsIdentity
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// 储物柜使用主表 Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        #endregion 储物柜使用主表信息
        /// <summary>
        /// Each backing field simply holds its value, with no validation in the property, so null
        /// and out-of-range numbers are stored unchanged.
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
        /// As for every column, the static Field string above and the ColumnAttribute name below
        /// must stay identical, since GetFrom looks up by the former.
        /// </summary>
        private string _code;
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
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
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
        /// LockerID and Tequip_detail_Id use the same column names as in LockerUseDetaiEntity.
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
        /// 门票票号
        /// </summary>
        [ColumnAttribute("Cardno", "门票票号")]
        public string Cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        /// <summary>
        /// UserCount
        /// </summary>
        [NonSerialized]
        public static string FieldUserCount = "UserCount";
        /// <summary>
        /// Nullable, so a new entity carries no count until one is read or set.
        /// </summary>
        private int? _usercount;
        /// <summary>
        /// 开柜权限数
        /// </summary>
        [ColumnAttribute("UserCount", "开柜权限数")]
        public int? UserCount
        {
            get { return _usercount; }
            set { _usercount = value; }
        }

        /// <summary>
        /// Starttime
        /// </summary>
        [NonSerialized]
        public static string FieldStarttime = "Starttime";
        /// <summary>
        /// Starttime and Endtime are stored independently; nothing here enforces that the start
        /// comes before the end.
        /// </summary>
        private DateTime? _starttime;
        /// <summary>
        /// 租赁时间开始
        /// </summary>
        [ColumnAttribute("Starttime", "租赁时间开始")]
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
        /// 租赁时间结束
        /// </summary>
        [ColumnAttribute("Endtime", "租赁时间结束")]
        public DateTime? Endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [NonSerialized]
        public static string FieldStatus = "Status";
        /// <summary>
        /// An int? rather than an enum, so any integer is accepted.
        /// </summary>
        private int? _status;
        /// <summary>
        /// 状态
        /// </summary>
        [ColumnAttribute("Status", "状态")]
        public int? Status
        {
            get { return _status; }
            set { _status = value; }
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
        /// Enabled is an int?, not a bool, so values other than 0 and 1 can be held.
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
        /// Creation and modification columns are copied in as read; this class never fills them
        /// from the clock or the current user on its own.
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
        /// This is the final column read by both GetFrom overloads. A new column needs a Field
        /// string, a property and a line in each overload to be loaded.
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
