/*
 * Holds one refund entity, two pay-way entities, one pay-info entity and two lists in a single
 * serializable object.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 退房退款的一种退款方式：退款单、付款方式（新、原）、支付信息、退票与卡
    /// </summary>
    [Serializable]
    public class Hotel_BackMoneyPayway
    {
        public tpaidformainEntity tpaidformainEntity { get; set; }

        public ticketpaywayEntity ticketpaywayEntity { get; set; }

        /// <summary>
        /// Same type as the property above, so both values travel together.
        /// </summary>
        public ticketpaywayEntity ticketpaywayEntityOld { get; set; }

        public tPayInfoEntity tPayInfoEntity { get; set; }

        public List<tbackticketEntity> tbackticketEntityLst { get; set; }

        public List<cardEntity> cardEntityLst { get; set; }
    }
}
