/*
 * Runs the one-card service operations end to end through the clients of a shared
 * CardsAndLockersHost and checks what they leave in the database. The operations cover catering
 * orders, mobile-pay splits, merchants, card stock, cards, lockers and locker rights. Each test
 * seeds rows directly with FrameworkDb.Query or NewRow, calls one or more service operations as
 * the shared user, then reads the tables back with Count and Row. It checks the stored values, the
 * generated ids the service copies from one table to another, and that a failing multi-row call
 * leaves none of its rows behind. All tests in the collection share one host and so one database,
 * so every row a test creates carries a GUID-based id or code and every check filters on those
 * values. Positional parameters @p0, @p1 and so on bind to the values passed to FrameworkDb.Query,
 * in order.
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

namespace Enterprise.Tests.OneCardCardsAndLockers
{
    /// <summary>
    /// The services' own business operations through the host: catering orders and their return, mobile-pay splits,
    /// merchants, card stock, cards, locker rights.
    /// </summary>
    [Collection("OneCardCardsAndLockersHost")]
    public class BusinessJobsTests
    {
        /// <summary>
        /// The collection fixture xUnit injects; every test in the "OneCardCardsAndLockersHost"
        /// collection gets the same instance, and Client&lt;T&gt;(name) hands out a client for the
        /// service registered under that name.
        /// </summary>
        private readonly CardsAndLockersHost host;
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own user
        /// from CardsAndLockersHost.User(). A test that changes a user, as the log test does with
        /// MerchantID, builds a separate one instead of touching this field.
        /// </summary>
        private readonly BaseUserInfo user = CardsAndLockersHost.User();

        /// <summary>
        /// Stores the injected fixture; no per-test database setup happens here, because each test
        /// creates the rows it needs.
        /// </summary>
        public BusinessJobsTests(CardsAndLockersHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A full 36-character GUID with hyphens, used where the test itself supplies a string
        /// primary key, such as catering bills, catering details and mobile-pay rows.
        /// </summary>
        private static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// "J" followed by the first 12 hex digits of a hyphen-free GUID, 13 characters in all, for
        /// example "J" plus "3f9a0c…" cut to twelve. It keeps codes and card numbers distinct
        /// across tests that share one database. Values the service numbers itself are read back
        /// from the table instead of taken from here, because only those parse as integers.
        /// </summary>
        private static string NewCode()
        {
            return "J" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// Converts the first cell of the first row to int. It suits COUNT(*) queries, which always
        /// return exactly one row, even when nothing matches.
        /// </summary>
        private static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(FrameworkDb.Query(sql, values).Rows[0][0]);
        }

        /// <summary>
        /// Takes the first row of the result, so a query that matches nothing throws instead of
        /// returning a value. Many tests rely on that as an implicit check that the row exists.
        /// </summary>
        private static DataRow Row(string sql, params object[] values)
        {
            return FrameworkDb.Query(sql, values).Rows[0];
        }

        /// <summary>
        /// Inserts a dining table with State 0 and Icount 4 under a fresh code, then looks up the
        /// Id the database gave it by that code. State starts at 0 so a later State 1 can only come
        /// from the service writing the table entity it was passed.
        /// </summary>
        private int NewTable(string code)
        {
            FrameworkDb.Query("INSERT INTO CanYinTable (Code, Name, State, Icount, DeletionStateCode, Enabled, SortCode) VALUES (@p0, '一号桌', 0, 4, 0, 1, 1)", code);
            // The code is unique per call, so this lookup finds exactly the row just inserted.
            return Convert.ToInt32(Row("SELECT Id FROM CanYinTable WHERE Code = @p0", code)[0]);
        }

        /// <summary>
        /// Saves one order as a main bill, two dishes, one table record and the changed dining
        /// table in a single Add, then checks each table. The dining table was inserted with State
        /// 0 and no MainID, so seeing State 1 and the bill's id afterwards shows the service wrote
        /// the table entity it received.
        /// </summary>
        [Fact]
        public void CateringOrderSavesMainDetailsTableRecordAndTakesTheTable()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string tableCode = NewCode();
            int tableId = NewTable(tableCode);
            string mainId = NewId();
            // WillMoney 58 matches the dish lines: 28 × 1 plus 15 × 2 gives 28 + 30 = 58. The
            // check below reads the value back from CateringMain.
            var main = new CateringMainEntity { Id = mainId, Code = NewCode(), State = 1, CountPeople = 3, WillMoney = 58m, DeletionStateCode = 0, Enabled = 1 };
            var details = new List<CateringDetailEntity>
            {
                new CateringDetailEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), Name = "宫保鸡丁", Price = 28m, SaleCount = 1, WillMoney = 28m, DeletionStateCode = 0 },
                new CateringDetailEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), Name = "米饭", Price = 15m, SaleCount = 2, WillMoney = 30m, DeletionStateCode = 0 }
            };
            var records = new List<CateringTableRcordEntity> { new CateringTableRcordEntity { Id = NewId(), MainBill = mainId, TableID = tableId.ToString(), CountPeople = 3, DeletionStateCode = 0 } };
            // This entity carries the state the order should leave the table in: State 1, MainID
            // set to the new bill and 3 people. Its Id is the real row id, so the service updates
            // the seeded row instead of adding one.
            var tables = new List<CanYinTableEntity> { new CanYinTableEntity { Id = tableId, Code = tableCode, Name = "一号桌", State = 1, Icount = 4, MainID = mainId, Peoplecount = 3, DeletionStateCode = 0, Enabled = 1, SortCode = 1 } };
            string statusCode, statusMessage;

            client.Add(user, main, details, tables, records, out statusCode, out statusMessage);

            // Status codes cross the service boundary as strings, so the expected enum value is
            // compared through ToString().
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(58m, Convert.ToDecimal(Row("SELECT WillMoney FROM CateringMain WHERE Id = @p0", mainId)[0]));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM CateringDetail WHERE MainBill = @p0", mainId));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CateringTableRcord WHERE MainBill = @p0", mainId));
            DataRow table = Row("SELECT State, MainID, Peoplecount FROM CanYinTable WHERE Id = @p0", tableId);
            Assert.Equal(1, Convert.ToInt32(table["State"]));
            Assert.Equal(mainId, table["MainID"]);
        }

        /// <summary>
        /// Both dish lines carry the same Id, so the second insert is expected to fail after the
        /// main bill and the first dish were already written. The checks then require that neither
        /// row remains. In other words, the test expects Add to undo the whole order when any part
        /// of it fails.
        /// </summary>
        [Fact]
        public void CateringOrderThatFailsPartWayLeavesNothingBehind()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string mainId = NewId();
            string detailId = NewId();
            var details = new List<CateringDetailEntity>
            {
                new CateringDetailEntity { Id = detailId, MainBill = mainId, Name = "茶", Price = 5m, SaleCount = 1 },
                new CateringDetailEntity { Id = detailId, MainBill = mainId, Name = "茶", Price = 5m, SaleCount = 1 }
            };
            string statusCode, statusMessage;

            // Failures inside the service reach the client as a FaultException. ThrowsAny also
            // accepts derived types such as FaultException<T>, whichever one the host produces.
            Assert.ThrowsAny<FaultException>(() => client.Add(user, new CateringMainEntity { Id = mainId, Code = NewCode() }, details,
                new List<CanYinTableEntity>(), new List<CateringTableRcordEntity>(), out statusCode, out statusMessage));

            // Counts by the bill id the test generated, so a zero here means the main row written
            // before the failing dish was rolled back.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CateringMain WHERE Id = @p0", mainId));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CateringDetail WHERE MainBill = @p0", mainId));
        }

        /// <summary>
        /// A two-step dish return. The order is first saved with one fish at 2 × 60 = 120. The same
        /// detail entity is then cut to 1 × 60 and tagged with a BackOrderno, and Update2 saves it
        /// together with a raw statement that lowers the bill to 60. Last, the return itself is
        /// stored through the detail-back service. The checks cover all three effects, and the
        /// BackOrderno ties the updated detail to the return record.
        /// </summary>
        [Fact]
        public void CateringReturnUpdatesTheDetailRunsItsStatementsAndKeepsTheReturnRecord()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string mainId = NewId();
            var detail = new CateringDetailEntity { Id = NewId(), Code = NewCode(), MainBill = mainId, Name = "鱼", Price = 60m, SaleCount = 2, WillMoney = 120m, BillState = 0, DeletionStateCode = 0 };
            string statusCode, statusMessage;
            client.Add(user, new CateringMainEntity { Id = mainId, Code = NewCode(), State = 1, WillMoney = 120m }, new List<CateringDetailEntity> { detail },
                new List<CanYinTableEntity>(), new List<CateringTableRcordEntity>(), out statusCode, out statusMessage);

            string backOrderno = NewCode();
            // The entity from the Add is reused and changed in place, so Update2 receives the same
            // Id and updates the existing detail row instead of inserting another.
            detail.SaleCount = 1;
            detail.WillMoney = 60m;
            detail.BackOrderno = backOrderno;
            // Update2 runs caller-supplied SQL text as given. The bill id is spliced into the
            // statement inside quotes; it is a GUID, so it contains no quote character.
            client.Update2(user, new List<string> { "UPDATE CateringMain SET WillMoney = 60 WHERE Id = '" + mainId + "'" },
                new List<CateringDetailEntity> { detail }, out statusCode, out statusMessage);
            ICateringDetailBackService backs = host.Client<ICateringDetailBackService>("CateringDetailBackService");
            string backId = NewId();
            backs.Add(user, new CateringDetailBackEntity { Id = backId, Code = NewCode(), MainBill = mainId, Name = "鱼", Price = 60m, SaleCount = 1, BackOrderno = backOrderno, DeletionStateCode = 0 }, out statusCode, out statusMessage);

            // statusCode was last written by backs.Add, so this checks the return record's own
            // save, not the earlier Update2.
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow row = Row("SELECT SaleCount, WillMoney, BackOrderno FROM CateringDetail WHERE Id = @p0", detail.Id);
            Assert.Equal(1, Convert.ToInt32(row["SaleCount"]));
            Assert.Equal(backOrderno, row["BackOrderno"]);
            Assert.Equal(60m, Convert.ToDecimal(Row("SELECT WillMoney FROM CateringMain WHERE Id = @p0", mainId)[0]));
            // Reads the return back through the service by its id, so the BackOrderno also
            // survives the entity mapping on the way out.
            Assert.Equal(backOrderno, backs.GetEntity(user, backId).BackOrderno);
        }

        /// <summary>
        /// Builds a payment of 100 split 70 and 30 across two accounts. It checks the main row and
        /// that the split lines still add up to 100. A second build that reuses one Id for both
        /// split lines must then fail and leave no main row for its new id.
        /// </summary>
        [Fact]
        public void MobilePaySplitBuildsTheMainRowWithItsSplitsAndRollsBackAFailedOne()
        {
            IMobilePaySplitMainService client = host.Client<IMobilePaySplitMainService>("MobilePaySplitMainService");
            string mainId = NewId();
            var splits = new List<MobilePaySplitDetailEntity>
            {
                new MobilePaySplitDetailEntity { Id = NewId(), Transaction_id = mainId, Account = "商户甲", AllMoney = 100m, BillMoney = 70m, Rate = 0.7m },
                new MobilePaySplitDetailEntity { Id = NewId(), Transaction_id = mainId, Account = "商户乙", AllMoney = 100m, BillMoney = 30m, Rate = 0.3m }
            };
            string statusCode, statusMessage;

            // The main row's Id and Transaction_id are both set to mainId. The split lines point
            // at it through Transaction_id, which is how the SUM below finds them.
            client.BuildFenZhan(user, new MobilePaySplitMainEntity { Id = mainId, Transaction_id = mainId, AllMoney = 100m, PayID = 3, Orderno = 9 }, splits, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(100m, Convert.ToDecimal(Row("SELECT AllMoney FROM MobilePaySplitMain WHERE Id = @p0", mainId)[0]));
            // SUM returns a single row with the total: 70 + 30 = 100.
            Assert.Equal(100m, Convert.ToDecimal(Row("SELECT SUM(BillMoney) FROM MobilePaySplitDetail WHERE Transaction_id = @p0", mainId)[0]));

            string failedId = NewId();
            // Chained assignment runs right to left. One fresh id goes to splits[0] and the same
            // value to splits[1], so the two new lines collide and the second insert is expected
            // to fail.
            splits[1].Id = splits[0].Id = NewId();
            // The failing build uses a new main id. The check then shows that its main row,
            // written before the split lines, did not stay.
            Assert.ThrowsAny<FaultException>(() => client.BuildFenZhan(user, new MobilePaySplitMainEntity { Id = failedId, AllMoney = 100m }, splits, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM MobilePaySplitMain WHERE Id = @p0", failedId));
        }

        /// <summary>
        /// AddWithCheck and UpdateWithCheck refuse a merchant name that another merchant already
        /// holds. They report the refusal through the out parameters, or through a 0 return from
        /// the update, instead of throwing. A rename to a free name still goes through and saves
        /// the other fields it carries.
        /// </summary>
        [Fact]
        public void MerchantAddAndUpdateRefuseANameThatIsTaken()
        {
            IMerchantInfoService client = host.Client<IMerchantInfoService>("MerchantInfoService");
            string name = "商户" + NewCode();
            string statusCode, statusMessage;

            client.AddWithCheck(user, new MerchantInfoEntity { Code = NewCode(), Name = name, MerchanTel = "123", DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // Same name, different code. The expected outcome is the refusal message with an empty
            // statusCode and no second row, which the three following asserts check.
            client.AddWithCheck(user, new MerchantInfoEntity { Code = NewCode(), Name = name }, out statusCode, out statusMessage);
            Assert.Equal("名称已存在", statusMessage);
            Assert.Equal(string.Empty, statusCode);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM MerchantInfo WHERE Name = @p0", name));

            string otherCode = NewCode();
            // A second merchant whose name is the taken one plus one extra character, so it does
            // not clash. It is fetched back by code so the update below carries its real Id and
            // stored fields.
            client.AddWithCheck(user, new MerchantInfoEntity { Code = otherCode, Name = name + "乙" }, out statusCode, out statusMessage);
            MerchantInfoEntity other = client.GetEntityByCode(user, otherCode);
            other.Name = name;
            // A 0 return means no row was updated. The name now equals the first merchant's, so
            // the check refuses it.
            Assert.Equal(0, client.UpdateWithCheck(user, other, out statusCode, out statusMessage));
            Assert.Equal("名称已存在", statusMessage);
            other.Name = name + "丙";
            other.MerchanTel = "456";
            // With a fresh name the update returns 1 and also saves the changed telephone, which
            // the next line reads back from the table.
            Assert.Equal(1, client.UpdateWithCheck(user, other, out statusCode, out statusMessage));
            Assert.Equal("456", Row("SELECT MerchanTel FROM MerchantInfo WHERE Code = @p0", otherCode)[0]);
        }

        /// <summary>
        /// Merchants and channel tickets added without a Code are given one by the service. The
        /// test adds two of each and checks that the second code is the first plus one, for example
        /// "41" then "42". int.Parse requires the service's codes to be plain integers.
        /// </summary>
        [Fact]
        public void MerchantAndChannelTicketAddedWithoutACodeTakeTheNextCode()
        {
            IMerchantInfoService merchants = host.Client<IMerchantInfoService>("MerchantInfoService");
            IMerchant_TicketService tickets = host.Client<IMerchant_TicketService>("Merchant_TicketService");
            string statusCode, statusMessage;
            // Both lambdas read the stored Code by the Id that AddWithCheck returns as a string.
            // This works because the tables' Id values compare equal to that text in the query.
            Func<string, string> merchantCode = id => Row("SELECT Code FROM MerchantInfo WHERE Id = @p0", id)[0].ToString();
            Func<string, string> ticketCode = id => Row("SELECT Code FROM Merchant_Ticket WHERE Id = @p0", id)[0].ToString();

            string merchant = merchants.AddWithCheck(user, new MerchantInfoEntity { Name = NewCode() }, out statusCode, out statusMessage);
            string nextMerchant = merchants.AddWithCheck(user, new MerchantInfoEntity { Name = NewCode() }, out statusCode, out statusMessage);
            string ticket = tickets.AddWithCheck(user, new Merchant_TicketEntity { Name = NewCode() }, out statusCode, out statusMessage);
            string nextTicket = tickets.AddWithCheck(user, new Merchant_TicketEntity { Name = NewCode() }, out statusCode, out statusMessage);

            // statusCode holds the result of the last ticket add. For this call the expected value
            // is OK, not OKAdd as in most other adds.
            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal((int.Parse(merchantCode(merchant)) + 1).ToString(), merchantCode(nextMerchant));
            Assert.Equal((int.Parse(ticketCode(ticket)) + 1).ToString(), ticketCode(nextTicket));
        }

        /// <summary>
        /// SetDeletedNew marks the merchant and every channel ticket under it as deleted. The rows
        /// stay in place with DeletionStateCode 1, which is why the checks read that column instead
        /// of counting rows.
        /// </summary>
        [Fact]
        public void MerchantSetDeletedNewDeletesTheMerchantAndItsChannelTickets()
        {
            IMerchantInfoService client = host.Client<IMerchantInfoService>("MerchantInfoService");
            string code = NewCode();
            // Inserts the merchant with the same value as Code and Name and DeletionStateCode 0,
            // so a 1 afterwards can only come from the call under test.
            int merchantId = NewRow("MerchantInfo", "Code, Name, DeletionStateCode", code, code, 0);
            // Two ticket rows in one INSERT, both using @p0 and @p1 again. Parentid links them to
            // the merchant just made, and the count below expects both to be marked.
            FrameworkDb.Query("INSERT INTO Merchant_Ticket (Code, Parentid, DeletionStateCode) VALUES (@p0, @p1, 0), (@p0, @p1, 0)", code, merchantId);

            // The return is 1 for the one merchant; the tickets are counted separately below.
            Assert.Equal(1, client.SetDeletedNew(user, merchantId.ToString()));

            Assert.Equal(1, Convert.ToInt32(Row("SELECT DeletionStateCode FROM MerchantInfo WHERE Id = @p0", merchantId)[0]));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Merchant_Ticket WHERE Parentid = @p0 AND DeletionStateCode = 1", merchantId));
        }

        /// <summary>
        /// Adds two stock cards in one batch, finds the second by card number with its logic number
        /// and kind intact, then hands it out with LingPiao together with its record line. Only the
        /// card passed in changes status; the first card stays at 0.
        /// </summary>
        [Fact]
        public void CardStockComesInTogetherIsFoundByCardnoAndIsHandedOutWithItsRecord()
        {
            ICardStockService client = host.Client<ICardStockService>("CardStockService");
            string cardno1 = NewCode(), cardno2 = NewCode();
            string statusCode, statusMessage;

            client.BatchAdd(user, new List<CardStockEntity>
            {
                new CardStockEntity { Code = cardno1, Cardno = cardno1, LogicCode = "000101", Kind_no = 5, Status = 0, DeletionStateCode = 0, Enabled = 1 },
                new CardStockEntity { Code = cardno2, Cardno = cardno2, LogicCode = "000102", Kind_no = 5, Status = 0, DeletionStateCode = 0, Enabled = 1 }
            }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // Fetching the entity back means the update below carries every stored field, with
            // only Status changed.
            CardStockEntity stock = client.GetEntityByCardno(user, cardno2);
            Assert.Equal("000102", stock.LogicCode);
            Assert.Equal(5, stock.Kind_no);

            stock.Status = 1;
            // The m3detail line carries the receiving person's name in M_outuser, and the next
            // checks find it by card number in the m3_detail table.
            client.LingPiao(user, new List<CardStockEntity> { stock }, new List<m3detailEntity> { new m3detailEntity { Cardno = cardno2, CardType = 5, M_outuser = "领用人" } }, out statusCode, out statusMessage);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM CardStock WHERE Cardno = @p0", cardno2)[0]));
            Assert.Equal("领用人", Row("SELECT M_outuser FROM m3_detail WHERE Cardno = @p0", cardno2)[0]);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM CardStock WHERE Cardno = @p0", cardno1)[0]));
        }

        /// <summary>
        /// Two stock cards share one card number, and the second also has a 300-character Name, so
        /// the batch is expected to fail on it. The zero count by card number then requires that
        /// the first card, already inserted, was taken back too.
        /// </summary>
        [Fact]
        public void CardStockBatchThatFailsPartWayAddsNone()
        {
            ICardStockService client = host.Client<ICardStockService>("CardStockService");
            string cardno = NewCode();
            string statusCode, statusMessage;

            Assert.ThrowsAny<FaultException>(() => client.BatchAdd(user, new List<CardStockEntity>
            {
                new CardStockEntity { Code = cardno, Cardno = cardno },
                new CardStockEntity { Code = cardno, Cardno = cardno, Name = new string('长', 300) }
            }, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CardStock WHERE Cardno = @p0", cardno));
        }

        /// <summary>
        /// GetNextLogicCardno answers one more than the highest logic number in stock, as a
        /// six-digit string. The test stores a row holding the number it was just offered and
        /// expects the next call to move on by one.
        /// </summary>
        [Fact]
        public void CardStockNextLogicNumberFollowsTheHighestOne()
        {
            ICardStockService client = host.Client<ICardStockService>("CardStockService");
            string next = client.GetNextLogicCardno(user);
            // NewRow needs Code as the first column. LogicCode gets the offered number, which is
            // now the highest in the table.
            NewRow("CardStock", "Code, LogicCode", NewCode(), next);

            // D6 pads to six digits. For example "000099" parses to 99, plus one gives 100, and
            // that formats as "000100".
            Assert.Equal((int.Parse(next) + 1).ToString("D6"), client.GetNextLogicCardno(user));
        }
    

        /// <summary>
        /// One Add overload both creates and updates a locker use. With no Id it adds the main use
        /// and its detail, takes the locker for the card and links it to the use. With the stored
        /// Ids it updates those same rows. Id 0 counts as no Id, so that call adds again.
        /// </summary>
        [Fact]
        public void LockerUseTakesALockerForACardAndUpdatesItOnTheSecondCall()
        {
            ILockerUseMainService client = host.Client<ILockerUseMainService>("LockerUseMainService");
            string lockerCode = NewCode(), cardno = NewCode();
            // The locker starts free, with Status 0 and no card, so Status 1 and the card number
            // afterwards come from the locker entity passed to Add.
            FrameworkDb.Query("INSERT INTO tequip_detail (Code, Name, Lockerid, Status, DeletionStateCode, Enabled) VALUES (@p0, '柜门1', 7, 0, 0, 1)", lockerCode);
            int equipId = Convert.ToInt32(Row("SELECT Id FROM tequip_detail WHERE Code = @p0", lockerCode)[0]);
            var equip = new tequipdetailEntity { Id = equipId, Code = lockerCode, Name = "柜门1", Lockerid = 7, Status = 1, Cardno = cardno, DeletionStateCode = 0, Enabled = 1 };
            var use = new LockerUseMainEntity { Code = NewCode(), Cardno = cardno, LockerID = 7, Tequip_detail_Id = equipId, UserCount = 1, Status = 1, DeletionStateCode = 0 };
            var detail = new LockerUseDetaiEntity { Name = "寄存", Cardno = cardno, LockerID = 7, Tequip_detail_Id = equipId, IDNumber = "ID" + cardno, DeletionStateCode = 0 };
            string statusCode, statusMessage;

            client.Add(user, equip, use, detail, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow locker = Row("SELECT Status, Cardno, RentPlanID FROM tequip_detail WHERE Id = @p0", equipId);
            Assert.Equal(1, Convert.ToInt32(locker["Status"]));
            Assert.Equal(cardno, locker["Cardno"]);
            DataRow main = Row("SELECT Id, Status FROM LockerUseMain WHERE Cardno = @p0", cardno);
            // The locker's RentPlanID holds the new use's Id, which the service only knows after
            // inserting the use row.
            Assert.Equal(Convert.ToInt32(main["Id"]), Convert.ToInt32(locker["RentPlanID"]));
            // The detail was sent without a Code. It is expected to come back holding the main
            // use's Id as text, which is the link between the detail row and the use.
            Assert.Equal(main["Id"].ToString(), Row("SELECT Code FROM LockerUseDetai WHERE Cardno = @p0", cardno)[0]);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseDetai WHERE Cardno = @p0", cardno));

            // Setting the Ids read from the database makes the next Add update these rows instead
            // of inserting new ones.
            use.Id = Convert.ToInt32(main["Id"]);
            use.Status = 2;
            equip.Status = 0;
            detail.Id = Convert.ToInt32(Row("SELECT Id FROM LockerUseDetai WHERE Cardno = @p0", cardno)[0]);
            client.Add(user, equip, use, detail, out statusCode, out statusMessage);
            // Still one use row for the card shows the second call updated instead of adding a
            // row.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseMain WHERE Cardno = @p0", cardno));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockerUseMain WHERE Id = @p0", use.Id)[0]));
            // After the update the detail's Code still equals the use's Id.
            Assert.Equal(use.Id.ToString(), Row("SELECT Code FROM LockerUseDetai WHERE Id = @p0", detail.Id)[0]);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", equipId)[0]));

            // A new use whose Id is 0 (a client's default) is added, not updated
            string other = NewCode();
            // Id = 0 is written out even though it is the int default, to show that a zero Id goes
            // down the add path. The equip entity is reused from the previous step, so the locker
            // stays at Status 0.
            client.Add(user, equip, new LockerUseMainEntity { Id = 0, Code = NewCode(), Cardno = other, LockerID = 7, Tequip_detail_Id = equipId, UserCount = 1, Status = 1, DeletionStateCode = 0 },
                new LockerUseDetaiEntity { Id = 0, Name = "寄存", Cardno = other, LockerID = 7, Tequip_detail_Id = equipId, DeletionStateCode = 0 }, out statusCode, out statusMessage);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseMain WHERE Cardno = @p0", other));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseDetai WHERE Cardno = @p0", other));
        }

        /// <summary>
        /// Deleting a staff member removes the card binding tied to their ID number and marks the
        /// staff row deleted instead of removing it. The binding is inserted straight into the
        /// table, so the service has to find it by ID number.
        /// </summary>
        [Fact]
        public void StaffDeleteDropsTheCardBindingOfItsIdNumberAndMarksTheStaffDeleted()
        {
            IBaseStaffNewService client = host.Client<IBaseStaffNewService>("BaseStaffNewService");
            string code = NewCode(), idNumber = "ID" + NewCode();
            string statusCode, statusMessage;
            client.Add(user, new BaseStaffNewEntity { Code = code, Name = "张三", IDNumber = idNumber, DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            // The binding uses the staff code as its card number and the staff's ID number as
            // IDNumber. The check after the delete counts by IDNumber.
            FrameworkDb.Query("INSERT INTO t_CardNoAndPeople (Code, Cardno, IDNumber) VALUES (@p0, @p0, @p1)", code, idNumber);
            // Fetching by code gives the entity its stored Id, which Delete needs to find the row.
            BaseStaffNewEntity staff = client.GetEntityByCode(user, code);

            Assert.Equal(1, client.Delete(user, staff));

            Assert.Equal(0, Count("SELECT COUNT(*) FROM t_CardNoAndPeople WHERE IDNumber = @p0", idNumber));
            Assert.Equal(1, Convert.ToInt32(Row("SELECT DeletionStateCode FROM BaseStaffNew WHERE Code = @p0", code)[0]));
        }

        /// <summary>
        /// A row of the table whose first column is Code; answers its Id.
        /// </summary>
        private static int NewRow(string table, string columns, params object[] values)
        {
            // Builds one placeholder per value, in order. Three values give "@p0, @p1, @p2", so
            // the column list and the values must match in count and order. The table name goes in
            // backquotes.
            FrameworkDb.Query("INSERT INTO `" + table + "` (" + columns + ") VALUES (" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")", values);
            // MAX(Id) picks the newest row with that code, so the method still answers the row
            // just inserted if an earlier row used the same code. values[0] must therefore be the
            // Code.
            return Convert.ToInt32(Row("SELECT MAX(Id) FROM `" + table + "` WHERE Code = @p0", values[0])[0]);
        }

        /// <summary>
        /// A card whose Code and Card number are the same value, with Kind_no 5, MediumType 1, not
        /// deleted and enabled, and optionally owned by a person. Returns the card's Id so tests
        /// can update it through the card service.
        /// </summary>
        private static int NewCard(string cardno, string peopleId = null)
        {
            return NewRow("card", "Code, Cardno, People_id, Kind_no, MediumType, DeletionStateCode, Enabled", cardno, cardno, peopleId, 5, 1, 0, 1);
        }

        /// <summary>
        /// Premake puts cards into stock along with their premake records and log lines. A second
        /// premake of a card number already stored is refused by status and message, not by a
        /// fault. That refused call writes neither a second card row nor its own premake record.
        /// </summary>
        [Fact]
        public void CardPremakeWritesCardsRecordsAndLogAndRefusesACardnoAlreadyInStock()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), recordCode = NewCode(), secondCode = NewCode();
            string statusCode, statusMessage;

            client.Premake(user, new List<CardPreMakeRecordEntity> { new CardPreMakeRecordEntity { Code = recordCode, CardNo = cardno, Kindno = 5 } },
                new List<cardEntity> { new cardEntity { Code = cardno, Cardno = cardno, Kind_no = 5, DeletionStateCode = 0, Enabled = 1 } },
                new List<m3detailEntity> { new m3detailEntity { Cardno = cardno, CardType = 5, M_inuser = "入库人" } }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(5, Convert.ToInt32(Row("SELECT Kind_no FROM card WHERE Cardno = @p0", cardno)[0]));
            Assert.Equal(cardno, Row("SELECT CardNo FROM CardPreMakeRecord WHERE Code = @p0", recordCode)[0]);
            Assert.Equal("入库人", Row("SELECT M_inuser FROM m3_detail WHERE Cardno = @p0", cardno)[0]);

            client.Premake(user, new List<CardPreMakeRecordEntity> { new CardPreMakeRecordEntity { Code = secondCode, CardNo = cardno } },
                new List<cardEntity> { new cardEntity { Code = cardno, Cardno = cardno } }, new List<m3detailEntity>(), out statusCode, out statusMessage);
            // The refusal uses UnknowCode, and the expected message below embeds the card number
            // in brackets.
            Assert.Equal(StatusCode.UnknowCode.ToString(), statusCode);
            Assert.Equal("票号[" + cardno + "]已存在库存中,无法再次入库", statusMessage);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM card WHERE Cardno = @p0", cardno));
            // The second record had its own fresh code, so a zero count shows the refusal stopped
            // before any record was written.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CardPreMakeRecord WHERE Code = @p0", secondCode));
        }

        /// <summary>
        /// PutIn updates an existing card and logs the change in m3_detail. When the card Id
        /// matches no row, Id -1 here, it reports the failed card update in statusMessage and
        /// writes no log line for that card number.
        /// </summary>
        [Fact]
        public void CardPutInUpdatesTheCardWithItsRecordAndKeepsNoRecordWhenTheCardIsMissing()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), missing = NewCode();
            int id = NewCard(cardno);
            string statusCode, statusMessage;

            // Kind_no goes from 5 to 6, which the next checks read back to prove the update
            // reached the row found by Id.
            client.PutIn(user, new cardEntity { Id = id, Code = cardno, Cardno = cardno, Kind_no = 6, MediumType = 1 }, new m3detailEntity { Cardno = cardno, M_outuser = "领取人" }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(6, Convert.ToInt32(Row("SELECT Kind_no FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal("领取人", Row("SELECT M_outuser FROM m3_detail WHERE Cardno = @p0", cardno)[0]);

            client.PutIn(user, new cardEntity { Id = -1, Cardno = missing }, new m3detailEntity { Cardno = missing }, out statusCode, out statusMessage);
            Assert.Equal("更新Card表失败", statusMessage);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM m3_detail WHERE Cardno = @p0", missing));
        }

        /// <summary>
        /// Premake2 updates one card, adds its premake record and logs it. The record only exists
        /// when the card update hit a row; with Id -1 the expected message comes back and the
        /// record's fresh code is never stored.
        /// </summary>
        [Fact]
        public void CardPremake2AddsItsRecordOnlyWhenTheCardIsUpdated()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), recordCode = NewCode(), failedCode = NewCode();
            int id = NewCard(cardno);
            string statusCode, statusMessage;

            client.Premake2(user, new CardPreMakeRecordEntity { Code = recordCode, CardNo = cardno, Kindno = 7 }, new cardEntity { Id = id, Code = cardno, Cardno = cardno, Kind_no = 7 },
                new m3detailEntity { Cardno = cardno, CardType = 7 }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(7, Convert.ToInt32(Row("SELECT Kind_no FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CardPreMakeRecord WHERE Code = @p0", recordCode));
            Assert.Equal(7, Convert.ToInt32(Row("SELECT CardType FROM m3_detail WHERE Cardno = @p0", cardno)[0]));

            // Everything but the record's code is left unset, so only the missing card Id (-1)
            // decides the outcome.
            client.Premake2(user, new CardPreMakeRecordEntity { Code = failedCode }, new cardEntity { Id = -1 }, new m3detailEntity(), out statusCode, out statusMessage);
            Assert.Equal("更新Card表失败", statusMessage);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CardPreMakeRecord WHERE Code = @p0", failedCode));
        }

        /// <summary>
        /// YuZhi updates every card in the list and writes one log line per card. Both cards move
        /// from Kind_no 5 to 8, and the counts expect two of each.
        /// </summary>
        [Fact]
        public void CardYuZhiUpdatesEveryCardAndLogsEach()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno1 = NewCode(), cardno2 = NewCode();
            int id1 = NewCard(cardno1), id2 = NewCard(cardno2);
            string statusCode, statusMessage;

            client.YuZhi(user, new List<cardEntity> { new cardEntity { Id = id1, Code = cardno1, Cardno = cardno1, Kind_no = 8 }, new cardEntity { Id = id2, Code = cardno2, Cardno = cardno2, Kind_no = 8 } },
                new List<m3detailEntity> { new m3detailEntity { Cardno = cardno1 }, new m3detailEntity { Cardno = cardno2 } }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM card WHERE Cardno IN (@p0, @p1) AND Kind_no = 8", cardno1, cardno2));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM m3_detail WHERE Cardno IN (@p0, @p1)", cardno1, cardno2));
        }

        /// <summary>
        /// A person may hold only one card. UpdateCardWithStaff gives the person to this card and
        /// clears it from the person's earlier card. AddCardWithStaff then moves the person to a
        /// new card the same way. Each call also enters the card in CardPremake with its Kind_no as
        /// Ticketkindid.
        /// </summary>
        [Fact]
        public void CardOfAStaffIsSavedTakesThePersonFromTheirOtherCardAndEntersThePremakeListWithItsKind()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), addedCardno = NewCode(), person = NewCode();
            // Two cards: one unowned that the update will give to the person, and one already
            // owned by the person.
            int id = NewCard(cardno), earlier = NewCard(NewCode(), person);
            string statusCode, statusMessage;

            Assert.Equal(1, client.UpdateCardWithStaff(user, new cardEntity { Id = id, Code = cardno, Cardno = cardno, Kind_no = 9, CardStatus = 1, People_id = person }, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT CardStatus FROM card WHERE Id = @p0", id)[0]));
            // The earlier card's People_id is cleared to an empty string, not set to NULL.
            // Assert.Equal with "" would fail against DBNull.
            Assert.Equal("", Row("SELECT People_id FROM card WHERE Id = @p0", earlier)[0]);
            Assert.Equal(9, Convert.ToInt32(Row("SELECT Ticketkindid FROM CardPremake WHERE Cardno = @p0", cardno)[0]));

            client.AddCardWithStaff(user, new cardEntity { Code = addedCardno, Cardno = addedCardno, Kind_no = 4, People_id = person }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(person, Row("SELECT People_id FROM card WHERE Cardno = @p0", addedCardno)[0]);
            // After the add, the card updated above has lost the person to the newly added card.
            Assert.Equal("", Row("SELECT People_id FROM card WHERE Id = @p0", id)[0]);
            Assert.Equal(4, Convert.ToInt32(Row("SELECT Ticketkindid FROM CardPremake WHERE Cardno = @p0", addedCardno)[0]));
        }

        /// <summary>
        /// GetCardnoByPeopleID answers the card number owned by the person and an empty string, not
        /// null, for someone who owns no card.
        /// </summary>
        [Fact]
        public void CardnoIsFoundByItsPersonAndIsEmptyForAnUnknownOne()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), person = NewCode();
            NewCard(cardno, person);

            Assert.Equal(cardno, client.GetCardnoByPeopleID(user, person));
            Assert.Equal("", client.GetCardnoByPeopleID(user, NewCode()));
        }

        /// <summary>
        /// AddNew returns the new card's Id and gives each card the next label number, stored as
        /// six-digit text. If the first card gets "000041", the second must get "000042".
        /// Convert.ToInt32 reads the leading zeros fine, and D6 puts them back for the comparison.
        /// </summary>
        [Fact]
        public void CardAddNewGivesTheCardTheNextLabelNumber()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string statusCode, statusMessage;

            string first = client.AddNew(user, new cardEntity { Code = NewCode(), Cardno = NewCode(), MediumType = 0 }, out statusCode, out statusMessage);
            string second = client.AddNew(user, new cardEntity { Code = NewCode(), Cardno = NewCode(), MediumType = 0 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int labno = Convert.ToInt32(Row("SELECT Labno FROM card WHERE Id = @p0", first)[0]);
            Assert.Equal((labno + 1).ToString("D6"), Row("SELECT Labno FROM card WHERE Id = @p0", second)[0]);
        }

        /// <summary>
        /// SetDeletedNew marks the card deleted in place. It also removes the basestaff row whose
        /// age column holds this card number, which the zero count below shows.
        /// </summary>
        [Fact]
        public void CardSetDeletedNewDeletesTheCardAndClearsItsCardnoFromTheStaff()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode();
            int id = NewCard(cardno);
            // Only the age column is filled, with the card number, so the row can be found the
            // same way after the call.
            FrameworkDb.Query("INSERT INTO basestaff (age) VALUES (@p0)", cardno);

            Assert.Equal(1, client.SetDeletedNew(user, id.ToString()));

            Assert.Equal(1, Convert.ToInt32(Row("SELECT DeletionStateCode FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM basestaff WHERE age = @p0", cardno));
        }

        /// <summary>
        /// BindICCard updates the card and hands the stock card to the card's order. The card row
        /// ends with MediumType 0 even though the entity carried 1, so the service sets that value
        /// itself. The stock card moves from Status 0 to 1 and takes the card's Orderno, 42.
        /// </summary>
        [Fact]
        public void CardBindICCardMakesTheCardAnICCardAndHandsTheStockCardToItsOrder()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), stockno = NewCode();
            int id = NewCard(cardno);
            int stockId = NewRow("CardStock", "Code, Cardno, Status, DeletionStateCode, Enabled", stockno, stockno, 0, 0, 1);
            string statusCode, statusMessage;

            client.BindICCard(user, new cardEntity { Id = id, Code = cardno, Cardno = cardno, MediumType = 1, Orderno = 42 }, new CardStockEntity { Id = stockId, Code = stockno, Cardno = stockno, Status = 0 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // Besides the status code, the message must not contain the substring checked here.
            Assert.DoesNotContain("失败", statusMessage);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT MediumType FROM card WHERE Id = @p0", id)[0]));
            DataRow stock = Row("SELECT Status, Orderno FROM CardStock WHERE Id = @p0", stockId);
            Assert.Equal(1, Convert.ToInt32(stock["Status"]));
            Assert.Equal(42, Convert.ToInt32(stock["Orderno"]));
        }

        /// <summary>
        /// AddStaffCard inserts an order and copies its new Id, which exists only after that
        /// insert, onto the card and each record written in the same call. That covers the card's
        /// Orderno, the order detail's Parentid, the tAllcard row and both sale rows.
        /// </summary>
        [Fact]
        public void CardAddStaffCardPutsTheNewOrderNumberOnTheCardAndEveryRecordOfIt()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), orderCode = NewCode();
            int id = NewCard(cardno);
            string statusCode, statusMessage;

            client.AddStaffCard(user, new cardEntity { Id = id, Code = cardno, Cardno = cardno, Kind_no = 5 }, new tpaidformainEntity { Code = orderCode, Totalmoney = 30m },
                new tpaidfordetailEntity { Code = NewCode(), Cardno = cardno, Price = 30m }, new tAllcardEntity { Code = NewCode(), Cardno = cardno },
                new List<tcardsaledEntity> { new tcardsaledEntity { Code = NewCode(), Cardno = cardno }, new tcardsaledEntity { Code = NewCode(), Cardno = cardno } }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int orderno = Convert.ToInt32(Row("SELECT Id FROM tpaidfor_main WHERE Code = @p0", orderCode)[0]);
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Parentid FROM tpaidfor_detail WHERE Cardno = @p0", cardno)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM tAllcard WHERE Cardno = @p0", cardno)[0]));
            // Both sale lines must carry the card number and the order's Id, so the count is 2.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM t_card_saled WHERE Cardno = @p0 AND Orderno = @p1", cardno, orderno));
        }

        /// <summary>
        /// BatchUpdate writes four kinds of rows in one call, each to a new value: card status 0 to
        /// 2, allowed uses 5 to 4, the sale list's Salenum 1 to 3 and the sale's Totalnum 1 to 3.
        /// Every entity carries the Id of a row seeded just before, so each is an update.
        /// </summary>
        [Fact]
        public void CardBatchUpdateChangesTheCardsTheirCountsTheSaleListAndTheSale()
        {
            IcardService client = host.Client<IcardService>("cardService");
            string cardno = NewCode(), saleCode = NewCode(), listCode = NewCode(), countCode = NewCode();
            int id = NewCard(cardno);
            int countId = NewRow("t_Card_ResCount", "Code, Cardno, AllowTimes1", countCode, cardno, 5);
            int listId = NewRow("tb_ticketsale_List", "Code, Ticketno, Salenum", listCode, cardno, 1);
            int saleId = NewRow("tb_ticketsale", "Code, Totalnum", saleCode, 1);
            string statusCode, statusMessage;

            client.BatchUpdate(user, new List<cardEntity> { new cardEntity { Id = id, Code = cardno, Cardno = cardno, CardStatus = 2 } },
                new tbticketsaleEntity { Id = saleId, Code = saleCode, Totalnum = 3 },
                new List<tCardResCountEntity> { new tCardResCountEntity { Id = countId, Code = countCode, Cardno = cardno, AllowTimes1 = 4 } },
                new List<tbticketsaleListEntity> { new tbticketsaleListEntity { Id = listId, Code = listCode, Ticketno = cardno, Salenum = 3 } }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(2, Convert.ToInt32(Row("SELECT CardStatus FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal(4, Convert.ToInt32(Row("SELECT AllowTimes1 FROM t_Card_ResCount WHERE Id = @p0", countId)[0]));
            Assert.Equal(3, Convert.ToInt32(Row("SELECT Salenum FROM tb_ticketsale_List WHERE Id = @p0", listId)[0]));
            Assert.Equal(3, Convert.ToInt32(Row("SELECT Totalnum FROM tb_ticketsale WHERE Id = @p0", saleId)[0]));
        }

        /// <summary>
        /// A locker under ParentId 3 and Lockerid 7, with canRent items for rent and rented already
        /// out. The RentNew test expects the ParentId value, 3, to appear as the download task's
        /// Equipid.
        /// </summary>
        private static int NewLocker(string code, int canRent, int rented, int status = 0)
        {
            return NewRow("tequip_detail", "Code, Name, ParentId, Lockerid, CanRentCount, RentCount, Status, DeletionStateCode, Enabled", code, "柜门", 3, 7, canRent, rented, status, 0, 1);
        }

        /// <summary>
        /// A locker right whose Code is also its card number, with the given rent and back counts
        /// and status, tied to a locker Id, or 0 when none is given.
        /// </summary>
        private static int NewRight(string code, int rentcount, int backcount, int status, int lockerId = 0)
        {
            return NewRow("LockersRight", "Code, Cardno, Tequip_detail_Id, Rentcount, Backcount, Status, DeletionStateCode, Enabled", code, code, lockerId, rentcount, backcount, status, 0, 1);
        }

        /// <summary>
        /// Adding a right also stores its download task and updates the locker. Both get the
        /// right's new Id: the task in MainID and the locker in RentPlanID, along with the card
        /// number.
        /// </summary>
        [Fact]
        public void LockerRightAddLinksItsDownloadTaskAndTheLockerToTheNewRight()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), lockerCode = NewCode();
            int lockerId = NewLocker(lockerCode, 1, 0);
            string statusCode, statusMessage;

            client.Add(user, new LockersRightEntity { Code = code, Cardno = code, Tequip_detail_Id = lockerId, Status = 0 }, new tPosDownTaskEntity { Code = code, Cardno = code, DownType = 1 },
                new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 1, Cardno = code }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int rightId = Convert.ToInt32(Row("SELECT Id FROM LockersRight WHERE Code = @p0", code)[0]);
            Assert.Equal(rightId, Convert.ToInt32(Row("SELECT MainID FROM t_PosDownTask WHERE Code = @p0", code)[0]));
            DataRow locker = Row("SELECT RentPlanID, Status, Cardno FROM tequip_detail WHERE Id = @p0", lockerId);
            Assert.Equal(rightId, Convert.ToInt32(locker["RentPlanID"]));
            Assert.Equal(code, locker["Cardno"]);
        }

        /// <summary>
        /// Update changes only the entities it is given. With a null locker it writes the right
        /// alone, and the locker keeps Status 0. With locker, right and task it writes all three.
        /// </summary>
        [Fact]
        public void LockerRightUpdatesChangeWhatIsGivenAndSkipWhatIsNot()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), lockerCode = NewCode();
            int lockerId = NewLocker(lockerCode, 1, 0), rightId = NewRight(code, 1, 0, 0, lockerId);
            int taskId = NewRow("t_PosDownTask", "Code, IsDown", code, 0);
            string statusCode, statusMessage;

            // Casting null to tequipdetailEntity picks the overload whose first parameter is the
            // locker. That overload returns 1 when the right was updated.
            Assert.Equal(1, client.Update(user, (tequipdetailEntity)null, new LockersRightEntity { Id = rightId, Code = code, Status = 2 }, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", lockerId)[0]));

            client.Update(user, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 1 }, new LockersRightEntity { Id = rightId, Code = code, Status = 3 },
                new tPosDownTaskEntity { Id = taskId, Code = code, IsDown = 1 }, out statusCode, out statusMessage);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", lockerId)[0]));
            Assert.Equal(3, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
            Assert.Equal(1, Convert.ToInt32(Row("SELECT IsDown FROM t_PosDownTask WHERE Id = @p0", taskId)[0]));
        }

        /// <summary>
        /// RentNew pays an order and takes the locker for a card in one call. The order's new Id
        /// goes onto the pay way, the pay info and the right. The locker gets the card, the right's
        /// Id and an empty BControlDevno. A download task is queued for the locker even though none
        /// was passed in.
        /// </summary>
        [Fact]
        public void LockerRentNewPaysTheOrderTakesTheLockerForTheCardAndQueuesItsDownload()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), orderCode = NewCode(), cardno = NewCode();
            int lockerId = NewLocker(NewCode(), 1, 0);
            string statusCode, statusMessage;

            client.RentNew(user, new tpaidformainEntity { Code = orderCode, Totalmoney = 10m }, new List<ticketpaywayEntity> { new ticketpaywayEntity { Code = orderCode, Rec_money = 10m } },
                new tPayInfoEntity { Code = orderCode, PayMoney = 10m }, new LockersRightEntity { Code = code, Cardno = cardno, Tequip_detail_Id = lockerId, Rentcount = 1 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int orderno = Convert.ToInt32(Row("SELECT Id FROM tpaidfor_main WHERE Code = @p0", orderCode)[0]);
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM ticketpayway WHERE Code = @p0", orderCode)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM t_PayInfo WHERE Code = @p0", orderCode)[0]));
            DataRow right = Row("SELECT Id, Orderno FROM LockersRight WHERE Code = @p0", code);
            Assert.Equal(orderno, Convert.ToInt32(right["Orderno"]));
            int rightId = Convert.ToInt32(right["Id"]);
            DataRow locker = Row("SELECT Status, Cardno, RentPlanID, BControlDevno FROM tequip_detail WHERE Id = @p0", lockerId);
            Assert.Equal(1, Convert.ToInt32(locker["Status"]));
            Assert.Equal(cardno, locker["Cardno"]);
            Assert.Equal(rightId, Convert.ToInt32(locker["RentPlanID"]));
            Assert.Equal("", locker["BControlDevno"]);
            DataRow task = Row("SELECT Equipid, TequipdetailID, DownType, IsDown, Enabled FROM t_PosDownTask WHERE Cardno = @p0", cardno);
            // Equipid 3 is the locker's ParentId set by NewLocker, and TequipdetailID is the
            // locker itself.
            Assert.Equal(3, Convert.ToInt32(task["Equipid"]));
            Assert.Equal(lockerId, Convert.ToInt32(task["TequipdetailID"]));
            Assert.Equal(1, Convert.ToInt32(task["DownType"]));
            // The task's Enabled column holds the right's Id, which is what this check expects.
            Assert.Equal(rightId, Convert.ToInt32(task["Enabled"]));
        }

        /// <summary>
        /// A locker with two items to rent. Each Rent adds a right and an order and raises
        /// RentCount by one. After the first rent the locker shows Status 2, and once both are out
        /// it shows Status 1. A third rent is refused by status and message, and none of its rows
        /// are written.
        /// </summary>
        [Fact]
        public void LockerRentCountsTheRentedItemsFillsTheLockerAndRefusesWhenNoneAreLeft()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            int lockerId = NewLocker(NewCode(), 2, 0);
            // One pay way row and one pay info row seeded up front. Each rent passes their Ids, so
            // the existing rows are updated with the latest order number instead of new rows being
            // added.
            int paywayId = NewRow("ticketpayway", "Code, Rec_money", NewCode(), 5m);
            int payInfoId = NewRow("t_PayInfo", "Code, PayMoney", NewCode(), 5m);
            // Both are assigned inside the lambda. The compiler cannot see that, so they need a
            // value here before the checks read them after a call.
            string statusCode = null, statusMessage = null;
            Func<string, string> rent = code =>
            {
                client.Rent(user, new tequipdetailEntity { Id = lockerId }, new LockersRightEntity { Code = code, Cardno = code, Tequip_detail_Id = lockerId, Rentcount = 1 },
                    new tpaidformainEntity { Code = code, Totalmoney = 5m }, new List<ticketpaywayEntity> { new ticketpaywayEntity { Id = paywayId, Code = code, Rec_money = 5m } },
                    new List<tPayInfoEntity> { new tPayInfoEntity { Id = payInfoId, Code = code, PayMoney = 5m } }, new tpaidfordetailEntity { Code = code, Price = 5m }, out statusCode, out statusMessage);
                return statusCode;
            };

            string first = NewCode();
            Assert.Equal(StatusCode.OKAdd.ToString(), rent(first));
            int orderno = Convert.ToInt32(Row("SELECT Id FROM tpaidfor_main WHERE Code = @p0", first)[0]);
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM LockersRight WHERE Code = @p0", first)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Parentid FROM tpaidfor_detail WHERE Code = @p0", first)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM ticketpayway WHERE Id = @p0", paywayId)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM t_PayInfo WHERE Id = @p0", payInfoId)[0]));
            DataRow locker = Row("SELECT RentCount, Status FROM tequip_detail WHERE Id = @p0", lockerId);
            Assert.Equal(1, Convert.ToInt32(locker["RentCount"]));
            Assert.Equal(2, Convert.ToInt32(locker["Status"]));

            Assert.Equal(StatusCode.OKAdd.ToString(), rent(NewCode()));
            locker = Row("SELECT RentCount, Status FROM tequip_detail WHERE Id = @p0", lockerId);
            // Second rent: RentCount 2 now equals CanRentCount 2, and the locker's Status changes
            // from 2 to 1.
            Assert.Equal(2, Convert.ToInt32(locker["RentCount"]));
            Assert.Equal(1, Convert.ToInt32(locker["Status"]));

            string refused = NewCode();
            // Third rent: 2 items out of 2, so one more would make 3 of 2 and is refused. The two
            // counts below expect neither the right nor the order for this code to exist.
            Assert.Equal(StatusCode.DeviceOutService.ToString(), rent(refused));
            Assert.Equal("剩余数量不足", statusMessage);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM LockersRight WHERE Code = @p0", refused));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tpaidfor_main WHERE Code = @p0", refused));
        }

        /// <summary>
        /// Returns items on a right that has all 3 of 3 out. Returning 1 sets Backcount 1 and right
        /// Status 3, and with an order the order's Id goes onto the return detail and the order
        /// detail. Returning the last 2 brings Backcount to 3 and Status 1, with no order so
        /// Orderno stays NULL. Any further return is refused.
        /// </summary>
        [Fact]
        public void LockerRentBackCountsTheReturnedItemsAndRefusesWhenAllAreBack()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), orderCode = NewCode(), backCode = NewCode(), lastBack = NewCode();
            int lockerId = NewLocker(NewCode(), 3, 3, 1), rightId = NewRight(code, 3, 0, 0, lockerId);
            string statusCode, statusMessage;
            var right = new LockersRightEntity { Id = rightId, Code = code, Cardno = code, Tequip_detail_Id = lockerId, Rentcount = 3, Backcount = 0 };

            // The locker entity already carries the counts expected afterwards, RentCount 2 of 3,
            // and the check below reads RentCount 2 from the table.
            client.RentBack(user, new tpaidformainEntity { Code = orderCode }, new tpaidfordetailEntity { Code = orderCode }, right, new LockersRightBackDetailEntity { Code = backCode, LockersRightID = rightId, Backcount = 1 },
                new tequipdetailEntity { Id = lockerId, CanRentCount = 3, RentCount = 2, Status = 2 }, new List<ticketpaywayEntity>(), new List<tPayInfoEntity>(), out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow saved = Row("SELECT Status, Backcount FROM LockersRight WHERE Id = @p0", rightId);
            Assert.Equal(3, Convert.ToInt32(saved["Status"]));
            Assert.Equal(1, Convert.ToInt32(saved["Backcount"]));
            int orderno = Convert.ToInt32(Row("SELECT Id FROM tpaidfor_main WHERE Code = @p0", orderCode)[0]);
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Orderno FROM LockersRightBackDetail WHERE Code = @p0", backCode)[0]));
            Assert.Equal(orderno, Convert.ToInt32(Row("SELECT Parentid FROM tpaidfor_detail WHERE Code = @p0", orderCode)[0]));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT RentCount FROM tequip_detail WHERE Id = @p0", lockerId)[0]));

            // The entity carries the Backcount stored by the first call. The two returns add up to
            // the expected total: 1 + 2 = 3, which equals Rentcount 3.
            right.Backcount = 1;
            client.RentBack(user, null, null, right, new LockersRightBackDetailEntity { Code = lastBack, LockersRightID = rightId, Backcount = 2 },
                new tequipdetailEntity { Id = lockerId, CanRentCount = 3, RentCount = 0, Status = 0 }, null, null, out statusCode, out statusMessage);
            saved = Row("SELECT Status, Backcount FROM LockersRight WHERE Id = @p0", rightId);
            Assert.Equal(1, Convert.ToInt32(saved["Status"]));
            Assert.Equal(3, Convert.ToInt32(saved["Backcount"]));
            // No order was passed, so the return detail's Orderno is NULL, read back as DBNull.
            Assert.True(Row("SELECT Orderno FROM LockersRightBackDetail WHERE Code = @p0", lastBack)[0] is DBNull);

            string refused = NewCode();
            right.Backcount = 3;
            // The entity says Backcount 3 of Rentcount 3, so any return is refused, and the back
            // detail with this code is never stored.
            client.RentBack(user, null, null, right, new LockersRightBackDetailEntity { Code = refused, Backcount = 1 }, new tequipdetailEntity { Id = lockerId }, null, null, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.DeviceOutService.ToString(), statusCode);
            Assert.Equal("租赁物品已经全部退租,此次退租失败", statusMessage);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM LockersRightBackDetail WHERE Code = @p0", refused));
        }

        /// <summary>
        /// RentBackNew changes the locker's rented count itself, with no locker entity passed.
        /// RentCount goes 2 to 1 to 0, and the locker's Status falls to 0 only when nothing is out.
        /// The right shows Status 3 while items remain out and Status 1 once all are back. The
        /// optional ZLYH record gets the new return detail's Id.
        /// </summary>
        [Fact]
        public void LockerRentBackNewFreesTheLockerAsItemsComeBackAndRefusesARightAlreadyBack()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), firstBack = NewCode(), lastBack = NewCode();
            int lockerId = NewLocker(NewCode(), 3, 2, 2), rightId = NewRight(code, 2, 0, 0, lockerId);
            string statusCode, statusMessage;
            var right = new LockersRightEntity { Id = rightId, Code = code, Cardno = code, Tequip_detail_Id = lockerId, Rentcount = 2, Backcount = 0 };

            client.RentBackNew(user, null, null, right, new LockersRightBackDetailEntity { Code = firstBack, LockersRightID = rightId, Backcount = 1 }, null, null,
                new TicketZLYHRecordEntity { Code = firstBack, CardNO = code }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow locker = Row("SELECT RentCount, Status FROM tequip_detail WHERE Id = @p0", lockerId);
            Assert.Equal(1, Convert.ToInt32(locker["RentCount"]));
            Assert.Equal(2, Convert.ToInt32(locker["Status"]));
            Assert.Equal(3, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
            int backId = Convert.ToInt32(Row("SELECT Id FROM LockersRightBackDetail WHERE Code = @p0", firstBack)[0]);
            Assert.Equal(backId, Convert.ToInt32(Row("SELECT LockersRightBackDetailID FROM TicketZLYHRecord WHERE Code = @p0", firstBack)[0]));

            right.Backcount = 1;
            // Second return, with the entity's Backcount at 1: 1 + 1 = 2 equals Rentcount 2, so
            // all items are back.
            client.RentBackNew(user, null, null, right, new LockersRightBackDetailEntity { Code = lastBack, LockersRightID = rightId, Backcount = 1 }, null, null, null, out statusCode, out statusMessage);
            locker = Row("SELECT RentCount, Status FROM tequip_detail WHERE Id = @p0", lockerId);
            Assert.Equal(0, Convert.ToInt32(locker["RentCount"]));
            Assert.Equal(0, Convert.ToInt32(locker["Status"]));
            DataRow saved = Row("SELECT Status, Backcount FROM LockersRight WHERE Id = @p0", rightId);
            Assert.Equal(1, Convert.ToInt32(saved["Status"]));
            Assert.Equal(2, Convert.ToInt32(saved["Backcount"]));

            string refused = NewCode();
            // The entity still says Backcount 1, as in the accepted call above, yet this call is
            // refused. The refusal therefore rests on what the earlier call stored, not on the
            // entity's counts, and the locker's RentCount does not go below 0.
            client.RentBackNew(user, null, null, right, new LockersRightBackDetailEntity { Code = refused, Backcount = 1 }, null, null, null, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.DeviceOutService.ToString(), statusCode);
            Assert.Equal("租赁物品已经全部退租,此次退租失败", statusMessage);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM LockersRightBackDetail WHERE Code = @p0", refused));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT RentCount FROM tequip_detail WHERE Id = @p0", lockerId)[0]));
        }

        /// <summary>
        /// RentBackNew2 returns items and stores a refund with the return. The refund's Id is kept
        /// as text in the return detail. Returning the only item sets the right to Status 1 and
        /// frees the locker. A second return with the same unchanged entity is refused without
        /// storing its refund. RentBackNew3 later replaces the return detail's refund link with a
        /// new refund's Id.
        /// </summary>
        [Fact]
        public void LockerRentBackWithARefundKeepsTheRefundOnTheReturnAndLaterRefundsAnEarlierReturn()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), backCode = NewCode(), refundCode = NewCode(), laterCode = NewCode();
            int lockerId = NewLocker(NewCode(), 1, 1, 1), rightId = NewRight(code, 1, 0, 0, lockerId);
            string statusCode, statusMessage;
            var right = new LockersRightEntity { Id = rightId, Code = code, Cardno = code, Tequip_detail_Id = lockerId, Rentcount = 1, Backcount = 0 };

            client.RentBackNew2(user, right, new LockersRightBackDetailEntity { Code = backCode, LockersRightID = rightId, Backcount = 1 }, new tbackticketMainEntity { Code = refundCode, BackMoney = 5m },
                null, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            string refundId = Row("SELECT Id FROM tbackticketMain WHERE Code = @p0", refundCode)[0].ToString();
            // TbackticketMainid is compared against the refund Id as a string, because the column
            // holds it as text.
            Assert.Equal(refundId, Row("SELECT TbackticketMainid FROM LockersRightBackDetail WHERE Code = @p0", backCode)[0]);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", lockerId)[0]));

            string refused = NewCode();
            // The right entity still says Backcount 0, so the refusal comes from stored state, as
            // in the RentBackNew test.
            client.RentBackNew2(user, right, new LockersRightBackDetailEntity { Code = refused, Backcount = 1 }, new tbackticketMainEntity { Code = refused }, null, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.DeviceOutService.ToString(), statusCode);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbackticketMain WHERE Code = @p0", refused));

            int backId = Convert.ToInt32(Row("SELECT Id FROM LockersRightBackDetail WHERE Code = @p0", backCode)[0]);
            // The return detail is given by its Id, so this call updates the existing return
            // instead of adding one, pointing it at the later refund.
            client.RentBackNew3(user, new LockersRightBackDetailEntity { Id = backId, Code = backCode, LockersRightID = rightId, Backcount = 1 }, new tbackticketMainEntity { Code = laterCode, BackMoney = 2m }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(Row("SELECT Id FROM tbackticketMain WHERE Code = @p0", laterCode)[0].ToString(), Row("SELECT TbackticketMainid FROM LockersRightBackDetail WHERE Id = @p0", backId)[0]);
        }

        /// <summary>
        /// Three Add overloads, chosen by argument types, cover a deposit's life. The first stores
        /// the right with its deposit and puts the deposit's Id in TicketmoneyList_Id. The second
        /// updates the right, with an Id given, adds charge and spend lines into Id2 and Id3, and
        /// updates the card balance and the locker. The third stores a return whose two money lines
        /// land in the return detail's Id1 and Id2.
        /// </summary>
        [Fact]
        public void LockerDepositAddsTheMoneyRecordsAndPutsTheirIdsOnTheRight()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), cardno = NewCode(), lockerCode = NewCode();
            int cardId = NewCard(cardno), lockerId = NewLocker(lockerCode, 1, 0);
            string statusCode, statusMessage;

            client.Add(user, new LockersRightEntity { Code = code, Cardno = cardno }, new ticketmoneyListEntity { Code = code, Cardno = cardno, Rec_money = 20m }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int depositId = Convert.ToInt32(Row("SELECT Id FROM ticketmoneyList WHERE Code = @p0", code)[0]);
            DataRow right = Row("SELECT Id, TicketmoneyList_Id FROM LockersRight WHERE Code = @p0", code);
            Assert.Equal(depositId, Convert.ToInt32(right["TicketmoneyList_Id"]));
            int rightId = Convert.ToInt32(right["Id"]);

            string chargeCode = NewCode(), spendCode = NewCode();
            // The right carries its stored Id, so this overload reports OKUpdate instead of OKAdd.
            client.Add(user, new LockersRightEntity { Id = rightId, Code = code, Cardno = cardno, Status = 1 }, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 1, Cardno = cardno },
                new ticketmoneyListEntity { Code = chargeCode, Cardno = cardno, Rec_money = 20m }, new ticketmoneyListEntity { Code = spendCode, Cardno = cardno, Rec_money = -20m },
                new cardEntity { Id = cardId, Code = cardno, Cardno = cardno, Rec_money = 20m }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            right = Row("SELECT TicketmoneyList_Id2, TicketmoneyList_Id3, Status FROM LockersRight WHERE Id = @p0", rightId);
            Assert.Equal(Convert.ToInt32(Row("SELECT Id FROM ticketmoneyList WHERE Code = @p0", chargeCode)[0]), Convert.ToInt32(right["TicketmoneyList_Id2"]));
            Assert.Equal(Convert.ToInt32(Row("SELECT Id FROM ticketmoneyList WHERE Code = @p0", spendCode)[0]), Convert.ToInt32(right["TicketmoneyList_Id3"]));
            Assert.Equal(20m, Convert.ToDecimal(Row("SELECT Rec_money FROM card WHERE Id = @p0", cardId)[0]));
            Assert.Equal(cardno, Row("SELECT Cardno FROM tequip_detail WHERE Id = @p0", lockerId)[0]);

            string backCode = NewCode(), backCharge = NewCode(), backSpend = NewCode();
            // This overload adds a return detail, so it reports OKAdd even though the right it
            // carries already exists.
            client.Add(user, new LockersRightEntity { Id = rightId, Code = code, Cardno = cardno, Status = 2 }, new LockersRightBackDetailEntity { Code = backCode, LockersRightID = rightId, Backcount = 1 },
                new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 0 }, new ticketmoneyListEntity { Code = backCharge, Cardno = cardno }, new ticketmoneyListEntity { Code = backSpend, Cardno = cardno },
                new cardEntity { Id = cardId, Code = cardno, Cardno = cardno, Rec_money = 0m }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow back = Row("SELECT TicketmoneyList_Id1, TicketmoneyList_Id2 FROM LockersRightBackDetail WHERE Code = @p0", backCode);
            Assert.Equal(Convert.ToInt32(Row("SELECT Id FROM ticketmoneyList WHERE Code = @p0", backCharge)[0]), Convert.ToInt32(back["TicketmoneyList_Id1"]));
            Assert.Equal(Convert.ToInt32(Row("SELECT Id FROM ticketmoneyList WHERE Code = @p0", backSpend)[0]), Convert.ToInt32(back["TicketmoneyList_Id2"]));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
        }

        /// <summary>
        /// Update writes the right, the locker, the money line and the card as one unit. With a
        /// card Id of -1 it returns 0, and the money line keeps 10 instead of 3, so nothing from
        /// that call stays. With the real card Id it returns 1 and all the changes are stored.
        /// </summary>
        [Fact]
        public void LockerRightUpdateWithMoneyAndCardChangesAllOrNothing()
        {
            ILockersRightService client = host.Client<ILockersRightService>("LockersRightService");
            string code = NewCode(), cardno = NewCode(), lockerCode = NewCode(), moneyCode = NewCode();
            int cardId = NewCard(cardno), lockerId = NewLocker(lockerCode, 1, 1, 1), rightId = NewRight(code, 1, 0, 0, lockerId);
            int moneyId = NewRow("ticketmoneyList", "Code, Cardno, Rec_money", moneyCode, cardno, 10m);
            string statusCode, statusMessage;

            // Everything except the card entity is valid here, so only the missing card decides
            // the failure.
            Assert.Equal(0, client.Update(user, new LockersRightEntity { Id = rightId, Code = code, Status = 1 }, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 0 },
                new ticketmoneyListEntity { Id = moneyId, Code = moneyCode, Cardno = cardno, Rec_money = 3m }, new cardEntity { Id = -1 }, out statusCode, out statusMessage));
            Assert.Equal(10m, Convert.ToDecimal(Row("SELECT Rec_money FROM ticketmoneyList WHERE Id = @p0", moneyId)[0]));

            Assert.Equal(1, client.Update(user, new LockersRightEntity { Id = rightId, Code = code, Status = 1 }, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 0 },
                new ticketmoneyListEntity { Id = moneyId, Code = moneyCode, Cardno = cardno, Rec_money = 3m }, new cardEntity { Id = cardId, Code = cardno, Cardno = cardno }, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(3m, Convert.ToDecimal(Row("SELECT Rec_money FROM ticketmoneyList WHERE Id = @p0", moneyId)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", lockerId)[0]));
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM LockersRight WHERE Id = @p0", rightId)[0]));
        }

        /// <summary>
        /// PremakeSave updates the card's kind and stores the card's premake record with the same
        /// kind, 11 in both places.
        /// </summary>
        [Fact]
        public void CardPremakeSaveUpdatesTheCardAndKeepsItsPremakeRecord()
        {
            ICardPremakeService client = host.Client<ICardPremakeService>("CardPremakeService");
            string cardno = NewCode();
            int id = NewCard(cardno);
            string statusCode, statusMessage;

            client.PremakeSave(user, new cardEntity { Id = id, Code = cardno, Cardno = cardno, Kind_no = 11 }, new CardPremakeEntity { Code = cardno, Cardno = cardno, Ticketkindid = 11 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(11, Convert.ToInt32(Row("SELECT Kind_no FROM card WHERE Id = @p0", id)[0]));
            Assert.Equal(11, Convert.ToInt32(Row("SELECT Ticketkindid FROM CardPremake WHERE Cardno = @p0", cardno)[0]));
        }

        /// <summary>
        /// Recycling a stock card sets its stock Status back to 0, adds a recycle record with the
        /// card's kind and removes the card's ID binding. A second binding for another value stays,
        /// so the removal is limited to this card.
        /// </summary>
        [Fact]
        public void CardRecycleTakesTheStockCardBackRecordsItAndDropsItsIdBinding()
        {
            ICardRecycleStockService client = host.Client<ICardRecycleStockService>("CardRecycleStockService");
            string cardno = NewCode(), otherIdNumber = NewCode();
            int stockId = NewRow("CardStock", "Code, Cardno, Status, DeletionStateCode, Enabled", cardno, cardno, 1, 0, 1);
            // Two bindings in one INSERT. Each row repeats one parameter for Code, Cardno and
            // IDNumber.
            FrameworkDb.Query("INSERT INTO t_CardNoAndPeople (Code, Cardno, IDNumber) VALUES (@p0, @p0, @p0), (@p1, @p1, @p1)", cardno, otherIdNumber);
            string statusCode, statusMessage;

            client.Add(user, new CardStockEntity { Id = stockId, Code = cardno, Cardno = cardno, Status = 0, DeletionStateCode = 0, Enabled = 1 },
                new CardRecycleStockEntity { Code = cardno, Cardno = cardno, Kind_no = 5 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM CardStock WHERE Id = @p0", stockId)[0]));
            Assert.Equal(5, Convert.ToInt32(Row("SELECT Kind_no FROM CardRecycleStock WHERE Cardno = @p0", cardno)[0]));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM t_CardNoAndPeople WHERE IDNumber = @p0", cardno));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM t_CardNoAndPeople WHERE IDNumber = @p0", otherIdNumber));
        }

        /// <summary>
        /// The Add overload without a detail takes the use first and the locker second. Without a
        /// use Id it adds the use and gives the locker the card and the use's Id. With the Id it
        /// updates that same use, so the count stays 1, and writes the locker's new status.
        /// </summary>
        [Fact]
        public void LockerUseWithoutDetailAddsTheUseWithTheLockerAndUpdatesAGivenOne()
        {
            ILockerUseMainService client = host.Client<ILockerUseMainService>("LockerUseMainService");
            string lockerCode = NewCode(), cardno = NewCode();
            int lockerId = NewLocker(lockerCode, 1, 0);
            string statusCode, statusMessage;
            var use = new LockerUseMainEntity { Code = NewCode(), Cardno = cardno, LockerID = 7, Tequip_detail_Id = lockerId, Status = 1 };

            client.Add(user, use, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 1, Cardno = cardno }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // Filtering on Status = 1 picks the use as the first Add saved it, before the second
            // call moves it to 2.
            int useId = Convert.ToInt32(Row("SELECT Id FROM LockerUseMain WHERE Cardno = @p0 AND Status = 1", cardno)[0]);
            Assert.Equal(cardno, Row("SELECT Cardno FROM tequip_detail WHERE Id = @p0", lockerId)[0]);
            Assert.Equal(useId, Convert.ToInt32(Row("SELECT RentPlanID FROM tequip_detail WHERE Id = @p0", lockerId)[0]));

            use.Id = useId;
            use.Status = 2;
            client.Add(user, use, new tequipdetailEntity { Id = lockerId, Code = lockerCode, Status = 0, RentPlanID = useId }, out statusCode, out statusMessage);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM LockerUseMain WHERE Cardno = @p0", cardno));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockerUseMain WHERE Id = @p0", useId)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", lockerId)[0]));
        }

        /// <summary>
        /// Update has a single-entity overload and a list overload. Both update existing rows by
        /// Id: the locker status, the use status and the detail's UserNM. The list form changes
        /// every row it is given, as the counts of 2 below check.
        /// </summary>
        [Fact]
        public void LockerUseUpdatesChangeTheUseTheLockerAndTheDetailOneOrMany()
        {
            ILockerUseMainService client = host.Client<ILockerUseMainService>("LockerUseMainService");
            string code1 = NewCode(), code2 = NewCode();
            int locker1 = NewLocker(code1, 1, 0, 1), locker2 = NewLocker(code2, 1, 0, 1);
            int use1 = NewRow("LockerUseMain", "Code, Cardno, Status", code1, code1, 1), use2 = NewRow("LockerUseMain", "Code, Cardno, Status", code2, code2, 1);
            int detail1 = NewRow("LockerUseDetai", "Code, Cardno", code1, code1), detail2 = NewRow("LockerUseDetai", "Code, Cardno", code2, code2);
            string statusCode, statusMessage;

            client.Update(user, new tequipdetailEntity { Id = locker1, Code = code1, Status = 0 }, new LockerUseMainEntity { Id = use1, Code = code1, Cardno = code1, Status = 2 },
                new LockerUseDetaiEntity { Id = detail1, Code = code1, Cardno = code1, UserNM = "甲" }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", locker1)[0]));
            Assert.Equal(2, Convert.ToInt32(Row("SELECT Status FROM LockerUseMain WHERE Id = @p0", use1)[0]));
            Assert.Equal("甲", Row("SELECT UserNM FROM LockerUseDetai WHERE Id = @p0", detail1)[0]);

            // Three lists, one entity per locker, use and detail. locker1 goes back to 1 while
            // locker2 goes to 0, so each row takes its own value.
            client.Update(user, new List<tequipdetailEntity> { new tequipdetailEntity { Id = locker1, Code = code1, Status = 1 }, new tequipdetailEntity { Id = locker2, Code = code2, Status = 0 } },
                new List<LockerUseMainEntity> { new LockerUseMainEntity { Id = use1, Code = code1, Status = 3 }, new LockerUseMainEntity { Id = use2, Code = code2, Status = 3 } },
                new List<LockerUseDetaiEntity> { new LockerUseDetaiEntity { Id = detail1, Code = code1, UserNM = "乙" }, new LockerUseDetaiEntity { Id = detail2, Code = code2, UserNM = "乙" } }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(1, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", locker1)[0]));
            Assert.Equal(0, Convert.ToInt32(Row("SELECT Status FROM tequip_detail WHERE Id = @p0", locker2)[0]));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM LockerUseMain WHERE Id IN (@p0, @p1) AND Status = 3", use1, use2));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM LockerUseDetai WHERE Id IN (@p0, @p1) AND UserNM = '乙'", detail1, detail2));
        }

        /// <summary>
        /// Update runs caller-supplied statements and adds the given dishes as one unit. With a
        /// valid statement the bill goes from 20 to 50 and the dish is stored. With a statement on
        /// a table that does not exist, the call faults and the dish from that call is not stored
        /// either.
        /// </summary>
        [Fact]
        public void CateringOrderTakesMoreDishesWithItsStatementsOrNoneWhenAStatementFails()
        {
            ICateringMainService client = host.Client<ICateringMainService>("CateringMainService");
            string mainId = NewId(), failedDish = NewId();
            string statusCode, statusMessage;
            client.Add(user, new CateringMainEntity { Id = mainId, Code = NewCode(), State = 1, WillMoney = 20m }, new List<CateringDetailEntity>(),
                new List<CanYinTableEntity>(), new List<CateringTableRcordEntity>(), out statusCode, out statusMessage);

            client.Update(user, new List<string> { "UPDATE CateringMain SET WillMoney = 50 WHERE Id = '" + mainId + "'" },
                new List<CateringDetailEntity> { new CateringDetailEntity { Id = NewId(), MainBill = mainId, Name = "汤", Price = 30m, SaleCount = 1, WillMoney = 30m } }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(50m, Convert.ToDecimal(Row("SELECT WillMoney FROM CateringMain WHERE Id = @p0", mainId)[0]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CateringDetail WHERE MainBill = @p0", mainId));

            Assert.ThrowsAny<FaultException>(() => client.Update(user, new List<string> { "UPDATE NoSuchTable SET X = 1" },
                new List<CateringDetailEntity> { new CateringDetailEntity { Id = failedDish, MainBill = mainId, Name = "饭" } }, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CateringDetail WHERE Id = @p0", failedDish));
        }

        /// <summary>
        /// An item's account lines are saved with the item's new Id in CardPosItemID. Add returns
        /// that Id as a string. Update replaces the item's lines with the ones it is given: after
        /// it, only the single line with AccountID 3 and price 8 remains.
        /// </summary>
        [Fact]
        public void CardPosItemKeepsItsAccountLinesAndReplacesThemOnUpdate()
        {
            ICardPosItemService client = host.Client<ICardPosItemService>("CardPosItemService");
            string code = NewCode();
            string statusCode, statusMessage;

            string id = client.Add(user, new CardPosItemEntity { Code = code, Name = "游泳", KindNo = 5, RentMoney = 10m }, new List<CardPosItemOnAccountEntity>
            {
                new CardPosItemOnAccountEntity { Code = code, AccountID = 1, ConsumePrice = 10m },
                new CardPosItemOnAccountEntity { Code = code, AccountID = 2, ConsumePrice = 5m }
            }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            int itemId = Convert.ToInt32(Row("SELECT Id FROM CardPosItem WHERE Code = @p0", code)[0]);
            Assert.Equal(itemId.ToString(), id);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM CardPosItemOnAccount WHERE CardPosItemID = @p0 AND Code = @p1", itemId, code));

            client.Update(user, new CardPosItemEntity { Id = itemId, Code = code, Name = "游泳池", KindNo = 5 },
                new List<CardPosItemOnAccountEntity> { new CardPosItemOnAccountEntity { Code = code, AccountID = 3, ConsumePrice = 8m } }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("游泳池", Row("SELECT Name FROM CardPosItem WHERE Id = @p0", itemId)[0]);
            // No line with a price other than 8 remains, so both lines from the add are gone.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CardPosItemOnAccount WHERE CardPosItemID = @p0 AND ConsumePrice <> 8", itemId));
            Assert.Equal(3, Convert.ToInt32(Row("SELECT AccountID FROM CardPosItemOnAccount WHERE CardPosItemID = @p0 AND Code = @p1", itemId, code)[0]));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CardPosItemOnAccount WHERE CardPosItemID = @p0 AND Code = @p1", itemId, code));
        }

        /// <summary>
        /// BatchUpdate updates the entries that carry an Id, where the price goes from 2 to 3, and
        /// inserts the one sent without an Id, at price 4, all in one call.
        /// </summary>
        [Fact]
        public void CardInsuranceBatchUpdatesRowsWithAnIdAndAddsTheOthers()
        {
            IcardBiaoXianService client = host.Client<IcardBiaoXianService>("cardBiaoXianService");
            string cardno = NewCode(), addedCardno = NewCode();
            int id = NewRow("card_BiaoXian", "Code, Cardno, Price", cardno, cardno, 2m);
            string statusCode, statusMessage;

            client.BatchUpdate(user, new List<cardBiaoXianEntity>
            {
                new cardBiaoXianEntity { Id = id, Code = cardno, Cardno = cardno, Price = 3m },
                new cardBiaoXianEntity { Code = addedCardno, Cardno = addedCardno, Price = 4m }
            }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(3m, Convert.ToDecimal(Row("SELECT Price FROM card_BiaoXian WHERE Id = @p0", id)[0]));
            Assert.Equal(4m, Convert.ToDecimal(Row("SELECT Price FROM card_BiaoXian WHERE Cardno = @p0", addedCardno)[0]));
        }

        /// <summary>
        /// Update saves the staff row and its card binding together. The name changes, and the
        /// binding found by its Id takes the new card number.
        /// </summary>
        [Fact]
        public void StaffUpdateChangesTheStaffAndItsCardBinding()
        {
            IBaseStaffNewService client = host.Client<IBaseStaffNewService>("BaseStaffNewService");
            string code = NewCode(), idNumber = "ID" + NewCode(), cardno = NewCode();
            int staffId = NewRow("BaseStaffNew", "Code, Name, IDNumber, DeletionStateCode, Enabled", code, "李四", idNumber, 0, 1);
            int bindingId = NewRow("t_CardNoAndPeople", "Code, Cardno, IDNumber", code, NewCode(), idNumber);
            string statusCode, statusMessage;

            client.Update(user, new BaseStaffNewEntity { Id = staffId, Code = code, Name = "李四改", IDNumber = idNumber, DeletionStateCode = 0, Enabled = 1 },
                new tCardNoAndPeopleEntity { Id = bindingId, Code = code, Cardno = cardno, IDNumber = idNumber }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("李四改", Row("SELECT Name FROM BaseStaffNew WHERE Id = @p0", staffId)[0]);
            Assert.Equal(cardno, Row("SELECT Cardno FROM t_CardNoAndPeople WHERE Id = @p0", bindingId)[0]);
        }

        /// <summary>
        /// Two Add overloads write log rows. The shorter one takes table code, table name, text and
        /// type. The longer one puts a terminal first. The merchant id comes from the calling
        /// user's MerchantID, 12 here, and CreateBy from the user's RealName. A separate user is
        /// used so the test's shared user keeps its own MerchantID.
        /// </summary>
        [Fact]
        public void LogRecordKeepsTheTextTypeTableTerminalAndTheUsersMerchant()
        {
            ILogRecordService client = host.Client<ILogRecordService>("LogRecordService");
            string tab = NewCode(), terminalTab = NewCode();
            BaseUserInfo merchantUser = CardsAndLockersHost.User();
            merchantUser.MerchantID = 12;

            client.Add(merchantUser, tab, "卡表", "发卡", 2);
            // A terminal name precedes the table code in this overload, and the terminal row is
            // found by its own table code below.
            client.Add(merchantUser, "T-9", terminalTab, "柜表", "开柜", 3);

            DataRow log = Row("SELECT TabNM, LogText, Type, MerchantInfoID, CreateBy FROM LogRecord WHERE TabCode = @p0", tab);
            Assert.Equal("卡表", log["TabNM"]);
            Assert.Equal("发卡", log["LogText"]);
            Assert.Equal(2, Convert.ToInt32(log["Type"]));
            // MerchantInfoID is not an argument of Add, so 12 can only come from the user object.
            Assert.Equal(12, Convert.ToInt32(log["MerchantInfoID"]));
            Assert.Equal(merchantUser.RealName, log["CreateBy"]);
            DataRow terminalLog = Row("SELECT Terminal, LogText, Type FROM LogRecord WHERE TabCode = @p0", terminalTab);
            Assert.Equal("T-9", terminalLog["Terminal"]);
            Assert.Equal("开柜", terminalLog["LogText"]);
            Assert.Equal(3, Convert.ToInt32(terminalLog["Type"]));
        }
    }
}
