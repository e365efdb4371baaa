/*
 * Maps one row of the tFaPiaoUseRecordDetail table onto an object whose nullable properties mirror
 * the table's columns. Data comes in through a constructor or by calling GetFrom directly. A
 * DataRow or IDataReader is read column by column: the static Field name strings serve as
 * indexers, and BaseBusinessLogic's ConvertTo helpers turn each raw cell into the property's type.
 * A DataTable goes through GetSingle, which loads only its first row, while GetList builds a
 * separate entity for every row. The shared static name strings tie the properties, both GetFrom
 * overloads and the Column attributes to one column list, and all of these must be kept in step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 发票使用记录子表( tFaPiaoUseRecordDetail )
    /// </summary>
    [Serializable]
    public class tFaPiaoUseRecordDetailEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tFaPiaoUseRecordDetailEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">从中获取数据的DataRow</param>
        public tFaPiaoUseRecordDetailEntity( DataRow dataRow )
        {
            // Fills this new instance through GetFrom. The method returns the same object, so its
            // result is not needed here. The row must carry every column named by a Field string,
            // because the DataRow indexer throws ArgumentException for a column name its table
            // lacks.
            GetFrom( dataRow );
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">从中读取数据的IDataReader</param>
        public tFaPiaoUseRecordDetailEntity( IDataReader dataReader )
        {
            // The reader must already be positioned on a row, after a successful Read. Only that
            // current row is copied, and nothing here advances or closes the reader.
            GetFrom( dataReader );
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">从中读取数据第一行的DataTable</param>
        public tFaPiaoUseRecordDetailEntity( DataTable dataTable )
        {
            // The value GetSingle returns is dropped here, so a null or empty table does not make
            // the constructor fail or yield null. The new object simply keeps every property at
            // null; for example, building one from an empty table gives an entity whose Id is
            // null.
            GetSingle( dataTable );
        }

        /// <summary>
        /// 读一行，构造函数中会调用这个方法。
        /// </summary>
        /// <param name="dataTable">读取数据第一行的DataTable</param>
        /// <returns>读到的实体</returns>
        public tFaPiaoUseRecordDetailEntity GetSingle( DataTable dataTable )
        {
            // Guards against both a missing table and one with no rows. In either case nothing is
            // read, the caller gets null, and this instance's properties stay exactly as they were
            // before the call.
            if ( dataTable == null || dataTable.Rows.Count == 0 )
            {
                return null;
            }

            // Enumerates the rows but breaks after the first, so only row 0 is loaded. For a table
            // with three rows, the entity ends up holding the values of the first row, and the
            // second and third rows are ignored without any warning.
            foreach ( DataRow dr in dataTable.Rows )
            {
                this.GetFrom( dr );
                break;
            }

            // Returns the same instance that was just filled. A caller can therefore write
            // entity.GetSingle(table) and test the result for null to tell an empty table apart
            // from a loaded one.
            return this;
        }

        /// <summary>
        /// 从DataTable的每一行得到一个实体
        /// </summary>
        /// <param name="dataTable">包含记录的数据表。</param>
        public List<tFaPiaoUseRecordDetailEntity> GetList( DataTable dataTable )
        {
            // The list is built fresh on each call and neither reads nor changes this instance's
            // own values, so any entity can serve as the caller. An empty table gives an empty
            // list. The table itself must not be null, because its Rows property is read without a
            // check.
            var list = new List<tFaPiaoUseRecordDetailEntity>();
            foreach ( DataRow dr in dataTable.Rows )
            {
                // Each row gets its own object through the DataRow constructor, so list items
                // share no state and keep the table's row order. A three-row table yields three
                // entities, with item 0 built from row 0.
                list.Add( new tFaPiaoUseRecordDetailEntity( dr ) );
            }

            return list;
        }

        /// <summary>
        /// 从DataRow中装入值。
        /// </summary>
        /// <param name="dataRow">包含记录的DataRow。</param>
        public tFaPiaoUseRecordDetailEntity GetFrom( DataRow dataRow )
        {
            // Every column is looked up by its static name string, which is read at call time.
            // Changing a Field value therefore redirects the lookup for every instance at once.
            // Each ConvertTo helper turns the raw cell into a value assigned to the property's
            // nullable type.
            this.Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
            this.Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
            this.ApplySys = BaseBusinessLogic.ConvertToInt( dataRow[FieldApplySys] );
            this.Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
            // ParentID is spelled with a capital ID in the property and the column name but as
            // parentId in the backing field. The lookup uses the FieldParentID string, not any C#
            // name.
            this.ParentID = BaseBusinessLogic.ConvertToInt( dataRow[FieldParentID] );
            this.Taxcode = BaseBusinessLogic.ConvertToString( dataRow[FieldTaxcode] );
            this.AuditStatus = BaseBusinessLogic.ConvertToInt( dataRow[FieldAuditStatus] );
            this.ApplyStatus = BaseBusinessLogic.ConvertToInt( dataRow[FieldApplyStatus] );
            this.KPType = BaseBusinessLogic.ConvertToInt( dataRow[FieldKPType] );
            this.Cardno = BaseBusinessLogic.ConvertToString( dataRow[FieldCardno] );
            this.Orderno = BaseBusinessLogic.ConvertToInt( dataRow[FieldOrderno] );
            this.Kindno = BaseBusinessLogic.ConvertToInt( dataRow[FieldKindno] );
            // The three money columns go through ConvertToDecimal into decimal? properties, so
            // amounts stay in decimal arithmetic rather than floating point.
            this.Taxmoney = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldTaxmoney] );
            this.Salemoney = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldSalemoney] );
            this.Price = BaseBusinessLogic.ConvertToDecimal( dataRow[FieldPrice] );
            // Both application date columns are converted with ConvertToDateTime into DateTime?
            // properties, in the same way as CreateOn and ModifiedOn further down.
            this.ApplyActiveDate = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldApplyActiveDate] );
            this.ApplyDate = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldApplyDate] );
            this.Saletimes = BaseBusinessLogic.ConvertToInt( dataRow[FieldSaletimes] );
            // Enabled, DeletionStateCode and SortCode are read like any other column. GetFrom
            // applies no filter, so a row carrying a deletion code loads just the same as any
            // other.
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
            // Description is handled the same way as Name and Code, through ConvertToString,
            // whatever its length.
            this.Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
            // CreateUserId and ModifiedUserId are read as strings, unlike the integer Id, so they
            // go through ConvertToString rather than ConvertToInt.
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
            // Returning this lets a caller chain calls, for example new
            // tFaPiaoUseRecordDetailEntity().GetFrom(row), and get back the filled object.
            return this;
        }

        /// <summary>
        /// 从IDataReader中装入值。
        /// </summary>
        /// <param name="dataReader">包含记录的IDataReader。</param>
        public tFaPiaoUseRecordDetailEntity GetFrom( IDataReader dataReader )
        {
            // Mirrors the DataRow overload column for column and in the same order. When a column
            // is added, both overloads need the same new line; otherwise the two sources fill
            // different sets of properties.
            this.Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
            this.Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
            this.ApplySys = BaseBusinessLogic.ConvertToInt( dataReader[FieldApplySys] );
            this.Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
            this.ParentID = BaseBusinessLogic.ConvertToInt( dataReader[FieldParentID] );
            this.Taxcode = BaseBusinessLogic.ConvertToString( dataReader[FieldTaxcode] );
            this.AuditStatus = BaseBusinessLogic.ConvertToInt( dataReader[FieldAuditStatus] );
            this.ApplyStatus = BaseBusinessLogic.ConvertToInt( dataReader[FieldApplyStatus] );
            this.KPType = BaseBusinessLogic.ConvertToInt( dataReader[FieldKPType] );
            this.Cardno = BaseBusinessLogic.ConvertToString( dataReader[FieldCardno] );
            this.Orderno = BaseBusinessLogic.ConvertToInt( dataReader[FieldOrderno] );
            this.Kindno = BaseBusinessLogic.ConvertToInt( dataReader[FieldKindno] );
            this.Taxmoney = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldTaxmoney] );
            this.Salemoney = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldSalemoney] );
            this.Price = BaseBusinessLogic.ConvertToDecimal( dataReader[FieldPrice] );
            this.ApplyActiveDate = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldApplyActiveDate] );
            this.ApplyDate = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldApplyDate] );
            this.Saletimes = BaseBusinessLogic.ConvertToInt( dataReader[FieldSaletimes] );
            this.Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
            this.SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
            this.Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
            this.CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
            this.CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
            this.ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
            // Returns the same instance, as the DataRow overload does, so either source can be
            // used in a chained call.
            return this;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 表名。
        /// </summary>
        [NonSerialized]
        public static string TableName = "tFaPiaoUseRecordDetail";

        /// <summary>
        /// (主键) 如果主键是自增类型(关键字 identity)。
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// (主键) 主键。
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 名称。
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 开票入口。
        /// </summary>
        [NonSerialized]
        public static string FieldApplySys = "ApplySys";

        /// <summary>
        /// 编号。
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 发票记录主单。
        /// </summary>
        [NonSerialized]
        public static string FieldParentID = "ParentID";

        /// <summary>
        /// 发票二维码。
        /// </summary>
        [NonSerialized]
        public static string FieldTaxcode = "Taxcode";

        /// <summary>
        /// 审核状态。
        /// </summary>
        [NonSerialized]
        public static string FieldAuditStatus = "AuditStatus";

        /// <summary>
        /// 开票状态。
        /// </summary>
        [NonSerialized]
        public static string FieldApplyStatus = "ApplyStatus";

        /// <summary>
        /// 开票类型。
        /// </summary>
        [NonSerialized]
        public static string FieldKPType = "KPType";

        /// <summary>
        /// 票号。
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";

        /// <summary>
        /// 售票单号。
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 票类id。
        /// </summary>
        [NonSerialized]
        public static string FieldKindno = "Kindno";

        /// <summary>
        /// 开票金额。
        /// </summary>
        [NonSerialized]
        public static string FieldTaxmoney = "Taxmoney";

        /// <summary>
        /// 售出金额。
        /// </summary>
        [NonSerialized]
        public static string FieldSalemoney = "Salemoney";

        /// <summary>
        /// 售价。
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";

        /// <summary>
        /// 申请生效时间。
        /// </summary>
        [NonSerialized]
        public static string FieldApplyActiveDate = "ApplyActiveDate";

        /// <summary>
        /// 申请开票时间。
        /// </summary>
        [NonSerialized]
        public static string FieldApplyDate = "ApplyDate";

        /// <summary>
        /// 包含人次。
        /// </summary>
        [NonSerialized]
        public static string FieldSaletimes = "Saletimes";

        /// <summary>
        /// 有效。
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除。
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码。
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注。
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建日期。
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键。
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户。
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期。
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键。
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户。
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

        #region 属性
        /// <summary>
        /// Backing field for Id. Like every column here it is nullable, so a new entity starts with
        /// all values null until GetFrom or a setter assigns them. The Column attribute below
        /// repeats the name held in FieldId, so both strings must change together if the column is
        /// renamed.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private int? applySys;
        /// <summary>
        /// 开票入口
        /// </summary>
        [Column("ApplySys", "开票入口")]
        public int? ApplySys
        {
            get { return this.applySys; }
            set { this.applySys = value; }
        }

        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// The backing field uses the lower-case spelling parentId. Everything that reads the
        /// database goes through FieldParentID, so renaming this field has no effect on loading.
        /// </summary>
        private int? parentId;
        /// <summary>
        /// 发票记录主单
        /// </summary>
        [Column("ParentID", "发票记录主单")]
        public int? ParentID
        {
            get { return this.parentId; }
            set { this.parentId = value; }
        }

        private string taxcode;
        /// <summary>
        /// 发票二维码
        /// </summary>
        [Column("Taxcode", "发票二维码")]
        public string Taxcode
        {
            get { return this.taxcode; }
            set { this.taxcode = value; }
        }

        private int? auditStatus;
        /// <summary>
        /// 审核状态
        /// </summary>
        [Column("AuditStatus", "审核状态")]
        public int? AuditStatus
        {
            get { return this.auditStatus; }
            set { this.auditStatus = value; }
        }

        private int? applyStatus;
        /// <summary>
        /// 开票状态
        /// </summary>
        [Column("ApplyStatus", "开票状态")]
        public int? ApplyStatus
        {
            get { return this.applyStatus; }
            set { this.applyStatus = value; }
        }

        /// <summary>
        /// KPType, like AuditStatus and ApplyStatus, is a plain int?. This class defines no meaning
        /// for its values and performs no check on them.
        /// </summary>
        private int? kpType;
        /// <summary>
        /// 开票类型
        /// </summary>
        [Column("KPType", "开票类型")]
        public int? KPType
        {
            get { return this.kpType; }
            set { this.kpType = value; }
        }

        private string cardno;
        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
            get { return this.cardno; }
            set { this.cardno = value; }
        }

        private int? orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno
        {
            get { return this.orderno; }
            set { this.orderno = value; }
        }

        private int? kindno;
        /// <summary>
        /// 票类id
        /// </summary>
        [Column("Kindno", "票类id")]
        public int? Kindno
        {
            get { return this.kindno; }
            set { this.kindno = value; }
        }

        /// <summary>
        /// Taxmoney, Salemoney and Price are separate stored columns. Nothing in this class derives
        /// one from the others, so each must be set on its own.
        /// </summary>
        private decimal? taxmoney;
        /// <summary>
        /// 开票金额
        /// </summary>
        [Column("Taxmoney", "开票金额")]
        public decimal? Taxmoney
        {
            get { return this.taxmoney; }
            set { this.taxmoney = value; }
        }

        private decimal? salemoney;
        /// <summary>
        /// 售出金额
        /// </summary>
        [Column("Salemoney", "售出金额")]
        public decimal? Salemoney
        {
            get { return this.salemoney; }
            set { this.salemoney = value; }
        }

        private decimal? price;
        /// <summary>
        /// 售价
        /// </summary>
        [Column("Price", "售价")]
        public decimal? Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

        private DateTime? applyActiveDate;
        /// <summary>
        /// 申请生效时间
        /// </summary>
        [Column("ApplyActiveDate", "申请生效时间")]
        public DateTime? ApplyActiveDate
        {
            get { return this.applyActiveDate; }
            set { this.applyActiveDate = value; }
        }

        private DateTime? applyDate;
        /// <summary>
        /// 申请开票时间
        /// </summary>
        [Column("ApplyDate", "申请开票时间")]
        public DateTime? ApplyDate
        {
            get { return this.applyDate; }
            set { this.applyDate = value; }
        }

        /// <summary>
        /// Saletimes is a nullable integer count. It is stored as read, and nothing here checks it
        /// against Price or the money columns.
        /// </summary>
        private int? saletimes;
        /// <summary>
        /// 包含人次
        /// </summary>
        [Column("Saletimes", "包含人次")]
        public int? Saletimes
        {
            get { return this.saletimes; }
            set { this.saletimes = value; }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are stored as int? rather than bool, so any integer read
        /// from the table passes through this class unchanged.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        private int? deletionStateCode;
        /// <summary>
        /// 删除
        /// </summary>
        [Column("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        private string description;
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
        /// CreateOn and ModifiedOn are not stamped automatically here. They change only when
        /// GetFrom or a caller's setter writes them.
        /// </summary>
        private DateTime? createOn;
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
        /// The creator's and modifier's keys are kept as strings, and their display names are
        /// stored separately in CreateBy and ModifiedBy. The two can therefore drift apart if only
        /// one of them is updated.
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        private string modifiedUserId;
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
        /// This is the last of the column properties. Any property added after it also needs a
        /// Field string, a Column attribute and a matching line in each GetFrom overload.
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }
        #endregion
    }
}
