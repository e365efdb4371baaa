using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Token request. It carries only the header.
    /// </summary>
    public class BxAccessToken
    {
        private Header jqp;
        /// <summary>
        /// 包头
        /// </summary>
        public Header head
        {
            get { return jqp; }
            set { jqp = value; }
        }
    }
    public class ResultBxAccessToken
    {
        private resultmsg jqq;
        /// <summary>
        /// 返回结果。
        /// </summary>
        public resultmsg head
        {
            get { return jqq; }
            set { jqq = value; }
        }

        private string jqr;
        public string access_token
        {
            get { return jqr; }
            set { jqr = value; }
        }
        private string jqs;
        /// <summary>
        /// Both fields are kept as raw strings. Nothing here parses the expiry or checks it.
        /// </summary>
        public string expire_time
        {
            get { return jqs; }
            set { jqs = value; }
        }
   
 
    }
}
