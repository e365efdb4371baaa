/*
 * Holds one booking entity plus four lists in a single serializable object. It runs no logic and
 * checks nothing between them.
 */
using System;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 退订：预订主表、预订明细、预订清单、房间库存变化与更新语句
    /// </summary>
    [Serializable]
    public class HotelBackBook
    {
        public tRoomUseInBookEntity 主表 { get; set; }

        /// <summary>
        /// Null until assigned, as are the other lists.
        /// </summary>
        public List<tRoomUseInBookDetailEntity> tRoomUseInBookDetailEntityLst { get; set; }

        public List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst { get; set; }

        public List<RoomUpdateMsg> RoomUpdateMsgLst { get; set; }

        public List<string> UpdateLst { get; set; }
    }
}
