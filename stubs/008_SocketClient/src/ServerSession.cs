// Stand-in for one connection of the product's socket server: reads the ProtocolFlag byte, then
// packets (4-byte length, then UTF-8 protocol text), and answers each one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using SocketClient;

namespace SocketServerStub
{
    public class ServerSession
    {
        /// <summary>Longest request packet taken; a longer length is answered PacketLengthError.</summary>
        public const int MaxPacketSize = 1024 * 1024;

        readonly SocketServer m_server;
        readonly Socket m_socket;
        readonly DynamicBufferManager m_receiveBuffer = new DynamicBufferManager(ProtocolConst.ReceiveBufferSize);
        readonly IncomingDataParser m_parser = new IncomingDataParser();
        readonly object m_sendLock = new object();
        readonly Queue<string> m_pending = new Queue<string>();
        // True after a login or active has been answered with nothing queued: the client is then waiting
        // for a pushed message, so one can go out at once.
        bool m_waiting;

        public ProtocolFlag Flag { get; private set; }
        public bool Logined { get; private set; }
        public string UserName { get; private set; }
        public string UserTokenType { get; private set; }
        public string CompanyCode { get; private set; }
        public IPEndPoint RemoteEndPoint { get; private set; }

        public ServerSession(SocketServer server, Socket socket)
        {
            m_server = server;
            m_socket = socket;
            RemoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
        }

        public void Run()
        {
            try
            {
                byte[] flag = new byte[1];
                if (m_socket.Receive(flag) != 1)
                    return;
                Flag = (ProtocolFlag)flag[0];

                byte[] buff = new byte[ProtocolConst.ReceiveBufferSize];
                int count;
                while ((count = m_socket.Receive(buff)) > 0)
                {
                    m_receiveBuffer.WriteBuffer(buff, 0, count);
                    while (m_receiveBuffer.DataCount >= 4)
                    {
                        int length = BitConverter.ToInt32(m_receiveBuffer.Buffer, 0);
                        if (length < 0 || length > MaxPacketSize)
                        {
                            Send(Reply("", ProtocolCode.PacketLengthError));
                            return;
                        }
                        if (m_receiveBuffer.DataCount < 4 + length)
                            break;
                        string text = Encoding.UTF8.GetString(m_receiveBuffer.Buffer, 4, length);
                        m_receiveBuffer.Clear(4 + length);
                        Process(text);
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                m_server.Remove(this);
                Close();
            }
        }

        public void Close()
        {
            m_socket.Close();
        }

        void Process(string text)
        {
            lock (m_sendLock)
                m_waiting = false;

            if (!m_parser.DecodeProtocolText(text))
            {
                Send(Reply("", ProtocolCode.PacketFormatError));
                return;
            }
            string command = m_parser.Command ?? "";
            m_server.WriteLine("{0} {1} {2}: {3}", RemoteEndPoint, Flag, UserName, command);

            var values = new List<string>();
            int code;
            if (command == ProtocolKey.Login || command == ProtocolKey.Active)
            {
                // A receiving client waits for a pushed message after its login or active.
                code = command == ProtocolKey.Login ? Login() : Logined ? ProtocolCode.Success : ProtocolCode.NotLogined;
                lock (m_sendLock)
                {
                    Send(Reply(command, code));
                    if (code != ProtocolCode.Success)
                        return;
                    if (m_pending.Count > 0)
                        Send(m_pending.Dequeue());
                    else
                        m_waiting = true;
                }
                return;
            }
            else if (!Logined)
                code = ProtocolCode.NotLogined;
            else if (Flag == ProtocolFlag.Download && command == ProtocolKey.Download)
            {
                Download();
                return;
            }
            else if (Flag == ProtocolFlag.Control)
                code = m_server.Control.Answer(this, command, m_parser, values);
            else
                code = ProtocolCode.NotExistCommand;

            Send(Reply(command, code, values.ToArray()));
        }

        int Login()
        {
            string userName = "", password = "", tokenType = "", companyCode = "", expected;
            m_parser.GetValue(ProtocolKey.UserName, ref userName);
            m_parser.GetValue(ProtocolKey.Password, ref password);
            m_parser.GetValue(ProtocolKey.UserTokenType, ref tokenType);
            m_parser.GetValue(ProtocolKey.CompanyCode, ref companyCode);
            // The client sends the MD5 of the password as lowercase hex.
            if (!m_server.Users.TryGetValue(userName, out expected)
                || !string.Equals(Md5Hex(expected), password, StringComparison.OrdinalIgnoreCase))
            {
                Logined = false;
                return ProtocolCode.UserOrPasswordError;
            }
            Logined = true;
            UserName = userName;
            UserTokenType = tokenType;
            CompanyCode = companyCode;
            return ProtocolCode.Success;
        }

        /// <summary>
        /// Answers with the file's size, then sends the file in packets of at most the requested
        /// PacketSize and at most what the client's receive buffer takes.
        /// </summary>
        void Download()
        {
            string dirName = "", fileName = "";
            int packetSize = 0;
            m_parser.GetValue(ProtocolKey.DirName, ref dirName);
            m_parser.GetValue(ProtocolKey.FileName, ref fileName);
            m_parser.GetValue(ProtocolKey.PacketSize, ref packetSize);
            string root = m_server.DownloadFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(Path.Combine(root, dirName, fileName));
            if (fileName.Length == 0 || !path.StartsWith(root) || !File.Exists(path))
            {
                Send(Reply(ProtocolKey.Download, ProtocolCode.FileNotExist));
                return;
            }

            int chunk = ProtocolConst.ReceiveBufferSize - 4;
            if (packetSize > 0 && packetSize < chunk)
                chunk = packetSize;
            using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Send(Reply(ProtocolKey.Download, ProtocolCode.Success, ProtocolKey.FileSize + "=" + file.Length));
                byte[] data = new byte[chunk];
                int count;
                while ((count = file.Read(data, 0, chunk)) > 0)
                    Send(data, count);
            }
        }

        /// <summary>
        /// Sends a message that nobody asked for: at once when the client is waiting for one,
        /// otherwise after its next Active is answered.
        /// </summary>
        public void Push(string text)
        {
            lock (m_sendLock)
            {
                if (!m_waiting)
                {
                    m_pending.Enqueue(text);
                    return;
                }
                m_waiting = false;
                try
                {
                    Send(text);
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
                {
                    // the terminal has gone; its own session ends on its own thread
                }
            }
        }

        /// <summary>
        /// The text of a reply: "[Response]", the command, the code, then the "Name=value" lines.
        /// </summary>
        public static string Reply(string command, int code, params string[] nameValues)
        {
            var lines = new List<string> { "[" + ProtocolKey.Response + "]", ProtocolKey.Command + "=" + command, ProtocolKey.Code + "=" + code };
            lines.AddRange(nameValues);
            return string.Join(ProtocolKey.ReturnWrap, lines) + ProtocolKey.ReturnWrap;
        }

        void Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            Send(bytes, bytes.Length);
        }

        void Send(byte[] data, int count)
        {
            var packet = new DynamicBufferManager(4 + count);
            packet.WriteInt(count, false);
            packet.WriteBuffer(data, 0, count);
            lock (m_sendLock)
                m_socket.Send(packet.Buffer, 0, packet.DataCount, SocketFlags.None);
        }

        static string Md5Hex(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                var hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.Default.GetBytes(value)))
                    hex.Append(b.ToString("x2"));
                return hex.ToString();
            }
        }
    }
}
