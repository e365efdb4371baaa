/*
 * Holds one row of the DataUpLoadRecord table as a serializable object and fills it from ADO.NET
 * sources. Each private field backs one nullable property, and a matching static Field* string
 * names the column that the GetFrom overloads read for that property. The DataRow and IDataReader
 * constructors call the GetFrom overload of the same type. The DataTable constructor calls
 * GetSingle, which calls GetFrom on the first row. GetList builds one new entity per row through
 * the DataRow constructor. Both GetFrom overloads share the static column names, and every column
 * they index must exist in the source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// DataUpLoadRecord
    /// </summary>
    [Serializable]
    public class DataUpLoadRecordEntity: BaseEntity
    {
        #region Property Members

        /// <summary>
        /// Every backing field starts null, so a default-constructed entity holds no values until
        /// its properties are set or a GetFrom overload fills them; numeric and date fields use
        /// nullable types so a property can hold no value at all.
        /// </summary>
        private int? id = null;
        private string code = null;
        private string name = null;
        /// <summary>
        /// TID, TID2 and TID3 are three independent string columns, each read under its own Field*
        /// name; nothing in this class relates them to each other or to Tablenm.
        /// </summary>
        private string tID = null;
        private string tID2 = null;
        private string tID3 = null;
        private string tablenm = null;
        private string operType = null;
        /// <summary>
        /// OperDT, CreateOn and ModifiedOn are the only DateTime? fields and are the ones filled
        /// through ConvertToDateTime in both GetFrom overloads.
        /// </summary>
        private DateTime? operDT = null;
        /// <summary>
        /// OperState and OperStateDes are stored and loaded separately; this class does nothing to
        /// keep the number and its text consistent.
        /// </summary>
        private int? operState = null;
        private string operStateDes = null;
        /// <summary>
        /// TryTimes is only stored and loaded here; nothing in this class increments or limits it.
        /// </summary>
        private int? tryTimes = null;
        private int? showHint = null;
        /// <summary>
        /// Enabled and DeletionStateCode are plain int? values with no default; this class neither
        /// sets them nor filters rows by them.
        /// </summary>
        private int? enabled = null;
        private int? deletionStateCode = null;
        private int? sortCode = null;
        private string description = null;
        /// <summary>
        /// The creation and modification fields are only copied from columns; this class never
        /// stamps them with the current time or user.
        /// </summary>
        private string createBy = null;
        private DateTime? createOn = null;
        private string createUserId = null;
        private DateTime? modifiedOn = null;
        private string modifiedUserId = null;
        private string modifiedBy = null;

        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // Stays null on a new entity until it is set or loaded from the Id column;
            // keyIsIdentity marks this key as auto-increment.
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "Code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        [Column("Name", "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 唯一标识ID
        /// </summary>
        [Column("TID", "唯一标识ID")]
        public string TID
        {
            get { return this.tID; }
            set { this.tID = value; }
        }

        /// <summary>
        /// 唯一标识ID2
        /// </summary>
        [Column("TID2", "唯一标识ID2")]
        public string TID2
        {
            get { return this.tID2; }
            set { this.tID2 = value; }
        }

        /// <summary>
        /// 唯一标识ID3
        /// </summary>
        [Column("TID3", "唯一标识ID3")]
        public string TID3
        {
            get { return this.tID3; }
            set { this.tID3 = value; }
        }

        /// <summary>
        /// 标识所在表
        /// </summary>
        [Column("Tablenm", "标识所在表")]
        public string Tablenm
        {
            get { return this.tablenm; }
            set { this.tablenm = value; }
        }

        /// <summary>
        /// 上传类型
        /// </summary>
        [Column("OperType", "上传类型")]
        public string OperType
        {
            get { return this.operType; }
            set { this.operType = value; }
        }

        /// <summary>
        /// 上传时间
        /// </summary>
        [Column("OperDT", "上传时间")]
        public DateTime? OperDT
        {
            get { return this.operDT; }
            set { this.operDT = value; }
        }

        /// <summary>
        /// 操作状态
        /// </summary>
        [Column("OperState", "操作状态")]
        public int? OperState
        {
            get { return this.operState; }
            set { this.operState = value; }
        }

        /// <summary>
        /// 操作状态描述
        /// </summary>
        [Column("OperStateDes", "操作状态描述")]
        public string OperStateDes
        {
            get { return this.operStateDes; }
            set { this.operStateDes = value; }
        }

        /// <summary>
        /// 重试次数
        /// </summary>
        [Column("TryTimes", "重试次数")]
        public int? TryTimes
        {
            get { return this.tryTimes; }
            set { this.tryTimes = value; }
        }

        /// <summary>
        /// 窗口提示
        /// </summary>
        [Column("ShowHint", "窗口提示")]
        public int? ShowHint
        {
            get { return this.showHint; }
            set { this.showHint = value; }
        }

        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }

        /// <summary>
        /// 数据表格名
        /// </summary>
        [NonSerialized]
        public static string TableName = "DataUpLoadRecord";

        /// <summary>
        /// 主键是否自增
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// 主键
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
        /// 唯一标识ID
        /// </summary>
        [NonSerialized]
        public static string FieldTID = "TID";

        /// <summary>
        /// 唯一标识ID2
        /// </summary>
        [NonSerialized]
        public static string FieldTID2 = "TID2";

        /// <summary>
        /// 唯一标识ID3
        /// </summary>
        [NonSerialized]
        public static string FieldTID3 = "TID3";

        /// <summary>
        /// 标识所在表
        /// </summary>
        [NonSerialized]
        public static string FieldTablenm = "Tablenm";

        /// <summary>
        /// 上传类型
        /// </summary>
        [NonSerialized]
        public static string FieldOperType = "OperType";

        /// <summary>
        /// 上传时间
        /// </summary>
        [NonSerialized]
        public static string FieldOperDT = "OperDT";

        /// <summary>
        /// 操作状态
        /// </summary>
        [NonSerialized]
        public static string FieldOperState = "OperState";

        /// <summary>
        /// 操作状态描述
        /// </summary>
        [NonSerialized]
        public static string FieldOperStateDes = "OperStateDes";

        /// <summary>
        /// 重试次数
        /// </summary>
        [NonSerialized]
        public static string FieldTryTimes = "TryTimes";

        /// <summary>
        /// 窗口提示
        /// </summary>
        [NonSerialized]
        public static string FieldShowHint = "ShowHint";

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

        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataUpLoadRecordEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public DataUpLoadRecordEntity(DataRow dataRow)
        {
            // Fills this instance through GetFrom(DataRow); the row's table must contain every
            // column GetFrom indexes, or the DataRow indexer throws ArgumentException before the
            // object is finished.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public DataUpLoadRecordEntity(IDataReader dataReader)
        {
            // Reads only the record the reader is currently on and does not advance it, so the
            // caller must have called Read() and got true first; to load many rows, call Read()
            // and construct one entity per record.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public DataUpLoadRecordEntity(DataTable dataTable)
        {
            // GetSingle's return value is dropped here. A constructor cannot return null, so a
            // null or empty table still yields an object, with every property null. To tell "no
            // row" apart from a loaded row, call GetSingle on a default instance and check its
            // result for null.
            GetSingle(dataTable);
        }

        #endregion

        #region Methods

        #region GetSingle
        /// <summary>
        /// Loads the first row of the table into this instance and returns this; any further rows
        /// are ignored. For example, a table of 3 rows fills the properties from row 0 only and
        /// returns the same object the call was made on. A null table or one with 0 rows returns
        /// null and leaves this instance unchanged.
        /// </summary>
        public DataUpLoadRecordEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop runs at most once because of the break, which makes it equivalent to
            // reading Rows[0] after the count check.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            return this;
        }

        #endregion

        #region GetList
        /// <summary>
        /// Builds a separate entity for each row, in the table's row order, through the DataRow
        /// constructor; the instance it is called on is neither read nor changed, so any instance
        /// will do. A table with no rows gives an empty list. Rows is read without a null check, so
        /// the table itself must not be null.
        /// </summary>
        public List<DataUpLoadRecordEntity> GetList(DataTable dataTable)
        {
            List<DataUpLoadRecordEntity> dataUpLoadRecordEntityList = new List<DataUpLoadRecordEntity>();
            // Each iteration creates a new object, so entities in the list share no state with
            // each other or with this instance.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                dataUpLoadRecordEntityList.Add(new DataUpLoadRecordEntity(dataRow));
            }
            return dataUpLoadRecordEntityList;
        }

        #endregion

        #region GetFrom(DataRow dataRow)

        /// <summary>
        /// Copies each column into its property by name, using the static Field* strings, and
        /// returns this so the call can be chained. The assignments run one after another. If a
        /// column is missing or a conversion throws partway, the properties already assigned keep
        /// their new values and the later ones keep their old values. Adding a column means adding
        /// the field, the property, the Field* name and one line here and in the IDataReader
        /// overload.
        /// </summary>
        public DataUpLoadRecordEntity GetFrom(DataRow dataRow)
        {
            // Int? properties go through ConvertToInt, string ones through ConvertToString and
            // DateTime? ones through ConvertToDateTime; what each returns for a database null is
            // decided in BaseBusinessLogic, not here.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            TID = BaseBusinessLogic.ConvertToString(dataRow[FieldTID]);
            TID2 = BaseBusinessLogic.ConvertToString(dataRow[FieldTID2]);
            TID3 = BaseBusinessLogic.ConvertToString(dataRow[FieldTID3]);
            Tablenm = BaseBusinessLogic.ConvertToString(dataRow[FieldTablenm]);
            OperType = BaseBusinessLogic.ConvertToString(dataRow[FieldOperType]);
            OperDT = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOperDT]);
            OperState = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperState]);
            OperStateDes = BaseBusinessLogic.ConvertToString(dataRow[FieldOperStateDes]);
            TryTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldTryTimes]);
            ShowHint = BaseBusinessLogic.ConvertToInt(dataRow[FieldShowHint]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);

            // Returning this lets a caller write new DataUpLoadRecordEntity().GetFrom(row) in one
            // expression.
            return this;
        }

        #endregion

        #region GetFrom(IDataReader dataReader)

        /// <summary>
        /// Applies the same column-to-property mapping as the DataRow overload, but through the
        /// reader's string indexer, so it reads whichever record the reader currently sits on. Keep
        /// the two overloads in step whenever columns change.
        /// </summary>
        public DataUpLoadRecordEntity GetFrom(IDataReader dataReader)
        {
            // The IDataRecord string indexer resolves the column name on every call and throws
            // IndexOutOfRangeException for a name the result set lacks, so the query must return
            // every column listed below.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            TID = BaseBusinessLogic.ConvertToString(dataReader[FieldTID]);
            TID2 = BaseBusinessLogic.ConvertToString(dataReader[FieldTID2]);
            TID3 = BaseBusinessLogic.ConvertToString(dataReader[FieldTID3]);
            Tablenm = BaseBusinessLogic.ConvertToString(dataReader[FieldTablenm]);
            OperType = BaseBusinessLogic.ConvertToString(dataReader[FieldOperType]);
            OperDT = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOperDT]);
            OperState = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperState]);
            OperStateDes = BaseBusinessLogic.ConvertToString(dataReader[FieldOperStateDes]);
            TryTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldTryTimes]);
            ShowHint = BaseBusinessLogic.ConvertToInt(dataReader[FieldShowHint]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);

            // Returns this for chaining, as the DataRow overload does.
            return this;
        }

        #endregion

        #endregion

    }
}
