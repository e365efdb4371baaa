/*
 * Holds one row of the TicketBack table as an object of nullable properties and loads it from
 * ADO.NET data. Public static strings give the table name and each column name. The GetFrom
 * overloads use those strings as keys to read a DataRow or the current record of an IDataReader,
 * pass each raw value through a BaseBusinessLogic converter and assign it through the matching
 * property. The constructors that take data hand off to GetFrom or GetSingle, and GetList builds
 * one new entity per row. Instances share only the static name strings; these are writable, so
 * changing one changes the column lookup for every instance at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// TicketBackEntity
    /// </summary>
    [Serializable]
    public class TicketBackEntity : BaseEntity
    {
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketBack";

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
        /// OperatorID
        /// </summary>
        [NonSerialized]
        public static string FieldOperatorID = "OperatorID";

        /// <summary>
        /// Kind_no
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        /// <summary>
        /// BackMoney
        /// </summary>
        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";

        /// <summary>
        /// TerminalNum
        /// </summary>
        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";

        /// <summary>
        /// CardNO
        /// </summary>
        [NonSerialized]
        public static string FieldCardNO = "CardNO";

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

        /// <summary>
        /// BackBL
        /// </summary>
        [NonSerialized]
        public static string FieldBackBL = "BackBL";

        /// <summary>
        /// BackFixM
        /// </summary>
        [NonSerialized]
        public static string FieldBackFixM = "BackFixM";

        /// <summary>
        /// 主键
        /// </summary>
        private int? id;

        /// <summary>
        /// Name
        /// </summary>
        private string name;

        /// <summary>
        /// Code
        /// </summary>
        private string code;

        /// <summary>
        /// OperatorID
        /// </summary>
        private int? operatorID;

        /// <summary>
        /// Kind_no
        /// </summary>
        private int? kind_no;

        /// <summary>
        /// BackMoney
        /// </summary>
        private decimal? backMoney;

        /// <summary>
        /// TerminalNum
        /// </summary>
        private string terminalNum;

        /// <summary>
        /// CardNO
        /// </summary>
        private string cardNO;

        /// <summary>
        /// Enabled
        /// </summary>
        private int? enabled;

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        private int? deletionStateCode;

        /// <summary>
        /// SortCode
        /// </summary>
        private int? sortCode;

        /// <summary>
        /// Description
        /// </summary>
        private string description;

        /// <summary>
        /// CreateOn
        /// </summary>
        private DateTime? createOn;

        /// <summary>
        /// CreateUserId
        /// </summary>
        private string createUserId;

        /// <summary>
        /// CreateBy
        /// </summary>
        private string createBy;

        /// <summary>
        /// ModifiedOn
        /// </summary>
        private DateTime? modifiedOn;

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        private string modifiedUserId;

        /// <summary>
        /// ModifiedBy
        /// </summary>
        private string modifiedBy;

        /// <summary>
        /// BackBL
        /// </summary>
        private float? backBL;

        /// <summary>
        /// BackFixM
        /// </summary>
        private decimal? backFixM;

		/// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                // Null until a setter or a GetFrom call assigns it, so a default-constructed
                // entity has every property null.
                return id;
            }

            set
            {
                // Setters here and below store the value exactly as given, with no range, format
                // or null check, so negative amounts or empty codes are accepted.
                id =  value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name =  value;
            }
        }

        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code =  value;
            }
        }

        /// <summary>
        /// OperatorID
        /// </summary>
        [ColumnAttribute("OperatorID", "操作员")]
        public int? OperatorID
        {
            get
            {
                // OperatorID is an int while CreateUserId and ModifiedUserId are strings, so the
                // two kinds of user reference cannot be compared without a conversion.
                return operatorID;
            }

            set
            {
                operatorID =  value;
            }
        }

        /// <summary>
        /// Kind_no
        /// </summary>
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            get
            {
                // The ColumnAttribute label marks this as the ticket type; it is a plain int, and
                // no link to any list of types is enforced in this class.
                return kind_no;
            }

            set
            {
                kind_no =  value;
            }
        }

        /// <summary>
        /// BackMoney
        /// </summary>
        [ColumnAttribute("BackMoney", "退票金额")]
        public decimal? BackMoney
        {
            get
            {
                // The label marks this as the refund amount; as a decimal it keeps fractional
                // money exact, unlike the float BackBL.
                return backMoney;
            }

            set
            {
                backMoney =  value;
            }
        }

        /// <summary>
        /// TerminalNum
        /// </summary>
        [ColumnAttribute("TerminalNum", "售票电脑编号")]
        public string TerminalNum
        {
            get
            {
                // Kept as text rather than a number, so GetFrom reads it with ConvertToString and
                // no numeric conversion is applied.
                return terminalNum;
            }

            set
            {
                terminalNum =  value;
            }
        }

        /// <summary>
        /// CardNO
        /// </summary>
        [ColumnAttribute("CardNO", "票号")]
        public string CardNO
        {
            get
            {
                return cardNO;
            }

            set
            {
                cardNO =  value;
            }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                // Stored as a nullable int rather than a bool, and nothing here limits it to 0 and
                // 1, so code reading it should not assume only two values.
                return enabled;
            }

            set
            {
                enabled =  value;
            }
        }

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }

            set
            {
                deletionStateCode =  value;
            }
        }

        /// <summary>
        /// SortCode
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }

            set
            {
                sortCode =  value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description =  value;
            }
        }

        /// <summary>
        /// CreateOn
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                // This class only carries the value; nothing in it fills CreateOn or ModifiedOn
                // when an object is created or changed.
                return createOn;
            }

            set
            {
                createOn =  value;
            }
        }

        /// <summary>
        /// CreateUserId
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }

            set
            {
                createUserId =  value;
            }
        }

        /// <summary>
        /// CreateBy
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }

            set
            {
                createBy =  value;
            }
        }

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }

            set
            {
                modifiedOn =  value;
            }
        }

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }

            set
            {
                modifiedUserId =  value;
            }
        }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }

            set
            {
                modifiedBy =  value;
            }
        }

        /// <summary>
        /// BackBL
        /// </summary>
        [ColumnAttribute("BackBL", "退票比例")]
        public float? BackBL
        {
            get
            {
                // Held as float?, so a ratio such as 0.1 is stored only approximately, and
                // multiplying it into a decimal amount needs an explicit cast because C# has no
                // implicit float-to-decimal conversion.
                return backBL;
            }

            set
            {
                backBL =  value;
            }
        }

        /// <summary>
        /// BackFixM
        /// </summary>
        [ColumnAttribute("BackFixM", "指定退票金额")]
        public decimal? BackFixM
        {
            get
            {
                // The label marks this as a specified refund amount; it sits beside BackBL and
                // BackMoney, and nothing in this class chooses between them or derives one from
                // the others.
                return backFixM;
            }

            set
            {
                backFixM =  value;
            }
        }

		/// <summary>
        /// 构造函数
        /// </summary>
        public TicketBackEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public TicketBackEntity(DataRow dataRow)
        {
            // Fills every property from the row; the row must contain all twenty columns named by
            // the static fields, since the DataRow string indexer throws ArgumentException for a
            // missing column.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public TicketBackEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record: the caller must already have called Read and
            // had it return true, and the reader is not advanced here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public TicketBackEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded, so for a null or empty table the object
            // is still created with every property left null, not the null that GetSingle itself
            // returns.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从 DataTable 中获取 TicketBackEntity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public TicketBackEntity GetSingle(DataTable dataTable)
        {
            // A null table or zero rows gives null rather than this, so callers of GetSingle must
            // check the result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // Only the first row is used: with three rows, row 0 is copied into this and the break
            // leaves rows 1 and 2 unread.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, not a copy, so calling it again with another
            // table overwrites this object.
            return this;
        }

        /// <summary>
        /// 从 DataTable 中获取 TicketBackEntity集合
        /// </summary>
        public System.Collections.Generic.List<TicketBackEntity> GetList(DataTable dataTable)
        {
            // A fresh list on each call; a table with no rows gives an empty list, not null.
            System.Collections.Generic.List<TicketBackEntity> entityList = new System.Collections.Generic.List<TicketBackEntity>();
            // There is no null guard here, unlike GetSingle, so a null dataTable throws
            // NullReferenceException when Rows is read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor; this instance
                // is neither read nor changed, so GetList behaves the same on any instance.
                entityList.Add(new TicketBackEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// 从 DataRow 中读取 TicketBackEntity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public TicketBackEntity GetFrom(DataRow dataRow)
        {
			// Every property is overwritten from the row in declaration order; if one lookup or
			// conversion throws, the properties already assigned keep their new values and the
			// rest keep their old ones.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperatorID]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
			TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
			CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// BackBL goes through ConvertToFloat to match its float? type, while the two money
			// columns use ConvertToDecimal.
			BackBL = BaseBusinessLogic.ConvertToFloat(dataRow[FieldBackBL]);
			BackFixM = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackFixM]);
            // Returning this lets a load be chained onto construction, as in new
            // TicketBackEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从 DataReader 中读取 TicketBackEntity
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public TicketBackEntity GetFrom(IDataReader dataReader)
        {
			// Same column-to-property mapping as the DataRow overload, read from the current
			// record by column name, so a column added to one overload must be added to the other
			// as well.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperatorID]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
			TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
			CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			BackBL = BaseBusinessLogic.ConvertToFloat(dataReader[FieldBackBL]);
			BackFixM = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackFixM]);
            // Returns this for chaining like the DataRow overload; the reader is left open and on
            // the same record.
            return this;
        }
    }
}
