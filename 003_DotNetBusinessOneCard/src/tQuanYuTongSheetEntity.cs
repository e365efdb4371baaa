/*
 * Maps one row of the tQuanYuTongSheet table onto an object with nullable, typed properties, one
 * per column. Data arrives through one of three constructors: a DataRow, an IDataReader positioned
 * on a record, or a DataTable whose first row is used. All of them end in one of the two GetFrom
 * methods. GetFrom looks up each column by the matching static Field* name and converts the value
 * with a BaseBusinessLogic helper. GetList repeats the DataRow path once per row. The static names
 * are shared by every instance, so changing one changes the column read for all entities.
 */
using System;
using System.ComponentModel;
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Only the instance backing fields carry the entity's state when it is serialized; the static
    /// names and TableName belong to the type, not to any one object.
    /// </summary>
    [Serializable]
    public class tQuanYuTongSheetEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, so the caller can fill an entity by hand before saving or
        /// comparing it.
        /// </summary>
        public tQuanYuTongSheetEntity()
        {}

        /// <summary>
        /// Reads every column of the row at once. The row must contain all nineteen column names,
        /// because the DataRow string indexer throws ArgumentException for an unknown column.
        /// </summary>
        public tQuanYuTongSheetEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Copies the reader's current record only. The caller must already have called Read() and
        /// must keep the reader open until this returns.
        /// </summary>
        public tQuanYuTongSheetEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// GetSingle's return value is discarded here. A null or empty table therefore still yields
        /// a non-null entity, with every property left null rather than a null reference.
        /// </summary>
        public tQuanYuTongSheetEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns null, without touching this, when the table is null or has no rows. Otherwise it
        /// fills this from the first row and returns it, so callers can test for null to detect
        /// that nothing was found.
        /// </summary>
        public tQuanYuTongSheetEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // A foreach with an immediate break is used only to reach the first row. It works on
            // any row collection without indexing Rows[0].
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Without this break, every later row would overwrite the properties in turn, and
                // the entity would hold the last row instead of the first.
                break;
            }
            return this;
        }

        /// <summary>
        /// Names the backing table. As a static field, one value is shared by all instances and by
        /// any code that builds queries from it.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tQuanYuTongSheet";

        /// <summary>
        /// 键名是否是自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        
        

        #region 属性( Properties )

        /// <summary>
        /// 主键
        /// </summary>
        private int? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Id is int? so an entity that has not yet been stored can carry no key at all. It is
            // filled through ConvertToInt in both GetFrom overloads.
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            // Read through ConvertToString; the same holds for every string property below.
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        /// <summary>
        /// 行程单条码
        /// </summary>
        private string _sheetcode;
        /// <summary>
        /// 行程单条码
        /// </summary>
        [ColumnAttribute("SheetCode", "行程单条码")]
        public string SheetCode
        {
            // Held as a plain string, so any barcode text is kept exactly as the converter returns
            // it, with no format check here.
            get { return this._sheetcode; }
            set { this._sheetcode = value; }
        }

        /// <summary>
        /// 团队编号
        /// </summary>
        private string _groupcode;
        /// <summary>
        /// 团队编号
        /// </summary>
        [ColumnAttribute("GroupCode", "团队编号")]
        public string GroupCode
        {
            get { return this._groupcode; }
            set { this._groupcode = value; }
        }

        /// <summary>
        /// 行程日期
        /// </summary>
        private string _usedate;
        /// <summary>
        /// 行程日期
        /// </summary>
        [ColumnAttribute("UseDate", "行程日期")]
        public string UseDate
        {
            // UseDate is a string, not a DateTime?, so GetFrom reads it with ConvertToString and
            // no date parsing or validation happens in this class.
            get { return this._usedate; }
            set { this._usedate = value; }
        }

        /// <summary>
        /// 验证状态
        /// </summary>
        private int? _auditstatus;
        /// <summary>
        /// 验证状态
        /// </summary>
        [ColumnAttribute("AuditStatus", "验证状态")]
        public int? AuditStatus
        {
            // Stored as a raw int?; the meaning of each status number is not defined in this
            // class.
            get { return this._auditstatus; }
            set { this._auditstatus = value; }
        }

        /// <summary>
        /// 售票单号
        /// </summary>
        private int? _orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            // Orderno is numeric, so it is read with ConvertToInt; a column value holding
            // non-digit text depends on that helper's handling.
            get { return this._orderno; }
            set { this._orderno = value; }
        }

        /// <summary>
        /// 售票时间
        /// </summary>
        private DateTime? _saledatetime;
        /// <summary>
        /// 售票时间
        /// </summary>
        [ColumnAttribute("SaleDatetime", "售票时间")]
        public DateTime? SaleDatetime
        {
            // One of three DateTime? properties, along with CreateOn and ModifiedOn, read through
            // ConvertToDateTime.
            get { return this._saledatetime; }
            set { this._saledatetime = value; }
        }

        /// <summary>
        /// 有效
        /// </summary>
        private int? _enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled is an int? rather than a bool, so a flag is held as a number and read with
            // ConvertToInt.
            get { return this._enabled; }
            set { this._enabled = value; }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private int? _deletionstatecode;
        /// <summary>
        /// 删除
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            // Also an int? flag read with ConvertToInt, kept separate from Enabled.
            get { return this._deletionstatecode; }
            set { this._deletionstatecode = value; }
        }

        /// <summary>
        /// 排序码
        /// </summary>
        private int? _sortcode;
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            // Ordering value read with ConvertToInt; sorting itself happens outside this class.
            get { return this._sortcode; }
            set { this._sortcode = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime? _createon;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // Filled from the CreateOn column like the other audit fields; nothing here sets it to
            // the current time.
            get { return this._createon; }
            set { this._createon = value; }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        private string _createuserid;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this._createuserid; }
            set { this._createuserid = value; }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        private string _createby;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this._createby; }
            set { this._createby = value; }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        private DateTime? _modifiedon;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            // As with CreateOn, this class only carries the value read from the row and never
            // stamps it itself.
            get { return this._modifiedon; }
            set { this._modifiedon = value; }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        private string _modifieduserid;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this._modifieduserid; }
            set { this._modifieduserid = value; }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        private string _modifiedby;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this._modifiedby; }
            set { this._modifiedby = value; }
        }

        #endregion

        #region GetFrom(从实体赋值)
        /// <summary>
        /// Builds one new entity per row through the DataRow constructor and keeps the table's row
        /// order. An empty table gives an empty list. A null table throws when Rows is read, since
        /// it is not checked here as it is in GetSingle. The entity this is called on is left
        /// unchanged.
        /// </summary>
        public List<tQuanYuTongSheetEntity> GetList(DataTable dataTable)
        {
            List<tQuanYuTongSheetEntity> entities = new List<tQuanYuTongSheetEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entities.Add(new tQuanYuTongSheetEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Assigns all nineteen properties in column order and overwrites any values already held.
        /// Six are ints (Id, AuditStatus, Orderno, Enabled, DeletionStateCode, SortCode), three are
        /// DateTimes, and the rest are strings. If a column is missing, the indexer throws partway
        /// through, and the properties assigned before it keep their new values.
        /// </summary>
        public tQuanYuTongSheetEntity GetFrom(DataRow dataRow)
        {
            // Each column is addressed by the static Field* name rather than a literal, so
            // renaming a column means changing only that field's value.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldCode]);
            this.SheetCode = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldSheetCode]);
            this.GroupCode = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldGroupCode]);
            this.UseDate = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldUseDate]);
            this.AuditStatus = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldAuditStatus]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldOrderno]);
            this.SaleDatetime = BaseBusinessLogic.ConvertToDateTime(dataRow[tQuanYuTongSheetEntity.FieldSaleDatetime]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tQuanYuTongSheetEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tQuanYuTongSheetEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tQuanYuTongSheetEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tQuanYuTongSheetEntity.FieldModifiedBy]);
            // Returning this lets a caller write new tQuanYuTongSheetEntity().GetFrom(row) in one
            // expression.
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload line for line, but reads from a live record. A column added
        /// to the entity must be added to both overloads, or the two paths will fill different sets
        /// of properties.
        /// </summary>
        public tQuanYuTongSheetEntity GetFrom(IDataReader dataReader)
        {
            // The reader's string indexer resolves column names in a provider-specific way, so
            // every Field* value must exist in the query's result set.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldCode]);
            this.SheetCode = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldSheetCode]);
            this.GroupCode = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldGroupCode]);
            this.UseDate = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldUseDate]);
            this.AuditStatus = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldAuditStatus]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldOrderno]);
            this.SaleDatetime = BaseBusinessLogic.ConvertToDateTime(dataReader[tQuanYuTongSheetEntity.FieldSaleDatetime]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tQuanYuTongSheetEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tQuanYuTongSheetEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tQuanYuTongSheetEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tQuanYuTongSheetEntity.FieldModifiedBy]);
            // Returns the same instance, so a loop that reuses one entity per record sees each
            // record's values replace the previous ones.
            return this;
        }

        #endregion

        #region 字段名
        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// SheetCode
        /// </summary>
        [NonSerialized]
        public static string FieldSheetCode = "SheetCode";
        /// <summary>
        /// GroupCode
        /// </summary>
        [NonSerialized]
        public static string FieldGroupCode = "GroupCode";
        /// <summary>
        /// UseDate
        /// </summary>
        [NonSerialized]
        public static string FieldUseDate = "UseDate";
        /// <summary>
        /// AuditStatus
        /// </summary>
        [NonSerialized]
        public static string FieldAuditStatus = "AuditStatus";
        /// <summary>
        /// Orderno
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// SaleDatetime
        /// </summary>
        [NonSerialized]
        public static string FieldSaleDatetime = "SaleDatetime";
        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
