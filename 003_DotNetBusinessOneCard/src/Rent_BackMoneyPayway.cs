/*
 * Pairs one payway row with its payment info; Rent_Back and Rent_YaJinDetail each keep a list of
 * these.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租赁退款的一种退款方式：付款方式与支付信息
    /// </summary>
    [Serializable]
    public class Rent_BackMoneyPayway
    {
        public ticketpaywayEntity ticketpaywayEntity { get; set; }

        public tPayInfoEntity tPayInfoEntity { get; set; }
    }
}
