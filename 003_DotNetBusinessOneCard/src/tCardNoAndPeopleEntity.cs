/*
 * Holds one record of the t_CardNoAndPeople table as an object, with a nullable property per
 * column so that an unset value stays distinct from zero or an empty string. Each property's
 * ColumnAttribute and matching static Field constant carry the column name. The two GetFrom
 * overloads use those constants to read a DataRow or the current IDataReader record, passing each
 * raw value through the BaseBusinessLogic converter for its type. The DataRow and IDataReader
 * constructors call GetFrom, and the DataTable constructor calls GetSingle, which loads only the
 * first row. GetList builds a fresh entity per row, and no method validates values or relations
 * between columns.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Utilities;

    /// <summary>
    /// t_CardNoAndPeople
    /// </summary>
    [Serializable]
    public class tCardNoAndPeopleEntity : BaseEntity
    {
        #region 属性

        /// <summary>
        /// Backing store for Id. Being nullable, it stays null in an entity made by the
        /// parameterless constructor until a caller assigns it or GetFrom loads it. Every other
        /// backing field below behaves the same way.
        /// </summary>
        private int? _id;

        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Setters throughout store the value as given, with no validation, trimming or
                // change tracking, so any combination of values, including nulls, can be held and
                // later handed on.
                _id = value;
            }
        }

        private string _code;

        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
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

        private string _name;

        /// <summary>
        /// 人员名称
        /// </summary>
        [ColumnAttribute("Name", "人员名称")]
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
        /// The ticket number is kept as a string, whereas the sale order number below is an int?.
        /// GetFrom converts them with ConvertToString and ConvertToInt respectively, so changing
        /// either column's type means changing both the property type and its converter call in
        /// each GetFrom overload.
        /// </summary>
        private string _cardno;

        /// <summary>
        /// 票号
        /// </summary>
        [ColumnAttribute("Cardno", "票号")]
        public string Cardno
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
        /// Ticket kind is stored as a raw int?, and nothing in this class limits it to a known set
        /// of kinds.
        /// </summary>
        private int? _kind_No;

        /// <summary>
        /// 票类
        /// </summary>
        [ColumnAttribute("Kind_No", "票类")]
        public int? Kind_No
        {
            get
            {
                return _kind_No;
            }
            set
            {
                _kind_No = value;
            }
        }

        private int? _orderno;

        /// <summary>
        /// 售票单号
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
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

        private int? _peopleID;

        /// <summary>
        /// 人员ID
        /// </summary>
        [ColumnAttribute("PeopleID", "人员ID")]
        public int? PeopleID
        {
            get
            {
                return _peopleID;
            }
            set
            {
                _peopleID = value;
            }
        }

        /// <summary>
        /// Discount is a decimal? with no range check here, so a value such as 0.8 or 80 is kept
        /// exactly as the converter returns it. How it is interpreted is left to the code that
        /// reads it.
        /// </summary>
        private decimal? _disCount;

        /// <summary>
        /// 折扣
        /// </summary>
        [ColumnAttribute("DisCount", "折扣")]
        public decimal? DisCount
        {
            get
            {
                return _disCount;
            }
            set
            {
                _disCount = value;
            }
        }

        /// <summary>
        /// Discount scheme id, held as int?. No link to DisCount is enforced here, so a record may
        /// carry a scheme id with a null discount or the reverse.
        /// </summary>
        private int? _ticketSaleDiscountID;

        /// <summary>
        /// 折扣优惠方案ID
        /// </summary>
        [ColumnAttribute("TicketSaleDiscountID", "折扣优惠方案ID")]
        public int? TicketSaleDiscountID
        {
            get
            {
                return _ticketSaleDiscountID;
            }
            set
            {
                _ticketSaleDiscountID = value;
            }
        }

        /// <summary>
        /// The receivable amount is stored independently of YouHuiMoney and Rec_Money. Nothing here
        /// computes one from the others or checks that, say, 100 minus 20 equals 80, so callers
        /// that change one amount must update the others themselves.
        /// </summary>
        private decimal? _willMoney;

        /// <summary>
        /// 应收金额
        /// </summary>
        [ColumnAttribute("WillMoney", "应收金额")]
        public decimal? WillMoney
        {
            get
            {
                return _willMoney;
            }
            set
            {
                _willMoney = value;
            }
        }

        private decimal? _youHuiMoney;

        /// <summary>
        /// 优惠金额
        /// </summary>
        [ColumnAttribute("YouHuiMoney", "优惠金额")]
        public decimal? YouHuiMoney
        {
            get
            {
                return _youHuiMoney;
            }
            set
            {
                _youHuiMoney = value;
            }
        }

        private decimal? _rec_Money;

        /// <summary>
        /// 实收金额
        /// </summary>
        [ColumnAttribute("Rec_Money", "实收金额")]
        public decimal? Rec_Money
        {
            get
            {
                return _rec_Money;
            }
            set
            {
                _rec_Money = value;
            }
        }

        /// <summary>
        /// Validity start date. Nothing here enforces that it precedes EndDate or that either is
        /// set, so a record may have both null, one null, or an end before its start.
        /// </summary>
        private DateTime? _beginDate;

        /// <summary>
        /// 有效期始
        /// </summary>
        [ColumnAttribute("BeginDate", "有效期始")]
        public DateTime? BeginDate
        {
            get
            {
                return _beginDate;
            }
            set
            {
                _beginDate = value;
            }
        }

        private DateTime? _endDate;

        /// <summary>
        /// 有效期至
        /// </summary>
        [ColumnAttribute("EndDate", "有效期至")]
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }

        /// <summary>
        /// Enabled is an int? rather than bool, so a loaded value of 1, 0 or anything else is kept
        /// as read. Callers comparing it must decide how to treat null and values other than 0 and
        /// 1.
        /// </summary>
        private int? _enabled;

        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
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
        /// Deletion marker stored as an int?. This class does not filter or hide entities by it, so
        /// loading and listing return marked rows like any other.
        /// </summary>
        private int? _deletionStateCode;

        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return _deletionStateCode;
            }
            set
            {
                _deletionStateCode = value;
            }
        }

        private int? _sortCode;

        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return _sortCode;
            }
            set
            {
                _sortCode = value;
            }
        }

        private string _description;

        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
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
        /// Audit dates and user fields are plain properties. This class never stamps CreateOn or
        /// ModifiedOn itself, so whoever saves the entity must set them.
        /// </summary>
        private DateTime? _createOn;

        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return _createOn;
            }
            set
            {
                _createOn = value;
            }
        }

        /// <summary>
        /// The creator key is a string even though this table's own Id is an int?, so it is
        /// converted with ConvertToString and handled as text.
        /// </summary>
        private string _createUserId;

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return _createUserId;
            }
            set
            {
                _createUserId = value;
            }
        }

        private string _createBy;

        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return _createBy;
            }
            set
            {
                _createBy = value;
            }
        }

        private DateTime? _modifiedOn;

        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return _modifiedOn;
            }
            set
            {
                _modifiedOn = value;
            }
        }

        private string _modifiedUserId;

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return _modifiedUserId;
            }
            set
            {
                _modifiedUserId = value;
            }
        }

        private string _modifiedBy;

        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return _modifiedBy;
            }
            set
            {
                _modifiedBy = value;
            }
        }

        /// <summary>
        /// Sales channel code held as an int? and stored without interpretation.
        /// </summary>
        private int? _paidtype;

        /// <summary>
        /// 销售途径
        /// </summary>
        [ColumnAttribute("Paidtype", "销售途径")]
        public int? Paidtype
        {
            get
            {
                return _paidtype;
            }
            set
            {
                _paidtype = value;
            }
        }

        private string _socialno;

        /// <summary>
        /// 售票单位编号
        /// </summary>
        [ColumnAttribute("Socialno", "售票单位编号")]
        public string Socialno
        {
            get
            {
                return _socialno;
            }
            set
            {
                _socialno = value;
            }
        }

        private string _socialNM;

        /// <summary>
        /// 售票单位名称
        /// </summary>
        [ColumnAttribute("SocialNM", "售票单位名称")]
        public string SocialNM
        {
            get
            {
                return _socialNM;
            }
            set
            {
                _socialNM = value;
            }
        }

        /// <summary>
        /// Face-data dispatch status held as an int?. This class only holds the value and never
        /// updates it itself.
        /// </summary>
        private int? _bPicInEquip;

        /// <summary>
        /// 人脸下发状态
        /// </summary>
        [ColumnAttribute("BPicInEquip", "人脸下发状态")]
        public int? BPicInEquip
        {
            get
            {
                return _bPicInEquip;
            }
            set
            {
                _bPicInEquip = value;
            }
        }

        private string _iDNumber;

        /// <summary>
        /// 证件号码
        /// </summary>
        [ColumnAttribute("IDNumber", "证件号码")]
        public string IDNumber
        {
            get
            {
                return _iDNumber;
            }
            set
            {
                _iDNumber = value;
            }
        }

        /// <summary>
        /// An int? flag telling whether IDNumber is an identity card. The class does not check
        /// IDNumber's format against it.
        /// </summary>
        private int? _bSFZ;

        /// <summary>
        /// 是身份证
        /// </summary>
        [ColumnAttribute("BSFZ", "是身份证")]
        public int? BSFZ
        {
            get
            {
                return _bSFZ;
            }
            set
            {
                _bSFZ = value;
            }
        }
        #endregion

        /// <summary>
        /// TableName and keyIsIdentity are public static fields that are not readonly, so every
        /// instance shares them and an assignment anywhere changes them for all callers. The Field
        /// constants that follow are the column keys GetFrom indexes with. Each must equal the
        /// column name in the matching ColumnAttribute and in the query's result set, or reading
        /// that column fails.
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_CardNoAndPeople";
        /// <summary>
        /// 是否使用系统分配的编码规则，是:true,否:false;数据库设为True，程序需手工赋编码
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 实体成员变更委托声明

        /// <summary>
        ///  主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        ///  编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        ///  人员名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        ///  票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";

        /// <summary>
        ///  票类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_No = "Kind_No";

        /// <summary>
        ///  售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        ///  人员ID
        /// </summary>
        [NonSerialized]
        public static string FieldPeopleID = "PeopleID";

        /// <summary>
        ///  折扣
        /// </summary>
        [NonSerialized]
        public static string FieldDisCount = "DisCount";

        /// <summary>
        ///  折扣优惠方案ID
        /// </summary>
        [NonSerialized]
        public static string FieldTicketSaleDiscountID = "TicketSaleDiscountID";

        /// <summary>
        ///  应收金额
        /// </summary>
        [NonSerialized]
        public static string FieldWillMoney = "WillMoney";

        /// <summary>
        ///  优惠金额
        /// </summary>
        [NonSerialized]
        public static string FieldYouHuiMoney = "YouHuiMoney";

        /// <summary>
        ///  实收金额
        /// </summary>
        [NonSerialized]
        public static string FieldRec_Money = "Rec_Money";

        /// <summary>
        ///  有效期始
        /// </summary>
        [NonSerialized]
        public static string FieldBeginDate = "BeginDate";

        /// <summary>
        ///  有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldEndDate = "EndDate";

        /// <summary>
        ///  有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        ///  删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        ///  排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        ///  备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        ///  创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        ///  创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        ///  创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        ///  修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        ///  修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        ///  修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        ///  销售途径
        /// </summary>
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";

        /// <summary>
        ///  售票单位编号
        /// </summary>
        [NonSerialized]
        public static string FieldSocialno = "Socialno";

        /// <summary>
        ///  售票单位名称
        /// </summary>
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";

        /// <summary>
        ///  人脸下发状态
        /// </summary>
        [NonSerialized]
        public static string FieldBPicInEquip = "BPicInEquip";

        /// <summary>
        ///  证件号码
        /// </summary>
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";

        /// <summary>
        ///  是身份证
        /// </summary>
        [NonSerialized]
        public static string FieldBSFZ = "BSFZ";
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public tCardNoAndPeopleEntity()
        {
        }

        /// <summary>
        /// 用DataRow初始化
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tCardNoAndPeopleEntity(DataRow dataRow)
        {
            // Delegates all loading to GetFrom(DataRow), so the row must carry every column named
            // by the Field constants.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 用IDataReader初始化
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tCardNoAndPeopleEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record, so the caller must have called Read() and
            // got true before constructing. The reader's position is not moved here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 用DataTable初始化
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tCardNoAndPeopleEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded. For a null or empty table the new instance
            // keeps every property null, while for a non-empty table it takes the first row's
            // values.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 根据DataTable得到一个实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tCardNoAndPeopleEntity GetSingle(DataTable dataTable)
        {
            // Null and zero-row tables are treated alike and yield null, leaving this instance
            // untouched.
            if (null == dataTable || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop with an immediate break just takes the first row. Any further rows are
                // ignored, so a table with three rows loads only row 0.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
                // Returns this same instance rather than a new one, so calling GetSingle on an
                // existing entity overwrites all its properties in place.
                return this;
            }
        }

        /// <summary>
        /// 将DataTable转换成实体集合
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public List<tCardNoAndPeopleEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle, this method neither reads nor changes the instance it is called
            // on. An empty table gives an empty list, never null.
            List<tCardNoAndPeopleEntity> entityList = new List<tCardNoAndPeopleEntity>();
            // dataTable is dereferenced without a null check, so a null table throws
            // NullReferenceException here rather than returning an empty list.
            foreach (System.Data.DataRow dr in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so list order
                // matches row order and every row must contain all the Field columns. Two rows
                // with the same Id produce two separate entities.
                entityList.Add(new tCardNoAndPeopleEntity(dr));
            }
            return entityList;
        }

        /// <summary>
        /// 用DataRow初始化
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tCardNoAndPeopleEntity GetFrom(DataRow dataRow)
        {
            // Columns are read by name through the Field constants, so column order in the row
            // does not matter, but each name must exist. DataRow's string indexer throws
            // ArgumentException for a missing column, which stops loading part-way with the
            // earlier properties already overwritten.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            PeopleID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPeopleID]);
            // Every value passes through the BaseBusinessLogic converter that matches its property
            // type: ConvertToInt for int?, ConvertToDecimal for decimal?, ConvertToDateTime for
            // DateTime? and ConvertToString for string.
            DisCount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDisCount]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketSaleDiscountID]);
            WillMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldWillMoney]);
            YouHuiMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYouHuiMoney]);
            Rec_Money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_Money]);
            BeginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBeginDate]);
            EndDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndDate]);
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
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            BPicInEquip = BaseBusinessLogic.ConvertToInt(dataRow[FieldBPicInEquip]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            // To add a column, add its backing field, a property with ColumnAttribute, a Field
            // constant and one line in each GetFrom overload, using the converter that matches the
            // property's type.
            BSFZ = BaseBusinessLogic.ConvertToInt(dataRow[FieldBSFZ]);
            // Returns this so the call can be chained. The constructors ignore the return and rely
            // only on the properties being set.
            return this;
        }

        /// <summary>
        /// 用IDataReader初始化
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tCardNoAndPeopleEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors GetFrom(DataRow) column for column but reads the reader's current record.
            // The two overloads must be kept in step, or entities loaded through a reader and
            // through a DataTable would differ. How a missing column is reported depends on the
            // data provider's indexer.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            PeopleID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPeopleID]);
            DisCount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDisCount]);
            TicketSaleDiscountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketSaleDiscountID]);
            WillMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldWillMoney]);
            YouHuiMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYouHuiMoney]);
            Rec_Money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_Money]);
            BeginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBeginDate]);
            EndDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndDate]);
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
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            BPicInEquip = BaseBusinessLogic.ConvertToInt(dataReader[FieldBPicInEquip]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            BSFZ = BaseBusinessLogic.ConvertToInt(dataReader[FieldBSFZ]);
            // The reader is neither advanced nor closed here, so ownership and disposal stay with
            // the caller.
            return this;
        }
        #endregion

    }
}
