/*
 * Holds the data for one operation record. Each value sits in a private backing field behind a
 * public get/set property, with no validation, defaults or logic, so whatever a caller assigns is
 * stored as is. SVCardInfoRsp and SVCardInfoRsp2 each carry a list of these records.
 */
namespace DotNet.Business.OneCard
{
    public class Oprecord
    {
        private string _recordid;

        public string recordid
        {
            get { return _recordid; }
            set { _recordid = value; }
        }
        private string _offrecordid;

        public string offrecordid
        {
            get { return _offrecordid; }
            set { _offrecordid = value; }
        }
        /// <summary>
        /// Both int codes start at 0 and accept any value, because no set of allowed codes is
        /// enforced here.
        /// </summary>
        private int _ifform;

        public int ifform
        {
            get { return _ifform; }
            set { _ifform = value; }
        }
        private int _optype;

        public int optype
        {
            get { return _optype; }
            set { _optype = value; }
        }
        private string _orderid;

        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// The date is kept as a string, not a DateTime, so no format is checked or parsed here;
        /// SVCardInfoRsp types its own pdate as DateTime.
        /// </summary>
        private string _pdate;

        public string pdate
        {
            get { return _pdate; }
            set { _pdate = value; }
        }
        /// <summary>
        /// Two groups of three decimal amounts follow: pay, give and balance, then the same three
        /// prefixed with card. Nothing here relates or sums them, and all start at 0.
        /// </summary>
        private decimal _paymoney;

        public decimal paymoney
        {
            get { return _paymoney; }
            set { _paymoney = value; }
        }
        private decimal _givemoney;

        public decimal givemoney
        {
            get { return _givemoney; }
            set { _givemoney = value; }
        }
        private decimal _balancemoney;

        public decimal balancemoney
        {
            get { return _balancemoney; }
            set { _balancemoney = value; }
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
        private string _remark;

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private bool _Use;

        public bool Use
        {
            get { return _Use; }
            set { _Use = value; }
        }

    }
}
