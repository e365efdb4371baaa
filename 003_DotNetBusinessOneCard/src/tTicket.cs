/*
 * Models a ticket record and the identity data attached to it. tTicket carries product, order,
 * validity, price, state, seat, session and holder fields. It can nest further tTicket objects in
 * details and several IDMsg holders in IDList. IDMsg repeats tTicket's first identity, second
 * identity and phone fields under the same names, so a holder can sit inline on the ticket or as a
 * list entry. Every property is a plain get/set over its backing field with no validation.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Mutable data object: reference-typed members start null and value-typed ones at their
    /// defaults, so an unset ticket reads price 0, num 0 and both dates as DateTime.MinValue.
    /// </summary>
    public class tTicket
    {
        private string _ticketname;
        private string _shangpinid;
        /// <summary>
        /// Stored as a string, while tcsOrderExchange.idnum is an int, so moving a value between
        /// them needs parsing.
        /// </summary>
        private string _idnum;
        /// <summary>
        /// Non-nullable, so an unset validity start reads DateTime.MinValue rather than null, and
        /// callers cannot tell it apart from a real minimum date.
        /// </summary>
        private DateTime _bdate;
        private DateTime _edate;
        /// <summary>
        /// Kept as a string, unlike bdate and edate, so no date format is imposed.
        /// </summary>
        private string _usedate;
        private string _orderid;
        private int _num;
        private string _tid;
        private string _cscode;
        private int _csstate;
        /// <summary>
        /// price and realprice are independent decimals; nothing in this class derives one from the
        /// other.
        /// </summary>
        private decimal _price;
        private string _spdetailid;
        private int _state;
        /// <summary>
        /// The only nullable int on the ticket, so null marks an absent value, while state always
        /// holds a number and reads 0 if never set.
        /// </summary>
        private int? _rstate;
        private decimal _realprice;
        private string _barcode;
        private string _idface;
        private string _idtype;
        private string _idno;
        private string _idname;
        /// <summary>
        /// A second identity, made of type, number and name, held alongside the first; IDMsg has
        /// the same six fields plus phone.
        /// </summary>
        private string _idno2;
        private string _idname2;
        private string _idtype2;
        private string _phone;
        private string _timelimid;      //场次id
        private string _timelimname;    //场次名称
        private string _seatid;         //座位id
        private string _seatname;       //座位名称
        private string _persontype;     //人员类型
        private string _area;           //区域，后续用于分组显示
        private string _groupid;        //分组ID
        /// <summary>
        /// Defaults to 0 when never set, so a stored 0 cannot be told apart from an absent count.
        /// </summary>
        private int _cunum;             //亲子票包含儿童的张数
        private string _SellWithId;
        /// <summary>
        /// Any int is accepted; the 1 and 0 meanings are a convention only.
        /// </summary>
        private int _ptype;             //是否是整组打包产品 1 是 0 不是

        /// <summary>
        /// Child tickets of the same type, so a ticket can form a tree. Null until assigned, so
        /// code that walks it must guard against null and against a ticket that lists itself.
        /// </summary>
        private List<tTicket> _details;
        /// <summary>
        /// Null until assigned; lets a ticket carry several identity sets in addition to its single
        /// inline set.
        /// </summary>
        private List<IDMsg> _IDList;



        public string ticketname
        {
            set { _ticketname = value; }
            get { return _ticketname; }
        }
        public string shangpinid
        {
            set { _shangpinid = value; }
            get { return _shangpinid; }
        }
        public string idnum
        {
            set { _idnum = value; }
            get { return _idnum; }
        }
        public DateTime bdate
        {
            set { _bdate = value; }
            get { return _bdate; }
        }
        public DateTime edate
        {
            set { _edate = value; }
            get { return _edate; }
        }
        public string usedate
        {
            set { _usedate = value; }
            get { return _usedate; }
        }
        public string orderid
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        public int num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string tid
        {
            set { _tid = value; }
            get { return _tid; }
        }
        public string cscode
        {
            set { _cscode = value; }
            get { return _cscode; }
        }
        public int csstate
        {
            set { _csstate = value; }
            get { return _csstate; }
        }
        public decimal price
        {
            set { _price = value; }
            get { return _price; }
        }
        public string spdetailid
        {
            set { _spdetailid = value; }
            get { return _spdetailid; }
        }
        public int state
        {
            set { _state = value; }
            get { return _state; }
        }
        public int? rstate
        {
            set { _rstate = value; }
            get { return _rstate; }
        }
        public decimal realprice
        {
            set { _realprice = value; }
            get { return _realprice; }
        }
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        public string idface
        {
            set { _idface = value; }
            get { return _idface; }
        }
        public string idtype
        {
            set { _idtype = value; }
            get { return _idtype; }
        }
        public string idno
        {
            set { _idno = value; }
            get { return _idno; }
        }
        public string idname
        {
            set { _idname = value; }
            get { return _idname; }
        }
        public string idno2
        {
            set { _idno2 = value; }
            get { return _idno2; }
        }
        public string idname2
        {
            set { _idname2 = value; }
            get { return _idname2; }
        }
        public string idtype2
        {
            set { _idtype2 = value; }
            get { return _idtype2; }
        }

        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }

        /// <summary>
        /// 场次id
        /// </summary>
        public string timelimid
        {
            set { _timelimid = value; }
            get { return _timelimid; }
        }
        /// <summary>
        /// 场次名称
        /// </summary>
        public string timelimname
        {
            set { _timelimname = value; }
            get { return _timelimname; }
        }
        /// <summary>
        /// 座位id
        /// </summary>
        public string seatid
        {
            set { _seatid = value; }
            get { return _seatid; }
        }
        /// <summary>
        /// 座位名称
        /// </summary>
        public string seatname
        {
            set { _seatname = value; }
            get { return _seatname; }
        }
        /// <summary>
        /// 人员类型
        /// </summary>
        public string persontype
        {
            set { _persontype = value; }
            get { return _persontype; }
        }
        /// <summary>
        /// 区域，后续用于分组显示
        /// </summary>
        public string area
        {
            set { _area = value; }
            get { return _area; }
        }
        /// <summary>
        /// 门票分组。用于显示分组展示使用，此项只用于前端显示分组使用。同一组的门票此项相同
        /// </summary>
        public string groupid
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// 同一场次可换票的组中，亲子票包含儿童数量，仅亲子票返回
        /// </summary>
        public int cunum
        {
            set { _cunum = value; }
            get { return _cunum; }
        }

        public string SellWithId
        {
            set { _SellWithId = value; }
            get { return _SellWithId; }
        }

        /// <summary>
        /// 是否是整组打包产品 1 是 0 不是
        /// </summary>
        public int ptype
        {
            set { _ptype = value; }
            get { return _ptype; }
        }

        public List<tTicket> details
        {
            set { _details = value; }
            get { return _details; }
        }

        public List<IDMsg> IDList
        {
            set { _IDList = value; }
            get { return _IDList; }
        }
    }

    /// <summary>
    /// Identity holder used in tTicket.IDList; its members are named exactly like tTicket's, so
    /// values can be copied field by field.
    /// </summary>
    public class IDMsg
    {
        private string _idtype;
        private string _idno;
        private string _idname;
        private string _idno2;
        private string _idname2;
        private string _idtype2;
        private string _phone;

        public string idtype
        {
            set { _idtype = value; }
            get { return _idtype; }
        }
        public string idno
        {
            set { _idno = value; }
            get { return _idno; }
        }
        public string idname
        {
            set { _idname = value; }
            get { return _idname; }
        }
        public string idno2
        {
            set { _idno2 = value; }
            get { return _idno2; }
        }
        public string idname2
        {
            set { _idname2 = value; }
            get { return _idname2; }
        }
        public string idtype2
        {
            set { _idtype2 = value; }
            get { return _idtype2; }
        }

        public string phone
        {
            set { _phone = value; }
            get { return _phone; }
        }

    }
}
