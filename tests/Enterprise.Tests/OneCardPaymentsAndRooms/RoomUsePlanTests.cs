/*
 * Tests the room-use-plan service end to end through the shared host's WCF channel. Each test
 * seeds rows straight into the database with Insert and FrameworkDb.Query, keyed by a fresh code,
 * then calls one service operation and reads the rows back by that code. The private helpers build
 * the seed state: a card with a balance, a rental set, a hotel stay, a booking and per-day
 * room-type stock. Used reads the stock back in day order. Many tests run a second case, with too
 * little balance, an unknown card, no stock, a paid booking or a failing statement, to check that
 * the refused or failed call leaves every seeded row as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;
using static Enterprise.Tests.OneCardPaymentsAndRooms.PaymentsAndRoomsHost;

namespace Enterprise.Tests.OneCardPaymentsAndRooms
{
    /// <summary>
    /// The jobs of tRoomUsePlanService through the host: rentals and their return, and the hotel's check-out, extension,
    /// room switch, orders and bookings' cancel and refund.
    /// </summary>
    [Collection(PaymentsAndRoomsHost.Collection)]
    public class RoomUsePlanTests
    {
        /// <summary>
        /// The collection fixture xunit hands to every test class of the collection, so all tests
        /// reuse one opened host and its port and must not dispose it.
        /// </summary>
        private readonly PaymentsAndRoomsHost host;
        /// <summary>
        /// The operator sent as the first argument of every call except the check-in test. That
        /// test builds its own user so it can also carry a MerchantID.
        /// </summary>
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "44", RealName = "前台", UserName = "desk" };

        /// <summary>
        /// xunit builds a new instance for each test and passes the same fixture each time.
        /// </summary>
        public RoomUsePlanTests(PaymentsAndRoomsHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Each call builds a fresh channel factory and channel for contract ItRoomUsePlanService
        /// under the service class path tRoomUsePlanService on the host's port.
        /// </summary>
        private ItRoomUsePlanService Client()
        {
            return host.Client<ItRoomUsePlanService>("tRoomUsePlanService");
        }

        /// <summary>
        /// "R4" plus the first 10 hex digits of a hyphen-free GUID gives 12 characters, for example
        /// "R4" + "3f2a9c01b7". Tests use it as Code, Id, card number and merchant id, and derive
        /// sibling keys by appending one letter ("c", "o", "x", "d").
        /// </summary>
        private static string NewCode()
        {
            return "R4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// A row with the given columns; string-keyed tables take the code as their key.
        /// </summary>
        private static int CardId(string code, decimal yajin)
        {
            // The card's Code and Cardno are both the code, so both the seed SQL (matching on
            // Cardno) and Row (matching on Code) find this card.
            Insert("card", code, "Cardno,Yajin", code, yajin);
            // The Id is not passed to Insert, so it is read back from the first row with this
            // Code. The DataRow value is an object, hence the conversion.
            return Convert.ToInt32(Row("card", code)["Id"]);
        }

        /// <summary>
        /// One day of a room type's stock, UseCount rooms taken.
        /// </summary>
        private static void Stock(string merchant, string day, int used)
        {
            // The same @p3 fills both UseCount and UseCount2. RoomTypeID is fixed to 'R1', the
            // type that Stay, Plan and Release use, so a release finds these rows. Each row gets a
            // new GUID as Id.
            FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, 'R1', @p2, @p3, @p3)",
                Guid.NewGuid().ToString("N"), merchant, day, used);
        }

        private static object[] Used(string merchant)
        {
            // Ordered by UseDate so the returned array lines up day by day with the expected
            // counts. A merchant with no stock rows gives an empty array.
            DataTable rows = FrameworkDb.Query("SELECT UseCount FROM tRoomTypeUseInDate WHERE MerchantID = @p0 ORDER BY UseDate", merchant);
            // One boxed UseCount per stock day. For two seeded days at 1, a release that frees
            // only the first day reads back {0, 1}.
            object[] counts = new object[rows.Rows.Count];
            for (int i = 0; i < counts.Length; i++) counts[i] = rows.Rows[i][0];
            return counts;
        }

        private static List<RoomUpdateMsg> Release(string merchant, string begin, string end)
        {
            // A single message to give back one room of type R1 for the merchant between begin and
            // end. The tests show the operations treat the end day differently. The room switch
            // frees up to the day before it, so two days at 1 become {0, 1}. Cancel and booking
            // refund include it, so they become {0, 0}.
            return new List<RoomUpdateMsg> { new RoomUpdateMsg { MerchantID = merchant, RoomType = "R1", BeginUseDate = begin, EndUseDate = end, Count = 1 } };
        }

        // ---- rentals ----

        [Theory]
        [InlineData(50, true)]
        [InlineData(10, false)]
        public void RentInTicketWritesTheRentalsAndTakesTheRentBalanceOrIsRefusedWhole(int balance, bool taken)
        {
            // Both theory cases also use the code as the card number, rental key and ticket-money
            // key.
            string code = NewCode();
            // Seeds the card balance from the theory value: 50 is enough for the 30 rent, 10 is
            // not.
            CardId(code, balance);
            string statusCode, statusMessage;

            // The update only matches when Yajin>=30, so with a balance of 10 it changes no row.
            // The service is expected to treat that as a failure and write neither the rental nor
            // the ticket-money line.
            Client().RentInTicket(userInfo, new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, RentMoney = 30m, State = 0 } },
                new List<string> { "update card set Yajin=Yajin-30 where Cardno='" + code + "' and Yajin>=30" },
                new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -30m }, out statusCode, out statusMessage);

            // On refusal the status code stays empty and the message is the service's
            // balance-failure text.
            Assert.Equal(taken ? StatusCode.OKAdd.ToString() : string.Empty, statusCode);
            Assert.Equal(taken ? string.Empty : "扣租赁余额失败", statusMessage);
            // A balance of 50 drops to 20. A balance of 10 stays 10, showing the refusal left the
            // card untouched.
            Assert.Equal(taken ? balance - 30m : balance, Row("card", code)["Yajin"]);
            // Both records exist only when the deduction succeeded. Row gives null when no row has
            // the code.
            Assert.Equal(taken, Row("RentRecordList", code) != null);
            Assert.Equal(taken, Row("ticketmoneyList", code) != null);
        }

        [Fact]
        public void RentCancelClosesTheRentalAndGivesTheBalanceBack()
        {
            string code = NewCode();
            // A card balance of 20 plus the cancelled rent of 30 should end at 50.
            CardId(code, 20m);
            // The rental starts open with state 0 and must end with the state 2 sent in the
            // entity.
            Insert("RentRecordList", code, "Id,CardNo,RentMoney,State", code, code, 30m, 0);
            string statusCode, statusMessage;

            Client().RentCancel(userInfo, new RentRecordListEntity { Id = code, Code = code, CardNo = code, RentMoney = 30m, State = 2 },
                new List<string> { "update card set Yajin=Yajin+30 where Cardno='" + code + "'" },
                new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 30m }, out statusCode, out statusMessage);

            // A cancel reports an update status, not an add status.
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            // The rental takes state 2, the ticket-money line stores the positive 30 refund, and
            // the balance becomes 20 + 30 = 50.
            Assert.Equal(2, Row("RentRecordList", code)["State"]);
            Assert.Equal(30m, Row("ticketmoneyList", code)["Rec_money"]);
            Assert.Equal(50m, Row("card", code)["Yajin"]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RentBackInTicketReturnsTheRentalsWithTheirFeeOrIsRefusedWhole(bool known)
        {
            string code = NewCode();
            // Balance 50. The return fee of 5 should leave 45 when the card is found.
            CardId(code, 50m);
            Insert("RentRecordList", code, "Id,CardNo,State", code, code, 0);
            string statusCode, statusMessage;

            // In the unknown case the update targets card number code+"x", which matches no card.
            // The service is expected to refuse the whole call rather than save the rentals and
            // ticket lines alone.
            Client().RentBackInTicket(userInfo, new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, State = 1, BackMoney = 5m } },
                new List<string> { "update card set Yajin=Yajin-5 where Cardno='" + (known ? code : code + "x") + "'" },
                new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -5m } }, out statusCode, out statusMessage);

            Assert.Equal(known ? StatusCode.OKAdd.ToString() : string.Empty, statusCode);
            Assert.Equal(known ? string.Empty : "扣租赁余额失败", statusMessage);
            // State moves from 0 to 1 only when the fee was taken, and the balance is 45 or
            // unchanged at 50.
            Assert.Equal(known ? 1 : 0, Row("RentRecordList", code)["State"]);
            Assert.Equal(known ? 45m : 50m, Row("card", code)["Yajin"]);
            Assert.Equal(known, Row("ticketmoneyList", code) != null);
        }

        [Fact]
        public void RentBackWithADepositAddsItToTheCard()
        {
            string code = NewCode();
            // The card's Id is needed because RentBack takes the card entity itself, not an update
            // statement.
            int cardId = CardId(code, 20m);
            Insert("RentRecordList", code, "Id,CardNo,State", code, code, 0);
            string statusCode, statusMessage;

            // The decimal argument is the deposit to add. 20 + 15 = 35 is expected, with no SQL
            // passed.
            Client().RentBack(userInfo, new cardEntity { Id = cardId, Code = code, Cardno = code },
                new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, State = 1 } }, 15m, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
            Assert.Equal(35m, Row("card", code)["Yajin"]);
        }

        [Fact]
        public void DepositRefundWritesAnOrderPerDepositTicketAndLinksItsCardBackTicketAndPayWay()
        {
            // The cash payway row gets its own key (code+"c") so Row can tell it apart from the
            // card and back-ticket rows keyed by code.
            string code = NewCode(), cash = code + "c";
            int cardId = CardId(code, 100m);
            string statusCode, statusMessage;

            // One deposit ticket detail carries the refund order, the card to set to zero deposit,
            // the back ticket and one cash payway. The extra SQL renames the card so the test can
            // check the batch statements ran too.
            Client().RentBack(userInfo, new Rent_YaJin
            {
                押金票号明细 = new List<Rent_YaJinDetail>
                {
                    new Rent_YaJinDetail
                    {
                        // The refund order's negative total mirrors the 100 deposit being paid
                        // back.
                        tpaidformainEntity = new tpaidformainEntity { Code = code, Totalmoney = -100m },
                        押金票号 = new cardEntity { Id = cardId, Code = code, Cardno = code, Yajin = 0m },
                        退款票号 = new tbackticketEntity { Code = code, Cardno = code, Backmoney = 100m },
                        退款方式 = new List<Rent_BackMoneyPayway> { new Rent_BackMoneyPayway { ticketpaywayEntity = new ticketpaywayEntity { Code = cash, Name = "现金" } } },
                    }
                },
                更新Sql = new List<string> { "update card set Name='退押金' where Cardno='" + code + "'" },
                ticketmoneyListEntityLst = new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -100m } },
            }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            // The order Id is only known after the service inserts the order, so it is read back
            // and compared with every link.
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow card = Row("card", code);
            // The card must carry the new order as BackTicketOrderno, the zero deposit from the
            // entity, and the name set by the extra SQL.
            Assert.Equal(new[] { order, 0m, "退押金" }, new[] { card["BackTicketOrderno"], card["Yajin"], card["Name"] });
            // The back ticket and the cash payway both point to the same refund order.
            Assert.Equal(order, Row("tbackticket", code)["OperateID"]);
            Assert.Equal(order, Row("ticketpayway", cash)["Orderno"]);
            Assert.NotNull(Row("ticketmoneyList", code));
        }

        /// <summary>
        /// Builds a complete return keyed by the code: refund order with negative total, card, back
        /// ticket, one cash payway, one discount ticket record, the rental record set to state 2
        /// with BackBillOrderno 9, one detail with BackCount 1, one rental line at state 1, and a
        /// single update statement that may be null.
        /// </summary>
        private Rent_Back ReturnOf(string code, decimal refund, int cardId, string sql)
        {
            // Only the refund amount and the statement vary between callers. All other values are
            // fixed so the assertions can check them against the seeds from Rented.
            return new Rent_Back
            {
                退款金额 = refund,
                tpaidformainEntity = new tpaidformainEntity { Code = code, Totalmoney = -refund },
                cardEntity = new cardEntity { Id = cardId, Code = code, Cardno = code },
                tbackticketEntity = new tbackticketEntity { Code = code, Cardno = code, Backmoney = refund },
                退款方式 = new List<Rent_BackMoneyPayway> { new Rent_BackMoneyPayway { ticketpaywayEntity = new ticketpaywayEntity { Code = code, Name = "现金" } } },
                优惠票号 = new List<TicketZLYHRecordEntity> { new TicketZLYHRecordEntity { Code = code } },
                RentRecordEntity = new RentRecordEntity { Id = code, Code = code, CardNo = code, State = 2, BackMoney = refund, BackBillOrderno = 9 },
                RentRecordDetailEntityLst = new List<RentRecordDetailEntity> { new RentRecordDetailEntity { Id = code, Code = code, MainID = code, BackCount = 1 } },
                RentRecordListEntityLstUpdate = new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, MainID = code, State = 1 } },
                更新Sql = new List<string> { sql },
            };
        }

        /// <summary>
        /// Seeds the open rental: record state 0 with BackBillOrderno 7, detail BackCount 0, line
        /// state 0. These start values let tests see whether a return changed them or rolled them
        /// back.
        /// </summary>
        private static void Rented(string code)
        {
            Insert("RentRecord", code, "Id,CardNo,State,BackBillOrderno", code, code, 0, 7);
            Insert("RentRecordDetail", code, "Id,MainID,BackCount", code, code, 0);
            Insert("RentRecordList", code, "Id,MainID,State", code, code, 0);
        }

        [Theory]
        [InlineData(30)]
        [InlineData(0)]
        public void RentReturnClosesTheRentalAndRefundsOnlyAPositiveAmount(int refund)
        {
            // The card starts at zero deposit because a return refunds through a new order, not
            // the balance.
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            string statusCode, statusMessage;

            // The extra statement marks the record's UserNM so the test can check the batch ran
            // inside the return.
            Client().RentBack(userInfo, ReturnOf(code, refund, cardId, "update RentRecord set UserNM='已还' where Id='" + code + "'"), out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            DataRow record = Row("RentRecord", code);
            // This overload is expected to leave BackBillOrderno at 0 rather than the 9 sent. The
            // overload that takes the record separately keeps 9.
            Assert.Equal(new object[] { 2, 0, "已还" }, new[] { record["State"], record["BackBillOrderno"], record["UserNM"] });
            // The detail, the rental line and the discount record are written whatever the refund
            // amount.
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
            Assert.NotNull(Row("TicketZLYHRecord", code));
            DataRow order = Row("tpaidfor_main", code);
            // A refund order exists only for a positive amount. For 30 the record, card, back
            // ticket and payway all link to it. For 0 no back ticket or payway row is written.
            Assert.Equal(refund > 0, order != null);
            if (refund > 0)
            {
                Assert.Equal(order["Id"], record["BackMoneyOrderno"]);
                Assert.Equal(order["Id"], Row("card", code)["BackTicketOrderno"]);
                Assert.Equal(order["Id"], Row("tbackticket", code)["OperateID"]);
                Assert.Equal(order["Id"], Row("ticketpayway", code)["Orderno"]);
            }
            else
            {
                Assert.Null(Row("tbackticket", code));
                Assert.Null(Row("ticketpayway", code));
            }
        }

        [Fact]
        public void RentReturnFailingHalfwayIsRolledBack()
        {
            // Same seeds and return as the success case, except for the statement below.
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            string statusCode, statusMessage;

            // The statement targets a table that does not exist, so the server fails. The call
            // surfaces as a FaultException or a subclass, and the out values are never read.
            Assert.ThrowsAny<FaultException>(() => Client().RentBack(userInfo, ReturnOf(code, 30m, cardId, "update NoSuchTable set x=1"), out statusCode, out statusMessage));

            // Nothing written before the failing statement survives: no order, no discount record,
            // and the record keeps its seeded state 0 and BackBillOrderno 7. The return must
            // therefore run as one unit.
            Assert.Null(Row("tpaidfor_main", code));
            Assert.Null(Row("TicketZLYHRecord", code));
            Assert.Equal(new object[] { 0, 7 }, new[] { Row("RentRecord", code)["State"], Row("RentRecord", code)["BackBillOrderno"] });
            Assert.Equal(0, Row("RentRecordList", code)["State"]);
        }

        [Fact]
        public void RentReturnWithRefundWritesTheRefundOrderAndLinksTheRecordToIt()
        {
            // The card is seeded so the refund can link its BackTicketOrderno.
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            // A null statement list entry is passed here. This overload takes the record, details
            // and lines as separate arguments besides the Rent_Back.
            Rent_Back back = ReturnOf(code, 30m, cardId, null);
            string statusCode, statusMessage;

            // This overload returns the refund order's Id as a string.
            string orderId = Client().RentBack(userInfo, back, back.RentRecordEntity, back.RentRecordDetailEntityLst, back.RentRecordListEntityLstUpdate, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            // The returned string must equal the Id of the order row written under the code.
            Assert.Equal(order.ToString(), orderId);
            DataRow record = Row("RentRecord", code);
            // Here BackBillOrderno takes the 9 sent, unlike the single-argument return that sets
            // 0.
            Assert.Equal(new[] { order, 2, 9 }, new[] { record["BackMoneyOrderno"], record["State"], record["BackBillOrderno"] });
            Assert.Equal(new[] { order, order, order }, new[] { Row("card", code)["BackTicketOrderno"], Row("tbackticket", code)["OperateID"], Row("ticketpayway", code)["Orderno"] });
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
        }

        [Fact]
        public void RentReturnWithoutRefundUpdatesTheRecordItsDetailsAndRentals()
        {
            // No card is seeded because this overload takes no card or refund data.
            string code = NewCode();
            Rented(code);
            // Zero refund and card Id 0, since only the record, details and lines are sent.
            Rent_Back back = ReturnOf(code, 0m, 0, null);
            string statusCode, statusMessage;

            // Only the three rental tables are expected to change.
            Client().RentBack(userInfo, back.RentRecordEntity, back.RentRecordDetailEntityLst, back.RentRecordListEntityLstUpdate, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(new object[] { 2, 9 }, new[] { Row("RentRecord", code)["State"], Row("RentRecord", code)["BackBillOrderno"] });
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
        }

        // ---- hotel: stay, check-out, room switch ----

        /// <summary>
        /// A stay: its main record, one room plan, one calendar day and one bill line, all keyed by the code.
        /// </summary>
        private static void Stay(string code, string merchant)
        {
            // Stay starts active (state 1) so tests can see it move to check-out (2) or switch
            // (3).
            Insert("tRoomUseInMain", code, "Id,MerchantID,State", code, merchant, 1);
            // The plan's end date is one day before the one Plan sends, so an extension shows up
            // as a changed EndLenDate.
            Insert("tRoomUsePlan", code, "Id,TRoomUseInMain,MerchantID,RoomTypeID,EndLenDate,State", code, code, merchant, "R1", "2026-03-02", 1);
            // The calendar row is linked to the plan through RoomPlanID, which the check-out
            // delete uses.
            Insert("tRoomUseInDate", code, "Id,MerchantID,RoomTypeID,UseDate,State,RoomPlanID", code, merchant, "R1", "2026-03-01", 1, code);
            // PayState 0 marks the bill line unpaid until a switch or check-out sets it.
            Insert("tRoomUseInDetail", code, "Id,TRoomUseInMain,MerchantID,PayState", code, code, merchant, 0);
        }

        /// <summary>
        /// Sends the stay's plan with an end date one day past the seeded one and the given state:
        /// 1 to extend, 2 to check out, 3 to switch rooms.
        /// </summary>
        private static tRoomUsePlanEntity Plan(string code, string merchant, int state)
        {
            return new tRoomUsePlanEntity { Id = code, Code = code, TRoomUseInMain = code, MerchantID = merchant, RoomTypeID = "R1", EndLenDate = "2026-03-03", State = state };
        }

        [Fact]
        public void ExtendingAStayUpdatesItsCalendarAndPlansAndAddsItsBillLinesAndRoomCards()
        {
            // The added plan, bill line and room card share a second fresh code so they are read
            // apart from the stay's rows.
            string code = NewCode(), added = NewCode();
            string merchant = NewCode();
            Stay(code, merchant);
            string statusCode, statusMessage;

            // One call carries the calendar change, the updated and the new plan, a new bill line,
            // a new room card and a batch statement. All are expected to be applied together.
            Client().XuZuRoom(userInfo, new HotelLogin
            {
                房间日历 = new List<tRoomUseInDateEntity> { new tRoomUseInDateEntity { Id = code, Code = code, MerchantID = merchant, RoomTypeID = "R1", UseDate = "2026-03-01", State = 1, EndDate = "2026-03-03", RoomPlanID = code } },
                入住计划 = new List<tRoomUsePlanEntity> { Plan(code, merchant, 1), new tRoomUsePlanEntity { Code = added, TRoomUseInMain = code, MerchantID = merchant, State = 1 } },
                清单明细 = new List<tRoomUseInDetailEntity> { new tRoomUseInDetailEntity { Id = added, Code = added, TRoomUseInMain = code, AllMoney = 288m } },
                房卡发行 = new List<tRoomLoginCardEntity> { new tRoomLoginCardEntity { Id = added, Code = added, TRoomUseInMain = code, Cardno = added } },
                批量更新 = new List<string> { "update tRoomUseInMain set ValidRoomCount=2 where Id='" + code + "'" },
            }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            // The calendar row and the existing plan both take the later end date that was sent.
            Assert.Equal("2026-03-03", Row("tRoomUseInDate", code)["EndDate"]);
            Assert.Equal("2026-03-03", Row("tRoomUsePlan", code)["EndLenDate"]);
            // a plan without a key takes its code as key
            Assert.Equal(added, Row("tRoomUsePlan", added)["Id"]);
            // The new bill line and room card are inserted under the added code.
            Assert.Equal(288m, Row("tRoomUseInDetail", added)["AllMoney"]);
            Assert.Equal(added, Row("tRoomLoginCard", added)["Cardno"]);
            // The batch statement ran, raising ValidRoomCount to 2.
            Assert.Equal(2, Row("tRoomUseInMain", code)["ValidRoomCount"]);
        }

        [Fact]
        public void CheckOutClosesThePlansAndTheStayAndFreesTheCalendar()
        {
            // A fresh merchant keeps this stay's rows apart from other tests.
            string code = NewCode(), merchant = NewCode();
            Stay(code, merchant);
            string statusCode, statusMessage;

            // Sends the plan and main record at state 2, and a statement that deletes the stay's
            // calendar rows by plan.
            Client().BackRoom(userInfo, new List<tRoomUsePlanEntity> { Plan(code, merchant, 2) },
                new tRoomUseInMainEntity { Id = code, Code = code, MerchantID = merchant, State = 2 },
                new List<string> { "delete from tRoomUseInDate where RoomPlanID='" + code + "'" }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(2, Row("tRoomUsePlan", code)["State"]);
            Assert.Equal(2, Row("tRoomUseInMain", code)["State"]);
            // The calendar row is gone, so Row finds nothing for the code.
            Assert.Null(Row("tRoomUseInDate", code));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SwitchingRoomsGivesTheOldRoomTypeStockBackOrIsRolledBackWhenThereIsNone(bool stocked)
        {
            // The booking and its room line start at state 1 and CheckCount 1 so a rollback can be
            // detected.
            string code = NewCode(), merchant = NewCode();
            Stay(code, merchant);
            Insert("tRoomUseInBook", code, "Id,MerchantID,State,CheckCount", code, merchant, 1, 1);
            Insert("tRoomUseInBookLst", code, "Id,OrderID,MerchantID,State", code, code, merchant, 1);
            // Without stock rows the stock release has nothing to decrement. The service is
            // expected to refuse and undo every other change of the call.
            if (stocked)
            {
                Stock(merchant, "2026-03-01", 1);
                Stock(merchant, "2026-03-02", 1);
            }
            string statusCode, statusMessage;

            // Plan, main record (via the statement), booking line and bill line are sent at their
            // switched values along with the one-room release.
            Client().BackRoom(userInfo, new List<tRoomUsePlanEntity> { Plan(code, merchant, 3) }, new List<string> { "update tRoomUseInMain set State=3 where Id='" + code + "'" },
                Release(merchant, "2026-03-01", "2026-03-02"),
                new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = code, Code = code, OrderID = code, MerchantID = merchant, State = 3 } },
                new List<tRoomUseInDetailEntity> { new tRoomUseInDetailEntity { Id = code, Code = code, TRoomUseInMain = code, MerchantID = merchant, PayState = 1 } },
                new tRoomUseInBookEntity { Id = code, Code = code, MerchantID = merchant, State = 1, CheckCount = 0 }, out statusCode, out statusMessage);

            Assert.Equal(stocked ? StatusCode.OKUpdate.ToString() : string.Empty, statusCode);
            Assert.Equal(stocked ? string.Empty : "释放房间类型库存失败", statusMessage);
            // the stock is freed up to the day before the end day
            Assert.Equal(stocked ? new object[] { 0, 1 } : new object[0], Used(merchant));
            // On refusal all three state columns keep the seeded 1. The booking keeps CheckCount 1
            // and the bill line stays unpaid.
            int state = stocked ? 3 : 1;
            Assert.Equal(new object[] { state, state, state }, new[] { Row("tRoomUsePlan", code)["State"], Row("tRoomUseInMain", code)["State"], Row("tRoomUseInBookLst", code)["State"] });
            Assert.Equal(stocked ? 0 : 1, Row("tRoomUseInBook", code)["CheckCount"]);
            Assert.Equal(stocked ? 1 : 0, Row("tRoomUseInDetail", code)["PayState"]);
        }

        [Fact]
        public void CheckOutWithRefundWritesARefundOrderPerPayWayAndFreesTheStock()
        {
            // A second fresh code ("o" suffix) holds an earlier payway that the refund must
            // rewrite.
            string code = NewCode(), merchant = NewCode(), old = code + "o";
            Stay(code, merchant);
            Insert("tRoomUseInBook", code, "Id,MerchantID,State", code, merchant, 1);
            Insert("tRoomUseInBookLst", code, "Id,OrderID,MerchantID,State", code, code, merchant, 1);
            // The prior payway is seeded with a Name and Orderno 5. The call should overwrite its
            // Name through ticketpaywayEntityOld.
            Insert("ticketpayway", old, "Name,Orderno", "微信", 5);
            // The card starts at zero deposit and should only gain the refund order link.
            int cardId = CardId(code, 0m);
            // Only the first day is stocked, so the release reads back {0}.
            Stock(merchant, "2026-03-01", 1);
            string statusCode, statusMessage;

            // One payway entry carries the new refund order, the cash payway, the rewritten old
            // payway, a back ticket and a card. Plan, booking, statement, release, booking line,
            // bill line and a negative pay bill follow as separate arguments.
            string orderId = Client().BackRoomBackMoney(userInfo, new List<Hotel_BackMoneyPayway>
                {
                    new Hotel_BackMoneyPayway
                    {
                        tpaidformainEntity = new tpaidformainEntity { Code = code, Totalmoney = -100m },
                        ticketpaywayEntity = new ticketpaywayEntity { Code = code, Name = "现金" },
                        ticketpaywayEntityOld = new ticketpaywayEntity { Id = Convert.ToInt32(Row("ticketpayway", old)["Id"]), Code = old, Name = "已退", Orderno = 5 },
                        tbackticketEntityLst = new List<tbackticketEntity> { new tbackticketEntity { Code = code, Cardno = code } },
                        cardEntityLst = new List<cardEntity> { new cardEntity { Id = cardId, Code = code, Cardno = code } },
                    }
                }, new List<tRoomUsePlanEntity> { Plan(code, merchant, 2) }, new tRoomUseInBookEntity { Id = code, Code = code, MerchantID = merchant, State = 3 },
                new List<string> { "update tRoomUseInMain set State=2 where Id='" + code + "'" }, Release(merchant, "2026-03-01", "2026-03-02"),
                new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = code, Code = code, OrderID = code, MerchantID = merchant, State = 2 } },
                new List<tRoomUseInDetailEntity> { new tRoomUseInDetailEntity { Id = code, Code = code, TRoomUseInMain = code, PayState = 1 } },
                new tRoomUseInPayBillEntity { Id = code, Code = code, TRoomUseInMain = code, AllMoney = -100m }, out statusCode, out statusMessage);

            // This operation reports an add status, unlike the plain check-out.
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            // The new payway, the back ticket and the card all link to the refund order written
            // under the code.
            Assert.Equal(new[] { order, order, order }, new[] { Row("ticketpayway", code)["Orderno"], Row("tbackticket", code)["OperateID"], Row("card", code)["BackTicketOrderno"] });
            Assert.Equal("已退", Row("ticketpayway", old)["Name"]);
            Assert.Equal(new object[] { 0 }, Used(merchant));
            Assert.Equal(new object[] { 2, 2, 3, 2, 1 }, new[] { Row("tRoomUsePlan", code)["State"], Row("tRoomUseInMain", code)["State"], Row("tRoomUseInBook", code)["State"], Row("tRoomUseInBookLst", code)["State"], Row("tRoomUseInDetail", code)["PayState"] });
            Assert.Equal(-100m, Row("tRoomUseInPayBill", code)["AllMoney"]);
        }

        [Fact]
        public void SwitchMoneyAddsTheBillLinesAndPaymentsAndRunsItsUpdate()
        {
            // Stay already wrote a bill line under the code, so the new line uses code+"d".
            // Otherwise Row would return the earlier row.
            string code = NewCode(), merchant = NewCode();
            Stay(code, merchant);
            string statusCode, statusMessage;

            // The statement is a single string here, not a list.
            Client().SwitchMoney(userInfo, new List<tRoomUseInDetailEntity> { new tRoomUseInDetailEntity { Id = code + "d", Code = code + "d", TRoomUseInMain = code, AllMoney = 50m } },
                new List<tRoomUseInPayBillEntity> { new tRoomUseInPayBillEntity { Id = code, Code = code, TRoomUseInMain = code, AllMoney = 50m } },
                "update tRoomUseInMain set UserMoney=50 where Id='" + code + "'", out statusCode, out statusMessage);

            // The new bill line and pay bill are inserted, and the statement sets UserMoney on the
            // stay.
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(50m, Row("tRoomUseInDetail", code + "d")["AllMoney"]);
            Assert.Equal(50m, Row("tRoomUseInPayBill", code)["AllMoney"]);
            Assert.Equal(50m, Row("tRoomUseInMain", code)["UserMoney"]);
        }

        // ---- hotel: orders and bookings ----

        [Fact]
        public void OrderRoomSavesTheOrderWithItsRoomsAndUpdatesTheCalendar()
        {
            // Stock starts at 0 taken, so the order's statement should raise it to 1.
            string code = NewCode(), merchant = NewCode();
            Stock(merchant, "2026-03-01", 0);
            string statusCode, statusMessage;

            // The order header and one room detail are inserted, and the statement updates the
            // calendar.
            Client().OrderRoom(userInfo, new tRoomUseInOrderEntity { Id = code, Code = code, MerchantID = merchant, RoomCount = 1, State = 1 },
                new List<tRoomUseInOrderDetailEntity> { new tRoomUseInOrderDetailEntity { Id = code, Code = code, OrderID = code, RoomTypeID = "R1", Days = 1 } },
                new List<string> { "update tRoomTypeUseInDate set UseCount=UseCount+1 where MerchantID='" + merchant + "'" }, out statusCode, out statusMessage);

            // An order reports an add status.
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(1, Row("tRoomUseInOrder", code)["RoomCount"]);
            Assert.Equal(code, Row("tRoomUseInOrderDetail", code)["OrderID"]);
            Assert.Equal(new object[] { 1 }, Used(merchant));
        }

        /// <summary>
        /// Seeds a booking at state 1 with the given PayState, plus one room line and one detail at
        /// state 1.
        /// </summary>
        private static void Booked(string code, string merchant, int payState)
        {
            Insert("tRoomUseInBook", code, "Id,MerchantID,State,PayState", code, merchant, 1, payState);
            Insert("tRoomUseInBookLst", code, "Id,OrderID,MerchantID,State", code, code, merchant, 1);
            Insert("tRoomUseInBookDetail", code, "Id,OrderID,State", code, code, 1);
        }

        [Theory]
        [InlineData(0, true, "")]
        [InlineData(1, true, "取消订单失败，订单状态已改变")]
        [InlineData(0, false, "释放房间类型库存失败")]
        public void CancelBookCancelsOnlyAnUnpaidBookingAndGivesItsStockBack(int payState, bool stocked, string message)
        {
            // Cases: unpaid with stock cancels; paid is refused with an order-state message;
            // unpaid without stock is refused with the stock message.
            string code = NewCode(), merchant = NewCode();
            Booked(code, merchant, payState);
            if (stocked)
            {
                Stock(merchant, "2026-03-01", 1);
                Stock(merchant, "2026-03-02", 1);
            }
            string statusCode, statusMessage;

            // The booking entity carries only Id, Code and the cancel reason. The list statement
            // marks the room line, and the release gives back one room.
            Client().CancelBook(userInfo, new tRoomUseInBookEntity { Id = code, Code = code, Des = "客人取消" },
                new List<string> { "update tRoomUseInBookLst set State=2 where OrderID='" + code + "'" }, Release(merchant, "2026-03-01", "2026-03-02"), out statusCode, out statusMessage);

            // The expected message is empty only in the case that should succeed.
            bool cancelled = message.Length == 0;
            Assert.Equal(cancelled ? StatusCode.OKUpdate.ToString() : string.Empty, statusCode);
            Assert.Equal(message, statusMessage);
            DataRow book = Row("tRoomUseInBook", code);
            // On refusal the booking keeps state 1 and no Des. `as string` turns a DBNull column
            // into null for the comparison.
            Assert.Equal(cancelled ? 2 : 1, book["State"]);
            Assert.Equal(cancelled ? "客人取消" : null, book["Des"] as string);
            Assert.Equal(cancelled ? 2 : 1, Row("tRoomUseInBookLst", code)["State"]);
            // the cancel frees the stock up to and with the end day
            Assert.Equal(stocked ? (cancelled ? new object[] { 0, 0 } : new object[] { 1, 1 }) : new object[0], Used(merchant));
        }

        [Fact]
        public void BookRoomBackWritesTheRefundOrderAndLinksItsBillsCardsAndPayWaysAndFreesTheStock()
        {
            // The old payway gets the "o" suffix and the cash payway the "c" suffix, so every
            // payway row has its own key.
            string code = NewCode(), merchant = NewCode(), old = code + "o", cash = code + "c";
            // The booking is seeded as paid, since a refund follows payment.
            Booked(code, merchant, 1);
            // The booking's bill line is seeded paid and must end at the PayState 2 sent.
            Insert("tRoomUseInDetail", code, "Id,MerchantID,PayState", code, merchant, 1);
            Insert("ticketpayway", old, "Name,Orderno", "微信", 5);
            int cardId = CardId(code, 0m);
            // Only the first day is stocked, so the release reads back {0}.
            Stock(merchant, "2026-03-01", 1);
            string statusCode, statusMessage;

            // One Hotel_OrderBack carries the refund order, booking, room lines, release, bill
            // lines, card, back ticket, pay bill, the old payway to rewrite and the new cash
            // payway.
            string orderId = Client().BookRoomBack(userInfo, new Hotel_OrderBack
            {
                tpaidformainEntity = new tpaidformainEntity { Code = code, Totalmoney = -200m },
                tRoomUseInBookEntity = new tRoomUseInBookEntity { Id = code, Code = code, MerchantID = merchant, State = 3, PayState = 1 },
                tRoomUseInBookLstEntityLst = new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = code, Code = code, OrderID = code, State = 3 } },
                RoomUpdateMsgLst = Release(merchant, "2026-03-01", "2026-03-02"),
                tRoomUseInDetailEntityLst = new List<tRoomUseInDetailEntity> { new tRoomUseInDetailEntity { Id = code, Code = code, MerchantID = merchant, PayState = 2 } },
                cardEntityLst = new List<cardEntity> { new cardEntity { Id = cardId, Code = code, Cardno = code } },
                tbackticketEntityLst = new List<tbackticketEntity> { new tbackticketEntity { Code = code, Cardno = code } },
                tRoomUseInPayBillEntityLst = new List<tRoomUseInPayBillEntity> { new tRoomUseInPayBillEntity { Id = code, Code = code, AllMoney = -200m } },
                ticketpaywayEntityLst = new List<ticketpaywayEntity> { new ticketpaywayEntity { Id = Convert.ToInt32(Row("ticketpayway", old)["Id"]), Code = old, Name = "已退", Orderno = 5 } },
                退款组合Lst = new List<退款组合> { new 退款组合 { ticketpaywayEntity = new ticketpaywayEntity { Code = cash, Name = "现金" } } },
            }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            // The returned string is the Id of the refund order written under the code.
            Assert.Equal(order.ToString(), orderId);
            Assert.Equal(new object[] { 3, 3, 2 }, new[] { Row("tRoomUseInBook", code)["State"], Row("tRoomUseInBookLst", code)["State"], Row("tRoomUseInDetail", code)["PayState"] });
            // These two columns hold the order Id as text, so they are compared with
            // order.ToString(). The other links compare the raw value.
            Assert.Equal(new object[] { order.ToString(), order.ToString() }, new[] { Row("tRoomUseInDetail", code)["OldBillID"], Row("tRoomUseInPayBill", code)["Orderno"] });
            Assert.Equal(new[] { order, order, order }, new[] { Row("card", code)["BackTicketOrderno"], Row("tbackticket", code)["OperateID"], Row("ticketpayway", cash)["Orderno"] });
            Assert.Equal("已退", Row("ticketpayway", old)["Name"]);
            // The single stocked day is freed, 1 → 0.
            Assert.Equal(new object[] { 0 }, Used(merchant));
        }

        [Fact]
        public void BookingRefundWritesTheRefundOrderItsPayWayAndDepositUseAndFreesTheStockWithTheEndDay()
        {
            // Both days are stocked so the test can show this refund frees the end day as well.
            string code = NewCode(), merchant = NewCode();
            Booked(code, merchant, 1);
            Stock(merchant, "2026-03-01", 1);
            Stock(merchant, "2026-03-02", 1);
            string statusCode, statusMessage;

            // The payway dictionary maps the cash payway to a null pay info. The HotelBackBook
            // groups the booking, its details, lines, release and a statement.
            string orderId = Client().BackBookRoomBackMoney(userInfo, new tpaidformainEntity { Code = code, Totalmoney = -100m },
                new Dictionary<ticketpaywayEntity, tPayInfoEntity> { { new ticketpaywayEntity { Code = code, Name = "现金" }, null } },
                new tbackticketEntity { Code = code, Cardno = code },
                new HotelBackBook
                {
                    主表 = new tRoomUseInBookEntity { Id = code, Code = code, MerchantID = merchant, State = 3, PayState = 1 },
                    tRoomUseInBookDetailEntityLst = new List<tRoomUseInBookDetailEntity> { new tRoomUseInBookDetailEntity { Id = code, Code = code, OrderID = code, State = 3 } },
                    tRoomUseInBookLstEntityLst = new List<tRoomUseInBookLstEntity> { new tRoomUseInBookLstEntity { Id = code, Code = code, OrderID = code, State = 3 } },
                    RoomUpdateMsgLst = Release(merchant, "2026-03-01", "2026-03-02"),
                    UpdateLst = new List<string> { "update tRoomUseInBook set BackMoney=100 where Id='" + code + "'" },
                },
                new tRoomUseInBookPayEntity { Id = code, Code = code, OrderID = code, AllMoney = -100m }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            Assert.Equal(order.ToString(), orderId);
            // The payway, back ticket and booking pay all link to the new refund order.
            Assert.Equal(new[] { order, order, order }, new[] { Row("ticketpayway", code)["Orderno"], Row("tbackticket", code)["OperateID"], Row("tRoomUseInBookPay", code)["OrderNo"] });
            DataRow book = Row("tRoomUseInBook", code);
            // The booking takes state 3 from the entity and BackMoney 100 from the statement.
            Assert.Equal(new object[] { 3, 100m }, new[] { book["State"], book["BackMoney"] });
            Assert.Equal(new object[] { 3, 3 }, new[] { Row("tRoomUseInBookDetail", code)["State"], Row("tRoomUseInBookLst", code)["State"] });
            // Both days are freed, {1, 1} → {0, 0}, so the end day is included.
            Assert.Equal(new object[] { 0, 0 }, Used(merchant));
        }

        [Fact]
        public void OnLinePaymentMarksTheBookingPaidAndAddsItsPayBill()
        {
            string code = NewCode(), merchant = NewCode();
            // The booking starts unpaid so the call must set PayState 1.
            Booked(code, merchant, 0);
            string statusCode, statusMessage;

            // The booking entity carries the paid state and amount. A pay bill, one detail and a
            // statement for the room line come with it.
            Client().OnLinePayHandle(userInfo, new tRoomUseInBookEntity { Id = code, Code = code, MerchantID = merchant, State = 1, PayState = 1, PayMoney = 288m },
                new tRoomUseInPayBillEntity { Id = code, Code = code, AllMoney = 288m },
                new List<tRoomUseInBookDetailEntity> { new tRoomUseInBookDetailEntity { Id = code, Code = code, OrderID = code, State = 2 } },
                new List<string> { "update tRoomUseInBookLst set State=2 where OrderID='" + code + "'" }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            DataRow book = Row("tRoomUseInBook", code);
            // PayState and PayMoney come from the entity sent.
            Assert.Equal(new object[] { 1, 288m }, new[] { book["PayState"], book["PayMoney"] });
            Assert.Equal(288m, Row("tRoomUseInPayBill", code)["AllMoney"]);
            // The detail takes state 2 from its entity, and the room line takes state 2 from the
            // statement.
            Assert.Equal(new object[] { 2, 2 }, new[] { Row("tRoomUseInBookDetail", code)["State"], Row("tRoomUseInBookLst", code)["State"] });
        }

        // ---- hotel: check-in, paid through tpaidformainService ----

        [Fact]
        public void CheckInPaidAsAMobileBillOpensTheStayAndTiesItsBillLinesToTheSoldRoomTickets()
        {
            // A second bill line keyed code+"x" has a room type with no sold ticket and must stay
            // unlinked.
            string code = NewCode(), merchant = NewCode(), other = code + "x";
            // A ticket kind named by the code is inserted so its Id can be found again and used as
            // the room type.
            FrameworkDb.Query("INSERT INTO ticket_kind (Name, NeedParentID, StockType) VALUES (@p0, 0, 0)", code);
            // The kind Id, as text, becomes the room type. This lets the sold card's Kind_no match
            // the bill line that the ticket pays.
            int kind = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name = @p0", code).Rows[0][0]);
            // The calendar day starts at state 0 with no plan, and the check-in must set both.
            Insert("tRoomUseInDate", code, "Id,MerchantID,RoomTypeID,UseDate,State", code, merchant, kind.ToString(), "2026-03-01", 0);
            // The check-in data is not sent directly. It is serialized into the mobile bill's
            // OtherData below and applied when the bill is saved.
            HotelLiveIn liveIn = new HotelLiveIn
            {
                预订主表 = new tRoomUseInBookEntity { Code = code, MerchantID = merchant, State = 1, CheckCount = 1 },
                房间日历 = new List<tRoomUseInDateEntity> { new tRoomUseInDateEntity { Id = code, Code = code, MerchantID = merchant, RoomTypeID = kind.ToString(), UseDate = "2026-03-01", State = 1, RoomPlanID = code } },
                入住计划 = new List<tRoomUsePlanEntity> { new tRoomUsePlanEntity { Code = code, TRoomUseInMain = code, MerchantID = merchant, RoomTypeID = kind.ToString(), State = 1 } },
                缴费记录 = new List<tRoomUseInPayBillEntity> { new tRoomUseInPayBillEntity { Id = code, Code = code, TRoomUseInMain = code, AllMoney = 288m } },
                清单明细 = new List<tRoomUseInDetailEntity>
                {
                    new tRoomUseInDetailEntity { Id = code, Code = code, TRoomUseInMain = code, RoomTypeID = kind.ToString(), Enabled = 1 },
                    new tRoomUseInDetailEntity { Id = other, Code = other, TRoomUseInMain = code, RoomTypeID = "R9", Enabled = 1 },
                },
                房卡发行 = new List<tRoomLoginCardEntity> { new tRoomLoginCardEntity { Id = code, Code = code, TRoomUseInMain = code, Cardno = code } },
                入住登记人员 = new List<tRoomLoginPeopleEntity> { new tRoomLoginPeopleEntity { Id = code, Code = code, TRoomUseInMain = code, UserName = "住客" } },
                批量更新 = new List<string> { "update tRoomUseInDate set RoomPlanID='" + code + "' where Id='" + code + "'" },
            };
            // A mobile bill with JobType 3 and BatchBZ "0" is seeded so its Id can be sent with
            // the save.
            Insert("tMobileBillMain", code, "JobType,BatchBZ", 3, "0");
            int billId = Convert.ToInt32(Row("tMobileBillMain", code)["Id"]);
            string statusCode, statusMessage;

            // The payment goes through the tpaidformainService. A new user copies Id and RealName
            // and adds a MerchantID. The one sold card carries the kind and the 288 price, and the
            // remaining lists are empty or null.
            host.Client<ItpaidformainService>("tpaidformainService").SaveNew3(new BaseUserInfo { Id = userInfo.Id, RealName = userInfo.RealName, MerchantID = 1 },
                new tpaidformainEntity { Code = code, Totalmoney = 288m, Dt = new DateTime(2026, 3, 1) }, new List<ticketpaywayEntity>(), null,
                new List<cardEntity> { new cardEntity { Code = code, Cardno = code, Kind_no = kind, Price = 288m } },
                new List<tCardFTInPosItemEntity>(), new List<ticketmoneyListEntity>(), new List<tCardNoAndPeopleEntity>(), new List<CardStockEntity>(),
                new List<tCardResCountEntity>(), new List<tcardsaledEntity>(), null,
                new tMobileBillMainEntity { Id = billId, Code = code, JobType = 3, BatchBZ = "0", OtherData = Newtonsoft.Json.JsonConvert.SerializeObject(liveIn) },
                null, null, null, null, null, new List<CardBindEntity>(), out statusCode, out statusMessage);

            // This save reports the plain OK status.
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            // The mobile bill and the sold card link to the new order, and the bill's Description
            // holds the text the test expects on success.
            Assert.Equal(new[] { order, order, "成功" }, new[] { Row("tMobileBillMain", code)["Orderno"], Row("card", code)["Orderno"], Row("tMobileBillMain", code)["Description"] });
            // a booking and a plan without a key take their code as key; the booking takes the order
            DataRow book = Row("tRoomUseInBook", code);
            // The booking had no Id, so it takes its Code, and it records the order.
            Assert.Equal(new[] { code, order }, new[] { book["Id"], book["Orderno"] });
            Assert.Equal(code, Row("tRoomUsePlan", code)["Id"]);
            // The calendar day becomes taken (state 1) and linked to the new plan.
            Assert.Equal(new object[] { 1, code }, new[] { Row("tRoomUseInDate", code)["State"], Row("tRoomUseInDate", code)["RoomPlanID"] });
            Assert.Equal(order.ToString(), Row("tRoomUseInPayBill", code)["Orderno"]);
            // the bill line of the sold ticket's room type is paid by that ticket
            DataRow line = Row("tRoomUseInDetail", code);
            // The matching bill line gets the order as text and, as PayBillID, the code, which is
            // the sold card's Code.
            Assert.Equal(new[] { order.ToString(), code }, new[] { line["Orderno"], line["PayBillID"] });
            // The bill line whose room type has no sold ticket stays unlinked.
            Assert.Equal(DBNull.Value, Row("tRoomUseInDetail", other)["PayBillID"]);
            // The room card and the registered guest are inserted under the code.
            Assert.Equal(code, Row("tRoomLoginCard", code)["Cardno"]);
            Assert.Equal("住客", Row("tRoomLoginPeople", code)["UserName"]);
        }
    }
}
