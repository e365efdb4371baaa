/*
 * Login request carrying the user code and password as plain strings. Both are stored and returned
 * exactly as set, with no checks or hashing here.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 登陆
    /// </summary>
    public class csLogin
    {
        private string _usercode;
        /// <summary>
        /// 用户名
        /// </summary>
        public string usercode
        {
            get
            {
                return _usercode;
            }
            set
            {
                _usercode = value;
            }
        }

        /// <summary>
        /// Holds the password exactly as received.
        /// </summary>
        private string _pwd;

        public string pwd
        {
            get
            {
                return _pwd;
            }
            set
            {
                _pwd = value;
            }
        }
    }
}
