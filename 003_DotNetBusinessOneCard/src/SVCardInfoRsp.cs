/*
 * Data shapes around a card: response objects carrying identifiers, holder fields, three card
 * amounts and a list of Oprecord entries, plus small objects that name cards by number. Every type
 * is a plain property bag with backing fields and no behavior, so callers fill and read them
 * directly. SVCardInfoRsp and SVCardInfoRsp2 carry nearly the same fields but differ in types. The
 * first has a resultmsg head and DateTime dates. The second has no head, keeps its dates as
 * strings and adds an int vn.
 */
using System;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// A head of type resultmsg accompanies the card fields, and the dates are typed values rather
    /// than text.
    /// </summary>
    public class SVCardInfoRsp
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// mcid and offmcid are separate string identifiers, and neither is derived from the other
        /// here.
        /// </summary>
        private string _mcid;

        public string mcid
        {
            get { return _mcid; }
            set { _mcid = value; }
        }
        private string _offmcid;

        public string offmcid
        {
            get { return _offmcid; }
            set { _offmcid = value; }
        }
        private string _ticketname;

        public string ticketname
        {
            get { return _ticketname; }
            set { _ticketname = value; }
        }
        private string _ticketid;

        public string ticketid
        {
            get { return _ticketid; }
            set { _ticketid = value; }
        }
        private string _cscode;

        public string cscode
        {
            get { return _cscode; }
            set { _cscode = value; }
        }
        private string _menberid;

        public string menberid
        {
            get { return _menberid; }
            set { _menberid = value; }
        }
        private string _cardno;

        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        /// <summary>
        /// pdate is non-nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _pdate;

        public DateTime pdate
        {
            get { return _pdate; }
            set { _pdate = value; }
        }
        /// <summary>
        /// bdate and edate are nullable and stay null until assigned, which lets a record carry
        /// neither date.
        /// </summary>
        private DateTime? _bdate;

        public DateTime? bdate
        {
            get { return _bdate; }
            set { _bdate = value;}
        }
        private DateTime? _edate;

        public DateTime? edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        private string _idname;

        public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }
        private string _idno;

        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
        private string _phone;

        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// state is an int with no range check and defaults to 0 when never set.
        /// </summary>
        private int _state;

        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// The three card amounts are independent decimals; nothing here keeps cardbalancemoney
        /// consistent with the other two.
        /// </summary>
        private decimal _cardpaymoney;

        public decimal cardpaymoney
        {
            get { return _cardpaymoney; }
            set { _cardpaymoney = value; }
        }
        private decimal _cardgivemoney;

        public decimal cardgivemoney
        {
            get { return _cardgivemoney; }
            set { _cardgivemoney = value; }
        }
        private decimal _cardbalancemoney;

        public decimal cardbalancemoney
        {
            get { return _cardbalancemoney; }
            set { _cardbalancemoney = value; }
        }
        /// <summary>
        /// The list starts null, not empty, so readers must null-check it before iterating.
        /// </summary>
        private List<Oprecord> _oprecord;

        public List<Oprecord> oprecord
        {
            get { return _oprecord; }
            set { _oprecord = value; }
        }
    }
    /// <summary>
    /// Groups the three identifiers cardno, mcid and menberid, with no other fields.
    /// </summary>
    public class BindSVCardRep
    {
        private string _cardno;

        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        private string _mcid;

        public string mcid
        {
            get { return _mcid; }
            set { _mcid = value; }
        }
        private string _menberid;

        public string menberid
        {
            get { return _menberid; }
            set { _menberid = value; }
        }
    }
    /// <summary>
    /// Has the same card fields as SVCardInfoRsp minus head, but pdate, bdate and edate are plain
    /// strings. No date parsing and no null-versus-missing distinction happens in this type, so an
    /// empty or malformed date string is stored as given.
    /// </summary>
    public class SVCardInfoRsp2
    {

        private string _mcid;

        public string mcid
        {
            get { return _mcid; }
            set { _mcid = value; }
        }
        private string _offmcid;

        public string offmcid
        {
            get { return _offmcid; }
            set { _offmcid = value; }
        }
        private string _ticketname;

        public string ticketname
        {
            get { return _ticketname; }
            set { _ticketname = value; }
        }
        private string _ticketid;

        public string ticketid
        {
            get { return _ticketid; }
            set { _ticketid = value; }
        }
        private string _cscode;

        public string cscode
        {
            get { return _cscode; }
            set { _cscode = value; }
        }
        private string _menberid;

        public string menberid
        {
            get { return _menberid; }
            set { _menberid = value; }
        }
        private string _cardno;

        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        private string _pdate;

        public string pdate
        {
            get { return _pdate; }
            set { _pdate = value; }
        }
        private string _bdate;

        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value;}
        }
        private string _edate;

        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        private string _idname;

        public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }
        private string _idno;

        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
        /// <summary>
        /// vn is an int found only in this variant, and it defaults to 0.
        /// </summary>
        private int _vn;

        public int vn
        {
            get { return _vn; }
            set { _vn = value; }
        }
        private string _phone;

        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        private int _state;

        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private decimal _cardpaymoney;

        public decimal cardpaymoney
        {
            get { return _cardpaymoney; }
            set { _cardpaymoney = value; }
        }
        private decimal _cardgivemoney;

        public decimal cardgivemoney
        {
            get { return _cardgivemoney; }
            set { _cardgivemoney = value; }
        }
        private decimal _cardbalancemoney;

        public decimal cardbalancemoney
        {
            get { return _cardbalancemoney; }
            set { _cardbalancemoney = value; }
        }
        /// <summary>
        /// As in SVCardInfoRsp, the Oprecord list is null until assigned.
        /// </summary>
        private List<Oprecord> _oprecord;

        public List<Oprecord> oprecord
        {
            get { return _oprecord; }
            set { _oprecord = value; }
        }
    }

    /// <summary>
    /// Carries a Header and a list of card numbers, so one instance can name several cards at once;
    /// the list is null until assigned.
    /// </summary>
    public class SVCardInfoOffRep
    {
        private Header _head;

        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private List<string> _cardno;

        public  List<string> cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
    }
    /// <summary>
    /// Has the same shape as SVCardInfoOffRep, but the list property is named carno. Code or
    /// name-based mapping written against one type therefore does not match the other.
    /// </summary>
    public class SVCardInfoOffRep2
    {
        private Header _head;

        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private List<string> _carno;

        public List<string> carno
        {
            get { return _carno; }
            set { _carno = value; }
        }
    }
}
