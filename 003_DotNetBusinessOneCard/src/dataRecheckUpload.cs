using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Upload for reconciliation of the range from bdate to edate. It holds one checkdata row per
    /// day and card type.
    /// </summary>
    public class dataRecheckUpload
    {
        private Header jop;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return jop; }
            set { jop = value; }
        }
        private string joq;
        /// <summary>
        /// 对账日期
        /// </summary>
        public string bdate
        {
            get { return joq; }
            set { joq = value; }
        }
        private string jor;
        /// <summary>
        /// 截至时间
        /// </summary>
        public string edate
        {
            get { return jor; }
            set { jor = value; }
        }
        /// <summary>
        /// Starts out null. Callers must assign the list before they add rows.
        /// </summary>
        private List<checkdata> jos;
        /// <summary>
        /// 对账明细
        /// </summary>
        public List<checkdata> list
        {
            get { return jos; }
            set { jos = value; }
        }
    }
    /// <summary>
    /// One day's totals for one card type. The figures count from the start of the year, not for
    /// that day alone.
    /// </summary>
    public class checkdata
    {
        /// <summary>
        /// 每天日期
        /// </summary>
        private string jot;
        public string opdate
        {
            get { return jot; }
            set { jot = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int jou;
        public int systype
        {
            get { return jou; }
            set { jou = value; }
        }
        /// <summary>
        /// 年累计发行数量
        /// </summary>
        private int jov;
        public int numall
        {
            get { return jov; }
            set { jov = value; }
        }
        /// <summary>
        /// 年累计发行金额
        /// </summary>
        private decimal jow;
        public decimal moneyall
        {
            get { return jow; }
            set { jow = value; }
        }
        /// <summary>
        /// 年累计被圈存数量
        /// </summary>
        private int jox;
        public int numuse
        {
            get { return jox; }
            set { jox = value; }
        }
        /// <summary>
        /// 年累计被圈存金额
        /// </summary>
        private decimal joy;
        public decimal moneyuse
        {
            get { return joy; }
            set { joy = value; }
        }
        //年累计返现金额
        private decimal joz;
        public decimal moneyr
        {
            get { return joz; }
            set { joz = value; }
        }
        //年累计返现数量
        private int jpa;
        public int numr
        {
            get { return jpa; }
            set { jpa = value; }
        }
        //年累计返现手续费
        private decimal jpb;
        public decimal moneyrfee
        {
            get { return jpb; }
            set { jpb = value; }
        }
    }
    /// <summary>
    /// Request for reconciliation detail. bdate and edate together give the range of trade dates.
    /// </summary>
    public class dataRecheckUploadNotice
    {
        private string jpc;
        /// <summary>
        /// 交易日期范围
        /// </summary>
        public string bdate
        {
            get { return jpc; }
            set { jpc = value; }
        }
        private string jpd;
        public string edate
        {
            get { return jpd; }
            set { jpd = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int jpe;
        public int systype
        {
            get { return jpe; }
            set { jpe = value; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        private string jpf;
        public string shangpinid
        {
            get { return jpf; }
            set { jpf = value; }
        }
    }
    /// <summary>
    /// Reply with detail rows per order. It has no header field, unlike the upload type.
    /// </summary>
    public class dataRecheckdetail
    {
        private List<checkdata2> jpg;
        /// <summary>
        /// 对账明细
        /// </summary>
        public List<checkdata2> list
        {
            get { return jpg; }
            set { jpg = value; }
        }
    }
    /// <summary>
    /// Per-order row. Unlike checkdata these are single amounts, not year totals, and it has no
    /// refund fee field.
    /// </summary>
    public class checkdata2
    {
        /// <summary>
        /// 每天日期
        /// </summary>
        private string jph;
        public string opdate
        {
            get { return jph; }
            set { jph = value; }
        }
        /// <summary>
        /// 票卡类型
        /// </summary>
        private int jpi;
        public int systype
        {
            get { return jpi; }
            set { jpi = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        private string jpj;
        public string orderid
        {
            get { return jpj; }
            set { jpj = value; }
        }
        /// <summary>
        /// 发行数量
        /// </summary>
        private int jpk;
        public int numall
        {
            get { return jpk; }
            set { jpk = value; }
        }
        /// <summary>
        /// 发行金额
        /// </summary>
        private decimal jpl;
        public decimal moneyall
        {
            get { return jpl; }
            set { jpl = value; }
        }
        /// <summary>
        /// 被圈存过的数量
        /// </summary>
        private int jpm;
        public int numuse
        {
            get { return jpm; }
            set { jpm = value; }
        }
        /// <summary>
        /// 被圈存过的金额
        /// </summary>
        private decimal jpn;
        public decimal moneyuse
        {
            get { return jpn; }
            set { jpn = value; }
        }
        /// <summary>
        /// 返还金额
        /// </summary>
        private decimal jpo;
        public decimal moneyr
        {
            get { return jpo; }
            set { jpo = value; }
        }
        /// <summary>
        /// 返还数量
        /// </summary>
        private int jpp;
        public int numr
        {
            get { return jpp; }
            set { jpp = value; }
        }
    }
}
