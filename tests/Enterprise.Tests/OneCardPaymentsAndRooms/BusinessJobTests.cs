/*
 * Runs the payment, room, discount, place-area, report and VIP-card services end to end. Each test
 * opens a service contract through the shared host fixture, calls one business operation, then
 * reads the tables directly with FrameworkDb.Query to check what was written. No test deletes its
 * rows. Every test seeds and filters by fresh keys from NewCode or a GUID, so tests that share one
 * database only look at their own rows. VipCard, PayInfo and Book seed the rows the services work
 * on. Request and Rows wrap the Base64 JSON input of ReportHelper and flatten its output for the
 * report test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Newtonsoft.Json;
using OperateResult;
using Xunit;

namespace Enterprise.Tests.OneCardPaymentsAndRooms
{
    /// <summary>
    /// The payment and room services' own business operations, through the services opened as the host opens them.
    /// </summary>
    [Collection(PaymentsAndRoomsHost.Collection)]
    public class BusinessJobTests
    {
        /// <summary>
        /// Collection fixture injected by xUnit and shared by every test in the collection;
        /// Client&lt;T&gt;(name) opens the service contract T by its service name.
        /// </summary>
        private readonly PaymentsAndRoomsHost host;
        /// <summary>
        /// Caller identity passed to every service call; RoomBookingIsSavedWithItsDetails expects
        /// its RealName to come back in the booking's CreateBy column.
        /// </summary>
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "42", RealName = "前台", UserName = "desk" };

        public BusinessJobTests(PaymentsAndRoomsHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// "S4" plus the first 10 hex digits of a dashless GUID gives a 12-character key.
        /// Merchants, cards, names and codes made this way let each test pick out its own rows in
        /// shared tables.
        /// </summary>
        private static string NewCode()
        {
            return "S4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Saves a booking with one detail line through BookRoomSavePre, asserts OK and returns the
        /// booking id. The stock tests need this row to exist before BookRoomSave updates it.
        /// </summary>
        private string Book(ItRoomUseInDateService client, string merchant)
        {
            string bookId = Guid.NewGuid().ToString("N");
            // The id is set by the test and reused as the detail's OrderID, which is how the
            // detail query finds its lines; the price of 288 is what the first test reads back.
            tRoomUseInBookEntity book = new tRoomUseInBookEntity { Id = bookId, Code = NewCode(), MerchantID = merchant, BookCount = 2, Enabled = 1 };
            List<tRoomUseInBookDetailEntity> details = new List<tRoomUseInBookDetailEntity>
            {
                new tRoomUseInBookDetailEntity { Code = NewCode(), OrderID = bookId, RoomTypeID = "R1", BookCount = 2, Price = 288m, LoginDate = new DateTime(2026, 3, 1) }
            };
            string statusCode, statusMessage;
            // Results come only through the out parameters; asserting OK here stops a test at its
            // setup if the save fails.
            client.BookRoomSavePre(userInfo, book, details, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            return bookId;
        }

        [Fact]
        public void RoomBookingIsSavedWithItsDetails()
        {
            ItRoomUseInDateService client = host.Client<ItRoomUseInDateService>("tRoomUseInDateService");
            string merchant = NewCode();
            string bookId = Book(client, merchant);

            // Rows[0] throws when no row matches, so this read also checks that the booking was
            // inserted.
            DataRow book = FrameworkDb.Query("SELECT * FROM tRoomUseInBook WHERE Id = @p0", bookId).Rows[0];
            Assert.Equal(merchant, book["MerchantID"]);
            Assert.Equal("前台", book["CreateBy"]);
            DataTable details = FrameworkDb.Query("SELECT * FROM tRoomUseInBookDetail WHERE OrderID = @p0", bookId);
            Assert.Equal(1, details.Rows.Count);
            Assert.Equal(288m, details.Rows[0]["Price"]);
            // The detail entity was built without an Id, so a saved Id that parses as a GUID shows
            // the service assigns one.
            Guid detailId;
            Assert.True(Guid.TryParse(details.Rows[0]["Id"].ToString(), out detailId));
        }

        /// <summary>
        /// Each case starts with three days of stock at 1 used. Case (2, 3): 1 + 2 = 3 fits the
        /// total of 3, so the stock is taken. Case (3, 3): 1 + 3 = 4 exceeds 3, so the booking is
        /// refused.
        /// </summary>
        [Theory]
        [InlineData(2, 3, true)]
        [InlineData(3, 3, false)]
        public void BookingTakesRoomStockOverItsDaysOrIsRefusedWhenShort(int count, int allCount, bool taken)
        {
            ItRoomUseInDateService client = host.Client<ItRoomUseInDateService>("tRoomUseInDateService");
            string merchant = NewCode();
            foreach (string day in new[] { "2026-03-01", "2026-03-02", "2026-03-03" })
            {
                // UseCount and UseCount2 both start at 1 on each of three days; the third day lies
                // outside the requested range and is the control that must stay at 1.
                FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, 'R1', @p2, 1, 1)", Guid.NewGuid().ToString("N"), merchant, day);
            }
            // Book runs first so that BookRoomSave works on an existing row; Book stores a
            // BookCount of 2, but the entity below carries the case's count.
            string bookId = Book(client, merchant);
            tRoomUseInBookEntity book = new tRoomUseInBookEntity { Id = bookId, Code = NewCode(), MerchantID = merchant, BookCount = count, Enabled = 1 };
            // The range covers the first two seeded days, so both the begin and the end day are
            // expected to change, as the assertion on row 1 shows.
            RoomUpdateMsg stock = new RoomUpdateMsg { MerchantID = merchant, RoomType = "R1", BeginUseDate = "2026-03-01", EndUseDate = "2026-03-02", Count = count, AllCount = allCount };
            string statusCode, statusMessage;

            client.BookRoomSave(userInfo, book, new List<RoomUpdateMsg> { stock }, out statusCode, out statusMessage);

            // Column 0 is UseDate, so indexes 1 and 2 below are UseCount and UseCount2, in day
            // order.
            DataTable days = FrameworkDb.Query("SELECT UseDate, UseCount, UseCount2 FROM tRoomTypeUseInDate WHERE MerchantID = @p0 ORDER BY UseDate", merchant);
            // Taken, the first two days go from 1 to 1 + count, for example 3 when count is 2.
            // Refused, nothing moves and every day stays at 1.
            int used = taken ? 1 + count : 1;
            // The six values are the two counts for each of the three days; the last pair is the
            // untouched third day.
            Assert.Equal(new object[] { used, used, used, used, 1, 1 }, new[] { days.Rows[0][1], days.Rows[0][2], days.Rows[1][1], days.Rows[1][2], days.Rows[2][1], days.Rows[2][2] });
            DataRow saved = FrameworkDb.Query("SELECT Enabled, Description FROM tRoomUseInBook WHERE Id = @p0", bookId).Rows[0];
            if (taken)
            {
                Assert.Equal(StatusCode.OK.ToString(), statusCode);
                Assert.Equal(1, saved["Enabled"]);
            }
            else
            {
                // A refusal leaves the status code empty rather than setting a failure code; the
                // reason is only in the message.
                Assert.Equal(string.Empty, statusCode);
                Assert.Equal("房间库存不足", statusMessage);
                // The refused booking stays in the table, disabled with Enabled set to -1, and
                // carries the same refusal message in Description.
                Assert.Equal(-1, saved["Enabled"]);
                Assert.Equal("房间库存不足", saved["Description"]);
            }
        }

        [Fact]
        public void DiscountPlanIsSavedWithItsAllowedTimesAndDetails()
        {
            ItZLYouHuiPlanService client = host.Client<ItZLYouHuiPlanService>("tZLYouHuiPlanService");
            string name = NewCode();
            string statusCode, statusMessage;

            // SaveNew returns the new plan's key as a string; the allowed-times list and the two
            // detail rows are saved with the plan in the same call.
            string id = client.SaveNew(userInfo, new tZLYouHuiPlanEntity { Name = name, Type = 1, Enabled = 1 },
                new List<tZLYouHuiPlanAllowTimesEntity> { new tZLYouHuiPlanAllowTimesEntity { GoodsType = 2, AllowTimes = 3 } },
                new List<tZLYouHuiPlanDetailEntity> { new tZLYouHuiPlanDetailEntity { GoodsID = 7, ZK = 0.8m, AllowTimes = 3 }, new tZLYouHuiPlanDetailEntity { GoodsID = 8, YHMoney = 5m } },
                out statusCode, out statusMessage);

            // A new plan reports OKAdd, not OK.
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // The name from NewCode is unique, so Rows[0] is this plan.
            DataRow plan = FrameworkDb.Query("SELECT * FROM t_ZLYouHuiPlan WHERE Name = @p0", name).Rows[0];
            // the allowed times and details are linked to the key that the plan's insert hands back
            int mainId = ConvertUtil.ToInt32(id);
            // Common.GetValidMaxCode gives the plan the next code
            string next = client.SaveNew(userInfo, new tZLYouHuiPlanEntity { Name = name + "2", Enabled = 1 }, new List<tZLYouHuiPlanAllowTimesEntity>(), new List<tZLYouHuiPlanDetailEntity>(), out statusCode, out statusMessage);
            Assert.True(ConvertUtil.ToInt32(plan["Code"]) > 0);
            // The second plan is found by the key that SaveNew returned, and its Code must be
            // exactly one above the first plan's.
            Assert.Equal(ConvertUtil.ToInt32(plan["Code"]) + 1, ConvertUtil.ToInt32(FrameworkDb.Query("SELECT Code FROM t_ZLYouHuiPlan WHERE Id = @p0", next).Rows[0][0]));
            // Newest allowed-times row for this plan and goods type first; Rows[0][0] is its
            // AllowTimes.
            Assert.Equal(3, FrameworkDb.Query("SELECT AllowTimes FROM t_ZLYouHuiPlanAllowTimes WHERE MainID = @p0 AND GoodsType = 2 ORDER BY Id DESC", mainId).Rows[0][0]);
            // Newest-first with LIMIT 2 keeps only the two detail rows created at or after the
            // plan. Rows[0] is therefore the second detail (goods 8, money off 5) and Rows[1] is
            // the first (goods 7, rate 0.8).
            DataTable details = FrameworkDb.Query("SELECT GoodsID, ZK, YHMoney FROM t_ZLYouHuiPlanDetail WHERE MainID = @p0 AND CreateOn >= @p1 ORDER BY Id DESC LIMIT 2", mainId, plan["CreateOn"]);
            Assert.Equal(2, details.Rows.Count);
            Assert.Equal(5m, details.Rows[0]["YHMoney"]);
            Assert.Equal(0.8m, details.Rows[1]["ZK"]);
        }

        [Fact]
        public void PaymentIsSavedWithItsPayWayRecordAndLinkedToIt()
        {
            ItPayInfoService client = host.Client<ItPayInfoService>("tPayInfoService");
            string code = NewCode();
            string statusCode, statusMessage;

            // Both the payment and its pay-way record share the code and order number; the payment
            // is given no Payid of its own.
            client.Add(userInfo, new tPayInfoEntity { Code = code, Name = "微信", PayMoney = 66.5m, Orderno = 9001 },
                new ticketpaywayEntity { Code = code, Name = "微信", Orderno = 9001 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // The pay-way row is found by code, and the payment's Payid must equal its Id, so the
            // service links the payment to the key of the pay-way row it inserts.
            object payWayId = FrameworkDb.Query("SELECT Id FROM ticketpayway WHERE Code = @p0", code).Rows[0][0];
            DataRow pay = FrameworkDb.Query("SELECT * FROM t_PayInfo WHERE Code = @p0", code).Rows[0];
            Assert.Equal(Convert.ToInt32(payWayId), Convert.ToInt32(pay["Payid"]));
            Assert.Equal(66.5m, pay["PayMoney"]);
            Assert.Equal(9001, Convert.ToInt32(pay["Orderno"]));
        }

        [Fact]
        public void DeletingAPlaceAreaMarksItAndItsSeatsOfThatPlaceDeleted()
        {
            ItPlaceAreaService client = host.Client<ItPlaceAreaService>("tPlaceAreaService");
            string area = NewCode(), place = NewCode(), otherPlace = NewCode(), otherArea = NewCode();
            // The area's Id and Code are both set to the same new key, and it starts not deleted
            // (0).
            FrameworkDb.Query("INSERT INTO tPlaceArea (Id, Code, PlaceID, DeletionStateCode) VALUES (@p0, @p0, @p1, 0)", area, place);
            // The four seats, as (place, area): two in this place and area, one in another place
            // under the same area, and one in this place under another area.
            foreach (string[] seat in new[] { new[] { place, area }, new[] { place, area }, new[] { otherPlace, area }, new[] { place, otherArea } })
            {
                FrameworkDb.Query("INSERT INTO tPlaceAreaSeat (Id, PlaceID, PlaceAreaID, DeletionStateCode) VALUES (@p0, @p1, @p2, 0)", Guid.NewGuid().ToString("N"), seat[0], seat[1]);
            }

            // DeleteNew returns 1 here, for the single area row it marks.
            Assert.Equal(1, client.DeleteNew(userInfo, new tPlaceAreaEntity { Id = area, PlaceID = place }));

            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM tPlaceArea WHERE Id = @p0", area).Rows[0][0]));
            // In this MySQL dialect a comparison sorts as 1 or 0, so DESC puts this area's seats
            // first and, within them, this place's seats first. The order is (place, area) twice,
            // then (other place, area), then (place, other area).
            DataTable seats = FrameworkDb.Query("SELECT PlaceID, PlaceAreaID, DeletionStateCode FROM tPlaceAreaSeat WHERE PlaceAreaID IN (@p0, @p1) ORDER BY PlaceAreaID = @p0 DESC, PlaceID = @p2 DESC", area, otherArea, place);
            // Only the two seats that match both the area and the place are marked 1. The seat in
            // another place under the same area, and the seat of another area, stay 0.
            Assert.Equal(new[] { 1, 1, 0, 0 }, seats.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["DeletionStateCode"])).ToArray());
            // Confirms that the third row, the one kept at 0 despite sharing the area, is the one
            // in the other place.
            Assert.Equal(otherPlace, seats.Rows[2]["PlaceID"]);
        }

        [Fact]
        public void SeatsOfAPlaceAreaAreSavedAndCountedOnTheirSeatTypes()
        {
            ItPlaceAreaSeatService client = host.Client<ItPlaceAreaSeatService>("tPlaceAreaSeatService");
            string code = NewCode(), place = NewCode();
            string statusCode, statusMessage;
            // Two seat types for the place, keyed code+"A" and code+"B", both with a SeatCount of
            // 0 to be recounted.
            FrameworkDb.Query("INSERT INTO tPlaceSeatType (Id, PlaceID, SeatCount) VALUES (@p0, @p2, 0), (@p1, @p2, 0)", code + "A", code + "B", place);
            // Existing seats of type A in another area: one live, one marked deleted. These test
            // that the recount covers the whole place but leaves out deleted seats.
            FrameworkDb.Query("INSERT INTO tPlaceAreaSeat (Id, PlaceID, PlaceAreaID, SeatType, DeletionStateCode) VALUES (@p0, @p1, 'other', @p2, 0), (@p3, @p1, 'other', @p2, 1)", code + "x", place, code + "A", code + "y");
            // Every new seat shares the area's code and place and differs only in seat type, and
            // each is marked not deleted.
            Func<string, tPlaceAreaSeatEntity> seat = type => new tPlaceAreaSeatEntity { Code = code, PlaceID = place, SeatType = code + type, DeletionStateCode = 0 };

            // Add returns the area's code; the three seats are saved under it, as PlaceAreaID,
            // which the count on the seats table checks.
            Assert.Equal(code, client.Add(userInfo, new tPlaceAreaEntity { Code = code, Name = "A区", PlaceID = place },
                new List<tPlaceAreaSeatEntity> { seat("A"), seat("A"), seat("B") }, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal("A区", PaymentsAndRoomsHost.Row("tPlaceArea", code)["Name"]);
            Assert.Equal(3, FrameworkDb.Query("SELECT * FROM tPlaceAreaSeat WHERE PlaceAreaID = @p0", code).Rows.Count);
            // the seat types are recounted from the view v_tPlaceSeatTypeStock (UPDATE … FROM): the place's seats not deleted
            DataTable types = FrameworkDb.Query("SELECT SeatCount FROM tPlaceSeatType WHERE PlaceID = @p0 ORDER BY Id", place);
            // Type A ends at 3, the two new seats plus the one live existing seat, with the
            // deleted one left out. Type B ends at 1. Ordering by Id puts code+"A" before
            // code+"B".
            Assert.Equal(new object[] { 3, 1 }, new[] { types.Rows[0][0], types.Rows[1][0] });
        }

        [Fact]
        public void ReportsTakeTheNextCodeAndOneOfAParentIsTheDefault()
        {
            ItReportInfoService client = host.Client<ItReportInfoService>("tReportInfoService");
            string name = NewCode();
            string statusCode, statusMessage;
            // The first report is added with a printer; AddNew returns the report's code, and the
            // printer row stores that code in TReportInfo.
            string first = client.AddNew(userInfo, new tReportPrinterEntity { Name = name, PrinterNM = "P1" }, new tReportInfoEntity { Name = name }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);

            // The second report has no printer, names the first as its parent and asks to be the
            // default.
            string second = client.AddNew(userInfo, null, new tReportInfoEntity { Name = name, ParentCode = first, Isdefault = 1 }, out statusCode, out statusMessage);

            // Common.GetValidMaxCodeUnDel gives each report the next code, in four digits
            Assert.True(ConvertUtil.ToInt32(first) > 0);
            // For example, a first code of "0007" makes the second "0008"; ConvertUtil parses the
            // padded text back to a number.
            Assert.Equal((ConvertUtil.ToInt32(first) + 1).ToString().PadLeft(4, '0'), second);
            Assert.Equal(first, FrameworkDb.Query("SELECT TReportInfo FROM tReportPrinter WHERE Name = @p0", name).Rows[0][0]);
            // A function, so each call re-reads the table; it is read once before the update and
            // once after.
            Func<DataTable> reports = () => FrameworkDb.Query("SELECT Id, Code, ParentCode, Isdefault FROM tReportInfo WHERE Name = @p0 ORDER BY Id", name);
            // Skip(1) drops Id from each row, leaving Code, ParentCode and Isdefault. The first
            // report gets its own code as ParentCode and Isdefault 0. The second report gets the
            // first as parent and Isdefault 1.
            Assert.Equal(new object[] { first, first, 0, second, first, 1 }, reports().Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Skip(1)).ToArray());

            // GetEntity loads the first report by the Id read from the table; setting its
            // Isdefault and saving is what moves the default.
            tReportInfoEntity report = client.GetEntity(userInfo, reports().Rows[0]["Id"].ToString());
            report.Isdefault = 1;
            Assert.Equal(1, client.UpdateNew(userInfo, null, report, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            // After the update the first report is the default and the second drops to 0, so only
            // one report of the parent keeps the default.
            Assert.Equal(new object[] { 1, 0 }, reports().Rows.Cast<DataRow>().Select(r => r["Isdefault"]).ToArray());
        }

        [Fact]
        public void RoomStockOfADayIsTakenUpToTheFreeRoomsOfTheTypeOnceARequest()
        {
            ItRoomUseInDateService client = host.Client<ItRoomUseInDateService>("tRoomUseInDateService");
            string merchant = NewCode(), statusMessage = null;
            // Three rooms of type R1: two in State 0 and one in State 1. The test expects only two
            // rooms to be free, so the State 1 room is not counted.
            FrameworkDb.Query("INSERT INTO tRoom (Id, MerchantID, RoomTypeID, State, DeletionStateCode) VALUES (@p0, @p3, 'R1', 0, 0), (@p1, @p3, 'R1', 0, 0), (@p2, @p3, 'R1', 1, 0)", merchant + "1", merchant + "2", merchant + "3", merchant);
            // The day row's Id is the merchant key itself, and all three counters start at 0.
            FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount1, UseCount2) VALUES (@p0, @p0, 'R1', '2026-04-01', 0, 0, 0)", merchant);
            // The lambda captures statusMessage, so after each call it holds that call's message.
            // It also fixes the merchant, room type, day and apply type, and varies only the apply
            // id and the count.
            Func<string, int, bool> take = (apply, count) => client.RoomUseStock(userInfo, new List<tRoomAll> { new tRoomAll { tRoomUseApplyRecordEntity =
                new tRoomUseApplyRecordEntity { Id = apply, MerchantID = merchant, RoomTypeID = "R1", UseDate = "2026-04-01", ApplyType = 0, ICount = count } } }, out statusMessage);
            // The apply records must exist, both with Enabled 0. They are inserted before the
            // lambda first runs, which is only at the assertions below.
            FrameworkDb.Query("INSERT INTO tRoomUseApplyRecord (Id, Enabled) VALUES (@p0, 0), (@p1, 0)", merchant + "a", merchant + "b");

            // 2 of the 2 free rooms are taken for apply a.
            Assert.True(take(merchant + "a", 2));
            // Repeating the same apply id is refused with its own message, even before stock is
            // considered.
            Assert.False(take(merchant + "a", 2));
            Assert.Equal("重复请求", statusMessage);
            // A new apply for 1 room is refused for lack of stock, because both free rooms are
            // already used.
            Assert.False(take(merchant + "b", 1));
            Assert.Equal("房间库存不足", statusMessage);

            // Only the first request changed the day: UseCount and UseCount1 rose to 2 and
            // UseCount2 stayed at 0.
            Assert.Equal(new object[] { 2, 2, 0 }, FrameworkDb.Query("SELECT UseCount, UseCount1, UseCount2 FROM tRoomTypeUseInDate WHERE Id = @p0", merchant).Rows[0].ItemArray);
            // The refused apply record is left with Enabled 0.
            Assert.Equal(0, FrameworkDb.Query("SELECT Enabled FROM tRoomUseApplyRecord WHERE Id = @p0", merchant + "b").Rows[0][0]);
        }

        [Fact]
        public void DBServiceHelperHandsOutEachServiceOnceAsItsContract()
        {
            PropertyInfo[] services = typeof(DBServiceHelper).GetProperties(BindingFlags.Public | BindingFlags.Static);
            // More than 200 public static properties are expected; on failure the message shows
            // the real count.
            Assert.True(services.Length > 200, services.Length.ToString());
            foreach (PropertyInfo p in services)
            {
                object service = p.GetValue(null);
                // Each property's value must be an instance of its declared contract type; the
                // property name is the failure message.
                Assert.True(p.PropertyType.IsInstanceOfType(service), p.Name);
                // A second read must return the very same object, so each service is created once
                // and then reused.
                Assert.Same(service, p.GetValue(null));
            }
        }

        [Fact]
        public void ClientReadsTheServersTime()
        {
            // The database clock, read through MySQL NOW(), is the reference for the service's
            // answer.
            DateTime now = Convert.ToDateTime(FrameworkDb.Query("SELECT NOW()").Rows[0][0]);

            // SELECT CONVERT(datetime,GETDATE(),120) through /UtiServices/IUtiServices
            Assert.InRange(host.Client<DotNet.Business.IUtiServices>("UtiServices").GetCurrentDateTime(userInfo), now.AddSeconds(-5), now.AddSeconds(5));
        }

        /// <summary>
        /// Seeds a ticket kind named after the card and a card that uses it. The balance and the
        /// running totals start from the given amounts, for example 50 paid plus 20 given is a
        /// balance of 70. Uploaded and Vn start at 0. Returns the card's Id.
        /// </summary>
        private static int VipCard(string cardno, decimal paymoney, decimal givemoney)
        {
            FrameworkDb.Query("INSERT INTO ticket_kind (Name) VALUES (@p0)", cardno);
            // The kind's Id is read back by its unique name, since the insert supplies no key.
            object kind = FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name = @p0", cardno).Rows[0][0];
            FrameworkDb.Query("INSERT INTO tVIPMemberCard (Code, Cardno, Kind_no, Paymoney, Givemoney, Balancemoney, AllPaymoney, AllGivemoney, Uploaded, Vn) VALUES (@p0, @p0, @p1, @p2, @p3, @p4, @p2, @p3, 0, 0)",
                cardno, kind, paymoney, givemoney, paymoney + givemoney);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM tVIPMemberCard WHERE Cardno = @p0", cardno).Rows[0][0]);
        }

        /// <summary>
        /// Seeds an empty payment row with zero money and order, which Pay and refund fill in, and
        /// returns its Id.
        /// </summary>
        private static int PayInfo(string code)
        {
            FrameworkDb.Query("INSERT INTO t_PayInfo (Code, PayMoney, Orderno) VALUES (@p0, 0, 0)", code);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_PayInfo WHERE Code = @p0", code).Rows[0][0]);
        }

        [Fact]
        public void VipCardIsUpdatedWithItsCountsAndPeople()
        {
            ItVIPMemberCardService client = host.Client<ItVIPMemberCardService>("tVIPMemberCardService");
            string cardno = NewCode();
            int cardId = VipCard(cardno, 50m, 20m);
            // One count row (AllowTimes1 5) and one people row are seeded for the card, and their
            // Ids are read back so the update targets them by key.
            FrameworkDb.Query("INSERT INTO t_Card_ResCount (Code, Cardno, AllowTimes1) VALUES (@p0, @p0, 5)", cardno);
            FrameworkDb.Query("INSERT INTO t_CardNoAndPeople (Code, Cardno, Name) VALUES (@p0, @p0, '甲')", cardno);
            tVIPMemberCardEntity card = client.GetEntity(userInfo, cardId.ToString());
            // The card is loaded through the service and only Idname is changed before the
            // combined update.
            card.Idname = "乙";
            int countId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_Card_ResCount WHERE Cardno = @p0", cardno).Rows[0][0]);
            int peopleId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM t_CardNoAndPeople WHERE Cardno = @p0", cardno).Rows[0][0]);
            string statusCode, statusMessage;

            // Count and people lists carry the existing Ids, so they update rows in place.
            // AllowTimes1 goes from 5 to 4 and the person's name changes. The last list argument
            // is null.
            client.Update(userInfo, card, new List<tCardResCountEntity> { new tCardResCountEntity { Id = countId, Code = cardno, Cardno = cardno, AllowTimes1 = 4 } },
                new List<tCardNoAndPeopleEntity> { new tCardNoAndPeopleEntity { Id = peopleId, Code = cardno, Cardno = cardno, Name = "乙" } }, null, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("乙", FrameworkDb.Query("SELECT Idname FROM tVIPMemberCard WHERE Id = @p0", cardId).Rows[0][0]);
            Assert.Equal(4, FrameworkDb.Query("SELECT AllowTimes1 FROM t_Card_ResCount WHERE Id = @p0", countId).Rows[0][0]);
            Assert.Equal("乙", FrameworkDb.Query("SELECT Name FROM t_CardNoAndPeople WHERE Id = @p0", peopleId).Rows[0][0]);
        }

        [Fact]
        public void VipCardPeopleAreAddedThenUpdatedThenDeleted()
        {
            ItVIPMemberCardService client = host.Client<ItVIPMemberCardService>("tVIPMemberCardService");
            string cardno = NewCode(), idno = NewCode();
            int cardId = VipCard(cardno, 10m, 0m);
            string statusCode, statusMessage;

            // a staff without a key is added, one with a key is updated
            client.Update(userInfo, new tCardNoAndPeopleEntity { Code = cardno, Cardno = cardno, IDNumber = idno, Name = "丙" },
                new BaseStaffNewEntity { Code = idno, IDNumber = idno, Name = "丙" }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            int staffId = Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM BaseStaffNew WHERE IDNumber = @p0", idno).Rows[0][0]);
            // The same call with a null person and the staff's Id only updates the staff: one row
            // remains, renamed, and the person link added earlier stays.
            client.Update(userInfo, null, new BaseStaffNewEntity { Id = staffId, Code = idno, IDNumber = idno, Name = "丁", DeletionStateCode = 0 }, out statusCode, out statusMessage);
            DataTable staff = FrameworkDb.Query("SELECT Name, DeletionStateCode FROM BaseStaffNew WHERE IDNumber = @p0", idno);
            Assert.Equal(1, staff.Rows.Count);
            Assert.Equal("丁", staff.Rows[0]["Name"]);
            Assert.Equal(1, FrameworkDb.Query("SELECT * FROM t_CardNoAndPeople WHERE Cardno = @p0 AND IDNumber = @p1", cardno, idno).Rows.Count);

            // Deleting by card number and ID number removes the person rows outright, while the
            // staff row is only marked deleted.
            client.DeleteVipMember(userInfo, cardno, idno, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(0, FrameworkDb.Query("SELECT * FROM t_CardNoAndPeople WHERE Cardno = @p0", cardno).Rows.Count);
            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM BaseStaffNew WHERE Id = @p0", staffId).Rows[0][0]));
            // The delete also sets the card's Uploaded flag to 2.
            Assert.Equal(2, FrameworkDb.Query("SELECT Uploaded FROM tVIPMemberCard WHERE Id = @p0", cardId).Rows[0][0]);
        }

        [Theory]
        [InlineData(30, true, 20, 20)]
        [InlineData(60, true, 0, 10)]
        [InlineData(80, false, 50, 20)]
        public void VipCardPayTakesPaidMoneyFirstThenGivenMoneyOrIsRefused(int money, bool paid, int paymoney, int givemoney)
        {
            ItVIPMemberCardService client = host.Client<ItVIPMemberCardService>("tVIPMemberCardService");
            string cardno = NewCode();
            int cardId = VipCard(cardno, 50m, 20m);
            int payId = PayInfo(cardno);
            string statusCode, statusMessage;

            // The payment row seeded by PayInfo is passed by Id with the amount to take and the
            // card's Id as text.
            client.Pay(userInfo, new tPayInfoEntity { Id = payId, Code = cardno, PayMoney = money }, money, cardId.ToString(), out statusCode, out statusMessage);

            DataRow card = FrameworkDb.Query("SELECT Paymoney, Givemoney, Balancemoney, Vn FROM tVIPMemberCard WHERE Id = @p0", cardId).Rows[0];
            // Balancemoney is the sum of the two parts. Vn goes from 0 to 1 only when the payment
            // succeeds.
            Assert.Equal(new object[] { (decimal)paymoney, (decimal)givemoney, (decimal)(paymoney + givemoney), paid ? 1 : 0 }, card.ItemArray);
            // Rectype 3 rows are the card's spending records.
            DataTable tickets = FrameworkDb.Query("SELECT Id, Rec_money, Paymoney, Givemoney FROM ticketmoneyList WHERE Code = @p0 AND Rectype = 3", cardno);
            DataRow pay = FrameworkDb.Query("SELECT PayStatus, OpenId, Transaction_id FROM t_PayInfo WHERE Id = @p0", payId).Rows[0];
            if (paid)
            {
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
                // The record stores the spend as a negative amount plus the change in each part.
                // For example, paying 60 gives -60, -50 (50 to 0) and -10 (20 to 10).
                Assert.Equal(new object[] { (decimal)-money, (decimal)(paymoney - 50), (decimal)(givemoney - 20) }, tickets.Rows[0].ItemArray.Skip(1).ToArray());
                Assert.Equal(1, FrameworkDb.Query("SELECT * FROM ticketmoneyList_Cur WHERE Code = @p0", cardno).Rows.Count);
                // The payment row is marked with PayStatus 3. It stores the card's Id in OpenId
                // and the new spending record's Id in Transaction_id.
                Assert.Equal(new object[] { 3, cardId.ToString(), tickets.Rows[0]["Id"].ToString() }, pay.ItemArray);
            }
            else
            {
                Assert.Equal("更新卡余额失败", statusMessage);
                Assert.Equal(0, tickets.Rows.Count);
                // A refused payment leaves PayStatus NULL and writes no spending record.
                Assert.Equal(DBNull.Value, pay["PayStatus"]);
            }
        }

        [Fact]
        public void VipCardRefundPutsTheMoneyBackOnTheCard()
        {
            ItVIPMemberCardService client = host.Client<ItVIPMemberCardService>("tVIPMemberCardService");
            string cardno = NewCode(), refundCode = NewCode();
            int cardId = VipCard(cardno, 50m, 20m);
            int payId = PayInfo(cardno);
            string statusCode, statusMessage;
            // The 30 is paid from paid money only, which leaves 20 paid and 20 given, a balance of
            // 40.
            client.Pay(userInfo, new tPayInfoEntity { Id = payId, Code = cardno, PayMoney = 30m }, 30m, cardId.ToString(), out statusCode, out statusMessage);
            int refundId = PayInfo(refundCode);

            // The refund is its own payment row, with a negative amount and the original payment's
            // Id in TbackticketMainID; the original payment's Id is also passed as text.
            client.refund(userInfo, new tPayInfoEntity { Id = refundId, Code = refundCode, PayMoney = -10m, TbackticketMainID = payId }, 10m, payId.ToString(), out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            // The 10 goes back to paid money: 20 + 10 = 30, the given part stays 20, and the
            // balance is 50.
            Assert.Equal(new object[] { 30m, 20m, 50m }, FrameworkDb.Query("SELECT Paymoney, Givemoney, Balancemoney FROM tVIPMemberCard WHERE Id = @p0", cardId).Rows[0].ItemArray);
            // Refunds are recorded as Rectype 4 with a positive amount, unlike the negative spend.
            Assert.Equal(10m, FrameworkDb.Query("SELECT Rec_money FROM ticketmoneyList WHERE Cardno = @p0 AND Rectype = 4", cardno).Rows[0][0]);
            // the old payment's refunded money is summed with ISNULL(a,b)
            Assert.Equal(10m, FrameworkDb.Query("SELECT Backmoney FROM t_PayInfo WHERE Id = @p0", payId).Rows[0][0]);
            // The refund's own row is marked PayStatus 3, as a completed payment is.
            Assert.Equal(3, FrameworkDb.Query("SELECT PayStatus FROM t_PayInfo WHERE Id = @p0", refundId).Rows[0][0]);
        }

        private static string Request(object request)
        {
            // ReportHelper takes its request as Base64 text of UTF-8 JSON; a null request
            // serializes to the JSON literal null.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)));
        }

        private static string[] Rows(ReportWhere where)
        {
            OperateStatus data = ReportHelper.GetReportData(Request(where));
            // Casts the data to its shape of rows under the key "data" and joins each row's values
            // with commas, in the order the dictionary yields them.
            return ((Dictionary<string, List<Dictionary<string, string>>>)data.OperateStatusData)["data"].Select(r => string.Join(",", r.Values)).ToArray();
        }

        [Fact]
        public void ReportsAnswerTheirFiltersAndData()
        {
            OperateStatus listed = ReportHelper.GetReportList();
            Assert.Equal(OperateStatusCode.Success, listed.OperateStatusCode);
            List<reportitem> reports = (List<reportitem>)listed.OperateStatusData;
            // No report code appears twice in the list.
            Assert.Equal(reports.Count, reports.Select(r => r.reportcode).Distinct().Count());
            Assert.Contains(reports, r => r.reportcode == "check" && r.reporttype == "check");
            Assert.Contains(reports, r => r.reportcode == "131" && r.reporttype == "bodate");
            string code = NewCode();
            Random random = new Random();
            // Random keys lower the chance of matching existing data. The channel is at least 1000
            // and serves as both the sale type's code and each ticket's Paidtype; order and back
            // number the sale and the refund.
            int channel = random.Next(1000, int.MaxValue), order = random.Next(1, int.MaxValue), back = random.Next(1, int.MaxValue);
            // Parameter 1, the channel, goes to Code and parameter 0, the new key, to Name, so the
            // channel filter shows the key as its text.
            FrameworkDb.Query("INSERT INTO tSaleType (Code, Name, DeletionStateCode) VALUES (@p1, @p0, 0)", code, channel);
            foreach (reportitem report in reports)
            {
                // "1=2" is passed as the nodata condition. Reports of type bodate are asked by
                // session date and all others by sale time.
                Dictionary<string, string> parms = new Dictionary<string, string> { { "nodata", "1=2" }, { "datetype", report.reporttype == "bodate" ? "bodate" : "saletime" } };
                // Every listed report must produce non-empty SQL; the report's name is the failure
                // message.
                Assert.False(string.IsNullOrEmpty(ReportHelper.GetReportSQL(report.reportname, parms)), report.reportname);
                // the filters' choices are drawn with ISNULL(a,b) and the columns read from the report's SQL (the batches over # temp
                // tables too)
                OperateStatus info = ReportHelper.GetReportInfo(Request(new reportitem { reportcode = report.reportcode }));
                Assert.True(info.OperateStatusCode == OperateStatusCode.Success, report.reportname);
            }
            Reportinfo sales = (Reportinfo)ReportHelper.GetReportInfo(Request(new reportitem { reportcode = "sale" })).OperateStatusData;
            // The channel filter, keyed "qvdao", offers the new sale type with its name as text
            // and its code as value.
            Assert.Contains(sales.items, i => i.ItemKey == "qvdao" && i.ItemText == code && i.ItemValue == channel.ToString());
            Assert.Contains(sales.listCols, c => c.colid == "销售金额");
            FrameworkDb.Query("INSERT INTO ticket_kind (Name) VALUES (@p0)", code);
            FrameworkDb.Query("INSERT INTO t_PayWay (Name, Feerate) VALUES (@p0, 0.006)", code);
            FrameworkDb.Query("INSERT INTO MerchantInfo (Name) VALUES (@p0)", code);
            // The session named by the key, on its one session date; the cards below point at it
            // by that key.
            FrameworkDb.Query("INSERT INTO tActivitySession (Id, ActivityName, Name, Bodate) VALUES (@p0, @p0, @p0, '2026-02-01')", code);
            // one bill of two tickets for the session, used on 1-16 (and checked) and 2-10; one person of the first refunded on 1-20
            string card = "INSERT INTO card (Code, Cardno, Kind_no, Makedate, Usedate, Price, Price2, Saletimes, Rec_money, Paidtype, Orderno, MerchantInfoID, ActivitySessionID, CardStatus)"
                + " SELECT @p0, @p1, k.Id, '2026-01-15', @p2, 30, 30, @p3, 30 * @p3, @p4, @p5, m.Id, @p0, 0 FROM ticket_kind k, MerchantInfo m WHERE k.Name = @p0 AND m.Name = @p0";
            // The first card carries 2 tickets, 60 in all, under the key as card number.
            FrameworkDb.Query(card, code, code, "2026-01-16", 2, channel, order);
            // The second card, numbered key+"b", carries 1 ticket worth 30 in the same order.
            FrameworkDb.Query(card, code, code + "b", "2026-02-10", 1, channel, order);
            // A pass record (Rectype 1) on the first card's use day is the check that the check
            // report must find.
            FrameworkDb.Query("INSERT INTO ticketmoneyList (Cardno, Rectype, Status, Passdt) VALUES (@p0, 1, 0, '2026-01-16 10:00:00')", code);
            // The refund of one ticket, worth 30 and recorded under its own number, for a ticket
            // used on the first card's use day.
            FrameworkDb.Query("INSERT INTO tbackticket (Kind_no, Price, Saletimes, Backmoney, CreateOn, UseDate, Paidtype, Orderno, OperateID, MerchantInfoID) SELECT k.Id, 30, 1, 30, '2026-01-20', '2026-01-16', @p1, @p2, @p3, m.Id FROM ticket_kind k, MerchantInfo m WHERE k.Name = @p0 AND m.Name = @p0", code, channel, order, back);
            // Pay-way rows: 100 received for the sale order (BillType 0) and 30 for the refund
            // (BillType 1), both through the pay way with fee rate 0.006.
            FrameworkDb.Query("INSERT INTO ticketpayway (Orderno, JieSuanMoney, TPayWayid, Add_date, BillType) SELECT @p1, 100, Id, '2026-01-15', 0 FROM t_PayWay WHERE Name = @p0 UNION ALL SELECT @p2, 30, Id, '2026-01-20', 1 FROM t_PayWay WHERE Name = @p0", code, order, back);

            OperateStatus data = ReportHelper.GetReportData(Request(new ReportWhere { reportcode = "sale", datetype = "saletime", maktedate1 = "2026-01-01", maktedate2 = "2026-01-31", shangpinname = code }));

            // Exactly one sale row has the first card's number; Assert.Single also returns that
            // row.
            Dictionary<string, string> sale = Assert.Single(((Dictionary<string, List<Dictionary<string, string>>>)data.OperateStatusData)["data"], r => r["票号"] == code);
            // The channel column shows the sale type's name, and the amount is 2 × 30 = 60.00.
            Assert.Equal(new[] { code, "60.00" }, new[] { sale["销售渠道"], sale["销售金额"] });
            // 按收款明细 shows the pay way's fee rate as text: 100.00 at 0.006 is "0.60%", a fee of 0.60
            data = ReportHelper.GetReportData(Request(new ReportWhere { reportcode = "106", datetype = "saletime", maktedate1 = "2026-01-01", maktedate2 = "2026-01-31" }));
            Dictionary<string, string> paid = Assert.Single(((Dictionary<string, List<Dictionary<string, string>>>)data.OperateStatusData)["data"], r => r["售/退单号"] == order.ToString());
            Assert.Equal(new[] { "0.60%", "0.60" }, new[] { paid["手续费率"], paid["手续费"] });
            // the # batches, one of each shape: create/insert/select/drop, select … into #Tmp2 and union all, select into #tt and
            // update #tt … from, declare and an assigning select (by sale time and by use time), insert into #t2 … select … from #t2
            string kind = FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name = @p0", code).Rows[0][0].ToString();
            // Each batch report runs over a two-month sale range with the session date as a single
            // day and the same product filter.
            Func<string, string, string[]> batch = (reportcode, datetype) => Rows(new ReportWhere { reportcode = reportcode, datetype = datetype, maktedate1 = "2026-01-01", maktedate2 = "2026-02-28", bodate1 = "2026-02-01", bodate2 = "2026-02-01", shangpin = kind });
            // Shared totals: 3 tickets sold for 90.00, 1 refunded for -30.00, and 2 net for 60.00.
            string sums = "3,90.00,-1,-30.00,2,60.00";
            Assert.Equal(new[] { code + ",30.00," + sums }, batch("100", "saletime"));
            // The per-order report adds a 0 column before the refund figures and ends with a total
            // row.
            Assert.Equal(new[] { string.Join(",", code, code, code, order, "3,90.00,0,-1,-30.00,2,60.00"), ",,合计,,3,90.00,0,-1,-30.00,2,60.00" }, batch("130", "saletime"));
            Assert.Equal(new[] { code + ",2026-02-01," + code + ",3,90.0000,3,0,2,1" }, batch("131", "saletime"));
            // The monthly report shows the net 2 tickets for 60.00 next to the 100.00 received
            // through the pay way.
            Assert.Equal(new[] { "2026-01,2,60.00,100.00,100.0000" }, batch("200", "saletime"));
            // the quarter is text joined with + to a CASE
            Assert.Equal(new[] { "2026年第一季度,2,60.00,100.00,100.0000" }, batch("201", "usetime"));
            // The product report is followed by a subtotal row and a grand total row, each with
            // the same sums.
            Assert.Equal(new[] { code + "," + code + ",30.00," + sums, code + ",小计,0.00," + sums, "总合计,,0.00," + sums }, batch("112", "saletime"));
            // a session-date report takes its use-date range alone, the check report keeps to its check time and a sales unit
            // filters the card reports
            Assert.Equal(new[] { code + ",2026-02-01," + code + ",3,90.0000,3,0,2,1" }, Rows(new ReportWhere { reportcode = "131", bodate1 = "2026-02-01", bodate2 = "2026-02-01", shangpin = kind }));
            // The check falls inside this range, so a row holding the key must appear.
            Assert.Contains(Rows(new ReportWhere { reportcode = "check", maktedate1 = "2026-01-16", maktedate2 = "2026-01-17" }), r => r.Contains("," + code + ","));
            // A range starting the day after the check leaves it out.
            Assert.DoesNotContain(Rows(new ReportWhere { reportcode = "check", maktedate1 = "2026-01-17", maktedate2 = "2026-01-31" }), r => r.Contains("," + code + ","));
            // Adding a sales unit filter that matches none of these cards leaves no rows.
            Assert.Empty(Rows(new ReportWhere { reportcode = "sale", datetype = "saletime", maktedate1 = "2026-01-01", maktedate2 = "2026-01-31", shangpinname = code, danwei = code }));
            // Unknown report codes, a null request and report 100 with only a start date each fail
            // with their own message instead of throwing.
            Assert.Equal("没有找到对应报表", ReportHelper.GetReportInfo(Request(new reportitem { reportcode = "none" })).OperateStatusMessage);
            Assert.Equal("没有报表信息", ReportHelper.GetReportInfo(Request(null)).OperateStatusMessage);
            Assert.Equal("统计时间不能为空", ReportHelper.GetReportData(Request(new ReportWhere { reportcode = "100", maktedate1 = "2026-01-01" })).OperateStatusMessage);
        }
    }
}
