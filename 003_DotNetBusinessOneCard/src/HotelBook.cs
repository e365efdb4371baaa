using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// A hotel booking sent with an order: the booking, its rooms and room lines, its payments, and
    /// the SQL statements that update the room stock, run as they stand.
    /// </summary>
    [Serializable]
    public class HotelBook
    {
        public tRoomUseInBookEntity tRoomUseInBookEntity { get; set; }

        public List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst { get; set; }

        public List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst { get; set; }

        public List<tRoomUseInPayBillEntity> 缴费记录 { get; set; }

        public List<string> 批量更新 { get; set; }
    }
}
