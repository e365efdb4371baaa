using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardSlice4
{
    /// <summary>
    /// The jobs of tRoomUsePlanService through the host: rentals and their return, and the hotel's check-out, extension,
    /// room switch, orders and bookings' cancel and refund.
    /// </summary>
    [Collection(Slice4Host.Collection)]
    public class RoomUsePlanTests
    {
        private readonly Slice4Host host;
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "44", RealName = "前台", UserName = "desk" };

        public RoomUsePlanTests(Slice4Host host)
        {
            this.host = host;
        }

        private ItRoomUsePlanService Client()
        {
            return host.Client<ItRoomUsePlanService>("tRoomUsePlanService");
        }

        private static string NewCode()
        {
            return "R4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// A row with the given columns; string-keyed tables take the code as their key.
        /// </summary>
        private static void Insert(string table, string code, string columns, params object[] values)
        {
            string names = "Code", marks = "@p0";
            object[] all = new object[values.Length + 1];
            all[0] = code;
            string[] cols = columns.Split(',');
            for (int i = 0; i < cols.Length; i++)
            {
                names += ", " + cols[i];
                marks += ", @p" + (i + 1);
                all[i + 1] = values[i];
            }
            FrameworkDb.Query("INSERT INTO " + table + " (" + names + ") VALUES (" + marks + ")", all);
        }

        private static DataRow Row(string table, string code)
        {
            DataTable rows = FrameworkDb.Query("SELECT * FROM " + table + " WHERE Code = @p0 ORDER BY Id", code);
            return rows.Rows.Count == 0 ? null : rows.Rows[0];
        }

        private static int CardId(string code, decimal yajin)
        {
            Insert("card", code, "Cardno,Yajin", code, yajin);
            return Convert.ToInt32(Row("card", code)["Id"]);
        }

        /// <summary>
        /// One day of a room type's stock, UseCount rooms taken.
        /// </summary>
        private static void Stock(string merchant, string day, int used)
        {
            FrameworkDb.Query("INSERT INTO tRoomTypeUseInDate (Id, MerchantID, RoomTypeID, UseDate, UseCount, UseCount2) VALUES (@p0, @p1, 'R1', @p2, @p3, @p3)",
                Guid.NewGuid().ToString("N"), merchant, day, used);
        }

        private static object[] Used(string merchant)
        {
            DataTable rows = FrameworkDb.Query("SELECT UseCount FROM tRoomTypeUseInDate WHERE MerchantID = @p0 ORDER BY UseDate", merchant);
            object[] counts = new object[rows.Rows.Count];
            for (int i = 0; i < counts.Length; i++) counts[i] = rows.Rows[i][0];
            return counts;
        }

        private static List<RoomUpdateMsg> Release(string merchant, string begin, string end)
        {
            return new List<RoomUpdateMsg> { new RoomUpdateMsg { MerchantID = merchant, RoomType = "R1", BeginUseDate = begin, EndUseDate = end, Count = 1 } };
        }

        // ---- rentals ----

        [Theory]
        [InlineData(50, true)]
        [InlineData(10, false)]
        public void RentInTicketWritesTheRentalsAndTakesTheRentBalanceOrIsRefusedWhole(int balance, bool taken)
        {
            string code = NewCode();
            CardId(code, balance);
            string statusCode, statusMessage;

            Client().RentInTicket(userInfo, new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, RentMoney = 30m, State = 0 } },
                new List<string> { "update card set Yajin=Yajin-30 where Cardno='" + code + "' and Yajin>=30" },
                new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -30m }, out statusCode, out statusMessage);

            Assert.Equal(taken ? StatusCode.OKAdd.ToString() : string.Empty, statusCode);
            Assert.Equal(taken ? string.Empty : "扣租赁余额失败", statusMessage);
            Assert.Equal(taken ? balance - 30m : balance, Row("card", code)["Yajin"]);
            Assert.Equal(taken, Row("RentRecordList", code) != null);
            Assert.Equal(taken, Row("ticketmoneyList", code) != null);
        }

        [Fact]
        public void RentCancelClosesTheRentalAndGivesTheBalanceBack()
        {
            string code = NewCode();
            CardId(code, 20m);
            Insert("RentRecordList", code, "Id,CardNo,RentMoney,State", code, code, 30m, 0);
            string statusCode, statusMessage;

            Client().RentCancel(userInfo, new RentRecordListEntity { Id = code, Code = code, CardNo = code, RentMoney = 30m, State = 2 },
                new List<string> { "update card set Yajin=Yajin+30 where Cardno='" + code + "'" },
                new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 30m }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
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
            CardId(code, 50m);
            Insert("RentRecordList", code, "Id,CardNo,State", code, code, 0);
            string statusCode, statusMessage;

            Client().RentBackInTicket(userInfo, new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, State = 1, BackMoney = 5m } },
                new List<string> { "update card set Yajin=Yajin-5 where Cardno='" + (known ? code : code + "x") + "'" },
                new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -5m } }, out statusCode, out statusMessage);

            Assert.Equal(known ? StatusCode.OKAdd.ToString() : string.Empty, statusCode);
            Assert.Equal(known ? string.Empty : "扣租赁余额失败", statusMessage);
            Assert.Equal(known ? 1 : 0, Row("RentRecordList", code)["State"]);
            Assert.Equal(known ? 45m : 50m, Row("card", code)["Yajin"]);
            Assert.Equal(known, Row("ticketmoneyList", code) != null);
        }

        [Fact]
        public void RentBackWithADepositAddsItToTheCard()
        {
            string code = NewCode();
            int cardId = CardId(code, 20m);
            Insert("RentRecordList", code, "Id,CardNo,State", code, code, 0);
            string statusCode, statusMessage;

            Client().RentBack(userInfo, new cardEntity { Id = cardId, Code = code, Cardno = code },
                new List<RentRecordListEntity> { new RentRecordListEntity { Id = code, Code = code, CardNo = code, State = 1 } }, 15m, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
            Assert.Equal(35m, Row("card", code)["Yajin"]);
        }

        [Fact]
        public void DepositRefundWritesAnOrderPerDepositTicketAndLinksItsCardBackTicketAndPayWay()
        {
            string code = NewCode(), cash = code + "c";
            int cardId = CardId(code, 100m);
            string statusCode, statusMessage;

            Client().RentBack(userInfo, new Rent_YaJin
            {
                押金票号明细 = new List<Rent_YaJinDetail>
                {
                    new Rent_YaJinDetail
                    {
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
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow card = Row("card", code);
            Assert.Equal(new[] { order, 0m, "退押金" }, new[] { card["BackTicketOrderno"], card["Yajin"], card["Name"] });
            Assert.Equal(order, Row("tbackticket", code)["OperateID"]);
            Assert.Equal(order, Row("ticketpayway", cash)["Orderno"]);
            Assert.NotNull(Row("ticketmoneyList", code));
        }

        private Rent_Back ReturnOf(string code, decimal refund, int cardId, string sql)
        {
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
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            string statusCode, statusMessage;

            Client().RentBack(userInfo, ReturnOf(code, refund, cardId, "update RentRecord set UserNM='已还' where Id='" + code + "'"), out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            DataRow record = Row("RentRecord", code);
            Assert.Equal(new object[] { 2, 0, "已还" }, new[] { record["State"], record["BackBillOrderno"], record["UserNM"] });
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
            Assert.NotNull(Row("TicketZLYHRecord", code));
            DataRow order = Row("tpaidfor_main", code);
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
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            string statusCode, statusMessage;

            Assert.ThrowsAny<FaultException>(() => Client().RentBack(userInfo, ReturnOf(code, 30m, cardId, "update NoSuchTable set x=1"), out statusCode, out statusMessage));

            Assert.Null(Row("tpaidfor_main", code));
            Assert.Null(Row("TicketZLYHRecord", code));
            Assert.Equal(new object[] { 0, 7 }, new[] { Row("RentRecord", code)["State"], Row("RentRecord", code)["BackBillOrderno"] });
            Assert.Equal(0, Row("RentRecordList", code)["State"]);
        }

        [Fact]
        public void RentReturnWithRefundWritesTheRefundOrderAndLinksTheRecordToIt()
        {
            string code = NewCode();
            int cardId = CardId(code, 0m);
            Rented(code);
            Rent_Back back = ReturnOf(code, 30m, cardId, null);
            string statusCode, statusMessage;

            string orderId = Client().RentBack(userInfo, back, back.RentRecordEntity, back.RentRecordDetailEntityLst, back.RentRecordListEntityLstUpdate, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            Assert.Equal(order.ToString(), orderId);
            DataRow record = Row("RentRecord", code);
            Assert.Equal(new[] { order, 2, 9 }, new[] { record["BackMoneyOrderno"], record["State"], record["BackBillOrderno"] });
            Assert.Equal(new[] { order, order, order }, new[] { Row("card", code)["BackTicketOrderno"], Row("tbackticket", code)["OperateID"], Row("ticketpayway", code)["Orderno"] });
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
        }

        [Fact]
        public void RentReturnWithoutRefundUpdatesTheRecordItsDetailsAndRentals()
        {
            string code = NewCode();
            Rented(code);
            Rent_Back back = ReturnOf(code, 0m, 0, null);
            string statusCode, statusMessage;

            Client().RentBack(userInfo, back.RentRecordEntity, back.RentRecordDetailEntityLst, back.RentRecordListEntityLstUpdate, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(new object[] { 2, 9 }, new[] { Row("RentRecord", code)["State"], Row("RentRecord", code)["BackBillOrderno"] });
            Assert.Equal(1, Row("RentRecordDetail", code)["BackCount"]);
            Assert.Equal(1, Row("RentRecordList", code)["State"]);
        }
    }
}
