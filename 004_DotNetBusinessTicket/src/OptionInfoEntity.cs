/*
 * Represents one record of the OptionInfo table as nullable properties filled from ADO.NET data.
 * Each record is a named option with a value, a type and a parent id. Column names live in public
 * static Field* strings, which both GetFrom overloads use as indexer keys. Each raw value passes
 * through a BaseBusinessLogic conversion helper, so the treatment of database nulls is decided
 * there. The DataRow, IDataReader and DataTable constructors forward to GetFrom or GetSingle, and
 * GetList turns every row into its own entity.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// OptionInfoEntity
    /// 选项信息表
    /// </summary>
    [Serializable]
    public class OptionInfoEntity
    {
        /// <summary>
        /// 获取或设置 表名
        /// </summary>
        [NonSerialized]
        public static String TableName = "OptionInfo";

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
        /// 获取或设置 选项名称
        /// </summary>
        [NonSerialized]
        public static String FieldOptionName = "OptionName";

        /// <summary>
        /// 获取或设置 选项值
        /// </summary>
        [NonSerialized]
        public static String FieldOptionValue = "OptionValue";

        /// <summary>
        /// 获取或设置 选项类型
        /// </summary>
        [NonSerialized]
        public static String FieldOptionType = "OptionType";

        /// <summary>
        /// 获取或设置 父Id
        /// </summary>
        [NonSerialized]
        public static String FieldParentId = "ParentId";

        /// <summary>
        /// 获取或设置 平台
        /// </summary>
        [NonSerialized]
        public static String FieldSystem = "System";

        /// <summary>
        /// 获取或设置 层级
        /// </summary>
        [NonSerialized]
        public static String FieldLevelNum = "LevelNum";

        /// <summary>
        /// 获取或设置 层数
        /// </summary>
        [NonSerialized]
        public static String FieldLevelCount = "LevelCount";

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
        /// 获取或设置 创建用户主键
        /// </summary>
        [NonSerialized]
        public static String FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 获取或设置 创建用户
        /// </summary>
        [NonSerialized]
        public static String FieldCreateBy = "CreateBy";

        /// <summary>
        /// 获取或设置 修改时间
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 获取或设置 修改用户主键
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 获取或设置 修改用户
        /// </summary>
        [NonSerialized]
        public static String FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// Backing fields; all are nullable or reference types, so any that GetFrom has not set
        /// stays null. They are the data that binary serialization of this [Serializable] class
        /// writes.
        /// </summary>
        private int? _id;
        private string _code;
        private string _optionName;
        private string _optionValue;
        private string _optionType;
        private int? _parentId;
        private string _system;
        private int? _levelNum;
        private int? _levelCount;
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
        /// 获取或设置 选项名称
        /// </summary>
        public string OptionName
        {
            get { return this._optionName; }
            set { this._optionName = value; }
        }

        /// <summary>
        /// 获取或设置 选项值
        /// </summary>
        public string OptionValue
        {
            get { return this._optionValue; }
            set { this._optionValue = value; }
        }

        /// <summary>
        /// 获取或设置 选项类型
        /// </summary>
        public string OptionType
        {
            get { return this._optionType; }
            set { this._optionType = value; }
        }

        /// <summary>
        /// 获取或设置 父Id
        /// </summary>
        public int? ParentId
        {
            // ParentId, LevelNum and LevelCount are stored independently; nothing in this class
            // checks that ParentId points at an existing option or that the level values agree
            // with it.
            get { return this._parentId; }
            set { this._parentId = value; }
        }

        /// <summary>
        /// 获取或设置 平台
        /// </summary>
        public string System
        {
            // Inside this class the simple name System in an expression resolves to this string
            // property rather than to the System namespace. Any fully qualified System.* call
            // added here therefore needs a global:: prefix; the existing code names String and
            // DateTime through its using directives instead.
            get { return this._system; }
            set { this._system = value; }
        }

        /// <summary>
        /// 获取或设置 层级
        /// </summary>
        public int? LevelNum
        {
            // An integer read unchanged from the LevelNum column; no relation to LevelCount or to
            // the parent's level is computed here.
            get { return this._levelNum; }
            set { this._levelNum = value; }
        }

        /// <summary>
        /// 获取或设置 层数
        /// </summary>
        public int? LevelCount
        {
            get { return this._levelCount; }
            set { this._levelCount = value; }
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
            get { return this._deletionStateCode; }
            set { this._deletionStateCode = value; }
        }

        /// <summary>
        /// 获取或设置 有效
        /// </summary>
        public int? Enabled
        {
            // Enabled and DeletionStateCode are int? rather than bool, holding whatever integer
            // ConvertToInt returns, with no range check in this class.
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
        /// 获取或设置 创建用户主键
        /// </summary>
        public String CreateUserId
        {
            // User ids are strings here although Id is int?, because GetFrom fills them with
            // ConvertToString.
            get { return this._createUserId; }
            set { this._createUserId = value; }
        }

        /// <summary>
        /// 获取或设置 创建用户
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
        /// 获取或设置 修改用户主键
        /// </summary>
        public String ModifiedUserId
        {
            get { return this._modifiedUserId; }
            set { this._modifiedUserId = value; }
        }

        /// <summary>
        /// 获取或设置 修改用户
        /// </summary>
        public String ModifiedBy
        {
            get { return this._modifiedBy; }
            set { this._modifiedBy = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>		
        public OptionInfoEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public OptionInfoEntity(DataRow dataRow)
        {
            // Reads all nineteen columns from the row in one call. The DataRow indexer throws
            // ArgumentException for a column its table does not have, so the source table must
            // contain every name in the Field* list.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public OptionInfoEntity(IDataReader dataReader)
        {
            // Uses whichever record the reader is currently on, so Read must already have returned
            // true; the reader is left open and in place.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable数据表</param>
        public OptionInfoEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded, so a null or empty table still produces an
            // object, just one whose properties were never set and are all null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 根据DataTable获取单条数据
        /// </summary>
        public OptionInfoEntity GetSingle(DataTable dataTable)
        {
            // Guards against both a null table and one with zero rows; in either case null is
            // returned and this instance keeps whatever values it had.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Breaking after the first pass means only the first row counts: given rows for
                // options A, B and C, the entity holds A's values.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns the same instance it filled, so a null test tells a found row from an
                // empty result.
                return this;
            }
            return null;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public List<OptionInfoEntity> GetList(DataTable dataTable)
        {
            // Independent of this instance's own values: each row is wrapped in a fresh
            // OptionInfoEntity, so four rows give four distinct objects in table order. There is
            // no null guard here as there is in GetSingle, so the table must exist; zero rows give
            // an empty list.
            List<OptionInfoEntity> optionInfoEntityList = new List<OptionInfoEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Uses the DataRow constructor, so each row needs the same columns that GetFrom
                // reads.
                optionInfoEntityList.Add(new OptionInfoEntity(dataRow));
            }
            return optionInfoEntityList;
        }

        /// <summary>
        /// 从DataRow获取
        /// </summary>
        /// <param name="dataRow">DataRow数据行</param>
        public OptionInfoEntity GetFrom(DataRow dataRow)
        {
            // Each call overwrites all nineteen properties, so refilling an entity from another
            // row leaves nothing from the earlier row. Column names come from the static Field*
            // fields, which are public and not readonly, so assigning a different string to one
            // alters what every entity reads.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCode]);
            this.OptionName = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionName]);
            this.OptionValue = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionValue]);
            this.OptionType = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldOptionType]);
            this.ParentId = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldParentId]);
            this.System = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldSystem]);
            this.LevelNum = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldLevelNum]);
            this.LevelCount = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldLevelCount]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[OptionInfoEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldDescription]);
            // CreateOn and ModifiedOn go through ConvertToDateTime into DateTime?; the integer
            // columns use ConvertToInt and the rest use ConvertToString.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[OptionInfoEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[OptionInfoEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[OptionInfoEntity.FieldModifiedBy]);

            // Returns this so the constructors and callers can reuse the filled object directly.
            return this;
        }
        /// <summary>
        /// 从IDataReader获取
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public OptionInfoEntity GetFrom(IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, but read by name from the reader's current
            // record. Keep the two lists identical when a column changes, or entities loaded
            // through the two paths will differ.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCode]);
            this.OptionName = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionName]);
            this.OptionValue = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionValue]);
            this.OptionType = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldOptionType]);
            this.ParentId = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldParentId]);
            this.System = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldSystem]);
            this.LevelNum = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldLevelNum]);
            this.LevelCount = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldLevelCount]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[OptionInfoEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[OptionInfoEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[OptionInfoEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[OptionInfoEntity.FieldModifiedBy]);

            return this;
        }
    }
}
