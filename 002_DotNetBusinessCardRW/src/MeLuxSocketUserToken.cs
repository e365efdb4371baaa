/*
 * Holds per-client state for the palm-vein server: the connected socket, a dedicated receive
 * buffer wired into reusable receive args, send args whose UserToken the sender reads, and the
 * connect and last-activity times. Both event args carry this token as UserToken so completion
 * handlers can find it.
 */
using System;
using System.Net.Sockets;


namespace DotNet.Business.CardRW
{
    public class MeLuxSocketUserToken
    {
         protected SocketAsyncEventArgs m_receiveEventArgs;
         protected byte[] m_asyncReceiveBuffer;
         protected SocketAsyncEventArgs m_sendEventArgs;
         protected Socket m_connectSocket;
         protected DateTime m_ConnectDateTime;
         protected DateTime m_ActiveDateTime;

         public MeLuxSocketUserToken(int asyncReceiveBufferSize)
        {
            m_connectSocket = null;

            m_receiveEventArgs = new SocketAsyncEventArgs();
            m_receiveEventArgs.UserToken = this;

            m_asyncReceiveBuffer = new byte[asyncReceiveBufferSize];
            // The buffer is set at offset 0 over its full length; ProcessReceive relies on this
            // when it copies from index 0.
            m_receiveEventArgs.SetBuffer(m_asyncReceiveBuffer, 0, m_asyncReceiveBuffer.Length);


            m_sendEventArgs = new SocketAsyncEventArgs();
            m_sendEventArgs.UserToken = this;
        }

        public SocketAsyncEventArgs ReceiveEventArgs
        {
            get { return m_receiveEventArgs; }
            set { m_receiveEventArgs = value; }
        }
        public SocketAsyncEventArgs SendEventArgs
        {
            get { return m_sendEventArgs; }
            set { m_sendEventArgs = value; }
        }
        public Socket ConnectSocket
        {
            get { return m_connectSocket;}
            // Mirrors the socket into AcceptSocket on both event args, so setting null clears
            // those too.
            set {
                    m_connectSocket = value;

                    m_receiveEventArgs.AcceptSocket = m_connectSocket;
                    m_sendEventArgs.AcceptSocket = m_connectSocket;
                }
        }
        public DateTime ConnectDateTime
        {
            get { return m_ConnectDateTime; }
            set { m_ConnectDateTime = value; }
        }
        public DateTime ActiveDateTime
        {
            get { return m_ActiveDateTime; }
            set { m_ActiveDateTime = value; }
        }

        /// <summary>
        /// Disposes only the event args; CloseClientSocket closes the socket separately.
        /// </summary>
        public void Dispose()
        {
            if (m_receiveEventArgs != null) m_receiveEventArgs.Dispose();
            if (m_sendEventArgs != null) m_sendEventArgs.Dispose();
        }
    }
}
