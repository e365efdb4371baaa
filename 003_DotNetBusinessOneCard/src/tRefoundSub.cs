/*
 * Data for a ticket refund. It carries totals such as the fee, refunded amount, count and state,
 * plus identifiers for the order, operation and operator. It also holds per-ticket rows
 * (RefoundDetailList), a flat list of ticket numbers and a split of the refund by payment method
 * (rpayway). Nothing here sums the rows or enforces agreement between the totals and the lists, so
 * whoever builds the object must keep them consistent.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
		/// <summary>
    /// 退票
    /// </summary>
	public class tRefoundSub
    { 
        /// <summary>
        /// Not derived from the rfee values of the list rows. It holds only what was assigned.
        /// </summary>
        private decimal _rfee;
        /// <summary>
        /// Not tied to paywaylist. For example, entries of 30.00 (method 44) and 20.00 (method 7)
        /// leave this at whatever was set, not 50.00.
        /// </summary>
        private decimal _rmoney;
	    private string _orderid;
        /// <summary>
        /// Independent of ticketlist.Count and of the snum values in list.
        /// </summary>
        private int _totalnum;
        /// <summary>
        /// A plain int, so any code is accepted. Only 5 has a meaning given in its description.
        /// </summary>
        private int _rstate;
        private string _handleid;
        private string _operateid;
        /// <summary>
        /// Nullable, so "not supplied" (null) stays distinct from zero verifications.
        /// </summary>
        private int? _isverifycnum;
        /// <summary>
        /// All three lists are null until assigned, so readers must check for null before
        /// iterating.
        /// </summary>
        private List<RefoundDetailList> _list;
        private List<string> _ticketlist;
        private List<rpayway> _paywaylist;
        /// <summary>
        /// 总手续费
        /// </summary>
        public decimal rfee
        {
            get { return _rfee; }
            set { _rfee = value; }
        }
        /// <summary>
        /// 退款金额(单位:元)
        /// </summary>
        public decimal rmoney
        {
            get { return _rmoney; }
            set { _rmoney = value; }
        }
        /// <summary>
        /// 退票单流水
        /// </summary>
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 总数量
        /// </summary>
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        /// <summary>
        /// 退款状态 (退款状态：5->已退款)
        /// </summary>
        public int rstate
        {
            get { return _rstate; }
            set { _rstate = value; }
        }
        /// <summary>
        /// 操作流水号
        /// </summary>
        public string handleid
        {
            get { return _handleid; }
            set { _handleid = value; }
        }
        /// <summary>
        /// 操作员号
        /// </summary>
        public string operateid
        {
            get { return _operateid; }
            set { _operateid = value; }
        }
        /// <summary>
        /// 退票验证次数
        /// </summary>
        public int? isverifycnum
        {
            get { return _isverifycnum; }
            set { _isverifycnum = value; }
        }
        /// <summary>
        /// 原票信息
        /// </summary>
        public List<RefoundDetailList> list
        {
            get { return _list; }
            set { _list = value; }
        }
        /// <summary>
        /// 多票
        /// </summary>
        public List<string> ticketlist
        {
            get
            {
                return _ticketlist;
            }
            set
            {
                _ticketlist = value;
            }
        }
        /// <summary>
        /// 退票支付明细
        /// </summary>
        public List<rpayway> paywaylist
        {
            get
            {
                return _paywaylist;
            }
            set
            {
                _paywaylist = value;
            }
        }
	}
    /// <summary>
    /// 退票详情
    /// </summary>
    public class rpayway
    {
        /// <summary>
        /// A plain int with no range check. Codes other than 44 and 7 are stored unchanged.
        /// </summary>
        private int _payway;
        private decimal _rmoney;
        /// <summary>
        /// 退票方式  44银联卡 7现金
        /// </summary>
        public int payway
        {
            get { return _payway; }
            set { _payway = value; }
        }
        /// <summary>
        /// 退票金额
        /// </summary>
        public decimal rmoney
        {
            get { return _rmoney; }
            set { _rmoney = value; }
        }
    }
    /// <summary>
    /// 门票退票列表
    /// </summary>
    public class RefoundDetailList
    {
        /// <summary>
        /// The ticket count for this row. Nothing links it to the parent's totalnum.
        /// </summary>
        private int _snum;
        private string _sid;
        /// <summary>
        /// The three amounts are independent. For example, realprice 100, rfee 10 and rmoney 90 add
        /// up, but mismatched values are not rejected.
        /// </summary>
        private decimal _realprice;
        private decimal _rmoney;
        private decimal _rfee;
        /// <summary>
        /// 票数
        /// </summary>
        public int snum
        {
            get { return _snum; }
            set { _snum = value; }
        }
        /// <summary>
        /// 票DESKey
        /// </summary>
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// 实际销售价
        /// </summary>
        public decimal realprice
        {
            get { return _realprice; }
            set { _realprice = value; }
        }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal rmoney
        {
            get { return _rmoney; }
            set { _rmoney = value; }
        }
        /// <summary>
        /// 手续费
        /// </summary>
        public decimal rfee
        {
            get { return _rfee; }
            set { _rfee = value; }
        }
    }
}
