/*
 * Models account-reconciliation messages. dataRecheckUpload carries a Header, a date range and a
 * list of checkdata rows. Each row holds per-day, per-card-type year-to-date counts and amounts
 * for issuing, loading and refunds. dataRecheckUploadNotice names a date range, card type and
 * product id. dataRecheckdetail holds checkdata2 rows that break similar figures down by order
 * instead of by year. All are plain property holders, and none sums, compares or validates the
 * figures.
 */
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class dataRecheckUpload
    {
        private Header _head;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bdate;
        /// <summary>
        /// 对账日期
        /// </summary>
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        private string _edate;
        /// <summary>
        /// 截至时间
        /// </summary>
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        /// <summary>
        /// The list starts as null, so a caller must assign a list before adding rows; an upload
        /// with no rows leaves it null unless an empty list is assigned.
        /// </summary>
        private List<checkdata> _list;
        /// <summary>
        /// 对账明细
        /// </summary>
        public List<checkdata> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
    /// <summary>
    /// Counts and amounts are stored independently. Nothing ties numuse to numall or moneyuse to
    /// moneyall, so a row with more loaded than issued is accepted unchanged. Amounts use decimal,
    /// which keeps sums of currency values exact: 0.10 added ten times gives 1.00.
    /// </summary>
    public class checkdata
    {
        /// <summary>
        /// 每天日期
        /// </summary>
        private string _opdate;
        public string opdate
        {
            get { return _opdate; }
            set { _opdate = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int _systype;
        public int systype
        {
            get { return _systype; }
            set { _systype = value; }
        }
        /// <summary>
        /// 年累计发行数量
        /// </summary>
        private int _numall;
        public int numall
        {
            get { return _numall; }
            set { _numall = value; }
        }
        /// <summary>
        /// 年累计发行金额
        /// </summary>
        private decimal _moneyall;
        public decimal moneyall
        {
            get { return _moneyall; }
            set { _moneyall = value; }
        }
        /// <summary>
        /// 年累计被圈存数量
        /// </summary>
        private int _numuse;
        public int numuse
        {
            get { return _numuse; }
            set { _numuse = value; }
        }
        /// <summary>
        /// 年累计被圈存金额
        /// </summary>
        private decimal _moneyuse;
        public decimal moneyuse
        {
            get { return _moneyuse; }
            set { _moneyuse = value; }
        }
        //年累计返现金额
        private decimal _moneyr;
        public decimal moneyr
        {
            get { return _moneyr; }
            set { _moneyr = value; }
        }
        //年累计返现数量
        private int _numr;
        public int numr
        {
            get { return _numr; }
            set { _numr = value; }
        }
        //年累计返现手续费
        private decimal _moneyrfee;
        /// <summary>
        /// The refund fee appears only in the yearly row, and checkdata2 has no fee field, so
        /// per-order detail cannot carry it.
        /// </summary>
        public decimal moneyrfee
        {
            get { return _moneyrfee; }
            set { _moneyrfee = value; }
        }
    }
    /// <summary>
    /// Identifies what to reconcile: bdate and edate bound the range described on bdate, and
    /// systype and shangpinid narrow it. Unlike dataRecheckUpload, it has no Header.
    /// </summary>
    public class dataRecheckUploadNotice
    {
        private string _bdate;
        /// <summary>
        /// 交易日期范围
        /// </summary>
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        private string _edate;
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int _systype;
        public int systype
        {
            get { return _systype; }
            set { _systype = value; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        private string _shangpinid;
        public string shangpinid
        {
            get { return _shangpinid; }
            set { _shangpinid = value; }
        }
    }
    /// <summary>
    /// Wraps only a list of checkdata2 rows, with no header or date range; the list is null until
    /// assigned.
    /// </summary>
    public class dataRecheckdetail
    {
        private List<checkdata2> _list;
        /// <summary>
        /// 对账明细
        /// </summary>
        public List<checkdata2> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
    /// <summary>
    /// Mirrors checkdata but adds orderid and drops the fee, and its figures are per order rather
    /// than yearly totals.
    /// </summary>
    public class checkdata2
    {
        /// <summary>
        /// 每天日期
        /// </summary>
        private string _opdate;
        public string opdate
        {
            get { return _opdate; }
            set { _opdate = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int _systype;
        public int systype
        {
            get { return _systype; }
            set { _systype = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        private string _orderid;
        /// <summary>
        /// orderid is a string with no uniqueness check, so duplicate order rows in a list are kept
        /// as given.
        /// </summary>
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 发行数量
        /// </summary>
        private int _numall;
        public int numall
        {
            get { return _numall; }
            set { _numall = value; }
        }
        /// <summary>
        /// 发行金额
        /// </summary>
        private decimal _moneyall;
        public decimal moneyall
        {
            get { return _moneyall; }
            set { _moneyall = value; }
        }
        /// <summary>
        /// 被圈存过的数量
        /// </summary>
        private int _numuse;
        public int numuse
        {
            get { return _numuse; }
            set { _numuse = value; }
        }
        /// <summary>
        /// 被圈存过的金额
        /// </summary>
        private decimal _moneyuse;
        public decimal moneyuse
        {
            get { return _moneyuse; }
            set { _moneyuse = value; }
        }
        /// <summary>
        /// 返还金额
        /// </summary>
        private decimal _moneyr;
        public decimal moneyr
        {
            get { return _moneyr; }
            set { _moneyr = value; }
        }
        /// <summary>
        /// 返还数量
        /// </summary>
        private int _numr;
        public int numr
        {
            get { return _numr; }
            set { _numr = value; }
        }
    }
}
