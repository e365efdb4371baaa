/*
 * Models a ticket order. A tbookorder holds fields for the buyer, amounts, counts, dates, agent,
 * scenic area and sales point, plus three child lists: tbookorderdetail lines, tTicket sub-tickets
 * and tbpay payments. A tbookorderdetail describes one product line and can nest further lines
 * through its own details list, which forms a tree whose leaves have null or empty details. Every
 * property reads and writes a private field directly, with no checks, no derived values and no
 * link kept between the order's totals and its lines. Unset fields take C# defaults: null for
 * strings and lists, 0 for numbers, and DateTime.MinValue for dates.
 */
using System;
using System.Collections.Generic;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 订单
    /// </summary>
    public class tbookorder
    {
        #region Model
        /// <summary>
        /// Backing fields for the properties below. None is initialized, so a new order has null
        /// strings and lists, zero counts and amounts, and DateTime.MinValue in pdate, bodate,
        /// bdate and edate.
        /// </summary>
        private string _orderid;
        private string _idnum;
        private int _systype;
        /// <summary>
        /// DateTime is a non-nullable struct, so an order read before this is set reports
        /// DateTime.MinValue rather than null. Callers that must detect a missing time have to
        /// compare against that value.
        /// </summary>
        private DateTime _pdate;
        private string _personname;
        private string _mobile;
        private int _totalnum;
        /// <summary>
        /// These are decimals, so amounts like 99.90 add without binary rounding. totalaccount and
        /// realaccount are stored separately, and nothing here computes one from the other or from
        /// the detail lines.
        /// </summary>
        private decimal _totalaccount;
        private decimal _realaccount;
        /// <summary>
        /// state, payway and ifpay are bare ints with no enum or range check, so any int is
        /// accepted and the meaning of each value is not defined in this type.
        /// </summary>
        private int _state;
        private int _payway;
        private string _personid;
        private DateTime _bodate;
        private DateTime _bdate;
        private DateTime _edate;
        private int _ifpay;
        private string _voucher;
        /// <summary>
        /// 集体大交社会代理
        /// </summary>
        private string _jitiaoname;
        /// <summary>
        /// 集体导游社会代理
        /// </summary>
        private string _jitiaotel;
        /// <summary>
        /// 佣金导游别名
        /// </summary>
        private string _daoyouname;
        /// <summary>
        /// 佣金导游电话
        /// </summary>
        private string _daoyoutel;
        /// <summary>
        /// 社会保险保险经办机构
        /// </summary>
        private string _socialman;
        /// <summary>
        /// 社会保险保险经办机构电话
        /// </summary>
        private string _socialmantel;
        private int _cunum;
        private string _mcid;
        private int _usenum;
        private int _cancelnum;
        private int _zfnum;
        private string _jingquCode;
        private string _jingquName;
        private string _dailiCode;
        private string _dailiName;
        private string _dailiProId;
        private string _dailiOrderID;
        private string _tid;
        private string _faceid;
        private string _shopid;
        private string _deskid;
        /// <summary>
        /// Nullable, so unlike the other counts it can be null, which lets callers tell an unset
        /// value from 0.
        /// </summary>
        private int? _qupiao;
        /// <summary>
        /// The child lists start null, not empty, so code that appends to list, ticket or paylist
        /// must assign a list first or it throws NullReferenceException.
        /// </summary>
        private List<tbookorderdetail> _list;
        private List<tTicket> _ticket;

        private List<tbpay> _paylist;
        /// <summary>
        /// The setter stores the caller's list reference, not a copy, so later changes to that list
        /// show through paylist.
        /// </summary>
        public List<tbpay> paylist
        {
            get { return _paylist; }
            set { _paylist = value; }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderid
        {
            // The setter comes before the getter here and below; accessor order has no effect.
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 用户身份证号
        /// </summary>
        public string idnum
        {
            set { _idnum = value; }
            get { return _idnum; }
        }
        /// <summary>
        /// 订单类型
        /// </summary>
        public int systype
        {
            set { _systype = value; }
            get { return _systype; }
        }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime pdate
        {
            set { _pdate = value; }
            get { return _pdate; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string personname
        {
            set { _personname = value; }
            get { return _personname; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        /// <summary>
        /// 订单票总数
        /// </summary>
        public int totalnum
        {
            // totalnum, cunum, usenum, cancelnum and zfnum are stored separately and not kept
            // consistent. For example, an order with totalnum 3, usenum 2 and cancelnum 2 is
            // accepted as set.
            set { _totalnum = value; }
            get { return _totalnum; }
        }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal totalaccount
        {
            set { _totalaccount = value; }
            get { return _totalaccount; }
        }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public decimal realaccount
        {
            set { _realaccount = value; }
            get { return _realaccount; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int state
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int payway
        {
            set { _payway = value; }
            get { return _payway; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string personid
        {
            set { _personid = value; }
            get { return _personid; }
        }
        /// <summary>
        /// 运营日期
        /// </summary>
        public DateTime bodate
        {
            // bodate, bdate and edate are independent, and no check keeps bdate at or before
            // edate.
            set { _bodate = value; }
            get { return _bodate; }
        }
        /// <summary>
        /// 有效期起
        /// </summary>
        public DateTime bdate
        {
            set { _bdate = value; }
            get { return _bdate; }
        }
        /// <summary>
        /// 有效期止
        /// </summary>
        public DateTime edate
        {
            set { _edate = value; }
            get { return _edate; }
        }
        /// <summary>
        /// 定金状态
        /// </summary>
        public int ifpay
        {
            set { _ifpay = value; }
            get { return _ifpay; }
        }
        /// <summary>
        /// 漫山通用券
        /// </summary>
        public string voucher
        {
            // Also a query key on tGetOrderInfo; this class only stores it and does no matching.
            set { _voucher = value; }
            get { return _voucher; }
        }

        /// <summary>
        /// 集体大交社会代理
        /// </summary>
        public string jitiaoname
        {
            set { _jitiaoname = value; }
            get { return _jitiaoname; }
        }
        /// <summary>
        /// 集体导游社会代理
        /// </summary>
        public string jitiaotel
        {
            set { _jitiaotel = value; }
            get { return _jitiaotel; }
        }
        /// <summary>
        /// 佣金导游
        /// </summary>
        public string daoyouname
        {
            set { _daoyouname = value; }
            get { return _daoyouname; }
        }
        /// <summary>
        /// 佣金导游电话
        /// </summary>
        public string daoyoutel
        {
            set { _daoyoutel = value; }
            get { return _daoyoutel; }
        }
        /// <summary>
        /// 社会保险保险经办机构
        /// </summary>
        public string socialman
        {
            set { _socialman = value; }
            get { return _socialman; }
        }
        /// <summary>
        /// 社会保险保险经办机构电话
        /// </summary>
        public string socialmantel
        {
            set { _socialmantel = value; }
            get { return _socialmantel; }
        }
        /// <summary>
        /// 电子票数量
        /// </summary>
        public int cunum
        {
            set { _cunum = value; }
            get { return _cunum; }
        }
        /// <summary>
        /// 子票璇ID 如：：31601_123456789;31601_123456790
        /// </summary>
        public string mcid
        {
            // Kept as one string; nothing in this type splits the semicolon-separated entries
            // shown in the example, so callers parse it themselves.
            set { _mcid = value; }
            get { return _mcid; }
        }
        /// <summary>
        /// 已使用票数
        /// </summary>
        public int usenum
        {
            set { _usenum = value; }
            get { return _usenum; }
        }
        /// <summary>
        /// 取消数量
        /// </summary>
        public int cancelnum
        {
            set { _cancelnum = value; }
            get { return _cancelnum; }
        }
        /// <summary>
        /// 已支付数量
        /// </summary>
        public int zfnum
        {
            set { _zfnum = value; }
            get { return _zfnum; }
        }
        /// <summary>
        /// 景区Code
        /// </summary>
        public string jingquCode
        {
            set { _jingquCode = value; }
            get { return _jingquCode; }
        }
        /// <summary>
        /// 景区Name
        /// </summary>
        public string jingquName
        {
            set { _jingquName = value; }
            get { return _jingquName; }
        }
        /// <summary>
        /// 代理级别Code
        /// </summary>
        public string dailiCode
        {
            set { _dailiCode = value; }
            get { return _dailiCode; }
        }
        /// <summary>
        /// 代理级别Name
        /// </summary>
        public string dailiName
        {
            set { _dailiName = value; }
            get { return _dailiName; }
        }
        /// <summary>
        /// 代理别名
        /// </summary>
        public string dailiProId
        {
            set { _dailiProId = value; }
            get { return _dailiProId; }
        }
        /// <summary>
        /// 在线支付订单号
        /// </summary>
        public string dailiOrderID
        {
            set { _dailiOrderID = value; }
            get { return _dailiOrderID; }
        }
        /// <summary>
        /// 票ID
        /// </summary>
        public string tid
        {
            // An order-level ID. Each tbookorderdetail carries its own tid, and nothing here keeps
            // the two in step.
            set { _tid = value; }
            get { return _tid; }
        }
        /// <summary>
        ///游客识别码
        /// </summary>
        public string faceid
        {
            set { _faceid = value; }
            get { return _faceid; }
        }
        /// <summary>
        /// 零售网点编码
        /// </summary>
        public string shopid
        {
            set { _shopid = value; }
            get { return _shopid; }
        }
        /// <summary>
        /// 零售窗口编码
        /// </summary>
        public string deskid
        {
            set { _deskid = value; }
            get { return _deskid; }
        }
        /// <summary>
        /// 是否取票
        /// </summary>
        public int? qupiao
        {
            set { _qupiao = value; }
            get { return _qupiao; }
        }



        /// <summary>
        /// 订单详细信息
        /// </summary>
        public List<tbookorderdetail> list
        {
            // Detail lines for this order; each line may hold nested lines in its own details
            // list.
            set { _list = value; }
            get { return _list; }
        }
        /// <summary>
        /// 输出详细子票数据
        /// </summary>
        public List<tTicket> ticket
        {
            // tTicket and tbpay serve only as element types here; this class touches none of their
            // members.
            set { _ticket = value; }
            get { return _ticket; }
        }
        #endregion Model

    }

    /// <summary>
    /// 订单明细
    /// </summary>
    public class tbookorderdetail
    {
        #region Model
        /// <summary>
        /// Backing fields for one order line. Several numeric fields have explicit initializers of
        /// 0 or 0m, which equal the C# defaults, so behavior matches leaving them bare.
        /// </summary>
        private string _tid;
        private string _shangpinid;
        private string _shangpinname;
        private string _cscode;
        private decimal _price = 0m;
        private decimal _realprice = 0m;
        private DateTime _bodate;
        private DateTime _bdate;
        private DateTime _edate;
        private decimal _totalaccount = 0m;
        private int _totalnum = 0;
        private int _cunum = 0;
        /// <summary>
        /// Nullable here while the order's usenum is a plain int, so copying this value up needs a
        /// fallback: for example, usenum ?? 0 turns null into 0, and a direct assignment would not
        /// compile.
        /// </summary>
        private int? _usenum;
        private int _cancelnum = 0;
        private int _zfnum;
        private int _ptype;
        /// <summary>
        /// Typed as string, so any numeric use needs parsing first.
        /// </summary>
        private string _dsdealid;
        private string _area;
        private string _groupid;
        private string _persontypeid;
        /// <summary>
        /// col and row are plain ints that default to 0; nothing here computes one from the other
        /// or from totalnum.
        /// </summary>
        private int _col;
        private int _row;
        //时段信息
        private string _timelimid;
        private string _timelimname;
        //操作人
        private string _SellWithId;

        //库存类型
        private int _stockatype;

        /// <summary>
        /// A self-referencing list that lets one line own sub-lines of the same type. It starts
        /// null, so a recursive walk must treat null as a leaf.
        /// </summary>
        private List<tbookorderdetail> _details;

        /// <summary>
        /// 票ID
        /// </summary>
        public string tid
        {
            set { _tid = value; }
            get { return _tid; }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string shangpinid
        {
            set { _shangpinid = value; }
            get { return _shangpinid; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string shangpinname
        {
            set { _shangpinname = value; }
            get { return _shangpinname; }
        }
        /// <summary>
        /// 产品场次码
        /// </summary>
        public string cscode
        {
            set { _cscode = value; }
            get { return _cscode; }
        }
        /// <summary>
        /// 产品价格
        /// </summary>
        public decimal price
        {
            // price and realprice are held separately and nothing here derives one from the other;
            // for example, price 100m and realprice 80m are both kept exactly as set.
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 票交易价格
        /// </summary>
        public decimal realprice
        {
            set { _realprice = value; }
            get { return _realprice; }
        }
        /// <summary>
        /// 运营日期
        /// </summary>
        public DateTime bodate
        {
            set { _bodate = value; }
            get { return _bodate; }
        }
        /// <summary>
        /// 有效期起
        /// </summary>
        public DateTime bdate
        {
            set { _bdate = value; }
            get { return _bdate; }
        }
        /// <summary>
        /// 有效期止
        /// </summary>
        public DateTime edate
        {
            set { _edate = value; }
            get { return _edate; }
        }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal totalaccount
        {
            // Independent of price and totalnum. A line with price 50m and totalnum 2 keeps
            // whatever totalaccount is assigned, or 0m if none is.
            set { _totalaccount = value; }
            get { return _totalaccount; }
        }
        /// <summary>
        /// 票总数
        /// </summary>
        public int totalnum
        {
            set { _totalnum = value; }
            get { return _totalnum; }
        }
        /// <summary>
        /// 电子票数量
        /// </summary>
        public int cunum
        {
            set { _cunum = value; }
            get { return _cunum; }
        }
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int? usenum
        {
            set { _usenum = value; }
            get { return _usenum; }
        }
        /// <summary>
        /// 已取消数量
        /// </summary>
        public int cancelnum
        {
            set { _cancelnum = value; }
            get { return _cancelnum; }
        }
        /// <summary>
        /// 已支付数量
        /// </summary>
        public int zfnum
        {
            set { _zfnum = value; }
            get { return _zfnum; }
        }
        /// <summary>
        /// 票类型
        /// </summary>
        public int ptype
        {
            // Any int is accepted; the type defines no ticket-type values.
            set { _ptype = value; }
            get { return _ptype; }
        }
        /// <summary>
        /// 产品报表金额
        /// </summary>
        public string dsdealid
        {
            set { _dsdealid = value; }
            get { return _dsdealid; }
        }
        /// <summary>
        /// 游览的区域
        /// </summary>
        public string area
        {
            set { _area = value; }
            get { return _area; }
        }
        /// <summary>
        /// 团体编号
        /// </summary>
        public string groupid
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// 人群类型编码
        /// </summary>
        public string persontypeid
        {
            set { _persontypeid = value; }
            get { return _persontypeid; }
        }
        /// <summary>
        /// 一行显示票的数量
        /// </summary>
        public int col
        {
            set { _col = value; }
            get { return _col; }
        }
        /// <summary>
        /// 显示票数的次数
        /// </summary>
        public int row
        {
            set { _row = value; }
            get { return _row; }
        }

        /// <summary>
        /// 时间类型编号
        /// </summary>
        public string timelimid
        {
            set { _timelimid = value; }
            get { return _timelimid; }
        }
        /// <summary>
        /// 时间类型名称
        /// </summary>
        public string timelimname
        {
            set { _timelimname = value; }
            get { return _timelimname; }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string SellWithId
        {
            // Free text; no lookup or check is done.
            set { _SellWithId = value; }
            get { return _SellWithId; }
        }

        /// <summary>
        /// 库存类型(1到位预订2时段预订)
        /// </summary>
        public int stockatype
        {
            // Only 1 and 2 are named in the comment, yet the setter accepts any int, and a new
            // line reads 0, which is neither.
            set { _stockatype = value; }
            get { return _stockatype; }
        }

        /// <summary>
        /// 明细
        /// </summary>
        public List<tbookorderdetail> details
        {
            // Assigning stores the caller's list reference, so later edits to that list appear
            // here too.
            set { _details = value; }
            get { return _details; }
        }
       
        #endregion Model

    }
}
