/*
 * Checks the client's wire-level rules without the stub server. A raw TcpListener answers DoActive
 * with hand-built length-prefixed packets, and IncomingDataParser and DynamicBufferManager are
 * called directly. The cases cover a reply split across two sends and a declared length that is
 * too large, beyond the receive buffer or negative. They also cover an error code in the reply,
 * the parsing of key=value text, and buffer growth and trimming.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SocketClient;
using Xunit;

namespace Enterprise.Tests.SocketClient
{
    public class SocketProtocolRulesTests
    {
        /// <summary>
        /// A 4-byte length in the machine's byte order, then the UTF-8 text; the length is taken as
        /// given, so it may disagree with the body.
        /// </summary>
        static byte[] Packet(int length, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            byte[] packet = new byte[4 + body.Length];
            BitConverter.GetBytes(length).CopyTo(packet, 0);
            body.CopyTo(packet, 4);
            return packet;
        }

        /// <summary>
        /// Answers the client's Active with the packet, written in two pieces split at splitAt.
        /// </summary>
        [Theory]
        [InlineData("Code=0", 0, 10, true)]   // a packet split across reads
        [InlineData("Code=0", 100, 0, false)] // a packet cut short by the server closing
        [InlineData("Code=0", 5000, 0, false)] // a length past the receive buffer
        [InlineData("Code=0", -1, 0, false)]
        [InlineData("Code=5", 0, 0, false)]   // an error code from the server
        public async Task ActiveReadsOnePacketAndChecksItsCode(string codeLine, int wrongLength, int splitAt, bool expected)
        {
            string text = "[Response]\r\nCommand=Active\r\n" + codeLine + "\r\n";
            // wrongLength 0 means the true byte count of the text; any other value is written as
            // the declared length.
            byte[] packet = Packet(wrongLength != 0 ? wrongLength : Encoding.UTF8.GetByteCount(text), text);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task server = Task.Run(() =>
            {
                using (Socket socket = listener.AcceptSocket())
                {
                    byte[] request = new byte[4096];
                    int read = 0;
                    // the flag byte, the length, then the request text
                    while (read < 5 || read < 5 + BitConverter.ToInt32(request, 1))
                        read += socket.Receive(request, read, request.Length - read, SocketFlags.None);
                    // The request text starts at offset 5, after the flag byte and the length.
                    Assert.Contains("Command=Active", Encoding.UTF8.GetString(request, 5, read - 5));
                    // With splitAt 10 the first send ends inside the text, and the 200 ms pause
                    // before the rest makes the client read it in two pieces.
                    socket.Send(packet, 0, splitAt > 0 ? splitAt : packet.Length, SocketFlags.None);
                    if (splitAt > 0)
                    {
                        Thread.Sleep(200);
                        socket.Send(packet, splitAt, packet.Length - splitAt, SocketFlags.None);
                    }
                    // Holds the connection open briefly before the using block closes it.
                    Thread.Sleep(200);
                }
            });

            var client = new ClientBaseSocket();
            Assert.True(client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 5000));
            Assert.Equal(expected, client.DoActive());
            if (codeLine == "Code=5")
                Assert.Equal(ProtocolCode.GetErrorCodeString(ProtocolCode.NotLogined), client.ErrorString);
            // Awaiting the server task rethrows any assertion failure raised on it.
            await server;
            client.Disconnect();
            listener.Stop();
        }

        [Fact]
        public void ParserKeepsValuesWithEqualSignsAndNeedsALineBreak()
        {
            var parser = new IncomingDataParser();
            // Text without a line break does not decode.
            Assert.False(parser.DecodeProtocolText("Command=Login"));
            Assert.True(parser.DecodeProtocolText("[Response]\r\nCommand=OneCard\r\nCODE=7\r\nXML=<a b=\"1\"/>\r\n"));
            Assert.Equal("OneCard", parser.Command);
            int code = 0;
            string xml = "";
            Assert.True(parser.GetValue(ProtocolKey.Code, ref code));
            Assert.Equal(7, code);
            Assert.True(parser.GetValue(ProtocolKey.XML, ref xml));
            // Only the first equals sign splits key from value, so the equals sign inside the XML
            // survives.
            Assert.Equal("<a b=\"1\"/>", xml);
            // A key absent from the text returns false.
            Assert.False(parser.GetValue(ProtocolKey.Message, ref xml));
        }

        [Fact]
        public void BufferGrowsKeepingItsDataAndClearingDropsOnlyTheFront()
        {
            // Starts with room for just the int, so writing three more bytes must grow the buffer
            // while keeping the first four.
            var buffer = new DynamicBufferManager(4);
            // The assertion shows that true writes the most significant byte first: 0x01020304
            // becomes 1, 2, 3, 4.
            buffer.WriteInt(0x01020304, true);
            buffer.WriteBuffer(new byte[] { 5, 6, 7 });
            Assert.Equal(7, buffer.DataCount);
            // The whole Buffer array is compared here, so it holds exactly the seven written
            // bytes.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7 }, buffer.Buffer);
            // Drops the first four bytes and moves the remaining three to the front.
            buffer.Clear(4);
            Assert.Equal(3, buffer.DataCount);
            Assert.Equal(new byte[] { 5, 6, 7 }, new[] { buffer.Buffer[0], buffer.Buffer[1], buffer.Buffer[2] });
            // Clearing more than DataCount leaves zero, not a negative count.
            buffer.Clear(10);
            Assert.Equal(0, buffer.DataCount);
        }
    }
}
