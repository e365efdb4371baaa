using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SocketClient
{
    /// <summary>
    /// One connection to the socket server. After connecting, the client sends one byte, its
    /// ProtocolFlag, which tells the server the kind of session. Each packet after that, both ways,
    /// is a 4-byte length in the machine's byte order (as TcpClientConnector.Receive reads it)
    /// followed by that many bytes: the UTF-8 protocol text of a command or reply, or, after a
    /// download reply, raw file data.
    /// </summary>
    public class SyncSocketInvokeElement
    {
        /// <summary>
        /// Shared by every connection of the process: held across a request and its reply.
        /// </summary>
        public static object Lockobj = new object();

        protected TcpClient m_tcpClient;
        protected string m_host;
        protected int m_port;
        protected ProtocolFlag m_protocolFlag;
        protected bool m_connected;
        protected OutgoingDataAssembler m_outgoingDataAssembler;
        protected IncomingDataParser m_incomingDataParser;
        protected DynamicBufferManager m_sendBuffer;

        public SyncSocketInvokeElement()
        {
            m_protocolFlag = ProtocolFlag.None;
            m_outgoingDataAssembler = new OutgoingDataAssembler();
            m_incomingDataParser = new IncomingDataParser();
            m_sendBuffer = new DynamicBufferManager(ProtocolConst.InitBufferSize);
        }

        public bool Connected
        {
            get { return m_connected; }
        }

        /// <summary>
        /// Connects with the default timeout; throws when the connection can't be made.
        /// </summary>
        public void Connect(string host, int port)
        {
            if (!Connect(host, port, ProtocolConst.SocketTimeOutMS))
                throw new SocketException((int)SocketError.NotConnected);
        }

        public bool Connect(string host, int port, int millisecondsTimeout)
        {
            m_host = host;
            m_port = port;
            m_tcpClient = new TcpClient();
            m_tcpClient.Client.SendTimeout = ProtocolConst.SocketTimeOutMS;
            if (!TcpClientConnector.Connect(new IPEndPoint(IPAddress.Parse(host), port), millisecondsTimeout, m_tcpClient))
                return false;

            m_tcpClient.Client.Send(new byte[] { (byte)m_protocolFlag });
            m_connected = true;
            return true;
        }

        public void Disconnect()
        {
            m_connected = false;
            if (m_tcpClient != null)
                m_tcpClient.Close();
        }

        /// <summary>
        /// Sends the text the outgoing assembler holds as one packet.
        /// </summary>
        public void SendCommand()
        {
            byte[] text = Encoding.UTF8.GetBytes(m_outgoingDataAssembler.GetProtocolText());
            m_sendBuffer.Clear();
            m_sendBuffer.WriteInt(text.Length, false);
            m_sendBuffer.WriteBuffer(text);
            m_tcpClient.Client.Send(m_sendBuffer.Buffer, 0, m_sendBuffer.DataCount, SocketFlags.None);
        }

        /// <summary>
        /// Receives one packet and decodes it into the incoming parser. False on timeout, on a
        /// wrong length, or when the text is not protocol text.
        /// </summary>
        public bool RecvCommand()
        {
            byte[] buff = null;
            if (!TcpClientConnector.Receive(m_tcpClient, ref buff, ProtocolConst.SocketTimeOutMS))
                return false;

            int length = BitConverter.ToInt32(buff, 0);
            return m_incomingDataParser.DecodeProtocolText(Encoding.UTF8.GetString(buff, 4, length));
        }

        /// <summary>
        /// Receives one packet of raw data into buffer and returns its length. Throws when no packet
        /// arrives or the connection is closed.
        /// </summary>
        public int RecvData(byte[] buffer)
        {
            byte[] buff = null;
            if (!TcpClientConnector.Receive(m_tcpClient, ref buff, ProtocolConst.SocketTimeOutMS))
                throw new IOException("No data packet received");

            int length = BitConverter.ToInt32(buff, 0);
            if (length == 0)
                throw new IOException("Connection closed");
            Array.Copy(buff, 4, buffer, 0, length);
            return length;
        }
    }
}
