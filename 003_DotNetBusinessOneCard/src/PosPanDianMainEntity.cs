/*
 * Loads one row of the PosPanDianMain table into a mutable entity that has twenty typed
 * properties, one per column. Every loading path, whether a constructor, GetSingle or GetList,
 * ends in a GetFrom overload. GetFrom reads each column by the name in a static Field string and
 * converts it with a BaseBusinessLogic helper chosen by the property's type: nine integer, three
 * date and eight string columns. GetSingle fills the instance from the first row of a table, and
 * GetList creates a fresh entity for each row. The backing fields are the only state.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using DotNet.Utilities;
    
    /// <summary>
    /// Serializable lets the runtime formatter carry the private backing fields of an instance; the
    /// static table and column names are not stored per instance.
    /// </summary>
    [System.Serializable()]
    public class PosPanDianMainEntity : BaseEntity
    {
        /// <summary>
        /// All twenty properties start out as null, because each one is either a string or a
        /// nullable value type.
        /// </summary>
        public PosPanDianMainEntity()
        {
        }
        #region 构造函数
        /// <summary>
        /// Fills the entity from one row. Every column named by a Field string, including BillType,
        /// must exist in the row's table, or the DataRow indexer throws before the entity is fully
        /// filled.
        /// </summary>
        public PosPanDianMainEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the current record only. The caller must have positioned the reader with a
        /// successful Read, and the reader is left where it was.
        /// </summary>
        public PosPanDianMainEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// Calls GetSingle but does not use its result. On a null or empty table the new entity
        /// stays with every property null instead of the constructor failing.
        /// </summary>
        public PosPanDianMainEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #endregion
        /// <summary>
        /// Copies the first row into this instance and returns this, or returns null for a null or
        /// empty table while leaving the current values untouched. Example: a two-row table gives
        /// an entity built from row 0, and row 1 is ignored.
        /// </summary>
        public PosPanDianMainEntity GetSingle(DataTable dataTable)
        {
            // Checking for null before Rows.Count keeps Rows from being read on a null table.
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // A foreach with an immediate break reads just the first row; the row count checked
            // above ensures that it runs once.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // The returned object is the instance itself, not a copy.
            return this;
        }
        /// <summary>
        /// Creates one new entity per row and leaves the calling instance unchanged. An empty table
        /// returns an empty list. There is no null test, so the argument must be a non-null table.
        /// </summary>
        public System.Collections.Generic.List<PosPanDianMainEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<PosPanDianMainEntity> posPanDianMainEntityList = new System.Collections.Generic.List<PosPanDianMainEntity>();
            // The rows are taken in index order, so the list keeps the table's order.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each item is built by the DataRow constructor, so its values follow the same
                // conversions as GetFrom(DataRow).
                posPanDianMainEntityList.Add(new PosPanDianMainEntity(dataRow));
            }
            return posPanDianMainEntityList;
        }
        /// <summary>
        /// Reads all twenty columns into the properties and returns this so that the callers can
        /// keep using the same object. The assignments are independent of one another. A new column
        /// needs a property, a static Field name, and a matching line here and in the reader
        /// overload.
        /// </summary>
        public PosPanDianMainEntity GetFrom(DataRow dataRow)
        {
            // Unlike the sheet detail entity, Id is converted with ConvertToInt, so this key is
            // numeric and matches the keyIsIdentity flag of true set below.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldName]);
            // Operator and AuditUser are integers, while CreateUserId and ModifiedUserId are
            // strings, so a value from one pair cannot be assigned to the other without
            // conversion.
            this.Operator = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldOperator]);
            this.Amount = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldAmount]);
            // OperateDT, CreateOn and ModifiedOn are the three columns converted with
            // ConvertToDateTime into DateTime? properties.
            this.OperateDT = BaseBusinessLogic.ConvertToDateTime(dataRow[PosPanDianMainEntity.FieldOperateDT]);
            this.AuditState = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldAuditState]);
            this.AuditUser = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldAuditUser]);
            this.AuditMsg = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldAuditMsg]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[PosPanDianMainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[PosPanDianMainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[PosPanDianMainEntity.FieldModifiedBy]);
            // BillType is the last column read. The reader overload reads it in the same place,
            // and the table must contain it for either overload to complete.
            this.BillType = BaseBusinessLogic.ConvertToInt(dataRow[PosPanDianMainEntity.FieldBillType]);
            return this;
        }
        /// <summary>
        /// Must stay identical to GetFrom(DataRow) in its column names and converters, or entities
        /// loaded by a reader and by a table will disagree.
        /// </summary>
        public PosPanDianMainEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldName]);
            this.Operator = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldOperator]);
            this.Amount = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldAmount]);
            this.OperateDT = BaseBusinessLogic.ConvertToDateTime(dataReader[PosPanDianMainEntity.FieldOperateDT]);
            this.AuditState = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldAuditState]);
            this.AuditUser = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldAuditUser]);
            this.AuditMsg = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldAuditMsg]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[PosPanDianMainEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[PosPanDianMainEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[PosPanDianMainEntity.FieldModifiedBy]);
            this.BillType = BaseBusinessLogic.ConvertToInt(dataReader[PosPanDianMainEntity.FieldBillType]);
            return this;
        }
        #region Id【主键】
        /// <summary>
        /// Nullable int key. A freshly constructed entity has no Id until a load or the caller sets
        /// one, so callers must check HasValue before using it.
        /// </summary>
        private int? _id;
        /// <summary>
        /// Id【主键】
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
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
        #endregion
        #region Code【编号】
        private string _code;
        /// <summary>
        /// Code【编号】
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
        #endregion
        #region Name【名称】
        private string _name;
        /// <summary>
        /// Name【名称】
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
        #endregion
        #region Operator【盘点人员】
        /// <summary>
        /// Operator holds an integer and not the text user keys used by the audit-trail columns
        /// further down.
        /// </summary>
        private int? _operator;
        /// <summary>
        /// Operator【盘点人员】
        /// </summary>
        [ColumnAttribute("Operator", "盘点人员")]
        public int? Operator
        {
            get
            {
                return this._operator;
            }
            set
            {
                this._operator = value;
            }
        }
        #endregion
        #region Amount【差异数量】
        /// <summary>
        /// Amount is an int?; the entity only stores the value and performs no arithmetic on it.
        /// </summary>
        private int? _amount;
        /// <summary>
        /// Amount【差异数量】
        /// </summary>
        [ColumnAttribute("Amount", "差异数量")]
        public int? Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
            }
        }
        #endregion
        #region OperateDT【审核时间】
        /// <summary>
        /// The name OperateDT and the documented meaning below differ; the loaders only copy
        /// whatever the OperateDT column holds.
        /// </summary>
        private DateTime? _operatedt;
        /// <summary>
        /// OperateDT【审核时间】
        /// </summary>
        [ColumnAttribute("OperateDT", "审核时间")]
        public DateTime? OperateDT
        {
            get
            {
                return this._operatedt;
            }
            set
            {
                this._operatedt = value;
            }
        }
        #endregion
        #region AuditState【审核状态】
        /// <summary>
        /// AuditState is stored as a plain nullable integer; no allowed range is enforced when it
        /// is loaded or set.
        /// </summary>
        private int? _auditstate;
        /// <summary>
        /// AuditState【审核状态】
        /// </summary>
        [ColumnAttribute("AuditState", "审核状态")]
        public int? AuditState
        {
            get
            {
                return this._auditstate;
            }
            set
            {
                this._auditstate = value;
            }
        }
        #endregion
        #region AuditUser【审核人员】
        /// <summary>
        /// AuditUser is held as an integer, the same type as Operator.
        /// </summary>
        private int? _audituser;
        /// <summary>
        /// AuditUser【审核人员】
        /// </summary>
        [ColumnAttribute("AuditUser", "审核人员")]
        public int? AuditUser
        {
            get
            {
                return this._audituser;
            }
            set
            {
                this._audituser = value;
            }
        }
        #endregion
        #region AuditMsg【审核意见】
        /// <summary>
        /// AuditMsg is free text that is copied through ConvertToString without any length or
        /// content check.
        /// </summary>
        private string _auditmsg;
        /// <summary>
        /// AuditMsg【审核意见】
        /// </summary>
        [ColumnAttribute("AuditMsg", "审核意见")]
        public string AuditMsg
        {
            get
            {
                return this._auditmsg;
            }
            set
            {
                this._auditmsg = value;
            }
        }
        #endregion
        #region Description【备注信息】
        private string _description;
        /// <summary>
        /// Description【备注信息】
        /// </summary>
        [ColumnAttribute("Description", "备注信息")]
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
        #endregion
        #region Enabled【有效】
        private int? _enabled;
        /// <summary>
        /// Enabled【有效】
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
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
        #endregion
        #region DeletionStateCode【删除标记】
        private int? _deletionstatecode;
        /// <summary>
        /// DeletionStateCode【删除标记】
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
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
        #endregion
        #region SortCode【排序码】
        private int? _sortcode;
        /// <summary>
        /// SortCode【排序码】
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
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
        #endregion
        #region CreateOn【创建日期】
        private DateTime? _createon;
        /// <summary>
        /// CreateOn【创建日期】
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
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
        #endregion
        #region CreateUserId【创建用户主键】
        private string _createuserid;
        /// <summary>
        /// CreateUserId【创建用户主键】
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
        #endregion
        #region CreateBy【创建用户】
        private string _createby;
        /// <summary>
        /// CreateBy【创建用户】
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
        #endregion
        #region ModifiedOn【修改日期】
        private DateTime? _modifiedon;
        /// <summary>
        /// ModifiedOn【修改日期】
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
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
        #endregion
        #region ModifiedUserId【修改用户主键】
        private string _modifieduserid;
        /// <summary>
        /// ModifiedUserId【修改用户主键】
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
        #endregion
        #region ModifiedBy【修改用户】
        private string _modifiedby;
        /// <summary>
        /// ModifiedBy【修改用户】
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
        #endregion
        #region BillType【表单类型】
        /// <summary>
        /// BillType is stored as a nullable integer with no range check, and it is read by both
        /// GetFrom overloads.
        /// </summary>
        private int? _billtype;
        /// <summary>
        /// BillType【表单类型】
        /// </summary>
        [ColumnAttribute("BillType", "表单类型")]
        public int? BillType
        {
            get
            {
                return this._billtype;
            }
            set
            {
                this._billtype = value;
            }
        }
        #endregion
        #region 数据表映射
        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized()]
        public static string TableName = "PosPanDianMain";
        /// <summary>
        /// 表主键是否为自增
        /// </summary>
        [NonSerialized()]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// Id【主键】
        /// </summary>
        [NonSerialized()]
        public static string FieldId = "Id";
        /// <summary>
        /// Code【编号】
        /// </summary>
        [NonSerialized()]
        public static string FieldCode = "Code";
        /// <summary>
        /// Name【名称】
        /// </summary>
        [NonSerialized()]
        public static string FieldName = "Name";
        /// <summary>
        /// Operator【盘点人员】
        /// </summary>
        [NonSerialized()]
        public static string FieldOperator = "Operator";
        /// <summary>
        /// Amount【差异数量】
        /// </summary>
        [NonSerialized()]
        public static string FieldAmount = "Amount";
        /// <summary>
        /// OperateDT【审核时间】
        /// </summary>
        [NonSerialized()]
        public static string FieldOperateDT = "OperateDT";
        /// <summary>
        /// AuditState【审核状态】
        /// </summary>
        [NonSerialized()]
        public static string FieldAuditState = "AuditState";
        /// <summary>
        /// AuditUser【审核人员】
        /// </summary>
        [NonSerialized()]
        public static string FieldAuditUser = "AuditUser";
        /// <summary>
        /// AuditMsg【审核意见】
        /// </summary>
        [NonSerialized()]
        public static string FieldAuditMsg = "AuditMsg";
        /// <summary>
        /// Description【备注信息】
        /// </summary>
        [NonSerialized()]
        public static string FieldDescription = "Description";
        /// <summary>
        /// Enabled【有效】
        /// </summary>
        [NonSerialized()]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode【删除标记】
        /// </summary>
        [NonSerialized()]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode【排序码】
        /// </summary>
        [NonSerialized()]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// CreateOn【创建日期】
        /// </summary>
        [NonSerialized()]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId【创建用户主键】
        /// </summary>
        [NonSerialized()]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy【创建用户】
        /// </summary>
        [NonSerialized()]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// ModifiedOn【修改日期】
        /// </summary>
        [NonSerialized()]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId【修改用户主键】
        /// </summary>
        [NonSerialized()]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy【修改用户】
        /// </summary>
        [NonSerialized()]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// BillType【表单类型】
        /// </summary>
        [NonSerialized()]
        public static string FieldBillType = "BillType";

        #endregion
    }
}
