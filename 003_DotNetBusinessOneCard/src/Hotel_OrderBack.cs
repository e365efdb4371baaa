/*
 * Collects one refund entity, one booking entity and eight lists in a single serializable object.
 * It holds data only and enforces no link between them.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 退指定订单：退款单、预订、清单、明细、缴费单、退票、卡、付款方式、退款组合与房间库存变化
    /// </summary>
    [Serializable]
    public class Hotel_OrderBack
    {
        public tpaidformainEntity tpaidformainEntity { get; set; }

        public tRoomUseInBookEntity tRoomUseInBookEntity { get; set; }

        public List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst { get; set; }

        public List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst { get; set; }

        public List<tRoomUseInPayBillEntity> tRoomUseInPayBillEntityLst { get; set; }

        public List<tbackticketEntity> tbackticketEntityLst { get; set; }

        public List<cardEntity> cardEntityLst { get; set; }

        public List<ticketpaywayEntity> ticketpaywayEntityLst { get; set; }

        /// <summary>
        /// Runtime serialization needs the element type 退款组合, like every other referenced type, to
        /// be serializable as well.
        /// </summary>
        public List<退款组合> 退款组合Lst { get; set; }

        public List<RoomUpdateMsg> RoomUpdateMsgLst { get; set; }
    }
}
