/*
 * Carries the card row and the rent list rows for a return without refund; both start null.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租赁归还（不退款）：押金卡与要更新的租赁清单
    /// </summary>
    [Serializable]
    public class Rent_Back2
    {
        public cardEntity cardEntity { get; set; }

        public List<RentRecordListEntity> RentRecordListEntityLstUpdate { get; set; }
    }
}
