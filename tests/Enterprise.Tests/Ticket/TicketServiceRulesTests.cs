/*
 * Runs the ticket services' business rules against the database that TicketDatabase.Ready
 * configures, and checks each rule by reading back what it just wrote. Every test makes fresh
 * codes or module ids, so rows left by earlier runs in the same database don't change the counts
 * it asserts. The tests share no in-memory state; they meet only through the database and the
 * DotNetTicketService singleton.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DotNet.Business.Ticket;
using Xunit;

namespace Enterprise.Tests.Ticket
{
    /// <summary>
    /// The rules the ticket service jobs rest on.
    /// </summary>
    public class TicketServiceRulesTests
    {
        public TicketServiceRulesTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one, but Ready
            // configures the connection only once.
            TicketDatabase.Ready();
        }

        private static string NewCode()
        {
            // Gives "r" plus the first 16 hex digits of a new Guid, 17 characters in all, so each
            // code is unique across tests and runs.
            return "r" + Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        [Fact]
        public void FactoryIsTheClassNamedInsideTheNamedAssembly()
        {
            DotNetTicketService tickets = DotNetTicketService.Instance;
            Assert.IsType<TicketServiceFactory>(tickets.GetServiceFactory("DotNet.Business.Ticket", "TicketServiceFactory"));
            // An unknown class in a found assembly gives null, while an assembly that can't be
            // found throws, so callers see the two failures differently.
            Assert.Null(tickets.GetServiceFactory("DotNet.Business.Ticket", "NoSuchFactory"));
            Assert.Throws<FileNotFoundException>(() => tickets.GetServiceFactory("No.Such.Assembly", "TicketServiceFactory"));
            Assert.IsType<TicketRuleService>(tickets.TicketRuleService);
            // Each read of TicketService hands out a new instance, unlike a cached property.
            Assert.NotSame(tickets.TicketService, tickets.TicketService);
        }

        /// <summary>
        /// Null and 0 both count as unset: the service replaces them with a sequence number, so a
        /// later add gets a larger sort code than an earlier one.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData(0)]
        public void UnsetSortCodeTakesTheTablesNextSequenceNumber(int? sortCode)
        {
            ITicketService service = DotNetTicketService.Instance.TicketService;
            string statusCode, statusMessage;
            var codes = new[] { NewCode(), NewCode() };
            foreach (string code in codes)
            {
                service.Add(TicketDatabase.User, new TicketEntity { Code = code, SortCode = sortCode, Price = 12.5m }, out statusCode, out statusMessage);
            }
            int? first = service.GetEntityByCode(TicketDatabase.User, codes[0]).SortCode;
            int? second = service.GetEntityByCode(TicketDatabase.User, codes[1]).SortCode;
            Assert.True(first > 0);
            Assert.True(second > first);
            Assert.Equal(12.5m, service.GetEntityByCode(TicketDatabase.User, codes[1]).Price);
        }

        [Fact]
        public void FavoritesAreAddedForEachModuleOfTheUser()
        {
            IFavoriteService service = DotNetTicketService.Instance.FavoriteService;
            // A random id from 100000 to 899999, with its neighbour as the second module, is
            // unlikely to have favourites already, so BatchAdd should add both and the query
            // should find exactly two rows.
            int module = new Random().Next(100000, 900000);
            string[] modules = { module.ToString(), (module + 1).ToString() };
            Assert.Equal(2, service.BatchAdd(TicketDatabase.User, modules));

            DataTable table = service.GetDataTable(TicketDatabase.User, FavoriteEntity.FieldModuleId, modules);
            Assert.Equal(2, table.Rows.Count);
            Assert.All(table.Rows.Cast<DataRow>(), row => Assert.Equal(TicketDatabase.User.Id, row[FavoriteEntity.FieldUserId].ToString()));
        }

        [Fact]
        public void OrganiseAndStaffAddWithIdentityFlagStoreTheEntity()
        {
            string statusCode, statusMessage;
            string organize = NewCode(), staff = NewCode();
            DotNetTicketService.Instance.GvOrganizeService.Add(TicketDatabase.User, new GvOrganizeEntity { Code = organize, Fullname = "Hall" }, true, out statusCode, out statusMessage);
            // "OKAdd" is the status code the test expects from a successful add.
            Assert.Equal("OKAdd", statusCode);
            DotNetTicketService.Instance.GvStaffService.Add(TicketDatabase.User, new GvStaffEntity { Code = staff, Duty = "Guide" }, true, out statusCode, out statusMessage);
            Assert.Equal("OKAdd", statusCode);
            Assert.Equal("Hall", DotNetTicketService.Instance.GvOrganizeService.GetEntityByCode(TicketDatabase.User, organize).Fullname);
            Assert.Equal("Guide", DotNetTicketService.Instance.GvStaffService.GetEntityByCode(TicketDatabase.User, staff).Duty);
        }

        [Fact]
        public void BatchAddedBillsAreChangedByPropertyAndDeletedByCode()
        {
            IOrderBillService service = DotNetTicketService.Instance.OrderBillService;
            string statusCode, statusMessage;
            string[] codes = { NewCode(), NewCode() };
            service.BatchAdd(TicketDatabase.User, codes.Select(c => new OrderBillEntity { Code = c, TicketNum = 2, BillMoney = 30m, DeletionStateCode = 0 }).ToArray(), out statusCode, out statusMessage);

            int recordCount;
            // The test expects a single row on this page, the later-added codes[1] with rows
            // ordered by Id, while recordCount still reports both matching bills.
            DataTable page = service.GetDataTableByPage(TicketDatabase.User, out recordCount, OrderBillEntity.FieldId, 2, 1, null,
                OrderBillEntity.FieldCode + " IN ('" + codes[0] + "', '" + codes[1] + "')");
            Assert.Equal(2, recordCount);
            Assert.Equal(codes[1], page.Rows.Cast<DataRow>().Single()[OrderBillEntity.FieldCode]);

            string id = service.GetIdByCode(TicketDatabase.User, codes[0]);
            // SetProperty returns the number of rows changed, here the single bill with this id,
            // and GetProperty reads the value back as the string "1".
            Assert.Equal(1, service.SetProperty(TicketDatabase.User, id, new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(OrderBillEntity.FieldPayState, 1) }));
            Assert.Equal("1", service.GetProperty(TicketDatabase.User, id, OrderBillEntity.FieldPayState));

            // The bills are only marked deleted: they can still be loaded by code, now with
            // DeletionStateCode 1.
            Assert.Equal(2, service.BatchSetDeleteByCodes(TicketDatabase.User, codes));
            Assert.All(codes, c => Assert.Equal(1, service.GetEntityByCode(TicketDatabase.User, c).DeletionStateCode));
        }
    }
}
