/*
 * Exercises the one-card stock, purchase, account, activity and sight-area services end to end
 * through a shared host. Each test gets a typed client from the host by service name and calls an
 * operation with host.User. It then reads the database directly through FrameworkDb to check the
 * rows written. Many tests also pass one row that cannot be written, such as an over-long name, a
 * taken code or a missing table, and check that nothing from that call remains. Unique codes from
 * Unique and random numbers from Number keep each test's rows apart from rows that other tests
 * leave behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Enterprise.Tests.Framework;
using Xunit;

namespace Enterprise.Tests.OneCardStockAndActivities
{
    /// <summary>
    /// The services' own business operations through the host: POS stock-taking, purchases into stock and the
    /// in-stock and stock-taking sheets, accounts, top-ups, activities with their sessions, seats and prices,
    /// sight-area details with their POS download tasks and combinations, gate areas, products' items, social
    /// insurers.
    /// </summary>
    [Collection("OneCardStockAndActivities")]
    public class BusinessJobsTests
    {
        /// <summary>
        /// Fixture injected by xUnit through the constructor for the OneCardStockAndActivities
        /// collection. It supplies the service clients and the user passed to every call.
        /// </summary>
        private readonly StockAndActivitiesHost host;
        /// <summary>
        /// Every service call writes its out parameters here. xUnit builds a new instance for each
        /// test, so these values never carry over between tests. Within a test, each call
        /// overwrites them, so a status assert only checks the call just before it.
        /// </summary>
        private string statusCode, statusMessage;

        public BusinessJobsTests(StockAndActivitiesHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Appends the first 10 hex digits of a new GUID in "N" format, which has 32 hex digits and
        /// no hyphens. For example, Unique("S") gives "S" followed by 10 hex digits, 11 characters
        /// in all. Tests use these values as codes and ids that no earlier run has used.
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Seeds Random with a GUID hash, so two instances made in quick succession do not share a
        /// time-based seed. Next's upper bound is exclusive, so the result lies in 100000 to
        /// int.MaxValue − 1. Tests use it for numeric codes and parent ids.
        /// </summary>
        private static int Number()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(100000, int.MaxValue);
        }

        private static object Scalar(string sql, params object[] values)
        {
            return FrameworkDb.Query(sql, values).Rows[0][0];
        }

        /// <summary>
        /// Used both for COUNT(*) queries and for reading one integer column of a single row, such
        /// as Kindno or AuditState. When several rows match, only the first row's value is read.
        /// </summary>
        private static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(Scalar(sql, values));
        }

        /// <summary>
        /// Reads the valid count of the stock row whose Id is given. The purchase tests also use it
        /// to look up new rows by the code they were given.
        /// </summary>
        private static int StockCount(string id)
        {
            return Count("SELECT StockCountValid FROM ticket_kind_Shop_Stock WHERE Id = @p0", id);
        }

        /// <summary>
        /// Builds a stock entity whose Code equals its Id and whose valid and total counts both
        /// equal count. Passing null leaves both Id and Code null, so the caller sets Code itself
        /// (see the purchase test).
        /// </summary>
        private static ticketkindShopStockEntity Stock(string id, int count)
        {
            return new ticketkindShopStockEntity { Id = id, Code = id, Name = "矿泉水", Kindno = 5, ShopID = 2, StockCountValid = count, StockCountAll = count, DeletionStateCode = 0, Enabled = 1 };
        }

        /// <summary>
        /// A stock row of ticket_kind_Shop_Stock with the given valid count, by its Id.
        /// </summary>
        private static string InsertStock(int count)
        {
            string id = Unique("S");
            // Writes the row directly, not through a service, so the test knows the starting count
            // before the service changes it. StockCountAll is left to the column default.
            FrameworkDb.Query("INSERT INTO ticket_kind_Shop_Stock (Id, Code, Name, Kindno, ShopID, StockCountValid, DeletionStateCode) VALUES (@p0, @p0, '矿泉水', 5, 2, @p1, 0)", id, count);
            return id;
        }

        /// <summary>
        /// Stockmount is fixed at 10 and Amount is the difference counted − 10. For example,
        /// TakingLine(5, 8) gives Amount −2 and TakingLine(6, 12) gives Amount 2.
        /// </summary>
        private static PosPanDianDetailEntity TakingLine(int kindno, int counted)
        {
            return new PosPanDianDetailEntity { Code = Unique("D"), Name = "盘点", Kindno = kindno, Kindnm = "商品" + kindno, Stockmount = 10, CounAmount = counted, Amount = counted - 10, DeletionStateCode = 0, Enabled = 1 };
        }

        /// <summary>
        /// The price is fixed at 2.5, so Paymoney is 2.5 × amount. For example, PurchaseLine(5, 10)
        /// pays 25 and PurchaseLine(6, 6) pays 15.
        /// </summary>
        private static PurchaseInStockEntity PurchaseLine(int kindno, int amount)
        {
            return new PurchaseInStockEntity { Code = Unique("L"), Name = "进货", Kindno = kindno, Amount = amount, BuyPrice = 2.5m, Paymoney = 2.5m * amount, ShopID = 2, DeletionStateCode = 0, Enabled = 1 };
        }

        /// <summary>
        /// Runs once through 盘点保存 and once through Add, and expects the same result from both.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StockTakingSavesTheSheetWithItsLinesAndSavingItAgainReplacesTheLines(bool throughSave)
        {
            IPosPanDianMainService client = host.Client<IPosPanDianMainService>("PosPanDianMainService");
            // Picks the service method once, so the rest of the test is the same for both runs.
            // Both methods fill the shared status fields through out.
            Func<PosPanDianMainEntity, List<PosPanDianDetailEntity>, string> save = (m, lines) => throughSave
                ? client.盘点保存(host.User, m, lines, out statusCode, out statusMessage)
                : client.Add(host.User, m, lines, out statusCode, out statusMessage);
            // Id 0 gives an insert on the first save. The same object saved again with its real Id
            // must update that sheet rather than add another.
            PosPanDianMainEntity main = new PosPanDianMainEntity { Id = 0, Code = Unique("P"), Name = "月末盘点", Amount = 2, AuditState = 0, DeletionStateCode = 0, Enabled = 1 };

            string id = save(main, new List<PosPanDianDetailEntity> { TakingLine(5, 8), TakingLine(6, 12) });

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(id, Scalar("SELECT Id FROM PosPanDianMain WHERE Code = @p0", main.Code).ToString());
            // Only live lines (DeletionStateCode 0) of this sheet count. Ordered by Kindno, they
            // must be exactly 5 and 6, the two lines just sent.
            Assert.Equal(new[] { 5, 6 }, FrameworkDb.Query("SELECT Kindno FROM PosPanDianDetail WHERE MainID = @p0 AND DeletionStateCode = 0 ORDER BY Kindno", id).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));

            // The service returns the new key as a string, so it is parsed back into the entity
            // before the second save.
            main.Id = int.Parse(id);
            main.Amount = 1;
            // A save with a known Id must return that same Id and not create a second sheet.
            Assert.Equal(id, save(main, new List<PosPanDianDetailEntity> { TakingLine(7, 9) }));
            Assert.Equal(1, Count("SELECT Amount FROM PosPanDianMain WHERE Id = @p0", id));
            Assert.Equal(7, Count("SELECT Kindno FROM PosPanDianDetail WHERE MainID = @p0 AND DeletionStateCode = 0", id));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM PosPanDianDetail WHERE MainID = @p0 AND DeletionStateCode = 0", id));
        }

        [Fact]
        public void StockTakingUpdateWritesTheSheetAndTheCountedStockTogether()
        {
            IPosPanDianMainService client = host.Client<IPosPanDianMainService>("PosPanDianMainService");
            PosPanDianMainEntity main = new PosPanDianMainEntity { Code = Unique("P"), Name = "盘点", AuditState = 0, DeletionStateCode = 0, Enabled = 1 };
            // Creates the sheet first with no lines, only so that it has a key for Update.
            main.Id = int.Parse(client.Add(host.User, main, new List<PosPanDianDetailEntity>(), out statusCode, out statusMessage));
            // Two stock rows with known starting counts, 10 and 20, that Update should overwrite
            // with 8 and 19.
            string first = InsertStock(10), second = InsertStock(20);
            main.AuditState = 1;

            // This Update overload takes stock rows rather than sheet lines. The counts given
            // replace the stored counts; they are not added to them.
            client.Update(host.User, main, new List<ticketkindShopStockEntity> { Stock(first, 8), Stock(second, 19) }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(1, Count("SELECT AuditState FROM PosPanDianMain WHERE Id = @p0", main.Id));
            Assert.Equal(8, StockCount(first));
            Assert.Equal(19, StockCount(second));

            // A stock row that can't be written undoes the sheet and the rows before it.
            main.AuditState = 2;
            // The test relies on the write of a 300-character name failing, so the second stock
            // row is the one that breaks the call.
            ticketkindShopStockEntity bad = Stock(second, 1);
            bad.Name = new string('x', 300);
            Assert.ThrowsAny<Exception>(() => client.Update(host.User, main, new List<ticketkindShopStockEntity> { Stock(first, 3), bad }, out statusCode, out statusMessage));
            // After the failure, AuditState is still 1, not 2, and the first stock row is still 8,
            // not 3. The sheet and the rows written before the failure must be undone together.
            Assert.Equal(1, Count("SELECT AuditState FROM PosPanDianMain WHERE Id = @p0", main.Id));
            Assert.Equal(8, StockCount(first));
        }

        [Fact]
        public void StockTakingAuditRunsTheStockStatementsWithTheSheetOrNoneOfThem()
        {
            IPosPanDianMainService client = host.Client<IPosPanDianMainService>("PosPanDianMainService");
            PosPanDianMainEntity main = new PosPanDianMainEntity { Code = Unique("P"), Name = "审核", AuditState = 0, DeletionStateCode = 0, Enabled = 1 };
            // Creates an empty sheet so that it has a key to audit.
            main.Id = int.Parse(client.Add(host.User, main, new List<PosPanDianDetailEntity>(), out statusCode, out statusMessage));
            string stock = InsertStock(10);
            main.AuditState = 1;
            main.AuditMsg = "通过";

            // 盘点审核 takes raw SQL statements and runs them together with the sheet update. Here one
            // statement sets the stock row's valid count from 10 to 6.
            host.Client<IPosPanDianMainService>("PosPanDianMainService").盘点审核(host.User, main, new List<string> { "UPDATE ticket_kind_Shop_Stock SET StockCountValid = 6 WHERE Id = '" + stock + "'" }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("通过", Scalar("SELECT AuditMsg FROM PosPanDianMain WHERE Id = @p0", main.Id));
            Assert.Equal(6, StockCount(stock));

            main.AuditMsg = "再审";
            // The second statement names a table that does not exist, so the call must throw. The
            // asserts below show that the audit message stays 通过 and the stock count stays 6, so
            // the first statement was undone as well.
            Assert.ThrowsAny<Exception>(() => host.Client<IPosPanDianMainService>("PosPanDianMainService").盘点审核(host.User, main, new List<string> { "UPDATE ticket_kind_Shop_Stock SET StockCountValid = 1 WHERE Id = '" + stock + "'", "UPDATE no_such_table SET x = 1" }, out statusCode, out statusMessage));
            Assert.Equal("通过", Scalar("SELECT AuditMsg FROM PosPanDianMain WHERE Id = @p0", main.Id));
            Assert.Equal(6, StockCount(stock));
        }

        [Fact]
        public void PurchaseIntoStockSavesTheBillItsLinesAndTheShopStockInOneTransaction()
        {
            IPurchaseInStockMainService client = host.Client<IPurchaseInStockMainService>("PurchaseInStockMainService");
            // known exists with count 10. added is only a code, and no row has it yet, so the
            // service must insert that row.
            string known = InsertStock(10), added = Unique("S");
            PurchaseInStockMainEntity main = new PurchaseInStockMainEntity { Code = Unique("B"), Name = "采购入库", ShopID = 2, PayMoney1 = 40m, DeletionStateCode = 0, Enabled = 1 };
            // A null Id marks a stock row to insert. StockCount(added) later looks the row up by
            // Id = added, so the test expects the new row's Id to equal the code it was given.
            ticketkindShopStockEntity fresh = Stock(null, 6);
            fresh.Code = added;

            // One call carries the bill, two lines and two stock rows. The known row is set to 20,
            // not raised by 20.
            string id = client.Add(host.User, main, new List<PurchaseInStockEntity> { PurchaseLine(5, 10), PurchaseLine(6, 6) }, new List<ticketkindShopStockEntity> { Stock(known, 20), fresh }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            // PayMoney1 is stored as given. The lines' own payments, 25 + 15, also come to 40.
            Assert.Equal(40m, Convert.ToDecimal(Scalar("SELECT PayMoney1 FROM PurchaseInStockMain WHERE Id = @p0", id)));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM PurchaseInStock WHERE MainID = @p0 AND DeletionStateCode = 0", id));
            Assert.Equal(20, StockCount(known));
            Assert.Equal(6, StockCount(added));

            // A new stock row whose code is taken fails and leaves no bill, no lines and the known stock as it was.
            main = new PurchaseInStockMainEntity { Code = Unique("B"), Name = "重复", DeletionStateCode = 0, Enabled = 1 };
            fresh = Stock(null, 1);
            fresh.Code = added;
            PurchaseInStockEntity line = PurchaseLine(9, 1);
            Assert.ThrowsAny<Exception>(() => client.Add(host.User, main, new List<PurchaseInStockEntity> { line }, new List<ticketkindShopStockEntity> { Stock(known, 30), fresh }, out statusCode, out statusMessage));
            // After the failure there is no bill, no line, and the known stock row is still 20,
            // not 30.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM PurchaseInStockMain WHERE Code = @p0", main.Code));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM PurchaseInStock WHERE Code = @p0", line.Code));
            Assert.Equal(20, StockCount(known));
        }

        [Fact]
        public void PurchaseUpdatesRebuildTheLinesAndWriteStockAndKindsAndDeletedFlagsTheBillWithItsLines()
        {
            IPurchaseInStockMainService client = host.Client<IPurchaseInStockMainService>("PurchaseInStockMainService");
            PurchaseInStockMainEntity main = new PurchaseInStockMainEntity { Code = Unique("B"), Name = "采购", DeletionStateCode = 0, Enabled = 1 };
            // The bill is created with two lines and no stock rows, so that it has a key to
            // update.
            main.Id = int.Parse(client.Add(host.User, main, new List<PurchaseInStockEntity> { PurchaseLine(5, 1), PurchaseLine(6, 2) }, new List<ticketkindShopStockEntity>(), out statusCode, out statusMessage));
            int kindCode = Number();
            // A ticket kind with a random numeric code, inserted directly. Its Id is then read
            // back so the entity can target it.
            FrameworkDb.Query("INSERT INTO ticket_kind (Code, Name, DeletionStateCode) VALUES (@p0, '旧名', 0)", kindCode);
            ticketkindEntity kind = new ticketkindEntity { Id = Count("SELECT Id FROM ticket_kind WHERE Code = @p0", kindCode), Code = kindCode, Name = "新名", DeletionStateCode = 0 };
            main.Name = "采购(改)";

            // This Update overload takes kinds instead of stock rows. It must rename the bill,
            // replace the lines with kind 7 and rename the kind.
            client.Update(host.User, main, new List<PurchaseInStockEntity> { PurchaseLine(7, 3) }, new List<ticketkindEntity> { kind }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("采购(改)", Scalar("SELECT Name FROM PurchaseInStockMain WHERE Id = @p0", main.Id));
            Assert.Equal(7, Count("SELECT Kindno FROM PurchaseInStock WHERE MainID = @p0 AND DeletionStateCode = 0", main.Id));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM PurchaseInStock WHERE MainID = @p0 AND DeletionStateCode = 0", main.Id));
            Assert.Equal("新名", Scalar("SELECT Name FROM ticket_kind WHERE Code = @p0", kindCode));

            string stock = InsertStock(10);
            main.PayMoney2 = 9m;
            // A second Update overload takes stock rows. It writes the bill's PayMoney2 and sets
            // the stock count from 10 to 13.
            client.Update(host.User, main, new List<ticketkindShopStockEntity> { Stock(stock, 13) }, out statusCode, out statusMessage);
            Assert.Equal(9m, Convert.ToDecimal(Scalar("SELECT PayMoney2 FROM PurchaseInStockMain WHERE Id = @p0", main.Id)));
            Assert.Equal(13, StockCount(stock));

            // Deleted takes the bill's key as a string and only flags rows. DeletionStateCode
            // becomes 1, and the rows stay in the table.
            client.Deleted(host.User, main.Id.ToString(), out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKDelete.ToString(), statusCode);
            Assert.Equal(1, Count("SELECT DeletionStateCode FROM PurchaseInStockMain WHERE Id = @p0", main.Id));
            // MIN over the bill's lines is 1 only when no line is left with 0, so every line is
            // flagged, including lines replaced earlier.
            Assert.Equal(1, Count("SELECT MIN(DeletionStateCode) FROM PurchaseInStock WHERE MainID = @p0", main.Id));
        }

        [Fact]
        public void InStockAndStockTakingSheetsSaveWithTheirLinesAndUpdatesReplaceTheLines()
        {
            IPurchaseInStockMainService client = host.Client<IPurchaseInStockMainService>("PurchaseInStockMainService");
            string inId = Unique("I");
            // In-stock sheets use string keys chosen by the caller. Here Id and Code are the same
            // unique value.
            POSInStockSheetEntity inSheet = new POSInStockSheetEntity { Id = inId, Code = inId, Name = "入库单", CanKuID = 1, DeletionStateCode = 0, Enabled = 1 };
            Func<int, POSInStockSheetDetailEntity> inLine = k => new POSInStockSheetDetailEntity { Id = Unique("d"), Code = Unique("d"), MainID = inId, Kindno = k, Num = k * 2, DeletionStateCode = 0 };
            // The Add overload is chosen by the entity types, POSInStockSheet and its details. It
            // shares the client with the purchase bills.
            client.Add(host.User, inSheet, new List<POSInStockSheetDetailEntity> { inLine(1), inLine(2) }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal("入库单", Scalar("SELECT Name FROM POSInStockSheet WHERE Id = @p0", inId));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM POSInStockSheetDetail WHERE MainID = @p0 AND DeletionStateCode = 0", inId));

            inSheet.Name = "入库单(改)";
            // Update writes the sheet and replaces its lines with the single line of kind 3.
            client.Update(host.User, inSheet, new List<POSInStockSheetDetailEntity> { inLine(3) }, out statusCode, out statusMessage);
            Assert.Equal("入库单(改)", Scalar("SELECT Name FROM POSInStockSheet WHERE Id = @p0", inId));
            Assert.Equal(6, Count("SELECT Num FROM POSInStockSheetDetail WHERE MainID = @p0 AND DeletionStateCode = 0", inId));

            string takeId = Unique("T");
            POSPanDianSheetEntity takeSheet = new POSPanDianSheetEntity { Id = takeId, Code = takeId, Name = "盘点单", CanKuID = 1, DeletionStateCode = 0, Enabled = 1 };
            // Same shape for the stock-taking sheet, with its own key and no Num.
            Func<int, POSPanDianSheetDetailEntity> takeLine = k => new POSPanDianSheetDetailEntity { Id = Unique("d"), Code = Unique("d"), MainID = takeId, Kindno = k, DeletionStateCode = 0 };
            client.Add(host.User, takeSheet, new List<POSPanDianSheetDetailEntity> { takeLine(1), takeLine(2) }, out statusCode, out statusMessage);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM POSPanDianSheetDetail WHERE MainID = @p0 AND DeletionStateCode = 0", takeId));
            takeSheet.Description = "复盘";
            client.Update(host.User, takeSheet, new List<POSPanDianSheetDetailEntity> { takeLine(4) }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("复盘", Scalar("SELECT Description FROM POSPanDianSheet WHERE Id = @p0", takeId));
            Assert.Equal(4, Count("SELECT Kindno FROM POSPanDianSheetDetail WHERE MainID = @p0 AND DeletionStateCode = 0", takeId));
        }

        [Fact]
        public void AccountsKeepOnlyOnePosPurseOfEachKind()
        {
            ItAccountService client = host.Client<ItAccountService>("tAccountService");
            // Builds an account with the two POS purse flags given. Each flag is 1 when the
            // account holds that purse.
            Func<int, int, tAccountEntity> account = (bag1, bag2) => new tAccountEntity { Code = Unique("A"), Name = "账户", MoneyInBL = 1m, BPosBag1 = bag1, BPosBag2 = bag2, DeletionStateCode = 0, Enabled = 1 };
            // The first account takes both purses.
            string first = client.AddNew(host.User, account(1, 1), out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);

            // The second account takes purse 1. The asserts below expect the service to clear
            // purse 1 on the first account and leave its purse 2 alone.
            string second = client.AddNew(host.User, account(1, 0), out statusCode, out statusMessage);

            // Reads one flag column of one account. The column name is part of the SQL text
            // because a column cannot be a parameter.
            Func<string, string, int> flag = (column, id) => Count("SELECT " + column + " FROM t_Account WHERE Id = @p0", id);
            Assert.Equal(new[] { 0, 1 }, new[] { flag("BPosBag1", first), flag("BPosBag1", second) });
            Assert.Equal(new[] { 1, 0 }, new[] { flag("BPosBag2", first), flag("BPosBag2", second) });

            tAccountEntity update = account(0, 1);
            update.Id = int.Parse(second);
            update.Name = "账户(改)";
            // UpdateNew returns the number of accounts updated, 1 here. Giving purse 2 to the
            // second account must clear it on the first.
            Assert.Equal(1, client.UpdateNew(host.User, update, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal("账户(改)", Scalar("SELECT Name FROM t_Account WHERE Id = @p0", second));
            Assert.Equal(new[] { 0, 1 }, new[] { flag("BPosBag2", first), flag("BPosBag2", second) });
        }

        [Fact]
        public void TopUpsAreAddedWithTheNextCodeAndRefuseANameAnotherTopUpHas()
        {
            ItAddMoneyService client = host.Client<ItAddMoneyService>("tAddMoneyService");
            // Expected code computed before the call. It is the largest Code read as an integer
            // (CAST AS SIGNED in MySQL) plus 1, or 1 when the table is empty.
            int next = Count("SELECT COALESCE(MAX(CAST(Code AS SIGNED)), 0) + 1 FROM t_AddMoney");
            // AddByCheck is given no Code and returns the new row's Id. The stored code must equal
            // the number computed above.
            string added = client.AddByCheck(host.User, new tAddMoneyEntity { Name = Unique("充"), ChargeMoney = 30m, DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(next.ToString(), Scalar("SELECT Code FROM t_AddMoney WHERE Id = @p0", added));

            string taken = Unique("充"), mine = Unique("充");
            // Two top-ups inserted directly with Code equal to Name. taken is the name that the
            // edits below try to take.
            FrameworkDb.Query("INSERT INTO t_AddMoney (Code, Name, ChargeMoney, ExtraMoney, DeletionStateCode) VALUES (@p0, @p0, 100, 10, 0), (@p1, @p1, 50, 5, 0)", taken, mine);
            int id = Count("SELECT Id FROM t_AddMoney WHERE Name = @p0", mine);
            tAddMoneyEntity entity = new tAddMoneyEntity { Id = id, Code = mine, Name = mine, ChargeMoney = 60m, ExtraMoney = 6m, DeletionStateCode = 0, Enabled = 1 };

            // Keeping the row's own name is not a clash. The update goes through and returns 1.
            Assert.Equal(1, client.UpdateByCheck(host.User, entity, out statusCode, out statusMessage));
            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(60m, Convert.ToDecimal(Scalar("SELECT ChargeMoney FROM t_AddMoney WHERE Id = @p0", id)));

            entity.Name = taken;
            entity.ChargeMoney = 70m;
            // Renaming to a name another top-up has returns 0, sets the message 名称已重复 and writes
            // nothing, so the charge stays 60 and the name stays mine.
            Assert.Equal(0, client.UpdateByCheck(host.User, entity, out statusCode, out statusMessage));
            Assert.Equal("名称已重复", statusMessage);
            Assert.Equal(mine, Scalar("SELECT Name FROM t_AddMoney WHERE Id = @p0", id));
            // AddByCheck refuses the same name by returning an empty string, and no second row
            // with that name appears.
            Assert.Equal("", client.AddByCheck(host.User, new tAddMoneyEntity { Name = taken, ChargeMoney = 1m }, out statusCode, out statusMessage));
            Assert.Equal("名称已重复", statusMessage);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM t_AddMoney WHERE Name = @p0", taken));
        }

        [Fact]
        public void ActivitySavedWithItsSessionsAndPricesAndSavedAgainUpdatesThem()
        {
            ItActivityService client = host.Client<ItActivityService>("tActivityService");
            string code = Unique("H"), session = Unique("C"), ticket = Unique("T");
            // One activity with one session and one price. The price points at its session only by
            // TActivitySessionID.
            tActivityAll all = new tActivityAll
            {
                tActivityEntity = new tActivityEntity { Code = code, Name = "音乐会", ActivityType = 1, DeletionStateCode = 0, Enabled = 1 },
                tActivitySessionList = new List<tActivitySessionEntity> { new tActivitySessionEntity { Code = session, Name = "第一场", TotalCount = 100, DeletionStateCode = 0, Enabled = 1 } },
                tActivityTicketList = new List<tActivitySessionTicketEntity> { new tActivitySessionTicketEntity { Code = ticket, Name = "VIP", TActivitySessionID = session, Price = 280m, DeletionStateCode = 0, Enabled = 1 } }
            };

            // AddAll returns the activity's code and reports StatusCode.OK, not OKAdd.
            Assert.Equal(code, client.AddAll(host.User, new List<tActivityAll> { all }, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            // Rows are looked up by Id = code, so the test expects each new row's Id to equal its
            // Code.
            Assert.Equal("音乐会", Scalar("SELECT Name FROM tActivity WHERE Id = @p0", code));
            Assert.Equal(code, Scalar("SELECT ActivityID FROM tActivitySession WHERE Id = @p0", session));
            // The price row was given no ActivityID, so the service must fill it from the activity
            // it was saved with.
            Assert.Equal(code, Scalar("SELECT ActivityID FROM tActivitySessionTicket WHERE Id = @p0", ticket));

            // With the Ids now set, the same call must update the three rows rather than add new
            // ones.
            all.tActivityEntity.Id = code;
            all.tActivityEntity.Name = "音乐会(加场)";
            all.tActivitySessionList[0].Id = session;
            all.tActivitySessionList[0].TotalCount = 80;
            all.tActivityTicketList[0].Id = ticket;
            all.tActivityTicketList[0].Price = 300m;
            client.AddAll(host.User, new List<tActivityAll> { all }, out statusCode, out statusMessage);
            Assert.Equal("音乐会(加场)", Scalar("SELECT Name FROM tActivity WHERE Id = @p0", code));
            Assert.Equal(80, Count("SELECT TotalCount FROM tActivitySession WHERE Id = @p0", session));
            Assert.Equal(300m, Convert.ToDecimal(Scalar("SELECT Price FROM tActivitySessionTicket WHERE Id = @p0", ticket)));
        }

        /// <summary>
        /// One session with one area, one price and one seat. The area and price codes are the
        /// session code plus "a" and "t". The seat has both a Code and an OnlineID.
        /// </summary>
        private static tActivitySessionRoom Room(string session, string seat, string onlineId)
        {
            return new tActivitySessionRoom
            {
                tActivitySession = new tActivitySessionEntity { Code = session, Name = "场次", DeletionStateCode = 0, Enabled = 1 },
                SessionAreaList = new List<tActivitySessionAreaEntity> { new tActivitySessionAreaEntity { Code = session + "a", Name = "A区", TActivitySessionId = session, AllSeatCount = 1, DeletionStateCode = 0 } },
                SessionTicketList = new List<tActivitySessionTicketEntity> { new tActivitySessionTicketEntity { Code = session + "t", Name = "普通", TActivitySessionID = session, Price = 50m, DeletionStateCode = 0 } },
                SessionSeatList = new List<tActivitySessionSeatEntity> { new tActivitySessionSeatEntity { Code = seat, OnlineID = onlineId, Name = "1排1座", ActivitySessionID = session, RowIndex = 1, ColumnIndex = 1, BUsed = 0, DeletionStateCode = 0 } }
            };
        }

        [Fact]
        public void SessionsSaveWithAreasPricesAndSeatsIntoBothSeatTablesWithActivityAndPlace()
        {
            ItActivityService client = host.Client<ItActivityService>("tActivityService");
            string session = Unique("C"), seat = Unique("Z"), activity = Unique("H"), place = Unique("G");

            // This AddAll overload also saves the activities and places given. With one room, it
            // returns just that session's id.
            string ids = client.AddAll(host.User, new List<tActivitySessionRoom> { Room(session, seat, Unique("O")) },
                new List<tActivityEntity> { new tActivityEntity { Code = activity, Name = "场地活动", DeletionStateCode = 0 } },
                new List<tPlaceAdminEntity> { new tPlaceAdminEntity { Code = place, Name = "一号场地", DeletionStateCode = 0 } }, out statusCode, out statusMessage);

            Assert.Equal(session, ids);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivity WHERE Id = @p0", activity));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tPlaceAdmin WHERE Id = @p0", place));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySession WHERE Id = @p0", session));
            Assert.Equal(session, Scalar("SELECT TActivitySessionId FROM tActivitySessionArea WHERE Id = @p0", session + "a"));
            Assert.Equal(50m, Convert.ToDecimal(Scalar("SELECT Price FROM tActivitySessionTicket WHERE Id = @p0", session + "t")));
            // Without in-use rows, the seat goes into both tActivitySessionSeatAll and
            // tActivitySessionSeat under Id = its code.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionSeatAll WHERE Id = @p0", seat));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tActivitySessionSeat WHERE Id = @p0", seat));
        }

        [Fact]
        public void SessionsSavedWithTicketsInUseKeepTheInUseRowsAndSeatOnlyTheOnlineSeatUnderItsOnlineId()
        {
            ItActivityService client = host.Client<ItActivityService>("tActivityService");
            string session = Unique("C"), seat = Unique("Z"), online = Unique("O"), group = Unique("G");
            // An in-use row for the session, told apart from other rows by its unique
            // TicketGroupID.
            tActivitySessionTicketInUseEntity inUse = new tActivitySessionTicketInUseEntity { Code = Unique("U"), Name = "取消订单", TActivitySessionID = session, TicketGroupID = group, Kindno = 3, DeletionStateCode = 0 };

            Assert.Equal(session, client.AddAll(host.User, new List<tActivitySessionRoom> { Room(session, seat, online) }, new List<tActivityEntity>(), new List<tPlaceAdminEntity>(),
                new List<tActivitySessionTicketInUseEntity> { inUse }, out statusCode, out statusMessage));

            Assert.Equal(StatusCode.OK.ToString(), statusCode);
            Assert.Equal(3, Count("SELECT Kindno FROM tActivitySessionTicketInUse WHERE TicketGroupID = @p0", group));
            // With in-use rows, the seat is written to tActivitySessionSeat under its OnlineID as
            // Id, keeping its code in Code. tActivitySessionSeatAll gets neither id.
            Assert.Equal(seat, Scalar("SELECT Code FROM tActivitySessionSeat WHERE Id = @p0", online));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tActivitySessionSeatAll WHERE Id IN (@p0, @p1)", online, seat));

            // A failing row undoes the in-use rows and the session.
            string again = Unique("C"), other = Unique("G");
            // The new room reuses online, so writing its seat under Id = online clashes with the
            // row from the first call and fails.
            tActivitySessionRoom room = Room(again, Unique("Z"), online);
            // A new group id lets the asserts find any in-use row this failing call might have
            // left.
            inUse.TicketGroupID = other;
            Assert.ThrowsAny<Exception>(() => client.AddAll(host.User, new List<tActivitySessionRoom> { room }, new List<tActivityEntity>(), new List<tPlaceAdminEntity>(),
                new List<tActivitySessionTicketInUseEntity> { inUse }, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tActivitySessionTicketInUse WHERE TicketGroupID = @p0", other));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tActivitySession WHERE Id = @p0", again));
        }

        [Fact]
        public void SessionPricesBatchAddsTheNewUnderTheirCodeAndUpdatesTheKnown()
        {
            ItActivitySessionTicketService client = host.Client<ItActivitySessionTicketService>("tActivitySessionTicketService");
            string known = Unique("T"), added = Unique("T");
            // An existing price row with price 10, inserted directly.
            FrameworkDb.Query("INSERT INTO tActivitySessionTicket (Id, Code, Name, Price, DeletionStateCode) VALUES (@p0, @p0, '旧价', 10, 0)", known);

            // BatchAddUpdate updates the entry that has an Id and inserts the entry that has none.
            // The inserted row is looked up by Id = added, so its Id must equal its code.
            client.BatchAddUpdate(host.User, new[]
            {
                new tActivitySessionTicketEntity { Id = known, Code = known, Name = "新价", Price = 12m, DeletionStateCode = 0 },
                new tActivitySessionTicketEntity { Code = added, Name = "加价", Price = 20m, DeletionStateCode = 0 }
            }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKUpdate.ToString(), statusCode);
            Assert.Equal(12m, Convert.ToDecimal(Scalar("SELECT Price FROM tActivitySessionTicket WHERE Id = @p0", known)));
            Assert.Equal(20m, Convert.ToDecimal(Scalar("SELECT Price FROM tActivitySessionTicket WHERE Id = @p0", added)));
        }

        [Fact]
        public void SightAreaDetailsSaveWithTheirPosDownloadTasksOrNotAtAll()
        {
            IsightareadetailService client = host.Client<IsightareadetailService>("sightareadetailService");
            string code = Unique("Q"), mark = Unique("K");
            // All tasks share the code mark so that they can be counted together.
            Func<string, tPosDownTaskEntity> task = name => new tPosDownTaskEntity { Code = mark, Name = name, Equipid = 4, DownType = 1, IsDown = 0, DeletionStateCode = 0 };
            sightareadetailEntity detail = new sightareadetailEntity { Code = code, Name = "东门", ParentID = 9, Allowtimes = 1, DeletionStateCode = 0, Enabled = 1 };

            // AddNew takes the tasks first and the detail second, and returns the detail's Id.
            string id = client.AddNew(host.User, new List<tPosDownTaskEntity> { task("下载1"), task("下载2") }, detail, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal("东门", Scalar("SELECT Name FROM sightarea_detail WHERE Id = @p0", id));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM t_PosDownTask WHERE Code = @p0", mark));

            detail.Id = int.Parse(id);
            detail.Allowtimes = 3;
            // UpdateNew returns 1 and adds the new task beside the two already there. The count
            // goes from 2 to 3, so tasks are not replaced.
            Assert.Equal(1, client.UpdateNew(host.User, new List<tPosDownTaskEntity> { task("下载3") }, detail, out statusCode, out statusMessage));
            Assert.Equal(3, Count("SELECT Allowtimes FROM sightarea_detail WHERE Id = @p0", id));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM t_PosDownTask WHERE Code = @p0", mark));

            // A task that can't be written leaves neither the new detail nor the tasks before it.
            detail = new sightareadetailEntity { Code = Unique("Q"), Name = "西门", ParentID = 9, DeletionStateCode = 0 };
            // The second task's 300-character name is expected to fail. The asserts show that the
            // detail and 下载4 are both gone, with the count still 3.
            Assert.ThrowsAny<Exception>(() => client.AddNew(host.User, new List<tPosDownTaskEntity> { task("下载4"), task(new string('x', 300)) }, detail, out statusCode, out statusMessage));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM sightarea_detail WHERE Code = @p0", detail.Code));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM t_PosDownTask WHERE Code = @p0", mark));
        }

        private static sightareadetailEntity AreaDetail(string name)
        {
            // A detail under parent 9 with a unique code.
            return new sightareadetailEntity { Code = Unique("Q"), Name = name, ParentID = 9, DeletionStateCode = 0, Enabled = 1 };
        }

        /// <summary>
        /// A new combination (AddNew, AddNew2) takes the next BZ and saves its details under its new key; DeleteNew
        /// flags it deleted with its details.
        /// </summary>
        [Fact]
        public void SightAreaCombinationSavesItsDetailsUnderItsNewKeyAndIsDeletedWithThem()
        {
            IsightareaZuHeService service = host.Client<IsightareaZuHeService>("sightareaZuHeService");
            // The expected BZ is the largest stored BZ plus 1, or 1 when the table is empty. It is
            // read before AddNew takes it.
            int bz = Count("SELECT COALESCE(MAX(BZ), 0) + 1 FROM sightarea_ZuHe");

            // The combination is saved with two details and an empty second list of details.
            string id = service.AddNew(host.User, new sightareaZuHeEntity { Code = Unique("Z"), Name = "联票区", DeletionStateCode = 0, Enabled = 1 }, new List<sightareadetailEntity> { AreaDetail("东门"), AreaDetail("西门") }, new List<sightareadetailEntity>(), out statusCode, out statusMessage);
            Assert.Equal(bz, Count("SELECT BZ FROM sightarea_ZuHe WHERE Id = @p0", id));
            // Each detail is saved with the new combination's Id in Sightarea_ZuHeID and the
            // combination's BZ in NInOne.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM sightarea_detail WHERE Sightarea_ZuHeID = @p0 AND NInOne = @p1", id, bz));
            // AddNew2 takes only one list of details.
            string other = service.AddNew2(host.User, new sightareaZuHeEntity { Code = Unique("Z"), Name = "套票区", DeletionStateCode = 0, Enabled = 1 }, new List<sightareadetailEntity> { AreaDetail("南门") }, out statusCode, out statusMessage);
            Assert.Equal("南门", Scalar("SELECT Name FROM sightarea_detail WHERE Sightarea_ZuHeID = @p0", other));

            // DeleteNew returns 1. The rows stay in the table, flagged with DeletionStateCode 1.
            Assert.Equal(1, service.DeleteNew(host.User, id));
            Assert.Equal(1, Count("SELECT DeletionStateCode FROM sightarea_ZuHe WHERE Id = @p0", id));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM sightarea_detail WHERE Sightarea_ZuHeID = @p0 AND DeletionStateCode = 1", id));
        }

        /// <summary>
        /// A gate area added without a code (AddNew) takes the next code.
        /// </summary>
        [Fact]
        public void GateAreaIsAddedWithTheNextCode()
        {
            // The largest Code read as an integer plus 1, or 1 when the table is empty, read
            // before AddNew takes it.
            int next = Count("SELECT COALESCE(MAX(CAST(Code AS SIGNED)), 0) + 1 FROM sightarea_main");

            string id = host.Client<IsightareamainService>("sightareamainService").AddNew(host.User, new sightareamainEntity { Name = "一号门区", DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            Assert.Equal(next.ToString(), Scalar("SELECT Code FROM sightarea_main WHERE Id = @p0", id));
        }

        /// <summary>
        /// Copying a gate area (Copy1) adds 新增 under the source's parent with the next code, and copies the source's
        /// details under the new area (the details listed by the procedure List_Sightarea_detail).
        /// </summary>
        [Fact]
        public void GateAreaIsCopiedWithItsDetails()
        {
            IsightareamainService service = host.Client<IsightareamainService>("sightareamainService");
            // A random parent keeps the source area, and therefore its copy, under a parent of
            // their own.
            int parent = Number();
            string source = service.AddNew(host.User, new sightareamainEntity { Name = "东门区", ParentID = parent, CodeType = 2, DeletionStateCode = 0, Enabled = 1 }, out statusCode, out statusMessage);
            string first = Unique("东一"), second = Unique("东二");
            // Two details under the source, linked by ParentID = source Id. They differ in every
            // copied column, so a dropped or swapped field shows in the asserts.
            FrameworkDb.Query("INSERT INTO sightarea_detail (Code, Name, ParentID, PosItem, Rebate, Allowtimes, NInOne, CheckTicketType, PassType, Enabled, DeletionStateCode) VALUES "
                + "(@p0, @p1, @p2, 3, 0.5, 2, 1, '刷卡', '单向', 1, 0), (@p3, @p4, @p2, 4, 1, 1, 0, '扫码', '双向', 1, 0)", Unique("Q"), first, source, Unique("Q"), second);
            // Computed after the source was added, because adding the source took a code of its
            // own.
            int next = Count("SELECT COALESCE(MAX(CAST(Code AS SIGNED)), 0) + 1 FROM sightarea_main");

            string copy = service.Copy(host.User, source, out statusCode, out statusMessage);

            Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
            DataRow area = FrameworkDb.Query("SELECT Name, Code, ParentID, CodeType FROM sightarea_main WHERE Id = @p0", copy).Rows[0];
            // The copy is named 新增, takes the next code, and keeps the source's parent and
            // CodeType 2.
            Assert.Equal(new object[] { "新增", next.ToString(), parent, 2 }, area.ItemArray);
            // other tests' details stand under fixed parents, so the copies are told by their names
            DataTable details = FrameworkDb.Query("SELECT Name, PosItem, Rebate, Allowtimes, NInOne, CheckTicketType, PassType FROM sightarea_detail WHERE ParentID = @p0 AND Name IN (@p1, @p2) ORDER BY PosItem", copy, first, second);
            // Rows are ordered by PosItem, so row 0 is the copy of first (PosItem 3) and row 1 is
            // the copy of second (PosItem 4).
            Assert.Equal(new object[] { first, 3, 0.5m, 2, 1, "刷卡", "单向" }, details.Rows[0].ItemArray);
            Assert.Equal(new object[] { second, 4, 1m, 1, 0, "扫码", "双向" }, details.Rows[1].ItemArray);
            Assert.Equal(2, details.Rows.Count);
        }

        /// <summary>
        /// Adding or deleting a product's item (Add2, SetDeleted2) sets the product's price to the sum of its
        /// live items' prices.
        /// </summary>
        [Fact]
        public void ProductPriceIsTheSumOfItsLiveItems()
        {
            IproductdetailService service = host.Client<IproductdetailService>("productdetailService");
            string code = Unique("P");
            // The product starts at price 0, so any price it ends with comes from its items.
            FrameworkDb.Query("INSERT INTO Product (Code, Name, Price, DeletionStateCode) VALUES (@p0, '套餐', 0, 0)", code);
            int product = Count("SELECT Id FROM Product WHERE Code = @p0", code);
            // Adds a live item under the product with the given POS price, and returns the item's
            // Id.
            Func<decimal, string> add = price => service.Add2(host.User, new productdetailEntity { Code = Unique("D"), Name = "项目", ParentID = product, PosPrice = price, Enabled = 1, DeletionStateCode = 0 }, out statusCode, out statusMessage);

            string first = add(30m);
            add(20m);
            // Two items priced 30 and 20 sum to 50.
            Assert.Equal(50m, Convert.ToDecimal(Scalar("SELECT Price FROM Product WHERE Id = @p0", product)));

            // Flagging the first item leaves 20, which is 50 − 30, the price of the one item still
            // live.
            service.SetDeleted2(host.User, first);
            Assert.Equal(1, Count("SELECT DeletionStateCode FROM product_detail WHERE Id = @p0", first));
            Assert.Equal(20m, Convert.ToDecimal(Scalar("SELECT Price FROM Product WHERE Id = @p0", product)));
        }

        [Fact]
        public void SightAreaCombinationUpdateReplacesItsDetails()
        {
            IsightareaZuHeService service = host.Client<IsightareaZuHeService>("sightareaZuHeService");
            string code = Unique("Z");
            // A combination with two details, inserted directly with a fixed BZ of 2.
            FrameworkDb.Query("INSERT INTO sightarea_ZuHe (Code, Name, BZ, DeletionStateCode) VALUES (@p0, '联票区', 2, 0)", code);
            int id = Count("SELECT Id FROM sightarea_ZuHe WHERE Code = @p0", code);
            FrameworkDb.Query("INSERT INTO sightarea_detail (Code, Name, Sightarea_ZuHeID, DeletionStateCode) VALUES (@p0, '东门', @p1, 0), (@p2, '西门', @p1, 0)", Unique("Q"), id, Unique("Q"));
            sightareaZuHeEntity combination = new sightareaZuHeEntity { Id = id, Code = code, Name = "联票区(改)", BZ = 2, DeletionStateCode = 0, Enabled = 1 };

            // UpdateNew returns 1, writes the new name and replaces both details with 南门.
            Assert.Equal(1, service.UpdateNew(host.User, combination, new List<sightareadetailEntity> { AreaDetail("南门") }, out statusCode, out statusMessage));

            Assert.Equal("联票区(改)", Scalar("SELECT Name FROM sightarea_ZuHe WHERE Id = @p0", id));
            Assert.Equal("南门", Scalar("SELECT Name FROM sightarea_detail WHERE Sightarea_ZuHeID = @p0", id));
            // This count has no DeletionStateCode filter, so the old details are gone from the
            // table, not just flagged.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM sightarea_detail WHERE Sightarea_ZuHeID = @p0", id));
        }

        [Fact]
        public void SocialInsurerIsFoundByItsCodeAndAnUnknownCodeGivesNothing()
        {
            IsocialiniService client = host.Client<IsocialiniService>("socialiniService");
            string code = Unique("J");
            // An insurer with a known name and address, found below by its unique code.
            FrameworkDb.Query("INSERT INTO social_ini (Code, Name, Social_addr, DeletionStateCode) VALUES (@p0, '社保局', '东大街1号', 0)", code);

            socialiniEntity found = client.GetEntityBySocialCode(host.User, code);

            Assert.Equal("社保局", found.Name);
            Assert.Equal("东大街1号", found.Social_addr);
            // A code that no row has gives null rather than an empty entity.
            Assert.Null(client.GetEntityBySocialCode(host.User, Unique("J")));
        }
    }
}
