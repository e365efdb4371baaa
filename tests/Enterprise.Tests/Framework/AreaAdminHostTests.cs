/*
 * Runs AreaAdminService in the real host on a free loopback port and calls it through a WCF
 * channel with the host's own binding. The test adds, reads, updates and soft-deletes one area.
 * After each call it checks the row directly in MariaDB through FrameworkDb, including the audit
 * columns filled from the caller's BaseUserInfo and the BaseLog rows the calls leave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Host;
using Xunit;

namespace Enterprise.Tests.Framework
{
    /// <summary>
    /// A client reaches AreaAdminService in the host over BasicHttpBinding; each change shows in MariaDB.
    /// </summary>
    public class AreaAdminHostTests
    {
        [Fact]
        public void ClientAddsReadsUpdatesAndSetsDeletedAnAreaThroughTheHost()
        {
            // Points the framework's connection settings at the test database before the service
            // runs.
            FrameworkDb.Configure();
            // Binding to port 0 makes the OS pick a free port; the listener is stopped again so
            // the host can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StringWriter output = new StringWriter();
            List<ServiceHost> hosts = ServiceHosting.Open(port, output, new[] { typeof(AreaAdminService) });
            try
            {
                string address = "http://127.0.0.1:" + port + "/AreaAdminService/IAreaAdminService";
                // ServiceHosting.Open writes each endpoint address to the writer, so this confirms
                // the service is listening at the expected address.
                Assert.Contains(address, output.ToString());
                ChannelFactory<IAreaAdminService> factory = new ChannelFactory<IAreaAdminService>(ServiceHosting.CreateBinding(), new EndpointAddress(address));
                IAreaAdminService client = factory.CreateChannel();
                BaseUserInfo userInfo = new BaseUserInfo { Id = "7", RealName = "测试员", UserName = "tester" };
                // A fresh code per run keeps rows left in the shared database by earlier runs from
                // matching this test's queries.
                string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
                string statusCode, statusMessage;

                client.Add(userInfo, new AreaAdminEntity { Code = code, Name = "东区", Kindtype = 1, Enabled = 1, DeletionStateCode = 0 }, out statusCode, out statusMessage);
                Assert.Equal(StatusCode.OKAdd.ToString(), statusCode);
                string id = client.GetIdByCode(userInfo, code);
                DataRow row = FrameworkDb.Query("SELECT * FROM AreaAdmin WHERE Id = @p0", id).Rows[0];
                Assert.Equal("东区", row["Name"]);
                // CreateBy holds the caller's RealName, not its Id or UserName.
                Assert.Equal("测试员", row["CreateBy"]);
                Assert.NotEqual(DBNull.Value, row["CreateOn"]);

                AreaAdminEntity entity = client.GetEntity(userInfo, id);
                Assert.Equal(code, entity.Code);
                Assert.True(entity.SortCode > 0);
                DataTable table = client.GetDataTable(userInfo, AreaAdminEntity.FieldCode, new[] { code });
                Assert.Equal(id, table.Rows[0]["Id"].ToString());

                entity.Name = "西区";
                // A second user makes the update; ModifiedBy must show that user's RealName, not
                // the creator's.
                Assert.Equal(1, client.Update(new BaseUserInfo { Id = "8", RealName = "改者" }, entity, out statusCode, out statusMessage));
                row = FrameworkDb.Query("SELECT * FROM AreaAdmin WHERE Id = @p0", id).Rows[0];
                Assert.Equal("西区", row["Name"]);
                Assert.Equal("改者", row["ModifiedBy"]);

                Assert.Equal(1, client.SetDeleted(userInfo, id));
                // SetDeleted keeps the row and sets its DeletionStateCode to 1.
                Assert.Equal(1, Convert.ToInt32(FrameworkDb.Query("SELECT DeletionStateCode FROM AreaAdmin WHERE Id = @p0", id).Rows[0][0]));
                // The calls made as user 7 each leave a log row, so at least four rows are
                // expected under that user.
                Assert.True(FrameworkDb.Query("SELECT * FROM BaseLog WHERE ServiceName = 'AreaAdmin' AND UserId = '7'").Rows.Count >= 4);
                factory.Close();
            }
            finally
            {
                // The hosts are closed in finally, so a failed assertion still releases the port.
                ServiceHosting.Close(hosts);
            }
        }
    }
}
