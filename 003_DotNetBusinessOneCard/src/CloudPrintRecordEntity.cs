/*
 * Holds one row of the CloudPrintRecord table as a serializable entity: request and print-order
 * identifiers, store names, printing device code and key, print content and template, print type
 * and state, plus audit columns. Each of the 23 properties has a private backing field, a public
 * static string naming its column, and a Column attribute with that name and a label. The DataRow,
 * IDataReader and DataTable constructors all lead to one of the two GetFrom overloads. Those
 * overloads read every column by its static name and convert each value through BaseBusinessLogic.
 * GetList builds a new entity for each row and leaves the instance it is called on untouched.
 */
using DotNet.Utilities;
using System;
using System.Data;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CloudPrintRecordEntity:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class CloudPrintRecordEntity : BaseEntity
    {
        #region Model        
        /// <summary>
        /// All properties stay null here until a GetFrom call or direct assignment fills them.
        /// </summary>
        public CloudPrintRecordEntity()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public CloudPrintRecordEntity(DataRow dataRow)
        {
            // Fills this instance in place; the value GetFrom returns is just this instance again,
            // so it is ignored.
            GetFrom(dataRow);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public CloudPrintRecordEntity(IDataReader dataReader)
        {
            // Reads the reader's current record only; it does not call Read, so the reader must
            // already be positioned on a row.
            GetFrom(dataReader);
		}
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public CloudPrintRecordEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded, so a null or empty table does not give a
            // null object. It gives an entity whose properties are all still null, and callers can
            // only tell by checking fields such as Id.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>CloudPrintRecordEntity</returns>
        public CloudPrintRecordEntity GetSingle(DataTable dataTable)
        {
            // Checked before Rows is touched, so a null table does not throw. Returning null here
            // leaves every field as it was, so a reused instance keeps its earlier values.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return null;

            // The loop is used only to reach the first row.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Stops after one row: with a three-row table only row 0 is read and rows 1 and 2
                // are ignored.
                break;
            }
            // Returns the same instance that was filled, not a copy.
            return this;
        }
        
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns>List<CloudPrintRecordEntity></returns>
        public List<CloudPrintRecordEntity> GetList(DataTable dataTable)
        {
            // Starts empty, so a table with zero rows yields an empty list rather than null.
            List<CloudPrintRecordEntity> cloudPrintRecords = new List<CloudPrintRecordEntity>();
            // Unlike GetSingle there is no null guard here, so a null table throws when Rows is
            // read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor and GetFrom, so
                // list items share no state with each other or with the caller.
                cloudPrintRecords.Add(new CloudPrintRecordEntity(dataRow));
            }
            return cloudPrintRecords;
        }

        /// <summary>
        /// 为实体类赋值
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>CloudPrintRecordEntity</returns>
        public CloudPrintRecordEntity GetFrom(DataRow dataRow)
        {
            // Every lookup uses the static Field names. The DataRow indexer throws
            // ArgumentException for a column the table lacks, so the source query must supply all
            // 23 columns. Integer-typed properties use ConvertToInt, text uses ConvertToString,
            // and the two timestamps use ConvertToDateTime; handling of DBNull is left to those
            // helpers.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Unibz = BaseBusinessLogic.ConvertToString(dataRow[FieldUnibz]);
            PrintType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrintType]);
            Mendian = BaseBusinessLogic.ConvertToString(dataRow[FieldMendian]);
            Mendian2 = BaseBusinessLogic.ConvertToString(dataRow[FieldMendian2]);
            Equipcode = BaseBusinessLogic.ConvertToString(dataRow[FieldEquipcode]);
            Equipkey = BaseBusinessLogic.ConvertToString(dataRow[FieldEquipkey]);
            Printmsg = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintmsg]);
            Printmsg2 = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintmsg2]);
            Printstate = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrintstate]);
            Printid = BaseBusinessLogic.ConvertToString(dataRow[FieldPrintid]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            // Enabled and DeletionStateCode are copied as plain integers; no row is skipped or
            // treated differently because of them.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets a call be chained, for example new
			// CloudPrintRecordEntity().GetFrom(row).
			return this;
        }

		/// <summary>
        /// 为实体类赋值
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>CloudPrintRecordEntity</returns>
        public CloudPrintRecordEntity GetFrom(IDataReader dataReader)
        {
			// Same 23 columns, order and converters as the DataRow overload. When a column is
			// added, both lists must be changed together or the two loading paths will fill
			// different sets of properties.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Unibz = BaseBusinessLogic.ConvertToString(dataReader[FieldUnibz]);
			PrintType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrintType]);
			Mendian = BaseBusinessLogic.ConvertToString(dataReader[FieldMendian]);
			Mendian2 = BaseBusinessLogic.ConvertToString(dataReader[FieldMendian2]);
			Equipcode = BaseBusinessLogic.ConvertToString(dataReader[FieldEquipcode]);
			Equipkey = BaseBusinessLogic.ConvertToString(dataReader[FieldEquipkey]);
			Printmsg = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintmsg]);
			Printmsg2 = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintmsg2]);
			Printstate = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrintstate]);
			Printid = BaseBusinessLogic.ConvertToString(dataReader[FieldPrintid]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
	        // Does not advance the reader; a loading loop must call Read before each GetFrom.
	        return this;
        }
        
        #region Set the model
        /// <summary>
        /// Public static and not readonly, so an assignment anywhere changes this name for every
        /// instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CloudPrintRecord";
        /// <summary>
        /// Class-level static flag stored next to TableName; it is not read by the methods in this
        /// class.
        /// </summary>
        [NonSerialized]
		public static bool keyIsIdentity = true;
        /// <summary>
        /// Nullable, so a freshly built entity has no Id until a row is read or a value is
        /// assigned.
        /// </summary>
        private int? _id;
        /// <summary>
        /// Each Field string like this one is the exact column key both GetFrom overloads index by.
        /// A renamed column needs only this string changed, but because it is a mutable static,
        /// changing it at run time affects every later load.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return _id;}
            set { _id = value;}
        }
        private string _code;
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return _code;}
            set { _code = value;}
        }
        private string _name;
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return _name;}
            set { _name = value;}
        }
        private string _unibz;
        [NonSerialized]
        public static string FieldUnibz = "Unibz";
        /// <summary>
        /// 请求标识
        /// </summary>
        [Column("Unibz", "请求标识")]
        public string Unibz
        {
            get { return _unibz;}
            set { _unibz = value;}
        }
        /// <summary>
        /// Kept as a nullable int and filled through ConvertToInt, matching the other integer
        /// columns.
        /// </summary>
        private int? _printtype;
        [NonSerialized]
        public static string FieldPrintType = "PrintType";
        /// <summary>
        /// 打印类型
        /// </summary>
        [Column("PrintType", "打印类型")]
        public int? PrintType
        {
            get { return _printtype;}
            set { _printtype = value;}
        }
        private string _mendian;
        [NonSerialized]
        public static string FieldMendian = "Mendian";
        /// <summary>
        /// 单所属门店名称
        /// </summary>
        [Column("Mendian", "单所属门店名称")]
        public string Mendian
        {
            get { return _mendian;}
            set { _mendian = value;}
        }
        private string _mendian2;
        [NonSerialized]
        public static string FieldMendian2 = "Mendian2";
        /// <summary>
        /// 厨打门店名称
        /// </summary>
        [Column("Mendian2", "厨打门店名称")]
        public string Mendian2
        {
            get { return _mendian2;}
            set { _mendian2 = value;}
        }
        private string _equipcode;
        [NonSerialized]
        public static string FieldEquipcode = "Equipcode";
        /// <summary>
        /// 打印设备编号
        /// </summary>
        [Column("Equipcode", "打印设备编号")]
        public string Equipcode
        {
            get { return _equipcode;}
            set { _equipcode = value;}
        }
        /// <summary>
        /// Copied as text exactly as the converter returns it; no other member of this class reads
        /// or transforms it.
        /// </summary>
        private string _equipkey;
        [NonSerialized]
        public static string FieldEquipkey = "Equipkey";
        /// <summary>
        /// 打印设备密钥
        /// </summary>
        [Column("Equipkey", "打印设备密钥")]
        public string Equipkey
        {
            get { return _equipkey;}
            set { _equipkey = value;}
        }
        /// <summary>
        /// Printmsg and Printmsg2 are separate columns and are loaded independently; neither is
        /// derived from the other here.
        /// </summary>
        private string _printmsg;
        [NonSerialized]
        public static string FieldPrintmsg = "Printmsg";
        /// <summary>
        /// 打印的内容
        /// </summary>
        [Column("Printmsg", "打印的内容")]
        public string Printmsg
        {
            get { return _printmsg;}
            set { _printmsg = value;}
        }
        private string _printmsg2;
        [NonSerialized]
        public static string FieldPrintmsg2 = "Printmsg2";
        /// <summary>
        /// 打印模板内容
        /// </summary>
        [Column("Printmsg2", "打印模板内容")]
        public string Printmsg2
        {
            get { return _printmsg2;}
            set { _printmsg2 = value;}
        }
        /// <summary>
        /// Filled from the Printstate column through ConvertToInt; this class assigns no meaning to
        /// particular values.
        /// </summary>
        private int? _printstate;
        [NonSerialized]
        public static string FieldPrintstate = "Printstate";
        /// <summary>
        /// 打印状态
        /// </summary>
        [Column("Printstate", "打印状态")]
        public int? Printstate
        {
            get { return _printstate;}
            set { _printstate = value;}
        }
        private string _printid;
        [NonSerialized]
        public static string FieldPrintid = "Printid";
        /// <summary>
        /// 打印订单ID
        /// </summary>
        [Column("Printid", "打印订单ID")]
        public string Printid
        {
            get { return _printid;}
            set { _printid = value;}
        }
        private string _description;
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 描述
        /// </summary>
        [Column("Description", "描述")]
        public string Description
        {
            get { return _description;}
            set { _description = value;}
        }
        /// <summary>
        /// The Column label differs in meaning from the property name; both loaders simply read the
        /// Enabled column into it as an int.
        /// </summary>
        private int? _enabled;
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 单号
        /// </summary>
        [Column("Enabled", "单号")]
        public int? Enabled
        {
            get { return _enabled;}
            set { _enabled = value;}
        }
        private int? _deletionstatecode;
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return _deletionstatecode;}
            set { _deletionstatecode = value;}
        }
        private int? _sortcode;
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return _sortcode;}
            set { _sortcode = value;}
        }
        /// <summary>
        /// CreateOn and ModifiedOn are the only DateTime? properties and the only ones read through
        /// ConvertToDateTime.
        /// </summary>
        private DateTime? _createon;
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _createon;}
            set { _createon = value;}
        }
        /// <summary>
        /// CreateUserId and ModifiedUserId are held as strings even though Id is numeric.
        /// </summary>
        private string _createuserid;
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _createuserid;}
            set { _createuserid = value;}
        }
        private string _createby;
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _createby;}
            set { _createby = value;}
        }
        private DateTime? _modifiedon;
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _modifiedon;}
            set { _modifiedon = value;}
        }
        private string _modifieduserid;
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _modifieduserid;}
            set { _modifieduserid = value;}
        }
        /// <summary>
        /// Last of the 23 column-backed properties; any new column needs a backing field, a Field
        /// name, a property, and a line in both GetFrom overloads.
        /// </summary>
        private string _modifiedby;
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _modifiedby;}
            set { _modifiedby = value;}
        }
        #endregion
        #endregion
    }
}
