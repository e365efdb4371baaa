/*
 * Records a ticket pickup for one sale order inside a single business-database transaction. It
 * marks the sale, its lines and cards as picked up, stamps pickup and validity times on the order
 * and card tables, settles payment rows, and saves any linked sheets, seats and session counters.
 * It also gives a seat to each card that still lacks one. GetTicketUse first reads detail rows,
 * ticket kinds, system settings, the database time and per-session seat-type rows before the
 * transaction begins; every write after that runs through currentDB. A failed seat assignment
 * rolls back and returns with status values set, while an exception rolls back and is rethrown.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using System.Transactions;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
	/// <summary>
	///票务销售主表
	/// 版本：2.0
	///</summary>
	public partial class tbticketsaleService : System.MarshalByRefObject,ItbticketsaleService,ItbticketsaleServiceAuto
	{
		/// <summary>
		/// 服务的名称
		/// </summary>
		private string serviceName = "tbticketsale";

        /// <summary>
        /// Connection strings are read from BaseSystemInfo when the service object is created; the
        /// user-center one is only opened and closed by GetTicketUse.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        public tbticketsaleService()
        {
        }

        /// <summary>
        /// Rebuilds a comma-separated id list by trimming each piece and parsing it as a long, so
        /// "3, 7" becomes "3,7"; an empty piece or non-numeric text makes long.Parse throw, which
        /// ends the calling operation through its exception path.
        /// </summary>
        private static string SqlIdList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(x => long.Parse(x.Trim()).ToString()).ToArray());
        }


        /// <summary>
        /// Static, so a single list is shared by every instance of the service in the process.
        /// </summary>
        static List<string> LockCardCheck = new List<string>();

        #region 会员卡使用，取票接口


        /// <summary>
        /// 获取票,顺便存储会员卡信息
        /// </summary>         
        public string GetTicketUse(BaseUserInfo userInfo, tbticketsaleEntity tbticketsaleEntity,
            List<tbticketsaleListEntity> tbticketsaleListEntityLst, List<ticketpaywayEntity> paylist, tQuanYuTongSheetEntity tQuanYuTongSheetEntity,
           List<tQuanYuTongSheetDetailEntity> tQuanYuTongSheetDetailEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst,
            List<cardEntity> cardEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<TActivitySessionSaleCount> TActivitySessionSaleCountLst, List<取票选座> 取票选座Lst,
           out string statusCode, out string statusMessage, string DateTimeCheck = "")
        {
            // Nothing assigns ReturnValue after this line, so every return path yields an empty
            // string and callers must read statusCode and statusMessage.
            string ReturnValue = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            // The user-center helper is opened before the business helper and closed in the outer
            // finally, so it stays open for the whole pickup.
            using (IDbHelper CenterHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    CenterHelper.Open(UserCenterDbConnection);
                    using (IDbHelper currentDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            currentDB.Open(BusinessDbConnection);

                            #region 取票前置处理

                            // Starting with "0" keeps the IN list non-empty even with no sale
                            // lines; tickets 12 and 15 give "0,12,15". The sale-line list must not
                            // be null here, because Count is read directly.
                            string Kind_No = "0";
                            for (int i = 0; i < tbticketsaleListEntityLst.Count; i++)
                            {
                                Kind_No = Kind_No + "," + tbticketsaleListEntityLst[i].Ticketno;
                            }

                            string sql = "";
                            string Kindno = "0";
                            List<tbticketsaledetailEntity> tbticketsaledetaillist = new List<tbticketsaledetailEntity>();
                            // Detail rows of this sale are loaded once so each picked-up sale line
                            // can later add one to the matching detail's GetNum.
                            DataTable dt2 = currentDB.Fill("select * from tb_ticketsale_detail where tb_ticketsale_id='" + QuoteSqlText(tbticketsaleEntity.Tb_ticketsale_id) + "'");
                            foreach (DataRow dr2 in dt2.Rows)
                            {
                                tbticketsaledetaillist.Add(new tbticketsaledetailEntity(dr2));
                            }

                            List<ticketkindEntity> ticketkindlst = new List<ticketkindEntity>();
                            // Only enabled, non-deleted kinds whose code appears in Kind_No are
                            // returned; they are turned into entities further down, and only when
                            // sale lines exist.
                            DataTable dtkind = currentDB.Fill("select * from ticket_kind where code in (" + Kind_No + ") and DeletionStateCode=0 and Enabled=1 ");

                            DataTable syst = currentDB.Fill("select *  from SystemInfo ");
                            // SystemInfo must hold at least one row; its first row supplies
                            // CheckTicketEndTime for the validity window.
                            SystemInfoEntity systemInfoEntity = new SystemInfoEntity(syst.Rows[0]);
                            syst = currentDB.Fill("select  getdate()");
                            // The pickup time comes from the database server's clock; a non-empty
                            // DateTimeCheck replaces it and also triggers the check records
                            // written further down.
                            DateTime dt = DotNet.Utilities.ConvertUtil.ToDateTime(syst.Rows[0][0].ToString());
                            if (!string.IsNullOrEmpty(DateTimeCheck))
                                dt = DotNet.Utilities.ConvertUtil.ToDateTime(DateTimeCheck);


                            // Holds seat-type rows per session and ticket kind; seat assignment
                            // reads SeatType from them to limit which seats may be taken.
                            List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUses = new List<tActivitySessionTicketInUseEntity>();


                            // Each 取票选座 entry loads rows for its session and kinds, and 票类ID may
                            // hold several comma-separated ids. These reads run before the
                            // transaction and use nolock, so they can see uncommitted rows.
                            foreach (var item in 取票选座Lst)
                            {
                                Kindno = Kindno + "," + item.票类ID;

                                sql = "select * from tActivitySessionTicketInUse(nolock) where tActivitySessionID='" + QuoteSqlText(item.选座场次ID) + "' and  Kindno in (" + SqlIdList(item.票类ID) + ") and DeletionStateCode =0";
                                syst = currentDB.Fill(sql);

                                foreach (DataRow dr2 in syst.Rows)
                                {
                                    tActivitySessionTicketInUses.Add(new tActivitySessionTicketInUseEntity(dr2));
                                }
                            }


                            // From here to the commit, all writes share one transaction on
                            // currentDB, and every manager below is given currentDB. The reads
                            // above are outside it.
                            currentDB.BeginTransaction();
                            cardManager cardManager = new cardManager(currentDB, userInfo);

                            #region 数据预留中间表
                            // A null list skips this step; otherwise each reserved-count entity is
                            // saved as the caller built it.
                            if (tCardResCountEntityLst != null)
                            {
                                tCardResCountManager tCardResCountManager = new tCardResCountManager(currentDB, userInfo);

                                foreach (var item in tCardResCountEntityLst)
                                {
                                    tCardResCountManager.Update(item);
                                }

                            }
                            #endregion


                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(currentDB, userInfo);
                            // GetTicketTime is set before saving. It is reused as the card Usedate
                            // in the no-lines branch and as the sale time of the QuanYuTong sheet.
                            tbticketsaleEntity.GetTicketTime = dt;
                            tbticketsaleManager.Update(tbticketsaleEntity);

                            // Only when DateTimeCheck is given is one check record added per sale
                            // line, with Status 2. CreateOn uses the application server's clock,
                            // not dt.
                            if (!string.IsNullOrEmpty(DateTimeCheck))
                            {
                                tOrderCheckRecordManager tOrderCheckRecordManager = new tOrderCheckRecordManager(currentDB, userInfo);
                                foreach (var item in tbticketsaleListEntityLst)
                                {
                                    tOrderCheckRecordEntity tOrderCheckRecordEntity = new tOrderCheckRecordEntity();
                                    tOrderCheckRecordEntity.Cardno = item.Code;
                                    tOrderCheckRecordEntity.Operateid = item.CheckId;
                                    tOrderCheckRecordEntity.Tb_ticketsale_id = item.Tb_ticketsale_id;
                                    tOrderCheckRecordEntity.CreateOn = DateTime.Now;
                                    tOrderCheckRecordEntity.Status = 2;
                                    tOrderCheckRecordEntity.Enabled = 1;
                                    tOrderCheckRecordEntity.DeletionStateCode = 0;
                                    tOrderCheckRecordEntity.Description = "线上核销，推送到线下";

                                    tOrderCheckRecordManager.Add(tOrderCheckRecordEntity);


                                }

                            }

                            //订单表添加取票信息和状态
                            currentDB.ExecuteNonQuery("update tpaidfor_main set GetTicketTime='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "' where    (GetTicketTime is null or (GetTicketTime is not null and DATEDIFF(YEAR, GetTicketTime, GETDATE())>10)) and id =" + tbticketsaleEntity.Orderno);


                            // Starting with "''" keeps the card IN list non-empty; codes A1 and B2
                            // give "'','A1','B2'", which the validity updates below filter on.
                            string cardnostr = "''";
                            // With sale lines, each line is saved and the validity windows are
                            // computed; with none, the else branch only stamps Usedate on the
                            // order's cards.
                            if (tbticketsaleListEntityLst != null && tbticketsaleListEntityLst.Count > 0)
                            {
                                tbticketsaleListManager tbticketsaleListManager = new tbticketsaleListManager(currentDB, userInfo);
                                for (int i = 0; i < tbticketsaleListEntityLst.Count; i++)
                                {

                                    // The current user's real name is written onto the line before
                                    // it is saved.
                                    tbticketsaleListEntityLst[i].UseUser = userInfo.RealName;
                                    tbticketsaleListManager.Update(tbticketsaleListEntityLst[i]);
                                    cardnostr = cardnostr + ",'" + tbticketsaleListEntityLst[i].Code + "'";
                                    //card表——表示取票了

                                    for (int j = 0; j < tbticketsaledetaillist.Count; j++)
                                    {
                                        // A line matches a detail when the line's list id equals
                                        // the detail id. The break means at most one detail gains
                                        // 1 per line, so two lines pointing at the same detail add
                                        // 2.
                                        if (tbticketsaleListEntityLst[i].Tb_ticketsale_List_id == tbticketsaledetaillist[j].Tb_ticketsale_detail_id)
                                        {
                                            currentDB.ExecuteNonQuery("update tb_ticketsale_detail set GetNum =GetNum+1  where tb_ticketsale_detail_id='"
                                                + tbticketsaleListEntityLst[i].Tb_ticketsale_List_id + "' and id='" + tbticketsaledetaillist[j].Id + "'");
                                            break;
                                        }
                                    }
                                }
                                // ticketkindlst is filled only here, so it stays empty when there
                                // are no sale lines.
                                if (dtkind != null && dtkind.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dtkind.Rows.Count; j++)
                                    {
                                        DateTime begin = dt;
                                        ticketkindEntity tek = new ticketkindEntity(dtkind.Rows[j]);
                                        ticketkindlst.Add(tek);
                                        // Only kinds with TicketDaysType 1 get a new validity
                                        // window; for other kinds the card dates are left as they
                                        // were.
                                        if (tek.TicketDaysType != 1)
                                            continue;
                                        // The default end is the last second of the pickup day, so
                                        // a pickup at 14:20 ends at 23:59:59 the same day.
                                        DateTime end = dt.Date.AddDays(1).AddSeconds(-1);
                                        {
                                            // ValidDateType 0 keeps begin at the pickup time and
                                            // ends at CheckTicketEndTime on the pickup date plus
                                            // TicketDays-1 days; TicketDays 3 with 17:00 ends at
                                            // 17:00 two days later. Any other type uses the kind's
                                            // fixed dates, and .Value throws if either is null.
                                            if (tek.ValidDateType == 0)
                                            {
                                                end = ConvertUtil.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + systemInfoEntity.CheckTicketEndTime).AddDays(ConvertUtil.ToDouble((tek.TicketDays - 1)));

                                            }
                                            else
                                            {
                                                begin = tek.ValidDateBegin.Value;
                                                end = tek.ValidDateEnd.Value;
                                            }
                                        }

                                        // The window goes onto the in-memory card entities so that
                                        // cardManager.Update in the loop below saves it.
                                        // cardEntityLst must not be null here or in that loop.
                                        foreach (var card in cardEntityLst)
                                        {
                                            if (card.Kind_no == tek.Id)
                                            {
                                                card.Starttime = begin;
                                                card.Endtime = end;

                                            }
                                        }
                                        // The same window is written to the people rows and
                                        // reserved-count rows of this order, limited to the
                                        // picked-up card numbers and this kind. The DateTime
                                        // values are joined with their default ToString, so their
                                        // text follows the current culture.
                                        currentDB.ExecuteNonQuery("update t_CardNoAndPeople set BeginDate ='" + begin + "',EndDate='" + end + "' where orderno =" + tbticketsaleEntity.Orderno + " and cardno in (" + cardnostr + ") and Kind_No =" + tek.Id);
                                        currentDB.ExecuteNonQuery("update t_Card_ResCount set ValidDateTimeBegin ='" + begin + "',ValidDateTimeEnd='" + end + "' where orderno =" + tbticketsaleEntity.Orderno + " and cardno in (" + cardnostr + ") and KindNo =" + tek.Id);
                                    }

                                }
                            }
                            else
                            {
                                // GetTicketTime was set above, so .Value does not throw. Only
                                // cards whose Usedate is empty or more than ten years old are
                                // stamped, the same rule used for the order's GetTicketTime.
                                currentDB.ExecuteNonQuery("update card set Usedate ='" + tbticketsaleEntity.GetTicketTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' where   (Usedate is null or (Usedate is not null and DATEDIFF(YEAR, Usedate, GETDATE())>10))    and orderno =" + tbticketsaleEntity.Orderno);
                            }

                            // Rows with an Id are existing payments. Without a UseDate, their
                            // JieSuanMoney and Rec_money are reduced by the given amounts; with
                            // one, only UseDate is stamped. Rows without an Id are inserted
                            // through AddEntity2.
                            if (paylist != null && paylist.Count > 0)
                            {
                                ticketpaywayManager tPay = new ticketpaywayManager(currentDB, userInfo);
                                for (int i = 0; i < paylist.Count; i++)
                                {
                                    if (paylist[i].Id != null)
                                    {
                                        if (paylist[i].UseDate == null)
                                            currentDB.ExecuteNonQuery("update ticketpayway set JieSuanMoney=JieSuanMoney-" + paylist[i].JieSuanMoney + ",Rec_money=Rec_money-" + paylist[i].Rec_money + " where id =" + paylist[i].Id);
                                        else
                                        {
                                            currentDB.ExecuteNonQuery("update ticketpayway set UseDate ='" + paylist[i].UseDate.Value.ToString("yyyy-MM-dd HH:mm:ss") + "' where id =" + paylist[i].Id);
                                        }
                                    }
                                    else
                                        tPay.AddEntity2(paylist[i]);

                                }
                            }

                            // The sheet is saved with the order number and pickup time, and its
                            // returned id becomes each detail's ParentID. The detail list must not
                            // be null whenever a sheet is passed.
                            if (tQuanYuTongSheetEntity != null)
                            {
                                tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(currentDB, userInfo);
                                tQuanYuTongSheetEntity.Orderno = tbticketsaleEntity.Orderno;
                                tQuanYuTongSheetEntity.SaleDatetime = tbticketsaleEntity.GetTicketTime;
                                string ParentyID = tQuanYuTongSheetManager.Add(tQuanYuTongSheetEntity);

                                tQuanYuTongSheetDetailManager tQuanYuTongSheetDetailManager = new tQuanYuTongSheetDetailManager(currentDB, userInfo);
                                for (int i = 0; i < tQuanYuTongSheetDetailEntityLst.Count; i++)
                                {
                                    tQuanYuTongSheetDetailEntityLst[i].ParentID = ConvertUtil.ToInt32(ParentyID);
                                    tQuanYuTongSheetDetailManager.Add(tQuanYuTongSheetDetailEntityLst[i]);
                                }
                            }

                            // Seat entities from the caller are saved as given; a null list skips
                            // this.
                            if (tActivitySessionSeatEntityLst != null)
                            {
                                tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(currentDB, userInfo);
                                foreach (var seat in tActivitySessionSeatEntityLst)
                                {
                                    tActivitySessionSeatManager.Update(seat);

                                }
                            }

                            if (TActivitySessionSaleCountLst != null)
                            {
                                foreach (var seat in TActivitySessionSaleCountLst)
                                {

                                    // Adds 有座SaleCount and 无座SaleCount to the session's offline
                                    // counters; isnull makes a null counter count as 0, so 5 added
                                    // to null stores 5.
                                    currentDB.ExecuteNonQuery("update tActivitySession set offlinesaleCount=isnull(offlinesaleCount,0)+" + seat.有座SaleCount + ",noseatofflinesaleCount=isnull(noseatofflinesaleCount,0)+" + seat.无座SaleCount + " where id ='" + seat.TActivitySessionID + "'");
                                }
                            }


                            int n = 0;
                            // One Stockcode is made per call, so every card seated through the
                            // second branch below shares it as StockCode and lock OrderID.
                            string Stockcode = StringUtil.GetNewObjId();
                            tActivitySessionLockManager tActivitySessionLockManager = new tActivitySessionLockManager(currentDB, userInfo);
                            // For each card, a seat is assigned when needed, then the card is
                            // marked as picked up and saved.
                            foreach (cardEntity cardEntity in cardEntityLst)
                            {
                                #region 生成选座数据
                                DataTable dt1 = null;
                                n = 0;
                                string Seatid = "";
                                //如果选过座位
                                if (!string.IsNullOrEmpty(cardEntity.ActivitySessionID) && string.IsNullOrEmpty(cardEntity.Seatid))
                                {
                                    // This branch handles cards that have a session but no seat.
                                    // Seat type comes from the first loaded row whose Kindno
                                    // equals the card's kind; with no such row, any free seat in
                                    // the session may be taken.
                                    var tActivitySessionTicketInUse = tActivitySessionTicketInUses.FirstOrDefault(t => t.Kindno == cardEntity.Kind_no);

                                    // Optimistic retry: take the first free enabled seat by
                                    // PlaceArea then id, then claim it only if iVersion is
                                    // unchanged. Zero rows updated means another writer got there
                                    // first, so the loop tries again, at most three times.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        if (tActivitySessionTicketInUse == null)
                                            sql = "select top 1 id ,iVersion from tActivitySessionSeat where  ActivitySessionID= '" + cardEntity.ActivitySessionID + "'" +
                                                "and bUsed =0 and Enabled =1 order by PlaceArea,id ";
                                        else
                                            sql = "select top 1 id ,iVersion from tActivitySessionSeat where  ActivitySessionID= '" + cardEntity.ActivitySessionID + "'" +
                                        "and bUsed =0 and Enabled =1 and SeatType ='" + tActivitySessionTicketInUse.SeatType + "' order by PlaceArea,id ";

                                        dt1 = currentDB.Fill(sql);
                                        if (dt1 == null || dt1.Rows.Count == 0)
                                        {
                                            // Rolling back undoes every write of this call,
                                            // including the earlier steps, before the method
                                            // returns with ValueNull and a message.
                                            currentDB.RollbackTransaction();
                                            statusCode = StatusCode.ValueNull.ToString();
                                            statusMessage = "分配座位失败,可能库存不足";
                                            return ReturnValue;
                                        }
                                        Seatid = dt1.Rows[0]["id"].ToString();
                                        // In this branch the seat is stamped with the card's own
                                        // StockCode, not the per-call Stockcode.
                                        sql = "update tActivitySessionSeat set CardNo='" + cardEntity.Cardno + "',orderno =" + cardEntity.Orderno + ", bUsed =1,stockCode='" + cardEntity.StockCode +
                                                   "',paidtype=" + cardEntity.Paidtype + " ,bUsedTime='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                                     "  ,iVersion=iVersion+1 where id ='" + dt1.Rows[0]["id"].ToString() + "' and iVersion=" + dt1.Rows[0]["iVersion"].ToString();
                                        n = currentDB.ExecuteNonQuery(sql);
                                        if (n == 1) break;
                                    }
                                    // n stays 0 only when all three attempts lost the iVersion
                                    // race.
                                    if (n == 0)
                                    {
                                        currentDB.RollbackTransaction();
                                        statusCode = StatusCode.ValueNull.ToString();
                                        statusMessage = "分配座位失败,可能库存不足";
                                        return ReturnValue;
                                    }
                                    // SeatUse and iVersion of the session are raised by one here,
                                    // without the capacity check used in the other branch.
                                    sql = "update tActivitySession set SeatUse=SeatUse+1,iVersion=iVersion+1 where id ='" + cardEntity.ActivitySessionID + "'";
                                    currentDB.ExecuteNonQuery(sql);
                                    if (tActivitySessionTicketInUse != null)
                                    {
                                        // The lock row is found by session, price area equal to
                                        // the seat type, and order id equal to the card's
                                        // StockCode.
                                        sql = "update tActivitySessionLock set SeatUse=SeatUse+1 where ActivityID ='" + cardEntity.ActivitySessionID + "'" +
                                        " and priceareaid ='" + tActivitySessionTicketInUse.SeatType + "' and orderID='" + cardEntity.StockCode + "'";
                                        currentDB.ExecuteNonQuery(sql);
                                    }

                                    // Storing the seat id on the entity lets cardManager.Update
                                    // below save it.
                                    cardEntity.Seatid = Seatid;
                                }
                                else if (string.IsNullOrEmpty(cardEntity.ActivitySessionID) && string.IsNullOrEmpty(cardEntity.Seatid) && 取票选座Lst.Count > 0)
                                {
                                    // For cards with neither session nor seat, the first 取票选座
                                    // entry whose 票类ID text equals the card's kind is used. A
                                    // multi-id value such as "3,7" therefore never equals a single
                                    // kind.
                                    foreach (var t in 取票选座Lst)
                                    {

                                        if (t.票类ID != cardEntity.Kind_no.ToString())
                                            continue;
                                        var tActivitySessionTicketInUse = tActivitySessionTicketInUses.FirstOrDefault(m => m.Kindno == cardEntity.Kind_no);
                                        if (tActivitySessionTicketInUse == null)
                                        {
                                            continue;
                                        }

                                        // The counters rise only while ValidCount >=
                                        // offlinesaleCount + saleCount + 1; ValidCount 100 with 60
                                        // offline and 39 sold passes, but with 40 sold no row
                                        // updates and n is 0.
                                        sql = "update tActivitySession set offlinesaleCount =offlinesaleCount+1,SeatUse=SeatUse+1,iVersion=iVersion+1 where id ='" + QuoteSqlText(t.选座场次ID) + "' and ValidCount>=offlinesaleCount+saleCount+1 ";
                                        n = currentDB.ExecuteNonQuery(sql);

                                        if (n == 0)
                                        {
                                            currentDB.RollbackTransaction();
                                            statusCode = StatusCode.ValueNull.ToString();
                                            statusMessage = "分配座位失败,可能库存不足";
                                            return ReturnValue;
                                        }


                                        // The same three-attempt optimistic claim as above,
                                        // limited to the seat type of the matched row and to the
                                        // entry's session.
                                        for (int i = 0; i < 3; i++)
                                        {

                                            sql = "select top 1 id ,iVersion from tActivitySessionSeat where  ActivitySessionID= '" + QuoteSqlText(t.选座场次ID) + "'" +
                                       "and bUsed =0 and Enabled =1 and SeatType ='" + tActivitySessionTicketInUse.SeatType + "' order by PlaceArea,id ";
                                            dt1 = currentDB.Fill(sql);
                                            if (dt1 == null || dt1.Rows.Count == 0)
                                            {
                                                currentDB.RollbackTransaction();
                                                statusCode = StatusCode.ValueNull.ToString();
                                                statusMessage = "分配座位失败,可能库存不足";
                                                return ReturnValue;
                                            }
                                            Seatid = dt1.Rows[0]["id"].ToString();
                                            // Here the seat carries the shared Stockcode made for
                                            // this call.
                                            sql = "update tActivitySessionSeat set CardNo='" + cardEntity.Cardno + "',orderno =" + cardEntity.Orderno + ", bUsed =1,stockCode='" + Stockcode +
                                                      "',paidtype=" + cardEntity.Paidtype + " ,bUsedTime='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                                                        " ,iVersion=iVersion+1 where id ='" + dt1.Rows[0]["id"].ToString() + "' and iVersion=" + dt1.Rows[0]["iVersion"].ToString();
                                            n = currentDB.ExecuteNonQuery(sql);
                                            if (n == 1) break;
                                        }
                                        if (n == 0)
                                        {
                                            currentDB.RollbackTransaction();
                                            statusCode = StatusCode.ValueNull.ToString();
                                            statusMessage = "分配座位失败,可能库存不足";
                                            return ReturnValue;
                                        }


                                        // Stockcode, seat and session are copied onto the card so
                                        // the card update saves them and the lock record below can
                                        // read them.
                                        cardEntity.StockCode = Stockcode;
                                        cardEntity.Seatid = Seatid;
                                        cardEntity.ActivitySessionID = t.选座场次ID;
                                        // One lock record is added for each card seated here,
                                        // holding one seat of the row's seat type and marked as
                                        // offline use.
                                        tActivitySessionLockEntity tActivitySessionLockEntity = new tActivitySessionLockEntity();
                                        tActivitySessionLockEntity.ActivityID = cardEntity.ActivitySessionID;
                                        tActivitySessionLockEntity.Bodate = cardEntity.Bodate;
                                        tActivitySessionLockEntity.IsUseSeat = 1;
                                        tActivitySessionLockEntity.Activitytype = 1;
                                        tActivitySessionLockEntity.Code = cardEntity.Cardno;

                                        tActivitySessionLockEntity.Enabled = 1;
                                        tActivitySessionLockEntity.DeletionStateCode = 0;
                                        tActivitySessionLockEntity.LockCount = 1;
                                        tActivitySessionLockEntity.OrderID = cardEntity.StockCode;
                                        tActivitySessionLockEntity.Orderno = cardEntity.Orderno.ToString();
                                        tActivitySessionLockEntity.SeatUse = 1;
                                        tActivitySessionLockEntity.OfflineUse = 1;
                                        tActivitySessionLockEntity.Priceareaid = tActivitySessionTicketInUse.SeatType;
                                        tActivitySessionLockEntity.PlaceID = "";
                                        tActivitySessionLockEntity.SeatId = Seatid;
                                        tActivitySessionLockEntity.TerminalNum = "线下下单";
                                        tActivitySessionLockManager.AddEntity(tActivitySessionLockEntity);
                                        // 取票数量 is lowered on the caller's entry object, and break
                                        // stops the search so one entry serves this card.
                                        t.取票数量 -= 1;
                                        break;
                                    }
                                }
                                #endregion



                                #region 取票逻辑



                                // Every card, whether seated now or not, gets the pickup time and
                                // user and is then saved.
                                cardEntity.Usedate = dt;
                                cardEntity.UseUser = userInfo.RealName;
                                cardManager.Update(cardEntity);

                                // Cards in 分账消费卡 mode or with BBaoXian 1 switch their extension
                                // rows still in the sold state to picked up. Usedate there uses
                                // the database clock, while bodate uses dt, which may come from
                                // DateTimeCheck.
                                if (cardEntity.VIPMode == (int)VIPMode.分账消费卡 || cardEntity.BBaoXian == 1)
                                {
                                    //会员卡，保险拓展卡提取
                                    currentDB.ExecuteNonQuery("update card_BiaoXian set prtstate='已取票',Usedate =getdate(),bodate='" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'  where  prtstate='已售票'  and   cardno='" + cardEntity.Cardno + "'");
                                }

                                #endregion

                            }



                            // The commit is reached only when every card passed seat assignment;
                            // statusCode is then OK and statusMessage stays empty.
                            currentDB.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before rethrowing to the outer catch, which rethrows
                            // again. The finally closes the business connection on every path,
                            // including the early returns.
                            currentDB.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            currentDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed on every exit, including exceptions.
                    CenterHelper.Close();
                }
            }
            // Reached only after a successful commit, and it returns the empty ReturnValue.
            return ReturnValue;
        }

        #endregion
	}
}
