/*
 * Plain data holders for a card-member request and its results. Each class only stores values
 * through get/set properties over private fields, with no checks, conversions or defaults.
 * VipCardMsg carries header fields plus a list of VipCardpersonMsg rows, UpLoadVipCardListret
 * pairs a resultmsg head with VipCardpersonMsgret rows, and UpLoadCardList pairs a Header with
 * cardnomsg rows. Nothing is initialised, so every string and list starts null and every int
 * starts at 0 until a caller assigns it.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 表头
    /// </summary>
    public class VipCardMsg
    {
        private string _id;
        private string _vipcardCode;
        private string _account;
        private string _cunum;
        /// <summary>
        /// Begin and end dates are kept as raw strings; nothing here parses them or checks that the
        /// begin comes before the end.
        /// </summary>
        private string _bdate;
        private string _edate;
        /// <summary>
        /// Starts null, so callers must assign a list before adding people, or personlist.Add
        /// throws NullReferenceException.
        /// </summary>
        private List<VipCardpersonMsg> _personlist;
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
	    public string vipcardCode
        {
            get { return _vipcardCode; }
            set { _vipcardCode = value; }
        }
	    public string account
        {
            get { return _account; }
            set { _account = value; }
        }
	    public string cunum
        {
            get { return _cunum; }
            set { _cunum = value; }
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
        /// <summary>
	    /// 明细
	    /// </summary>
	    public List<VipCardpersonMsg> personlist
        {
            // Returns the stored list itself, not a copy, so changes made through the getter show
            // up for everything holding this object.
            get { return _personlist; }
            set { _personlist = value; }
        }
    }

    /// <summary>
    /// 表体
    /// </summary>
    public class VipCardpersonMsg
    {
        /// <summary>
        /// The ID-card number is stored exactly as given, with no length or checksum check.
        /// </summary>
        private string _idno;
        private string _idname;
        /// <summary>
	    /// 身份证号
	    /// </summary>
	    public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }
        /// <summary>
	    /// 姓名
	    /// </summary>
	    public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }
    }

    /// <summary>
    /// 会员办理结果
    /// </summary>
    public class UpLoadVipCardListret
    {
        private resultmsg _head;
        /// <summary>
        /// Starts null, so a result with no body rows looks the same as one never filled in unless
        /// the caller sets an empty list.
        /// </summary>
        private List<VipCardpersonMsgret> _retlist;
        /// <summary>
	    /// 表头
	    /// </summary>
	    public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
	    /// 表体
	    /// </summary>
	    public List<VipCardpersonMsgret> retlist
        {
            get { return _retlist; }
            set { _retlist = value; }
        }
    }

    public class VipCardpersonMsgret
    {
        /// <summary>
        /// Unlike VipCardMsg.id, which is a string, this id is an int, so comparing the two needs a
        /// conversion.
        /// </summary>
        private int _id;
        /// <summary>
        /// Defaults to 0 when never set, so an unset status cannot be told apart from a status of
        /// 0.
        /// </summary>
        private int _statecode;
        private string _describe;
        private string _cardno;
        private string _mcid;

	    public int id
        {
            get { return _id; }
            set { _id = value; }
        }
	    public int statecode
        {
            get { return _statecode; }
            set { _statecode = value; }
        }
	    public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }
	    public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
	    public string mcid
        {
            get { return _mcid; }
            set { _mcid = value; }
        }
    }

    /// <summary>
    /// Shares dictionary and id with item, but holds statecode and describe where item holds name
    /// and state.
    /// </summary>
    public class item2
    {
        private string _dictionary;
        private string _id;
        /// <summary>
        /// Left at 0 when not assigned, like the other int fields in this file.
        /// </summary>
        private int _statecode;
        private string _describe;
        /// <summary>
	    /// 词典
	    /// </summary>
	    public string dictionary
        {
            get { return _dictionary; }
            set { _dictionary = value; }
        }
        /// <summary>
	    /// 主键
	    /// </summary>
	    public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
	    /// 状态码
	    /// </summary>
	    public int statecode
        {
            get { return _statecode; }
            set { _statecode = value; }
        }
        /// <summary>
	    /// 描述
	    /// </summary>
	    public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }
    }

    public class item
    {
        private string _dictionary;
        private string _id;
        private string _name;
        /// <summary>
        /// Like the other ints, this reads 0 until it is set.
        /// </summary>
        private int _state;
        /// <summary>
	    /// 词典名
	    /// </summary>
	    public string dictionary
        {
            get { return _dictionary; }
            set { _dictionary = value; }
        }
        /// <summary>
	    /// id
	    /// </summary>
	    public string id
        {
            get { return _id; }
            set { _id = value; }
        }
	    public string name
        {
            get { return _name; }
            set { _name = value; }
        }
	    public int state
        {
            get { return _state; }
            set { _state = value; }
        }
    }

    public class UpLoadCardList
    {   private Header _head;
        /// <summary>
        /// Starts null like the other lists; assign one before filling in card entries.
        /// </summary>
        private List<cardnomsg> _cardnolist;
        /// <summary>
	    /// 表头
	    /// </summary>
	    public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
	    /// 表体
	    /// </summary>
	    public List<cardnomsg> cardnolist
        {
            get { return _cardnolist; }
            set { _cardnolist = value; }
        }

    }
}
