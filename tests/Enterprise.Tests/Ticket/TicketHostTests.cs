/*
 * Starts the real host on a free loopback port with OneCard's OptionInfoService placed ahead of
 * every service type found in the ticket assembly. It then checks the address lines the host
 * prints and drives three services over HTTP: a ticket rule's add, read, update and soft delete,
 * an option's add and read, and a file read. The hosts are closed in a finally block, so a failing
 * assertion still frees the port for later test classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DotNet.Business.Ticket;
using Host;
using Xunit;

namespace Enterprise.Tests.Ticket
{
    /// <summary>
    /// The host serves every ticket service after OneCard's (of those, the one whose name a ticket service holds);
    /// a client works a ticket rule and an option through it.
    /// </summary>
    public class TicketHostTests
    {
        [Fact]
        public void HostServesEveryTicketServiceAndAClientWorksARuleThroughIt()
        {
            TicketDatabase.Ready();
            // Binding to port 0 lets the system pick a free port. The listener is stopped straight
            // away so the port is free when ServiceHosting.Open binds it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            // The order of this sequence matters: the OneCard type comes first, before the ticket
            // assembly's own OptionInfoService.
            List<ServiceHost> hosts = ServiceHosting.Open(port, output, new[] { typeof(DotNet.Business.OneCard.OptionInfoService) }
                .Concat(ServiceHosting.FindServiceTypes(typeof(TicketRuleService).Assembly)));
            try
            {
                string root = "http://127.0.0.1:" + port + "/";
                foreach (string name in new[] { "Favorite", "GvOrganize", "GvStaff", "Member", "TicketRule", "Ticket", "Picture", "FileManage", "OrderBill" })
                {
                    Assert.Contains(root + name + "Service/I" + name + "Service" + Environment.NewLine, output.ToString());
                }

                var factory = new ChannelFactory<ITicketRuleService>(ServiceHosting.CreateBinding(), new EndpointAddress(root + "TicketRuleService/ITicketRuleService"));
                ITicketRuleService client = factory.CreateChannel();
                // "h" plus 16 hex digits gives a fresh 17-character code on each run, so rows left
                // in the shared database by earlier runs cannot clash.
                string code = "h" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string statusCode, statusMessage;
                // The out status values are not checked; the add is proved by reading the rule
                // back by its code.
                client.Add(TicketDatabase.User, new TicketRuleEntity { Code = code, Fullname = "Adult", Price = 80m, ActiveStart = new DateTime(2026, 1, 1), DeletionStateCode = 0 }, out statusCode, out statusMessage);
                TicketRuleEntity rule = client.GetEntityByCode(TicketDatabase.User, code);
                // The row that GetDataTable returns for the code must carry the same Id as the
                // entity that GetEntityByCode returned.
                Assert.Equal(rule.Id.ToString(), client.GetDataTable(TicketDatabase.User, TicketRuleEntity.FieldCode, new[] { code }).Rows[0][TicketRuleEntity.FieldId].ToString());
                Assert.Equal(80m, rule.Price);
                Assert.Equal(new DateTime(2026, 1, 1), rule.ActiveStart);

                rule.Price = 60m;
                Assert.Equal(1, client.Update(TicketDatabase.User, rule, out statusCode, out statusMessage));
                // GetProperty returns the stored value as text, so the price of 60 comes back with
                // two decimals.
                Assert.Equal("60.00", client.GetProperty(TicketDatabase.User, rule.Id.ToString(), TicketRuleEntity.FieldPrice));
                // BatchSetDelete only marks the row: GetEntity still finds it, now with
                // DeletionStateCode 1.
                Assert.Equal(1, client.BatchSetDelete(TicketDatabase.User, new[] { rule.Id.ToString() }));
                Assert.Equal(1, client.GetEntity(TicketDatabase.User, rule.Id.ToString()).DeletionStateCode);
                factory.Close();

                // OneCard's OptionInfoService holds /OptionInfoService; the ticket one is served at its full name
                var options = new ChannelFactory<IOptionInfoService>(ServiceHosting.CreateBinding(), new EndpointAddress(root + "DotNet.Business.Ticket.OptionInfoService/IOptionInfoService"));
                // Each call here uses a fresh channel from the same factory.
                options.CreateChannel().Add(TicketDatabase.User, new OptionInfoEntity { Code = code, OptionValue = "on", DeletionStateCode = 0 }, out statusCode, out statusMessage);
                Assert.Equal("on", options.CreateChannel().GetEntityByCode(TicketDatabase.User, code).OptionValue);
                options.Close();

                string file = "ticket-host-" + Guid.NewGuid().ToString("N") + ".txt";
                // The file is written under the application's base directory, which is where
                // GetFile looks up a bare name.
                File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), new byte[] { 9, 8, 7 });
                var files = new ChannelFactory<IFileManageService>(ServiceHosting.CreateBinding(), new EndpointAddress(root + "FileManageService/IFileManageService"));
                Assert.Equal(new byte[] { 9, 8, 7 }, files.CreateChannel().GetFile(TicketDatabase.User, file));
                files.Close();
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            }
            finally
            {
                // Runs even when an assertion fails, so the port and the hosts are released.
                ServiceHosting.Close(hosts);
            }
        }
    }
}
