/*
 * Maps one record of the tbackticketMain table to an object with a nullable property per column,
 * each tagged with ColumnAttribute giving the column name and a label. Data enters through
 * GetFrom, which reads every column by the names held in the static Field strings and converts
 * each value with a BaseBusinessLogic helper. The DataRow and IDataReader constructors call
 * GetFrom directly. The DataTable constructor goes through GetSingle, which takes only the first
 * row. GetList builds a separate entity for every row. Each property is a plain getter and setter
 * over a private field, with no checks on the values.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// 退款总表
    /// </summary>
    [Serializable]
    public class tbackticketMainEntity : BaseEntity
    {
        #region 属性
        /// <summary>
        /// Every column is held in a private field behind a property that reads and writes it
        /// unchanged. Value columns use nullable types, so an entity that has not been filled
        /// reports null rather than 0 or a default date.
        /// </summary>
        private Nullable<int> _id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public Nullable<int> Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// The amount is a decimal, so money values keep exact base-ten digits instead of binary
        /// floating-point rounding. GetFrom fills it through ConvertToDecimal, while the counts
        /// below go through ConvertToInt.
        /// </summary>
        private Nullable<decimal> _backmoney;
        /// <summary>
        /// 退款总金额
        /// </summary>
        [ColumnAttribute("BackMoney", "退款总金额")]
        public Nullable<decimal> BackMoney
        {
            get
            {
                return this._backmoney;
            }
            set
            {
                this._backmoney = value;
            }
        }

        private Nullable<int> _backcount;
        /// <summary>
        /// 退票票数
        /// </summary>
        [ColumnAttribute("BackCount", "退票票数")]
        public Nullable<int> BackCount
        {
            get
            {
                return this._backcount;
            }
            set
            {
                this._backcount = value;
            }
        }

        private Nullable<int> _backsaletimes;
        /// <summary>
        /// 退票人次
        /// </summary>
        [ColumnAttribute("BackSaleTimes", "退票人次")]
        public Nullable<int> BackSaleTimes
        {
            get
            {
                return this._backsaletimes;
            }
            set
            {
                this._backsaletimes = value;
            }
        }

        private Nullable<int> _tpaywayid;
        /// <summary>
        /// 支付方法
        /// </summary>
        [ColumnAttribute("TPayWayID", "支付方法")]
        public Nullable<int> TPayWayID
        {
            get
            {
                return this._tpaywayid;
            }
            set
            {
                this._tpaywayid = value;
            }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are stored as nullable int, not bool, so they hold
        /// whatever integer the column holds and nothing here limits them to 0 or 1.
        /// </summary>
        private Nullable<int> _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this._enabled = value;
            }
        }

        private Nullable<int> _deletionstatecode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
        {
            get
            {
                return this._deletionstatecode;
            }
            set
            {
                this._deletionstatecode = value;
            }
        }

        private Nullable<int> _sortcode;
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public Nullable<int> SortCode
        {
            get
            {
                return this._sortcode;
            }
            set
            {
                this._sortcode = value;
            }
        }

        private string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// CreateOn and ModifiedOn are set only by GetFrom or by callers. Nothing in this class
        /// stamps them with the current time.
        /// </summary>
        private Nullable<DateTime> _createon;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn
        {
            get
            {
                return this._createon;
            }
            set
            {
                this._createon = value;
            }
        }

        /// <summary>
        /// The user key columns are strings here, while Id and the other id columns are nullable
        /// int, so the two kinds of key are not interchangeable.
        /// </summary>
        private string _createuserid;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this._createuserid;
            }
            set
            {
                this._createuserid = value;
            }
        }

        private string _createby;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this._createby;
            }
            set
            {
                this._createby = value;
            }
        }

        private Nullable<DateTime> _modifiedon;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<DateTime> ModifiedOn
        {
            get
            {
                return this._modifiedon;
            }
            set
            {
                this._modifiedon = value;
            }
        }

        private string _modifieduserid;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this._modifieduserid;
            }
            set
            {
                this._modifieduserid = value;
            }
        }

        private string _modifiedby;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this._modifiedby;
            }
            set
            {
                this._modifiedby = value;
            }
        }

        /// <summary>
        /// T_PayInfoid, like TPayWayID and MerchantInfoID, holds only the id of another record.
        /// This class loads no related data for it.
        /// </summary>
        private Nullable<int> _t_payinfoid;
        /// <summary>
        /// 移动支付id
        /// </summary>
        [ColumnAttribute("T_PayInfoid", "移动支付id")]
        public Nullable<int> T_PayInfoid
        {
            get
            {
                return this._t_payinfoid;
            }
            set
            {
                this._t_payinfoid = value;
            }
        }

        private Nullable<int> _itype;
        /// <summary>
        /// 退款类型
        /// </summary>
        [ColumnAttribute("IType", "退款类型")]
        public Nullable<int> IType
        {
            get
            {
                return this._itype;
            }
            set
            {
                this._itype = value;
            }
        }

        private Nullable<int> _merchantinfoid;
        /// <summary>
        /// 工作站点ID
        /// </summary>
        [ColumnAttribute("MerchantInfoID", "工作站点ID")]
        public Nullable<int> MerchantInfoID
        {
            get
            {
                return this._merchantinfoid;
            }
            set
            {
                this._merchantinfoid = value;
            }
        }


        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every property null, so the entity can be filled by setting properties one by one
        /// or later through GetFrom.
        /// </summary>
        public tbackticketMainEntity() {}

        /// <summary>
        /// Fills the new entity from the row at once. The row must contain every column named by
        /// the Field strings, since GetFrom looks each one up by name.
        /// </summary>
        public tbackticketMainEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have called Read and got
        /// true. The reader is neither advanced nor closed here, and it stays owned by the caller.
        /// </summary>
        public tbackticketMainEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        /// <summary>
        /// 根据DataTable取得第一条记录
        /// </summary>
        /// <param name="dataTable">包含数据的DataTable</param>
        public tbackticketMainEntity(DataTable dataTable) {
            // The value returned by GetSingle is dropped here, so a null or empty table does not
            // fail. The new entity simply keeps every property null, and callers cannot tell it
            // from a row whose columns were all null.
            GetSingle(dataTable);
        }
        
        #endregion

        #region 序列化取得对象
        /// <summary>
        /// Loads this instance from the first row and returns it, or returns null for a null or
        /// empty table without touching any property. For example, a table with three rows fills
        /// the entity from row 0 and ignores rows 1 and 2.
        /// </summary>
        public tbackticketMainEntity GetSingle(DataTable dataTable) {
            if (dataTable == null || dataTable.Rows.Count == 0) {
                return null;
            } else {
                // The loop with an immediate break takes only the first row. Rows.Count was
                // already checked above, so the body runs exactly once.
                foreach (DataRow dataRow in dataTable.Rows) {
                    GetFrom(dataRow);
                    break;
                }
                // Returns the same instance that was filled, not a copy, so the caller and this
                // object share one set of values.
                return this;
            }
        }

        /// <summary>
        /// 取得对应DataTable的实体
        /// </summary>
        /// <param name="dataTable">包含数据的DataTable</param>
        public List<tbackticketMainEntity> GetList(DataTable dataTable) {
            // Builds a new entity for each row through the DataRow constructor, keeping the
            // table's row order. This instance is neither read nor changed, and a table with no
            // rows gives an empty list.
            List<tbackticketMainEntity> tbackticketMainEntityList = new List<tbackticketMainEntity>();
            foreach (DataRow dataRow in dataTable.Rows) {
                tbackticketMainEntityList.Add(new tbackticketMainEntity(dataRow));
            }
            return tbackticketMainEntityList;
        } 
        #endregion
                
        /// <summary>
        /// 取得某个实体的表名
        /// </summary>
        [field: NonSerialized]
        public static string TableName = "tbackticketMain";
        /// <summary>
        /// These strings are the column keys that GetFrom passes to the DataRow and IDataReader
        /// indexers, so each must match a column name in the query result. They are public static
        /// and not readonly, so a change made at run time applies to every later GetFrom call on
        /// any instance.
        /// </summary>
        [field: NonSerialized]
        public static string FieldId = "Id";
        [field: NonSerialized]
        public static string FieldCode = "Code";
        [field: NonSerialized]
        public static string FieldName = "Name";
        [field: NonSerialized]
        public static string FieldBackMoney = "BackMoney";
        [field: NonSerialized]
        public static string FieldBackCount = "BackCount";
        [field: NonSerialized]
        public static string FieldBackSaleTimes = "BackSaleTimes";
        [field: NonSerialized]
        public static string FieldTPayWayID = "TPayWayID";
        [field: NonSerialized]
        public static string FieldEnabled = "Enabled";
        [field: NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [field: NonSerialized]
        public static string FieldSortCode = "SortCode";
        [field: NonSerialized]
        public static string FieldDescription = "Description";
        [field: NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [field: NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [field: NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [field: NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [field: NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [field: NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [field: NonSerialized]
        public static string FieldT_PayInfoid = "T_PayInfoid";
        [field: NonSerialized]
        public static string FieldIType = "IType";
        [field: NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";

        #region 取得单条实体
        /// <summary>
        /// 通过DataRow取得实体
        /// </summary>
        /// <param name="dataRow">包含数据的DataRow</param>
        /// <returns>tbackticketMainEntity</returns>
        public tbackticketMainEntity GetFrom(DataRow dataRow) {
            // Overwrites every property from the row, including ones already set. If a column is
            // missing, the DataRow indexer throws an ArgumentException, and the properties
            // assigned before that column keep their new values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldName]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tbackticketMainEntity.FieldBackMoney]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldBackCount]);
            BackSaleTimes = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldBackSaleTimes]);
            TPayWayID = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldTPayWayID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tbackticketMainEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tbackticketMainEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tbackticketMainEntity.FieldModifiedBy]);
            T_PayInfoid = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldT_PayInfoid]);
            IType = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldIType]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[tbackticketMainEntity.FieldMerchantInfoID]);
    
            // Returning this lets a caller write new tbackticketMainEntity().GetFrom(row) in one
            // expression, as GetSingle relies on for its own return value.
            return this;
        }
        
        /// <summary>
        /// 通过IDataReader取得实体
        /// </summary>
        /// <param name="dataReader">包含数据的IDataReader</param>
        /// <returns>tbackticketMainEntity</returns>
        public tbackticketMainEntity GetFrom(IDataReader dataReader) {
            // Uses the same column order and conversions as the DataRow overload, so the two must
            // be kept in step when a column is added or renamed. Only the reader's current record
            // is read, and the reader's position does not change.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldName]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tbackticketMainEntity.FieldBackMoney]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldBackCount]);
            BackSaleTimes = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldBackSaleTimes]);
            TPayWayID = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldTPayWayID]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tbackticketMainEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tbackticketMainEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tbackticketMainEntity.FieldModifiedBy]);
            T_PayInfoid = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldT_PayInfoid]);
            IType = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldIType]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[tbackticketMainEntity.FieldMerchantInfoID]);
    
            // Returns this instance, as the DataRow overload does, so the IDataReader constructor
            // and any chained call see the filled object.
            return this;
        }
        #endregion
    }
}
