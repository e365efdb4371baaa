/*
 * Maps one row of the MobilePaySplitCount table onto a serializable entity built on BaseEntity.
 * The entity holds account names, a platform and sub-merchant identifiers, a split rate, a bound
 * flag and audit columns. The constructors pass a DataRow or the current IDataReader record to the
 * matching GetFrom overload, which reads each column by the name in a public static Field* string
 * and converts it through BaseBusinessLogic. GetSingle loads the first row of a DataTable into
 * this instance, and GetList returns a new entity for every row. The static names, TableName and
 * keyIsIdentity are shared by all instances.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// MobilePaySplitCountEntity
    /// </summary>
    [Serializable]
    public class MobilePaySplitCountEntity : BaseEntity
    {
        #region 构造函数

        /// <summary>
        /// Leaves all twenty-three backing fields null until the properties are set or a GetFrom
        /// overload is called.
        /// </summary>
        public MobilePaySplitCountEntity()
        { }

        /// <summary>
        /// Fills the new instance through GetFrom(DataRow); the row must carry every column named
        /// by the Field* strings, SplitRate and Binded included, or the DataRow indexer throws
        /// ArgumentException.
        /// </summary>
        public MobilePaySplitCountEntity( DataRow dataRow )
        {
            this.GetFrom( dataRow );
        }

        /// <summary>
        /// Copies the record the reader currently points at, so Read() must have returned true
        /// first; this constructor neither advances nor closes the reader.
        /// </summary>
        public MobilePaySplitCountEntity( IDataReader dataReader )
        {
            this.GetFrom( dataReader );
        }

        /// <summary>
        /// Discards GetSingle's result: for a null or empty table the caller still gets an instance
        /// with every property null, never null itself.
        /// </summary>
        public MobilePaySplitCountEntity( DataTable dataTable )
        {
            this.GetSingle( dataTable );
        }

        /// <summary>
        /// Copies only the first row into this instance and returns this; given a table of five
        /// rows, only Rows[0] is read and the remaining four are ignored.
        /// </summary>
        public MobilePaySplitCountEntity GetSingle( DataTable dataTable )
        {
            // Null or empty input returns null and leaves any values already in this instance
            // unchanged.
            if( dataTable == null || dataTable.Rows.Count == 0 )
                return null;
            // Used only to reach the first row; the break below ends the loop after one pass.
            foreach( DataRow dataRow in dataTable.Rows )
            {
                this.GetFrom( dataRow );
                // Leaving the loop here means at most one row is ever copied into this instance.
                break;
            }
            return this;
        }

        /// <summary>
        /// Returns a new list with one freshly built entity per row, in the table's row order,
        /// without touching this instance; zero rows gives an empty list, and a null table throws
        /// NullReferenceException when Rows is read.
        /// </summary>
        public List<MobilePaySplitCountEntity> GetList( DataTable dataTable )
        {
            List<MobilePaySplitCountEntity> entities = new List<MobilePaySplitCountEntity>();
            foreach( DataRow dr in dataTable.Rows )
            {
                // Goes through the DataRow constructor, so one row lacking a Field* column stops
                // the whole call with an exception and no partial list is returned.
                entities.Add( new MobilePaySplitCountEntity( dr ) );
            }
            return entities;
        }
        #endregion

        #region 字段
        /// <summary>
        /// Backing fields; as instance fields of a [Serializable] class they form the serialized
        /// state, while the static Field* names below do not. Nullable value types let Id,
        /// AccountType, SplitRate, Binded, the state codes, SortCode and the dates hold null
        /// besides a value.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        /// <summary>
        /// MainAccount, MainAccountTocken and MainName are copied exactly as given; this class
        /// makes no format or length check on them.
        /// </summary>
        private string mainAccount;
        private string mainAccountTocken;
        private string mainName;
        private string platformType;
        private int? accountType;
        /// <summary>
        /// These keep the underscore spelling of their columns, and the properties and Field* names
        /// use the same spelling, Sub_mch_id, Sub_appid and Relation_type.
        /// </summary>
        private string sub_mch_id;
        private string sub_appid;
        private string relation_type;
        /// <summary>
        /// decimal keeps base-10 fractions exact, so a rate such as 0.3 read through
        /// ConvertToDecimal stays 0.3 rather than becoming the nearest binary double; this class
        /// does not fix whether the rate is stored as a fraction or a percentage.
        /// </summary>
        private decimal? splitRate;
        /// <summary>
        /// Binded, like Enabled and DeletionStateCode, is an int? rather than a bool, so it carries
        /// whatever integer ConvertToInt returns.
        /// </summary>
        private int? binded;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        /// <summary>
        /// Enabled is declared last here and is also assigned last in both GetFrom overloads.
        /// </summary>
        private int? enabled;
        #endregion

        #region 属性
        // <summary>
        // 主键
        // </summary>
        [Column( "Id", "主键" )]
        public int? Id
        {
            set
            {
                this.id = value;
            }
            get
            {
                return id;
            }
        }
        // <summary>
        // Code
        // </summary>
        [Column( "Code", "Code" )]
        public string Code
        {
            set
            {
                this.code = value;
            }
            get
            {
                return code;
            }
        }
        // <summary>
        // 账户名称
        // </summary>
        [Column( "Name", "账户名称" )]
        public string Name
        {
            set
            {
                this.name = value;
            }
            get
            {
                return name;
            }
        }
        // <summary>
        // 收款账户
        // </summary>
        [Column( "MainAccount", "收款账户" )]
        public string MainAccount
        {
            set
            {
                this.mainAccount = value;
            }
            get
            {
                return mainAccount;
            }
        }
        // <summary>
        // 收款账户AppTocken
        // </summary>
        [Column( "MainAccountTocken", "收款账户AppTocken" )]
        public string MainAccountTocken
        {
            set
            {
                this.mainAccountTocken = value;
            }
            get
            {
                return mainAccountTocken;
            }
        }
        // <summary>
        // 游客支付账户名称
        // </summary>
        [Column( "MainName", "游客支付账户名称" )]
        public string MainName
        {
            set
            {
                this.mainName = value;
            }
            get
            {
                return mainName;
            }
        }
        // <summary>
        // 账户平台
        // </summary>
        [Column( "PlatformType", "账户平台" )]
        public string PlatformType
        {
            set
            {
                this.platformType = value;
            }
            get
            {
                return platformType;
            }
        }
        // <summary>
        // 账户类型
        // </summary>
        [Column( "AccountType", "账户类型" )]
        public int? AccountType
        {
            set
            {
                this.accountType = value;
            }
            get
            {
                return accountType;
            }
        }
        // <summary>
        // 微信商户号或支付宝账号
        // </summary>
        [Column( "Sub_mch_id", "微信商户号或支付宝账号" )]
        public string Sub_mch_id
        {
            set
            {
                this.sub_mch_id = value;
            }
            get
            {
                return sub_mch_id;
            }
        }
        // <summary>
        // 子商户公众账号ID
        // </summary>
        [Column( "Sub_appid", "子商户公众账号ID" )]
        public string Sub_appid
        {
            set
            {
                this.sub_appid = value;
            }
            get
            {
                return sub_appid;
            }
        }
        // <summary>
        // 与分账方的关系类型
        // </summary>
        [Column( "Relation_type", "与分账方的关系类型" )]
        public string Relation_type
        {
            set
            {
                this.relation_type = value;
            }
            get
            {
                return relation_type;
            }
        }
        // <summary>
        // 分账比例
        // </summary>
        [Column( "SplitRate", "分账比例" )]
        public decimal? SplitRate
        {
            // Any decimal value, negative or null included, is stored as is; no range is enforced
            // here.
            set
            {
                this.splitRate = value;
            }
            get
            {
                return splitRate;
            }
        }
        // <summary>
        // 已绑定
        // </summary>
        [Column( "Binded", "已绑定" )]
        public int? Binded
        {
            set
            {
                this.binded = value;
            }
            get
            {
                return binded;
            }
        }
        // <summary>
        // 删除标记
        // </summary>
        [Column( "DeletionStateCode", "删除标记" )]
        public int? DeletionStateCode
        {
            set
            {
                this.deletionStateCode = value;
            }
            get
            {
                return deletionStateCode;
            }
        }
        // <summary>
        // 排序码
        // </summary>
        [Column( "SortCode", "排序码" )]
        public int? SortCode
        {
            set
            {
                this.sortCode = value;
            }
            get
            {
                return sortCode;
            }
        }
        // <summary>
        // 备注
        // </summary>
        [Column( "Description", "备注" )]
        public string Description
        {
            set
            {
                this.description = value;
            }
            get
            {
                return description;
            }
        }
        // <summary>
        // 创建日期
        // </summary>
        [Column( "CreateOn", "创建日期" )]
        public DateTime? CreateOn
        {
            set
            {
                this.createOn = value;
            }
            get
            {
                return createOn;
            }
        }
        // <summary>
        // 创建用户主键
        // </summary>
        [Column( "CreateUserId", "创建用户主键" )]
        public string CreateUserId
        {
            set
            {
                this.createUserId = value;
            }
            get
            {
                return createUserId;
            }
        }
        // <summary>
        // 创建用户
        // </summary>
        [Column( "CreateBy", "创建用户" )]
        public string CreateBy
        {
            set
            {
                this.createBy = value;
            }
            get
            {
                return createBy;
            }
        }
        // <summary>
        // 修改日期
        // </summary>
        [Column( "ModifiedOn", "修改日期" )]
        public DateTime? ModifiedOn
        {
            set
            {
                this.modifiedOn = value;
            }
            get
            {
                return modifiedOn;
            }
        }
        // <summary>
        // 修改用户主键
        // </summary>
        [Column( "ModifiedUserId", "修改用户主键" )]
        public string ModifiedUserId
        {
            set
            {
                this.modifiedUserId = value;
            }
            get
            {
                return modifiedUserId;
            }
        }
        // <summary>
        // 修改用户
        // </summary>
        [Column( "ModifiedBy", "修改用户" )]
        public string ModifiedBy
        {
            set
            {
                this.modifiedBy = value;
            }
            get
            {
                return modifiedBy;
            }
        }
        // <summary>
        // 有效
        // </summary>
        [Column( "Enabled", "有效" )]
        public int? Enabled
        {
            set
            {
                this.enabled = value;
            }
            get
            {
                return enabled;
            }
        }
        #endregion

        #region 拷贝函数

        /// <summary>
        /// Overwrites all twenty-three properties from the row, each read by its static Field* name
        /// and converted by the BaseBusinessLogic helper matching its type: ConvertToInt for int?
        /// columns, ConvertToDecimal for SplitRate, ConvertToDateTime for the two dates and
        /// ConvertToString for the rest. It returns this for chaining. If a column is missing, the
        /// indexer throws ArgumentException midway, leaving earlier properties updated and later
        /// ones as they were.
        /// </summary>
        public MobilePaySplitCountEntity GetFrom( DataRow dataRow )
        {
            this.Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
            this.Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
            this.Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
            this.MainAccount = BaseBusinessLogic.ConvertToString( dataRow[FieldMainAccount] );
            this.MainAccountTocken = BaseBusinessLogic.ConvertToString( dataRow[FieldMainAccountTocken] );
            this.MainName = BaseBusinessLogic.ConvertToString( dataRow[FieldMainName] );
            // PlatformType is kept as a string and AccountType as int?, and both are copied as
            // read with no check of one against the other.
            this.PlatformType = BaseBusinessLogic.ConvertToString( dataRow[FieldPlatformType] );
            this.AccountType = BaseBusinessLogic.ConvertToInt( dataRow[FieldAccountType] );
            this.Sub_mch_id = BaseBusinessLogic.ConvertToString( dataRow[FieldSub_mch_id] );
            this.Sub_appid = BaseBusinessLogic.ConvertToString( dataRow[FieldSub_appid] );
            this.Relation_type = BaseBusinessLogic.ConvertToString( dataRow[FieldRelation_type] );
            // SplitRate is the only column read through ConvertToDecimal; a new decimal column
            // would need the same helper in both GetFrom overloads.
            this.SplitRate = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldSplitRate] );
            this.Binded = BaseBusinessLogic.ConvertToInt( dataRow[FieldBinded] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
            this.Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
            // Enabled comes after the audit columns here, but the order has no effect because each
            // assignment stands alone.
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
            return this;
        }

        /// <summary>
        /// 通过IDataReader获取
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public MobilePaySplitCountEntity GetFrom( IDataReader dataReader )
        {
            // Makes the same twenty-three assignments as the DataRow overload, against the
            // reader's current record; both lists must be edited together when a column is added,
            // removed or renamed, or entities loaded from a DataTable and from a reader will
            // differ.
            this.Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
            this.Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
            this.Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
            this.MainAccount = BaseBusinessLogic.ConvertToString( dataReader[FieldMainAccount] );
            this.MainAccountTocken = BaseBusinessLogic.ConvertToString( dataReader[FieldMainAccountTocken] );
            this.MainName = BaseBusinessLogic.ConvertToString( dataReader[FieldMainName] );
            this.PlatformType = BaseBusinessLogic.ConvertToString( dataReader[FieldPlatformType] );
            this.AccountType = BaseBusinessLogic.ConvertToInt( dataReader[FieldAccountType] );
            this.Sub_mch_id = BaseBusinessLogic.ConvertToString( dataReader[FieldSub_mch_id] );
            this.Sub_appid = BaseBusinessLogic.ConvertToString( dataReader[FieldSub_appid] );
            this.Relation_type = BaseBusinessLogic.ConvertToString( dataReader[FieldRelation_type] );
            // Matches the DataRow overload's ConvertToDecimal call, so both paths give SplitRate
            // the same decimal value.
            this.SplitRate = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldSplitRate] );
            this.Binded = BaseBusinessLogic.ConvertToInt( dataReader[FieldBinded] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
            this.Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
            // Returns this so callers can load and use the entity in one expression, e.g. new
            // MobilePaySplitCountEntity().GetFrom(reader).
            return this;
        }
        #endregion

        #region 数据字段
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = @"MobilePaySplitCount";

        /// <summary>
        /// 主键是否自动增长
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = @"Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = @"Code";

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = @"Name";

        /// <summary>
        /// MainAccount
        /// </summary>
        [NonSerialized]
        public static string FieldMainAccount = @"MainAccount";

        /// <summary>
        /// MainAccountTocken
        /// </summary>
        [NonSerialized]
        public static string FieldMainAccountTocken = @"MainAccountTocken";

        /// <summary>
        /// MainName
        /// </summary>
        [NonSerialized]
        public static string FieldMainName = @"MainName";

        /// <summary>
        /// PlatformType
        /// </summary>
        [NonSerialized]
        public static string FieldPlatformType = @"PlatformType";

        /// <summary>
        /// AccountType
        /// </summary>
        [NonSerialized]
        public static string FieldAccountType = @"AccountType";

        /// <summary>
        /// Sub_mch_id
        /// </summary>
        [NonSerialized]
        public static string FieldSub_mch_id = @"Sub_mch_id";

        /// <summary>
        /// Sub_appid
        /// </summary>
        [NonSerialized]
        public static string FieldSub_appid = @"Sub_appid";

        /// <summary>
        /// Relation_type
        /// </summary>
        [NonSerialized]
        public static string FieldRelation_type = @"Relation_type";

        /// <summary>
        /// SplitRate
        /// </summary>
        [NonSerialized]
        public static string FieldSplitRate = @"SplitRate";

        /// <summary>
        /// Binded
        /// </summary>
        [NonSerialized]
        public static string FieldBinded = @"Binded";

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = @"DeletionStateCode";

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = @"SortCode";

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = @"Description";

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = @"CreateOn";

        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = @"CreateUserId";

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = @"CreateBy";

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = @"ModifiedOn";

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = @"ModifiedUserId";

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = @"ModifiedBy";

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = @"Enabled";
        #endregion
    }
}
