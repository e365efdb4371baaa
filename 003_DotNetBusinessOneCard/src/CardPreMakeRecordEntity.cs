/*
 * Holds one row of the CardPreMakeRecord table as nullable properties and fills them from ADO.NET
 * sources. The constructors only delegate: a DataRow or IDataReader goes to the matching GetFrom
 * overload, and a DataTable goes to GetSingle, which reads just its first row. Both GetFrom
 * overloads read every column through the public static Field* names. Each raw value passes
 * through the BaseBusinessLogic converter that matches the property's type. GetList makes one new
 * entity per row through the DataRow constructor. The Field* strings are static and writable, so
 * changing one changes the column looked up by every instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 预制记录
    /// </summary>
    [Serializable]
    public class CardPreMakeRecordEntity : BaseEntity
    {
        /// <summary>
        /// Backing fields for the mapped properties. Value types are nullable, so a freshly
        /// constructed entity starts with every field null, and only GetFrom or the setters fill
        /// them.
        /// </summary>
        private int? _id;
        private string _code;
        private string _name;
        private string _cardno;
        private int? _kindno;
        private string _kindnm;
        private int? _preorderno;
        private int? _sguid;
        private int? _mediumtype;
        private int? _enabled;
        private int? _deletionstatecode;
        private int? _sortcode;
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
        /// 卡号票号
        /// </summary>
        [Column("CardNo", "卡号票号")]
        public string CardNo
        {
            // CardNo is a string while Kindno and PreOrderno are int?, so GetFrom reads it with
            // ConvertToString rather than ConvertToInt.
            get { return this._cardno; }
            set { this._cardno = value; }
        }
        /// <summary>
        /// 预制票类ID
        /// </summary>
        [Column("Kindno", "预制票类ID")]
        public int? Kindno
        {
            get { return this._kindno; }
            set { this._kindno = value; }
        }
        /// <summary>
        /// 预制票类名称
        /// </summary>
        [Column("KindNM", "预制票类名称")]
        public string KindNM
        {
            get { return this._kindnm; }
            set { this._kindnm = value; }
        }
        /// <summary>
        /// 预制前售票单号
        /// </summary>
        [Column("PreOrderno", "预制前售票单号")]
        public int? PreOrderno
        {
            get { return this._preorderno; }
            set { this._preorderno = value; }
        }
        /// <summary>
        /// 预制批次号
        /// </summary>
        [Column("SGUID", "预制批次号")]
        public int? SGUID
        {
            get { return this._sguid; }
            set { this._sguid = value; }
        }
        /// <summary>
        /// 票介质
        /// </summary>
        [Column("MediumType", "票介质")]
        public int? MediumType
        {
            get { return this._mediumtype; }
            set { this._mediumtype = value; }
        }
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled and DeletionStateCode are int? values rather than bool, so callers compare
            // them against numbers; null here only means the value was never assigned.
            get { return this._enabled; }
            set { this._enabled = value; }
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
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this._sortcode; }
            set { this._sortcode = value; }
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
        /// Leaves every property null, so callers can set only the columns they need through the
        /// setters.
        /// </summary>
        public CardPreMakeRecordEntity()
        {
        }
        /// <summary>
        /// Copies all mapped columns from the row at once. The row's table must contain every
        /// Field* column, because the DataRow string indexer throws for a missing column.
        /// </summary>
        public CardPreMakeRecordEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads only the reader's current record. The caller must already have called Read and got
        /// true, since the indexer does not advance the reader.
        /// </summary>
        public CardPreMakeRecordEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// The value GetSingle returns is discarded here. A null or empty table therefore yields an
        /// instance whose properties all stay null, not a null reference.
        /// </summary>
        public CardPreMakeRecordEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #endregion

        #region 方法
        /// <summary>
        /// Returns null for a null table or one with no rows; otherwise copies the first row into
        /// this instance and returns it. Example: for a table with three rows only row 0 is read,
        /// because the loop breaks after its first pass.
        /// </summary>
        public CardPreMakeRecordEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The foreach with an immediate break serves only to reach the first row; it reads the
            // same row as Rows[0].
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }

            return this;
        }

        /// <summary>
        /// Builds a new entity per row through the DataRow constructor, so the instance this is
        /// called on is not changed. A table with no rows gives an empty list. Unlike GetSingle,
        /// there is no null check on the table.
        /// </summary>
        public List<CardPreMakeRecordEntity> GetList(DataTable dataTable)
        {
            List<CardPreMakeRecordEntity> entityList = new List<CardPreMakeRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entityList.Add(new CardPreMakeRecordEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// Maps each column to its property by the static Field* name: ConvertToInt for int?
        /// properties, ConvertToDateTime for DateTime? and ConvertToString for string. Each
        /// assignment reads a distinct column, so their order does not matter. Returns this, so the
        /// call can be chained.
        /// </summary>
        public CardPreMakeRecordEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNo]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            this.KindNM = BaseBusinessLogic.ConvertToString(dataRow[FieldKindNM]);
            this.PreOrderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldPreOrderno]);
            this.SGUID = BaseBusinessLogic.ConvertToInt(dataRow[FieldSGUID]);
            this.MediumType = BaseBusinessLogic.ConvertToInt(dataRow[FieldMediumType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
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
        /// Mirrors the DataRow overload column for column. When a property is added or renamed,
        /// both overloads and the matching Field* string must change together, or the two sources
        /// will fill the entity differently.
        /// </summary>
        public CardPreMakeRecordEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNo]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            this.KindNM = BaseBusinessLogic.ConvertToString(dataReader[FieldKindNM]);
            this.PreOrderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldPreOrderno]);
            this.SGUID = BaseBusinessLogic.ConvertToInt(dataReader[FieldSGUID]);
            this.MediumType = BaseBusinessLogic.ConvertToInt(dataReader[FieldMediumType]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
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
        /// Table name paired with the Field* column names below. These are plain public static
        /// fields, not const or readonly, so reassigning one at runtime changes the column GetFrom
        /// reads for every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CardPreMakeRecord";
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardNo = "CardNo";
        [NonSerialized]
        public static string FieldKindno = "Kindno";
        [NonSerialized]
        public static string FieldKindNM = "KindNM";
        [NonSerialized]
        public static string FieldPreOrderno = "PreOrderno";
        [NonSerialized]
        public static string FieldSGUID = "SGUID";
        [NonSerialized]
        public static string FieldMediumType = "MediumType";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
