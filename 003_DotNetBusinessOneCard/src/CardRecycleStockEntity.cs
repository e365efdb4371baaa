/*
 * Holds one row of the CardRecycleStock table as nullable properties and loads it from a DataRow,
 * an IDataReader or the first row of a DataTable. Each constructor forwards to GetFrom or
 * GetSingle, and GetList turns every row of a table into its own entity through the DataRow
 * constructor. Both GetFrom overloads look up columns through the static Field* strings and
 * convert each value with the BaseBusinessLogic helper that matches the property type. Column
 * names keep the table's spelling, such as Cardno and Kind_no, so lookups depend on those exact
 * strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 回收票卡库存
    /// </summary>
    [Serializable]
    public class CardRecycleStockEntity : BaseEntity
    {
        /// <summary>
        /// Backing fields start null, so a default-constructed entity has no values until a GetFrom
        /// overload or the setters run.
        /// </summary>
        private int? _id;
        private string _code;
        private string _name;
        private string _cardno;
        private int? _kind_no;
        private DateTime? _builddate;
        private int? _builduserid;
        private int? _sortcode;
        private int? _deletionstatecode;
        private int? _enabled;
        private string _description;
        private DateTime? _createon;
        private string _createuserid;
        private string _createby;
        private DateTime? _modifiedon;
        private string _modifieduserid;
        private string _modifiedby;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
            // The column read for this property comes from FieldCardno, not from the property
            // name, so renaming the property alone does not change what GetFrom looks up.
            get { return this._cardno; }
            set { this._cardno = value; }
        }
        /// <summary>
        /// 票类ID
        /// </summary>
        [Column("Kind_no", "票类ID")]
        public int? Kind_no
        {
            // Kept as int? and filled with ConvertToInt. The column name comes from FieldKind_no
            // with its underscore spelling.
            get { return this._kind_no; }
            set { this._kind_no = value; }
        }
        /// <summary>
        /// 发卡时间
        /// </summary>
        [Column("BuildDate", "发卡时间")]
        public DateTime? BuildDate
        {
            // Filled with ConvertToDateTime in both GetFrom overloads, the same way as CreateOn
            // and ModifiedOn.
            get { return this._builddate; }
            set { this._builddate = value; }
        }
        /// <summary>
        /// 回库员
        /// </summary>
        [Column("BuildUserID", "回库员")]
        public int? BuildUserID
        {
            // Unlike CreateUserId and ModifiedUserId, which are strings, this user reference is
            // int? and is read with ConvertToInt, so the column must hold values that converter
            // accepts.
            get { return this._builduserid; }
            set { this._builduserid = value; }
        }
        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return this._sortcode; }
            set { this._sortcode = value; }
        }
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this._deletionstatecode; }
            set { this._deletionstatecode = value; }
        }
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled and DeletionStateCode are int?, not bool. A null value means nothing was
            // assigned.
            get { return this._enabled; }
            set { this._enabled = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this._createon; }
            set { this._createon = value; }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this._createuserid; }
            set { this._createuserid = value; }
        }
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this._createby; }
            set { this._createby = value; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this._modifiedon; }
            set { this._modifiedon = value; }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this._modifieduserid; }
            set { this._modifieduserid = value; }
        }
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this._modifiedby; }
            set { this._modifiedby = value; }
        }

        #region 构造函数
        /// <summary>
        /// Creates an empty entity with every property null, for filling through the setters.
        /// </summary>
        public CardRecycleStockEntity()
        {
        }
        /// <summary>
        /// Fills all properties from the row. Every Field* column must exist in the row's table, or
        /// the DataRow indexer throws.
        /// </summary>
        public CardRecycleStockEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the reader's current record only. Read must already have returned true, because
        /// GetFrom never advances the reader.
        /// </summary>
        public CardRecycleStockEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// Discards the return value of GetSingle. With a null or empty table, the new instance
        /// keeps all properties null instead of becoming null.
        /// </summary>
        public CardRecycleStockEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #endregion

        #region 方法
        /// <summary>
        /// Gives null when the table is null or has no rows. Otherwise it fills this instance from
        /// row 0 and returns it. Example: a table of five rows sets the properties from the first
        /// row and ignores the other four.
        /// </summary>
        public CardRecycleStockEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The break ends the loop after the first row, so later rows never overwrite the
            // values read from row 0.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }

            return this;
        }

        /// <summary>
        /// Returns one new entity per row in table order and leaves the current instance untouched.
        /// Zero rows give an empty list. The table itself is not checked for null here.
        /// </summary>
        public List<CardRecycleStockEntity> GetList(DataTable dataTable)
        {
            List<CardRecycleStockEntity> entityList = new List<CardRecycleStockEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new CardRecycleStockEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// Reads each column by its static Field* name and converts it according to the property
        /// type: int? through ConvertToInt, DateTime? through ConvertToDateTime, string through
        /// ConvertToString. Returns this, so the method can be chained after construction.
        /// </summary>
        public CardRecycleStockEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            this.BuildDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBuildDate]);
            this.BuildUserID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBuildUserID]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Must stay in step with the DataRow overload. Any property added to one has to be added
        /// to the other, and both need a matching Field* name, or entities loaded from a reader and
        /// from a table will differ.
        /// </summary>
        public CardRecycleStockEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            this.BuildDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBuildDate]);
            this.BuildUserID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBuildUserID]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
        #endregion

        #region 数据库字段
        /// <summary>
        /// Table name and column names used as lookup keys by GetFrom. They are mutable public
        /// statics, so reassigning one affects every instance, and their spelling must match the
        /// database columns exactly.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CardRecycleStock";
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldBuildDate = "BuildDate";
        [NonSerialized]
        public static string FieldBuildUserID = "BuildUserID";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
