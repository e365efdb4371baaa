namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 请求报文包头：合作伙伴编号、目标接口名、随机串与签名
    /// </summary>
    public class Header
    {
        /// <summary>
        /// 合作伙伴编号
        /// </summary>
        public string partnerid { get; set; }

        /// <summary>
        /// 目标接口名
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// 随机字符串
        /// </summary>
        public string noncestr { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
    }
}
