/*
 * Defines request and result shapes for checking and exchanging tickets. tcsTicketCheck carries an
 * order id, a sale number and a barcode; tcsBarcodeCheck carries a barcode with a face id;
 * tcsTicketExchange carries a barcode, an operator and a use date. Each of these three requests
 * also holds a Header. ResultcsTicketCheck returns a resultmsg head with a list of tTicket, and
 * TicketinfoCheck is a flatter ticket summary with a product name. All members are plain get/set
 * holders.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// All three identifiers are optional strings at this level; the class does not require any of
    /// them to be set.
    /// </summary>
    public class tcsTicketCheck
    {
        private Header _head;
        private string _orderid;
        private string _saleno;
        private string _barcode;

        public Header head
        {
            set { _head = value; }
            get { return _head; }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderid
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 销售编号
        /// </summary>
        public string saleno
        {
            set { _saleno = value; }
            get { return _saleno; }
        }
        /// <summary>
        /// 门票条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
    }

    public class tcsBarcodeCheck
    {
        private Header _head;
        private string _barcode;
        private string _faceid;

        public Header head
        {
            set { _head = value; }
            get { return _head; }
        }
        /// <summary>
        /// 门票条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 照片身份证对应下的，线上对应的如果是原一证通票传用于核查身份的一证通编号
        /// </summary>
        public string faceid
        {
            set { _faceid = value; }
            get { return _faceid; }
        }
    }

    /// <summary>
    /// Reply shape that pairs a resultmsg head, as ResultcsOrderExchange does, with the returned
    /// tickets.
    /// </summary>
    public class ResultcsTicketCheck
    {
        private resultmsg _head;
        /// <summary>
        /// Null until assigned; it uses the full tTicket type, so each entry can itself carry
        /// nested details and an IDList.
        /// </summary>
        private List<tTicket> _ticketlist;

        public resultmsg head
        {
            set { _head = value; }
            get { return _head; }
        }
        public List<tTicket> ticketlist
        {
            set { _ticketlist = value; }
            get { return _ticketlist; }
        }
    }

    /// <summary>
    /// Holds a subset of tTicket's fields under the same names, plus shangpinname, and lacks
    /// tTicket's seat, session and identity fields.
    /// </summary>
    public class TicketinfoCheck
    {
        private string _barcode;
        /// <summary>
        /// A string, like tTicket.idnum, so the value copies straight across.
        /// </summary>
        private string _idnum;
        private string _orderid;
        private string _spdetailid;
        private string _cscode;
        /// <summary>
        /// bdate and edate are non-nullable and read DateTime.MinValue when unset; nothing in this
        /// class keeps them in order.
        /// </summary>
        private DateTime _bdate;
        private DateTime _edate;
        private string _shangpinname;
        private string _shangpinid;
        /// <summary>
        /// price and realprice are separate decimals, and both read 0 until set.
        /// </summary>
        private decimal _price;
        private decimal _realprice;
        /// <summary>
        /// Any int is stored; the default of 0 is none of the listed codes, so an unset record can
        /// be told apart from one with a code.
        /// </summary>
        private int _state;
        /// <summary>
        /// 门票条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 购票总张数
        /// </summary>
        public string idnum
        {
            set { _idnum = value; }
            get { return _idnum; }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderid
        {
            set { _orderid = value; }
            get { return _orderid; }
        }

        public string spdetailid
        {
            set { _spdetailid = value; }
            get { return _spdetailid; }
        }
        /// <summary>
        /// 二维码str
        /// </summary>
        public string cscode
        {
            set { _cscode = value; }
            get { return _cscode; }
        }
        /// <summary>
        /// 有效期起始时间
        /// </summary>
        public DateTime bdate
        {
            set { _bdate = value; }
            get { return _bdate; }
        }
        /// <summary>
        /// 有效期结束时间
        /// </summary>
        public DateTime edate
        {
            set { _edate = value; }
            get { return _edate; }
        }
        public string shangpinname
        {
            set { _shangpinname = value; }
            get { return _shangpinname; }
        }
        public string shangpinid
        {
            set { _shangpinid = value; }
            get { return _shangpinid; }
        }
        public decimal price
        {
            set { _price = value; }
            get { return _price; }
        }
        public decimal realprice
        {
            set { _realprice = value; }
            get { return _realprice; }
        }
        /// <summary>
        /// 检票 1 退票 2 换票 3
        /// </summary>
        public int state
        {
            set { _state = value; }
            get { return _state; }
        }
    }

    /// <summary>
    /// Names one ticket by barcode only, unlike tcsTicketCheck, which also carries order and sale
    /// ids.
    /// </summary>
    public class tcsTicketExchange
    {
        private Header _head;
        private string _barcode;
        private string _operateid;
        /// <summary>
        /// A string, not a DateTime, so the caller chooses the date format and must keep it
        /// consistent.
        /// </summary>
        private string _usedate;

        public Header head
        {
            set { _head = value; }
            get { return _head; }
        }
        /// <summary>
        /// 门票条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 换票人
        /// </summary>
        public string operateid
        {
            set { _operateid = value; }
            get { return _operateid; }
        }
        /// <summary>
        /// 启用时间
        /// </summary>
        public string usedate
        {
            set { _usedate = value; }
            get { return _usedate; }
        }
    }
}
