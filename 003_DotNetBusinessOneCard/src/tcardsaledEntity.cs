/*
 * Maps rows of the t_card_saled table onto a serializable object that has one nullable property
 * per column. Public static strings hold the column names. The two GetFrom overloads use those
 * strings as keys to read a DataRow or the current IDataReader record, and they pass each raw
 * value through the matching BaseBusinessLogic converter into its property. The DataRow,
 * IDataReader and DataTable constructors hand off to GetFrom or GetSingle, so construction yields
 * a filled entity. GetList turns a whole table into a list by building a fresh entity per row.
 * Reader loading needs the caller to have advanced the reader onto a row first.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tcardsaledEntity
    /// </summary>
    [Serializable]
    public class tcardsaledEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// tcardsaledEntity
        /// </summary>
        public tcardsaledEntity()
        {
        }

        /// <summary>
        /// tcardsaledEntity
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tcardsaledEntity(DataRow dataRow)
        {
            // Fills every property from the row straight away. If a mapped column is missing, the
            // exception from the DataRow indexer in GetFrom escapes this constructor, so the
            // caller gets no object at all rather than a partly filled one.
            GetFrom(dataRow);
        }

        /// <summary>
        /// tcardsaledEntity
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tcardsaledEntity(IDataReader dataReader)
        {
            	// The reader is used as it stands and is not advanced here. The caller must
            	// already have called Read and got true, or the column lookups in GetFrom have no
            	// current record to read from.
            	GetFrom(dataReader);
        }

        /// <summary>
        /// tcardsaledEntity
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tcardsaledEntity(DataTable dataTable)
        {
            	// The value GetSingle returns is thrown away. A null or empty table therefore
            	// raises no exception: it leaves a new entity whose properties are all still null.
            	// When rows exist, only the first row is loaded.
            	GetSingle(dataTable);
        }

        #region 从DataTable加载单个实体对象GetSingle(DataTable dataTable)
        /// <summary>
        /// 从DataTable加载单个实体对象
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>单个实体对象</returns>
        public tcardsaledEntity GetSingle(DataTable dataTable)
        {
            // Both checks run before Rows is touched. A null table returns null instead of
            // throwing NullReferenceException. An empty table also returns null, and this instance
            // keeps whatever values it already had.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop loads the first row and breaks at once, so it acts as Rows[0] without
            // indexing. With three rows, for example, only the first row's values end up in this
            // instance and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this same instance, now filled, rather than a new object, so the caller gets
            // back the object it called the method on.
            return this;
        }
        #endregion

        #region 从DataTable加载实体列表(List<tcardsaledEntity>GetList(DataTable dataTable))
        /// <summary>
        /// 从DataTable加载实体列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体列表</returns>
        public System.Collections.Generic.List<tcardsaledEntity>GetList(DataTable dataTable)
        {
            // GetList neither reads nor changes this instance. The instance only serves as a way
            // to reach the method, and every entity in the result is built fresh.
            System.Collections.Generic.List<tcardsaledEntity>entityList = new System.Collections.Generic.List<tcardsaledEntity>();
            // No null check comes before Rows, so a null table throws NullReferenceException here.
            // An empty table skips the loop and returns an empty list, not null.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. The list
                // keeps the table's row order: rows A, B and C become entities at indexes 0, 1 and
                // 2. A row missing any mapped column throws, and the list being built is lost.
                entityList.Add(new tcardsaledEntity(dataRow));
            }
            // The list is new on every call and shares no entity with this instance or with the
            // results of earlier calls.
            return entityList;
        }
        #endregion
        #endregion

        #region 静态属性

        /// <summary>
        /// 数据库表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_card_saled";

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";

        /// <summary>
        /// 逻辑卡号
        /// </summary>
        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";

        /// <summary>
        /// 有效期从
        /// </summary>
        [NonSerialized]
        public static string FieldStarttime = "Starttime";

        /// <summary>
        /// 有效期至
        /// </summary>
        [NonSerialized]
        public static string FieldEndtime = "Endtime";

        /// <summary>
        /// 票类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        /// <summary>
        /// 刷卡项目
        /// </summary>
        [NonSerialized]
        public static string FieldEquip_group = "Equip_group";

        /// <summary>
        /// 允许消费次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";

        /// <summary>
        /// 售票状态
        /// </summary>
        [NonSerialized]
        public static string FieldCondition = "Condition";

        /// <summary>
        /// 售票员
        /// </summary>
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";

        /// <summary>
        /// 售票实收金额
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";

        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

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
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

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

        /// <summary>
        /// 检票方式
        /// </summary>
        [NonSerialized]
        public static string FieldCheckTicketType = "CheckTicketType";

        /// <summary>
        /// 次数计量
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimesType = "AllowTimesType";

        /// <summary>
        /// 已使用次数
        /// </summary>
        [NonSerialized]
        public static string FieldUseTimes = "UseTimes";

        /// <summary>
        /// 刷票时间
        /// </summary>
        [NonSerialized]
        public static string FieldCheckTicketDate = "CheckTicketDate";

        /// <summary>
        /// 次数共用标识
        /// </summary>
        [NonSerialized]
        public static string FieldSightarea_ZuHeID = "Sightarea_ZuHeID";

        /// <summary>
        /// 通行类型
        /// </summary>
        [NonSerialized]
        public static string FieldPassType = "PassType";

        /// <summary>
        /// 售票提成
        /// </summary>
        [NonSerialized]
        public static string FieldSale_TC = "Sale_TC";

        /// <summary>
        /// 消费折扣
        /// </summary>
        [NonSerialized]
        public static string FieldRebate = "Rebate";

        /// <summary>
        /// 操作单号
        /// </summary>
        [NonSerialized]
        public static string FieldOperateID = "OperateID";

        /// <summary>
        /// 价格
        /// </summary>
        [NonSerialized]
        public static string FieldPrice2 = "Price2";

        /// <summary>
        /// 操作类型
        /// </summary>
        [NonSerialized]
        public static string FieldRectype = "Rectype";

        /// <summary>
        /// 售票时间
        /// </summary>
        [NonSerialized]
        public static string FieldSaleDate = "SaleDate";

        #endregion

        #region 私有变量
        /// <summary>
        /// Backing store for the public properties, one field per mapped column. Every value type
        /// here is nullable, so a property can hold no value at all, which is distinct from 0 or a
        /// default date. A new instance made by the parameterless constructor has every one of
        /// these null until GetFrom or a setter assigns it.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private string cardno;
        private string logiccardno;
        /// <summary>
        /// Starttime and Endtime are stored independently of each other. This class never compares
        /// them, so their order is whatever the row or the caller supplied.
        /// </summary>
        private DateTime?starttime;
        private DateTime?endtime;
        /// <summary>
        /// These field names drop the underscores that the property and column names keep: kindNo
        /// backs Kind_no and equipGroup backs Equip_group. The column key used when loading comes
        /// from the static string, not from this field name.
        /// </summary>
        private int?kindNo;
        private int?equipGroup;
        private int?allowtimes;
        private int?condition;
        private string makeuser;
        /// <summary>
        /// Price, like Price2, Sale_TC and Rebate, is decimal? and is loaded through
        /// ConvertToDecimal. This keeps decimal precision instead of using a floating-point type.
        /// </summary>
        private decimal?price;
        private int?orderno;
        private int?sortCode;
        private int?deletionStateCode;
        private int?enabled;
        private string description;
        private DateTime?createOn;
        private string createUserId;
        private string createBy;
        private DateTime?modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private int?checkTicketType;
        private int?allowTimesType;
        private int?useTimes;
        private DateTime?checkTicketDate;
        /// <summary>
        /// sightareaZuHeID backs Sightarea_ZuHeID. Only the property and the column string carry
        /// the underscore.
        /// </summary>
        private int?sightareaZuHeID;
        private int?passType;
        private decimal?saleTC;
        private decimal?rebate;
        private int?operateID;
        private decimal?price2;
        private int?rectype;
        private DateTime?saleDate;
        #endregion

        #region 公共属性

        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int?Id
        {
            // Every property is a plain pass-through to its backing field with no conversion, so
            // the value read back is exactly what GetFrom or the last setter stored.
            get
            {
                return id;
            }
            set
            {
                // The setter only stores the value. It accepts null, zero or a negative number
                // without validation, and it does not write anything to the database.
                id = value;
            }
        }

        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// 票号
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno
        {
            get
            {
                return cardno;
            }
            set
            {
                cardno = value;
            }
        }

        /// <summary>
        /// 逻辑卡号
        /// </summary>
        [Column("Logiccardno", "逻辑卡号")]
        public string Logiccardno
        {
            get
            {
                return logiccardno;
            }
            set
            {
                logiccardno = value;
            }
        }

        /// <summary>
        /// 有效期从
        /// </summary>
        [Column("Starttime", "有效期从")]
        public DateTime?Starttime
        {
            get
            {
                return starttime;
            }
            set
            {
                starttime = value;
            }
        }

        /// <summary>
        /// 有效期至
        /// </summary>
        [Column("Endtime", "有效期至")]
        public DateTime?Endtime
        {
            get
            {
                return endtime;
            }
            set
            {
                endtime = value;
            }
        }

        /// <summary>
        /// 票类
        /// </summary>
        [Column("Kind_no", "票类")]
        public int?Kind_no
        {
            get
            {
                // Kind_no reads kindNo. Renaming the property means keeping FieldKind_no and the
                // Column attribute's first argument in step, because those strings, not the field,
                // carry the column name.
                return kindNo;
            }
            set
            {
                kindNo = value;
            }
        }

        /// <summary>
        /// 刷卡项目
        /// </summary>
        [Column("Equip_group", "刷卡项目")]
        public int?Equip_group
        {
            get
            {
                // Equip_group reads equipGroup. The same rule applies: the static FieldEquip_group
                // string and the attribute argument name the column.
                return equipGroup;
            }
            set
            {
                equipGroup = value;
            }
        }

        /// <summary>
        /// 允许消费次数
        /// </summary>
        [Column("Allowtimes", "允许消费次数")]
        public int?Allowtimes
        {
            get
            {
                return allowtimes;
            }
            set
            {
                allowtimes = value;
            }
        }

        /// <summary>
        /// 售票状态
        /// </summary>
        [Column("Condition", "售票状态")]
        public int?Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
            }
        }

        /// <summary>
        /// 售票员
        /// </summary>
        [Column("Makeuser", "售票员")]
        public string Makeuser
        {
            get
            {
                return makeuser;
            }
            set
            {
                makeuser = value;
            }
        }

        /// <summary>
        /// 售票实收金额
        /// </summary>
        [Column("Price", "售票实收金额")]
        public decimal?Price
        {
            get
            {
                // Price and Price2 are separate columns with separate backing fields, so setting
                // one never changes the other.
                return price;
            }
            set
            {
                price = value;
            }
        }

        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int?Orderno
        {
            get
            {
                return orderno;
            }
            set
            {
                orderno = value;
            }
        }

        /// <summary>
        /// 顺序码
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int?SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value;
            }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int?DeletionStateCode
        {
            get
            {
                // DeletionStateCode is stored as int?, like Enabled. This class attaches no
                // meaning to particular values and loads a row whatever value it holds.
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value;
            }
        }

        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int?Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime?CreateOn
        {
            get
            {
                return createOn;
            }
            set
            {
                createOn = value;
            }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
            set
            {
                createBy = value;
            }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime?ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
            set
            {
                modifiedOn = value;
            }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
            set
            {
                modifiedUserId = value;
            }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }

        /// <summary>
        /// 检票方式
        /// </summary>
        [Column("CheckTicketType", "检票方式")]
        public int?CheckTicketType
        {
            get
            {
                return checkTicketType;
            }
            set
            {
                checkTicketType = value;
            }
        }

        /// <summary>
        /// 次数计量
        /// </summary>
        [Column("AllowTimesType", "次数计量")]
        public int?AllowTimesType
        {
            get
            {
                return allowTimesType;
            }
            set
            {
                allowTimesType = value;
            }
        }

        /// <summary>
        /// 已使用次数
        /// </summary>
        [Column("UseTimes", "已使用次数")]
        public int?UseTimes
        {
            get
            {
                // UseTimes and Allowtimes are independent properties, and no code in this class
                // relates one to the other.
                return useTimes;
            }
            set
            {
                useTimes = value;
            }
        }

        /// <summary>
        /// 刷票时间
        /// </summary>
        [Column("CheckTicketDate", "刷票时间")]
        public DateTime?CheckTicketDate
        {
            get
            {
                return checkTicketDate;
            }
            set
            {
                checkTicketDate = value;
            }
        }

        /// <summary>
        /// 次数共用标识
        /// </summary>
        [Column("Sightarea_ZuHeID", "次数共用标识")]
        public int?Sightarea_ZuHeID
        {
            get
            {
                // Sightarea_ZuHeID reads sightareaZuHeID. Its column string FieldSightarea_ZuHeID
                // keeps the underscore and the mixed case.
                return sightareaZuHeID;
            }
            set
            {
                sightareaZuHeID = value;
            }
        }

        /// <summary>
        /// 通行类型
        /// </summary>
        [Column("PassType", "通行类型")]
        public int?PassType
        {
            get
            {
                return passType;
            }
            set
            {
                passType = value;
            }
        }

        /// <summary>
        /// 售票提成
        /// </summary>
        [Column("Sale_TC", "售票提成")]
        public decimal?Sale_TC
        {
            get
            {
                // Sale_TC reads saleTC and is decimal?, loaded through ConvertToDecimal like the
                // other amount columns.
                return saleTC;
            }
            set
            {
                saleTC = value;
            }
        }

        /// <summary>
        /// 消费折扣
        /// </summary>
        [Column("Rebate", "消费折扣")]
        public decimal?Rebate
        {
            get
            {
                return rebate;
            }
            set
            {
                rebate = value;
            }
        }

        /// <summary>
        /// 操作单号
        /// </summary>
        [Column("OperateID", "操作单号")]
        public int?OperateID
        {
            get
            {
                return operateID;
            }
            set
            {
                operateID = value;
            }
        }

        /// <summary>
        /// 价格
        /// </summary>
        [Column("Price2", "价格")]
        public decimal?Price2
        {
            get
            {
                return price2;
            }
            set
            {
                price2 = value;
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        [Column("Rectype", "操作类型")]
        public int?Rectype
        {
            get
            {
                return rectype;
            }
            set
            {
                rectype = value;
            }
        }

        /// <summary>
        /// 售票时间
        /// </summary>
        [Column("SaleDate", "售票时间")]
        public DateTime?SaleDate
        {
            get
            {
                return saleDate;
            }
            set
            {
                saleDate = value;
            }
        }

        #endregion

        #region 加载数据GetFrom(DataRow dataRow)
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>tcardsaledEntity</returns>
        public tcardsaledEntity GetFrom(DataRow dataRow)
        {
            // Each lookup uses the name from the matching static field, so every one of those
            // columns must exist in the row's table. If one is missing, the DataRow indexer throws
            // ArgumentException, and the assignments already made stay in place, leaving the
            // entity half loaded.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
            // Date columns go through ConvertToDateTime, whole-number columns through
            // ConvertToInt, amounts through ConvertToDecimal and text through ConvertToString.
            // Each line's converter matches its property's type, so changing a property's type
            // means changing its converter line in both GetFrom overloads.
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndtime]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Equip_group = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquip_group]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataRow[FieldCondition]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // DeletionStateCode and Enabled are loaded like any other int column, and no row is
            // skipped or altered because of their values.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The audit columns from CreateOn to ModifiedBy are read from the row like data
            // columns. This method does not fill them from the current time or user.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            CheckTicketType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCheckTicketType]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimesType]);
            UseTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldUseTimes]);
            CheckTicketDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCheckTicketDate]);
            Sightarea_ZuHeID = BaseBusinessLogic.ConvertToInt(dataRow[FieldSightarea_ZuHeID]);
            PassType = BaseBusinessLogic.ConvertToInt(dataRow[FieldPassType]);
            Sale_TC = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSale_TC]);
            Rebate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRebate]);
            OperateID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateID]);
            Price2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice2]);
            Rectype = BaseBusinessLogic.ConvertToInt(dataRow[FieldRectype]);
            // SaleDate is the last column read. No assignment here depends on another, but a
            // missing column stops the sequence at that point.
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDate]);

            // Returning this lets a caller load and use the entity in one expression, such as new
            // tcardsaledEntity().GetFrom(row).
            return this;
        }
        #endregion

        #region 加载数据GetFrom(IDataReader dataReader)
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>tcardsaledEntity</returns>
        public tcardsaledEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column and reads only the reader's current
            // record. Adding a column needs a static name, a field, a property and a line in both
            // overloads; otherwise one load path leaves that property unset.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
            Starttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldStarttime]);
            Endtime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndtime]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Equip_group = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquip_group]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            Condition = BaseBusinessLogic.ConvertToInt(dataReader[FieldCondition]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            // The audit values come straight from the current record, exactly as in the DataRow
            // overload.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            CheckTicketType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCheckTicketType]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimesType]);
            UseTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldUseTimes]);
            CheckTicketDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCheckTicketDate]);
            Sightarea_ZuHeID = BaseBusinessLogic.ConvertToInt(dataReader[FieldSightarea_ZuHeID]);
            PassType = BaseBusinessLogic.ConvertToInt(dataReader[FieldPassType]);
            Sale_TC = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSale_TC]);
            Rebate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRebate]);
            OperateID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateID]);
            Price2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice2]);
            Rectype = BaseBusinessLogic.ConvertToInt(dataReader[FieldRectype]);
            // The reader is neither advanced nor closed here. The caller decides when to call Read
            // again and when to dispose the reader.
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDate]);

            // Returns this same instance so the reader path chains the same way as the DataRow
            // path.
            return this;
        }
        #endregion

    }
}
