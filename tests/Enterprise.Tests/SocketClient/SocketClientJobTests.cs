/*
 * Drives the socket client classes against an in-process SocketServer. The server listens on an
 * ephemeral port, serves files from a temporary folder, and is shared by all tests in the class
 * through IClassFixture. It knows two accounts whose passwords equal their names. The tests cover
 * login success and failure with the server's error text, a control command's answer, a file
 * download and its missing-file error, and a command sent from one client to another that the
 * receiver gets as a LogMsg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SocketClient;
using SocketClient.SyncSocketProtocol;
using SocketServerStub;
using Xunit;

namespace Enterprise.Tests.SocketClient
{
    /// <summary>The socket server stand-in on an ephemeral port, serving a temp folder.</summary>
    public sealed class SocketServerFixture : IDisposable
    {
        public readonly SocketServer Server;
        /// <summary>
        /// A fresh GUID-named temp folder; Dispose deletes it with everything under it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "socketclient-" + Guid.NewGuid().ToString("N"));

        public SocketServerFixture()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "served"));
            // User-to-password map holding the two accounts the tests use.
            Server = new SocketServer(Path.Combine(Folder, "served"), new Dictionary<string, string> { { "admin", "admin" }, { "gate1", "gate1" } });
            // Port 0 lets the system choose a free port; tests and Client connect through
            // Server.Port.
            Server.Start(0);
        }

        /// <summary>
        /// Only sets the address and credentials, with the user name as the password; no Connect
        /// call is made here.
        /// </summary>
        public T Client<T>(string user) where T : ClientBaseSocket, new()
        {
            var client = new T();
            client.SetConnect("127.0.0.1", Server.Port);
            client.SetUserInfo(user, user, "Test", "C01");
            return client;
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(Folder, true);
        }
    }

    public class SocketClientJobTests : IClassFixture<SocketServerFixture>
    {
        readonly SocketServerFixture m_fixture;

        public SocketClientJobTests(SocketServerFixture fixture)
        {
            m_fixture = fixture;
        }

        [Theory]
        [InlineData("admin", true)]
        [InlineData("wrong", false)]
        public void LoginChecksThePasswordAndReportsTheServersErrorCode(string password, bool expected)
        {
            var client = new ClientBaseSocket();
            Assert.True(client.Connect("127.0.0.1", m_fixture.Server.Port, 5000));
            // The admin password is admin, so only the first case logs in.
            Assert.Equal(expected, client.DoLogin("admin", password, "Test", "C01"));
            // ErrorString is null after success and holds the UserOrPasswordError text after a
            // rejected login.
            Assert.Equal(expected ? null : ProtocolCode.GetErrorCodeString(ProtocolCode.UserOrPasswordError), client.ErrorString);
            client.Disconnect();
        }

        [Fact]
        public void ControlCommandConnectsLogsInAndGetsTheAnswer()
        {
            var control = m_fixture.Client<ClientControlSocket>("admin");
            string answer = control.DoWxMicroPay("134567890123456789");
            Assert.Contains("\"PayCode\":\"134567890123456789\"", answer);
            Assert.Contains("\"Paid\":false", answer);
            Assert.Contains("admin,Test,C01", control.DoGetClients());
            control.Disconnect();
        }

        [Fact]
        public void DownloadWritesTheServedFileAndFailsForAMissingOne()
        {
            // Seed 5 makes the served content identical on every run.
            byte[] data = new byte[10000];
            new Random(5).NextBytes(data);
            File.WriteAllBytes(Path.Combine(m_fixture.Folder, "served", "a.bin"), data);
            Directory.CreateDirectory(Path.Combine(m_fixture.Folder, "local"));

            var download = m_fixture.Client<ClientDownloadSocket>("admin");
            // The local file name, a.bin, matches the served file written above.
            Assert.True(download.DoDownloadFile(Path.Combine(m_fixture.Folder, "local", "a.bin")));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(m_fixture.Folder, "local", "a.bin")));

            // A missing served file surfaces as a thrown Exception carrying the FileNotExist text,
            // not as a false return.
            var ex = Assert.Throws<Exception>(() => download.DoDownloadFile(Path.Combine(m_fixture.Folder, "local", "missing.bin")));
            Assert.Contains(ProtocolCode.GetErrorCodeString(ProtocolCode.FileNotExist), ex.Message);
            download.Disconnect();
        }

        [Fact]
        public void CommandToAnAppArrivesAsALogMessage()
        {
            var receiver = m_fixture.Client<ClientReceiveSocket>("gate1");
            var sender = m_fixture.Client<ClientReceiveSocket>("admin");
            // DoStop in the finally block ends the receiver even when an assertion fails.
            receiver.DoStart();
            try
            {
                string answer = "";
                // Retries while the answer is empty, up to 100 times 100 ms apart, about ten
                // seconds in all.
                for (int i = 0; i < 100 && answer == ""; i++, Thread.Sleep(100))
                    answer = sender.DoCmdToAPP("gate1", CMDType.OpenGateA);
                Assert.Contains("gate1", answer);

                LogMsg msg = null;
                int count = 0;
                // Polls for the message on the same schedule, passing count by ref.
                for (int i = 0; i < 100 && msg == null; i++, Thread.Sleep(100))
                    msg = receiver.GetLogMsg(ref count);
                Assert.NotNull(msg);
                Assert.Equal(CMDType.OpenGateA, msg.CodeType);
                Assert.Equal("gate1", msg.DevName);
                Assert.Equal("C01", msg.CompanyCode);
            }
            finally
            {
                receiver.DoStop();
                sender.Disconnect();
            }
        }
    }
}
