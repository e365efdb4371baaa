/*
 * Request header with the same kind of fields as reqHeader, but without a key property. Its
 * service name property is capitalized as TargetName. Every property is a plain get/set pair with
 * no checks.
 */
namespace DotNet.Business.OneCard
{
    public class rqHeader
    {
        private string _sign;
        /// <summary>
        /// 签名
        /// </summary>
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        private string _partnerid;
        /// <summary>
        /// 合作伙伴编号
        /// </summary>
        public string partnerid
        {
            get { return _partnerid; }
            set { _partnerid = value; }
        }

        private string _deviceno;
        /// <summary>
        /// 设备编号
        /// </summary>
        public string deviceno
        {
            get { return _deviceno; }
            set { _deviceno = value; }
        }

        /// <summary>
        /// Unlike reqHeader.targetname this property starts with a capital letter, so a serializer
        /// that keeps property names as written emits TargetName.
        /// </summary>
        private string _TargetName;
        /// <summary>
        /// 请求服务名称
        /// </summary>
        public string TargetName
        {
            get { return _TargetName; }
            set { _TargetName = value; }
        }

        private string _noncestr;
        /// <summary>
        /// 随机字符串
        /// </summary>
        public string noncestr
        {
            get { return _noncestr; }
            set { _noncestr = value; }
        }
    }
}
