/*
 * Pairs the ticket pay-way entity with the pay-info entity that together describe how one refund
 * is paid.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 一笔退款的付款方式与支付信息
    /// </summary>
    [Serializable]
    public class 退款组合
    {
        public ticketpaywayEntity ticketpaywayEntity { get; set; }

        public tPayInfoEntity tPayInfoEntity { get; set; }
    }
}
