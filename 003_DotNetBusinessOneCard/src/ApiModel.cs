/*
 * Plain data holders for a ticketing exchange about timed ticket products, their stock and seat
 * sessions. None of the types does more than store values. Each request type whose name ends in
 * Rep carries a Header in head plus query fields such as bodate. Each matching response type
 * ending in Rsp carries a resultmsg in head, repeats some of the query fields and adds a list of
 * detail items. Details nest further: TimelimType holds Timelim slots and Ticketlist entries, and
 * Saleplan holds PriceGroup entries that hold Pricelist items. Every property is a get/set over
 * its own private field, so nothing is validated or derived, and every list stays null until
 * assigned.
 */
using DotNet.Business.OneCard;
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    #region 刷新时间提示

    /// <summary>
    /// 刷新时间
    /// </summary>
    public class Top
    {

        private string _type;
        /// <summary>
        /// top或bottom
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The class never creates this list, so list reads null until a caller assigns one.
        /// Assignment stores the caller's own List reference, so later changes the caller makes to
        /// that list show through this property.
        /// </summary>
        private List<string> _list;

        public List<string> list
        {
            get { return _list; }
            set { _list = value; }
        }

    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    public class Bottom
    {

        private string _type;
        /// <summary>
        /// top或bottom
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private List<string> _list;

        public List<string> list
        {
            get { return _list; }
            set { _list = value; }
        }

    }

    #endregion

    #region 分时票种
    /// <summary>
    /// Request side of the timed price-group exchange. Its only inputs are head and canshu, and
    /// TimeLiPriceGroupRsp keeps canshu while swapping the Header for a resultmsg and adding Canshu
    /// entries.
    /// </summary>
    public class TimeLiPriceGroupRep
    {
        private Header _head;
        //传入固定参数
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _canshu;
        //固定传入空字符串
        public string canshu
        {
            get { return _canshu; }
            set { _canshu = value; }
        }
    }

    public class TimeLiPriceGroupRsp
    {
        /// <summary>
        /// Every response type in this file uses resultmsg for head where its request uses Header,
        /// so the two heads cannot be moved from one object to the other.
        /// </summary>
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _canshu;

        public string canshu
        {
            get { return _canshu; }
            set { _canshu = value; }
        }
        /// <summary>
        /// Each Canshu entry is one pair of strings. The list may be null, and it may hold repeated
        /// pairs because List applies no uniqueness.
        /// </summary>
        private List<Canshu> _list;

        public List<Canshu> list
        {
            get { return _list; }
            set { _list = value; }
        }

    }
    /// <summary>
    /// Two independent string slots; nothing ties v to t beyond their sitting in the same object,
    /// and either may be null.
    /// </summary>
    public class Canshu
    {
        private string _t;

        public string t
        {
            get { return _t; }
            set { _t = value; }
        }
        private string _v;

        public string v
        {
            get { return _v; }
            set { _v = value; }
        }
    }
    #endregion
    #region 分时产品列表
    /// <summary>
    /// Query for timed products on one day. bodate is a plain string, so its format is whatever the
    /// sender writes, and nothing here parses or checks it.
    /// </summary>
    public class TimeLimRep
    {
        private Header _head;
        //传入固定参数
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bodate;
        /// <summary>
        /// 日期
        /// </summary>
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
    }

    /// <summary>
    /// Answer to TimeLimRep: bodate repeats the queried day, and list holds TimelimType entries,
    /// each with its own slots and ticket entries.
    /// </summary>
    public class TimeLimRsp
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bodate;

        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        private List<TimelimType> _list;
        public List<TimelimType> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }

    /// <summary>
    /// Groups timed slots (timelim) with ticket entries (ticketlist) under one tid, code and name.
    /// The two lists are independent, and either can be null or empty.
    /// </summary>
    public class TimelimType
    {
        private string _tid;

        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        private string _code;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private List<Timelim> _timelim;

        public List<Timelim> timelim
        {
            get { return _timelim; }
            set { _timelim = value; }
        }
        /// <summary>
        /// For ticket entries, the kind depends on the sign of Ticketlist.ticketid, as the note
        /// above says, so that sign must survive any copying or conversion of ids.
        /// </summary>
        private List<Ticketlist> _ticketlist;

        //sp/统一公园，zl/主题乐园，ticket（id正数）/票种产品， ticket（id负数）/套票产品
        public List<Ticketlist> ticketlist
        {
            get { return _ticketlist; }
            set { _ticketlist = value; }
        }
    }

    /// <summary>
    /// One timed slot of a product. Its fields fall into three groups: time-of-day bounds (btime,
    /// etime) that depend on state, date windows kept as strings, and stock and sales counts, some
    /// of them nullable.
    /// </summary>
    public class Timelim
    {
        private string _tid;

        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        private string _speid;

        public string speid
        {
            get { return _speid; }
            set { _speid = value; }
        }
        private string _tname;

        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        /// <summary>
        /// Because state is a plain int, an unset slot reads 0, which matches neither of the two
        /// values listed below, so a missing value is not mistaken for either mode.
        /// </summary>
        private int _state;
        /// <summary>
        /// 1/可指定门票时间，2/不可指定门票时间
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// btime and etime are strings that nothing here parses. A reader should check state before
        /// using them, since the notes give them a value only when state is 1.
        /// </summary>
        private string _btime;
        /// <summary>
        /// state=1时有值
        /// </summary>
        public string btime
        {
            get { return _btime; }
            set { _btime = value; }
        }
        private string _etime;
        /// <summary>
        /// state=1时有值
        /// </summary>
        public string etime
        {
            get { return _etime; }
            set { _etime = value; }
        }

        /// <summary>
        /// bdateget/edateget and bdatein/edatein are two start-end pairs kept as unparsed strings,
        /// unlike bdate and edate below, which are DateTime? values.
        /// </summary>
        private string _bdateget;

        public string bdateget
        {
            get { return _bdateget; }
            set { _bdateget = value; }
        }
        private string _edateget;

        public string edateget
        {
            get { return _edateget; }
            set { _edateget = value; }
        }
        private string _bdatein;

        public string bdatein
        {
            get { return _bdatein; }
            set { _bdatein = value; }
        }
        private string _edatein;

        public string edatein
        {
            get { return _edatein; }
            set { _edatein = value; }
        }
        /// <summary>
        /// forever decides whether bdate and edate carry a range. With forever 0 they hold the
        /// product's first and last day, and otherwise they are left null.
        /// </summary>
        private int _forever;
        /// <summary>
        /// 1/不限时间游玩，0/限时间游玩
        /// </summary>
        public int forever
        {
            get { return _forever; }
            set { _forever = value; }
        }

        /// <summary>
        /// Nullable so that an unlimited product can leave the date unset; a non-nullable DateTime
        /// would instead read as a real date, the type's minimum.
        /// </summary>
        private DateTime? _bdate;
        /// <summary>
        /// forever=0时有值，产品开始日期
        /// </summary>
        public DateTime? bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }
        private DateTime? _edate;
        /// <summary>
        /// forever=0时有值，产品结束日期
        /// </summary>
        public DateTime? edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
        /// <summary>
        /// stock and salenum are non-nullable and read 0 when not set, while the gift-related
        /// counts below are int? and read null. Only for those can zero be told apart from unknown.
        /// </summary>
        private int _stock;
        /// <summary>
        /// 库存
        /// </summary>
        public int stock
        {
            get { return _stock; }
            set { _stock = value; }
        }
        private int _salenum;
        /// <summary>
        /// 已售
        /// </summary>
        public int salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        private int? _stockcs;
        /// <summary>
        /// 赠送库存
        /// </summary>
        public int? stockcs
        {
            get { return _stockcs; }
            set { _stockcs = value; }
        }
        /// <summary>
        /// stockall is stored, not computed. Setting stock or stockcs leaves it unchanged, so
        /// whoever fills the object must keep it equal to their sum: stock 80 with stockcs 20
        /// should give stockall 100. If either part is null, the sum is null under int? arithmetic.
        /// </summary>
        private int? _stockall;
        /// <summary>
        /// 实际库存=stock+stockcs
        /// </summary>
        public int? stockall
        {
            get { return _stockall; }
            set { _stockall = value; }
        }
        private int? _cssalenum;
        /// <summary>
        /// 赠送已售
        /// </summary>
        public int? cssalenum
        {
            get { return _cssalenum; }
            set { _cssalenum = value; }
        }
        /// <summary>
        /// Stored independently of salenum and cssalenum; nothing here keeps the three counts in
        /// step.
        /// </summary>
        private int? _cssalenum2;
        /// <summary>
        /// //已售（不包括赠送）
        /// </summary>
        public int? cssalenum2
        {
            get { return _cssalenum2; }
            set { _cssalenum2 = value; }
        }
    }

    /// <summary>
    /// ticketid is a signed int so that its sign can mark the kind described on
    /// TimelimType.ticketlist. An unset entry reads 0, which is neither positive nor negative.
    /// </summary>
    public class Ticketlist
    {
        private string _ticketname;

        public string ticketname
        {
            get { return _ticketname; }
            set { _ticketname = value; }
        }
        private int _ticketid;

        public int ticketid
        {
            get { return _ticketid; }
            set { _ticketid = value; }
        }
    }
    /// <summary>
    /// Lock and sale counters for one session and seat type. The four int counters default to 0,
    /// and no code here relates them to each other or to stock elsewhere.
    /// </summary>
    public class seatlocksale
    {
        private string _sessionid;

        public string sessionid
        {
            get { return _sessionid; }
            set { _sessionid = value; }
        }
        private string _Seattype;

        public string Seattype
        {
            get { return _Seattype; }
            set { _Seattype = value; }
        }
        private int _seatlock;

        public int seatlock
        {
            get { return _seatlock; }
            set { _seatlock = value; }
        }
        private int _useatlock;

        public int useatlock
        {
            get { return _useatlock; }
            set { _useatlock = value; }
        }
        private int _seatsale;

        public int seatsale
        {
            get { return _seatsale; }
            set { _seatsale = value; }
        }
        private int _useatsale;

        public int useatsale
        {
            get { return _useatsale; }
            set { _useatsale = value; }
        }
        /// <summary>
        /// area is a free string; nothing here links it to the Arealist items carried by Saleplan.
        /// </summary>
        private string _area;

        public string area
        {
            get { return _area; }
            set { _area = value; }
        }
    }
    #endregion
    #region 分时门票库存
    /// <summary>
    /// Stock query for one day and a set of timed slots. The set travels as one comma-joined string
    /// in timelimpid rather than as a list.
    /// </summary>
    public class TimeLimStockRep
    {
        private Header _head;
        //传入固定参数
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bodate;
        /// <summary>
        /// 日期
        /// </summary>
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// Nothing here splits the string or enforces the limit of 30 ids. For three slots a caller
        /// sets something like "11,12,13", and a caller with more than 30 ids has to divide them
        /// across requests itself.
        /// </summary>
        private string _timelimpid;
        /// <summary>
        /// 门票分时ID,多个使用“,”分割，最大30个
        /// </summary>
        public string timelimpid
        {
            get { return _timelimpid; }
            set { _timelimpid = value; }
        }
    }

    /// <summary>
    /// timelimpid comes back as one string, while the per-slot results arrive as Timelimstock items
    /// in timelim, each naming its own tid, so a caller can pair results with the ids it sent.
    /// </summary>
    public class TimeLimStockRsp
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _timelimpid;
        /// <summary>
        /// 门票分时ID
        /// </summary>
        public string timelimpid
        {
            get { return _timelimpid; }
            set { _timelimpid = value; }
        }
        private List<Timelimstock> _timelim;

        public List<Timelimstock> timelim
        {
            get { return _timelim; }
            set { _timelim = value; }
        }
    }
    /// <summary>
    /// All counters are non-nullable ints, so a missing value and a real zero both read 0. Nothing
    /// here derives stock from totalnum and salenum; each is taken as delivered.
    /// </summary>
    public class Timelimstock
    {
        private string _tid;
        /// <summary>
        /// 产品ID
        /// </summary>
        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        private int _totalnum;
        /// <summary>
        /// 总的停车场数量
        /// </summary>
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }
        private int _stock;
        /// <summary>
        /// 剩余停车场数量
        /// </summary>
        public int stock
        {
            get { return _stock; }
            set { _stock = value; }
        }
        private int _offlinesalenum;
        /// <summary>
        /// 线下集成余票
        /// </summary>
        public int offlinesalenum
        {
            get { return _offlinesalenum; }
            set { _offlinesalenum = value; }
        }
        private int _salenum;
        /// <summary>
        /// 已经销售的停车场数量
        /// </summary>
        public int salenum
        {
            get { return _salenum; }
            set { _salenum = value; }
        }
        private int _stockcs;
        /// <summary>
        /// 剩余停车场数量
        /// </summary>
        public int stockcs
        {
            get { return _stockcs; }
            set { _stockcs = value; }
        }
        private int _cssalenum;
        /// <summary>
        /// 已经销售的停车场数量
        /// </summary>
        public int cssalenum
        {
            get { return _cssalenum; }
            set { _cssalenum = value; }
        }
    }
    #endregion
    #region 指定排队上限
    /// <summary>
    /// 座席场次
    /// </summary>
    public class SeatSessionRep
    {
        private Header _head;
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        //日期
        private string _bodate;
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// planid is a single string here, while planidList holds plan ids as a List&lt;string&gt;.
        /// Moving ids between the two means choosing or joining them by hand.
        /// </summary>
        private string _planid;

        public string planid
        {
            get { return _planid; }
            set { _planid = value; }
        }
    }
    //计划Id集合
    public class planidList
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bodate;

        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// Same property name as SeatSessionRsp.planlist, but a list of id strings rather than
        /// Saleplan objects, so the two cannot be assigned to each other.
        /// </summary>
        private List<string> _planlist;
        /// <summary>
        /// 计划ID集合
        /// </summary>
        public List<string> planlist
        {
            get { return _planlist; }
            set { _planlist = value; }
        }
    }
    //座席场次返回结果集
    public class SeatSessionRsp
    {
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _bodate;

        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// Each Saleplan carries its own stock counts, date windows and nested price groups for one
        /// product on bodate. The list is null until assigned.
        /// </summary>
        private List<Saleplan> _planlist;
        /// <summary>
        /// 加载座席区图数据
        /// </summary>
        public List<Saleplan> planlist
        {
            get { return _planlist; }
            set { _planlist = value; }
        }
    }
    /// <summary>
    /// 销售计划（取官网库数据）
    /// </summary>
    public class Saleplan
    {
        private string _tid;
        /// <summary>
        /// 产品ID
        /// </summary>
        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        private string _tname;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        private string _bodate;
        /// <summary>
        /// 销售日期
        /// </summary>
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
        /// <summary>
        /// A string with no parsing here; the note limits it to seat sessions, so other plans may
        /// leave it null.
        /// </summary>
        private string _time;
        /// <summary>
        /// 销售时间(节目演出座席场次才有值)
        /// </summary>
        public string time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _bdateget;

        public string bdateget
        {
            get { return _bdateget; }
            set { _bdateget = value; }
        }
        private string _edateget;

        public string edateget
        {
            get { return _edateget; }
            set { _edateget = value; }
        }
        private string _bdatein;

        public string bdatein
        {
            get { return _bdatein; }
            set { _bdatein = value; }
        }
        private string _edatein;

        public string edatein
        {
            get { return _edatein; }
            set { _edatein = value; }
        }
        private int _checktype;
        /// <summary>
        /// 验票方式
        /// </summary>
        public int checktype
        {
            get { return _checktype; }
            set { _checktype = value; }
        }
        /// <summary>
        /// num, snum and nsnum are plain ints that default to 0. No code here checks that they add
        /// up.
        /// </summary>
        private int _num;
        /// <summary>
        /// 库存
        /// </summary>
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _snum;
        /// <summary>
        /// 已售库存
        /// </summary>
        public int snum
        {
            get { return _snum; }
            set { _snum = value; }
        }
        private int _nsnum;
        /// <summary>
        /// 未销售库存
        /// </summary>
        public int nsnum
        {
            get { return _nsnum; }
            set { _nsnum = value; }
        }
        /// <summary>
        /// nonum is stored, not computed. The note gives num+snum-nsnum, so num 100, snum 30 and
        /// nsnum 70 give 60, but the setter keeps whatever is assigned. Whoever fills the object
        /// must apply the formula and the zero case in the note.
        /// </summary>
        private int _nonum;
        /// <summary>
        /// 耐撕库存=num+snum-nsnum  状态生成号源1时，noNum=0
        /// </summary>
        public int nonum
        {
            get { return _nonum; }
            set { _nonum = value; }
        }
        private string _shangpinid;
        /// <summary>
        /// 商品ID
        /// </summary>
        public string shangpinid
        {
            get { return _shangpinid; }
            set { _shangpinid = value; }
        }
        private string _shangpinname;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string shangpinname
        {
            get { return _shangpinname; }
            set { _shangpinname = value; }
        }
        private string _remark;
        /// <summary>
        /// 娱乐描述
        /// </summary>
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private string _roomid;

        public string roomid
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        private string _roomname;

        public string roomname
        {
            get { return _roomname; }
            set { _roomname = value; }
        }
        private string _jingquid;

        public string jingquid
        {
            get { return _jingquid; }
            set { _jingquid = value; }
        }
        private string _stationstartid;

        public string stationstartid
        {
            get { return _stationstartid; }
            set { _stationstartid = value; }
        }
        private string _stationarriveid;
        /// <summary>
        /// 景区缆车到达站Id
        /// </summary>
        public string stationarriveid
        {
            get { return _stationarriveid; }
            set { _stationarriveid = value; }
        }

        //（专场票和座席票需返回具体场次时间，其余票种只返回合计数量）

        private string _end_date;
        /// <summary>
        /// 截止日期，如果为空表示永久有效。
        /// </summary>
        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        /// <summary>
        /// end_date and end_time are separate unparsed strings; turning them into one moment, or
        /// into no end when empty, is left to the reader.
        /// </summary>
        private string _end_time;
        /// <summary>
        /// 截止时间，如果为空表示永久有效。
        /// </summary>
        public string end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        /// <summary>
        /// Minutes as a plain int; an unset value reads 0.
        /// </summary>
        private int _run_time;
        /// <summary>
        /// 持续时间 ( 分钟 )。
        /// </summary>
        public int run_time
        {
            get { return _run_time; }
            set { _run_time = value; }
        }
        //（票务平台根据使用日期时间判断排期是否启用）
        private int _state;
        /// <summary>
        /// 状态。
        /// 0 已下架，1已上架,2生成库存
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Each PriceGroup nests its own Pricelist items, giving Saleplan, then PriceGroup, then
        /// Pricelist. Any level may be null.
        /// </summary>
        private List<PriceGroup> _grouplist;
        /// <summary>
        /// 套票组成项信息
        /// </summary>
        public List<PriceGroup> grouplist
        {
            get { return _grouplist; }
            set { _grouplist = value; }
        }
        /// <summary>
        /// Null until assigned; the note says some package tickets carry none, so readers should
        /// expect null or an empty list.
        /// </summary>
        private List<Arealist> _arealist;
        /// <summary>
        /// 可选区域 如果多选None（广州套票没有）值如下 
        /// 秘境号源数据
        /// </summary>
        public List<Arealist> arealist
        {
            get { return _arealist; }
            set { _arealist = value; }
        }
    }
    /// <summary>
    /// One priced item within a Saleplan: tid and tname identify it, and list holds its Pricelist
    /// entries. seattype is a string, so any count it carries has to be parsed by the reader.
    /// </summary>
    public class PriceGroup
    {

        private string _tid;
        /// <summary>
        /// 票种ID（门票东莞有）
        /// </summary>
        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        private string _tname;
        /// <summary>
        /// 票种名称
        /// </summary>
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }
        private string _seattype;
        /// <summary>
        /// 对应该票种的座位类型，表示有多少个座席，一位游客选中该类型票种有多少张座位信息（门票东莞没有）
        /// </summary>
        public string seattype
        {
            get { return _seattype; }
            set { _seattype = value; }
        }

        /// <summary>
        /// Null until assigned, like every list in this file; check it before iterating.
        /// </summary>
        private List<Pricelist> _list;
        /// <summary>
        /// 统一门票-价格接口(取官网库数据)
        /// </summary>
        public List<Pricelist> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
    #endregion
}
