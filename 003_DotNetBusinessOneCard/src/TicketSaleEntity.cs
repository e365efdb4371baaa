/*
 * Holds one record of the TicketSale table as a serializable object whose fields are all nullable,
 * and fills it from ADO.NET data. The DataRow and IDataReader constructors call the matching
 * GetFrom overload. Each GetFrom reads every column by the name kept in a static Field string and
 * passes the raw value through a BaseBusinessLogic conversion helper chosen by property type. The
 * DataTable constructor goes through GetSingle, which reads only the first row. GetList builds a
 * new entity for every row and leaves the instance it is called on untouched. All instances share
 * the static name strings, so both GetFrom overloads depend on those strings matching the real
 * column names.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// 售票表实体类 TicketSale
    /// </summary>
    [Serializable]
    public class TicketSaleEntity : BaseEntity
    {
        #region Public 属性
        /// <summary>
        /// Backing fields for the column properties. The value types are nullable so that a column
        /// can hold no value, and an entity made with the parameterless constructor starts with
        /// every field null.
        /// </summary>
        private int? _id;
        private string _name;
        private string _code;
        private int? _operatorID;
        private int? _saleType;
        private string _terminalNum;
        private int? _kind_no;
        private string _cardNO;
        private int? _enabled;
        private int? _deletionStateCode;
        private int? _sortCode;
        private string _description;
        private DateTime? _createOn;
        private string _createUserId;
        private string _createBy;
        private DateTime? _modifiedOn;
        private string _modifiedUserId;
        private string _modifiedBy;
        /// <summary>
        /// The two price fields are decimal and are read through ConvertToDecimal in both GetFrom
        /// overloads, not through the integer helper.
        /// </summary>
        private decimal? _Price;
        private decimal? _Price2;

        

        /// <summary>
        /// 主键
        /// </summary> 
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Returns the stored key, which stays null until a caller sets it or GetFrom fills it.
            get
            {
                return this._id;
            }
            set
            {
                // Stores the value as given. None of the properties check range or format, so any
                // int or null is accepted here.
                this._id = value;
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
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// 编号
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

        /// <summary>
        /// 操作员
        /// </summary> 
        [ColumnAttribute("OperatorID", "操作员")]
        public int? OperatorID
        {
            get
            {
                return this._operatorID;
            }
            set
            {
                this._operatorID = value;
            }
        }
		/// <summary>
        /// 售票类型
        /// </summary> 
        [ColumnAttribute("SaleType", "售票类型")]
        public int? SaleType
        {
            get
            {
                // SaleType is kept as a bare integer code; nothing in this class maps the numbers
                // to meanings.
                return this._saleType;
            }
            set
            {
                this._saleType = value;
            }
        }

        /// <summary>
        /// 售票电脑编号
        /// </summary> 
        [ColumnAttribute("TerminalNum", "售票电脑编号")]
        public string TerminalNum
        {
            get
            {
                return this._terminalNum;
            }
            set
            {
                this._terminalNum = value;
            }
        }

        /// <summary>
        /// 票类
        /// </summary> 
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            get
            {
                return this._kind_no;
            }
            set
            {
                // Like SaleType, the ticket kind is stored as a number without any lookup or
                // check.
                this._kind_no = value;
            }
        }

        /// <summary>
        /// 票号
        /// </summary> 
        [ColumnAttribute("CardNO", "票号")]
        public string CardNO
        {
            get
            {
                return this._cardNO;
            }
            set
            {
                this._cardNO = value;
            }
        }
		
        /// <summary>
        /// 有效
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
                // Enabled is an int? and not a bool, and the class never reads it, so the values
                // that count as enabled are decided elsewhere.
                this._enabled = value;
            }
        }
        
        /// <summary>
        /// 删除标记
        /// </summary> 
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this._deletionStateCode;
            }
            set
            {
                // The deletion mark is stored only; no method here filters or acts on it.
                this._deletionStateCode = value;
            }
        }

        /// <summary>
        /// 排序码
        /// </summary> 
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this._sortCode;
            }
            set
            {
                this._sortCode = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary> 
        [ColumnAttribute("Description", "备注")]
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

        /// <summary>
        /// 创建日期
        /// </summary> 
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this._createOn;
            }
            set
            {
                // No timestamp is filled in automatically; CreateOn holds whatever the caller or
                // GetFrom sets.
                this._createOn = value;
            }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary> 
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this._createUserId;
            }
            set
            {
                this._createUserId = value;
            }
        }

        /// <summary>
        /// 创建用户
        /// </summary> 
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this._createBy;
            }
            set
            {
                this._createBy = value;
            }
        }

        /// <summary>
        /// 修改日期
        /// </summary> 
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this._modifiedOn;
            }
            set
            {
                this._modifiedOn = value;
            }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary> 
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this._modifiedUserId;
            }
            set
            {
                this._modifiedUserId = value;
            }
        }

        /// <summary>
        /// 修改用户
        /// </summary> 
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this._modifiedBy;
            }
            set
            {
                this._modifiedBy = value;
            }
        }

        /// <summary>
        /// 销售价格
        /// </summary> 
        [ColumnAttribute("Price", "销售价格")]
        public decimal? Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                // The price is stored without rounding or a range check, so a negative or null
                // price is kept as given.
                this._Price = value;
            }
        }
        /// <summary>
        /// 销售非结算价格
        /// </summary> 
        [ColumnAttribute("Price2", "销售非结算价格")]
        public decimal? Price2
        {
            get
            {
                return this._Price2;
            }
            set
            {
                // Price2 is kept apart from Price, and nothing here derives one from the other.
                this._Price2 = value;
            }
        }

        #endregion

        #region 构造函数


        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketSaleEntity()
        {
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketSaleEntity(DataRow dataRow)
        {
            // Fills every property from this row at once. The row's table must have a column for
            // each Field name.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketSaleEntity(IDataReader dataReader)
        {
            // Reads the reader's current record, so the caller must already have called Read() and
            // got true. GetFrom neither advances nor closes the reader.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketSaleEntity(DataTable dataTable)
        {
            // The result of GetSingle is thrown away. With a null or empty table the new entity is
            // not null; it simply keeps every property null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TicketSaleEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows both return null instead of this, so callers
            // that use GetSingle directly must check the result.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop with break reads only the first row. For a three-row table, row 0 fills the
            // entity and rows 1 and 2 are never read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, so calling GetSingle on an existing entity
            // overwrites that entity's values.
            return this;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public System.Collections.Generic.List<TicketSaleEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh list on each call. The instance GetList is called on serves only as
            // an entry point and is not changed.
            System.Collections.Generic.List<TicketSaleEntity> entitys = new System.Collections.Generic.List<TicketSaleEntity>();
            // Unlike GetSingle, there is no null check: reading Rows on a null table throws
            // NullReferenceException, and an empty table yields an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes its own entity through the DataRow constructor, so the list
                // keeps the table's row order.
                entitys.Add(new TicketSaleEntity(dataRow));
            }
            return entitys;
        }
        #endregion


        #region 从DataRow中创建实体
        /// <summary>
        /// 从DataRow中创建实体
        /// </summary>
        public TicketSaleEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by its static Field name. DataRow's string indexer throws
            // ArgumentException when the table has no such column; the properties assigned before
            // that point are then already overwritten and the rest keep their old values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperatorID]);
            SaleType = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleType]);
            TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The helper used for each column follows the property's type: ConvertToInt for int?,
            // ConvertToString for strings, ConvertToDateTime for the two dates and
            // ConvertToDecimal for the prices.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Price2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice2]);
            // Returning this lets a caller fill and use an entity in one expression, such as new
            // TicketSaleEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从IDataReader中创建实体
        /// </summary>
        public TicketSaleEntity GetFrom(IDataReader dataReader)
        {
            // Reads the same columns in the same order as the DataRow overload. When a column is
            // added, both lists must change together, or one data source will leave the new
            // property unset.
            Id = (BaseBusinessLogic.ConvertToInt(dataReader[FieldId]));
            Name = (BaseBusinessLogic.ConvertToString(dataReader[FieldName]));
            Code = (BaseBusinessLogic.ConvertToString(dataReader[FieldCode]));
            OperatorID = (BaseBusinessLogic.ConvertToInt(dataReader[FieldOperatorID]));
            SaleType = (BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleType]));
            TerminalNum = (BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]));
            Kind_no = (BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]));
            CardNO = (BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]));
            Enabled = (BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]));
            DeletionStateCode = (BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]));
            SortCode = (BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]));
            Description = (BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]));
            CreateOn = (BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]));
            CreateUserId = (BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]));
            CreateBy = (BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]));
            ModifiedOn = (BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]));
            ModifiedUserId = (BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]));
            ModifiedBy = (BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]));
            Price = (BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]));
            Price2 = (BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice2]));
            // Returns the filled instance for chaining, in the same way as the DataRow overload.
            return this;
        }
        #endregion


        #region 和数据库表关联的属性名称

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = @"TicketSale";

        /// <summary>
        /// 主键
        /// </summary> 
        [NonSerialized]
        public static string FieldId = @"Id";

        /// <summary>
        /// Name
        /// </summary> 
        [NonSerialized]
        public static string FieldName = @"Name";

        /// <summary>
        /// 编号
        /// </summary> 
        [NonSerialized]
        public static string FieldCode = @"Code";

        /// <summary>
        /// 操作员
        /// </summary> 
        [NonSerialized]
        public static string FieldOperatorID = @"OperatorID";

        /// <summary>
        /// 售票类型
        /// </summary> 
        [NonSerialized]
        public static string FieldSaleType = @"SaleType";

        /// <summary>
        /// 售票电脑编号
        /// </summary> 
        [NonSerialized]
        public static string FieldTerminalNum = @"TerminalNum";

        /// <summary>
        /// 票类
        /// </summary> 
        [NonSerialized]
        public static string FieldKind_no = @"Kind_no";

        /// <summary>
        /// 票号
        /// </summary> 
        [NonSerialized]
        public static string FieldCardNO = @"CardNO";

        /// <summary>
        /// 有效
        /// </summary> 
        [NonSerialized]
        public static string FieldEnabled = @"Enabled";

        /// <summary>
        /// 删除标记
        /// </summary> 
        [NonSerialized]
        public static string FieldDeletionStateCode = @"DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary> 
        [NonSerialized]
        public static string FieldSortCode = @"SortCode";

        /// <summary>
        /// 备注
        /// </summary> 
        [NonSerialized]
        public static string FieldDescription = @"Description";

        /// <summary>
        /// 创建日期
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateOn = @"CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateUserId = @"CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary> 
        [NonSerialized]
        public static string FieldCreateBy = @"CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedOn = @"ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedUserId = @"ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary> 
        [NonSerialized]
        public static string FieldModifiedBy = @"ModifiedBy";

        /// <summary>
        /// 销售价格
        /// </summary> 
        [NonSerialized]
        public static string FieldPrice = @"Price";

        /// <summary>
        /// 销售非结算价格
        /// </summary> 
        [NonSerialized]
        public static string FieldPrice2 = @"Price2";
        #endregion
    }
}
