/*
 * Copies one record of the tFaPiaoUseRecord table into a serializable entity with 26 nullable
 * properties, reading from either a DataRow or an IDataReader. Column names are held in public
 * static Field* strings. GetFrom uses them as indexer keys, and they repeat the first
 * ColumnAttribute argument on each property. GetSingle and the DataTable constructor fill the
 * current instance from the first row only, while GetList builds a fresh entity for each row
 * through the DataRow constructor. Every value passes through the BaseBusinessLogic conversion
 * helper that matches the property's type. Adding a column therefore means adding a name string, a
 * property and a line in both GetFrom overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaPiaoUseRecordEntity
    /// This class is tFaPiaoUseRecord's entity.
    /// </summary> 
    [Serializable]
    public class tFaPiaoUseRecordEntity: BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// tFaPiaoUseRecord - 发票统一管理
        /// </summary>
        public tFaPiaoUseRecordEntity()
        {
        }

        /// <summary>
        /// Builds an entity from a single DataRow by handing it to GetFrom. The row's table must
        /// contain every column named by the Field* strings, or the DataRow indexer throws before
        /// construction completes.
        /// </summary>
        public tFaPiaoUseRecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the record the reader is currently positioned on, so the caller must already have
        /// called Read and got true. GetFrom only uses the indexer, so the reader is neither
        /// advanced nor closed here.
        /// </summary>
        public tFaPiaoUseRecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Fills this instance from the first row through GetSingle and discards the return value.
        /// A null or empty table therefore does not fail here; it leaves every property at its null
        /// default.
        /// </summary>
        public tFaPiaoUseRecordEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        #endregion

        #region 获取指定实体
        /// <summary>
        /// 获取单个实体
        /// </summary>
        public tFaPiaoUseRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows are treated alike: nothing is copied and
            // null comes back, so callers must check the result before using it.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // The loop with an immediate break takes only Rows[0]. For a table of three rows, the
            // first is copied and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Overwrites this instance in place rather than creating a new entity, so values
                // loaded earlier are replaced column by column.
                this.GetFrom(dataRow);
                break;
            }

            // Returns the same instance it was called on, so new
            // tFaPiaoUseRecordEntity().GetSingle(table) gives either that filled entity or null.
            return this;
        }

        /// <summary>
        /// 获取实体列表
        /// </summary>
        public List<tFaPiaoUseRecordEntity> GetList(DataTable dataTable)
        {
            // Unlike GetSingle, there is no null check here, so dataTable must not be null. An
            // empty table yields an empty list. The instance this is called on is neither read nor
            // changed.
            List<tFaPiaoUseRecordEntity> entitys = new List<tFaPiaoUseRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
            	// Each row gets its own entity through the DataRow constructor, so the list order
            	// follows the table's row order and no two elements share state. For example, five
            	// rows produce five independent entities.
            	entitys.Add(new tFaPiaoUseRecordEntity(dataRow));
            }
            // For any non-null table the result is a list, never null, so callers can iterate it
            // without a check.
            return entitys;
        }
        #endregion

        #region 从DataRow中填充数据
        /// <summary>
        /// 从DataRow中填充数据
        /// </summary>
        public tFaPiaoUseRecordEntity GetFrom(DataRow dataRow)
        {
            // Each column is fetched by the name held in its Field* string and converted by the
            // helper that fits the property's type. Int? properties go through ConvertToInt,
            // strings through ConvertToString, DateTime? properties through ConvertToDateTime and
            // Taxmoney through ConvertToDecimal. What happens for DBNull or unconvertible values
            // is decided inside those helpers, not here.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            ApplySys = BaseBusinessLogic.ConvertToInt(dataRow[FieldApplySys]);
            // ApplyActiveDate and ApplyDate come from separate columns and are read independently;
            // nothing here orders or compares the two times.
            ApplyActiveDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyActiveDate]);
            ApplyDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldApplyDate]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxcode]);
            ApplyStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldApplyStatus]);
            AuditStatus = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditStatus]);
            KPType = BaseBusinessLogic.ConvertToInt(dataRow[FieldKPType]);
            BuyerCode = BaseBusinessLogic.ConvertToString(dataRow[FieldBuyerCode]);
            BuyerName = BaseBusinessLogic.ConvertToString(dataRow[FieldBuyerName]);
            Drawer = BaseBusinessLogic.ConvertToString(dataRow[FieldDrawer]);
            // Taxmoney is the only decimal column, so it is the one value routed through
            // ConvertToDecimal.
            Taxmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTaxmoney]);
            OrderType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderType]);
            Ticketcount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketcount]);
            // Enabled, DeletionStateCode and SortCode are copied as plain integers. No filtering
            // on them happens here, so a row is loaded whatever these columns hold.
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The audit columns from CreateOn to ModifiedBy are loaded like any other value.
            // Nothing in this class stamps times or users, so they show exactly what the row
            // holds.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns this, so the call can be chained or used directly as an expression.
            return this;
        }

        /// <summary>
        /// Repeats the DataRow overload column for column. The two must keep the same names and
        /// helpers, or an entity loaded from a reader would differ from one loaded from a table. A
        /// column name missing from the result set makes the reader's indexer throw.
        /// </summary>
        public tFaPiaoUseRecordEntity GetFrom(IDataReader dataReader)
        {
            // Reads from the current record only. Called before Read, or after Read has returned
            // false, the indexer has no row to read from.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            ApplySys = BaseBusinessLogic.ConvertToInt(dataReader[FieldApplySys]);
            ApplyActiveDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldApplyActiveDate]);
            ApplyDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldApplyDate]);
            Taxcode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxcode]);
            ApplyStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldApplyStatus]);
            AuditStatus = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditStatus]);
            KPType = BaseBusinessLogic.ConvertToInt(dataReader[FieldKPType]);
            BuyerCode = BaseBusinessLogic.ConvertToString(dataReader[FieldBuyerCode]);
            BuyerName = BaseBusinessLogic.ConvertToString(dataReader[FieldBuyerName]);
            Drawer = BaseBusinessLogic.ConvertToString(dataReader[FieldDrawer]);
            Taxmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTaxmoney]);
            OrderType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderType]);
            Ticketcount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketcount]);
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
            // Returns this, as the DataRow overload does, so the two overloads can be swapped
            // without changing the caller.
            return this;
        }
        #endregion

        #region 表结构信息
        #region 表名
        /// <summary>
        ///tFaPiaoUseRecord
        /// </summary>
        [NonSerialized]
        public static string TableName = "tFaPiaoUseRecord";
        #endregion

        #region 主键是否Identity
        /// <summary>
        /// 主键是否Identity
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        #endregion

        #region 列名
        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 开票入口
        /// </summary>
        [NonSerialized]
        public static string FieldApplySys = "ApplySys";

        /// <summary>
        /// 申请生效时间
        /// </summary>
        [NonSerialized]
        public static string FieldApplyActiveDate = "ApplyActiveDate";

        /// <summary>
        /// 申请开票时间
        /// </summary>
        [NonSerialized]
        public static string FieldApplyDate = "ApplyDate";

        /// <summary>
        /// 发票二维码
        /// </summary>
        [NonSerialized]
        public static string FieldTaxcode = "Taxcode";

        /// <summary>
        /// 开票状态
        /// </summary>
        [NonSerialized]
        public static string FieldApplyStatus = "ApplyStatus";

        /// <summary>
        /// 审核状态
        /// </summary>
        [NonSerialized]
        public static string FieldAuditStatus = "AuditStatus";

        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldKPType = "KPType";

        /// <summary>
        /// 购方税号
        /// </summary>
        [NonSerialized]
        public static string FieldBuyerCode = "BuyerCode";

        /// <summary>
        /// 购方单位名称
        /// </summary>
        [NonSerialized]
        public static string FieldBuyerName = "BuyerName";

        /// <summary>
        /// 开票人
        /// </summary>
        [NonSerialized]
        public static string FieldDrawer = "Drawer";

        /// <summary>
        /// 开票金额
        /// </summary>
        [NonSerialized]
        public static string FieldTaxmoney = "Taxmoney";

        /// <summary>
        /// 订单种类
        /// </summary>
        [NonSerialized]
        public static string FieldOrderType = "OrderType";

        /// <summary>
        /// 开票门票数量
        /// </summary>
        [NonSerialized]
        public static string FieldTicketcount = "Ticketcount";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除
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
        /// 主键
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Stays null on a new entity until GetFrom assigns it, which lets code tell an
            // unloaded key from the value zero.
            get{ return id; }
            set{ id = value;}
        }
        /// <summary>
        /// Like every backing field in this class, this starts null, so the parameterless
        /// constructor yields an entity with no values set.
        /// </summary>
        private int? id = null;

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            // The ColumnAttribute name here matches the FieldName string, but nothing in code
            // links them. A rename must update both, since GetFrom reads by FieldName.
            get{ return name; }
            set{ name = value;}
        }
        private string name = null;

        /// <summary>
        /// 编号
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get{ return code; }
            set{ code = value;}
        }
        private string code = null;

        /// <summary>
        /// 开票入口
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("ApplySys", "开票入口")]
        public int? ApplySys
        {
            // Accessors add no checks, so any integer or null assigned here is stored and returned
            // unchanged.
            get{ return applySys; }
            set{ applySys = value;}
        }
        private int? applySys = null;

        /// <summary>
        /// 申请生效时间
        /// </summary>
        /// <returns>DateTime</returns>
        [ColumnAttribute("ApplyActiveDate", "申请生效时间")]
        public DateTime? ApplyActiveDate
        {
            get{ return applyActiveDate; }
            set{ applyActiveDate = value;}
        }
        private DateTime? applyActiveDate = null;

        /// <summary>
        /// 申请开票时间
        /// </summary>
        /// <returns>DateTime</returns>
        [ColumnAttribute("ApplyDate", "申请开票时间")]
        public DateTime? ApplyDate
        {
            get{ return applyDate; }
            set{ applyDate = value;}
        }
        /// <summary>
        /// Kept apart from applyActiveDate, so either date can be present while the other stays
        /// null.
        /// </summary>
        private DateTime? applyDate = null;

        /// <summary>
        /// 发票二维码
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("Taxcode", "发票二维码")]
        public string Taxcode
        {
            get{ return taxcode; }
            set{ taxcode = value;}
        }
        private string taxcode = null;

        /// <summary>
        /// 开票状态
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("ApplyStatus", "开票状态")]
        public int? ApplyStatus
        {
            // Stored as a raw int? value; this class defines no named set of allowed codes and
            // accepts any integer.
            get{ return applyStatus; }
            set{ applyStatus = value;}
        }
        private int? applyStatus = null;

        /// <summary>
        /// 审核状态
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("AuditStatus", "审核状态")]
        public int? AuditStatus
        {
            // Independent of ApplyStatus. Setting one never touches the other, so keeping the two
            // consistent is up to the caller.
            get{ return auditStatus; }
            set{ auditStatus = value;}
        }
        private int? auditStatus = null;

        /// <summary>
        /// 售票单号
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("KPType", "售票单号")]
        public int? KPType
        {
            // The backing field for this property is kpType; renaming either one means updating
            // the getter and setter together.
            get{ return kpType; }
            set{ kpType = value;}
        }
        private int? kpType = null;

        /// <summary>
        /// 购方税号
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("BuyerCode", "购方税号")]
        public string BuyerCode
        {
            // Filled from the BuyerCode column as text, so leading zeros or letters in the stored
            // value are kept as given.
            get{ return buyerCode; }
            set{ buyerCode = value;}
        }
        private string buyerCode = null;

        /// <summary>
        /// 购方单位名称
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("BuyerName", "购方单位名称")]
        public string BuyerName
        {
            get{ return buyerName; }
            set{ buyerName = value;}
        }
        private string buyerName = null;

        /// <summary>
        /// 开票人
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("Drawer", "开票人")]
        public string Drawer
        {
            get{ return drawer; }
            set{ drawer = value;}
        }
        private string drawer = null;

        /// <summary>
        /// 开票金额
        /// </summary>
        /// <returns>Decimal</returns>
        [ColumnAttribute("Taxmoney", "开票金额")]
        public decimal? Taxmoney
        {
            // A nullable decimal keeps an absent amount distinct from an amount of 0.00.
            get{ return taxmoney; }
            set{ taxmoney = value;}
        }
        private decimal? taxmoney = null;

        /// <summary>
        /// 订单种类
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("OrderType", "订单种类")]
        public int? OrderType
        {
            get{ return orderType; }
            set{ orderType = value;}
        }
        private int? orderType = null;

        /// <summary>
        /// 开票门票数量
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("Ticketcount", "开票门票数量")]
        public int? Ticketcount
        {
            // No range check: zero or negative counts are stored exactly as assigned.
            get{ return ticketcount; }
            set{ ticketcount = value;}
        }
        private int? ticketcount = null;

        /// <summary>
        /// 有效
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get{ return enabled; }
            set{ enabled = value;}
        }
        private int? enabled = null;

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            // Changing this value only changes the object. Nothing here writes back to the table
            // or hides the entity from GetList.
            get{ return deletionStateCode; }
            set{ deletionStateCode = value;}
        }
        private int? deletionStateCode = null;

        /// <summary>
        /// 排序码
        /// </summary>
        /// <returns>Int</returns>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            // Only holds the value; this class never sorts by it, and GetList keeps table order
            // instead.
            get{ return sortCode; }
            set{ sortCode = value;}
        }
        private int? sortCode = null;

        /// <summary>
        /// 备注
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get{ return description; }
            set{ description = value;}
        }
        private string description = null;

        /// <summary>
        /// 创建日期
        /// </summary>
        /// <returns>DateTime</returns>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // Assigned only from the row or by a caller; the setter records no time of its own.
            get{ return createOn; }
            set{ createOn = value;}
        }
        private DateTime? createOn = null;

        /// <summary>
        /// 创建用户主键
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            // Held as a string, not an int?, so it is read through ConvertToString rather than
            // ConvertToInt.
            get{ return createUserId; }
            set{ createUserId = value;}
        }
        private string createUserId = null;

        /// <summary>
        /// 创建用户
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get{ return createBy; }
            set{ createBy = value;}
        }
        private string createBy = null;

        /// <summary>
        /// 修改日期
        /// </summary>
        /// <returns>DateTime</returns>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            // Like CreateOn, this changes only by assignment and does not update when other
            // properties are set.
            get{ return modifiedOn; }
            set{ modifiedOn = value;}
        }
        private DateTime? modifiedOn = null;

        /// <summary>
        /// 修改用户主键
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get{ return modifiedUserId; }
            set{ modifiedUserId = value;}
        }
        private string modifiedUserId = null;

        /// <summary>
        /// 修改用户
        /// </summary>
        /// <returns>String</returns>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get{ return modifiedBy; }
            set{ modifiedBy = value;}
        }
        /// <summary>
        /// Last backing field. The getter and setter pairs above add no validation, so any value,
        /// including null, is stored as given.
        /// </summary>
        private string modifiedBy = null;
        #endregion
        #endregion
    }
}
