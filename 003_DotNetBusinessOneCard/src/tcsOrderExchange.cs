/*
 * Defines two shapes for an order exchange and one for its reply. tcsOrderExchange pairs a Header
 * with an operator id, an int idnum and a list of tcsOrderticketList entries. OrderExchangeInfo
 * drops the Header and adds orderCode, and otherwise matches it field for field. Each entry holds
 * an sid with an snum count, and ResultcsOrderExchange wraps only a resultmsg head.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class tcsOrderExchange
    {
        private Header _head;
        private string _operateid;
        /// <summary>
        /// An int here, while tTicket.idnum and TicketinfoCheck.idnum are strings.
        /// </summary>
        private int _idnum;
        /// <summary>
        /// Null until assigned; both exchange classes use the same entry type, so a list can move
        /// from one to the other.
        /// </summary>
        private List<tcsOrderticketList> _ticketList;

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
        public int idnum
        {
            set { _idnum = value; }
            get { return _idnum; }
        }
        public List<tcsOrderticketList> ticketList
        {
            set { _ticketList = value; }
            get { return _ticketList; }
        }
    }

    public class OrderExchangeInfo
    {
        private string _operateid;
        private string _orderCode;
        private int _idnum;
        private List<tcsOrderticketList> _ticketList;

        public string operateid
        {
            set { _operateid = value; }
            get { return _operateid; }
        }
        public string orderCode
        {
            set { _orderCode = value; }
            get { return _orderCode; }
        }
        public int idnum
        {
            set { _idnum = value; }
            get { return _idnum; }
        }
        public List<tcsOrderticketList> ticketList
        {
            set { _ticketList = value; }
            get { return _ticketList; }
        }
    }

    public class tcsOrderticketList
    {
        private string _sid;
        /// <summary>
        /// Plain int; zero and negative counts are accepted.
        /// </summary>
        private int _snum;

        public string sid
        {
            set { _sid = value; }
            get { return _sid; }
        }
        public int snum
        {
            set { _snum = value; }
            get { return _snum; }
        }
    }

    public class ResultcsOrderExchange
    {
        private resultmsg _head;

        public resultmsg head
        {
            set { _head = value; }
            get { return _head; }
        }
    }
}
