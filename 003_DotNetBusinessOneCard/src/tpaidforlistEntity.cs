/*
 * Holds one record of the tpaidforlist table as nullable properties and copies values into them
 * from ADO.NET sources. The constructors that take a DataRow, an IDataReader or a DataTable all
 * end in GetFrom. GetFrom looks up each of the 25 columns by the names in the static Field
 * constants, converts the raw value with a BaseBusinessLogic helper and assigns the matching
 * property. GetSingle fills the current instance from the first row of a table, while GetList
 * builds a new entity per row. The Field constants and both GetFrom overloads must list the same
 * columns for a read to fill every property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 已购票列表:tpaidforlistEntity
    /// </summary>
    [Serializable]
    public class tpaidforlistEntity : BaseEntity
    {
        /// <summary>
        /// Backing field for Id; like every property here, the nullable type lets it hold null as
        /// well as a number.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id 
        {
            get
            {
                return this.id;
            }
            // Plain assignment with no range or null check; whatever GetFrom or a caller passes is
            // stored as is, and the same holds for every setter in this class.
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Code and Name are strings, filled through ConvertToString in both GetFrom overloads.
        /// </summary>
        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]
        public string Code 
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name 
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Orderno is stored as int? while Code and Name are strings; changing this column's type
        /// means changing the converter used for it in both GetFrom overloads.
        /// </summary>
        private int? orderno;
        /// <summary>
        /// 售票单号
        /// </summary>
        [Column("Orderno", "售票单号")]
        public int? Orderno 
        {
            get
            {
                return this.orderno;
            }
            set
            {
                this.orderno = value;
            }
        }

        private string kindNM;
        /// <summary>
        /// 票类名称
        /// </summary>
        [Column("KindNM", "票类名称")]
        public string KindNM 
        {
            get
            {
                return this.kindNM;
            }
            set
            {
                this.kindNM = value;
            }
        }

        /// <summary>
        /// Price and SalePrice are separate decimal? values, each converted with ConvertToDecimal;
        /// nothing in this class derives one from the other or from TotalMoney.
        /// </summary>
        private decimal? price;
        /// <summary>
        /// 售价(结算价)
        /// </summary>
        [Column("Price", "售价(结算价)")]
        public decimal? Price 
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        private decimal? salePrice;
        /// <summary>
        /// 售价(非结算价)
        /// </summary>
        [Column("SalePrice", "售价(非结算价)")]
        public decimal? SalePrice 
        {
            get
            {
                return this.salePrice;
            }
            set
            {
                this.salePrice = value;
            }
        }

        /// <summary>
        /// SaleCount, TicketCount, OneTicketInAll and IDCount are independent integers; this class
        /// keeps no relation between them or with the money totals, so any consistency is left to
        /// the code that sets them.
        /// </summary>
        private int? saleCount;
        /// <summary>
        /// 购买数量
        /// </summary>
        [Column("SaleCount", "购买数量")]
        public int? SaleCount 
        {
            get
            {
                return this.saleCount;
            }
            set
            {
                this.saleCount = value;
            }
        }

        private int? ticketCount;
        /// <summary>
        /// 门票张数
        /// </summary>
        [Column("TicketCount", "门票张数")]
        public int? TicketCount 
        {
            get
            {
                return this.ticketCount;
            }
            set
            {
                this.ticketCount = value;
            }
        }

        private int? oneTicketInAll;
        /// <summary>
        /// 一票多人
        /// </summary>
        [Column("OneTicketInAll", "一票多人")]
        public int? OneTicketInAll 
        {
            get
            {
                return this.oneTicketInAll;
            }
            set
            {
                this.oneTicketInAll = value;
            }
        }

        /// <summary>
        /// TotalMoney and TotalMoney2 are stored exactly as read or assigned; no computation here
        /// links them to Price times SaleCount.
        /// </summary>
        private decimal? totalMoney;
        /// <summary>
        /// 实收金额
        /// </summary>
        [Column("TotalMoney", "实收金额")]
        public decimal? TotalMoney 
        {
            get
            {
                return this.totalMoney;
            }
            set
            {
                this.totalMoney = value;
            }
        }

        private decimal? totalMoney2;
        /// <summary>
        /// 优惠金额
        /// </summary>
        [Column("TotalMoney2", "优惠金额")]
        public decimal? TotalMoney2 
        {
            get
            {
                return this.totalMoney2;
            }
            set
            {
                this.totalMoney2 = value;
            }
        }

        private int? idCount;
        /// <summary>
        /// 证件数
        /// </summary>
        [Column("IDCount", "证件数")]
        public int? IDCount 
        {
            get
            {
                return this.idCount;
            }
            set
            {
                this.idCount = value;
            }
        }

        /// <summary>
        /// Kindno holds an integer while KindNM holds text; the class keeps both side by side
        /// without checking that they agree.
        /// </summary>
        private int? kindno;
        /// <summary>
        /// 票类ID
        /// </summary>
        [Column("Kindno", "票类ID")]
        public int? Kindno 
        {
            get
            {
                return this.kindno;
            }
            set
            {
                this.kindno = value;
            }
        }

        /// <summary>
        /// Enabled and DeletionStateCode are int? rather than bool, so they carry whatever integer
        /// ConvertToInt produces from the column.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled 
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        private int? deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode 
        {
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }

        private int? sortCode;
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode 
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }

        private string description;
        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description 
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// The fields from CreateOn through ModifiedBy are set only by GetFrom or by callers;
        /// nothing in this class stamps times or user ids when a record is created or changed.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn 
        {
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }

        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId 
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }

        private string createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy 
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }

        private DateTime? modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn 
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }

        private string modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId 
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }

        private string modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy 
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }

        /// <summary>
        /// SaleDate is the last property and the last column both GetFrom overloads read.
        /// </summary>
        private DateTime? saleDate;
        /// <summary>
        /// 售票时间
        /// </summary>
        [Column("SaleDate", "售票时间")]
        public DateTime? SaleDate 
        {
            get
            {
                return this.saleDate;
            }
            set
            {
                this.saleDate = value;
            }
        }



        #region 构造函数
        /// <summary>
        /// Leaves every property null; a caller can fill it by hand or later with GetFrom.
        /// </summary>
        public tpaidforlistEntity()
        {
        }

        /// <summary>
        /// Copies the row's columns into the new instance; if the row's table lacks any of the 25
        /// named columns, the DataRow indexer throws ArgumentException and construction fails.
        /// </summary>
        public tpaidforlistEntity(System.Data.DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record, so the caller must already have moved to a row
        /// with Read; the reader is neither advanced nor closed here.
        /// </summary>
        public tpaidforlistEntity(System.Data.IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// 从DataTable转换
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tpaidforlistEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded, so for a null or empty table the
            // constructor still yields an instance, with all properties null, rather than null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从取DataTable中取单实体
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体</returns>
        public tpaidforlistEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with no rows returns null and leaves this instance unchanged.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is copied: the break ends the loop after one GetFrom call, so a
            // table of 3 rows fills this instance from row 0 and ignores rows 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, not a new object; calling GetSingle again with
            // another table overwrites all 25 properties.
            return this;
        }

        /// <summary>
        /// 从DataTable中获取实体列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体列表</returns>
        public List<tpaidforlistEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh list on each call, and an empty table gives an empty list. The table
            // must not be null: reading Rows on a null reference throws NullReferenceException.
            List<tpaidforlistEntity> tpaidforlistEntityList = new List<tpaidforlistEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so 3 rows yield 3
                // independent objects and this instance itself is not modified.
                tpaidforlistEntity tpaidforlistEntity = new tpaidforlistEntity(dataRow);
                tpaidforlistEntityList.Add(tpaidforlistEntity);
            }
            return tpaidforlistEntityList;
        }
        #endregion

        #region 从DataRow中获取单实体
        /// <summary>
        /// 从DataRow中获取单实体
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>实体</returns>
        public tpaidforlistEntity GetFrom(DataRow dataRow)
        {
            // Each assignment indexes the row by its static Field constant and passes the raw
            // value through the BaseBusinessLogic converter that matches the property's type:
            // ConvertToInt, ConvertToString, ConvertToDecimal or ConvertToDateTime. The converter,
            // not the row's stored type, decides what the property receives. Assignments run in
            // order, so an exception on one column leaves the earlier properties already
            // overwritten.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            KindNM = BaseBusinessLogic.ConvertToString(dataRow[FieldKindNM]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            SalePrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSalePrice]);
            SaleCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaleCount]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketCount]);
            OneTicketInAll = BaseBusinessLogic.ConvertToInt(dataRow[FieldOneTicketInAll]);
            TotalMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalMoney]);
            TotalMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalMoney2]);
            IDCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldIDCount]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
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
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaleDate]);
            // Returns this so the call can be chained, as in new
            // tpaidforlistEntity().GetFrom(row).
            return this;
        }
        #endregion

        #region 从DataReader中获取实体
        /// <summary>
        /// 从DataReader中获取实体
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>实体</returns>
        public tpaidforlistEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column and in the same order; a column added
            // to one overload must be added to the other, or entities read through readers and
            // through rows will differ.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            KindNM = BaseBusinessLogic.ConvertToString(dataReader[FieldKindNM]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            SalePrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSalePrice]);
            SaleCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaleCount]);
            TicketCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketCount]);
            OneTicketInAll = BaseBusinessLogic.ConvertToInt(dataReader[FieldOneTicketInAll]);
            TotalMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalMoney]);
            TotalMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalMoney2]);
            IDCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldIDCount]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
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
            SaleDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaleDate]);
            // Returns this; the reader stays on the same record, so the caller advances it with
            // Read before the next call.
            return this;
        }
        #endregion

        #region 表名
        /// <summary>
        /// Table name for this entity; like the column names below, it is a public mutable static
        /// shared by every instance.
        /// </summary>
        [field: NonSerialized]
        public static string TableName = @"tpaidforlist";
        #endregion

        #region 列名
        /// <summary>
        /// Column names used by both GetFrom overloads as indexer keys. They are read on each call,
        /// so reassigning one, for example FieldId, changes which column every later GetFrom reads
        /// into Id for all instances. Each value equals the first argument of the Column attribute
        /// on the matching property.
        /// </summary>
        [field: NonSerialized]
        public static string FieldId = @"Id";

        [field: NonSerialized]
        public static string FieldCode = @"Code";

        [field: NonSerialized]
        public static string FieldName = @"Name";

        [field: NonSerialized]
        public static string FieldOrderno = @"Orderno";

        [field: NonSerialized]
        public static string FieldKindNM = @"KindNM";

        [field: NonSerialized]
        public static string FieldPrice = @"Price";

        [field: NonSerialized]
        public static string FieldSalePrice = @"SalePrice";

        [field: NonSerialized]
        public static string FieldSaleCount = @"SaleCount";

        [field: NonSerialized]
        public static string FieldTicketCount = @"TicketCount";

        [field: NonSerialized]
        public static string FieldOneTicketInAll = @"OneTicketInAll";

        /// <summary>
        /// TotalMoney2 keeps the digit suffix from its column name, so the property, the constant
        /// and the column must all be renamed together.
        /// </summary>
        [field: NonSerialized]
        public static string FieldTotalMoney = @"TotalMoney";

        [field: NonSerialized]
        public static string FieldTotalMoney2 = @"TotalMoney2";

        [field: NonSerialized]
        public static string FieldIDCount = @"IDCount";

        [field: NonSerialized]
        public static string FieldKindno = @"Kindno";

        [field: NonSerialized]
        public static string FieldEnabled = @"Enabled";

        [field: NonSerialized]
        public static string FieldDeletionStateCode = @"DeletionStateCode";

        [field: NonSerialized]
        public static string FieldSortCode = @"SortCode";

        [field: NonSerialized]
        public static string FieldDescription = @"Description";

        [field: NonSerialized]
        public static string FieldCreateOn = @"CreateOn";

        [field: NonSerialized]
        public static string FieldCreateUserId = @"CreateUserId";

        [field: NonSerialized]
        public static string FieldCreateBy = @"CreateBy";

        [field: NonSerialized]
        public static string FieldModifiedOn = @"ModifiedOn";

        [field: NonSerialized]
        public static string FieldModifiedUserId = @"ModifiedUserId";

        [field: NonSerialized]
        public static string FieldModifiedBy = @"ModifiedBy";

        /// <summary>
        /// SaleDate is the last of the 25 column constants; each constant has a matching property
        /// and a line in both GetFrom overloads.
        /// </summary>
        [field: NonSerialized]
        public static string FieldSaleDate = @"SaleDate";

        #endregion
    }
}
