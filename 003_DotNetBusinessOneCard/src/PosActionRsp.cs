/*
 * Response envelope: a rspHeader carrying the result code and description, plus the payload in
 * data. The payload is a plain string, so structured content travels as already-serialized text.
 */
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 公用的响应对象
    /// </summary>
    public class PosActionRsp
    {
        private DotNet.Business.OneCard.rspHeader _head;
        public DotNet.Business.OneCard.rspHeader head
        {
            get { return _head; }
            set { _head = value; }
        }

        /// <summary>
        /// No conversion or validation happens on set; the string is stored and returned unchanged.
        /// </summary>
        private string _data;
        /// <summary>
        /// 响应数据
        /// </summary>
        public string data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;

            }
        }
    }
}
