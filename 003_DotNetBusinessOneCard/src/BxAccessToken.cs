/*
 * Carries an access-token exchange. BxAccessToken wraps only a Header as the request, and
 * ResultBxAccessToken returns a resultmsg head together with the token and its expiry.
 */
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class BxAccessToken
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
    }
    public class ResultBxAccessToken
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

        private string _access_token;
        public string access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }
        /// <summary>
        /// The expiry is kept as a string, so nothing here parses it or checks the time; whoever
        /// caches the token must interpret it.
        /// </summary>
        private string _expire_time;
        public string expire_time
        {
            get { return _expire_time; }
            set { _expire_time = value; }
        }
   
 
    }
}
