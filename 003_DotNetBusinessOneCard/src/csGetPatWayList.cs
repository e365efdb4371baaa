/*
 * Pairs a payment-method request that carries only a token with a reply of a header plus payno and
 * payname pairs; payList stays null until assigned.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class csGetPatWayList
    {
        public string token { get; set; }

    }

    public class csGetPatWayListRsp
    {
        public rspHeader head { get; set; }
        public System.Collections.Generic.List<csPayWay> payList { get; set; }
    }

    public class csPayWay
    {
        /// <summary>
        /// 支付方式id
        /// </summary>
        public string payno { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string payname { get; set; }
    }

}
