/*
 * Holds the description of one issued ticket or member card as a flat set of get/set properties
 * over private fields, with no validation or logic of its own. Ticket identity (ticketname,
 * ticketid, orderid, mcid) sits beside cardholder, document and bank details, so one object
 * carries everything the summaries describe for a card. Every date is a plain string and the flags
 * and edition codes are ints. Unset values stay at their defaults: null for strings and 0 for
 * ints.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class MCCardMsg
    {
        ///<summary>
        ///此车票的名字，如上海地铁日票，小票或者乘次卡等，客户端界面显示
        ///</summary>
        private string jmz;
        /// <summary> 
        /// 此车票的名字，如上海地铁日票，小票或者乘次卡等，客户端界面显示 
        /// </summary> 
        public string ticketname
        {
            get { return jmz; }
            set { jmz = value; }
        }
        /// <summary>
        /// vctype is stored as an int with no range check, and its backing field is declared after
        /// the property rather than before it.
        /// </summary>
        public int vctype
        {
            get { return jna; }
            set { jna = value; }
        }
        private int jna;
        #region 会员卡属性（非会员卡里卡属性）
        private string jnb;

        /// <summary>
        /// //生日非必填     yyyy-mm-dd
        /// </summary>
        public string bdate
        {
            get { return jnb; }
            set { jnb = value; }
        }
        private string jnc;

        /// <summary>
        /// //证件照片 
        /// </summary>
        public string idface
        {
            get { return jnc; }
            set { jnc = value; }
        }
        private string jnd;

        /// <summary>
        ///证件有效日期
        /// </summary>
        public string pdate
        {
            get { return jnd; }
            set { jnd = value; }
        }
        private string jne;

        /// <summary>
        ///证件姓名
        /// </summary>
        public string idname
        {
            get { return jne; }
            set { jne = value; }
        }
        private string jnf;

        /// <summary>
        ///卡号
        /// </summary>
        public string cardno
        {
            get { return jnf; }
            set { jnf = value; }
        }
        private string jng;

        /// <summary>
        ///效期 yyyy-mm-dd
        /// </summary>
        public string edate
        {
            get { return jng; }
            set { jng = value; }
        }
        private string jnh;

        /// <summary>
        ///证件号码
        /// </summary>
        public string idno
        {
            get { return jnh; }
            set { jnh = value; }
        }
        private string jni;

        /// <summary>
        ///绑卡储蓄卡号
        /// </summary>
        public string bankcardno
        {
            get { return jni; }
            set { jni = value; }
        }
        private string jnj;

        /// <summary>
        ///标准版为：普通  学生  老人
        /// </summary>
        public string vcname
        {
            get { return jnj; }
            set { jnj = value; }
        }

        /// <summary>
        /// state defaults to 0 when never set, which by its summary reads as not yet annually
        /// reviewed; any other int is stored as given.
        /// </summary>
        private int jnk;
        /// <summary>
        /// 年审状态。 0代表未地铁年审，1代表已年审
        /// </summary>
        public int state
        {
            get { return jnk; }
            set { jnk = value; }
        }

        /// <summary>
        /// cunum is set by the caller, not counted from any collection, so it can disagree with the
        /// cards a person actually holds.
        /// </summary>
        private int jnl;
        /// <summary>
        ///此人的持有的卡个数
        /// </summary>
        public int cunum
        {
            get { return jnl; }
            set { jnl = value; }
        }

        private string jnm;
        /// <summary>
        ///客户账户开户银行代码
        /// </summary>
        public string account
        {
            get { return jnm; }
            set { jnm = value; }
        }

        private string jnn;
        /// <summary>
        /// 车票的ticketid
        /// </summary>
        public string ticketid
        {
            get { return jnn; }
            set { jnn = value; }
        }
        /// <summary>
        /// isyuanzhu is an int flag rather than a bool, so the class accepts any value and does not
        /// restrict it to two states.
        /// </summary>
        private int jno;
        /// <summary>
        /// 是否是优惠卡
        /// </summary>
        public int isyuanzhu
        {
            get { return jno; }
            set { jno = value; }
        }
        private string jnp;
        /// <summary>
        ///会员卡唯一编码，是开卡，人员的唯一标识。
        /// </summary>
        public string mcid
        {
            get { return jnp; }
            set { jnp = value; }
        }
        private string jnq;
        /// <summary>
        /// 此卡发行时服务器端生产的唯一订单编号 
        /// </summary>
        public string orderid
        {
            get { return jnq; }
            set { jnq = value; }
        }
        /// <summary>
        /// vn is not range-checked: an unset object reports 0, which lies outside the listed
        /// editions 1 to 4, so a caller relying on the edition must set it explicitly.
        /// </summary>
        private int jnr;
        /// <summary>
        /// 1标准版，2增强B版，3增强A版，4联名卡版
        /// </summary>
        public int vn
        {
            get { return jnr; }
            set { jnr = value; }
        }
        #endregion

    }
}
