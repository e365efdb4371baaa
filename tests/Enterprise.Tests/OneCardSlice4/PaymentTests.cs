using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;
using static Enterprise.Tests.OneCardSlice4.Slice4Host;

namespace Enterprise.Tests.OneCardSlice4
{
    /// <summary>
    /// The payments of tpaidformainService (a card top-up, its refund and the refund's audit) through the host.
    /// </summary>
    [Collection(Slice4Host.Collection)]
    public class PaymentTests
    {
        private readonly Slice4Host host;
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "43", RealName = "收银", UserName = "cashier" };

        public PaymentTests(Slice4Host host)
        {
            this.host = host;
        }

        private static string NewCode()
        {
            return "P4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int Insert(string table, string code, string columns, params object[] values)
        {
            Slice4Host.Insert(table, code, columns, values);
            return Convert.ToInt32(Row(table, code)["Id"]);
        }

        private string TopUp(string code, int payId, out string statusCode, out string statusMessage, bool withLedger = true)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            int resId = Insert("t_Card_ResCount", code, "Cardno,AllowMoney1", code, 50m);
            return client.ChongZhi(userInfo, new tpaidformainEntity { Code = code, Totalmoney = 100m },
                new ticketpaywayEntity { Code = code, Name = "微信" },
                new tPayInfoEntity { Id = payId, Code = code, Name = "微信", PayMoney = 100m },
                withLedger ? new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 100m } } : null,
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = 100m } },
                new List<tCardResCountEntity> { new tCardResCountEntity { Id = resId, Code = code, Cardno = code, AllowMoney1 = 150m } },
                out statusCode, out statusMessage);
        }

        [Fact]
        public void TopUpWritesItsOrderLedgerStockAndPayWayAndTakesThePayment()
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, 0, 0);
            string statusCode, statusMessage;

            string orderId = TopUp(code, payId, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(Row("tpaidfor_main", code)["Id"].ToString(), orderId);
            int order = Convert.ToInt32(orderId);
            Assert.Equal(order, Row("ticketpayway", code)["Orderno"]);
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            Assert.Equal(order, Row("t_PayInfo", code)["Orderno"]);
            Assert.Equal(150m, Row("t_Card_ResCount", code)["AllowMoney1"]);
        }

        [Theory]
        [InlineData(7, 0, "移动支付已经被使用,需要重新支付才可售票")]
        [InlineData(0, 1, "该移动支付未使用，并已经退款,需要重新支付才可售票")]
        public void TopUpRefusesAPaymentUsedOrRefundedAndWritesNothing(int orderno, int deleted, string message)
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, orderno, deleted);
            string statusCode, statusMessage;

            Assert.Equal(string.Empty, TopUp(code, payId, out statusCode, out statusMessage));

            Assert.Equal(string.Empty, statusCode);
            Assert.Equal(message, statusMessage);
            Assert.Null(Row("tpaidfor_main", code));
            Assert.Equal(50m, Row("t_Card_ResCount", code)["AllowMoney1"]);
        }

        [Fact]
        public void TopUpFailingHalfwayIsRolledBack()
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, 0, 0);
            string statusCode, statusMessage;

            // no ledger list: the sale fails after its order and pay way are written
            Assert.ThrowsAny<FaultException>(() => TopUp(code, payId, out statusCode, out statusMessage, false));

            Assert.Null(Row("tpaidfor_main", code));
            Assert.Null(Row("ticketpayway", code));
            Assert.Equal(0, Row("t_PayInfo", code)["Orderno"]);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TopUpRefundWritesItsOwnOrderAndAuditBillAndIsPassedOrReversed(bool pass)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            string code = NewCode(), cash = code + "c";
            int accountId = Insert("t_Account_PayRecord", code, "Cardno,PayMoney,RetMoney", code, 100m, 0m);
            tNeedAuditBillEntity bill = new tNeedAuditBillEntity { Code = code, Cardno = code, Type = 1, AuditState = 0 };
            tCZBackRecordEntity back = new tCZBackRecordEntity { Code = code, CardNO = code, BackMoney = 40m, State = 0 };
            Dictionary<ticketpaywayEntity, tPayInfoEntity> pays = new Dictionary<ticketpaywayEntity, tPayInfoEntity>
            {
                { new ticketpaywayEntity { Code = code, Name = "微信" }, new tPayInfoEntity { Code = code, Name = "微信", PayMoney = -30m } },
                { new ticketpaywayEntity { Code = cash, Name = "现金" }, null },
            };
            string statusCode, statusMessage;

            string backId = client.ChongZhiBack(userInfo,
                new List<tAccountPayRecordEntity> { new tAccountPayRecordEntity { Id = accountId, Code = code, Cardno = code, PayMoney = 100m, RetMoney = 40m } },
                bill, back, new tpaidformainEntity { Code = code, Totalmoney = -40m }, pays,
                new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -40m } },
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = -40m } },
                out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow record = Row("t_CZBackRecord", code);
            Assert.Equal(order, record["OrdernoCZCancel"]);
            // the refund record's manager hands its new key back on SQL Server and Access only: on MariaDB the answer is
            // empty and the audit bill points at record 0
            Assert.Equal(string.Empty, backId);
            DataRow audit = Row("t_NeedAuditBill", code);
            Assert.Equal(0, audit["BillID"]);
            Assert.Equal(40m, Row("t_Account_PayRecord", code)["RetMoney"]);
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            DataRow payWay = Row("ticketpayway", code);
            Assert.Equal(order, payWay["Orderno"]);
            Assert.Equal(order, Row("ticketpayway", cash)["Orderno"]);
            DataRow pay = Row("t_PayInfo", code);
            Assert.Equal(payWay["Id"], pay["Payid"]);
            Assert.Equal(order, pay["Orderno"]);
            Assert.Null(Row("t_PayInfo", cash));

            bill.Id = (int)audit["Id"];
            bill.BillID = (int)record["Id"];
            bill.AuditState = pass ? 1 : 2;
            back.Id = bill.BillID;
            back.State = pass ? 1 : 2;
            back.OrdernoCZCancel = (int)order;
            if (pass)
            {
                client.ChongZhiBack_AuditPass(userInfo, bill, back, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            }
            else
            {
                // the refund is reversed by a new order that pays the money back
                string undo = NewCode();
                string undoId = client.ChongZhiBack_AuditNotPass(userInfo, bill, back,
                    new List<tAccountPayRecordEntity> { new tAccountPayRecordEntity { Id = accountId, Code = code, Cardno = code, PayMoney = 100m, RetMoney = 0m } },
                    new tpaidformainEntity { Code = undo, Totalmoney = 40m }, new Dictionary<ticketpaywayEntity, tPayInfoEntity> { { new ticketpaywayEntity { Code = undo, Name = "微信" }, null } },
                    new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = undo, Cardno = code, Rec_money = 40m } },
                    new List<tCardFTInPosItemEntity>(), out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                Assert.Equal(Row("tpaidfor_main", undo)["Id"].ToString(), undoId);
                Assert.Equal(Convert.ToInt32(undoId), Row("t_CZBackRecord", code)["OrdernoCZCancel2"]);
                Assert.Equal(Convert.ToInt32(undoId), Row("ticketmoneyList", undo)["OperateID"]);
                Assert.Equal(0m, Row("t_Account_PayRecord", code)["RetMoney"]);
            }
            Assert.Equal(pass ? 1 : 2, Row("t_CZBackRecord", code)["State"]);
            Assert.Equal(pass ? 1 : 2, Row("t_NeedAuditBill", code)["AuditState"]);
        }

        private static int Kind(string name)
        {
            FrameworkDb.Query("INSERT INTO ticket_kind (Name, NeedParentID, StockType) VALUES (@p0, 0, 0)", name);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name = @p0", name).Rows[0][0]);
        }

        private string Sell(string code, int kind, int payId, out string statusCode, out string statusMessage, List<tVIPMemberCardEntity> vipCards = null)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            int stockId = Insert("CardStock", code, "Cardno,Status", code, 0);
            BaseUserInfo seller = new BaseUserInfo { Id = userInfo.Id, RealName = userInfo.RealName, MerchantID = 1 };
            return client.SaveNew2(seller, new tpaidformainEntity { Code = code, Totalmoney = 80m, Dt = new DateTime(2026, 5, 1) },
                new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = code, Name = "微信" } },
                new tPayInfoEntity { Id = payId, Code = code },
                new List<cardEntity> { new cardEntity { Code = code, Cardno = code, Kind_no = kind, VIPMode = 0, Price = 80m, Saletimes = 1 } },
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = 80m } },
                new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 80m } },
                new List<tCardNoAndPeopleEntity> { new tCardNoAndPeopleEntity { Code = code, Cardno = code, IDNumber = code, Name = "游客" } },
                new List<CardStockEntity> { new CardStockEntity { Id = stockId, Code = code, Cardno = code, Status = 0 } },
                new List<tCardResCountEntity> { new tCardResCountEntity { Code = code, Cardno = code, KindNo = kind, AllowTimes1 = 1 } },
                new List<tcardsaledEntity>(), vipCards, out statusCode, out statusMessage);
        }

        [Fact]
        public void TicketSaleWritesItsCardsStockAndPaymentAndIsRefundedByBackTicket()
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            string code = NewCode(), back = code + "b";
            int kind = Kind(code);
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0);
            string statusCode, statusMessage;

            Sell(code, kind, payId, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            int order = (int)Row("tpaidfor_main", code)["Id"];
            DataRow card = Row("card", code);
            Assert.Equal(order, card["Orderno"]);
            Assert.Equal(new object[] { order, order, order, order, 1 }, new[] { Row("ticketpayway", code)["Orderno"], Row("t_PayInfo", code)["Orderno"], Row("t_Card_ResCount", code)["Orderno"], Row("CardStock", code)["Orderno"], Row("CardStock", code)["Status"] });
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            Assert.Equal(order, Row("ticketmoneyList_Cur", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            Assert.Equal(new DateTime(2026, 5, 1), Row("t_CardFTInPosItem", code)["SaleDate"]);
            DataRow people = Row("t_CardNoAndPeople", code);
            Assert.Equal(new object[] { order, 1, 0 }, new[] { people["Orderno"], people["Enabled"], people["DeletionStateCode"] });

            int resId = (int)Row("t_Card_ResCount", code)["Id"];
            Func<tPayInfoEntity, string> refund = payment =>
            {
                string backCode, backMessage;
                string id = client.BackTicket(userInfo, new tpaidformainEntity { Code = back, Totalmoney = -80m },
                    new Dictionary<ticketpaywayEntity, tPayInfoEntity> { { new ticketpaywayEntity { Code = back, Name = "微信" }, payment } },
                    new List<cardEntity> { new cardEntity { Id = (int)card["Id"], Code = code, Cardno = code, Kind_no = kind, Orderno = order, Price = 80m } },
                    new List<tbackticketEntity> { new tbackticketEntity { Code = back, Cardno = code, Kind_no = kind, Orderno = order, Saletimes = 1, Price = 80m } },
                    new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = back, Cardno = code, FTMoney = -80m } },
                    new List<tCardResCountEntity> { new tCardResCountEntity { Id = resId, Code = code, Cardno = code, KindNo = kind, Orderno = order, AllowTimes1 = 0 } },
                    out backCode, out backMessage);
                Assert.Equal(StatusCode.OK.ToString(), backCode);
                return id;
            };

            // a refund to a mobile payment takes the new payment record's key, which tPayInfoManager hands back on SQL Server
            // and Access only: on MariaDB it fails and nothing of it stays
            Assert.ThrowsAny<FaultException>(() => refund(new tPayInfoEntity { Code = back, PayMoney = -80m }));
            Assert.Null(Row("tpaidfor_main", back));
            Assert.Null(Row("ticketpayway", back));
            Assert.Equal(1, Row("t_Card_ResCount", code)["AllowTimes1"]);

            string backId = refund(null);

            int backOrder = (int)Row("tpaidfor_main", back)["Id"];
            Assert.Equal(backOrder.ToString(), backId);
            Assert.Equal(backOrder, Row("card", code)["BackTicketOrderno"]);
            Assert.Equal(backOrder, Row("tbackticket", back)["OperateID"]);
            Assert.Equal(backOrder, Row("t_CardFTInPosItem", back)["OperateID"]);
            DataRow payWay = Row("ticketpayway", back);
            Assert.Equal(backOrder, payWay["Orderno"]);
            Assert.Null(Row("t_PayInfo", back));
            Assert.Equal(1, Row("t_CardNoAndPeople", code)["DeletionStateCode"]);
            Assert.Equal(0, Row("t_Card_ResCount", code)["AllowTimes1"]);
        }

        [Fact]
        public void TicketSaleRefusesAPaymentAlreadyUsedAndWritesNothing()
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 9, 0);
            string statusCode, statusMessage;

            Assert.Equal(string.Empty, Sell(code, 0, payId, out statusCode, out statusMessage));

            Assert.Equal(string.Empty, statusCode);
            Assert.Equal("移动支付已经被使用,需要重新支付才可售票", statusMessage);
            Assert.Null(Row("tpaidfor_main", code));
            Assert.Equal(0, Row("CardStock", code)["Status"]);
        }

        [Fact]
        public void TicketSaleOpensANewVipCardAndLinksTheSoldCardToIt()
        {
            string code = NewCode();
            int kind = Kind(code);
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0);
            string statusCode, statusMessage;

            Sell(code, kind, payId, out statusCode, out statusMessage, new List<tVIPMemberCardEntity> { new tVIPMemberCardEntity { Code = code, Cardno = code, Kind_no = kind, Paymoney = 80m, Givemoney = 0m, Balancemoney = 80m, Vn = 0 } });

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow vip = Row("tVIPMemberCard", code);
            Assert.Equal(new[] { order, order }, new[] { vip["Orderno"], vip["LastOrderno"] });
            Assert.Equal(vip["Id"].ToString(), Row("card", code)["APPID"]);
        }

        [Fact]
        public void TicketSaleFromAVipCardBalanceNeedsSqlServerAndIsRolledBack()
        {
            string code = NewCode();
            int kind = Kind(code);
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0);
            int vipId = Insert("tVIPMemberCard", code + "v", "Cardno,Paymoney,Givemoney,Balancemoney,Vn", code + "v", 100m, 0m, 100m, 0);
            string statusCode, statusMessage;

            // the balance is written with "where id =<Id>and Vn=<Vn>", which SQL Server reads and MariaDB doesn't
            Assert.ThrowsAny<FaultException>(() => Sell(code, kind, payId, out statusCode, out statusMessage,
                new List<tVIPMemberCardEntity> { new tVIPMemberCardEntity { Id = vipId, Code = code + "v", Cardno = code + "v", Paymoney = 20m, Givemoney = 0m, Balancemoney = 20m, AllPaymoney = 100m, AllGivemoney = 0m, Vn = 0 } }));

            Assert.Null(Row("tpaidfor_main", code));
            Assert.Null(Row("card", code));
            Assert.Equal(100m, Row("tVIPMemberCard", code + "v")["Balancemoney"]);
        }
    }
}
