using System;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// A change of the room stock of one room type of a merchant over a span of days
    /// (rows of tRoomTypeUseInDate from BeginUseDate to EndUseDate): Count rooms more or less
    /// in use, of AllCount rooms in all.
    /// </summary>
    [Serializable]
    public class RoomUpdateMsg
    {
        public string MerchantID { get; set; }

        public string RoomType { get; set; }

        public string BeginUseDate { get; set; }

        public string EndUseDate { get; set; }

        public int Count { get; set; }

        public int AllCount { get; set; }
    }
}
