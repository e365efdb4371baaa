/*
 * Holds one record of the GvStaff staff table as nullable properties. It fills them from ADO.NET
 * data: a DataRow, the current record of an IDataReader, or the first row of a DataTable. Both
 * GetFrom overloads look up each column by the names held in the static Field* strings. They pass
 * each raw value through a BaseBusinessLogic conversion helper and assign the result, so the
 * handling of a database null or a malformed value rests on those helpers. The data constructors
 * only forward to GetFrom or GetSingle, and GetList builds one fresh entity per row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// GvStaffEntity
    /// 员工表
    /// </summary>
    [Serializable]
    public class GvStaffEntity
    {
        /// <summary>
        /// 获取或设置 表名
        /// </summary>
        [NonSerialized]
        public static String TableName = "GvStaff";

        /// <summary>
        /// 获取或设置 Id
        /// </summary>
        [NonSerialized]
        public static String FieldId = "Id";

        /// <summary>
        /// 获取或设置 编码
        /// </summary>
        [NonSerialized]
        public static String FieldCode = "Code";

        /// <summary>
        /// 获取或设置 单位Id
        /// </summary>
        [NonSerialized]
        public static String FieldCompanyId = "CompanyId";

        /// <summary>
        /// 获取或设置 组织Id
        /// </summary>
        [NonSerialized]
        public static String FieldCategoryId = "CategoryId";

        /// <summary>
        /// 获取或设置 职务
        /// </summary>
        [NonSerialized]
        public static String FieldDuty = "Duty";

        /// <summary>
        /// 获取或设置 排序码
        /// </summary>
        [NonSerialized]
        public static String FieldSortCode = "SortCode";

        /// <summary>
        /// 获取或设置 删除标记
        /// </summary>
        [NonSerialized]
        public static String FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 获取或设置 有效
        /// </summary>
        [NonSerialized]
        public static String FieldEnabled = "Enabled";

        /// <summary>
        /// 获取或设置 备注
        /// </summary>
        [NonSerialized]
        public static String FieldDescription = "Description";

        /// <summary>
        /// 获取或设置 创建日期
        /// </summary>
        [NonSerialized]
        public static String FieldCreateOn = "CreateOn";

        /// <summary>
        /// 获取或设置 创建人
        /// </summary>
        [NonSerialized]
        public static String FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 获取或设置 创建人
        /// </summary>
        [NonSerialized]
        public static String FieldCreateBy = "CreateBy";

        /// <summary>
        /// 获取或设置 修改时间
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 获取或设置 修改人
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 获取或设置 修改人
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Backing fields for the properties below. Each is nullable or a reference type, so a new
        /// entity has all of them null, and so does one whose DataTable constructor got an empty
        /// table. As instance fields of a [Serializable] class, these are what binary serialization
        /// carries; the static column names are not part of an instance.
        /// </summary>
        private int? _id;
        private string _code;
        private int? _companyId;
        private int? _categoryId;
        private string _duty;
        private int? _sortCode;
        private int? _deletionStateCode;
        private int? _enabled;
        private String _description;
        private DateTime? _createOn;
        private String _createUserId;
        private String _createBy;
        private DateTime? _modifiedOn;
        private String _modifiedUserId;
        private String _modifiedBy;
        /// <summary>
        /// 获取或设置 Id
        /// </summary>
        public int? Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// 获取或设置 编码
        /// </summary>
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        /// <summary>
        /// 获取或设置 单位Id
        /// </summary>
        public int? CompanyId
        {
            get { return this._companyId; }
            set { this._companyId = value; }
        }

        /// <summary>
        /// 获取或设置 组织Id
        /// </summary>
        public int? CategoryId
        {
            get { return this._categoryId; }
            set { this._categoryId = value; }
        }

        /// <summary>
        /// 获取或设置 职务
        /// </summary>
        public string Duty
        {
            get { return this._duty; }
            set { this._duty = value; }
        }

        /// <summary>
        /// 获取或设置 排序码
        /// </summary>
        public int? SortCode
        {
            get { return this._sortCode; }
            set { this._sortCode = value; }
        }

        /// <summary>
        /// 获取或设置 删除标记
        /// </summary>
        public int? DeletionStateCode
        {
            // Kept as a nullable integer rather than a flag; GetFrom stores whatever ConvertToInt
            // yields, and no code in this class limits it to particular values.
            get { return this._deletionStateCode; }
            set { this._deletionStateCode = value; }
        }

        /// <summary>
        /// 获取或设置 有效
        /// </summary>
        public int? Enabled
        {
            // Like DeletionStateCode, an int? with no range check here, so any integer read from
            // the Enabled column is kept as is.
            get { return this._enabled; }
            set { this._enabled = value; }
        }

        /// <summary>
        /// 获取或设置 备注
        /// </summary>
        public String Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// 获取或设置 创建日期
        /// </summary>
        public DateTime? CreateOn
        {
            get { return this._createOn; }
            set { this._createOn = value; }
        }

        /// <summary>
        /// 获取或设置 创建人
        /// </summary>
        public String CreateUserId
        {
            // The creator's user id is a string, unlike this record's int? Id, because GetFrom
            // fills it with ConvertToString.
            get { return this._createUserId; }
            set { this._createUserId = value; }
        }

        /// <summary>
        /// 获取或设置 创建人
        /// </summary>
        public String CreateBy
        {
            get { return this._createBy; }
            set { this._createBy = value; }
        }

        /// <summary>
        /// 获取或设置 修改时间
        /// </summary>
        public DateTime? ModifiedOn
        {
            get { return this._modifiedOn; }
            set { this._modifiedOn = value; }
        }

        /// <summary>
        /// 获取或设置 修改人
        /// </summary>
        public String ModifiedUserId
        {
            get { return this._modifiedUserId; }
            set { this._modifiedUserId = value; }
        }

        /// <summary>
        /// 获取或设置 修改人
        /// </summary>
        public String ModifiedBy
        {
            get { return this._modifiedBy; }
            set { this._modifiedBy = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>		
        public GvStaffEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public GvStaffEntity(DataRow dataRow)
        {
            // Fills every property from the row at once. The DataRow indexer throws
            // ArgumentException for a column name its table lacks, so the row must carry all
            // fifteen columns named in the Field* list.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public GvStaffEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so the caller must already have called Read
            // and got true; this constructor neither advances nor closes the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable数据表</param>
        public GvStaffEntity(DataTable dataTable)
        {
            // GetSingle's return value is dropped here, so a null or empty table does not make the
            // constructor fail: it yields an entity whose properties all stay null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 根据DataTable获取单条数据
        /// </summary>
        public GvStaffEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with no rows returns null rather than this, leaving the current
            // property values untouched. For example, an entity loaded earlier and then given a
            // zero-row table gets null back and keeps its old values.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // The loop is left after its first pass, so only row 0 is read: a table of three
                // rows fills this entity from the first and ignores the other two.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns this instance, now filled, so a caller can treat the call as a lookup
                // that yields the entity or null.
                return this;
            }
            return null;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public List<GvStaffEntity> GetList(DataTable dataTable)
        {
            // Ignores the state of this instance: each row becomes a new GvStaffEntity, so a table
            // with two rows gives a list of two separate objects. The table is not checked for
            // null here, unlike in GetSingle, so it must be non-null; an empty table gives an
            // empty list.
            List<GvStaffEntity> gvStaffEntityList = new List<GvStaffEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Goes through the DataRow constructor, so each element has the same column
                // requirements as GetFrom.
                gvStaffEntityList.Add(new GvStaffEntity(dataRow));
            }
            return gvStaffEntityList;
        }

        /// <summary>
        /// 从DataRow获取
        /// </summary>
        /// <param name="dataRow">DataRow数据行</param>
        public GvStaffEntity GetFrom(DataRow dataRow)
        {
            // Every property is overwritten on each call, so reusing one entity for a second row
            // replaces all of its values rather than merging them. Each lookup uses a static
            // Field* name, so reassigning one of those public fields changes the column read by
            // every entity.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldCode]);
            this.CompanyId = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldCompanyId]);
            this.CategoryId = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldCategoryId]);
            this.Duty = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldDuty]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[GvStaffEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldDescription]);
            // Date columns go through ConvertToDateTime into DateTime?, while integer columns use
            // ConvertToInt and text columns use ConvertToString.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[GvStaffEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[GvStaffEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[GvStaffEntity.FieldModifiedBy]);

            // Returning this lets the constructors and callers reuse the filled entity directly.
            return this;
        }
        /// <summary>
        /// 从IDataReader获取
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public GvStaffEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, reading from the reader's current
            // record by name. Keep the two overloads in step when a column is added or renamed, or
            // entities built from a reader and from a row will differ.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldCode]);
            this.CompanyId = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldCompanyId]);
            this.CategoryId = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldCategoryId]);
            this.Duty = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldDuty]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[GvStaffEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[GvStaffEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[GvStaffEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[GvStaffEntity.FieldModifiedBy]);

            return this;
        }
    }
}
