/*
 * Carries one booking entity, one pay-bill entity and five lists as a single serializable object,
 * with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 退房退款：预订、入住计划、预订清单、入住明细、房间库存变化、缴费记录与批量更新语句
    /// </summary>
    [Serializable]
    public class HotelBackInMoney
    {
        public tRoomUseInBookEntity tRoomUseInBookEntity { get; set; }

        /// <summary>
        /// No initializer, so each list here stays null until a caller sets it.
        /// </summary>
        public List<tRoomUsePlanEntity> 入住计划 { get; set; }

        public List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst { get; set; }

        public List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst { get; set; }

        public List<RoomUpdateMsg> RoomUpdateMsgLst { get; set; }

        public tRoomUseInPayBillEntity 缴费记录 { get; set; }

        public List<string> 批量更新 { get; set; }
    }
}
