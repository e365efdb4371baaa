using DotNet.Utilities;
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    //baoxianBaseAPI/base/upLoadBaoXianList
    public class UpLoadBaoXianList
    {
        private Header _head;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// Null until it is assigned.
        /// </summary>
        private List<BaoXianSyn> _baoxianList;
        /// <summary>
        /// 保险数据list集合
        /// </summary>
        public List<BaoXianSyn> baoxianList
        {
            get { return _baoxianList; }
            set { _baoxianList = value; }
        }
    }

    //baoxianBaseAPI/base/upLoadBaoXianList
    public class BaoXianRep
    {
        private resultmsg _head;
        /// <summary>
        /// 返回结果。
        /// </summary>
        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
    }

    //baoxianBaseAPI/base/upLoadBaoXianList
    public class BaoXianSyn
    {

        /// <summary>
        /// FN 日期: 投保日期【yyyy-MM-dd】
        /// </summary>
        private string _saletime;

        public string saletime
        {
            get { return _saletime; }
            set { _saletime = value; }
        }

        /// <summary>
        /// Y 日期 ：出生日期【yyyy-MM-dd】
        /// </summary>
        private string _birthday;

        public string birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        /// <summary>
        /// Y 字符:保单号码 
        /// </summary>
        private string _bookno;

        public string bookno
        {
            get { return _bookno; }
            set { _bookno = value; }
        }

        /// <summary>
        /// Y String 投保人姓名 
        /// </summary>
        private string _bxname;

        public string bxname
        {
            get { return _bxname; }
            set { _bxname = value; }
        }

        /// <summary>
        /// N 序列号 
        /// </summary>
        private int? _orderno;

        public int? orderno
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        /// <summary>
        /// N 日期 打印投保出单时间 【yyyy-MM-dd】 
        /// </summary>
        private string _prttime;

        public string prttime
        {
            get { return _prttime; }
            set { _prttime = value; }
        }

        /// <summary>
        /// Y String 被保险人姓名 
        /// </summary>
        private string _idname;

        public string idname
        {
            get { return _idname; }
            set { _idname = value; }
        }

        /// <summary>
        /// Y String 保单类型编号 
        /// </summary>
        private string _kind_no;

        public string kind_no
        {
            get { return _kind_no; }
            set { _kind_no = value; }
        }

        /// <summary>
        /// Y String 退保状态 退保：1  未退保 ：0 
        /// </summary>
        private string _basckstate;

        public string basckstate
        {
            get { return _basckstate; }
            set { _basckstate = value; }
        }

        /// <summary>
        /// N String 退保原因 
        /// </summary>
        private string _basckstatemsg;

        public string basckstatemsg
        {
            get { return _basckstatemsg; }
            set { _basckstatemsg = value; }
        }

        /// <summary>
        /// Y String 交通卡NO 
        /// </summary>
        private string _cardno;

        public string cardno
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        /// <summary>
        /// N String 被保险人证件号 
        /// </summary>
        private string _idno;

        public string idno
        {
            get { return _idno; }
            set { _idno = value; }
        }

        /// <summary>
        /// N String "1:身份证 2:护照 3:港澳通行证 4:台湾通行证 5:军官证 6:营业执照 7:边境证件 8:警官证 9:士兵证 10:退伍证 11:一卡通 12:残疾证 
        //优惠证 13:居住证"
        /// </summary>
        private string _idtype;

        public string idtype
        {
            get { return _idtype; }
            set { _idtype = value; }
        }

        /// <summary>
        /// N String 证件有效期 
        /// </summary>
        private string _idvalidate;

        public string idvalidate
        {
            get { return _idvalidate; }
            set { _idvalidate = value; }
        }

        /// <summary>
        /// Y 退保日期 
        /// </summary>
        private string _bascktime;

        public string bascktime
        {
            get { return _bascktime; }
            set { _bascktime = value; }
        }

        /// <summary>
        /// Y 打印次数  
        /// </summary>
        private string _prt_no;

        public string prt_no
        {
            get { return _prt_no; }
            set { _prt_no = value; }
        }

        /// <summary>
        /// Y String 退保状态 退保：1  未退保 ：0 
        /// </summary>
        private string _prtstatemsg;

        public string prtstatemsg
        {
            get { return _prtstatemsg; }
            set { _prtstatemsg = value; }
        }

        /// <summary>
        /// Y 出售价格 
        /// </summary>
        private decimal _price;

        public decimal price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Y Stirng 出单状态 出单已提交：1 出单未提交 ：0 出单已核实：2 出单已核实成功：3  出单已核实失败：4 
        /// </summary>
        private string _prtstate;

        public string prtstate
        {
            get { return _prtstate; }
            set { _prtstate = value; }
        }

        /// <summary>
        /// Y String 手机号 
        /// </summary>
        private string _bodate;

        public string bodate
        {
            get { return _bodate; }
            set { _bodate = value; }
        }

        /// <summary>
        /// N Stirng 性别 性别 0=女   1=男 
        /// </summary>
        private string _idsex;

        public string idsex
        {
            get { return _idsex; }
            set { _idsex = value; }
        }

        /// <summary>
        /// Y 保单年限 
        /// </summary>
        private int _age;

        public int age
        {
            get { return _age; }
            set { _age = value; }
        }


    }
}
