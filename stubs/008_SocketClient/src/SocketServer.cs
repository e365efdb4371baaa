// Stand-in for the product's socket server that SocketClient talks to. It speaks the client's
// protocol on 127.0.0.1: a ProtocolFlag byte after connecting, then length-prefixed packets of
// protocol text. It answers login, active, the control commands (payments are never paid), routes a
// CMD to the terminal logged in under that name, and serves downloads from one folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SocketServerStub
{
    public class SocketServer
    {
        TcpListener m_listener;
        readonly List<ServerSession> m_sessions = new List<ServerSession>();

        public string DownloadFolder { get; private set; }
        public IDictionary<string, string> Users { get; private set; }
        public ControlCommands Control { get; private set; }
        /// <summary>Where each request is written; nothing by default.</summary>
        public TextWriter Output = TextWriter.Null;

        public SocketServer(string downloadFolder, IDictionary<string, string> users)
        {
            DownloadFolder = Path.GetFullPath(downloadFolder);
            Users = users;
            Control = new ControlCommands(this);
        }

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public void Start(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            var thread = new Thread(AcceptLoop) { IsBackground = true, Name = "SocketServerStub" };
            thread.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
            foreach (ServerSession session in GetSessions())
                session.Close();
        }

        public List<ServerSession> GetSessions()
        {
            lock (m_sessions)
                return new List<ServerSession>(m_sessions);
        }

        public void WriteLine(string format, params object[] args)
        {
            lock (Output)
                Output.WriteLine(format, args);
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Socket socket = m_listener.AcceptSocket();
                    var session = new ServerSession(this, socket);
                    lock (m_sessions)
                        m_sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        internal void Remove(ServerSession session)
        {
            lock (m_sessions)
                m_sessions.Remove(session);
        }
    }
}
