/*
 * Maps rows of the TicketDKRecord table (票类抵扣表) onto a typed object with nullable properties.
 * Besides the shared id, code, state and audit columns, it carries a ticket number, ticket kind,
 * sale order number, a CZRecordID string, and a deduction type and value. Loading follows one
 * path: constructors forward to GetFrom or GetSingle, and GetFrom reads each column by the name
 * held in a static Field* string, converts it through BaseBusinessLogic and assigns the matching
 * property. GetSingle fills the current object from the first row only, while GetList creates a
 * separate object for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票类抵扣表
    /// </summary>
    [Serializable]
    public class TicketDKRecordEntity : BaseEntity
    {
        /// <summary>
        /// TableName
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketDKRecord";

        #region Property Name
        /// <summary>
        /// Column-name constants used as indexer keys by both GetFrom overloads. The last three
        /// (CZRecordID, DiKouType, DiKouValue) are read too, so every result set loaded into this
        /// entity needs all nineteen columns.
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
        /// CardNO
        /// </summary>		
        [NonSerialized]
        public static string FieldCardNO = "CardNO";
        /// <summary>
        /// Kind_no
        /// </summary>		
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        /// <summary>
        /// Orderno
        /// </summary>		
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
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
        /// CZRecordID
        /// </summary>		
        [NonSerialized]
        public static string FieldCZRecordID = "CZRecordID";
        /// <summary>
        /// DiKouType
        /// </summary>		
        [NonSerialized]
        public static string FieldDiKouType = "DiKouType";
        /// <summary>
        /// DiKouValue
        /// </summary>		
        [NonSerialized]
        public static string FieldDiKouValue = "DiKouValue";
        #endregion

        #region Model
        /// <summary>
        /// Backing stores for the properties. All are reference or nullable types, so a freshly
        /// constructed entity has every value null until a loader or caller sets it.
        /// </summary>
        private int? _id;
        private string _name;
        private string _code;
        /// <summary>
        /// CardNO is held as a string, while Kind_no and Orderno are int?. A string keeps a ticket
        /// number's text as read, but an int? cannot keep leading zeros.
        /// </summary>
        private string _cardno;
        private int? _kind_no;
        private int? _orderno;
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
        /// CZRecordID is text, unlike this table's own int? Id, and it is filled with
        /// ConvertToString.
        /// </summary>
        private string _czrecordid;
        private string _dikoutype;
        /// <summary>
        /// DiKouValue is decimal?, so amounts keep exact base-10 fractions such as 0.1 without
        /// binary rounding. DiKouType is free text, and this code defines no set of allowed values
        /// for it.
        /// </summary>
        private decimal? _dikouvalue;

        /// <summary>
        /// 主键
        /// </summary>		
        [Column( "Id","主键")]
        public int? Id
        {
            // Properties are plain pass-throughs to their fields. Nothing is validated or derived,
            // so any value, including null, is stored as given.
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Name
        /// </summary>		
        [Column( "Name","Name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// 编号
        /// </summary>		
        [Column( "Code","编号")]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }
        /// <summary>
        /// 票号
        /// </summary>		
        [Column( "CardNO","票号")]
        public string CardNO
        {
            get
            {
                return _cardno;
            }
            set
            {
                _cardno = value;
            }
        }
        /// <summary>
        /// 票类
        /// </summary>		
        [Column( "Kind_no","票类")]
        public int? Kind_no
        {
            // Kind_no is filled by ConvertToInt in both loaders, so the column must hold something
            // that converter accepts.
            get
            {
                return _kind_no;
            }
            set
            {
                _kind_no = value;
            }
        }
        /// <summary>
        /// 售票单号
        /// </summary>		
        [Column( "Orderno","售票单号")]
        public int? Orderno
        {
            get
            {
                return _orderno;
            }
            set
            {
                _orderno = value;
            }
        }
        /// <summary>
        /// 有效
        /// </summary>		
        [Column( "Enabled","有效")]
        public int? Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        /// <summary>
        /// 删除标记
        /// </summary>		
        [Column( "DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return _deletionstatecode;
            }
            set
            {
                _deletionstatecode = value;
            }
        }
        /// <summary>
        /// 排序码
        /// </summary>		
        [Column( "SortCode","排序码")]
        public int? SortCode
        {
            get
            {
                return _sortcode;
            }
            set
            {
                _sortcode = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        [Column( "Description","备注")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        /// <summary>
        /// 创建日期
        /// </summary>		
        [Column( "CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return _createon;
            }
            set
            {
                _createon = value;
            }
        }
        /// <summary>
        /// 创建用户主键
        /// </summary>		
        [Column( "CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return _createuserid;
            }
            set
            {
                _createuserid = value;
            }
        }
        /// <summary>
        /// 创建用户
        /// </summary>		
        [Column( "CreateBy","创建用户")]
        public string CreateBy
        {
            get
            {
                return _createby;
            }
            set
            {
                _createby = value;
            }
        }
        /// <summary>
        /// 修改日期
        /// </summary>		
        [Column( "ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return _modifiedon;
            }
            set
            {
                _modifiedon = value;
            }
        }
        /// <summary>
        /// 修改用户主键
        /// </summary>		
        [Column( "ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return _modifieduserid;
            }
            set
            {
                _modifieduserid = value;
            }
        }
        /// <summary>
        /// 修改用户
        /// </summary>		
        [Column( "ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get
            {
                return _modifiedby;
            }
            set
            {
                _modifiedby = value;
            }
        }
        /// <summary>
        /// 采摘记录id
        /// </summary>		
        [Column( "CZRecordID","采摘记录id")]
        public string CZRecordID
        {
            get
            {
                return _czrecordid;
            }
            set
            {
                _czrecordid = value;
            }
        }
        /// <summary>
        /// 抵扣类型
        /// </summary>		
        [Column( "DiKouType","抵扣类型")]
        public string DiKouType
        {
            get
            {
                return _dikoutype;
            }
            set
            {
                _dikoutype = value;
            }
        }
        /// <summary>
        /// 抵扣值
        /// </summary>		
        [Column( "DiKouValue","抵扣值")]
        public decimal? DiKouValue
        {
            // The only decimal property. Both loaders fill it through ConvertToDecimal, the one
            // place this class uses that converter.
            get
            {
                return _dikouvalue;
            }
            set
            {
                _dikouvalue = value;
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Leaves all nineteen properties null. Callers then assign properties or call a loader.
        /// </summary>
        public TicketDKRecordEntity()
        { }

        /// <summary>
        /// Fills every property from the row at once. See GetFrom(DataRow) for the columns it
        /// requires.
        /// </summary>
        public TicketDKRecordEntity( DataRow dataRow )
        {
            GetFrom( dataRow );
        }

        /// <summary>
        /// The reader must already be on a row (Read() returned true). This constructor reads that
        /// row and does not advance the reader.
        /// </summary>
        public TicketDKRecordEntity( IDataReader dataReader )
        {
            GetFrom( dataReader );
        }

        /// <summary>
        /// The return value of GetSingle is dropped. A null or empty table therefore produces an
        /// object with every property null, indistinguishable from the parameterless constructor.
        /// </summary>
        public TicketDKRecordEntity( DataTable dataTable )
        {
            GetSingle( dataTable );
        }

        /// <summary>
        /// Copies the first row into this instance and returns this. Later rows are ignored. For a
        /// null table or zero rows it returns null and changes no property. Example: for a 5-row
        /// table only Rows[0] is loaded, and rows 1 to 4 are never touched.
        /// </summary>
        public TicketDKRecordEntity GetSingle( DataTable dataTable )
        {
            if( dataTable == null || dataTable.Rows.Count == 0 )
                return null;
            foreach( DataRow dataRow in dataTable.Rows )
            {
                GetFrom( dataRow );
                // Breaking at once keeps the loop to the first row, so a second row can never
                // overwrite the first.
                break;
            }
            return this;
        }

        /// <summary>
        /// Creates one new entity per row through the DataRow constructor, preserving table order.
        /// The current instance is not used or changed. Zero rows yield an empty list. dataTable
        /// must be non-null, since its Rows are read directly.
        /// </summary>
        public List<TicketDKRecordEntity> GetList( DataTable dataTable )
        {
            List<TicketDKRecordEntity> lista = new List<TicketDKRecordEntity>();
            foreach( DataRow dataRow in dataTable.Rows )
            {
                lista.Add( new TicketDKRecordEntity( dataRow ) );
            }
            return lista;
        }

        /// <summary>
        /// Overwrites all nineteen properties from the row and returns this for chaining. Each
        /// lookup uses a Field* name, and a DataRow throws when its table has no such column, so a
        /// query missing any of them fails here. DBNull handling is left to the BaseBusinessLogic
        /// converters.
        /// </summary>
        public TicketDKRecordEntity GetFrom( DataRow dataRow )
        {
            // Each converter matches its property type: ConvertToInt for the int? columns,
            // ConvertToString for text, ConvertToDateTime for the two timestamps and
            // ConvertToDecimal for DiKouValue.
            Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
            Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
            Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
            CardNO = BaseBusinessLogic.ConvertToString( dataRow[FieldCardNO] );
            Kind_no = BaseBusinessLogic.ConvertToInt( dataRow[FieldKind_no] );
            Orderno = BaseBusinessLogic.ConvertToInt( dataRow[FieldOrderno] );
            Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
            DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
            SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
            Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
            CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
            CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
            CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
            ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
            ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
            // These last three assignments are the columns this entity adds beyond the shared set,
            // and they must be kept in step with the IDataReader overload.
            CZRecordID = BaseBusinessLogic.ConvertToString( dataRow[FieldCZRecordID] );
            DiKouType = BaseBusinessLogic.ConvertToString( dataRow[FieldDiKouType] );
            DiKouValue = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldDiKouValue] );
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload property for property, so any column added to one must be
        /// added to the other. It reads only the reader's current row and never calls Read().
        /// </summary>
        public TicketDKRecordEntity GetFrom( IDataReader dataReader )
        {
            Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
            Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
            Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
            CardNO = BaseBusinessLogic.ConvertToString( dataReader[FieldCardNO] );
            Kind_no = BaseBusinessLogic.ConvertToInt( dataReader[FieldKind_no] );
            Orderno = BaseBusinessLogic.ConvertToInt( dataReader[FieldOrderno] );
            Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
            DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
            SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
            Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
            CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
            CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
            CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
            ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
            ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
            CZRecordID = BaseBusinessLogic.ConvertToString( dataReader[FieldCZRecordID] );
            DiKouType = BaseBusinessLogic.ConvertToString( dataReader[FieldDiKouType] );
            DiKouValue = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldDiKouValue] );
            // Returning this lets the IDataReader constructor and callers use the loaded instance
            // directly.
            return this;
        }
        #endregion
    }
}
