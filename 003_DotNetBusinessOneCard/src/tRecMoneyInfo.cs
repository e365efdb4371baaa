/*
 * Submits a profit-share amount behind a Header, with the operator, an int count, the daili value,
 * the amount and a remark. Unlike the reply in tRecMoneyBackInfo, the amount is a decimal, so no
 * text parsing is needed.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 提交的分润金额
    /// </summary>
    public class tRecMoneyInfo
    {
        private Header _head;
        
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _operateid;
        /// <summary>
        /// 操作人
        /// </summary>
        public string operateid
        {
            get { return _operateid; }
            set { _operateid = value; }
        }
        /// <summary>
        /// 订单数
        /// </summary>
        private int _idnum;

        /// <summary>
        /// An int that reads 0 until set, unlike the string-typed idnum in the other request types.
        /// </summary>
        public int idnum
        {
            get { return _idnum; }
            set { _idnum = value; }
        }
        /// <summary>
        /// 代理ID或degest
        /// </summary>
        private string _daili;

        public string daili
        {
            get { return _daili; }
            set { _daili = value; }
        }
        /// <summary>
        /// 到账金额
        /// </summary>
        private decimal _opmoney;

        /// <summary>
        /// A decimal keeps exact base-ten cents; for example, 0.1m + 0.2m is exactly 0.3m.
        /// </summary>
        public decimal opmoney
        {
            get { return _opmoney; }
            set { _opmoney = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
