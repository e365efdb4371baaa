/*
 * Common header of a request: partner id and key, device number, signature, random nonce string
 * and the name of the target service. Every property is a plain get/set pair over its own field.
 * Nothing here computes or checks the signature or nonce, so the values travel exactly as set. It
 * is carried as the head of PosReqHeader.
 */
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 请求报文公用头部
    /// </summary>
    public class reqHeader
    {
        private string _partnerid;
        /// <summary>
        /// 合作伙伴编号
        /// </summary>
        public string partnerid
        {
            get { return _partnerid; }
            set { _partnerid = value; }
        }

        /// <summary>
        /// Carries the partner key as part of the header object itself.
        /// </summary>
        private string _key;
        /// <summary>
        /// 合作伙伴密钥
        /// </summary>
        public string key
        {
            get { return _key; }
            set { _key = value; }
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

        private string _sign;
        /// <summary>
        /// 签名
        /// </summary>
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        /// <summary>
        /// The nonce is stored as given; no randomness is generated in this class.
        /// </summary>
        private string _noncestr;
        /// <summary>
        /// 随机字符串
        /// </summary>
        public string noncestr
        {
            get { return _noncestr; }
            set { _noncestr = value; }
        }

        /// <summary>
        /// Names the service the request is meant for.
        /// </summary>
        private string _targetname;
        /// <summary>
        /// 请求服务名称
        /// </summary>
        public string targetname
        {
            get { return _targetname; }
            set { _targetname = value; }
        }
    }
}
