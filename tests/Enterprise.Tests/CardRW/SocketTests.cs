/*
 * Tests the two socket-based devices over loopback. MeLuxHandReader is a TCP server: a client
 * connects, sends a frame, receives the stop command and disconnects, and each step must surface
 * as an OnReceivedMsg event. YunCardPost.SetDevtime is a client: a TcpListener plays the terminal,
 * records the time frame it receives and answers with a status frame, whole or split in two.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DotNet.Business.CardRW;
using Xunit;

namespace Enterprise.Tests.CardRW
{
    [Collection("CardRW devices")]
    public class SocketTests
    {
        private static int FreePort()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped and the
            // number returned for the server to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void HandReaderServerAcceptsAClientAndPassesItsMessageOn()
        {
            int port = FreePort();
            var server = MeLuxHandReader.GetInstance(port);
            // Events arrive on the server's threads, and the BlockingCollection hands them to the
            // test thread. TryTake with 5000 ms fails the test instead of hanging.
            var events = new BlockingCollection<MsgArgs>();
            server.OnReceivedMsg += (s, e) => events.Add(e);
            server.Start();
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    Assert.True(events.TryTake(out MsgArgs connected, 5000));
                    Assert.Equal(msgType.建立连接, connected.msgType);
                    byte[] frame = { 0x24, 0x4D, 0x00, 0x07, 0x00, 0x03, 0x01, 0x6E, 0x23 };
                    client.GetStream().Write(frame, 0, frame.Length);
                    Assert.True(events.TryTake(out MsgArgs received, 5000));
                    Assert.Equal(msgType.收到数据, received.msgType);
                    // The frame comes through unchanged in Data, and the same UserToken in both
                    // events identifies one connection.
                    Assert.Equal(frame, received.Data);
                    Assert.Same(connected.UserToken, received.UserToken);

                    // the stop command goes to the client connected last
                    Assert.True(server.SendStop());
                    client.ReceiveTimeout = 5000;
                    byte[] answer = new byte[9];
                    // TCP may split the answer, so Read is looped until all nine bytes arrive; the
                    // 5 s ReceiveTimeout bounds each Read.
                    for (int n = 0; n < 9;) n += client.GetStream().Read(answer, n, 9 - n);
                    Assert.Equal(new byte[] { 0x24, 0x4D, 0x00, 0x07, 0x80, 0x07, 0x00, 0xE9, 0x23 }, answer);
                }
                // Disposing the client closes the socket, which must raise a 断开连接 event.
                Assert.True(events.TryTake(out MsgArgs closed, 5000));
                Assert.Equal(msgType.断开连接, closed.msgType);
            }
            finally
            {
                // Stop runs in finally so the port is released even when an assertion fails.
                server.Stop();
            }
        }

        [Theory]
        [InlineData(0x66, true)]
        [InlineData(0x00, false)]
        public void SetDevtimeSendsTheTimeFrameAndTakesTheTerminalStatus(byte status, bool expected)
        {
            var terminal = new TcpListener(IPAddress.Loopback, 0);
            terminal.Start();
            // iport is static on YunCardPost, so each test sets it to its own listener's port; the
            // non-parallel collection keeps tests from overwriting each other's value.
            YunCardPost.iport = ((IPEndPoint)terminal.LocalEndpoint).Port;
            byte[] got = null;
            Task answering = Task.Run(() =>
            {
                using (TcpClient c = terminal.AcceptTcpClient())
                {
                    var buf = new byte[64];
                    // A single Read takes the request, relying on the whole frame arriving at
                    // once.
                    int n = c.GetStream().Read(buf, 0, buf.Length);
                    got = buf.Take(n).ToArray();
                    // Reply length 2 covers command 09 and the status, and the last byte is 0x09
                    // XOR status, e.g. 0x09 ^ 0x66 = 0x6F. Status 0x66 must give true and 0x00
                    // false.
                    byte[] reply = { 0x5E, 0x5E, 0x7F, 0x00, 0x02, 0x09, status, (byte)(0x09 ^ status) };
                    c.GetStream().Write(reply, 0, reply.Length);
                }
            });
            try
            {
                bool ok = YunCardPost.SetDevtime("127.0.0.1", 300, new DateTime(2024, 1, 26, 14, 30, 5));
                // Waiting on the task ensures got is set before it is compared.
                Assert.True(answering.Wait(5000));
                Assert.Equal(expected, ok);
                // header, length 10, command 09, device 300, yy MM dd HH mm ss, Friday = 5, XOR check
                Assert.Equal(new byte[] { 0x5E, 0x5E, 0x7F, 0x00, 0x0A, 0x09, 0x01, 0x2C, 24, 1, 26, 14, 30, 5, 5, 0x37 }, got);
            }
            finally
            {
                terminal.Stop();
            }
        }

        [Fact]
        public void SetDevtimeTakesAReplyThatArrivesInTwoParts()
        {
            var terminal = new TcpListener(IPAddress.Loopback, 0);
            terminal.Start();
            YunCardPost.iport = ((IPEndPoint)terminal.LocalEndpoint).Port;
            Task answering = Task.Run(() =>
            {
                using (TcpClient c = terminal.AcceptTcpClient())
                {
                    // The request is discarded here; this test checks only how the reply is
                    // reassembled.
                    c.GetStream().Read(new byte[64], 0, 64);
                    // Three header bytes, a 200 ms pause, then the other five, so SetDevtime must
                    // read across more than one receive; 0x6F is 0x09 ^ 0x66.
                    c.GetStream().Write(new byte[] { 0x5E, 0x5E, 0x7F }, 0, 3);
                    System.Threading.Thread.Sleep(200);
                    c.GetStream().Write(new byte[] { 0x00, 0x02, 0x09, 0x66, 0x6F }, 0, 5);
                }
            });
            try
            {
                Assert.True(YunCardPost.SetDevtime("127.0.0.1", 300, new DateTime(2024, 1, 26, 14, 30, 5)));
                Assert.True(answering.Wait(5000));
            }
            finally
            {
                terminal.Stop();
            }
        }
    }
}
