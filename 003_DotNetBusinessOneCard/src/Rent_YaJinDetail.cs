/*
 * Describes one deposit card's refund and is the item type of Rent_YaJin.押金票号明细; it reuses
 * Rent_BackMoneyPayway for its refund ways, as Rent_Back does.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 一张押金票的退款：退款单、押金票号、退票与退款方式
    /// </summary>
    [Serializable]
    public class Rent_YaJinDetail
    {
        public tpaidformainEntity tpaidformainEntity { get; set; }

        public cardEntity 押金票号 { get; set; }

        public tbackticketEntity 退款票号 { get; set; }

        public List<Rent_BackMoneyPayway> 退款方式 { get; set; }
    }
}
