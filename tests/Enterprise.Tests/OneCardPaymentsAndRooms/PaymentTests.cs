/*
 * Exercises the tpaidformainService payment operations through a client taken from the shared
 * host: card top-ups (ChongZhi), their refunds with an audit bill (ChongZhiBack and its pass or
 * not-pass audits), the ticket sale forms SaveNew2 and SaveNew3, and BackTicket. Each test seeds
 * rows keyed by a fresh code with Insert or FrameworkDb.Query, calls the service, then reads rows
 * back by that code with Row to check that every record written points at the new tpaidfor_main
 * order Id. TopUp and Sell build the long argument lists, so a test only varies the payment
 * record, ledger, VIP cards, mobile bill or seats. A seeded payment with Orderno 0 and
 * DeletionStateCode 0 is accepted; one with an Orderno set or marked deleted is refused before
 * anything is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;
using static Enterprise.Tests.OneCardPaymentsAndRooms.PaymentsAndRoomsHost;

namespace Enterprise.Tests.OneCardPaymentsAndRooms
{
    /// <summary>
    /// The payments of tpaidformainService (a card top-up, its refund and the refund's audit) through the host.
    /// </summary>
    [Collection(PaymentsAndRoomsHost.Collection)]
    public class PaymentTests
    {
        /// <summary>
        /// Fixture shared by the collection, injected by xUnit; every test takes its service
        /// clients from it, while the static Row and Insert imported above read and seed the rows
        /// the tests check.
        /// </summary>
        private readonly PaymentsAndRoomsHost host;
        /// <summary>
        /// Operator passed to every service call; Sell copies its Id and RealName into a seller
        /// that also carries MerchantID 1.
        /// </summary>
        private readonly BaseUserInfo userInfo = new BaseUserInfo { Id = "43", RealName = "收银", UserName = "cashier" };

        public PaymentTests(PaymentsAndRoomsHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// "P4" plus the first 10 of the 32 hex digits of a dash-free GUID gives a 12-character
        /// code, fresh on each call, so Row lookups by it only meet this test's rows; tests derive
        /// related codes from it with suffixes such as "b", "c" or "v".
        /// </summary>
        private static string NewCode()
        {
            return "P4" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Seeds a row through the host and reads it back by its code to return the Id the database
        /// gave it, so each seeded code should be used once per table.
        /// </summary>
        private static int Insert(string table, string code, string columns, params object[] values)
        {
            PaymentsAndRoomsHost.Insert(table, code, columns, values);
            // The DataRow value comes back as object, hence the conversion to int.
            return Convert.ToInt32(Row(table, code)["Id"]);
        }

        /// <summary>
        /// Seeds a card count with AllowMoney1 50, then tops the card up by 100 against the payment
        /// record payId; the count passed back carries 150 (50 seeded + 100 paid), which the
        /// success test expects stored as is. With withLedger false the ledger list is null, which
        /// makes the service fail partway through the sale.
        /// </summary>
        private string TopUp(string code, int payId, out string statusCode, out string statusMessage, bool withLedger = true)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            // The count's Id is passed in the entity below so the service updates this seeded row
            // rather than adding one.
            int resId = Insert("t_Card_ResCount", code, "Cardno,AllowMoney1", code, 50m);
            // Returns the service's answer, the new order Id as a string on success or an empty
            // string on a refused payment.
            return client.ChongZhi(userInfo, new tpaidformainEntity { Code = code, Totalmoney = 100m },
                new ticketpaywayEntity { Code = code, Name = "微信" },
                new tPayInfoEntity { Id = payId, Code = code, Name = "微信", PayMoney = 100m },
                withLedger ? new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 100m } } : null,
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = 100m } },
                new List<tCardResCountEntity> { new tCardResCountEntity { Id = resId, Code = code, Cardno = code, AllowMoney1 = 150m } },
                out statusCode, out statusMessage);
        }

        /// <summary>
        /// One successful top-up: the order Id returned is the Orderno or OperateID of every row it
        /// writes, and the payment record's Orderno turns from 0 to that order, which is what later
        /// marks the payment as used.
        /// </summary>
        [Fact]
        public void TopUpWritesItsOrderLedgerStockAndPayWayAndTakesThePayment()
        {
            string code = NewCode();
            // Orderno 0 and DeletionStateCode 0: a payment not yet used nor refunded, the state
            // the service accepts.
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, 0, 0);
            string statusCode, statusMessage;

            string orderId = TopUp(code, payId, out statusCode, out statusMessage);

            // A top-up reports OKAdd, whereas the ticket sale forms below report OK.
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(Row("tpaidfor_main", code)["Id"].ToString(), orderId);
            // The order Id comes back as a string while the rows hold it as an int.
            int order = Convert.ToInt32(orderId);
            Assert.Equal(order, Row("ticketpayway", code)["Orderno"]);
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            Assert.Equal(order, Row("t_PayInfo", code)["Orderno"]);
            // The count holds the 150 passed in the entity, replacing the seeded 50.
            Assert.Equal(150m, Row("t_Card_ResCount", code)["AllowMoney1"]);
        }

        /// <summary>
        /// The two refused states: Orderno 7 means the payment is already linked to an order,
        /// DeletionStateCode 1 with Orderno 0 means it was refunded; each case has its own message.
        /// </summary>
        [Theory]
        [InlineData(7, 0, "移动支付已经被使用,需要重新支付才可售票")]
        [InlineData(0, 1, "该移动支付未使用，并已经退款,需要重新支付才可售票")]
        public void TopUpRefusesAPaymentUsedOrRefundedAndWritesNothing(int orderno, int deleted, string message)
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, orderno, deleted);
            string statusCode, statusMessage;

            // A refusal is not a fault: the call returns an empty string and leaves statusCode
            // empty, carrying the reason only in statusMessage.
            Assert.Equal(string.Empty, TopUp(code, payId, out statusCode, out statusMessage));

            Assert.Equal(string.Empty, statusCode);
            Assert.Equal(message, statusMessage);
            // No order is written and the seeded count keeps its 50, so the refusal comes before
            // any write.
            Assert.Null(Row("tpaidfor_main", code));
            Assert.Equal(50m, Row("t_Card_ResCount", code)["AllowMoney1"]);
        }

        /// <summary>
        /// The sale runs as one transaction: a fault after the order and pay way are written must
        /// leave neither behind.
        /// </summary>
        [Fact]
        public void TopUpFailingHalfwayIsRolledBack()
        {
            string code = NewCode();
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 100m, 0, 0);
            string statusCode, statusMessage;

            // no ledger list: the sale fails after its order and pay way are written
            Assert.ThrowsAny<FaultException>(() => TopUp(code, payId, out statusCode, out statusMessage, false));

            // Both the order and the pay way written before the failure are gone, and the payment
            // record's Orderno is still 0, so the same payment can be used again; ThrowsAny also
            // accepts derived faults such as FaultException<T>.
            Assert.Null(Row("tpaidfor_main", code));
            Assert.Null(Row("ticketpayway", code));
            Assert.Equal(0, Row("t_PayInfo", code)["Orderno"]);
        }

        /// <summary>
        /// A top-up refund writes its own negative order, the refund record and an audit bill
        /// pending, then is audited: passing only updates State and AuditState, while failing
        /// writes a new order that pays the 40 back.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TopUpRefundWritesItsOwnOrderAndAuditBillAndIsPassedOrReversed(bool pass)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            // The cash pay way needs its own code so Row can find its ticketpayway row apart from
            // the mobile one.
            string code = NewCode(), cash = code + "c";
            // Account record of the original payment: 100 paid, nothing returned yet; the refund
            // below sets RetMoney to 40.
            int accountId = Insert("t_Account_PayRecord", code, "Cardno,PayMoney,RetMoney", code, 100m, 0m);
            // Type 1 audit bill with AuditState 0, pending until one of the audit calls below.
            tNeedAuditBillEntity bill = new tNeedAuditBillEntity { Code = code, Cardno = code, Type = 1, AuditState = 0 };
            // Refund record for 40 with State 0; the audits set it to 1 (passed) or 2 (not
            // passed).
            tCZBackRecordEntity back = new tCZBackRecordEntity { Code = code, CardNO = code, BackMoney = 40m, State = 0 };
            // Each pay way maps to its payment record: the mobile one has a payment, so a
            // t_PayInfo row is written and linked to the pay way by Payid; the cash one maps to
            // null, so it gets a pay way row but no payment row.
            Dictionary<ticketpaywayEntity, tPayInfoEntity> pays = new Dictionary<ticketpaywayEntity, tPayInfoEntity>
            {
                { new ticketpaywayEntity { Code = code, Name = "微信" }, new tPayInfoEntity { Code = code, Name = "微信", PayMoney = -30m } },
                { new ticketpaywayEntity { Code = cash, Name = "现金" }, null },
            };
            string statusCode, statusMessage;

            // Arguments: account records to update, the audit bill, the refund record, the refund
            // order of -40, the pay ways, and ledger and split items of -40 for the card.
            string backId = client.ChongZhiBack(userInfo,
                new List<tAccountPayRecordEntity> { new tAccountPayRecordEntity { Id = accountId, Code = code, Cardno = code, PayMoney = 100m, RetMoney = 40m } },
                bill, back, new tpaidformainEntity { Code = code, Totalmoney = -40m }, pays,
                new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = -40m } },
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = -40m } },
                out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // The refund's own order, to which the refund record, ledger, split item, both pay
            // ways and the payment all point.
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow record = Row("t_CZBackRecord", code);
            // OrdernoCZCancel holds the order that made the refund.
            Assert.Equal(order, record["OrdernoCZCancel"]);
            // the answer is the refund record's key (tCZBackRecordManager), to which the audit bill is linked
            Assert.Equal(record["Id"].ToString(), backId);
            DataRow audit = Row("t_NeedAuditBill", code);
            // BillID ties the audit bill to the refund record's Id.
            Assert.Equal(record["Id"], audit["BillID"]);
            // RetMoney holds the 40 passed in the account entity.
            Assert.Equal(40m, Row("t_Account_PayRecord", code)["RetMoney"]);
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            DataRow payWay = Row("ticketpayway", code);
            Assert.Equal(order, payWay["Orderno"]);
            Assert.Equal(order, Row("ticketpayway", cash)["Orderno"]);
            DataRow pay = Row("t_PayInfo", code);
            // The payment links to the pay way written in the same call by Payid.
            Assert.Equal(payWay["Id"], pay["Payid"]);
            Assert.Equal(order, pay["Orderno"]);
            Assert.Null(Row("t_PayInfo", cash));

            // The audit calls need the Ids the refund wrote, so the test copies them from the rows
            // into the same bill and refund objects before setting the audit outcome (1 pass, 2
            // not pass).
            bill.Id = (int)audit["Id"];
            bill.BillID = (int)record["Id"];
            bill.AuditState = pass ? 1 : 2;
            back.Id = bill.BillID;
            back.State = pass ? 1 : 2;
            // The refund order written above goes back in, as the row holds it.
            back.OrdernoCZCancel = (int)order;
            if (pass)
            {
                // Passing writes no order, so the status is OKUpdate rather than OKAdd.
                client.ChongZhiBack_AuditPass(userInfo, bill, back, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            }
            else
            {
                // the refund is reversed by a new order that pays the money back
                string undo = NewCode();
                // The reversing call gets the account record with RetMoney back to 0, a new order
                // of +40 under its own code, a mobile pay way with no payment record, a +40 ledger
                // row and no split items.
                string undoId = client.ChongZhiBack_AuditNotPass(userInfo, bill, back,
                    new List<tAccountPayRecordEntity> { new tAccountPayRecordEntity { Id = accountId, Code = code, Cardno = code, PayMoney = 100m, RetMoney = 0m } },
                    new tpaidformainEntity { Code = undo, Totalmoney = 40m }, new Dictionary<ticketpaywayEntity, tPayInfoEntity> { { new ticketpaywayEntity { Code = undo, Name = "微信" }, null } },
                    new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = undo, Cardno = code, Rec_money = 40m } },
                    new List<tCardFTInPosItemEntity>(), out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                // Like ChongZhi, this returns the new order's Id, not the refund record's.
                Assert.Equal(Row("tpaidfor_main", undo)["Id"].ToString(), undoId);
                // OrdernoCZCancel2 records the reversing order beside the refund order in
                // OrdernoCZCancel.
                Assert.Equal(Convert.ToInt32(undoId), Row("t_CZBackRecord", code)["OrdernoCZCancel2"]);
                Assert.Equal(Convert.ToInt32(undoId), Row("ticketmoneyList", undo)["OperateID"]);
                // The account record's RetMoney returns to the 0 passed in.
                Assert.Equal(0m, Row("t_Account_PayRecord", code)["RetMoney"]);
            }
            // Both audit paths store State and AuditState as set on the entities above.
            Assert.Equal(pass ? 1 : 2, Row("t_CZBackRecord", code)["State"]);
            Assert.Equal(pass ? 1 : 2, Row("t_NeedAuditBill", code)["AuditState"]);
        }

        /// <summary>
        /// Adds a ticket kind with NeedParentID 0 and StockType 0 named by the test's unique code,
        /// then reads its Id back by that name; the name's uniqueness makes Rows[0] the row just
        /// added.
        /// </summary>
        private static int Kind(string name)
        {
            FrameworkDb.Query("INSERT INTO ticket_kind (Name, NeedParentID, StockType) VALUES (@p0, 0, 0)", name);
            return Convert.ToInt32(FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name = @p0", name).Rows[0][0]);
        }

        /// <summary>
        /// Seeds a CardStock row with Status 0 and sells one 80 ticket of the given kind on that
        /// card through one of four overloads: SaveNew3 when saveNew3 is set, else the seat-taking
        /// SaveNew2 when seats is non-null, else the mobile-bill SaveNew2 when a bill is given,
        /// else the plain SaveNew2. Earlier choices win, so the seat form ignores vipCards and the
        /// mobile bill.
        /// </summary>
        private string Sell(string code, int kind, int payId, out string statusCode, out string statusMessage, List<tVIPMemberCardEntity> vipCards = null, bool saveNew3 = false,
            tMobileBillMainEntity mobileBill = null, List<tActivitySessionSeatEntity> seats = null)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            int stockId = Insert("CardStock", code, "Cardno,Status", code, 0);
            // The seller differs from userInfo by MerchantID 1 and carries no UserName.
            BaseUserInfo seller = new BaseUserInfo { Id = userInfo.Id, RealName = userInfo.RealName, MerchantID = 1 };
            // Total, card price, split item and ledger row are all 80, so the sale balances.
            tpaidformainEntity main = new tpaidformainEntity { Code = code, Totalmoney = 80m, Dt = new DateTime(2026, 5, 1) };
            List<ticketpaywayEntity> payWays = new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = code, Name = "微信" } };
            // Only the Id and Code of the seeded payment record are passed.
            tPayInfoEntity pay = new tPayInfoEntity { Id = payId, Code = code };
            List<cardEntity> cards = new List<cardEntity> { new cardEntity { Code = code, Cardno = code, Kind_no = kind, VIPMode = 0, Price = 80m, Saletimes = 1 } };
            List<tCardFTInPosItemEntity> items = new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = code, Cardno = code, FTMoney = 80m } };
            List<ticketmoneyListEntity> ledger = new List<ticketmoneyListEntity> { new ticketmoneyListEntity { Code = code, Cardno = code, Rec_money = 80m } };
            List<tCardNoAndPeopleEntity> people = new List<tCardNoAndPeopleEntity> { new tCardNoAndPeopleEntity { Code = code, Cardno = code, IDNumber = code, Name = "游客" } };
            // The stock entity names the seeded row and passes Status 0; the sale test expects the
            // stored Status to be 1.
            List<CardStockEntity> stock = new List<CardStockEntity> { new CardStockEntity { Id = stockId, Code = code, Cardno = code, Status = 0 } };
            // No Id, so a new count row is expected for the card, allowing one use.
            List<tCardResCountEntity> counts = new List<tCardResCountEntity> { new tCardResCountEntity { Code = code, Cardno = code, KindNo = kind, AllowTimes1 = 1 } };
            // the seats go to SaveNew3 as counter seats and to the SaveNew2 that takes seats (SaveNew21)
            if (saveNew3)
                return client.SaveNew3(seller, main, payWays, pay, cards, items, ledger, people, stock, counts, new List<tcardsaledEntity>(), vipCards, null, null, null, null, seats, null, new List<CardBindEntity>(), out statusCode, out statusMessage);
            // Any non-null list, even an empty one, picks the seat-taking overload;
            // TicketSaleFormsWriteTheirLedgerMobileBillAndSeats relies on that.
            if (seats != null)
                return client.SaveNew2(seller, main, payWays, pay, cards, items, ledger, people, stock, seats, counts, new List<tcardsaledEntity>(), out statusCode, out statusMessage);
            // With a mobile bill the bill overload is used; otherwise the plain one with only the
            // VIP cards.
            return mobileBill != null
                ? client.SaveNew2(seller, main, payWays, pay, cards, items, ledger, people, stock, counts, new List<tcardsaledEntity>(), vipCards, mobileBill, out statusCode, out statusMessage)
                : client.SaveNew2(seller, main, payWays, pay, cards, items, ledger, people, stock, counts, new List<tcardsaledEntity>(), vipCards, out statusCode, out statusMessage);
        }

        /// <summary>
        /// Sells one ticket, checks every row linked to the sale order, then refunds it with
        /// BackTicket under a second code and checks the refund's rows.
        /// </summary>
        [Fact]
        public void TicketSaleWritesItsCardsStockAndPaymentAndIsRefundedByBackTicket()
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            // The refund order gets its own code; the card, people and count rows keep the sale's
            // code.
            string code = NewCode(), back = code + "b";
            int kind = Kind(code);
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0);
            string statusCode, statusMessage;

            string saleId = Sell(code, kind, payId, out statusCode, out statusMessage);

            // Ticket sales report OK, not the OKAdd of the top-up.
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            int order = (int)Row("tpaidfor_main", code)["Id"];
            Assert.Equal(order.ToString(), saleId);
            DataRow card = Row("card", code);
            Assert.Equal(order, card["Orderno"]);
            // Pay way, payment, count and stock all carry the sale order, and the stock's Status
            // has gone from 0 to 1.
            Assert.Equal(new object[] { order, order, order, order, 1 }, new[] { Row("ticketpayway", code)["Orderno"], Row("t_PayInfo", code)["Orderno"], Row("t_Card_ResCount", code)["Orderno"], Row("CardStock", code)["Orderno"], Row("CardStock", code)["Status"] });
            Assert.Equal(order, Row("ticketmoneyList", code)["OperateID"]);
            // The sale also writes the current-ledger table ticketmoneyList_Cur beside
            // ticketmoneyList.
            Assert.Equal(order, Row("ticketmoneyList_Cur", code)["OperateID"]);
            Assert.Equal(order, Row("t_CardFTInPosItem", code)["OperateID"]);
            // The split item's SaleDate is the Dt set on the order entity in Sell.
            Assert.Equal(new DateTime(2026, 5, 1), Row("t_CardFTInPosItem", code)["SaleDate"]);
            DataRow people = Row("t_CardNoAndPeople", code);
            // The visitor row is tied to the order, enabled and not deleted.
            Assert.Equal(new object[] { order, 1, 0 }, new[] { people["Orderno"], people["Enabled"], people["DeletionStateCode"] });

            // The count row's Id lets BackTicket update it instead of adding one.
            int resId = (int)Row("t_Card_ResCount", code)["Id"];
            string backCode, backMessage;

            // a refund to a mobile payment: its new payment record is linked to its pay way
            string backId = client.BackTicket(userInfo, new tpaidformainEntity { Code = back, Totalmoney = -80m },
                new Dictionary<ticketpaywayEntity, tPayInfoEntity> { { new ticketpaywayEntity { Code = back, Name = "微信" }, new tPayInfoEntity { Code = back, PayMoney = -80m } } },
                new List<cardEntity> { new cardEntity { Id = (int)card["Id"], Code = code, Cardno = code, Kind_no = kind, Orderno = order, Price = 80m } },
                new List<tbackticketEntity> { new tbackticketEntity { Code = back, Cardno = code, Kind_no = kind, Orderno = order, Saletimes = 1, Price = 80m } },
                new List<tCardFTInPosItemEntity> { new tCardFTInPosItemEntity { Code = back, Cardno = code, FTMoney = -80m } },
                new List<tCardResCountEntity> { new tCardResCountEntity { Id = resId, Code = code, Cardno = code, KindNo = kind, Orderno = order, AllowTimes1 = 0 } },
                out backCode, out backMessage);

            // BackTicket returns its own order's Id, like the sales.
            Assert.Equal(StatusCode.OK.ToString(), backCode);
            int backOrder = (int)Row("tpaidfor_main", back)["Id"];
            Assert.Equal(backOrder.ToString(), backId);
            // The sold card row, still under the sale code, now records the refund order in
            // BackTicketOrderno.
            Assert.Equal(backOrder, Row("card", code)["BackTicketOrderno"]);
            Assert.Equal(backOrder, Row("tbackticket", back)["OperateID"]);
            Assert.Equal(backOrder, Row("t_CardFTInPosItem", back)["OperateID"]);
            DataRow payWay = Row("ticketpayway", back);
            Assert.Equal(backOrder, payWay["Orderno"]);
            // The refund payment links to the refund's pay way and order and holds the -80 passed.
            Assert.Equal(new[] { payWay["Id"], backOrder, -80m }, new[] { Row("t_PayInfo", back)["Payid"], Row("t_PayInfo", back)["Orderno"], Row("t_PayInfo", back)["PayMoney"] });
            // The refund marks the visitor row deleted.
            Assert.Equal(1, Row("t_CardNoAndPeople", code)["DeletionStateCode"]);
            // The count takes the AllowTimes1 0 passed, so the ticket has no uses left.
            Assert.Equal(0, Row("t_Card_ResCount", code)["AllowTimes1"]);
        }

        /// <summary>
        /// The other sale forms: SaveNew21 keeps its ledger's current rows, the SaveNew2 given a mobile bill closes it, and SaveNew3 takes
        /// counter seats with no mobile bill.
        /// </summary>
        [Fact]
        public void TicketSaleFormsWriteTheirLedgerMobileBillAndSeats()
        {
            // Three codes so the three sales below keep their rows apart.
            string code = NewCode(), billCode = NewCode(), seatCode = NewCode();
            int kind = Kind(code);
            string statusCode, statusMessage;

            // An empty seat list is enough to select the seat-taking SaveNew2.
            Sell(code, kind, Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0), out statusCode, out statusMessage, seats: new List<tActivitySessionSeatEntity>());
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal(Row("tpaidfor_main", code)["Id"], Row("ticketmoneyList_Cur", code)["OperateID"]);

            // A pending mobile bill with JobType 1 for the second sale to close.
            int billId = Insert("tMobileBillMain", billCode, "JobType", 1);
            Sell(billCode, kind, Insert("t_PayInfo", billCode, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0), out statusCode, out statusMessage, mobileBill: new tMobileBillMainEntity { Id = billId, Code = billCode, JobType = 1 });
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // The bill records the sale order and a fixed description on success.
            Assert.Equal(new[] { Row("tpaidfor_main", billCode)["Id"], "成功" }, new[] { Row("tMobileBillMain", billCode)["Orderno"], Row("tMobileBillMain", billCode)["Description"] });

            // The seat is seeded directly with Id and Code both set to seatCode and BUsed 0; the
            // sale passes it with BUsed 3.
            FrameworkDb.Query("INSERT INTO tActivitySessionSeat (Id, Code, BUsed) VALUES (@p0, @p0, 0)", seatCode);
            Sell(seatCode, kind, Insert("t_PayInfo", seatCode, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0), out statusCode, out statusMessage, saveNew3: true, seats: new List<tActivitySessionSeatEntity> { new tActivitySessionSeatEntity { Id = seatCode, Code = seatCode, BUsed = 3 } });
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // The seat's Orderno is compared with the order Id as text, so that column is expected
            // to hold a string.
            Assert.Equal(Row("tpaidfor_main", seatCode)["Id"].ToString(), Row("tActivitySessionSeat", seatCode)["Orderno"]);
        }

        /// <summary>
        /// Orderno 9 marks the payment as already used, so the sale is refused; kind 0 is passed
        /// since the refusal comes before the card is used.
        /// </summary>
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
            // The stock row keeps Status 0, so the refusal wrote nothing.
            Assert.Equal(0, Row("CardStock", code)["Status"]);
        }

        /// <summary>
        /// A VIP card entity with no Id opens a new tVIPMemberCard row; the sold card stores that
        /// row's Id in APPID.
        /// </summary>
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
            // Both Orderno (opening order) and LastOrderno are the sale order for a card opened by
            // it.
            Assert.Equal(new[] { order, order }, new[] { vip["Orderno"], vip["LastOrderno"] });
            // APPID is compared as text against the new VIP card's Id.
            Assert.Equal(vip["Id"].ToString(), Row("card", code)["APPID"]);
        }

        /// <summary>
        /// Runs once through SaveNew2 and once through SaveNew3, since both write the VIP balance
        /// the same way.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TicketSaleFromAVipCardBalanceWritesItAndBackTicketSettlesTheCard(bool saveNew3)
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            // The VIP card and the refund order get their own codes derived from the sale code.
            string code = NewCode(), vip = code + "v", back = code + "b";
            int kind = Kind(code);
            int payId = Insert("t_PayInfo", code, "PayMoney,Orderno,DeletionStateCode", 80m, 0, 0);
            // A VIP card already holding 100, at version Vn 0.
            int vipId = Insert("tVIPMemberCard", vip, "Cardno,Kind_no,Paymoney,Givemoney,Balancemoney,Vn", vip, kind, 100m, 0m, 100m, 0);
            // Builds the VIP card entity for a given Vn and balance; the Vn passed must match the
            // stored one for the balance write to land.
            Func<int, decimal, List<tVIPMemberCardEntity>> card = (vn, balance) => new List<tVIPMemberCardEntity> { new tVIPMemberCardEntity
                { Id = vipId, Code = vip, Cardno = vip, Kind_no = kind, Paymoney = balance, Givemoney = 0m, Balancemoney = balance, AllPaymoney = 100m, AllGivemoney = 0m, Vn = vn } };
            string statusCode, statusMessage;

            // the balance is written with "where id =<Id>and Vn=<Vn>" (SaveNew2 / SaveNew3)
            Sell(code, kind, payId, out statusCode, out statusMessage, card(0, 20m), saveNew3);

            // The sale passes balance 20 (100 less the 80 ticket) and Vn 0; the stored card shows
            // 20, Vn advanced to 1, the sale as LastOrderno and Uploaded 2.
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            object order = Row("tpaidfor_main", code)["Id"];
            DataRow sold = Row("tVIPMemberCard", vip);
            Assert.Equal(new[] { 20m, 1, order, 2 }, new[] { sold["Balancemoney"], sold["Vn"], sold["LastOrderno"], sold["Uploaded"] });

            // Because the sale moved Vn to 1, the settling call must pass card(1, 20m). VIPMode 9
            // marks the card entry as the VIP card; pays and most optional arguments are null.
            client.BackTicket(userInfo, new tpaidformainEntity { Code = back, Totalmoney = -20m }, null,
                new List<cardEntity> { new cardEntity { Code = vip, Cardno = vip, Kind_no = kind, VIPMode = 9 } }, new List<tbackticketEntity>(), new List<tCardFTInPosItemEntity>(), new List<tCardResCountEntity>(),
                null, null, card(1, 20m), null, null, null, null, null, null, new List<tShopCountRecordEntity>(), new List<分账账户变更>(), out statusCode, out statusMessage);

            // BackTicket of the VIP card settles it: its balance is paid out and the card closed
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // Settling pays out the 20 left: balance 0, State 4, Vn 2 and the refund as
            // LastOrderno.
            object backOrder = Row("tpaidfor_main", back)["Id"];
            DataRow settled = Row("tVIPMemberCard", vip);
            Assert.Equal(new[] { 0m, 4, 2, backOrder }, new[] { settled["Balancemoney"], settled["State"], settled["Vn"], settled["LastOrderno"] });
            // The payout appears as a -20 ledger row on the VIP card number under the refund
            // order.
            Assert.Equal(-20m, FrameworkDb.Query("SELECT Rec_money FROM ticketmoneyList WHERE Cardno = @p0 AND OperateID = @p1", vip, backOrder).Rows[0][0]);
        }

        /// <summary>
        /// Refunding a reservation only updates its sale bill: State goes from the seeded 1 to the
        /// 0 passed, with no cards or money.
        /// </summary>
        [Fact]
        public void BackTicketOfAReservationWritesItsSaleBill()
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            string code = NewCode();
            int saleId = Insert("tb_ticketsale", code, "State", 1);
            string statusCode, statusMessage;

            client.BackTicket(userInfo, new tpaidformainEntity { Code = code + "b", Totalmoney = 0m }, null, new List<cardEntity>(), new List<tbackticketEntity>(), new List<tCardFTInPosItemEntity>(),
                new List<tCardResCountEntity>(), new tbticketsaleEntity { Id = saleId, Code = code, State = 0 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal(0, Row("tb_ticketsale", code)["State"]);
        }

        /// <summary>
        /// Refunding a top-up of an existing VIP card removes only that top-up, unlike the settling
        /// refund above.
        /// </summary>
        [Fact]
        public void BackTicketOfAVipCardTopUpTakesOnlyItsMoneyOffTheCard()
        {
            ItpaidformainService client = host.Client<ItpaidformainService>("tpaidformainService");
            string vip = NewCode(), back = vip + "b";
            int kind = Kind(vip);
            // Card opened by order 7 and holding 150 in total, of which 50 came from the later
            // top-up.
            int vipId = Insert("tVIPMemberCard", vip, "Cardno,Kind_no,Orderno,Paymoney,Givemoney,Balancemoney,AllPaymoney,AllGivemoney,Vn", vip, kind, 7, 150m, 0m, 150m, 150m, 0m, 0);
            string statusCode, statusMessage;

            // the card was opened by order 7; order 8 topped it up with 50
            client.BackTicket(userInfo, new tpaidformainEntity { Code = back, Totalmoney = -50m }, null,
                new List<cardEntity> { new cardEntity { Code = vip, Cardno = vip, Kind_no = kind, VIPMode = 9, Orderno = 8, Lastmoney = 50m, Lastmoney2 = 0m } }, new List<tbackticketEntity>(), new List<tCardFTInPosItemEntity>(), new List<tCardResCountEntity>(),
                null, null, new List<tVIPMemberCardEntity> { new tVIPMemberCardEntity { Id = vipId, Code = vip, Cardno = vip, Kind_no = kind, Orderno = 7, Paymoney = 150m, Givemoney = 0m, Balancemoney = 150m, AllPaymoney = 150m, AllGivemoney = 0m, Vn = 0 } },
                null, null, null, null, null, null, new List<tShopCountRecordEntity>(), new List<分账账户变更>(), out statusCode, out statusMessage);

            // The card entry's Orderno 8 differs from the VIP card's opening Orderno 7, and its
            // Lastmoney of 50 is what comes off.
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            DataRow card = Row("tVIPMemberCard", vip);
            // 150 - 50 leaves 100 in both Balancemoney and Paymoney, and Vn advances from 0 to 1.
            Assert.Equal(new object[] { 100m, 100m, 1 }, new[] { card["Balancemoney"], card["Paymoney"], card["Vn"] });
            // State is not 4, so the card stays open rather than being settled.
            Assert.NotEqual(4, card["State"]);
        }

        /// <summary>
        /// One SaveNew3 call covering three cards: an insured ward of the first kind, one of the
        /// second kind, and an adult of the first kind with its own count row and new VIP card.
        /// </summary>
        [Fact]
        public void TicketSaleOfAnInsuredCardNeedingAGuardianInsuresTheGuardianCountsTheDaysSaleAndLinksEachCardsOwnRecords()
        {
            // today uses the yyyy-MM-dd form the day-sale rows are keyed by.
            string code = NewCode(), ward = code + "w", guardian = code + "g", today = DateTime.Now.ToString("yyyy-MM-dd");
            // Both kinds need a guardian (NeedParentID 1); their StockType 1 and 2 are the two
            // types counted in t_daysale.
            FrameworkDb.Query("INSERT INTO ticket_kind (Name, NeedParentID, StockType) VALUES (@p0, 1, 1), (@p1, 1, 2)", code, code + "2");
            // ORDER BY Id puts the first inserted kind in kinds[0], relying on Ids growing in
            // insert order.
            int[] kinds = FrameworkDb.Query("SELECT Id FROM ticket_kind WHERE Name IN (@p0, @p1) ORDER BY Id", code, code + "2").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
            // The guardian, with no ParentID.
            FrameworkDb.Query("INSERT INTO BaseStaffNew (IDNumber, Name, DeletionStateCode) VALUES (@p0, '监护人', 0)", guardian);
            // The ward, whose ParentID is the guardian's Id, found through the INSERT ... SELECT
            // on the guardian's Id number.
            FrameworkDb.Query("INSERT INTO BaseStaffNew (IDNumber, Name, ParentID, DeletionStateCode) SELECT @p0, '孩子', Id, 0 FROM BaseStaffNew WHERE IDNumber = @p1", ward, guardian);
            // kinds[0] already has 5 sold today; kinds[1] has no row.
            FrameworkDb.Query("INSERT INTO t_daysale (kindno, saledate, salecount, DeletionStateCode) VALUES (@p0, @p1, 5, 0)", kinds[0], today);
            DateTime day = new DateTime(2026, 6, 1);
            string statusCode, statusMessage;

            // No pay ways and a null payment; only the third card has a count row and a VIP card,
            // while the mobile bill details sell 2 of kinds[0] and 3 of kinds[1].
            string saleId = host.Client<ItpaidformainService>("tpaidformainService").SaveNew3(new BaseUserInfo { Id = userInfo.Id, RealName = userInfo.RealName, MerchantID = 1 },
                new tpaidformainEntity { Code = code, Totalmoney = 100m, Dt = day }, new List<ticketpaywayEntity>(), null,
                new List<cardEntity>
                {
                    new cardEntity { Code = code, Cardno = code, Kind_no = kinds[0], BBaoXian = 1, Idnolist = ward, Idnamelist = "孩子", Price = 60m, Usedate = day, Bodate = day, Makedate = day },
                    new cardEntity { Code = code + "2", Cardno = code + "2", Kind_no = kinds[1], Price = 40m },
                    new cardEntity { Code = code + "3", Cardno = code + "3", Kind_no = kinds[0], Idnolist = code + "i", Idnamelist = "成人", Price = 60m },
                },
                new List<tCardFTInPosItemEntity>(), new List<ticketmoneyListEntity>(), new List<tCardNoAndPeopleEntity>(), new List<CardStockEntity>(),
                new List<tCardResCountEntity> { new tCardResCountEntity { Code = code + "3", Cardno = code + "3", KindNo = kinds[0], AllowTimes1 = 1 } }, new List<tcardsaledEntity>(),
                new List<tVIPMemberCardEntity> { new tVIPMemberCardEntity { Code = code + "3", Cardno = code + "3", Kind_no = kinds[0], Paymoney = 60m, Givemoney = 0m, Balancemoney = 60m, Vn = 0 } }, null, null,
                new List<tMobileBillDetailEntity> { new tMobileBillDetailEntity { Kind_no = kinds[0], Salenum = 2 }, new tMobileBillDetailEntity { Kind_no = kinds[1], Salenum = 3 } },
                null, null, null, new List<CardBindEntity>(), out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // The answer is again the order Id.
            Assert.Equal(Row("tpaidfor_main", code)["Id"].ToString(), saleId);
            // the second card of the first kind keeps its own people on its count and its own new VIP card
            Assert.Equal(code + "i", Row("t_Card_ResCount", code + "3")["Idnolist"]);
            // The first card has no VIP card, so its APPID reads as empty text; the third holds
            // its new VIP card's Id.
            Assert.Equal(new[] { "", Row("tVIPMemberCard", code + "3")["Id"].ToString() }, new[] { Row("card", code)["APPID"].ToString(), Row("card", code + "3")["APPID"].ToString() });
            // the ward's guardian, found in BaseStaffNew(nolock), is insured in the ward's place
            DataRow insured = FrameworkDb.Query("SELECT * FROM card_BiaoXian WHERE Cardno = @p0", code).Rows[0];
            // Idno and Idname hold the guardian, Idno2 and Idname2 the ward.
            Assert.Equal(new object[] { guardian, "监护人", ward, "孩子" }, new[] { insured["Idno"], insured["Idname"], insured["Idno2"], insured["Idname2"] });
            // the day's sales of kinds of stock type 1 and 2 are counted on today's row (convert(varchar(10),getdate(),21))
            DataTable sales = FrameworkDb.Query("SELECT salecount FROM t_daysale WHERE saledate = @p0 AND kindno IN (@p1, @p2) ORDER BY kindno", today, kinds[0], kinds[1]);
            // kinds[0] goes from 5 to 7 (its detail's Salenum 2 added); kinds[1] has a new row
            // with 3.
            Assert.Equal(new object[] { 7, 3 }, new[] { sales.Rows[0][0], sales.Rows[1][0] });
        }
    }
}
