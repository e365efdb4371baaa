/*
 * Drives the ticket services in process through DotNetTicketService.Instance against the shared
 * database. Entity types and service properties are found by name through reflection and called
 * through dynamic, so one add, read, update and soft-delete theory covers nine services. Each run
 * uses fresh random codes and group ids, so rows left over from earlier runs do not change the
 * results. A separate test uploads, reads and deletes a file, which checks that reads are confined
 * to the program's folder and that deleted files are set aside in a "bak" folder.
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
    /// The ticket services as the program reaches them: DotNetTicketService.Instance, whose factory
    /// is the one named in appSettings, against the MariaDB tables of db/schema.sql.
    /// </summary>
    public class TicketServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs often; the flag inside Ready
        /// makes every call after the first return early.
        /// </summary>
        public TicketServiceTests()
        {
            TicketDatabase.Ready();
        }

        private static DotNetTicketService Tickets
        {
            get { return DotNetTicketService.Instance; }
        }

        private static string NewCode()
        {
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 16);
        }

        /// <summary>
        /// For example, "TicketRule" reads the TicketRuleService property. Because the result is
        /// dynamic, a method missing on a service only fails at run time.
        /// </summary>
        private static dynamic Service(string name)
        {
            return typeof(DotNetTicketService).GetProperty(name + "Service").GetValue(Tickets, null);
        }

        private static dynamic NewEntity(string name, string code)
        {
            // For example, "Member" resolves to DotNet.Business.Ticket.MemberEntity. Every entity
            // must expose the five properties set below, or the runtime binder throws.
            dynamic entity = Activator.CreateInstance(typeof(TicketEntity).Assembly.GetType("DotNet.Business.Ticket." + name + "Entity"));
            entity.Code = code;
            entity.Description = "before";
            entity.SortCode = 5;
            entity.DeletionStateCode = 0;
            entity.Enabled = 1;
            return entity;
        }

        /// <summary>
        /// Supplies one theory case per service name.
        /// </summary>
        public static IEnumerable<object[]> EntityServices()
        {
            return new[] { "TicketRule", "Ticket", "OrderBill", "Picture", "Member", "Favorite", "GvOrganize", "GvStaff", "OptionInfo" }
                .Select(name => new object[] { name });
        }

        [Theory]
        [MemberData(nameof(EntityServices))]
        public void EntityIsAddedReadChangedAndDeleted(string name)
        {
            dynamic service = Service(name);
            string code = NewCode();
            string statusCode, statusMessage;
            service.Add(TicketDatabase.User, NewEntity(name, code), out statusCode, out statusMessage);

            dynamic read = service.GetEntityByCode(TicketDatabase.User, code);
            Assert.Equal("before", (string)read.Description);
            // CreateBy is expected to hold the calling user's RealName, "Tester", rather than the
            // user's Id.
            Assert.Equal(TicketDatabase.User.RealName, (string)read.CreateBy);
            string id = read.Id.ToString();
            Assert.Equal(id, (string)service.GetIdByCode(TicketDatabase.User, code));

            read.Description = "after";
            int changed = service.Update(TicketDatabase.User, read, out statusCode, out statusMessage);
            Assert.Equal(1, changed);
            Assert.Equal("after", (string)service.GetEntity(TicketDatabase.User, id).Description);

            Assert.Equal(1, (int)service.SetDeleted(TicketDatabase.User, id));
            // The entity is still found after SetDeleted, so deletion only sets DeletionStateCode
            // to 1.
            Assert.Equal(1, (int?)service.GetEntity(TicketDatabase.User, id).DeletionStateCode);
        }

        [Theory]
        [InlineData("Ticket", "CompanyId")]
        [InlineData("OptionInfo", "ParentId")]
        public void MaxSortCodeIsTheOneAfterTheGroupsHighest(string name, string group)
        {
            dynamic service = Service(name);
            // A random group id of 100000 or more keeps earlier rows out of the group, so its
            // highest sort code is only the 9 added here.
            int groupId = new Random().Next(100000, int.MaxValue);
            string statusCode, statusMessage;
            foreach (int sortCode in new[] { 5, 9 })
            {
                dynamic entity = NewEntity(name, NewCode());
                entity.SortCode = sortCode;
                ((object)entity).GetType().GetProperty(group).SetValue(entity, groupId);
                service.Add(TicketDatabase.User, entity, out statusCode, out statusMessage);
            }

            // Sort codes 5 and 9 give a highest of 9, so the next code is 10, returned as text.
            Assert.Equal("10", (string)service.GetMaxSortCode(TicketDatabase.User, groupId.ToString()));
        }

        [Fact]
        public void FileIsStoredReturnedAndMovedAside()
        {
            // a name is taken inside the program's folder; a file outside it is refused
            string name = "ticket-" + Guid.NewGuid().ToString("N"), folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            // The temporary file sits outside the base directory and serves as the path that must
            // be refused.
            string fileName = Path.Combine(name, "photo.jpg"), outside = Path.GetTempFileName();
            byte[] content = { 1, 2, 3, 250, 0, 42 };
            IFileManageService service = Tickets.FileManageService;

            Assert.True(service.UploadFile(TicketDatabase.User, PostedFile.Of("photo.jpg", content), fileName));
            Assert.Equal(content, service.GetFile(TicketDatabase.User, fileName));
            // A path outside the program's folder throws rather than returning content.
            Assert.Throws<UnauthorizedAccessException>(() => service.GetFile(TicketDatabase.User, outside));

            Assert.True(service.DeleteFile(TicketDatabase.User, fileName));
            Assert.False(File.Exists(Path.Combine(folder, "photo.jpg")));
            // Deleting moves the file into a "bak" subfolder beside it instead of removing it.
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(folder, "bak", "photo.jpg")));
            // a file of the same name, stored and deleted again, takes the place of the one set aside before
            byte[] second = { 7, 8 };
            Assert.True(service.UploadFile(TicketDatabase.User, PostedFile.Of("photo.jpg", second), fileName));
            Assert.True(service.DeleteFile(TicketDatabase.User, fileName));
            // The second deletion overwrites the earlier copy in "bak" instead of failing on the
            // existing name.
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(folder, "bak", "photo.jpg")));
            // Removes the test folder, with its "bak" copy, and the temporary file.
            Directory.Delete(folder, true);
            File.Delete(outside);
        }
    }
}
