/*
 * Carries the reply for a profit-share credit: a resultmsg head, the scenic area's name and code,
 * the credit date and the remaining balance. Every value except the head is a string, so dates and
 * amounts arrive unparsed.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 返回分润到账信息
    /// </summary>
    public class tRecMoneyBackInfo
    {
        /// <summary>
        /// 公共头
        /// </summary>
        private resultmsg _head;

        public resultmsg head
        {
            get { return _head; }
            set { _head = value; }
        }
        /// <summary>
        /// 景区名称
        /// </summary>
        private string _jingquName;

        public string jingquName
        {
            get { return _jingquName; }
            set { _jingquName = value; }
        }
        /// <summary>
        /// 到账日期
        /// </summary>
        private string _pdate;

        public string pdate
        {
            get { return _pdate; }
            set { _pdate = value; }
        }
        /// <summary>
        /// 景区Code
        /// </summary>
        private string _jingquCode;

        public string jingquCode
        {
            get { return _jingquCode; }
            set { _jingquCode = value; }
        }

        /// <summary>
        /// 余额
        /// </summary>
        private string _endmoney;

        /// <summary>
        /// A string rather than a decimal, so callers must parse it before any arithmetic. It is
        /// null until set.
        /// </summary>
        public string endmoney
        {
            get { return _endmoney; }
            set { _endmoney = value; }
        }
    }
}
