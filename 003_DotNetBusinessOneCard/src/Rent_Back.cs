/*
 * Bundles the entity rows of one rental return with refund into a single serializable object. It
 * has only auto-properties and no logic, so nothing checks that 退款金额 matches the amounts in 退款方式
 * or that the lists are non-null; each list stays null until set.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租赁归还退款：退款单、租赁记录及其明细与清单、押金卡、退票、优惠票号、退款方式、退款金额与更新语句
    /// </summary>
    [Serializable]
    public class Rent_Back
    {
        public tpaidformainEntity tpaidformainEntity { get; set; }

        public RentRecordEntity RentRecordEntity { get; set; }

        public List<RentRecordDetailEntity> RentRecordDetailEntityLst { get; set; }

        public List<RentRecordListEntity> RentRecordListEntityLstUpdate { get; set; }

        public cardEntity cardEntity { get; set; }

        public tbackticketEntity tbackticketEntity { get; set; }

        public List<TicketZLYHRecordEntity> 优惠票号 { get; set; }

        public List<Rent_BackMoneyPayway> 退款方式 { get; set; }

        public decimal 退款金额 { get; set; }

        public List<string> 更新Sql { get; set; }
    }
}
