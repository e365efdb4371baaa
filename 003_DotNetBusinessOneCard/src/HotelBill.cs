/*
 * Pairs one staff entity and one pay-bill entity with a list of detail entities in one
 * serializable object.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 挂账结算：员工、缴费单与清单明细
    /// </summary>
    [Serializable]
    public class HotelBill
    {
        public BaseStaffNewEntity BaseStaffNewEntity { get; set; }

        public tRoomUseInPayBillEntity tRoomUseInPayBillEntity { get; set; }

        public List<tRoomUseInDetailEntity> 清单明细 { get; set; }
    }
}
