/*
 * Runs the ticket sale, the online sale helpers and the activity-session stock locks against the
 * test database. Calls go through WCF channels from the shared host fixture, or in process through
 * DBServiceHelper and DSCommon. Each test seeds its own rows under fresh random codes and makes
 * the call. It then reads the tables back with FrameworkDb.Query to check what was written or left
 * untouched. The status out-values of every call land in the same two fields, so each assert on
 * them must follow the call that set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardStockAndActivities
{
    /// <summary>
    /// The ticket sale (tbticketsaleService: saving a sale, checking tickets in, picking tickets up, undoing a
    /// lock, building the sale bill, taking tickets), the online sale's lookups (DSCommon) and the activity
    /// sessions' stock and seat locks (tActivitySessionService).
    /// </summary>
    [Collection("OneCardStockAndActivities")]
    public class TicketSaleTests
    {
        /// <summary>
        /// Kept for its User, which is passed as the caller to every operation.
        /// </summary>
        private readonly StockAndActivitiesHost host;
        private readonly ItbticketsaleService sale;
        private readonly ItActivitySessionService sessions;
        /// <summary>
        /// These are fields rather than locals so that Save and the lambdas in the tests can write
        /// them and the test body can read them after each call.
        /// </summary>
        private string statusCode, statusMessage;

        public TicketSaleTests(StockAndActivitiesHost host)
        {
            this.host = host;
            // xUnit builds a new instance of the class for each test, so each test gets its own
            // channels over the one shared host.
            sale = host.Client<ItbticketsaleService>("tbticketsaleService");
            sessions = host.Client<ItActivitySessionService>("tActivitySessionService");
        }

        private static string NewCode()
        {
            // The result is "S" plus the first 12 hex digits of a new Guid, 13 characters in all,
            // so rows seeded by different tests and runs are very unlikely to share a code.
            return "S" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static int Int(string sql, params object[] values)
        {
            // Takes the first column of the first row. An empty result throws, so queries passed
            // here must return a row, as COUNT(*) does. A DBNull cell also throws in
            // Convert.ToInt32.
            return Convert.ToInt32(FrameworkDb.Query(sql, values).Rows[0][0]);
        }

        private static object Value(string sql, params object[] values)
        {
            // Returns the raw cell, which may be DBNull; callers convert it or compare it as it
            // is.
            return FrameworkDb.Query(sql, values).Rows[0][0];
        }

        /// <summary>
        /// Saves the order with its details and tickets through AddAll (no payments, ID lists or first tickets)
        /// and answers its id.
        /// </summary>
        private string Save(tbticketsaleEntity entity, List<tbticketsaledetailEntity> details, params tbticketsaleListEntity[] tickets)
        {
            // Fixtures that need a stored order call this first and int.Parse the answer into
            // entity.Id, which later operations use to find the row. The status is left in the
            // shared fields.
            return DBServiceHelper.tbticketsaleService.AddAll(host.User, new List<tbticketsaleEntity> { entity }, details, new List<tbticketsaleListEntity>(tickets), null, null, null, new List<tbticketsaleListIDEntity>(), new List<string>(), out statusCode, out statusMessage);
        }

        /// <summary>
        /// Runs a call under the product's own culture (zh-CN): the sale passes dates to MariaDB as
        /// DateTime.ToString() text, which MariaDB reads only year first.
        /// </summary>
        private static void InChinese(Action call)
        {
            // The previous culture is put back in finally even when the call throws, so later
            // tests on the same thread keep the runner's culture.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
            try
            {
                call();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static tbticketsaleListEntity Ticket(string orderId, string detailId)
        {
            // Each ticket is number 1, sold once, enabled and not deleted. Every ticket gets its
            // own code, so two tickets of one detail are stored as two rows.
            return new tbticketsaleListEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tb_ticketsale_List_id = detailId, Ticketno = "1", Salenum = 1, Enabled = 1, DeletionStateCode = 0 };
        }

        /// <summary>
        /// A sale saved in one call (AddAll, the contract's in-process operation): the statements given run first,
        /// then the sale, its details, tickets, ticket ids and pays are written.
        /// </summary>
        [Fact]
        public void SaleIsSavedWithItsDetailsTicketsIdsAndPays()
        {
            string orderId = NewCode(), detailId = NewCode();
            string marker = NewCode();
            var sales = new List<tbticketsaleEntity> { new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Totalnum = 2, Totalaccount = 80m, State = 1, Ifpay2 = 1, DeletionStateCode = 0 } };
            var details = new List<tbticketsaledetailEntity> { new tbticketsaledetailEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tb_ticketsale_detail_id = detailId, Salenum = 2, GetNum = 2, ChenkedNum = 0 } };
            var tickets = new List<tbticketsaleListEntity> { Ticket(orderId, detailId), Ticket(orderId, detailId) };
            var pays = new List<tbticketsalepayEntity> { new tbticketsalepayEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Payid = 1, Paymoney = 80m } };
            var ids = new List<tbticketsaleListIDEntity> { new tbticketsaleListIDEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Idno = "110101199001011234" } };
            // A raw statement is handed in as the first-statements list. Its marker code is
            // counted at the end to show the list ran in the same save.
            var first = new List<string> { "INSERT INTO tb_ticketsale_zuheList (Code, Tb_ticketsale_id) VALUES ('" + marker + "', '" + orderId + "')" };

            // Null is passed for the two lists between the pays and the ticket ids.
            string id = DBServiceHelper.tbticketsaleService.AddAll(host.User, sales, details, tickets, pays, null, null, ids, first, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // The answer is the Id of the sale row, found here by its Tb_ticketsale_id, returned
            // as text.
            Assert.Equal(Value("SELECT Id FROM tb_ticketsale WHERE Tb_ticketsale_id = @p0", orderId).ToString(), id);
            Assert.Equal(80m, Convert.ToDecimal(Value("SELECT Totalaccount FROM tb_ticketsale WHERE Id = @p0", id)));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId));
            // Two tickets were given, so two List rows are expected; the detail's Salenum of 2 is
            // not compared with them here.
            Assert.Equal(2, Int("SELECT COUNT(*) FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0", orderId));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tb_ticketsale_List_ID WHERE Tb_ticketsale_id = @p0", orderId));
            Assert.Equal(80m, Convert.ToDecimal(Value("SELECT Paymoney FROM tb_ticketsale_pay WHERE Tb_ticketsale_id = @p0", orderId)));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tb_ticketsale_zuheList WHERE Code = @p0", marker));
        }

        /// <summary>
        /// A part that fails (a pay too long for its column) undoes the whole sale, statements given first included.
        /// </summary>
        [Fact]
        public void SaleWithAFailingPartWritesNothing()
        {
            string orderId = NewCode(), marker = NewCode();
            var sales = new List<tbticketsaleEntity> { new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 1 } };
            // A Tradeid of 300 nines is longer than its column, so the pay insert fails. The three
            // counts below show that the earlier writes in the same call were rolled back.
            var pays = new List<tbticketsalepayEntity> { new tbticketsalepayEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tradeid = new string('9', 300) } };
            var first = new List<string> { "INSERT INTO tb_ticketsale_zuheList (Code, Tb_ticketsale_id) VALUES ('" + marker + "', '" + orderId + "')" };

            // ThrowsAny checks only that some exception escapes, whatever its type. The ticket
            // names detail "d", for which no detail row exists.
            Assert.ThrowsAny<Exception>(() => DBServiceHelper.tbticketsaleService.AddAll(host.User, sales, new List<tbticketsaledetailEntity>(), new List<tbticketsaleListEntity> { Ticket(orderId, "d") }, pays, null, null, new List<tbticketsaleListIDEntity>(), first, out statusCode, out statusMessage));

            Assert.Equal(0, Int("SELECT COUNT(*) FROM tb_ticketsale WHERE Tb_ticketsale_id = @p0", orderId));
            Assert.Equal(0, Int("SELECT COUNT(*) FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0", orderId));
            Assert.Equal(0, Int("SELECT COUNT(*) FROM tb_ticketsale_zuheList WHERE Code = @p0", marker));
        }

        /// <summary>
        /// Saving a known sale again updates it; in state 2 its cards and count rows take the sale's validity dates.
        /// </summary>
        [Fact]
        public void SavingAKnownSaleInState2MovesItsCardsValidity()
        {
            string orderId = NewCode();
            // A random order number in this range links the sale to the card and count rows
            // inserted next, and is unlikely to match other tests' rows.
            int orderno = new Random().Next(100000000, 2000000000);
            tbticketsaleEntity entity = new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 1, Orderno = orderno };
            string id = Save(entity, new List<tbticketsaledetailEntity>());
            // The card and count rows carry only the order number; their validity dates are left
            // for the second save to fill in.
            FrameworkDb.Query("INSERT INTO card (Cardno, Orderno) VALUES (@p0, @p1)", NewCode(), orderno);
            FrameworkDb.Query("INSERT INTO t_Card_ResCount (Code, Orderno) VALUES (@p0, @p1)", NewCode(), orderno);

            // With Id set, the second Save updates the row just written instead of adding a new
            // sale.
            entity.Id = int.Parse(id);
            entity.State = 2;
            entity.Bdate = new DateTime(2026, 7, 1);
            entity.Edate = new DateTime(2026, 7, 31);
            // Bdate and Edate reach the card and count rows through this save, which is why it
            // runs under InChinese.
            InChinese(() => Save(entity, new List<tbticketsaledetailEntity>()));

            Assert.Equal(2, Int("SELECT State FROM tb_ticketsale WHERE Id = @p0", id));
            // The card's Endtime takes the sale's Edate, and the count row's ValidDateTimeBegin
            // takes its Bdate.
            Assert.Equal(new DateTime(2026, 7, 31), Convert.ToDateTime(Value("SELECT Endtime FROM card WHERE Orderno = @p0", orderno)));
            Assert.Equal(new DateTime(2026, 7, 1), Convert.ToDateTime(Value("SELECT ValidDateTimeBegin FROM t_Card_ResCount WHERE Orderno = @p0", orderno)));
        }

        /// <summary>
        /// Checking tickets in (UpdateUpload): listed tickets become used (Enabled 10) and their detail counts one
        /// check each; without tickets, each detail is checked in full.
        /// </summary>
        [Fact]
        public void CheckInMarksTicketsUsedAndCountsThemOnTheDetail()
        {
            string orderId = NewCode(), detailId = NewCode();
            // GetNum is 3 with two tickets. The first check-in counts the two tickets, and the
            // second checks the detail in full, up to 3.
            var details = new List<tbticketsaledetailEntity> { new tbticketsaledetailEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tb_ticketsale_detail_id = detailId, GetNum = 3, ChenkedNum = 0 } };
            var tickets = new List<tbticketsaleListEntity> { Ticket(orderId, detailId), Ticket(orderId, detailId) };
            tbticketsaleEntity entity = new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 1 };
            entity.Id = int.Parse(Save(entity, details, tickets.ToArray()));
            // The tickets are read back from the database so they carry the Ids and values the
            // save gave them.
            var saved = new List<tbticketsaleListEntity>();
            foreach (DataRow row in FrameworkDb.Query("SELECT * FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0", orderId).Rows)
            {
                saved.Add(new tbticketsaleListEntity(row));
            }

            // Tickets are passed and details are not: each ticket gets Enabled 10, and ChenkedNum
            // grows by one per ticket, from 0 to 2.
            sale.UpdateUpload(host.User, entity, null, saved, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(2, Int("SELECT COUNT(*) FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0 AND Enabled = 10", orderId));
            Assert.Equal(2, Int("SELECT ChenkedNum FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId));

            var detail = new tbticketsaledetailEntity(FrameworkDb.Query("SELECT * FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId).Rows[0]);
            // Details are passed and tickets are not: ChenkedNum is raised to GetNum, from 2 to 3,
            // and the detail's Description is set to the text checked below.
            sale.UpdateUpload(host.User, entity, new List<tbticketsaledetailEntity> { detail }, null, out statusCode, out statusMessage);
            Assert.Equal(3, Int("SELECT ChenkedNum FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId));
            Assert.Equal("核销成功", Value("SELECT Description FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId));
        }

        /// <summary>
        /// Picking tickets up (UpdateUploadBefore) stamps the order's cards, pay ways and payment with the pick-up
        /// time; a sale with no order number touches nothing.
        /// </summary>
        [Fact]
        public void PickUpStampsTheOrdersCardsPayWaysAndPayment()
        {
            int orderno = new Random().Next(100000000, 2000000000);
            FrameworkDb.Query("INSERT INTO card (Cardno, Orderno) VALUES (@p0, @p1)", NewCode(), orderno);
            FrameworkDb.Query("INSERT INTO ticketpayway (Code, Orderno) VALUES (@p0, @p1)", NewCode(), orderno);
            // The payment row is keyed by the order number itself, so its Id is orderno.
            FrameworkDb.Query("INSERT INTO tpaidfor_main (Id) VALUES (@p0)", orderno);
            DateTime at = new DateTime(2026, 5, 6, 7, 8, 9);

            // Only Orderno and GetTicketTime are set. A time exact to the second lets the three
            // stamps be compared with it for equality.
            InChinese(() => DBServiceHelper.tbticketsaleService.UpdateUploadBefore(host.User, new tbticketsaleEntity { Orderno = orderno, GetTicketTime = at }, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(at, Convert.ToDateTime(Value("SELECT Usedate FROM card WHERE Orderno = @p0", orderno)));
            Assert.Equal(at, Convert.ToDateTime(Value("SELECT Usedate FROM ticketpayway WHERE Orderno = @p0", orderno)));
            Assert.Equal(at, Convert.ToDateTime(Value("SELECT GetTicketTime FROM tpaidfor_main WHERE Id = @p0", orderno)));
        }

        /// <summary>
        /// Undoing a lock (BackTicketLock) saves the sale and its tickets and gives the room stock back; when a room
        /// stock row is missing, it answers "释放房间类型库存失败" and keeps nothing.
        /// </summary>
        [Fact]
        public void UndoingALockReleasesRoomStockOrKeepsNothing()
        {
            string orderId = NewCode(), merchant = NewCode(), roomType = NewCode(), bookId = NewCode();
            tbticketsaleEntity entity = new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 1 };
            entity.Id = int.Parse(Save(entity, new List<tbticketsaledetailEntity>(), Ticket(orderId, "d")));
            var ticket = new tbticketsaleListEntity(FrameworkDb.Query("SELECT * FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0", orderId).Rows[0]);
            // The room stock row has both counts at 5 on one day, for a random merchant and room
            // type.
            FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, @p2, '2026-08-01', 5, 5)", NewCode(), merchant, roomType);
            // The booking starts in State 1. It must stay 1 when the release fails and become 0
            // when the release succeeds.
            FrameworkDb.Query("INSERT INTO tRoomUseInBook (Id, Code, State) VALUES (@p0, @p0, 1)", bookId);
            var release = new List<RoomUpdateMsg> { new RoomUpdateMsg { MerchantID = merchant, RoomType = roomType, BeginUseDate = "2026-08-01", EndUseDate = "2026-08-01", Count = 2 } };
            var book = new tRoomUseInBookEntity { Id = bookId, Code = bookId, State = 0 };

            // The objects sent carry State 0 and Enabled 0, but the database keeps the old values
            // until a call succeeds.
            entity.State = 0;
            ticket.Enabled = 0;
            // The first message can be released, but the second names a room type with no stock
            // row. That one missing row fails the whole call, so even the first message's UseCount
            // stays at 5.
            var missing = new List<RoomUpdateMsg> { release[0], new RoomUpdateMsg { MerchantID = merchant, RoomType = NewCode(), BeginUseDate = "2026-08-01", EndUseDate = "2026-08-01", Count = 1 } };
            sale.BackTicketLock(host.User, entity, new List<tbticketsaleListEntity> { ticket }, book, new List<string>(), missing, new List<tRoomUseInBookLstEntity>(), new List<tRoomUseInDetailEntity>(), out statusCode, out statusMessage);
            Assert.Equal("释放房间类型库存失败", statusMessage);
            Assert.Equal(1, Int("SELECT State FROM tb_ticketsale WHERE Id = @p0", entity.Id));
            Assert.Equal(1, Int("SELECT State FROM tRoomUseInBook WHERE Id = @p0", bookId));
            Assert.Equal(5, Int("SELECT UseCount FROM tRoomTypeUseInDate WHERE RoomTypeID = @p0", roomType));

            var bookList = new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = NewCode(), OrderID = bookId, BookCount = 2 } };
            // The release and one book-list row are passed. UseCount2 falls from 5 to 3 by the
            // message's Count of 2, the sale, ticket and booking take the values sent, and the
            // book-list row is inserted.
            sale.BackTicketLock(host.User, entity, new List<tbticketsaleListEntity> { ticket }, book, new List<string>(), release, bookList, new List<tRoomUseInDetailEntity>(), out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal(0, Int("SELECT State FROM tb_ticketsale WHERE Id = @p0", entity.Id));
            Assert.Equal(0, Int("SELECT Enabled FROM tb_ticketsale_List WHERE Id = @p0", ticket.Id));
            Assert.Equal(0, Int("SELECT State FROM tRoomUseInBook WHERE Id = @p0", bookId));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tRoomUseInBookLst WHERE OrderID = @p0", bookId));
            Assert.Equal(3, Int("SELECT UseCount2 FROM tRoomTypeUseInDate WHERE RoomTypeID = @p0", roomType));
        }

        /// <summary>
        /// Building the sale bill (DSOrderBuildSaleBillNew) refuses an invalid or unpaid order; a paid online order
        /// becomes a bill: the payment record, the order's bill number, a card a ticket and the pay way under it.
        /// Asked again, it answers the bill's number.
        /// </summary>
        [Fact]
        public void PaidOnlineOrderIsBuiltIntoASaleBill()
        {
            // A SystemInfo row is added only when the table is empty, so an existing row is left
            // as it is.
            if (Int("SELECT COUNT(*) FROM SystemInfo") == 0)
            {
                FrameworkDb.Query("INSERT INTO SystemInfo (Code, Name) VALUES ('sys', 'sys')");
            }
            // a machine without a print-code device row gets one added by the job, with the print code after the last one
            FrameworkDb.Query("DELETE FROM TicketBZInEquip WHERE EquipNM = @p0", MachineInfo.GetComputerName());
            // An "other" row is added on every run with print code 0A, so the code expected for
            // this machine below is 0B.
            FrameworkDb.Query("INSERT INTO TicketBZInEquip (EquipNM, PrintCode, DeletionStateCode) VALUES ('other', '0A', 0)");
            // The kind is a random number stored as text in ticket_kind.Code; the detail's Cscode
            // refers back to it.
            int kind = new Random().Next(100000, 2000000000);
            FrameworkDb.Query("INSERT INTO ticket_kind (Code, Name, Charstart, TicketDaysType, StockType, DeletionStateCode) VALUES (@p0, '成人票', 'CR', 1, 0, 0)", kind);
            // each card gets 20 on account 3: a ledger row and its current-balance row, which takes the ledger row's Id;
            // other tests put rows of their own in the current table, so the ledger's next Ids are moved past them
            FrameworkDb.Query("INSERT INTO CardTypeOnAccount (AccountID, Kind_No, AddMoney, DeletionStateCode) SELECT 3, Id, 20, 0 FROM ticket_kind WHERE Code = @p0", kind);
            // For example, if the current table's highest Id is 40 and the ledger's is 25, a row
            // with Id 41 goes into the ledger.
            FrameworkDb.Query("INSERT INTO ticketmoneyList (Id) SELECT GREATEST(COALESCE(MAX(Id), 0), (SELECT COALESCE(MAX(Id), 0) FROM ticketmoneyList)) + 1 FROM ticketmoneyList_Cur");
            string orderId = NewCode();
            DateTime day = new DateTime(2026, 8, 1);
            // The order is paid (Ifpay2 1), in State 1, with order type 1 and pay way 3. It totals
            // 60 for two tickets, matching the detail below: 2 sold at 30 each.
            tbticketsaleEntity entity = new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 1, Ifpay2 = 1, Ordertype = 1, Payway = 3, Totalnum = 2, Totalaccount = 60m, Realaccount = 60m, Pdate = day, Bodate = day, DeletionStateCode = 0 };
            var details = new List<tbticketsaledetailEntity> { new tbticketsaledetailEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tb_ticketsale_detail_id = NewCode(), Cscode = kind.ToString(), Salenum = 2, Jiesuanprice = 30m, Price = 30m, Bdate = day, Edate = day.AddDays(1), Bodate = day } };
            entity.Id = int.Parse(Save(entity, details));
            // Empty card-stock and detail lists are passed on every call. Between calls only the
            // entity's State, Ifpay2 and Orderno change.
            Func<tbticketsaleEntity, string> build = e => sale.DSOrderBuildSaleBillNew(host.User, e, new List<CardStockEntity>(), new List<tbticketsaledetailEntity>(), out statusCode, out statusMessage);

            // Each refusal answers an empty string and leaves its reason in statusMessage.
            entity.State = 0;
            Assert.Equal("", build(entity));
            Assert.Equal("预订单状态无效，无法生成售票单", statusMessage);
            entity.State = 1;
            entity.Ifpay2 = 0;
            Assert.Equal("", build(entity));
            Assert.Equal("预订单未支付，无法生成售票单", statusMessage);

            entity.Ifpay2 = 1;
            // The answer is the new bill number. It is checked below as the payment Id, the
            // order's Orderno, and the order number on the cards, the pay way and the ledger rows.
            string bill = build(entity);
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal("0B", Value("SELECT PrintCode FROM TicketBZInEquip WHERE EquipNM = @p0", MachineInfo.GetComputerName()));
            Assert.Equal(orderId, Value("SELECT Bookno FROM tpaidfor_main WHERE Id = @p0", bill));
            Assert.Equal(bill, Value("SELECT Orderno FROM tb_ticketsale WHERE Id = @p0", entity.Id).ToString());
            // One card is made per ticket sold: Salenum 2 gives 2 cards, each carrying the bill
            // and the online order id.
            Assert.Equal(2, Int("SELECT COUNT(*) FROM card WHERE Orderno = @p0 AND Bookid = @p1", bill, orderId));
            Assert.Equal(60m, Convert.ToDecimal(Value("SELECT Rec_money FROM ticketpayway WHERE Orderno = @p0", bill)));
            string ledger = " WHERE OperateID = @p0 AND Kind_no = (SELECT Id FROM ticket_kind WHERE Code = @p1)";
            // Two cards, each getting one seeded CardTypeOnAccount row of 20, give two ledger rows
            // and two current rows under this bill and kind.
            Assert.Equal(new[] { 2, 2 }, new[] { Int("SELECT COUNT(*) FROM ticketmoneyList" + ledger, bill, kind), Int("SELECT COUNT(*) FROM ticketmoneyList_Cur" + ledger, bill, kind) });
            // With the bill number set on the order, building again answers that number instead of
            // making a second bill.
            entity.Orderno = int.Parse(bill);
            Assert.Equal(bill, build(entity));
        }

        /// <summary>
        /// Taking an order's tickets (GetTicketUse) stamps the sale, its payment and its cards with the database's
        /// time, counts the ticket taken on its detail and records who handed it out.
        /// </summary>
        [Fact]
        public void TakingTicketsStampsTheSalePaymentAndCards()
        {
            string orderId = NewCode(), detailId = NewCode();
            int orderno = new Random().Next(100000000, 2000000000);
            // The sale is in State 2 with an order number; its one detail has 1 sold and 0 taken.
            tbticketsaleEntity entity = new tbticketsaleEntity { Code = NewCode(), Tb_ticketsale_id = orderId, State = 2, Orderno = orderno };
            var details = new List<tbticketsaledetailEntity> { new tbticketsaledetailEntity { Code = NewCode(), Tb_ticketsale_id = orderId, Tb_ticketsale_detail_id = detailId, Salenum = 1, GetNum = 0 } };
            entity.Id = int.Parse(Save(entity, details, Ticket(orderId, detailId)));
            var ticket = new tbticketsaleListEntity(FrameworkDb.Query("SELECT * FROM tb_ticketsale_List WHERE Tb_ticketsale_id = @p0", orderId).Rows[0]);
            FrameworkDb.Query("INSERT INTO tpaidfor_main (Id) VALUES (@p0)", orderno);
            // The card takes the ticket's code as its number and the sale's order number.
            FrameworkDb.Query("INSERT INTO card (Cardno, Orderno) VALUES (@p0, @p1)", ticket.Code, orderno);
            var card = new cardEntity(FrameworkDb.Query("SELECT * FROM card WHERE Orderno = @p0", orderno).Rows[0]);

            // Only the ticket list, the card list and an empty 取票选座 list are given; the other
            // lists are null.
            sale.GetTicketUse(host.User, entity, new List<tbticketsaleListEntity> { ticket }, null, null, null, null, new List<cardEntity> { card }, null, null, new List<取票选座>(), out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // The stamp comes from the database's clock, so it is read back from the sale and the
            // other rows are compared with it.
            DateTime at = Convert.ToDateTime(Value("SELECT GetTicketTime FROM tb_ticketsale WHERE Id = @p0", entity.Id));
            Assert.Equal(at, Convert.ToDateTime(Value("SELECT GetTicketTime FROM tpaidfor_main WHERE Id = @p0", orderno)));
            Assert.Equal(at, Convert.ToDateTime(Value("SELECT Usedate FROM card WHERE Orderno = @p0", orderno)));
            Assert.Equal(1, Int("SELECT GetNum FROM tb_ticketsale_detail WHERE Tb_ticketsale_id = @p0", orderId));
            // UseUser takes the RealName of the caller passed in, host.User.
            Assert.Equal("测试员", Value("SELECT UseUser FROM tb_ticketsale_List WHERE Id = @p0", ticket.Id));
        }

        /// <summary>
        /// The online sale's lookups (DSCommon) answer from the data: this machine's device, its sales point,
        /// the seller with that point, and whether an ID number is on the blacklist.
        /// </summary>
        [Fact]
        public void OnlineSaleLooksUpDeviceSellerAndBlacklist()
        {
            // One new code serves as the MerchantInfo code, the device code, and the seller's code
            // and user name.
            string machine = MachineInfo.GetComputerName(), equip = NewCode(), idno = NewCode();
            FrameworkDb.Query("INSERT INTO MerchantInfo (Code, Name, MoneyAccountId, DeletionStateCode) VALUES (@p0, '东门售票处', '5', 0)", equip);
            int merchant = Int("SELECT Id FROM MerchantInfo WHERE Code = @p0", equip);
            // Earlier device rows for this machine are marked deleted, so the lookup finds only
            // the row inserted next.
            FrameworkDb.Query("UPDATE tequip_ini SET DeletionStateCode = 1 WHERE CompterNM = @p0", machine);
            FrameworkDb.Query("INSERT INTO tequip_ini (Code, CompterNM, MerchantInfoID, DeletionStateCode) VALUES (@p0, @p1, @p2, 0)", equip, machine, merchant);
            FrameworkDb.Query("INSERT INTO BaseUser (Code, UserName, RealName, DeletionStateCode) VALUES (@p0, @p0, '售票员', 0)", equip);
            // The ID number goes in as a "blacklist" item key. A fresh code that was never
            // inserted serves as the negative case.
            FrameworkDb.Query("INSERT INTO ItemsAdmin (Code, ItemKey) VALUES ('blacklist', @p0)", idno);

            Assert.Equal(equip, DSCommon.GetDeviceCode());
            Assert.Equal(merchant.ToString(), DSCommon.GetMerchantInfoID(equip));
            BaseUserInfo seller = DSCommon.获取销售用户(Value("SELECT Id FROM BaseUser WHERE Code = @p0", equip).ToString(), equip);
            // MoneyAccountId is stored as the text "5" and is expected back as the number 5;
            // MerchantID is expected to be the merchant's Id.
            Assert.Equal(new object[] { "售票员", merchant, "东门售票处", 5 }, new object[] { seller.RealName, seller.MerchantID, seller.MerchantNM, seller.moneyAccountID });
            Assert.True(DSCommon.isblacklist(idno));
            Assert.False(DSCommon.isblacklist(NewCode()));
        }

        /// <summary>
        /// CheckStock counts a day-stock ticket kind's sales of today (t_daysale) against its stock.
        /// </summary>
        [Fact]
        public void DayStockIsCheckedAgainstTodaysSales()
        {
            string shop = NewCode();
            FrameworkDb.Query("INSERT INTO MerchantInfo (Code, Name, CanSaleAllTicket, DeletionStateCode) VALUES (@p0, '商店', 1, 0)", shop);
            // The seller belongs to a shop allowed to sell every ticket kind; only its merchant Id
            // comes from the database.
            BaseUserInfo seller = new BaseUserInfo { Id = "7", RealName = "测试员", MerchantID = Int("SELECT Id FROM MerchantInfo WHERE Code = @p0", shop) };
            int kind = new Random().Next(100000, 2000000000);
            // 7 sold today against the kind's Stock of 10 leaves 3.
            FrameworkDb.Query("INSERT INTO t_daysale (kindno, saledate, salecount, DeletionStateCode) VALUES (@p0, CURDATE(), 7, 0)", kind);
            ticketkindEntity entity = new ticketkindEntity { Id = kind, Name = "日票", VIPMode = 0, StockType = 1, Stock = 10 };
            string msg;

            // 3 more fits (7 + 3 = 10). 4 more would make 11, so it is refused and the message
            // shows the 3 left.
            Assert.True(DSCommon.CheckStock(seller, entity, 3, out msg));
            Assert.False(DSCommon.CheckStock(seller, entity, 4, out msg));
            Assert.Equal("产品[日票]的日库存(余:3)不足,无法销售", msg);
        }

        private static string Session(int noseatnum, int validCount, int yuliuCount)
        {
            // Seeds a session with the given free-place, valid and reserved counts, every sold
            // counter and SeatUse at 0, and version 1. Id and Code share one new code.
            string id = NewCode();
            FrameworkDb.Query("INSERT INTO tActivitySession (Id, Code, Noseatnum, NoseatsaleCount, NoseatofflinesaleCount, ValidCount, SaleCount, OfflinesaleCount, YuliuCount, YuliusaleCount, YuliuOnlinesaleCount, SeatUse, IVersion) VALUES (@p0, @p0, @p1, 0, 0, @p2, 0, 0, @p3, 0, 0, 0, 1)", id, noseatnum, validCount, yuliuCount);
            return id;
        }

        private static tActivitySessionAll Lock(string sessionId, int version, int count, int seatCount)
        {
            // Builds one lock request: count free places and seatCount seated ones against the
            // version the caller claims to have read. It has an empty seat list and one lock row
            // for count + seatCount; for example, Lock(id, 1, 2, 3) claims version 1 and records a
            // lock of 5.
            return new tActivitySessionAll
            {
                lockcount = count,
                seatlockcount = seatCount,
                tActivitySession = new tActivitySessionEntity { Id = sessionId, IVersion = version },
                seatlist = new List<tActivitySessionSeatEntity>(),
                locklist = new List<tActivitySessionLockEntity> { new tActivitySessionLockEntity { Id = NewCode(), ActivityID = sessionId, LockCount = count + seatCount, Enabled = 0, DeletionStateCode = 0 } },
            };
        }

        /// <summary>
        /// A free seat of the session, as a lock request names it.
        /// </summary>
        private static tActivitySessionSeatEntity Seat(string sessionId)
        {
            string id = NewCode();
            FrameworkDb.Query("INSERT INTO tActivitySessionSeat (Id, Code, ActivitySessionID, BUsed, IVersion) VALUES (@p0, @p0, @p1, 0, 1)", id, sessionId);
            // The seat row is inserted free, with BUsed 0 and version 1. The returned entity
            // carries order code ORDER1 and paid type 1, which the lock writes onto the seat.
            return new tActivitySessionSeatEntity { Id = id, StockCode = "ORDER1", Paidtype = 1, IVersion = 1 };
        }

        private static int Locked(string seatId)
        {
            // Returns 1 when the seat is locked (BUsed 3) for ORDER1 with a lock time set, and 0
            // otherwise.
            return Int("SELECT COUNT(*) FROM tActivitySessionSeat WHERE Id = @p0 AND BUsed = 3 AND StockCode = 'ORDER1' AND BUsedTime IS NOT NULL", seatId);
        }

        /// <summary>
        /// Locking session stock (TimeLimUseStock) takes it from the counter of the sale's channel: own sale (0),
        /// reserved stock (3), the other channel (1); the seats given are locked at the database's time and the
        /// lock is recorded.
        /// </summary>
        [Theory]
        [InlineData(0, "NoseatsaleCount")]
        [InlineData(3, "YuliuOnlinesaleCount")]
        [InlineData(1, "NoseatofflinesaleCount")]
        public void LockingStockCountsItOnTheChannelsCounterAndLocksTheSeats(int offline, string counter)
        {
            // Every stock is 10, so a lock of 2 fits whichever channel is used.
            string id = Session(10, 10, 10);
            tActivitySessionAll request = Lock(id, 1, 2, 0);
            request.seatlist.Add(Seat(id));

            // offline selects the channel; the claimed version 1 matches the seeded one.
            Assert.True(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { request }, offline));

            Assert.Equal(2, Int("SELECT " + counter + " FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(1, Locked(request.seatlist[0].Id));
            // SeatUse grows from 0 to the lock count of 2 and the version from 1 to 2, whichever
            // counter took the lock.
            Assert.Equal(2, Int("SELECT SeatUse FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(2, Int("SELECT IVersion FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tActivitySessionLock WHERE ActivityID = @p0", id));
        }

        /// <summary>
        /// Own sale and the other channel lock free and seated stock at once; stock that is short, or a session
        /// changed since it was read (an older version), refuses the whole list and keeps nothing of its earlier items.
        /// </summary>
        [Fact]
        public void LockingIsRefusedWhenStockIsShortOrTheSessionChanged()
        {
            // first has 10 free places and shortOne only 3; neither has reserved stock.
            string first = Session(10, 10, 0), shortOne = Session(3, 10, 0);

            // Own sale: the 2 free places go to NoseatsaleCount, the 3 seated ones to SaleCount,
            // and SeatUse to 5; the version ends at 3.
            Assert.True(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { Lock(first, 1, 2, 3) }, 0));
            Assert.Equal(3, Int("SELECT SaleCount FROM tActivitySession WHERE Id = @p0", first));
            Assert.Equal(3, Int("SELECT IVersion FROM tActivitySession WHERE Id = @p0", first));

            // first's item, at its current version 3, would fit, but shortOne asks for 4 of its 3.
            // The whole list is refused and first keeps its counts.
            Assert.False(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { Lock(first, 3, 1, 0), Lock(shortOne, 1, 4, 0) }, 0));
            // Version 1 is older than first's current 3, so the lock is refused.
            Assert.False(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { Lock(first, 1, 1, 0) }, 0));
            // 8 more seated places on top of the 3 sold would make 11, more than ValidCount 10.
            Assert.False(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { Lock(first, 3, 0, 8) }, 0));

            Assert.Equal(2, Int("SELECT NoseatsaleCount FROM tActivitySession WHERE Id = @p0", first));
            Assert.Equal(5, Int("SELECT SeatUse FROM tActivitySession WHERE Id = @p0", first));
            Assert.Equal(0, Int("SELECT NoseatsaleCount FROM tActivitySession WHERE Id = @p0", shortOne));
            // Only the lock row of the one successful call exists.
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tActivitySessionLock WHERE ActivityID IN (@p0, @p1)", first, shortOne));

            string other = Session(10, 10, 0);
            // Other channel: the free places go to NoseatofflinesaleCount and the seated ones to
            // OfflinesaleCount.
            Assert.True(sessions.TimeLimUseStock(host.User, new List<tActivitySessionAll> { Lock(other, 1, 2, 3) }, 1));
            Assert.Equal(2, Int("SELECT NoseatofflinesaleCount FROM tActivitySession WHERE Id = @p0", other));
            Assert.Equal(3, Int("SELECT OfflinesaleCount FROM tActivitySession WHERE Id = @p0", other));
            Assert.Equal(5, Int("SELECT SeatUse FROM tActivitySession WHERE Id = @p0", other));
        }

        /// <summary>
        /// Unlocking (TimeLimUseStockCancel) gives a seated lock's count back, frees its seat and closes the lock;
        /// a seat no longer locked refuses it and the count stays taken. The other channel's free lock gives its
        /// count and its seats in use back.
        /// </summary>
        [Fact]
        public void UnlockingFreesTheSeatAndGivesTheCountBack()
        {
            string id = Session(10, 10, 0), seatId = NewCode(), lockId = NewCode();
            // Two places are already taken on the session before unlocking.
            FrameworkDb.Query("UPDATE tActivitySession SET SaleCount = 2, SeatUse = 2 WHERE Id = @p0", id);
            FrameworkDb.Query("INSERT INTO tActivitySessionSeat (Id, Code, ActivitySessionID, BUsed, StockCode) VALUES (@p0, @p0, @p1, 3, 'ORDER1')", seatId, id);
            FrameworkDb.Query("INSERT INTO tActivitySessionLock (Id, ActivityID, Enabled, DeletionStateCode) VALUES (@p0, @p1, 0, 0)", lockId, id);
            // A factory, so each call gets its own lock object for the same lock row and seat.
            Func<tActivitySessionLockEntity> seatLock = () => new tActivitySessionLockEntity { Id = lockId, ActivityID = id, LockCount = 1, SeatUse = 1, Activitytype = 1, IsUseSeat = 1, SeatId = seatId, Enabled = 0, DeletionStateCode = 0 };

            // An own-channel seated lock of 1: SaleCount and SeatUse fall from 2 to 1, the seat is
            // freed with an empty StockCode, and the lock row gets Enabled 2 and is marked
            // deleted.
            Assert.True(sessions.TimeLimUseStockCancel(host.User, new List<tActivitySessionLockEntity> { seatLock() }, 0));

            Assert.Equal(1, Int("SELECT SaleCount FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(1, Int("SELECT SeatUse FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(0, Int("SELECT BUsed FROM tActivitySessionSeat WHERE Id = @p0", seatId));
            Assert.Equal("", Value("SELECT StockCode FROM tActivitySessionSeat WHERE Id = @p0", seatId));
            Assert.Equal(2, Int("SELECT Enabled FROM tActivitySessionLock WHERE Id = @p0", lockId));
            Assert.Equal(1, Int("SELECT DeletionStateCode FROM tActivitySessionLock WHERE Id = @p0", lockId));

            // The seat is now BUsed 0, so the same lock is refused and SaleCount stays at 1.
            Assert.False(sessions.TimeLimUseStockCancel(host.User, new List<tActivitySessionLockEntity> { seatLock() }, 0));
            Assert.Equal(1, Int("SELECT SaleCount FROM tActivitySession WHERE Id = @p0", id));

            string other = Session(10, 10, 0), freeLock = NewCode();
            FrameworkDb.Query("UPDATE tActivitySession SET NoseatofflinesaleCount = 2, SeatUse = 2 WHERE Id = @p0", other);
            FrameworkDb.Query("INSERT INTO tActivitySessionLock (Id, ActivityID, Enabled, DeletionStateCode) VALUES (@p0, @p1, 0, 0)", freeLock, other);
            // A free lock (Activitytype 0) on the other channel: NoseatofflinesaleCount and
            // SeatUse fall from 2 to 1.
            Assert.True(sessions.TimeLimUseStockCancel(host.User, new List<tActivitySessionLockEntity> { new tActivitySessionLockEntity { Id = freeLock, ActivityID = other, LockCount = 1, SeatUse = 1, Activitytype = 0, OfflineUse = 1, Enabled = 0, DeletionStateCode = 0 } }, 1));
            Assert.Equal(1, Int("SELECT NoseatofflinesaleCount FROM tActivitySession WHERE Id = @p0", other));
            Assert.Equal(1, Int("SELECT SeatUse FROM tActivitySession WHERE Id = @p0", other));
        }

        /// <summary>
        /// A pre-order (SourcePreOrder) locks session stock and seats and books rooms in one transaction; rooms
        /// short answer "房间库存不足" and the session stock is given back.
        /// </summary>
        [Fact]
        public void PreOrderLocksSessionStockAndBooksRoomsOrNothing()
        {
            string id = Session(10, 10, 0), merchant = NewCode(), roomType = NewCode();
            // 3 rooms are in use on the day. Booking 2 brings UseCount to 5, the AllCount given
            // below, and the second pre-order's 2 more would pass it.
            FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, @p2, '2026-09-01', 3, 3)", NewCode(), merchant, roomType);
            // Each call gets a booking header in State 1 and one book-list row of 2 under its own
            // booking id.
            Func<string, HotelBook> book = bookId => new HotelBook
            {
                tRoomUseInBookEntity = new tRoomUseInBookEntity { Id = bookId, Code = bookId, State = 1 },
                tRoomUseInDetailEntityLst = new List<tRoomUseInDetailEntity>(),
                tRoomUseInBookLstEntityLst = new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = NewCode(), OrderID = bookId, BookCount = 2 } },
                缴费记录 = new List<tRoomUseInPayBillEntity>(),
                批量更新 = new List<string>(),
            };
            var rooms = new List<RoomUpdateMsg> { new RoomUpdateMsg { MerchantID = merchant, RoomType = roomType, BeginUseDate = "2026-09-01", EndUseDate = "2026-09-01", Count = 2, AllCount = 5 } };
            string msg, firstBook = NewCode(), secondBook = NewCode();

            tActivitySessionAll request = Lock(id, 1, 2, 0);
            request.seatlist.Add(Seat(id));
            // An empty second session list is passed; the stock, the seat, the rooms and the
            // booking all change in this one call.
            Assert.True(sessions.SourcePreOrder(host.User, new List<tActivitySessionAll> { request }, new List<tActivitySessionAll>(), book(firstBook), rooms, out msg));
            Assert.Equal(2, Int("SELECT NoseatsaleCount FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(1, Locked(request.seatlist[0].Id));
            Assert.Equal(5, Int("SELECT UseCount FROM tRoomTypeUseInDate WHERE RoomTypeID = @p0", roomType));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tRoomUseInBook WHERE Id = @p0", firstBook));
            Assert.Equal(1, Int("SELECT COUNT(*) FROM tRoomUseInBookLst WHERE OrderID = @p0", firstBook));

            // Version 2 matches the session after the first lock, and 2 more free places fit in
            // 10, so only the rooms refuse. NoseatsaleCount stays 2 and no second booking is
            // written.
            Assert.False(sessions.SourcePreOrder(host.User, new List<tActivitySessionAll> { Lock(id, 2, 2, 0) }, new List<tActivitySessionAll>(), book(secondBook), rooms, out msg));
            Assert.Equal("房间库存不足", msg);
            Assert.Equal(2, Int("SELECT NoseatsaleCount FROM tActivitySession WHERE Id = @p0", id));
            Assert.Equal(0, Int("SELECT COUNT(*) FROM tRoomUseInBook WHERE Id = @p0", secondBook));
        }
    }
}
