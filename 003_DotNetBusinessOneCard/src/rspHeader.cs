/*
 * Header of PosActionRsp: an int result code and its text description, stored exactly as set.
 */
namespace DotNet.Business.OneCard
{
    public class rspHeader
    {
        private int _code;
        /// <summary>
        /// 返回码
        /// </summary>
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _describe;
        /// <summary>
        /// 返回描述
        /// </summary>
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }
    }
}
