/*
 * Holds one row of the PurchaseInStockMain table as an object with one nullable or string property
 * per column, and copies database rows into it. Each constructor that takes data passes it to
 * GetFrom or GetSingle. GetFrom reads every column by the name held in the matching static Field*
 * string and converts the raw value with a BaseBusinessLogic.ConvertTo* helper chosen by the
 * property's type. GetSingle fills the current instance from the first row of a table, while
 * GetList builds a new instance for each row through the DataRow constructor. All instances share
 * the static Field* names and TableName, so the column mapping depends on the values those fields
 * hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 采购入库单 PurchaseInStockMain 进销存-采购入库单
	/// </summary>
	[Serializable]
	public class PurchaseInStockMainEntity : BaseEntity
	{
        #region GetEntity

        ///<summary>
        ///主键
        ///</summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// Backing store for Id. It stays null until it is assigned or filled from a row, and the
        /// setter stores any value without checks.
        /// </summary>
        private int? id;
        ///<summary>
        ///编号
        ///</summary>
        [ColumnAttribute("Code", "编号")]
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
        private string code;
        ///<summary>
        ///名称
        ///</summary>
        [ColumnAttribute("Name", "名称")]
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
        private string name;
        ///<summary>
        ///采购类型
        ///</summary>
        [ColumnAttribute("OperType", "采购类型")]
        public int? OperType
        {
            get
            {
                return operType;
            }
            set
            {
                operType = value;
            }
        }
        /// <summary>
        /// OperType is stored as a plain nullable int, and no set of allowed values is enforced
        /// anywhere in this class.
        /// </summary>
        private int? operType;
        ///<summary>
        ///下单时间
        ///</summary>
        [ColumnAttribute("OperateDT", "下单时间")]
        public DateTime? OperateDT
        {
            get
            {
                return operateDT;
            }
            set
            {
                operateDT = value;
            }
        }
        private DateTime? operateDT;
        ///<summary>
        ///下单人员
        ///</summary>
        [ColumnAttribute("Operator", "下单人员")]
        public int? Operator
        {
            get
            {
                return operatorId;
            }
            set
            {
                operatorId = value;
            }
        }
        /// <summary>
        /// Named operatorId rather than operator because operator is a reserved C# keyword and
        /// cannot be used as a plain identifier.
        /// </summary>
        private int? operatorId;
        ///<summary>
        ///供应商
        ///</summary>
        [ColumnAttribute("GongYingID", "供应商")]
        public int? GongYingID
        {
            get
            {
                return gongYingID;
            }
            set
            {
                gongYingID = value;
            }
        }
        /// <summary>
        /// GongYingID, CanKuID and ShopID hold only integer keys; nothing here checks that the
        /// referenced supplier, warehouse or shop exists.
        /// </summary>
        private int? gongYingID;
        ///<summary>
        ///总店仓库
        ///</summary>
        [ColumnAttribute("CanKuID", "总店仓库")]
        public int? CanKuID
        {
            get
            {
                return canKuID;
            }
            set
            {
                canKuID = value;
            }
        }
        private int? canKuID;
        ///<summary>
        ///门店
        ///</summary>
        [ColumnAttribute("ShopID", "门店")]
        public int? ShopID
        {
            get
            {
                return shopID;
            }
            set
            {
                shopID = value;
            }
        }
        private int? shopID;
        ///<summary>
        ///应支付金额
        ///</summary>
        [ColumnAttribute("PayMoney1", "应支付金额")]
        public decimal? PayMoney1
        {
            get
            {
                return payMoney1;
            }
            set
            {
                payMoney1 = value;
            }
        }
        /// <summary>
        /// PayMoney1 and PayMoney2 are separate decimal? fields, and the entity keeps whatever
        /// amounts it is given, including null or negative values.
        /// </summary>
        private decimal? payMoney1;
        ///<summary>
        ///实际支付金额
        ///</summary>
        [ColumnAttribute("PayMoney2", "实际支付金额")]
        public decimal? PayMoney2
        {
            get
            {
                return payMoney2;
            }
            set
            {
                payMoney2 = value;
            }
        }
        private decimal? payMoney2;
        ///<summary>
        ///备注信息
        ///</summary>
        [ColumnAttribute("Description", "备注信息")]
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
        private string description;
        ///<summary>
        ///有效
        ///</summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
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
        /// Enabled and DeletionStateCode are ints, not bools, so the entity keeps any integer value
        /// exactly as it is given.
        /// </summary>
        private int? enabled;
        ///<summary>
        ///删除标记
        ///</summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value;
            }
        }
        private int? deletionStateCode;
        ///<summary>
        ///排序码
        ///</summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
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
        private int? sortCode;
        ///<summary>
        ///创建日期
        ///</summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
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
        private DateTime? createOn;
        ///<summary>
        ///创建用户主键
        ///</summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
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
        /// The creating and modifying user keys are held as strings, while Operator above is an
        /// int?, so the two kinds of user reference are not interchangeable without conversion.
        /// </summary>
        private string createUserId;
        ///<summary>
        ///创建用户
        ///</summary>
        [ColumnAttribute("CreateBy", "创建用户")]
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
        private string createBy;
        ///<summary>
        ///修改日期
        ///</summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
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
        private DateTime? modifiedOn;
        ///<summary>
        ///修改用户主键
        ///</summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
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
        private string modifiedUserId;
        ///<summary>
        ///修改用户
        ///</summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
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
        private string modifiedBy;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public PurchaseInStockMainEntity()
        {
        }

        /// <summary>
        /// Fills every property from the row at once. The row's table must contain all 21 column
        /// names, because the DataRow string indexer throws ArgumentException for a column it
        /// lacks.
        /// </summary>
        public PurchaseInStockMainEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have called Read and got
        /// true. This constructor neither advances nor closes the reader, and the caller keeps
        /// ownership of it.
        /// </summary>
        public PurchaseInStockMainEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is discarded. For a null or empty table the constructor
        /// therefore yields an instance whose properties keep their defaults, not a null reference.
        /// </summary>
        public PurchaseInStockMainEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从dataTable中获取单一实体
        /// </summary>
        /// <param name="dataTable">包含数据的表</param>
        /// <returns></returns>
        public PurchaseInStockMainEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first, so Rows is never touched on a null table. In both cases
            // the method returns null instead of this and leaves the instance unchanged.
            if ((null == dataTable) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The loop breaks at once, so only the first row is read. For a table of 3 rows, row 0
            // fills the properties and rows 1 and 2 are ignored.
            foreach (DataRow dr in dataTable.Rows)
            {
                GetFrom(dr);
                break;
            }
            // Returns the same instance the method was called on, now filled from the first row.
            return this;
        }

        /// <summary>
        /// 从dataTable中返回一组实体对象
        /// </summary>
        /// <param name="dataTable">包含集合的表</param>
        /// <returns></returns>
        public List<PurchaseInStockMainEntity> GetList(DataTable dataTable)
        {
            // GetList does not read or change the current instance, which serves only as a way to
            // call the method; each row gets its own new entity.
            List<PurchaseInStockMainEntity> entities = new List<PurchaseInStockMainEntity>();
            // Unlike GetSingle, this method has no null test, so a null table throws
            // NullReferenceException on Rows. An empty table gives an empty list, and for 3 rows
            // the list holds 3 entities in row order.
            foreach (DataRow dr in dataTable.Rows)
            {
                // Uses the DataRow constructor, which calls GetFrom, so each list element is
                // mapped exactly as a single row would be.
                entities.Add(new PurchaseInStockMainEntity(dr));
            }
            return entities;
        }

        /// <summary>
        /// 从DataRow中获取实体
        /// </summary>
        /// <param name="dataRow">包含数据的行</param>
        public PurchaseInStockMainEntity GetFrom(DataRow dataRow)
        {
            // Each assignment overwrites a property, so calling GetFrom again on a used instance
            // replaces all 21 values. The column names come from the static Field* fields as they
            // stand at call time.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            // Date columns go through ConvertToDateTime, decimal columns through ConvertToDecimal,
            // and text columns through ConvertToString, so the helper chosen for a new column must
            // match the property's type.
            OperateDT = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOperateDT]);
            Operator = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperator]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGongYingID]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuID]);
            ShopID = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopID]);
            // The two amounts are converted independently, and nothing here checks PayMoney2
            // against PayMoney1.
            PayMoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPayMoney1]);
            PayMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPayMoney2]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            // DeletionStateCode is read like any other column, so rows marked as deleted are still
            // mapped; no value is filtered out here.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets the constructors and GetSingle reuse the method and lets callers
            // chain further calls on the filled instance.
            return this;
        }

        /// <summary>
        /// 从DataReader中获取实体
        /// </summary>
        /// <param name="dataReader">包含数据的读取器</param>
        public PurchaseInStockMainEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column order and converters as the DataRow overload. A change to one
            // mapping must be made in both methods, or rows and readers will fill the entity
            // differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            OperateDT = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOperateDT]);
            Operator = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperator]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGongYingID]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuID]);
            ShopID = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopID]);
            PayMoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPayMoney1]);
            PayMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPayMoney2]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            // As in the DataRow overload, the deletion mark is copied as it is and no record is
            // skipped because of it.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns the filled instance and leaves the reader on the same record, so a loop that
            // builds one entity per record must call Read itself.
            return this;
        }

        #region 属性

        /// <summary>
        /// 该对象所对应的表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "PurchaseInStockMain";
        /// <summary>
        /// 该对象所对应的表的主键是否是自增长的
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #endregion

        #region 自定义属性构造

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
        /// 采购类型
        /// </summary>
        [NonSerialized]
        public static string FieldOperType = "OperType";
        /// <summary>
        /// 下单时间
        /// </summary>
        [NonSerialized]
        public static string FieldOperateDT = "OperateDT";
        /// <summary>
        /// 下单人员
        /// </summary>
        [NonSerialized]
        public static string FieldOperator = "Operator";
        /// <summary>
        /// 供应商
        /// </summary>
        [NonSerialized]
        public static string FieldGongYingID = "GongYingID";
        /// <summary>
        /// 总店仓库
        /// </summary>
        [NonSerialized]
        public static string FieldCanKuID = "CanKuID";
        /// <summary>
        /// 门店
        /// </summary>
        [NonSerialized]
        public static string FieldShopID = "ShopID";
        /// <summary>
        /// 应支付金额
        /// </summary>
        [NonSerialized]
        public static string FieldPayMoney1 = "PayMoney1";
        /// <summary>
        /// 实际支付金额
        /// </summary>
        [NonSerialized]
        public static string FieldPayMoney2 = "PayMoney2";
        /// <summary>
        /// 备注信息
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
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
        #endregion
    }
}
