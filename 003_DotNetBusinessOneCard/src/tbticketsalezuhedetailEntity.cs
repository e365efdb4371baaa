/*
 * Represents one row of the tb_ticketsale_zuhedetail table as a serializable object with one
 * nullable property per column, and fills it from ADO.NET data. Each of the constructors that take
 * a DataRow, IDataReader or DataTable hands off to GetFrom or GetSingle. GetFrom copies every
 * column by looking it up under the name held in the matching static Field constant, then converts
 * it through a BaseBusinessLogic helper chosen by the property's type. GetSingle loads only the
 * first row of a table into the current instance, while GetList builds a separate entity for each
 * row. Adding or renaming a column means changing three places together: the Field constant, the
 * property with its ColumnAttribute, and both GetFrom overloads.
 */
using System;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	#region 实体

	/// <summary>
	/// 实体:表
	/// </summary>
    [System.Serializable]
    public class tbticketsalezuhedetailEntity : BaseEntity
	{
        #region 实体的方法

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public tbticketsalezuhedetailEntity()
        {
        }

        #region

        /// <summary>
        /// Builds an entity straight from one DataRow, for example a row taken from a table the
        /// caller has already filled.
        /// </summary>
        public tbticketsalezuhedetailEntity(System.Data.DataRow dataRow)
        {
            // GetFrom returns this, which is discarded here because a constructor already yields
            // the new instance. The row's table must contain every column that GetFrom reads, or
            // construction fails.
            GetFrom(dataRow);
        }

        /// <summary>
        /// Builds an entity from the row the reader is currently on. This constructor never calls
        /// Read, so the caller must advance the reader first and must only construct after Read has
        /// returned true.
        /// </summary>
        public tbticketsalezuhedetailEntity(System.Data.IDataReader dataReader)
        {
            // Reads columns by name from the current record. Each call consumes nothing from the
            // reader, so the caller decides whether and when to move on to the next record.
            GetFrom(dataReader);
        }

        /// <summary>
        /// Builds an entity from the first row of a table, which suits a query expected to return a
        /// single record.
        /// </summary>
        public tbticketsalezuhedetailEntity(System.Data.DataTable dataTable)
        {
            // GetSingle returns null for a null or empty table, but that result is dropped here.
            // In that case the new object still exists, with every property left at its default
            // null.
            GetSingle(dataTable);
        }

        #endregion

        #endregion

        /// <summary>
        /// Overwrites the current instance with the first row of the table and returns this. It
        /// returns null instead when the table is null or has no rows, and in that case the
        /// instance is not touched.
        /// </summary>
        public tbticketsalezuhedetailEntity GetSingle(System.Data.DataTable dataTable)
        {
            // The null test comes first so that the short-circuiting || never reads Rows on a null
            // table. A table with zero rows takes the same exit, so both cases return null.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            // The loop serves only to reach the first row. The break below stops it after a single
            // pass.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                // Only this one row is copied. For a table with 3 rows, Rows[0] fills the entity,
                // and rows 1 and 2 are never read.
                GetFrom(dataRow);
                // Leaving the loop here ensures that later rows cannot overwrite the values just
                // taken from the first row.
                break;
            }
            // Returning the instance itself lets a caller chain calls or test the result against
            // null in one expression.
            return this;
        }
        /// <summary>
        /// 获取所有记录的列表
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public System.Collections.Generic.List<tbticketsalezuhedetailEntity> GetList(System.Data.DataTable dataTable)
        {
            // Starts an empty list, so a table with zero rows yields an empty list rather than
            // null.
            System.Collections.Generic.List<tbticketsalezuhedetailEntity> tbticketsalezuhedetailEntitys = new System.Collections.Generic.List<tbticketsalezuhedetailEntity>();
            // Unlike GetSingle there is no null guard here, so dataTable must be a real table.
            // Rows are visited in their table order.
            foreach (System.Data.DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes a new entity through the DataRow constructor, so the entities
                // share no state with one another or with the instance GetList is called on, which
                // stays unchanged. For example, 3 rows give 3 entities in the same order.
                tbticketsalezuhedetailEntitys.Add(new tbticketsalezuhedetailEntity(dataRow));
            }
            // The caller owns the returned list. Because each call builds a fresh list, changing
            // it has no effect on the source table.
            return tbticketsalezuhedetailEntitys;
        }

        #region GetFrom

        /// <summary>
        /// 从 DataRow 中获取一个实体
        /// </summary>
        public tbticketsalezuhedetailEntity GetFrom(System.Data.DataRow dataRow)
        {
            // Copies every column in a fixed order, each looked up by the name held in its static
            // Field constant. DataRow's string indexer throws ArgumentException when the table has
            // no column of that name, so the query behind the row must select every column listed
            // here, including the audit columns at the end. If a lookup throws partway through,
            // the properties already assigned keep their new values while the rest keep their old
            // ones.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Tb_ticketsale_detail_zuheid = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_detail_zuheid]);
            this.Tb_ticketsale_detail_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_detail_id]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataRow[FieldTb_ticketsale_id]);
            this.Zuid = BaseBusinessLogic.ConvertToString(dataRow[FieldZuid]);
            this.Goodscode = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodscode]);
            this.GoodsName = BaseBusinessLogic.ConvertToString(dataRow[FieldGoodsName]);
            this.DailiProId = BaseBusinessLogic.ConvertToString(dataRow[FieldDailiProId]);
            // Money columns such as Price, Jiesuanprice and Totalaccount go through the decimal
            // converter into decimal? properties, which keeps amounts in decimal form instead of
            // binary floating point.
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.Jiesuanprice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldJiesuanprice]);
            this.Salenum = BaseBusinessLogic.ConvertToInt(dataRow[FieldSalenum]);
            this.GetNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldGetNum]);
            this.ChenkedNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldChenkedNum]);
            this.Returnnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldReturnnum]);
            this.CurrentNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldCurrentNum]);
            this.CurrentCheckNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldCurrentCheckNum]);
            // Every date column goes through the DateTime converter into a DateTime? property. The
            // same pattern recurs below for Usedate, Bdate, Edate, Bodate, CreateOn and
            // ModifiedOn.
            this.ReturnDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldReturnDate]);
            this.IsUpload = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsUpload]);
            this.Usedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUsedate]);
            this.Usestate = BaseBusinessLogic.ConvertToInt(dataRow[FieldUsestate]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEdate]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBodate]);
            this.Zfnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldZfnum]);
            this.Ptype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPtype]);
            this.Cscode = BaseBusinessLogic.ConvertToString(dataRow[FieldCscode]);
            this.Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldTotalaccount]);
            this.Totalnum = BaseBusinessLogic.ConvertToInt(dataRow[FieldTotalnum]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionID]);
            this.ActivitySessionName = BaseBusinessLogic.ConvertToString(dataRow[FieldActivitySessionName]);
            this.Persontypeid = BaseBusinessLogic.ConvertToString(dataRow[FieldPersontypeid]);
            // this.Row is the entity's seat-row number column, not the dataRow parameter, even
            // though the two names look alike.
            this.Row = BaseBusinessLogic.ConvertToInt(dataRow[FieldRow]);
            this.Pricegroup = BaseBusinessLogic.ConvertToString(dataRow[FieldPricegroup]);
            this.Area = BaseBusinessLogic.ConvertToString(dataRow[FieldArea]);
            this.Col = BaseBusinessLogic.ConvertToInt(dataRow[FieldCol]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // DeletionStateCode and Enabled are read like any other integer column. GetFrom
            // applies no filtering, so a row carrying a deletion flag loads exactly as any other
            // row does.
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.CheckedTerminal = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckedTerminal]);
            this.Operateid = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateid]);
            this.CheckOperateid = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckOperateid]);
            this.Ordertype = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdertype]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataRow[FieldSellWithId]);
            // Returning this lets a caller write new tbticketsalezuhedetailEntity().GetFrom(row)
            // and use the filled entity in one expression.
            return this;
        }

        /// <summary>
        /// 从 DataReader 中获取一个实体
        /// </summary>
        public tbticketsalezuhedetailEntity GetFrom(System.Data.IDataReader dataReader)
        {
            // Mirrors the DataRow overload line for line, with the same columns, converters and
            // order, but reads the reader's current record by name instead. The two overloads must
            // stay in step: a column added to one and not the other makes entities loaded through
            // different paths differ. The reader must already be on a valid record, and its result
            // set must contain every column named here.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Tb_ticketsale_detail_zuheid = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_detail_zuheid]);
            this.Tb_ticketsale_detail_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_detail_id]);
            this.Tb_ticketsale_id = BaseBusinessLogic.ConvertToString(dataReader[FieldTb_ticketsale_id]);
            this.Zuid = BaseBusinessLogic.ConvertToString(dataReader[FieldZuid]);
            this.Goodscode = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodscode]);
            this.GoodsName = BaseBusinessLogic.ConvertToString(dataReader[FieldGoodsName]);
            this.DailiProId = BaseBusinessLogic.ConvertToString(dataReader[FieldDailiProId]);
            // The same decimal conversion as in the DataRow overload, so an entity read through
            // either path holds its amounts in the same form.
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.Jiesuanprice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldJiesuanprice]);
            this.Salenum = BaseBusinessLogic.ConvertToInt(dataReader[FieldSalenum]);
            this.GetNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldGetNum]);
            this.ChenkedNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldChenkedNum]);
            this.Returnnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldReturnnum]);
            this.CurrentNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldCurrentNum]);
            this.CurrentCheckNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldCurrentCheckNum]);
            this.ReturnDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldReturnDate]);
            this.IsUpload = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsUpload]);
            this.Usedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUsedate]);
            this.Usestate = BaseBusinessLogic.ConvertToInt(dataReader[FieldUsestate]);
            this.Bdate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBdate]);
            this.Edate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEdate]);
            this.Bodate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBodate]);
            this.Zfnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldZfnum]);
            this.Ptype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPtype]);
            this.Cscode = BaseBusinessLogic.ConvertToString(dataReader[FieldCscode]);
            this.Totalaccount = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldTotalaccount]);
            this.Totalnum = BaseBusinessLogic.ConvertToInt(dataReader[FieldTotalnum]);
            this.ActivitySessionID = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionID]);
            this.ActivitySessionName = BaseBusinessLogic.ConvertToString(dataReader[FieldActivitySessionName]);
            this.Persontypeid = BaseBusinessLogic.ConvertToString(dataReader[FieldPersontypeid]);
            // As in the DataRow overload, this is the seat-row column of the record, not a
            // reference to the reader.
            this.Row = BaseBusinessLogic.ConvertToInt(dataReader[FieldRow]);
            this.Pricegroup = BaseBusinessLogic.ConvertToString(dataReader[FieldPricegroup]);
            this.Area = BaseBusinessLogic.ConvertToString(dataReader[FieldArea]);
            this.Col = BaseBusinessLogic.ConvertToInt(dataReader[FieldCol]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.CheckedTerminal = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckedTerminal]);
            this.Operateid = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateid]);
            this.CheckOperateid = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckOperateid]);
            this.Ordertype = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdertype]);
            this.SellWithId = BaseBusinessLogic.ConvertToString(dataReader[FieldSellWithId]);
            // Returns the same instance so that the reader constructor and any chaining caller get
            // the filled object back.
            return this;
        }

        #endregion

        #endregion

        #region 属性

        #region GetField

        /// <summary>
        /// The key is int? rather than int, so an entity that has not been loaded, or was built
        /// from an empty table, can be told apart by a null Id instead of a zero.
        /// </summary>
        private int? _id;
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Every property in this region is a plain pass-through to its backing field. The
            // getters and setters store and return values unchanged, with no validation.
            get { return _id; }
            set { _id = value; }
        }
        private string _code;
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The three link columns that follow (combo detail, order detail and order) are held as
        /// strings even though this table's own Id is an int?, so they are compared and assigned as
        /// text.
        /// </summary>
        private string _tb_ticketsale_detail_zuheid;
        /// <summary>
        /// 订单组合明细id
        /// </summary>
        [ColumnAttribute("Tb_ticketsale_detail_zuheid", "订单组合明细id")]
        public string Tb_ticketsale_detail_zuheid
        {
            get { return _tb_ticketsale_detail_zuheid; }
            set { _tb_ticketsale_detail_zuheid = value; }
        }
        private string _tb_ticketsale_detail_id;
        /// <summary>
        /// 订单明细id
        /// </summary>
        [ColumnAttribute("Tb_ticketsale_detail_id", "订单明细id")]
        public string Tb_ticketsale_detail_id
        {
            get { return _tb_ticketsale_detail_id; }
            set { _tb_ticketsale_detail_id = value; }
        }
        private string _tb_ticketsale_id;
        /// <summary>
        /// 订单id
        /// </summary>
        [ColumnAttribute("Tb_ticketsale_id", "订单id")]
        public string Tb_ticketsale_id
        {
            get { return _tb_ticketsale_id; }
            set { _tb_ticketsale_id = value; }
        }
        private string _zuid;
        /// <summary>
        /// 组ID
        /// </summary>
        [ColumnAttribute("Zuid", "组ID")]
        public string Zuid
        {
            get { return _zuid; }
            set { _zuid = value; }
        }
        private string _goodscode;
        /// <summary>
        /// 商品编号
        /// </summary>
        [ColumnAttribute("Goodscode", "商品编号")]
        public string Goodscode
        {
            get { return _goodscode; }
            set { _goodscode = value; }
        }
        private string _goodsName;
        /// <summary>
        /// 商品名称
        /// </summary>
        [ColumnAttribute("GoodsName", "商品名称")]
        public string GoodsName
        {
            get { return _goodsName; }
            set { _goodsName = value; }
        }
        private string _dailiProId;
        /// <summary>
        /// 第三方商品ID
        /// </summary>
        [ColumnAttribute("DailiProId", "第三方商品ID")]
        public string DailiProId
        {
            get { return _dailiProId; }
            set { _dailiProId = value; }
        }
        /// <summary>
        /// Prices are decimal? so that a null in the source can be held as null, separately from a
        /// real price of 0.
        /// </summary>
        private decimal? _price;
        /// <summary>
        /// 商品售价
        /// </summary>
        [ColumnAttribute("Price", "商品售价")]
        public decimal? Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private decimal? _jiesuanprice;
        /// <summary>
        /// 商品结算价
        /// </summary>
        [ColumnAttribute("Jiesuanprice", "商品结算价")]
        public decimal? Jiesuanprice
        {
            get { return _jiesuanprice; }
            set { _jiesuanprice = value; }
        }
        /// <summary>
        /// The quantity fields that follow, Salenum, GetNum, ChenkedNum, Returnnum, CurrentNum and
        /// CurrentCheckNum, are independent int? values. No code in this class ties them together;
        /// for example, nothing limits a checked count to the sold count, and any value is
        /// accepted, including negative ones.
        /// </summary>
        private int? _salenum;
        /// <summary>
        /// 商品销售数量
        /// </summary>
        [ColumnAttribute("Salenum", "商品销售数量")]
        public int? Salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        private int? _getNum;
        /// <summary>
        /// 商品已取数量
        /// </summary>
        [ColumnAttribute("GetNum", "商品已取数量")]
        public int? GetNum
        {
            get { return _getNum; }
            set { _getNum = value; }
        }
        private int? _chenkedNum;
        /// <summary>
        /// 商品已核销数量
        /// </summary>
        [ColumnAttribute("ChenkedNum", "商品已核销数量")]
        public int? ChenkedNum
        {
            get { return _chenkedNum; }
            set { _chenkedNum = value; }
        }
        private int? _returnnum;
        /// <summary>
        /// 商品退票数量
        /// </summary>
        [ColumnAttribute("Returnnum", "商品退票数量")]
        public int? Returnnum
        {
            get { return _returnnum; }
            set { _returnnum = value; }
        }
        /// <summary>
        /// CurrentNum and CurrentCheckNum sit beside the overall sold and checked totals as
        /// separate columns. Neither is derived from the other fields here.
        /// </summary>
        private int? _currentNum;
        /// <summary>
        /// 此次售票数量
        /// </summary>
        [ColumnAttribute("CurrentNum", "此次售票数量")]
        public int? CurrentNum
        {
            get { return _currentNum; }
            set { _currentNum = value; }
        }
        private int? _currentCheckNum;
        /// <summary>
        /// 此次售票已核销数量
        /// </summary>
        [ColumnAttribute("CurrentCheckNum", "此次售票已核销数量")]
        public int? CurrentCheckNum
        {
            get { return _currentCheckNum; }
            set { _currentCheckNum = value; }
        }
        /// <summary>
        /// Nullable like every date in this class, so a ticket that has never been returned can
        /// carry null instead of a placeholder date.
        /// </summary>
        private DateTime? _returnDate;
        /// <summary>
        /// 商品退票时间
        /// </summary>
        [ColumnAttribute("ReturnDate", "商品退票时间")]
        public DateTime? ReturnDate
        {
            get { return _returnDate; }
            set { _returnDate = value; }
        }
        /// <summary>
        /// IsUpload is an int? flag rather than a bool, so whatever integer the column holds is
        /// kept as it is.
        /// </summary>
        private int? _isUpload;
        /// <summary>
        /// 商品是否上报核销
        /// </summary>
        [ColumnAttribute("IsUpload", "商品是否上报核销")]
        public int? IsUpload
        {
            get { return _isUpload; }
            set { _isUpload = value; }
        }
        private DateTime? _usedate;
        /// <summary>
        /// 凭证被消费或者被退款或者凭证最初生效时间
        /// </summary>
        [ColumnAttribute("Usedate", "凭证被消费或者被退款或者凭证最初生效时间")]
        public DateTime? Usedate
        {
            get { return _usedate; }
            set { _usedate = value; }
        }
        private int? _usestate;
        /// <summary>
        /// 使用状态
        /// </summary>
        [ColumnAttribute("Usestate", "使用状态")]
        public int? Usestate
        {
            get { return _usestate; }
            set { _usestate = value; }
        }
        /// <summary>
        /// Bdate and Edate form a window for checking tickets, but the class does not require Bdate
        /// to come before Edate, and either one may be null.
        /// </summary>
        private DateTime? _bdate;
        /// <summary>
        /// 可核销开始时间
        /// </summary>
        [ColumnAttribute("Bdate", "可核销开始时间")]
        public DateTime? Bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        private DateTime? _edate;
        /// <summary>
        /// 可核销结束时间
        /// </summary>
        [ColumnAttribute("Edate", "可核销结束时间")]
        public DateTime? Edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        private DateTime? _bodate;
        /// <summary>
        /// 门票有效期开始日期
        /// </summary>
        [ColumnAttribute("Bodate", "门票有效期开始日期")]
        public DateTime? Bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// Stored and loaded like the other int? columns, with no further handling in this class.
        /// </summary>
        private int? _zfnum;
        /// <summary>
        /// zfnum
        /// </summary>
        [ColumnAttribute("Zfnum", "zfnum")]
        public int? Zfnum
        {
            get { return _zfnum; }
            set { _zfnum = value; }
        }
        private int? _ptype;
        /// <summary>
        /// 商品类型
        /// </summary>
        [ColumnAttribute("Ptype", "商品类型")]
        public int? Ptype
        {
            get { return _ptype; }
            set { _ptype = value; }
        }
        private string _cscode;
        /// <summary>
        /// 线下票类编号
        /// </summary>
        [ColumnAttribute("Cscode", "线下票类编号")]
        public string Cscode
        {
            get { return _cscode; }
            set { _cscode = value; }
        }
        /// <summary>
        /// Totalaccount and Totalnum are stored as read. Nothing here recomputes Totalaccount from
        /// Price and a quantity, so the three values can disagree if the source row does.
        /// </summary>
        private decimal? _totalaccount;
        /// <summary>
        /// 金额
        /// </summary>
        [ColumnAttribute("Totalaccount", "金额")]
        public decimal? Totalaccount
        {
            get { return _totalaccount; }
            set { _totalaccount = value; }
        }
        private int? _totalnum;
        /// <summary>
        /// 票数
        /// </summary>
        [ColumnAttribute("Totalnum", "票数")]
        public int? Totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        private string _activitySessionID;
        /// <summary>
        /// 活动场次ID
        /// </summary>
        [ColumnAttribute("ActivitySessionID", "活动场次ID")]
        public string ActivitySessionID
        {
            get { return _activitySessionID; }
            set { _activitySessionID = value; }
        }
        private string _activitySessionName;
        /// <summary>
        /// 活动场次名称
        /// </summary>
        [ColumnAttribute("ActivitySessionName", "活动场次名称")]
        public string ActivitySessionName
        {
            get { return _activitySessionName; }
            set { _activitySessionName = value; }
        }
        private string _persontypeid;
        /// <summary>
        /// 人员类型
        /// </summary>
        [ColumnAttribute("Persontypeid", "人员类型")]
        public string Persontypeid
        {
            get { return _persontypeid; }
            set { _persontypeid = value; }
        }
        /// <summary>
        /// Seat position is held as int? Row and Col, with Area and Pricegroup as strings. The seat
        /// fields are not grouped together in declaration order, and no code in this class enforces
        /// any link between them.
        /// </summary>
        private int? _row;
        /// <summary>
        /// 排
        /// </summary>
        [ColumnAttribute("Row", "排")]
        public int? Row
        {
            get { return _row; }
            set { _row = value; }
        }
        private string _pricegroup;
        /// <summary>
        /// 座位价格分组
        /// </summary>
        [ColumnAttribute("Pricegroup", "座位价格分组")]
        public string Pricegroup
        {
            get { return _pricegroup; }
            set { _pricegroup = value; }
        }
        private string _area;
        /// <summary>
        /// 座位区域
        /// </summary>
        [ColumnAttribute("Area", "座位区域")]
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        private int? _col;
        /// <summary>
        /// 列
        /// </summary>
        [ColumnAttribute("Col", "列")]
        public int? Col
        {
            get { return _col; }
            set { _col = value; }
        }
        private int? _sortCode;
        /// <summary>
        /// 顺序码
        /// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return _sortCode; }
            set { _sortCode = value; }
        }
        /// <summary>
        /// The deletion flag is a plain int? column. Setting it changes only this object, not the
        /// database.
        /// </summary>
        private int? _deletionStateCode;
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return _deletionStateCode; }
            set { _deletionStateCode = value; }
        }
        /// <summary>
        /// Despite the name, this is an int? column, and the ColumnAttribute text describes a count
        /// rather than a switch. It is loaded and stored as a plain number.
        /// </summary>
        private int? _enabled;
        /// <summary>
        /// 核销尝试次数
        /// </summary>
        [ColumnAttribute("Enabled", "核销尝试次数")]
        public int? Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        private string _description;
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// The creation and modification columns that follow are filled only from the source row.
        /// This class never stamps them with the current time or user.
        /// </summary>
        private DateTime? _createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return _createOn; }
            set { _createOn = value; }
        }
        private string _createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return _createUserId; }
            set { _createUserId = value; }
        }
        private string _createBy;
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return _createBy; }
            set { _createBy = value; }
        }
        private DateTime? _modifiedOn;
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return _modifiedOn; }
            set { _modifiedOn = value; }
        }
        private string _modifiedUserId;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return _modifiedUserId; }
            set { _modifiedUserId = value; }
        }
        private string _modifiedBy;
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return _modifiedBy; }
            set { _modifiedBy = value; }
        }
        private string _checkedTerminal;
        /// <summary>
        /// 核销终端设备号
        /// </summary>
        [ColumnAttribute("CheckedTerminal", "核销终端设备号")]
        public string CheckedTerminal
        {
            get { return _checkedTerminal; }
            set { _checkedTerminal = value; }
        }
        /// <summary>
        /// Operateid and CheckOperateid are free-form string markers that GetFrom copies like any
        /// other text column.
        /// </summary>
        private string _operateid;
        /// <summary>
        /// 此次售票一票多人
        /// </summary>
        [ColumnAttribute("Operateid", "此次售票一票多人")]
        public string Operateid
        {
            get { return _operateid; }
            set { _operateid = value; }
        }
        private string _checkOperateid;
        /// <summary>
        /// 此次核销标识
        /// </summary>
        [ColumnAttribute("CheckOperateid", "此次核销标识")]
        public string CheckOperateid
        {
            get { return _checkOperateid; }
            set { _checkOperateid = value; }
        }
        private int? _ordertype;
        /// <summary>
        /// 订单类型
        /// </summary>
        [ColumnAttribute("Ordertype", "订单类型")]
        public int? Ordertype
        {
            get { return _ordertype; }
            set { _ordertype = value; }
        }
        /// <summary>
        /// The last mapped property. Any new column should get its Field constant, a property like
        /// this one with a matching ColumnAttribute, and a line in both GetFrom overloads.
        /// </summary>
        private string _sellWithId;
        /// <summary>
        /// 对应搭售商品id
        /// </summary>
        [ColumnAttribute("SellWithId", "对应搭售商品id")]
        public string SellWithId
        {
            get { return _sellWithId; }
            set { _sellWithId = value; }
        }

        #endregion

        #region GetTableName

        /// <summary>
        /// TableName is a public static field that is not readonly, so it is shared by every
        /// instance. Assigning to it changes the table name seen by everything that reads it for
        /// the rest of the process. The Field constants below behave the same way, and both GetFrom
        /// overloads look up columns through their current values.
        /// </summary>
        [System.NonSerialized]
        public static string TableName = "tb_ticketsale_zuhedetail";

        #endregion

        #region GetKeyIsIdentity

        /// <summary>
        /// 是否自增
        /// </summary>
        [System.NonSerialized]
        public static bool keyIsIdentity = true;

        #endregion

        #region GetFieldName

        /// <summary>
        /// 主键
        /// </summary>
        [System.NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 编号
        /// </summary>
        [System.NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 名称
        /// </summary>
        [System.NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 订单组合明细id
        /// </summary>
        [System.NonSerialized]
        public static string FieldTb_ticketsale_detail_zuheid = "Tb_ticketsale_detail_zuheid";
        /// <summary>
        /// 订单明细id
        /// </summary>
        [System.NonSerialized]
        public static string FieldTb_ticketsale_detail_id = "Tb_ticketsale_detail_id";
        /// <summary>
        /// 订单id
        /// </summary>
        [System.NonSerialized]
        public static string FieldTb_ticketsale_id = "Tb_ticketsale_id";
        /// <summary>
        /// 组ID
        /// </summary>
        [System.NonSerialized]
        public static string FieldZuid = "Zuid";
        /// <summary>
        /// 商品编号
        /// </summary>
        [System.NonSerialized]
        public static string FieldGoodscode = "Goodscode";
        /// <summary>
        /// 商品名称
        /// </summary>
        [System.NonSerialized]
        public static string FieldGoodsName = "GoodsName";
        /// <summary>
        /// 第三方商品ID
        /// </summary>
        [System.NonSerialized]
        public static string FieldDailiProId = "DailiProId";
        /// <summary>
        /// 商品售价
        /// </summary>
        [System.NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        /// 商品结算价
        /// </summary>
        [System.NonSerialized]
        public static string FieldJiesuanprice = "Jiesuanprice";
        /// <summary>
        /// 商品销售数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldSalenum = "Salenum";
        /// <summary>
        /// 商品已取数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldGetNum = "GetNum";
        /// <summary>
        /// 商品已核销数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldChenkedNum = "ChenkedNum";
        /// <summary>
        /// 商品退票数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldReturnnum = "Returnnum";
        /// <summary>
        /// 此次售票数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldCurrentNum = "CurrentNum";
        /// <summary>
        /// 此次售票已核销数量
        /// </summary>
        [System.NonSerialized]
        public static string FieldCurrentCheckNum = "CurrentCheckNum";
        /// <summary>
        /// 商品退票时间
        /// </summary>
        [System.NonSerialized]
        public static string FieldReturnDate = "ReturnDate";
        /// <summary>
        /// 商品是否上报核销
        /// </summary>
        [System.NonSerialized]
        public static string FieldIsUpload = "IsUpload";
        /// <summary>
        /// 凭证被消费或者被退款或者凭证最初生效时间
        /// </summary>
        [System.NonSerialized]
        public static string FieldUsedate = "Usedate";
        /// <summary>
        /// 使用状态
        /// </summary>
        [System.NonSerialized]
        public static string FieldUsestate = "Usestate";
        /// <summary>
        /// 可核销开始时间
        /// </summary>
        [System.NonSerialized]
        public static string FieldBdate = "Bdate";
        /// <summary>
        /// 可核销结束时间
        /// </summary>
        [System.NonSerialized]
        public static string FieldEdate = "Edate";
        /// <summary>
        /// 门票有效期开始日期
        /// </summary>
        [System.NonSerialized]
        public static string FieldBodate = "Bodate";
        /// <summary>
        /// zfnum
        /// </summary>
        [System.NonSerialized]
        public static string FieldZfnum = "Zfnum";
        /// <summary>
        /// 商品类型
        /// </summary>
        [System.NonSerialized]
        public static string FieldPtype = "Ptype";
        /// <summary>
        /// 线下票类编号
        /// </summary>
        [System.NonSerialized]
        public static string FieldCscode = "Cscode";
        /// <summary>
        /// 金额
        /// </summary>
        [System.NonSerialized]
        public static string FieldTotalaccount = "Totalaccount";
        /// <summary>
        /// 票数
        /// </summary>
        [System.NonSerialized]
        public static string FieldTotalnum = "Totalnum";
        /// <summary>
        /// 活动场次ID
        /// </summary>
        [System.NonSerialized]
        public static string FieldActivitySessionID = "ActivitySessionID";
        /// <summary>
        /// 活动场次名称
        /// </summary>
        [System.NonSerialized]
        public static string FieldActivitySessionName = "ActivitySessionName";
        /// <summary>
        /// 人员类型
        /// </summary>
        [System.NonSerialized]
        public static string FieldPersontypeid = "Persontypeid";
        /// <summary>
        /// 排
        /// </summary>
        [System.NonSerialized]
        public static string FieldRow = "Row";
        /// <summary>
        /// 座位价格分组
        /// </summary>
        [System.NonSerialized]
        public static string FieldPricegroup = "Pricegroup";
        /// <summary>
        /// 座位区域
        /// </summary>
        [System.NonSerialized]
        public static string FieldArea = "Area";
        /// <summary>
        /// 列
        /// </summary>
        [System.NonSerialized]
        public static string FieldCol = "Col";
        /// <summary>
        /// 顺序码
        /// </summary>
        [System.NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标记
        /// </summary>
        [System.NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 核销尝试次数
        /// </summary>
        [System.NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        /// </summary>
        [System.NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 创建日期
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 创建用户
        /// </summary>
        [System.NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改日期
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户
        /// </summary>
        [System.NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 核销终端设备号
        /// </summary>
        [System.NonSerialized]
        public static string FieldCheckedTerminal = "CheckedTerminal";
        /// <summary>
        /// 此次售票一票多人
        /// </summary>
        [System.NonSerialized]
        public static string FieldOperateid = "Operateid";
        /// <summary>
        /// 此次核销标识
        /// </summary>
        [System.NonSerialized]
        public static string FieldCheckOperateid = "CheckOperateid";
        /// <summary>
        /// 订单类型
        /// </summary>
        [System.NonSerialized]
        public static string FieldOrdertype = "Ordertype";
        /// <summary>
        /// 对应搭售商品id
        /// </summary>
        [System.NonSerialized]
        public static string FieldSellWithId = "SellWithId";

        #endregion

        #endregion
    }
	#endregion
}
