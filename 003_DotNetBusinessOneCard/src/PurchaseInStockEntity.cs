/*
 * Holds one purchase-into-stock record as nullable typed properties, one per column of the table
 * named by TableName, and fills them from ADO.NET results. Each constructor that takes data hands
 * off to GetFrom or GetSingle. GetFrom reads every column by the name held in the matching static
 * Field string and passes the raw value through the BaseBusinessLogic conversion helper for that
 * property's type. GetSingle fills the current instance from the first row of a table, while
 * GetList builds a separate new instance for each row. The static column-name strings are shared
 * by all instances, so changing one changes the lookup everywhere.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 采购入库
    /// </summary>
    [System.SerializableAttribute()]
    public class PurchaseInStockEntity : BaseEntity
    {
        #region 属性

        #region Id
        /// <summary>
        /// Nullable so that an entity made with the default constructor has no key until one is
        /// assigned or read in. The static keyIsIdentity flag is set to true for this column.
        /// </summary>
        private int? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Every getter and setter in this class is a plain pass-through with no validation,
            // conversion or change notification. Assigning a property directly and filling it
            // through GetFrom therefore leave the entity in the same kind of state.
            get
            {
            	return this._id;
            }
            set
            {
            	this._id = value;
            }
        }
        #endregion

        #region Code
        /// <summary>
        /// Held as free text; nothing in this class checks its format, length or uniqueness.
        /// </summary>
        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            // The first argument of each ColumnAttribute matches the Field string that GetFrom
            // uses for the same property. Renaming one without the other makes the two disagree.
            get
            {
            	return this._code;
            }
            set
            {
            	this._code = value;
            }
        }
        #endregion

        #region Name
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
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
        #endregion

        #region MainID
        /// <summary>
        /// Links this line to a purchase order id by number only; the class never loads or checks
        /// the order itself.
        /// </summary>
        private int? _mainid;
        /// <summary>
        /// 采购单ID
        /// </summary>
        [ColumnAttribute("MainID", "采购单ID")]
        public int? MainID
        {
            get
            {
            	return this._mainid;
            }
            set
            {
            	this._mainid = value;
            }
        }
        #endregion

        #region Kindno
        /// <summary>
        /// Read with ConvertToInt, so the column is expected to hold a whole-number id for the
        /// purchased goods rather than text.
        /// </summary>
        private int? _kindno;
        /// <summary>
        /// 采购商品ID
        /// </summary>
        [ColumnAttribute("Kindno", "采购商品ID")]
        public int? Kindno
        {
            get
            {
            	return this._kindno;
            }
            set
            {
            	this._kindno = value;
            }
        }
        #endregion

        #region QrCode
        /// <summary>
        /// Stored as text exactly as read, with no parsing of the code's contents.
        /// </summary>
        private string _qrcode;
        /// <summary>
        /// 条码
        /// </summary>
        [ColumnAttribute("QrCode", "条码")]
        public string QrCode
        {
            get
            {
            	return this._qrcode;
            }
            set
            {
            	this._qrcode = value;
            }
        }
        #endregion

        #region OperType
        /// <summary>
        /// A bare integer code. The meaning of each value is decided outside this class, which
        /// stores the code unchanged.
        /// </summary>
        private int? _opertype;
        /// <summary>
        /// 采购类型
        /// </summary>
        [ColumnAttribute("OperType", "采购类型")]
        public int? OperType
        {
            get
            {
            	return this._opertype;
            }
            set
            {
            	this._opertype = value;
            }
        }
        #endregion

        #region GongYingID
        /// <summary>
        /// Supplier reference kept as a number only; no supplier data is fetched here.
        /// </summary>
        private int? _gongyingid;
        /// <summary>
        /// 供应商
        /// </summary>
        [ColumnAttribute("GongYingID", "供应商")]
        public int? GongYingID
        {
            get
            {
            	return this._gongyingid;
            }
            set
            {
            	this._gongyingid = value;
            }
        }
        #endregion

        #region ShopID
        /// <summary>
        /// Store reference kept as a number only; it sits alongside the two store stock snapshots
        /// below.
        /// </summary>
        private int? _shopid;
        /// <summary>
        /// 门店
        /// </summary>
        [ColumnAttribute("ShopID", "门店")]
        public int? ShopID
        {
            get
            {
            	return this._shopid;
            }
            set
            {
            	this._shopid = value;
            }
        }
        #endregion

        #region ShopAmount1
        /// <summary>
        /// The store's stock count before the operation. This class keeps it next to ShopAmount2
        /// but never compares the two or derives one from the other.
        /// </summary>
        private int? _shopamount1;
        /// <summary>
        /// 门店操作前仓库
        /// </summary>
        [ColumnAttribute("ShopAmount1", "门店操作前仓库")]
        public int? ShopAmount1
        {
            get
            {
            	return this._shopamount1;
            }
            set
            {
            	this._shopamount1 = value;
            }
        }
        #endregion

        #region ShopAmount2
        /// <summary>
        /// The store's stock count after the operation; any difference from ShopAmount1 must be
        /// worked out by the caller.
        /// </summary>
        private int? _shopamount2;
        /// <summary>
        /// 门店操作后仓库
        /// </summary>
        [ColumnAttribute("ShopAmount2", "门店操作后仓库")]
        public int? ShopAmount2
        {
            get
            {
            	return this._shopamount2;
            }
            set
            {
            	this._shopamount2 = value;
            }
        }
        #endregion

        #region CanKuID
        /// <summary>
        /// Warehouse reference kept as a number only, paired with the before and after counts that
        /// follow.
        /// </summary>
        private int? _kankuid;
        /// <summary>
        /// 总店仓库
        /// </summary>
        [ColumnAttribute("CanKuID", "总店仓库")]
        public int? CanKuID
        {
            get
            {
            	return this._kankuid;
            }
            set
            {
            	this._kankuid = value;
            }
        }
        #endregion

        #region CanKuAmount1
        /// <summary>
        /// The warehouse stock before the operation, stored as read; nothing here checks it against
        /// CanKuAmount2.
        /// </summary>
        private int? _kankuamount1;
        /// <summary>
        /// 总店仓库操作前库存
        /// </summary>
        [ColumnAttribute("CanKuAmount1", "总店仓库操作前库存")]
        public int? CanKuAmount1
        {
            get
            {
            	return this._kankuamount1;
            }
            set
            {
            	this._kankuamount1 = value;
            }
        }
        #endregion

        #region CanKuAmount2
        /// <summary>
        /// The warehouse stock after the operation. Like the store pair, the class stores both
        /// values and computes no change between them.
        /// </summary>
        private int? _kankuamount2;
        /// <summary>
        /// 总店仓库操作后库存
        /// </summary>
        [ColumnAttribute("CanKuAmount2", "总店仓库操作后库存")]
        public int? CanKuAmount2
        {
            get
            {
            	return this._kankuamount2;
            }
            set
            {
            	this._kankuamount2 = value;
            }
        }
        #endregion

        #region Amount2
        /// <summary>
        /// A count of large pieces that is kept separate from Unit2. If Amount2 is 3 and Unit2 is
        /// 12, the caller must work out the 36 single units; this class stores both numbers as
        /// read.
        /// </summary>
        private int? _amount2;
        /// <summary>
        /// 大件数量
        /// </summary>
        [ColumnAttribute("Amount2", "大件数量")]
        public int? Amount2
        {
            get
            {
            	return this._amount2;
            }
            set
            {
            	this._amount2 = value;
            }
        }
        #endregion

        #region Unit
        /// <summary>
        /// Typed as string and read with ConvertToString, so any numeric use of this value needs
        /// parsing elsewhere.
        /// </summary>
        private string _unit;
        /// <summary>
        /// 大件价格
        /// </summary>
        [ColumnAttribute("Unit", "大件价格")]
        public string Unit
        {
            get
            {
            	return this._unit;
            }
            set
            {
            	this._unit = value;
            }
        }
        #endregion

        #region BuyPrice
        /// <summary>
        /// Uses decimal, so prices keep exact base-ten digits instead of the rounding errors of
        /// binary floating point.
        /// </summary>
        private decimal? _buyprice;
        /// <summary>
        /// 采购价格
        /// </summary>
        [ColumnAttribute("BuyPrice", "采购价格")]
        public decimal? BuyPrice
        {
            get
            {
            	return this._buyprice;
            }
            set
            {
            	this._buyprice = value;
            }
        }
        #endregion

        #region Amount
        /// <summary>
        /// The purchased quantity as a nullable int; a null value stays null rather than being
        /// treated as zero here.
        /// </summary>
        private int? _amount;
        /// <summary>
        /// 采购数量
        /// </summary>
        [ColumnAttribute("Amount", "采购数量")]
        public int? Amount
        {
            get
            {
            	return this._amount;
            }
            set
            {
            	this._amount = value;
            }
        }
        #endregion

        #region Paymoney
        /// <summary>
        /// Stored, not derived. With BuyPrice 2.50 and Amount 4, a caller might expect 10.00, but
        /// this property holds whatever the column held, and nothing here recomputes it.
        /// </summary>
        private decimal? _paymoney;
        /// <summary>
        /// 采购金额
        /// </summary>
        [ColumnAttribute("Paymoney", "采购金额")]
        public decimal? Paymoney
        {
            get
            {
            	return this._paymoney;
            }
            set
            {
            	this._paymoney = value;
            }
        }
        #endregion

        #region Unit2
        /// <summary>
        /// The pack size for large pieces; it is only meaningful together with Amount2, and the
        /// class links the two nowhere.
        /// </summary>
        private int? _unit2;
        /// <summary>
        /// 大件包装数量
        /// </summary>
        [ColumnAttribute("Unit2", "大件包装数量")]
        public int? Unit2
        {
            get
            {
            	return this._unit2;
            }
            set
            {
            	this._unit2 = value;
            }
        }
        #endregion

        #region Operator
        /// <summary>
        /// An integer id, unlike CreateUserId and ModifiedUserId, which are strings. Code that
        /// matches users across these fields must convert one side.
        /// </summary>
        private int? _operator;
        /// <summary>
        /// 下单人员
        /// </summary>
        [ColumnAttribute("Operator", "下单人员")]
        public int? Operator
        {
            get
            {
            	return this._operator;
            }
            set
            {
            	this._operator = value;
            }
        }
        #endregion

        #region OperateDT
        /// <summary>
        /// The ordering time as a nullable DateTime, read with ConvertToDateTime.
        /// </summary>
        private DateTime? _operatedt;
        /// <summary>
        /// 下单时间
        /// </summary>
        [ColumnAttribute("OperateDT", "下单时间")]
        public DateTime? OperateDT
        {
            get
            {
            	return this._operatedt;
            }
            set
            {
            	this._operatedt = value;
            }
        }
        #endregion

        #region ProduceDT
        /// <summary>
        /// Kept as a string and read with ConvertToString, so no date parsing happens here. Sorting
        /// or comparing it compares text, not dates.
        /// </summary>
        private string _producedt;
        /// <summary>
        /// 商品生产日期
        /// </summary>
        [ColumnAttribute("ProduceDT", "商品生产日期")]
        public string ProduceDT
        {
            get
            {
            	return this._producedt;
            }
            set
            {
            	this._producedt = value;
            }
        }
        #endregion

        #region ProValidDT
        /// <summary>
        /// Also a string, so validity checks against a real date must parse it first.
        /// </summary>
        private string _provaliddt;
        /// <summary>
        /// 商品有效期
        /// </summary>
        [ColumnAttribute("ProValidDT", "商品有效期")]
        public string ProValidDT
        {
            get
            {
            	return this._provaliddt;
            }
            set
            {
            	this._provaliddt = value;
            }
        }
        #endregion

        #region ProName
        /// <summary>
        /// Free text, copied as read like the other descriptive fields that follow.
        /// </summary>
        private string _proname;
        /// <summary>
        /// 品牌
        /// </summary>
        [ColumnAttribute("ProName", "品牌")]
        public string ProName
        {
            get
            {
            	return this._proname;
            }
            set
            {
            	this._proname = value;
            }
        }
        #endregion

        #region ProArea
        private string _proarea;
        /// <summary>
        /// 产地
        /// </summary>
        [ColumnAttribute("ProArea", "产地")]
        public string ProArea
        {
            get
            {
            	return this._proarea;
            }
            set
            {
            	this._proarea = value;
            }
        }
        #endregion

        #region ProCompany
        private string _procompany;
        /// <summary>
        /// 企业名称
        /// </summary>
        [ColumnAttribute("ProCompany", "企业名称")]
        public string ProCompany
        {
            get
            {
            	return this._procompany;
            }
            set
            {
            	this._procompany = value;
            }
        }
        #endregion

        #region PiCi
        /// <summary>
        /// The batch number as a nullable int; nothing in this class assigns or increments it.
        /// </summary>
        private int? _pici;
        /// <summary>
        /// 采购批次
        /// </summary>
        [ColumnAttribute("PiCi", "采购批次")]
        public int? PiCi
        {
            get
            {
            	return this._pici;
            }
            set
            {
            	this._pici = value;
            }
        }
        #endregion

        #region Description
        /// <summary>
        /// Free-text remark, copied as read.
        /// </summary>
        private string _description;
        /// <summary>
        /// 备注信息
        /// </summary>
        [ColumnAttribute("Description", "备注信息")]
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
        #endregion

        #region Enabled
        /// <summary>
        /// Typed as int? rather than bool and read with ConvertToInt, so callers compare it against
        /// integer codes.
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
            	return this._enabled;
            }
            set
            {
            	this._enabled = value;
            }
        }
        #endregion

        #region DeletionStateCode
        /// <summary>
        /// A flag only. GetList and GetSingle copy every row whatever its value, so any filtering
        /// of deleted rows has to happen in the query or the caller.
        /// </summary>
        private int? _deletionstatecode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
            	return this._deletionstatecode;
            }
            set
            {
            	this._deletionstatecode = value;
            }
        }
        #endregion

        #region SortCode
        /// <summary>
        /// Ordering hint stored as read; this class does not sort by it.
        /// </summary>
        private int? _sortcode;
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
            	return this._sortcode;
            }
            set
            {
            	this._sortcode = value;
            }
        }
        #endregion

        #region CreateOn
        /// <summary>
        /// Creation time, filled from the row like every other property; the class does not stamp
        /// it itself.
        /// </summary>
        private DateTime? _createon;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
            	return this._createon;
            }
            set
            {
            	this._createon = value;
            }
        }
        #endregion

        #region CreateUserId
        /// <summary>
        /// A string id, unlike the integer Operator field.
        /// </summary>
        private string _createuserid;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
            	return this._createuserid;
            }
            set
            {
            	this._createuserid = value;
            }
        }
        #endregion

        #region CreateBy
        private string _createby;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
            	return this._createby;
            }
            set
            {
            	this._createby = value;
            }
        }
        #endregion

        #region ModifiedOn
        /// <summary>
        /// Modification time, read as stored; nothing here updates it when a setter runs.
        /// </summary>
        private DateTime? _modifiedon;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
            	return this._modifiedon;
            }
            set
            {
            	this._modifiedon = value;
            }
        }
        #endregion

        #region ModifiedUserId
        /// <summary>
        /// A string user id, kept next to ModifiedBy and read independently of it.
        /// </summary>
        private string _modifieduserid;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
            	return this._modifieduserid;
            }
            set
            {
            	this._modifieduserid = value;
            }
        }
        #endregion

        #region ModifiedBy
        private string _modifiedby;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
            	return this._modifiedby;
            }
            set
            {
            	this._modifiedby = value;
            }
        }
        #endregion

        #endregion

        #region 扩展操作

        #region PurchaseInStockEntity
        /// <summary>
        /// 构造
        /// </summary>
        public PurchaseInStockEntity()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        public PurchaseInStockEntity(DataRow dataRow)
        {
            // Delegates the whole copy to GetFrom. The row must expose every column named by the
            // Field strings, or the lookup fails during construction.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造
        /// </summary>
        public PurchaseInStockEntity(IDataReader dataReader)
        {
            // The reader must already be positioned on a record, that is, Read must have returned
            // true. The values come from that current record only.
            GetFrom(dataReader);
        }
        #endregion

        #region SetDataTable
        /// <summary>
        /// DataTable转换为实体类(GetSingle)
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public PurchaseInStockEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. For a null or empty table, the new
            // object still exists with every property null; null is not returned to the caller.
            GetSingle(dataTable);
        }

        /// <summary>
        /// DataTable转换为实体类(GetSingle)
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体类</returns>
        public PurchaseInStockEntity GetSingle(DataTable dataTable)
        {
            // Checking for null first keeps the Rows access from being reached when no table was
            // passed.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Returns null but leaves this instance untouched, so a caller that ignores the
                // result still holds an object with its earlier values.
                return null;
            }

            // The loop is used only to reach the first row.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Stops after the first row. With a three-row table, only row 0 is copied into
                // this instance, and rows 1 and 2 are ignored.
                break;
            }
            // Returns the same object that was filled, not a copy, so the caller's reference and
            // the result are one instance.
            return this;
        }

        /// <summary>
        /// DataTable转换为List[实体类]
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        /// <returns>实体类List</returns>
        public List<PurchaseInStockEntity> GetList(DataTable dataTable)
        {
            // Starts empty, so a table with no rows yields an empty list rather than null.
            List<PurchaseInStockEntity> entityList = new List<PurchaseInStockEntity>();

            // Reads Rows with no null check, so the table passed in must not be null.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row builds its own entity through the DataRow constructor. Three rows give
                // three separate objects, none of them the instance GetList was called on.
                entityList.Add(new PurchaseInStockEntity(dataRow));
            }
            // The instance that GetList is called on is never written to; only the new objects
            // carry the row data.
            return entityList;
        }

        #endregion

        #region GetFrom
        /// <summary>
        /// 实体类转换
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>实体类</returns>
        public PurchaseInStockEntity GetFrom(DataRow dataRow)
        {
            // Assigns all 38 properties in turn, each by the column name in its Field string. If a
            // column is missing, the DataRow indexer throws partway through. Properties assigned
            // before the throw keep their new values and the rest keep their old ones.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            QrCode = BaseBusinessLogic.ConvertToString(dataRow[FieldQrCode]);
            OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGongYingID]);
            ShopID = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopID]);
            ShopAmount1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopAmount1]);
            ShopAmount2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopAmount2]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuID]);
            CanKuAmount1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuAmount1]);
            CanKuAmount2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuAmount2]);
            Amount2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldAmount2]);
            Unit = BaseBusinessLogic.ConvertToString(dataRow[FieldUnit]);
            // Both money columns go through ConvertToDecimal, to match the decimal? type of their
            // properties.
            BuyPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBuyPrice]);
            Amount = BaseBusinessLogic.ConvertToInt(dataRow[FieldAmount]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPaymoney]);
            Unit2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldUnit2]);
            Operator = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperator]);
            // The three timestamp columns go through ConvertToDateTime. The two product date
            // columns below are read as strings instead.
            OperateDT = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOperateDT]);
            // Read as text, so whatever format the column holds is passed through unchanged.
            ProduceDT = BaseBusinessLogic.ConvertToString(dataRow[FieldProduceDT]);
            ProValidDT = BaseBusinessLogic.ConvertToString(dataRow[FieldProValidDT]);
            ProName = BaseBusinessLogic.ConvertToString(dataRow[FieldProName]);
            ProArea = BaseBusinessLogic.ConvertToString(dataRow[FieldProArea]);
            ProCompany = BaseBusinessLogic.ConvertToString(dataRow[FieldProCompany]);
            PiCi = BaseBusinessLogic.ConvertToInt(dataRow[FieldPiCi]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            // The deletion flag is copied like any other integer; this method makes no decision
            // based on it.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returns this, so the same instance can be used directly after filling, as GetSingle
            // does.
            return this;
        }

        /// <summary>
        /// 实体类转换
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        /// <returns>实体类</returns>
        public PurchaseInStockEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow version column for column. A column added to or removed from one
            // method has to be changed in the other, and in the Field strings, or the two sources
            // fill the entity differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            QrCode = BaseBusinessLogic.ConvertToString(dataReader[FieldQrCode]);
            OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGongYingID]);
            ShopID = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopID]);
            ShopAmount1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopAmount1]);
            ShopAmount2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopAmount2]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuID]);
            CanKuAmount1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuAmount1]);
            CanKuAmount2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuAmount2]);
            Amount2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldAmount2]);
            Unit = BaseBusinessLogic.ConvertToString(dataReader[FieldUnit]);
            // The decimal and date helpers are used here just as in the DataRow version, so both
            // paths give the same property types.
            BuyPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBuyPrice]);
            Amount = BaseBusinessLogic.ConvertToInt(dataReader[FieldAmount]);
            Paymoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPaymoney]);
            Unit2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldUnit2]);
            Operator = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperator]);
            OperateDT = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOperateDT]);
            ProduceDT = BaseBusinessLogic.ConvertToString(dataReader[FieldProduceDT]);
            ProValidDT = BaseBusinessLogic.ConvertToString(dataReader[FieldProValidDT]);
            ProName = BaseBusinessLogic.ConvertToString(dataReader[FieldProName]);
            ProArea = BaseBusinessLogic.ConvertToString(dataReader[FieldProArea]);
            ProCompany = BaseBusinessLogic.ConvertToString(dataReader[FieldProCompany]);
            PiCi = BaseBusinessLogic.ConvertToInt(dataReader[FieldPiCi]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            // As in the DataRow version, the deletion flag is stored, and no record is skipped
            // because of it.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            // The last column read. Any further property added to the class is left unfilled by
            // both GetFrom methods until it is listed in each.
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // Returns the same instance that the reader constructor calls this on, letting it be
            // filled and used in one expression.
            return this;
        }
        #endregion

        #endregion

        #region 数据表常量
        /// <summary>
        /// 数据表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "PurchaseInStock";
        /// <summary>
        /// 主键是否为自增标识
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// 键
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
        /// 采购单ID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";
        /// <summary>
        /// 采购商品ID
        /// </summary>
        [NonSerialized]
        public static string FieldKindno = "Kindno";
        /// <summary>
        /// 条码
        /// </summary>
        [NonSerialized]
        public static string FieldQrCode = "QrCode";
        /// <summary>
        /// 采购类型
        /// </summary>
        [NonSerialized]
        public static string FieldOperType = "OperType";
        /// <summary>
        /// 供应商
        /// </summary>
        [NonSerialized]
        public static string FieldGongYingID = "GongYingID";
        /// <summary>
        /// 门店
        /// </summary>
        [NonSerialized]
        public static string FieldShopID = "ShopID";
        /// <summary>
        /// 门店操作前仓库
        /// </summary>
        [NonSerialized]
        public static string FieldShopAmount1 = "ShopAmount1";
        /// <summary>
        /// 门店操作后仓库
        /// </summary>
        [NonSerialized]
        public static string FieldShopAmount2 = "ShopAmount2";
        /// <summary>
        /// 总店仓库
        /// </summary>
        [NonSerialized]
        public static string FieldCanKuID = "CanKuID";
        /// <summary>
        /// 总店仓库操作前库存
        /// </summary>
        [NonSerialized]
        public static string FieldCanKuAmount1 = "CanKuAmount1";
        /// <summary>
        /// 总店仓库操作后库存
        /// </summary>
        [NonSerialized]
        public static string FieldCanKuAmount2 = "CanKuAmount2";
        /// <summary>
        /// 大件数量
        /// </summary>
        [NonSerialized]
        public static string FieldAmount2 = "Amount2";
        /// <summary>
        /// 大件价格
        /// </summary>
        [NonSerialized]
        public static string FieldUnit = "Unit";
        /// <summary>
        /// 采购价格
        /// </summary>
        [NonSerialized]
        public static string FieldBuyPrice = "BuyPrice";
        /// <summary>
        /// 采购数量
        /// </summary>
        [NonSerialized]
        public static string FieldAmount = "Amount";
        /// <summary>
        /// 采购金额
        /// </summary>
        [NonSerialized]
        public static string FieldPaymoney = "Paymoney";
        /// <summary>
        /// 大件包装数量
        /// </summary>
        [NonSerialized]
        public static string FieldUnit2 = "Unit2";
        /// <summary>
        /// 下单人员
        /// </summary>
        [NonSerialized]
        public static string FieldOperator = "Operator";
        /// <summary>
        /// 下单时间
        /// </summary>
        [NonSerialized]
        public static string FieldOperateDT = "OperateDT";
        /// <summary>
        /// 商品生产日期
        /// </summary>
        [NonSerialized]
        public static string FieldProduceDT = "ProduceDT";
        /// <summary>
        /// 商品有效期
        /// </summary>
        [NonSerialized]
        public static string FieldProValidDT = "ProValidDT";
        /// <summary>
        /// 品牌
        /// </summary>
        [NonSerialized]
        public static string FieldProName = "ProName";
        /// <summary>
        /// 产地
        /// </summary>
        [NonSerialized]
        public static string FieldProArea = "ProArea";
        /// <summary>
        /// 企业名称
        /// </summary>
        [NonSerialized]
        public static string FieldProCompany = "ProCompany";
        /// <summary>
        /// 采购批次
        /// </summary>
        [NonSerialized]
        public static string FieldPiCi = "PiCi";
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
