/*
 * Holds the request and response shapes for timed seat reservation, reservation cancellation,
 * station search, visitor-count queries, ticket verification by ID or face photo, and paged card
 * downloads. Every class here is a plain container: each public property reads and writes one
 * private field, with no validation, conversion or computation. Several request classes carry a
 * Header and several responses a resultmsg head, with the payload beside it. Nested lists link
 * detail records, such as visitors under a seat-use record or users under a verification result.
 * No call order is required, and reference-typed fields, lists included, stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    #region 时段座位使用情况
    /// <summary>
    /// One seat-use record for a time slot. It holds purchase filters, the slot's plan, room, area
    /// and seat identifiers, and its visitors. All dates are kept as strings, so nothing here
    /// checks their format or that bodate precedes bodateEnd or bdate precedes edate.
    /// </summary>
    public class TimeLimSeatUseRep2Detail  //时段座位使用情况
    {
        private string _tid;  //时段团体
        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

         private string _spid;  //分销商编号
        public string spid
        {
            get { return _spid; }
            set { _spid = value; }
        }

        private string _productid;  //产品编号
        public string productid
        {
            get { return _productid; }
            set { _productid = value; }
        }

        private string _bodate;  //购票日期
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }

        /// <summary>
        /// Stored as text, so the codes arrive as "3" and "4", not numbers. An empty string and
        /// null are distinct values, and any consumer has to treat the two consistently.
        /// </summary>
        private string _ptype;  //购票分类（空表示全部、3代表云会馆购票、4代表微旅程购票）
        public string ptype
        {
            get { return _ptype; }
            set { _ptype = value; }
        }

        private string _bodateEnd;  //购票日期(结束)
        public string bodateEnd
        {
            get { return _bodateEnd; }
            set { _bodateEnd = value; }
        }

        /// <summary>
        /// Both prices are decimal, so an unset price reads as 0 rather than null. A record with a
        /// price of 0 therefore looks the same whether it is free or was never filled in.
        /// </summary>
        private decimal _price;  //时段门市价
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }

        private decimal _realprice;  //时段结算价
        public decimal realprice
        {
            get { return _realprice; }
            set { _realprice = value; }
        }

        /// <summary>
        /// The class does not enforce the 0-means-unlimited rule in the comment. Because the field
        /// defaults to 0, a record whose total is never assigned reads as unlimited under that
        /// rule.
        /// </summary>
        private int _totalnum;  //以年来计算时 credit 0 无上限  有上限    以天计算时 credit 0 无限制  >0 有限制
        public int totalnum
        {
            get { return _totalnum; }
            set { _totalnum = value; }
        }

        private string _bdate;
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }

        private string _edate;
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }

        private string _levelid;
        public string levelid
        {
            get { return _levelid; }
            set { _levelid = value; }
        }

        private string _level2id;
        public string level2id
        {
            get { return _level2id; }
            set { _level2id = value; }
        }

        private string _level3id;
        public string level3id
        {
            get { return _level3id; }
            set { _level3id = value; }
        }

        private string _planid;
        public string planid
        {
            get { return _planid; }
            set { _planid = value; }
        }

        private string _planname;
        public string planname
        {
            get { return _planname; }
            set { _planname = value; }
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

        private string _areaid;
        public string areaid
        {
            get { return _areaid; }
            set { _areaid = value; }
        }

        private string _areaname;
        public string areaname
        {
            get { return _areaname; }
            set { _areaname = value; }
        }

        private string _plangroupid;
        public string plangroupid
        {
            get { return _plangroupid; }
            set { _plangroupid = value; }
        }

        private string _plantime;
        public string plantime
        {
            get { return _plantime; }
            set { _plantime = value; }
        }

        private string _seatid;
        public string seatid
        {
            get { return _seatid; }
            set { _seatid = value; }
        }

        private string _seatname;
        public string seatname
        {
            get { return _seatname; }
            set { _seatname = value; }
        }

        /// <summary>
        /// Defaults to 0 when the responder never assigns it.
        /// </summary>
        private int _nsnum;
        public int nsnum
        {
            get { return _nsnum; }
            set { _nsnum = value; }
        }

        /// <summary>
        /// Null until assigned, so code that adds visitors must create the list first. An empty
        /// list and null are distinct states that readers must both handle.
        /// </summary>
        private List<TimeLimSeatUseRep2Detail2> _visitorList;
        public List<TimeLimSeatUseRep2Detail2> visitorList
        {
            get { return _visitorList; }
            set { _visitorList = value; }
        }
    }

    /// <summary>
    /// One visitor entry attached to a seat-use record through visitorList. It holds identity data
    /// only.
    /// </summary>
    public class TimeLimSeatUseRep2Detail2		//时段座位使用情况
    {
        private string _idname;	//游客姓名
        public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }

        private string _idno;	//游客证件号
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }

        /// <summary>
        /// The document type is a string here, while McCarduser stores it as int and FaceInfoRep as
        /// int?. The same code therefore arrives as "0" in this shape and as 0 in the other two.
        /// </summary>
        private string _idtype;	//证件类型: 默认：0：身份证，1：护照  5：港澳通行证  6：台湾通行证
        public string idtype
        {
            get { return _idtype; }
            set { _idtype = value; }
        }
    }
    #endregion

    #region 取消预约
    /// <summary>
    /// The cancellation request carries only the Header and the order number. No slot, seat or
    /// visitor details travel with it.
    /// </summary>
    public class TimeLimSeatUseCancelRep //时段座位使用取消
    {
        private Header _head;
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _orderid;	//订单编号
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
    }
    #endregion

    #region 预约一道单时段及座位可使用数量
    /// <summary>
    /// This availability response can carry one slot in timelim, several in timelims, seat entries
    /// as bare strings in seatlist, and per-area counts in noseatlist. Each part is independent,
    /// and any part the responder leaves unset stays null.
    /// </summary>
    public class TimeLimSeatUseRsp  //预约一道单时段及座位可使用情况
    {
        private resultmsg _head; //返回信息
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

        private Timelimstock _timelim;  //返回信息
        public Timelimstock timelim
        {
            get { return _timelim; }
            set { _timelim = value; }
        }

        private List<Timelimstock> _timelims;  //返回信息
        public List<Timelimstock> timelims
        {
            get { return _timelims; }
            set { _timelims = value; }
        }

        private List<string> _seatlist;
        public List<string> seatlist  //返回信息
        {
            get { return _seatlist; }
            set { _seatlist = value; }
        }

        private List<noSeatUse> _noseatlist;  //返回信息
        public List<noSeatUse> noseatlist
        {
            get { return _noseatlist; }
            set { _noseatlist = value; }
        }

    }

    /// <summary>
    /// One count entry keyed by area and group. Unlike seatlist entries, it carries a number
    /// instead of naming seats.
    /// </summary>
    public class noSeatUse
    {
        private string _areaid;
        public string areaid
        {
            get { return _areaid; }
            set { _areaid = value; }
        }

        private string _groupid;
        public string groupid
        {
            get { return _groupid; }
            set { _groupid = value; }
        }

        private int _nsnum;
        public int nsnum
        {
            get { return _nsnum; }
            set { _nsnum = value; }
        }
    }
    #endregion

    #region 海关预约优化查询接口
    /// <summary>
    /// The station search request carries only the header and a free-text key. Nothing here checks
    /// the key, so an empty or null value passes through unchanged.
    /// </summary>
    public class stationRep		//海关预约优化查询接口
    {
        private Header _head;
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _searchKey;	//查询字符
        public string searchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }
    }

    public class stationRsp
    {
        private resultmsg _head; //返回信息
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

        private List<station> _stationlist;  //返回信息
        public List<station> stationlist
        {
            get { return _stationlist; }
            set { _stationlist = value; }
        }
    }

    /// <summary>
    /// One entry of stationRsp.stationlist. All four identifiers are strings and stay null when the
    /// responder leaves them unset.
    /// </summary>
    public class station
    {
        private string _tid;    //驿站编号
        public string tid
        {
            get { return _tid; }
            set { _tid = value; }
        }

        private string _tname;  //驿站名称
        public string tname
        {
            get { return _tname; }
            set { _tname = value; }
        }

        private string _tcode;  //驿站编码
        public string tcode
        {
            get { return _tcode; }
            set { _tcode = value; }
        }

        private string _tpinyin;  //驿站拼音
        public string tpinyin
        {
            get { return _tpinyin; }
            set { _tpinyin = value; }
        }
    }

    #endregion

    #region 海关预约人次接口
    public class keliuRep		//海关预约人次累计接口
    {
        private Header _head;
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _bodate;	//购票日期
        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }
    }

    /// <summary>
    /// Unlike the string dates elsewhere in this file, bdate and edate are DateTime. Unset values
    /// read as DateTime.MinValue rather than null, and nothing checks that edate is not before
    /// bdate.
    /// </summary>
    public class saleRep
    {
        private DateTime _bdate;	//开始时间
        public DateTime bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }

        private DateTime _edate;	//结束时间
        public DateTime edate
        {
            get { return _edate; }
            set { _edate = value; }
        }
    }

    /// <summary>
    /// saleCount and checkCount are independent ints that both default to 0. Nothing keeps
    /// checkCount at or below saleCount.
    /// </summary>
    public class saleRsp
    {
        private int _saleCount;	//预约总人数
        public int saleCount
        {
            get { return _saleCount; }
            set { _saleCount = value; }
        }

        private int _checkCount;//核销总人数
        public int checkCount
        {
            get { return _checkCount; }
            set { _checkCount = value; }
        }
    }

    /// <summary>
    /// all and now default to 0, so a response whose counts are never filled reads as zero visits
    /// rather than as missing data.
    /// </summary>
    public class keliuRsp
    {
        private resultmsg _head; //返回信息
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

        private int _all;  //预约总人次
        public int all
        {
            get { return _all; }
            set { _all = value; }
        }

        private int _now;  //核销人次
        public int now
        {
            get { return _now; }
            set { _now = value; }
        }
    }
    #endregion

    #region 核销接口
    /// <summary>
    /// This verification request looks up by ID number alone. FaceInfoRep below adds ticket, name,
    /// document type and photo to the same ID number.
    /// </summary>
    public class McCardInfoRep		//核销接口
    {
        private string _idno;	//身份证号
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
    }

    public class FaceInfoRep	//核销接口
    {
        private string _ticketno;	//摄像头票号
        public string ticketno
        {
            get { return _ticketno; }
            set { _ticketno = value; }
        }

        private string _idno;	//身份证号
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }

        private string _idnm;	//姓名
        public string idnm
        {
            get { return _idnm; }
            set { _idnm = value; }
        }

        /// <summary>
        /// Nullable, so an omitted type stays null instead of reading as 0, which the comment maps
        /// to an ID card. McCarduser.idtype is a plain int and cannot make this distinction.
        /// </summary>
        private Nullable<int>  _idtype;	//证件类别 0:身份 1：护照 2：军官证
        public Nullable<int>  idtype
        {
            get { return _idtype; }
            set { _idtype = value; }
        }
        /// <summary>
        /// The Base64 text is stored exactly as received. Decoding, size limits and format checks
        /// are left to whoever uses the field.
        /// </summary>
        private string _facecode;	//照片Base64编码
        public string facecode
        {
            get { return _facecode; }
            set { _facecode = value; }
        }
    }

    /// <summary>
    /// The verification result for one ticket: its name, price, validity window as strings, the
    /// pending count and the users on it.
    /// </summary>
    public class McCardInfoRsp	//核销返回
    {
        private string _ticketno; //订单号

        public string ticketno
        {
            get { return _ticketno; }
            set { _ticketno = value; }
        }

        private string _cardname; //卡名称

        public string cardname
        {
            get { return _cardname; }
            set { _cardname = value; }
        }
		
        private decimal _price;	//价格
        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }

        private string _bdate;	//开始时间
        public string bdate
        {
            get { return _bdate; }
            set { _bdate = value; }
        }

        private string _edate;	//结束时间
        public string edate
        {
            get { return _edate; }
            set { _edate = value; }
        }

        /// <summary>
        /// IDCount is text, so it must be parsed before any arithmetic. Nothing here keeps it in
        /// step with the number of entries in userlist.
        /// </summary>
        private string _IDCount;	//待核销人数
        public string IDCount
        {
            get { return _IDCount; }
            set { _IDCount = value; }
        }

        private List<McCarduser> _userlist;	//核销用户
        public List<McCarduser> userlist
        {
            get { return _userlist; }
            set { _userlist = value; }
        }
    }

    public class McCarduser	//核销用户
    {
        private string _idno;	//身份证
        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }

        private int _idtype;	//证件类型
        public int idtype
        {
            get { return _idtype; }
            set { _idtype = value; }
        }

        private string _idname;	//姓名
        public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }

        private string _phone;	//电话
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        /// <summary>
        /// bFace defaults to 0, which the comment gives as no photo. A user built without setting
        /// bFace therefore reads as photo-less even when FaceCode is filled, because the two fields
        /// are not linked.
        /// </summary>
        private int _bFace;	//是否有照片无照片默认0
        public int bFace
        {
            get { return _bFace; }
            set { _bFace = value; }
        }

        private string _FaceCode;	//照片Base64编码
        public string FaceCode
        {
            get { return _FaceCode; }
            set { _FaceCode = value; }
        }
    }
    #endregion

    #region 两趟轨道接口
    /// <summary>
    /// This paged download request mirrors DownLoadVipCardListResult's paging fields. currentPage
    /// and everyPage are plain ints that default to 0, and nothing here rejects zero or negative
    /// values, so the handler must.
    /// </summary>
    public class DownLoadVipCardList
    {
        private Header _head;
        public Header head
        {
            get { return _head ; }
            set { _head  = value; }
        }

        private int _currentPage;
        public int currentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        private int _everyPage;
        public int everyPage
        {
            get { return _everyPage; }
            set { _everyPage = value; }
        }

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
            set { _mcid  = value; }
        }
    }

    /// <summary>
    /// totalRecords, totalPage, currentPage and everyPage are stored separately, and none is
    /// derived from the others. For 45 records at 20 per page, whoever fills the result must set
    /// totalPage to 3 (ceiling division) and keep list within one page.
    /// </summary>
    public class DownLoadVipCardListResult
    {
        private resultmsg _head; //返回信息
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

        private int _everyPage;
        public int everyPage
        {
            get { return _everyPage; }
            set { _everyPage = value; }
        }

        private int _totalRecords;
        public int totalRecords
        {
            get { return _totalRecords; }
            set { _totalRecords = value; }
        }

        private int _totalPage;
        public int totalPage
        {
            get { return _totalPage; }
            set { _totalPage = value; }
        }

        private int _currentPage;
        public int currentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        private List<MCCardMsg> _list;
        public List<MCCardMsg> list
        {
            get { return _list; }
            set { _list = value; }
        }

    }

    /// <summary>
    /// The paging fields match DownLoadVipCardListResult exactly. Only the element type of list
    /// differs, MCCardPersonMsg instead of MCCardMsg, so paging code written for one applies to the
    /// other unchanged.
    /// </summary>
    public class DownLoadVipCardListResult2
    {
        private resultmsg _head; //返回信息
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }

        private int _everyPage;
        public int everyPage
        {
            get { return _everyPage; }
            set { _everyPage = value; }
        }

        private int _totalRecords;
        public int totalRecords
        {
            get { return _totalRecords; }
            set { _totalRecords = value; }
        }

        private int _totalPage;
        public int totalPage
        {
            get { return _totalPage; }
            set { _totalPage = value; }
        }

        private int _currentPage;
        public int currentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        private List<MCCardPersonMsg> _list;
        public List<MCCardPersonMsg> list
        {
            get { return _list; }
            set { _list = value; }
        }

    }
    #endregion
}
