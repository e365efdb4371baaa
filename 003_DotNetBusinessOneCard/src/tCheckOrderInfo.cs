/*
 * Describes a request to check off an order. Beside a Header, the operator, the use date and the
 * ID number, it holds two ticket collections: electronic ticket barcodes as bare strings and paper
 * tickets as CheckTicketList objects. Setters store the given references as they are, without
 * copying or validating.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 订单核销信息
    /// </summary>
    public class tCheckOrderInfo
    {
        /// <summary>
        /// 公共头
        /// </summary>
        private Header _head;

        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        private string _operateid;

        public string operateid
        {
            get { return _operateid; }
            set { _operateid = value; }
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        private string _usedate;

        /// <summary>
        /// Kept as a string, so its date format is whatever the caller supplies.
        /// </summary>
        public string usedate
        {
            get { return _usedate; }
            set { _usedate = value; }
        }
        /// <summary>
        /// 用户身份证号
        /// </summary>
        private string _idnum;

        public string idnum
        {
            get { return _idnum; }
            set { _idnum = value; }
        }
        /// <summary>
        /// (电子票)条码
        /// </summary>
        private List<string> _DZPBarCodeList;

        /// <summary>
        /// Both lists start null, so a caller that adds items must assign a list first.
        /// </summary>
        public List<string> DZPBarCodeList
        {
            get { return _DZPBarCodeList; }
            set { _DZPBarCodeList = value; }
        }
        /// <summary>
        /// 成功过核销的纸质票
        /// </summary>
        private List<CheckTicketList> _ticketList;

        public List<CheckTicketList> ticketList
        {
            get { return _ticketList; }
            set { _ticketList = value; }
        }
    }
}
