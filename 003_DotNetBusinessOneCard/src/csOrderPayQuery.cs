/*
 * Plain data holders for order payment queries, order exchange, reprint lookups and card-number
 * listings, each built from private backing fields behind get/set properties that add no checks or
 * conversions. Result types nest one another: csOrderPayQueryRes and csdoGetCardnoListRes carry a
 * SaleTicketkind list plus per-ticket records, csOrderExchangeRes carries only ticket records, and
 * csGetTicketRePrintRes carries a list of OrderMsg. Nothing here fills or reads the objects, so
 * callers set every value, including the lists, which start as null. Most dates and times travel
 * as strings; only bodate and usedate are typed as DateTime.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Result of a payment query for one order: totals, shop and seller details, a sale-kind list
    /// and per-ticket records. totalnum is stored, not derived from TicketList, so whoever fills
    /// this object keeps the two consistent.
    /// </summary>
    public class csOrderPayQueryRes
    {
        private string _outTradeNo;
        private int _payId;
        private decimal _payMoney;
        private string _payName;
        private int _totalNum;
        private int _orderNo;
        private string _shopName;
        private string _sellerName;
        /// <summary>
        /// selltime is kept as text with no enforced format, so any parsing happens wherever the
        /// value is read.
        /// </summary>
        private string _sellTime;
        /// <summary>
        /// Both lists start as null; assign a new list through the property before adding items, or
        /// Add through the getter throws.
        /// </summary>
        private List<SaleTicketkind> _saleList;
        private List<csOrderPayQueryResTicket> _TicketList;
        
        public string outtradeno
        {
            get { return _outTradeNo; }
            set { _outTradeNo = value; }
        }
        public int payid
        {
            get { return _payId; }
            set { _payId = value; }
        }
        /// <summary>
        /// decimal keeps money exact; an unset value reads as 0, which cannot be told apart from a
        /// real zero payment.
        /// </summary>
        public decimal paymoney
        {
            get { return _payMoney; }
            set { _payMoney = value; }
        }
        public string payname
        {
            get { return _payName; }
            set { _payName = value; }
        }
        public int totalnum
        {
            get { return _totalNum; }
            set { _totalNum = value; }
        }
        /// <summary>
        /// orderno is an int here, whereas OrderMsg.orderno and csOrderExchangeRes.orderid are
        /// strings; moving a value between them needs a conversion, and a non-numeric order number
        /// cannot be held here.
        /// </summary>
        public int orderno
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
        public string shopname
        {
            get { return _shopName; }
            set { _shopName = value; }
        }
        public string sellername
        {
            get { return _sellerName; }
            set { _sellerName = value; }
        }
        public string selltime
        {
            get { return _sellTime; }
            set { _sellTime = value; }
        }
        public List<SaleTicketkind> saleList
        {
            get { return _saleList; }
            set { _saleList = value; }
        }
        public List<csOrderPayQueryResTicket> TicketList
        {
            get { return _TicketList; }
            set { _TicketList = value; }
        }
    }

    /// <summary>
    /// Result of an exchange for an order: identifies it by the string orderid as well as the int
    /// orderno, and reuses csOrderPayQueryResTicket for its tickets, with no sale-kind list.
    /// </summary>
    public class csOrderExchangeRes
    {
        private string _orderid;
        private decimal _paymoney;
        private int _totalnum;
        private int _orderno;
        private int _repeathx;

        private List<csOrderPayQueryResTicket> _TicketList;


        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public decimal paymoney
        {
            get { return _paymoney; }
            set { _paymoney = value; }
        }
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        public int orderno
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        /// <summary>
        /// The property name differs in case from its backing field; it is a plain int with no
        /// range check and reads as 0 when unset.
        /// </summary>
        public int repeatHX
        {
            get { return _repeathx; }
            set { _repeathx = value; }
        }

        public List<csOrderPayQueryResTicket> TicketList
        {
            get { return _TicketList; }
            set { _TicketList = value; }
        }
    }

    /// <summary>
    /// Reprint lookup result; ordercount is stored separately from orderlst, so it is never
    /// recomputed from the list and can be set while the list is still null.
    /// </summary>
    public class csGetTicketRePrintRes
    {
        private int _ordercount;
        private List<OrderMsg> _orderlst;
        public int ordercount
        {
            get { return _ordercount; }
            set { _ordercount = value; }
        }
        public List<OrderMsg> orderlst
        {
            get { return _orderlst; }
            set { _orderlst = value; }
        }
    }
    /// <summary>
    /// Same shape as csOrderPayQueryRes plus ticketcount, but its TicketList holds
    /// csOrderPayQueryResTicket2 records, which carry card state and refund fields instead of the
    /// session time fields and 含保险.
    /// </summary>
    public class csdoGetCardnoListRes
    {
     
        private int _ticketCount;
        private string _outTradeNo;
        private int _payId;
        private decimal _payMoney;
        private string _payName;
        private int _totalNum;
        private int _orderNo;
        private string _shopName;
        private string _sellerName;
        private string _sellTime;
        private List<SaleTicketkind> _saleList;
        private List<csOrderPayQueryResTicket2> _TicketList;
        /// <summary>
        /// ticketcount, totalnum and TicketList.Count are independent; nothing here links the
        /// three, so each must be set explicitly.
        /// </summary>
        public int ticketcount
        {
            get { return _ticketCount; }
            set { _ticketCount = value; }
        }
        public string outtradeno
        {
            get { return _outTradeNo; }
            set { _outTradeNo = value; }
        }
        public int payid
        {
            get { return _payId; }
            set { _payId = value; }
        }
        public decimal paymoney
        {
            get { return _payMoney; }
            set { _payMoney = value; }
        }
        public string payname
        {
            get { return _payName; }
            set { _payName = value; }
        }
        public int totalnum
        {
            get { return _totalNum; }
            set { _totalNum = value; }
        }
        public int orderno
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
        public string shopname
        {
            get { return _shopName; }
            set { _shopName = value; }
        }
        public string sellername
        {
            get { return _sellerName; }
            set { _sellerName = value; }
        }
        public string selltime
        {
            get { return _sellTime; }
            set { _sellTime = value; }
        }
        public List<SaleTicketkind> saleList
        {
            get { return _saleList; }
            set { _saleList = value; }
        }
        public List<csOrderPayQueryResTicket2> TicketList
        {
            get { return _TicketList; }
            set { _TicketList = value; }
        }
    }
    /// <summary>
    /// One order in a reprint listing. orderno and saledate are strings, while salenum is an int
    /// and paymoney a decimal, both reading 0 when unset.
    /// </summary>
    public class OrderMsg
    {
        private string _orderno;
        private decimal _paymoney;
        private int _salenum;
        private string _saledate;
        private string _yzcode;
        private string _paycode;
        private string _payway;
        private string _operatornm;
        public string orderno
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        public decimal paymoney
        {
            get { return _paymoney; }
            set { _paymoney = value; }
        }
        public int salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        public string saledate
        {
            get { return _saledate; }
            set { _saledate = value; }
        }
        public string yzcode
        {
            get { return _yzcode; }
            set { _yzcode = value; }
        }
        public string paycode
        {
            get { return _paycode; }
            set { _paycode = value; }
        }
        public string payway
        {
            get { return _payway; }
            set { _payway = value; }
        }
        public string operatornm
        {
            get { return _operatornm; }
            set { _operatornm = value; }
        }
    }

    

    /// <summary>
    /// Per-ticket record used by csOrderPayQueryRes and csOrderExchangeRes. Every property is a
    /// straight pass-through to its field, and most are strings, so ids, dates and times are
    /// neither validated nor parsed here.
    /// </summary>
    public class csOrderPayQueryResTicket
    {
        string _ticketno;
        string _ticketname;
        string _cardno;
        decimal _price;
        /// <summary>
        /// A separate amount from price; nothing here adds the two, so a total including it is
        /// computed by the reader.
        /// </summary>
        decimal _yajinprice;
        /// <summary>
        /// false when unset.
        /// </summary>
        bool _isPrintPrice;
        int _salenum;
        string _saledate;
        string _bdate;
        string _edate;
        string _idno;
        string _idnm;
        /// <summary>
        /// A public field, not a property, and it starts as "0" rather than null, unlike every
        /// other string in this class, so an unset check compares against "0". Json.NET's default
        /// settings serialize public fields as well as properties, so it appears in output
        /// alongside them.
        /// </summary>
        public string 票ID = "0";

        string _SelectActivityid;
        string _SelecttActivityName;
        string _SelectSessionid;
        string _SelectSessionName;
        string _开始时间;
        string _结束2;
        string _截止检票时间;
        string _开始检票时间;
        string _seatid;
        string _seatName;
        string _PlaceArea;
        string _remark;
        string _sellWithId;
        int _VIPMode;
        decimal _balance;
        DateTime _bodate;
        string _销售单位;
        string _含保险;
        public string ticketno
        {
            get { return _ticketno; }
            set { _ticketno = value; }
        }
        public string ticketname
        {
            get { return _ticketname; }
            set { _ticketname = value; }
        }
        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        public decimal yajinprice
        {
            get { return _yajinprice; }
            set { _yajinprice = value; }
        }
        public bool isPrintPrice
        {
            get { return _isPrintPrice; }
            set { _isPrintPrice = value; }
        }
        public int salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        public string saledate
        {
            get { return _saledate; }
            set { _saledate = value; }
        }
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
        public string idnm
        {
            get { return _idnm; }
            set { _idnm = value; }
        }
        public string SelectActivityid
        {
            get { return _SelectActivityid; }
            set { _SelectActivityid = value; }
        }
        public string SelecttActivityName
        {
            get { return _SelecttActivityName; }
            set { _SelecttActivityName = value; }
        }
        public string SelectSessionid
        {
            get { return _SelectSessionid; }
            set { _SelectSessionid = value; }
        }
        public string SelectSessionName
        {
            get { return _SelectSessionName; }
            set { _SelectSessionName = value; }
        }
        public string 场次开始时间
        {
            get { return _开始时间; }
            set { _开始时间 = value; }
        }
        /// <summary>
        /// Reads and writes _結束2's counterpart _结束2, whose name does not match the property; trace
        /// it by that backing field.
        /// </summary>
        public string 场次截止时间
        {
            get { return _结束2; }
            set { _结束2 = value; }
        }
        public string 场次截止检票时间
        {
            get { return _截止检票时间; }
            set { _截止检票时间 = value; }
        }
        public string 场次开始检票时间
        {
            get { return _开始检票时间; }
            set { _开始检票时间 = value; }
        }
        public string seatid
        {
            get { return _seatid; }
            set { _seatid = value; }
        }
        public string seatName
        {
            get { return _seatName; }
            set { _seatName = value; }
        }
        public string PlaceArea
        {
            get { return _PlaceArea; }
            set { _PlaceArea = value; }
        }
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string sellWithId
        {
            get { return _sellWithId; }
            set { _sellWithId = value; }
        }
        /// <summary>
        /// Plain int with no range check; reads as 0 when unset.
        /// </summary>
        public int VIPMode
        {
            get { return _VIPMode; }
            set { _VIPMode = value; }
        }
        public decimal balance
        {
            get { return _balance; }
            set { _balance = value; }
        }
        /// <summary>
        /// Non-nullable, so if never assigned it holds DateTime.MinValue rather than null and
        /// cannot be null-checked.
        /// </summary>
        public DateTime bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        public string 销售单位
        {
            get { return _销售单位; }
            set { _销售单位 = value; }
        }
        public string 含保险
        {
            get { return _含保险; }
            set { _含保险 = value; }
        }
    }
    /// <summary>
    /// Per-ticket record for the card-number list. It shares ticket, card, seat and activity fields
    /// with csOrderPayQueryResTicket but adds printflag, salemoney, usedate, cardstate, BindFace
    /// and canrefund, and has no 票ID, session times, yajinprice or balance.
    /// </summary>
    public class csOrderPayQueryResTicket2
    {
        private int _printFlag;
        string _ticketno;
        string _ticketname;
        string _cardno;
        decimal _price;
        bool _isPrintPrice;
        int _salenum;
        /// <summary>
        /// Stored, not computed: price 10 and salenum 3 do not make this 30; the producer supplies
        /// the value, and it reads 0 if unset.
        /// </summary>
        decimal _salemoney;
        string _saledate;
        string _bdate;
        string _edate;
        string _idno;
        string _idnm;
        /// <summary>
        /// Nullable, so null means no value, unlike bodate in csOrderPayQueryResTicket, which falls
        /// back to DateTime.MinValue.
        /// </summary>
        DateTime? _usedate;      //上次使用时间
        /// <summary>
        /// cardstate, BindFace and canrefund are ints, not bools; any int is accepted and each
        /// reads 0 when unset.
        /// </summary>
        int _cardstate;             //卡片状态
        int _BindFace;          //绑定人脸
        int _canrefund;
        string _SelectActivityid;
        string _SelecttActivityName;
        string _SelectSessionid;
        string _SelectSessionName;
        string _seatid;
        string _seatName;
        string _PlaceArea;
        string _remark;
        /// <summary>
        /// An int flag with no range check, defaulting to 0.
        /// </summary>
        public int printflag
        {
            get { return _printFlag; }
            set { _printFlag = value; }
        }

        public string ticketno
        {
            get { return _ticketno; }
            set { _ticketno = value; }
        }
        public string ticketname
        {
            get { return _ticketname; }
            set { _ticketname = value; }
        }
        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }
        public bool isPrintPrice
        {
            get { return _isPrintPrice; }
            set { _isPrintPrice = value; }
        }
        public int salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        public decimal salemoney
        {
            get { return _salemoney; }
            set { _salemoney = value; }
        }
        public string saledate
        {
            get { return _saledate; }
            set { _saledate = value; }
        }
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
        public string idnm
        {
            get { return _idnm; }
            set { _idnm = value; }
        }
        public DateTime? usedate
        {
            get { return _usedate; }
            set { _usedate = value; }
        }
        public int cardstate
        {
            get { return _cardstate; }
            set { _cardstate = value; }
        }
        public int BindFace
        {
            get { return _BindFace; }
            set { _BindFace = value; }
        }
        public int canrefund
        {
            get { return _canrefund; }
            set { _canrefund = value; }
        }
        public string SelectActivityid
        {
            get { return _SelectActivityid; }
            set { _SelectActivityid = value; }
        }
        public string SelecttActivityName
        {
            get { return _SelecttActivityName; }
            set { _SelecttActivityName = value; }
        }
        public string SelectSessionid
        {
            get { return _SelectSessionid; }
            set { _SelectSessionid = value; }
        }
        public string SelectSessionName
        {
            get { return _SelectSessionName; }
            set { _SelectSessionName = value; }
        }
        public string seatid
        {
            get { return _seatid; }
            set { _seatid = value; }
        }
        public string seatName
        {
            get { return _seatName; }
            set { _seatName = value; }
        }
        public string PlaceArea
        {
            get { return _PlaceArea; }
            set { _PlaceArea = value; }
        }
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
