/*
 * Request envelope: a reqHeader carrying partner, device, signature and target service, plus the
 * request parameters in data. The parameters travel as one plain string.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 请求对象
    /// </summary>
    public class PosReqHeader
    {
        private reqHeader _head;
        public reqHeader head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _data;
        /// <summary>
        /// 请求参数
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
