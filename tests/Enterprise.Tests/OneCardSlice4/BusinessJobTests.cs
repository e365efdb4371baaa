using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardSlice4
{
    /// <summary>
    /// The slice's own business operations through the services opened as the host opens them.
    /// </summary>
    [Collection(Slice4Host.Collection)]
    public class BusinessJobTests
    {
        private readonly Slice4Host host;
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "42", RealName = "前台", UserName = "desk" };

        public BusinessJobTests(Slice4Host host)
        {
            this.host = host;
        }

        private static string NewCode()
        {
            return "S4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private string Book(ItRoomUseInDateService client, string merchant)
        {
            string bookId = Guid.NewGuid().ToString("N");
            tRoomUseInBookEntity book = new tRoomUseInBookEntity { Id = bookId, Code = NewCode(), MerchantID = merchant, BookCount = 2, Enabled = 1 };
            List<tRoomUseInBookDetailEntity> details = new List<tRoomUseInBookDetailEntity>
            {
                new tRoomUseInBookDetailEntity { Code = NewCode(), OrderID = bookId, RoomTypeID = "R1", BookCount = 2, Price = 288m, LoginDate = new DateTime(2026, 3, 1) }
            };
            string statusCode, statusMessage;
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

            DataRow book = FrameworkDb.Query("SELECT * FROM tRoomUseInBook WHERE Id = @p0", bookId).Rows[0];
            Assert.Equal(merchant, book["MerchantID"]);
            Assert.Equal("前台", book["CreateBy"]);
            DataTable details = FrameworkDb.Query("SELECT * FROM tRoomUseInBookDetail WHERE OrderID = @p0", bookId);
            Assert.Equal(1, details.Rows.Count);
            Assert.Equal(288m, details.Rows[0]["Price"]);
            Guid detailId;
            Assert.True(Guid.TryParse(details.Rows[0]["Id"].ToString(), out detailId));
        }

        [Theory]
        [InlineData(2, 3, true)]
        [InlineData(3, 3, false)]
        public void BookingTakesRoomStockOverItsDaysOrIsRefusedWhenShort(int count, int allCount, bool taken)
        {
            ItRoomUseInDateService client = host.Client<ItRoomUseInDateService>("tRoomUseInDateService");
            string merchant = NewCode();
            foreach (string day in new[] { "2026-03-01", "2026-03-02", "2026-03-03" })
            {
                FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, 'R1', @p2, 1, 1)", Guid.NewGuid().ToString("N"), merchant, day);
            }
            string bookId = Book(client, merchant);
            tRoomUseInBookEntity book = new tRoomUseInBookEntity { Id = bookId, Code = NewCode(), MerchantID = merchant, BookCount = count, Enabled = 1 };
            RoomUpdateMsg stock = new RoomUpdateMsg { MerchantID = merchant, RoomType = "R1", BeginUseDate = "2026-03-01", EndUseDate = "2026-03-02", Count = count, AllCount = allCount };
            string statusCode, statusMessage;

            client.BookRoomSave(userInfo, book, new List<RoomUpdateMsg> { stock }, out statusCode, out statusMessage);

            DataTable days = FrameworkDb.Query("SELECT UseDate, UseCount, UseCount2 FROM tRoomTypeUseInDate WHERE MerchantID = @p0 ORDER BY UseDate", merchant);
            int used = taken ? 1 + count : 1;
            Assert.Equal(new object[] { used, used, used, used, 1, 1 }, new[] { days.Rows[0][1], days.Rows[0][2], days.Rows[1][1], days.Rows[1][2], days.Rows[2][1], days.Rows[2][2] });
            DataRow saved = FrameworkDb.Query("SELECT Enabled, Description FROM tRoomUseInBook WHERE Id = @p0", bookId).Rows[0];
            if (taken)
            {
                Assert.Equal(StatusCode.OK.ToString(), statusCode);
                Assert.Equal(1, saved["Enabled"]);
            }
            else
            {
                Assert.Equal(string.Empty, statusCode);
                Assert.Equal("房间库存不足", statusMessage);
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

            string id = client.SaveNew(userInfo, new tZLYouHuiPlanEntity { Name = name, Type = 1, Enabled = 1 },
                new List<tZLYouHuiPlanAllowTimesEntity> { new tZLYouHuiPlanAllowTimesEntity { GoodsType = 2, AllowTimes = 3 } },
                new List<tZLYouHuiPlanDetailEntity> { new tZLYouHuiPlanDetailEntity { GoodsID = 7, ZK = 0.8m, AllowTimes = 3 }, new tZLYouHuiPlanDetailEntity { GoodsID = 8, YHMoney = 5m } },
                out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow plan = FrameworkDb.Query("SELECT * FROM t_ZLYouHuiPlan WHERE Name = @p0", name).Rows[0];
            // the allowed times and details are linked to the key that the plan's insert hands back
            int mainId = ConvertUtil.ToInt32(id);
            // Common.GetValidMaxCode draws the code with SQL Server's ISNULL(a,b); on MariaDB that fails and gives 0
            Assert.Equal("0", plan["Code"]);
            Assert.Equal(3, FrameworkDb.Query("SELECT AllowTimes FROM t_ZLYouHuiPlanAllowTimes WHERE MainID = @p0 AND GoodsType = 2 ORDER BY Id DESC", mainId).Rows[0][0]);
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

            client.Add(userInfo, new tPayInfoEntity { Code = code, Name = "微信", PayMoney = 66.5m, Orderno = 9001 },
                new ticketpaywayEntity { Code = code, Name = "微信", Orderno = 9001 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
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
            FrameworkDb.Query("INSERT INTO tPlaceArea (Id, Code, PlaceID, DeletionStateCode) VALUES (@p0, @p0, @p1, 0)", area, place);
            foreach (string[] seat in new[] { new[] { place, area }, new[] { place, area }, new[] { otherPlace, area }, new[] { place, otherArea } })
            {
                FrameworkDb.Query("INSERT INTO tPlaceAreaSeat (Id, PlaceID, PlaceAreaID, DeletionStateCode) VALUES (@p0, @p1, @p2, 0)", Guid.NewGuid().ToString("N"), seat[0], seat[1]);
            }

            Assert.Equal(1, client.DeleteNew(userInfo, new tPlaceAreaEntity { Id = area, PlaceID = place }));

            Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM tPlaceArea WHERE Id = @p0", area).Rows[0][0]));
            DataTable seats = FrameworkDb.Query("SELECT PlaceID, PlaceAreaID, DeletionStateCode FROM tPlaceAreaSeat WHERE PlaceAreaID IN (@p0, @p1) ORDER BY PlaceAreaID = @p0 DESC, PlaceID = @p2 DESC", area, otherArea, place);
            Assert.Equal(new[] { 1, 1, 0, 0 }, seats.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["DeletionStateCode"])).ToArray());
            Assert.Equal(otherPlace, seats.Rows[2]["PlaceID"]);
        }

        [Fact]
        public void SeatsOfAPlaceAreaNeedSqlServerAndLeaveNothingBehindOnMariaDb()
        {
            ItPlaceAreaSeatService client = host.Client<ItPlaceAreaSeatService>("tPlaceAreaSeatService");
            string code = NewCode();
            string statusCode, statusMessage;

            // the seat count of the seat types is recounted with SQL Server's UPDATE … FROM a view
            Assert.ThrowsAny<FaultException>(() => client.Add(userInfo, new tPlaceAreaEntity { Code = code, Name = "A区", PlaceID = "P1" },
                new List<tPlaceAreaSeatEntity> { new tPlaceAreaSeatEntity { Code = code + "-1" }, new tPlaceAreaSeatEntity { Code = code + "-2" } },
                out statusCode, out statusMessage));

            Assert.Equal(0, FrameworkDb.Query("SELECT * FROM tPlaceArea WHERE Code = @p0", code).Rows.Count);
            Assert.Equal(0, FrameworkDb.Query("SELECT * FROM tPlaceAreaSeat WHERE PlaceAreaID = @p0", code).Rows.Count);
        }
    }
}
