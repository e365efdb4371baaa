/*
 * Describes an online refund request made of a Header, the operator and order ids, and a list of
 * OnLineTicket entries. Each entry gives a barcode with its total refund amount and its service
 * fee.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class OnLineRefund
    {
        private Header _head;
        private string _operateid;
        private string _orderid;
        /// <summary>
        /// Null until assigned; a null or empty list carries no tickets.
        /// </summary>
        private List<OnLineTicket> _ticketList;
        public Header head
        {
            set { _head = value; }
            get { return _head; }
        }
        public string operateid
        {
            set { _operateid = value; }
            get { return _operateid; }
        }
        public string orderid
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        public List<OnLineTicket> ticketList
        {
            set { _ticketList = value; }
            get { return _ticketList; }
        }
    }

    public class OnLineTicket
    {
        private string _barcode;
        /// <summary>
        /// Both amounts default to 0, and this class does not relate them to each other.
        /// </summary>
        private decimal _refundPrice;
        private decimal _refundFee;
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 退票总费用
        /// </summary>
        public decimal refundPrice
        {
            set { _refundPrice = value; }
            get { return _refundPrice; }
        }
        /// <summary>
        /// 退票服务费
        /// </summary>
        public decimal refundFee
        {
            set { _refundFee = value; }
            get { return _refundFee; }
        }
    }
}
