/*
 * Aggregate view models for activities, sessions, seats and room use. Each bundles one entity with
 * related lists or counts so a caller can pass them as a unit. None of the types compute anything;
 * lists and entity references start null and counts start at 0 until a caller fills them.
 */
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    public class tActivityAll
    {
        public tActivityEntity tActivityEntity { get; set; }
        //对应的所有场次
        public List<tActivitySessionEntity> tActivitySessionList { get; set; }
        //对应活动的所有价格对应的票信息
        public List<tActivitySessionTicketEntity> tActivityTicketList { get; set; }
    }
    public class TActivitySessionSaleCount
    {
        public string TActivitySessionID { get; set; }
        /// <summary>
        /// Sales for a session are kept as two separate counters rather than one total, so a caller
        /// needing the sum must add them.
        /// </summary>
        public int 有座SaleCount { get; set; }
        public int 无座SaleCount { get; set; }
    }
    public class ActivityCount
    {
        public string ActivityId { get; set; }//活动
        public string pricearea { get; set; }//价位
        public string PlaceAreaID { get; set; }
        public string isSeat { get; set; }//0无 1有
        public int salecount { get; set; }//销售了多少张 
        /// <summary>
        /// The seat ids share this single string rather than a list, so readers must split it
        /// themselves.
        /// </summary>
        public string SeatIDList { get; set; }//已经销售了哪些位置id connectstr
        public tActivitySessionEntity tActivitySession { get; set; }
        public tPlaceSeatTypeEntity seatTypeStockEntity { get; set; }//座位详细 
    }

    public class tActivitySessionAll
    {
        /// <summary>
        /// lockcount and seatlockcount are separate ints, and nothing here ties them to the lengths
        /// of locklist or seatlist.
        /// </summary>
        public int lockcount { get; set; }
        public int seatlockcount { get; set; }
        public string PlaceAreaID { get; set; }//价格区域
        public string isSeat { get; set; }//是否连座
        public string PriceID { get; set; }//价格表id
        public int isyuliu { get; set; }//是否预留
        public tActivitySessionEntity tActivitySession { get; set; }
        public List<tActivitySessionSeatEntity> seatlist { get; set; }
        public List<tActivitySessionLockEntity> locklist { get; set; }
    }
    public class tActivitySessionRoom
    {
        public  tActivitySessionEntity tActivitySession { get; set; }
        public List<tActivitySessionAreaEntity> SessionAreaList { get; set; }
        public List<tActivitySessionSeatEntity> SessionSeatList { get; set; }
        public List<tActivitySessionTicketEntity> SessionTicketList { get; set; }

    }
    public class tRoomAll
    {
        /// <summary>
        /// These are public fields, not auto-properties, and they are explicitly initialized to
        /// null.
        /// </summary>
        public tRoomUseInDateEntity tRoomUseInDateEntity = null;
        public tRoomUseApplyRecordEntity tRoomUseApplyRecordEntity = null;

    }
}
