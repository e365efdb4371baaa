using DotNet.Utilities;
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    //baoxianBaseAPI/base/upLoadBaoXianList
    public class UpLoadBaoXianList
    {
        private Header jpq;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return jpq; }
            set { jpq = value; }
        }
        /// <summary>
        /// Null until it is assigned.
        /// </summary>
        private List<BaoXianSyn> jpr;
        /// <summary>
        /// 保险数据list集合
        /// </summary>
        public List<BaoXianSyn> baoxianList
        {
            get { return jpr; }
            set { jpr = value; }
        }
    }

    //baoxianBaseAPI/base/upLoadBaoXianList
    public class BaoXianRep
    {
        private resultmsg jps;
        /// <summary>
        /// 返回结果。
        /// </summary>
        public resultmsg head
        {
            get { return jps; }
            set { jps = value; }
        }
    }

    //baoxianBaseAPI/base/upLoadBaoXianList
    public class BaoXianSyn
    {

        /// <summary>
        /// FN 日期: 投保日期【yyyy-MM-dd】
        /// </summary>
        private string jpt;

        public string saletime
        {
            get { return jpt; }
            set { jpt = value; }
        }

        /// <summary>
        /// Y 日期 ：出生日期【yyyy-MM-dd】
        /// </summary>
        private string jpu;

        public string birthday
        {
            get { return jpu; }
            set { jpu = value; }
        }

        /// <summary>
        /// Y 字符:保单号码 
        /// </summary>
        private string jpv;

        public string bookno
        {
            get { return jpv; }
            set { jpv = value; }
        }

        /// <summary>
        /// Y String 投保人姓名 
        /// </summary>
        private string jpw;

        public string bxname
        {
            get { return jpw; }
            set { jpw = value; }
        }

        /// <summary>
        /// N 序列号 
        /// </summary>
        private int? jpx;

        public int? orderno
        {
            get { return jpx; }
            set { jpx = value; }
        }

        /// <summary>
        /// N 日期 打印投保出单时间 【yyyy-MM-dd】 
        /// </summary>
        private string jpy;

        public string prttime
        {
            get { return jpy; }
            set { jpy = value; }
        }

        /// <summary>
        /// Y String 被保险人姓名 
        /// </summary>
        private string jpz;

        public string idname
        {
            get { return jpz; }
            set { jpz = value; }
        }

        /// <summary>
        /// Y String 保单类型编号 
        /// </summary>
        private string jqa;

        public string kind_no
        {
            get { return jqa; }
            set { jqa = value; }
        }

        /// <summary>
        /// Y String 退保状态 退保：1  未退保 ：0 
        /// </summary>
        private string jqb;

        public string basckstate
        {
            get { return jqb; }
            set { jqb = value; }
        }

        /// <summary>
        /// N String 退保原因 
        /// </summary>
        private string jqc;

        public string basckstatemsg
        {
            get { return jqc; }
            set { jqc = value; }
        }

        /// <summary>
        /// Y String 交通卡NO 
        /// </summary>
        private string jqd;

        public string cardno
        {
            get { return jqd; }
            set { jqd = value; }
        }

        /// <summary>
        /// N String 被保险人证件号 
        /// </summary>
        private string jqe;

        public string idno
        {
            get { return jqe; }
            set { jqe = value; }
        }

        /// <summary>
        /// N String "1:身份证 2:护照 3:港澳通行证 4:台湾通行证 5:军官证 6:营业执照 7:边境证件 8:警官证 9:士兵证 10:退伍证 11:一卡通 12:残疾证 
        //优惠证 13:居住证"
        /// </summary>
        private string jqf;

        public string idtype
        {
            get { return jqf; }
            set { jqf = value; }
        }

        /// <summary>
        /// N String 证件有效期 
        /// </summary>
        private string jqg;

        public string idvalidate
        {
            get { return jqg; }
            set { jqg = value; }
        }

        /// <summary>
        /// Y 退保日期 
        /// </summary>
        private string jqh;

        public string bascktime
        {
            get { return jqh; }
            set { jqh = value; }
        }

        /// <summary>
        /// Y 打印次数  
        /// </summary>
        private string jqi;

        public string prt_no
        {
            get { return jqi; }
            set { jqi = value; }
        }

        /// <summary>
        /// Y String 退保状态 退保：1  未退保 ：0 
        /// </summary>
        private string jqj;

        public string prtstatemsg
        {
            get { return jqj; }
            set { jqj = value; }
        }

        /// <summary>
        /// Y 出售价格 
        /// </summary>
        private decimal jqk;

        public decimal price
        {
            get { return jqk; }
            set { jqk = value; }
        }

        /// <summary>
        /// Y Stirng 出单状态 出单已提交：1 出单未提交 ：0 出单已核实：2 出单已核实成功：3  出单已核实失败：4 
        /// </summary>
        private string jql;

        public string prtstate
        {
            get { return jql; }
            set { jql = value; }
        }

        /// <summary>
        /// Y String 手机号 
        /// </summary>
        private string jqm;

        public string bodate
        {
            get { return jqm; }
            set { jqm = value; }
        }

        /// <summary>
        /// N Stirng 性别 性别 0=女   1=男 
        /// </summary>
        private string jqn;

        public string idsex
        {
            get { return jqn; }
            set { jqn = value; }
        }

        /// <summary>
        /// Y 保单年限 
        /// </summary>
        private int jqo;

        public int age
        {
            get { return jqo; }
            set { jqo = value; }
        }


    }
}
