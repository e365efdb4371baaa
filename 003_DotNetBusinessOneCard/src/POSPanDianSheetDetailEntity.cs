/*
 * Loads one row of the POSPanDianSheetDetail table into a mutable entity with one typed property
 * per column. Data arrives through a constructor or through the public GetSingle, GetList and
 * GetFrom methods, and all of these end in GetFrom. GetFrom looks up each column by the name held
 * in a static Field string and converts it with a BaseBusinessLogic helper. GetSingle and the
 * DataTable constructor take only the first row, while GetList builds a new entity for each row.
 * The only state is the property backing fields, and each later GetFrom call overwrites the values
 * left by an earlier one.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using DotNet.Utilities;
    
    /// <summary>
    /// Serializable lets the runtime formatter write the private backing fields of each instance;
    /// the static table and column name strings below belong to the type and not to any instance.
    /// </summary>
    [System.Serializable()]
    public class POSPanDianSheetDetailEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default, which is null for the strings and for the nullable
        /// int and DateTime types, so callers can fill the entity by hand.
        /// </summary>
        public POSPanDianSheetDetailEntity()
        {
        }
        #region 构造函数
        /// <summary>
        /// Fills the entity from one row. The row's table must contain every column named by the
        /// Field strings, or the DataRow indexer throws partway through and leaves the entity half
        /// filled.
        /// </summary>
        public POSPanDianSheetDetailEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the reader's current record, so the caller must already have called Read and got
        /// true. This constructor neither advances nor closes the reader.
        /// </summary>
        public POSPanDianSheetDetailEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        /// <summary>
        /// Delegates to GetSingle and ignores its return value. A null or empty table therefore
        /// still yields a new entity whose properties are all null, not a null reference.
        /// </summary>
        public POSPanDianSheetDetailEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #endregion
        /// <summary>
        /// Loads the first row of the table into this instance and returns it, or returns null for
        /// a null or empty table without touching the current values. Example: for a table of three
        /// rows the entity ends up holding row 0 only, and rows 1 and 2 are ignored.
        /// </summary>
        public POSPanDianSheetDetailEntity GetSingle(DataTable dataTable)
        {
            // The null test comes before Rows.Count, so Rows is never read on a null table.
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The loop with an immediate break reads only the first row; the count check above
            // guarantees that the body runs exactly once.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, so the caller's object and the result are one
            // object.
            return this;
        }
        /// <summary>
        /// Builds a separate entity for each row; the instance this is called on is neither changed
        /// nor included in the list. An empty table gives an empty list. Unlike GetSingle there is
        /// no null test, so the table passed in must not be null.
        /// </summary>
        public System.Collections.Generic.List<POSPanDianSheetDetailEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<POSPanDianSheetDetailEntity> posPanDianSheetDetailEntityList = new System.Collections.Generic.List<POSPanDianSheetDetailEntity>();
            // The foreach visits rows in index order, so list position i holds the entity for
            // table row i.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each entity goes through the DataRow constructor, so the per-row conversion is
                // exactly that of GetFrom(DataRow).
                posPanDianSheetDetailEntityList.Add(new POSPanDianSheetDetailEntity(dataRow));
            }
            return posPanDianSheetDetailEntityList;
        }
        /// <summary>
        /// Copies sixteen columns into the properties. Each assignment stands alone, so their order
        /// carries no meaning. Adding a column needs a property, a static Field name, and a
        /// matching line both here and in the IDataReader overload.
        /// </summary>
        public POSPanDianSheetDetailEntity GetFrom(DataRow dataRow)
        {
            // Id is read through ConvertToString, so the key of this table is held as text rather
            // than as a number.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldName]);
            this.MainID = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldMainID]);
            // Kindno, Enabled, DeletionStateCode and SortCode are the four columns that go through
            // ConvertToInt. CreateOn and ModifiedOn go through ConvertToDateTime, and the other
            // ten columns go through ConvertToString.
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataRow[POSPanDianSheetDetailEntity.FieldKindno]);
            this.QrCode = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldQrCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[POSPanDianSheetDetailEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[POSPanDianSheetDetailEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[POSPanDianSheetDetailEntity.FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[POSPanDianSheetDetailEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[POSPanDianSheetDetailEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[POSPanDianSheetDetailEntity.FieldModifiedBy]);
            // Returning this lets the constructors and GetSingle call GetFrom and go on using the
            // same object.
            return this;
        }
        /// <summary>
        /// Mirrors GetFrom(DataRow) line for line, with the same column names and converters. The
        /// two overloads must change together, or an entity loaded from a reader will differ from
        /// one loaded from a table.
        /// </summary>
        public POSPanDianSheetDetailEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldName]);
            this.MainID = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldMainID]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataReader[POSPanDianSheetDetailEntity.FieldKindno]);
            this.QrCode = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldQrCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldDescription]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[POSPanDianSheetDetailEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[POSPanDianSheetDetailEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[POSPanDianSheetDetailEntity.FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[POSPanDianSheetDetailEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[POSPanDianSheetDetailEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[POSPanDianSheetDetailEntity.FieldModifiedBy]);
            return this;
        }
        #region Id【主键】
        /// <summary>
        /// The key is held as a string here, and the static keyIsIdentity flag below is false for
        /// this table; PosPanDianMainEntity, by contrast, uses an int? key with the flag set to
        /// true.
        /// </summary>
        private string _id;
        /// <summary>
        /// Id【主键】
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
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
        #region MainID【清单ID】
        private string _mainid;
        /// <summary>
        /// MainID【清单ID】
        /// </summary>
        [ColumnAttribute("MainID", "清单ID")]
        public string MainID
        {
            get
            {
                return this._mainid;
            }
            set
            {
                this._mainid = value;
            }
        }
        #endregion
        #region Kindno【采购商品ID】
        /// <summary>
        /// Kindno is a nullable int and can hold no value, so code that reads it must test HasValue
        /// before using Value.
        /// </summary>
        private int? _kindno;
        /// <summary>
        /// Kindno【采购商品ID】
        /// </summary>
        [ColumnAttribute("Kindno", "采购商品ID")]
        public int? Kindno
        {
            get
            {
                return this._kindno;
            }
            set
            {
                this._kindno = value;
            }
        }
        #endregion
        #region QrCode【条码】
        private string _qrcode;
        /// <summary>
        /// QrCode【条码】
        /// </summary>
        [ColumnAttribute("QrCode", "条码")]
        public string QrCode
        {
            get
            {
                return this._qrcode;
            }
            set
            {
                this._qrcode = value;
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
        /// <summary>
        /// The entity applies no check or filter to the values of DeletionStateCode or Enabled;
        /// whatever the converter returns is stored as is.
        /// </summary>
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
        /// <summary>
        /// SortCode is only stored here; GetList keeps the table's row order and does not sort by
        /// this value.
        /// </summary>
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
        /// <summary>
        /// The date properties are nullable as well, so a missing date can be represented without a
        /// sentinel value.
        /// </summary>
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
        #region 数据表映射
        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized()]
        public static string TableName = "POSPanDianSheetDetail";
        /// <summary>
        /// 表主键是否为自增
        /// </summary>
        [NonSerialized()]
        public static bool keyIsIdentity = false;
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
        /// MainID【清单ID】
        /// </summary>
        [NonSerialized()]
        public static string FieldMainID = "MainID";
        /// <summary>
        /// Kindno【采购商品ID】
        /// </summary>
        [NonSerialized()]
        public static string FieldKindno = "Kindno";
        /// <summary>
        /// QrCode【条码】
        /// </summary>
        [NonSerialized()]
        public static string FieldQrCode = "QrCode";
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

        #endregion
    }
}
