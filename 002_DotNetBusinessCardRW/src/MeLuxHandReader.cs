/*
 * Runs a TCP server for palm-vein devices. One process-wide instance listens on all interfaces and
 * accepts connections asynchronously, keeping one MeLuxSocketUserToken per client in a
 * MeLuxSocketUserTokenList. Each client gets a posted receive; completions go through IO_Completed
 * into ProcessReceive, which copies the bytes and raises OnReceivedMsg before posting the next
 * receive, and connects and disconnects are reported through the same event. Command methods build
 * framed byte packets and send them either to a given token or, by default, to the most recently
 * added one. Any I/O failure ends in CloseClientSocket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

using System.Threading;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 实现多客户端异步处理的socket服务端.
    /// </summary>
    public class MeLuxHandReader
    {
        #region 定义各类变量
        /// <summary>
        /// 接收数据缓冲区大小.
        /// </summary>
        /// <remarks>
        /// 这里定义发送与接收的数据缓冲区是一致的，都等于这个值.
        /// </remarks>
        private int m_numConnections = 5000;   // 最大连接数
        /// <summary>
        /// Passed to each MeLuxSocketUserToken constructor as its receive buffer length, so one
        /// completed receive delivers at most 4096 bytes and a longer device message arrives over
        /// several 收到数据 events.
        /// </summary>
        private int m_receiveBufferSize = 4096; // 每客户端接收数据缓冲区大小
        private int m_socketTimeOutMS = 300000;//每客户端Socket超时时间（毫秒),5分钟
        /// <summary>
        /// The parameterless constructor listens on this value, the port constructor overwrites it
        /// before building the endpoint, and Start's error log reports it.
        /// </summary>
        private int m_socketPort = 9002;//默认监听端口
        /// <summary>
        /// 定义一个静态的异步socket服务
        /// </summary>
        static MeLuxHandReader AsyncSocketSvr;
        /// <summary>
        /// Servser的socket负责监听.
        /// </summary>
        private Socket listenSocket;
        /// <summary>
        /// 该信号量用于控制最大并发AcceptAsync数，当达到最大并发数时，线程阻塞，防止系统过载.
        /// </summary>
        private Semaphore m_maxNumberAcceptedClients;
        /// <summary>
        /// 监听的地址
        /// </summary>
        private IPEndPoint m_listenPoint;

        /// <summary>
        /// 存储socket连接用户信息列表
        /// </summary>
        private MeLuxSocketUserTokenList m_asyncSocketUserTokenList;
        #endregion

        #region 定义各类属性
        /// <summary>
        /// 接收消息事件
        /// </summary>
        public event EventHandler<MsgArgs> OnReceivedMsg;
        /// <summary>
        /// 获取或设置每客户端Socket超时时间毫秒）．
        /// </summary>
        public int SocketTimeOutMS
        {
            set { m_socketTimeOutMS = value; }
            get { return m_socketTimeOutMS; }
        }
        #endregion

     
        #region 定义公共方法
        /// <summary>
        /// Returns the single static instance, creating it with the default port on the first call;
        /// later calls return that same instance.
        /// </summary>
        public static MeLuxHandReader GetInstance()
        {
            if(AsyncSocketSvr==null)
            {
                AsyncSocketSvr=new MeLuxHandReader();
            }
            return AsyncSocketSvr;
        }
        /// <summary>
        /// If an instance already exists the argument is ignored, e.g. GetInstance(9100) after
        /// GetInstance() still gives the server on 9002.
        /// </summary>
        public static MeLuxHandReader GetInstance(int socketPort)
        {
            if (AsyncSocketSvr == null)
            {
                AsyncSocketSvr = new MeLuxHandReader(socketPort);
            }
            return AsyncSocketSvr;
        }
        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            // Binds to the endpoint built by the constructor with a backlog of 150 pending
            // connections, then StartAccept(null) allocates the reusable accept args. Bind or
            // Listen errors, such as a port in use, are logged and swallowed, so Start returns
            // normally either way.
            try
            {
                //创建socket对象
                this.listenSocket = new Socket(m_listenPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                //绑定监听IP
                this.listenSocket.Bind(m_listenPoint);
                //开启监听
                this.listenSocket.Listen(150);
                //异步接收客户端的请求
                this.StartAccept(null);
            }
            catch (Exception e)
            {
                CardRWLog.Error("掌静脉采集服务", "启动TCP监听异常,端口:" + m_socketPort + "," + e.ToString());
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            try
            {
                // Closing the listener makes the pending accept complete with an error; the next
                // AcceptAsync on the closed socket then throws, and StartAccept's catch disposes
                // the accept args, which ends the accept loop.
                if(listenSocket!=null)
                {
                    listenSocket.Close();
                }
                MeLuxSocketUserToken[] userTokens = null;

                // Works on a snapshot because CloseClientSocket removes each token from the live
                // list while the loop runs.
                AsyncSocketSvr.m_asyncSocketUserTokenList.CopyList(ref userTokens);

                //逐个断开连接
                for (int i = 0; i < userTokens.Length;i++ )
                {
                    AsyncSocketSvr.CloseClientSocket(userTokens[i]);
                }
            }
            catch
            {
                // Errors from any step are swallowed and only a garbage collection is forced.
                GC.Collect();
            }
        }
        /// <summary>
        /// 关闭客户端连接
        /// </summary>
        /// <param name="userToken">客户端连接实例</param>
        public void CloseClientSocket(MeLuxSocketUserToken userToken)
        {
            //所有引用到CloseClientSocket的代码，都开启了异常捕获 ,网络异常造成的异常已经捕获，所以不需要在检测异常了
            if (userToken == null) return;

            // One static lock serializes every close, so the disconnect event, socket teardown,
            // list removal and dispose for one token do not interleave with another close, for
            // example when a failed send and a receive completion close the same client.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(Lockobj, ref lockTaken);
                // Raised before the socket is touched, so handlers still see the token with its
                // ConnectSocket set.
                WriteMsg(null, msgType.断开连接, userToken);

                //关闭实际连接
                if (userToken.ConnectSocket != null)
                {                  
                    string client = string.Format("Local Address: {0} Remote Address: {1}", userToken.ConnectSocket.LocalEndPoint, userToken.ConnectSocket.RemoteEndPoint);//获取客户端的IP和端口
                    try
                    { 
                        // Shutdown throws when the peer is already gone, so its error is ignored
                        // and Close still runs.
                        userToken.ConnectSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception) { }//忽略shutdown错误
                    userToken.ConnectSocket.Close();
                    // Goes through the token's setter, which also clears AcceptSocket on both
                    // event args; later sends and completions check ConnectSocket for null and
                    // close instead of using a closed socket.
                    userToken.ConnectSocket = null; //释放引用.
                }

                //释放SocketUserToken
                m_asyncSocketUserTokenList.Remove(userToken);
                // Disposes the token's receive and send event args; the socket was closed
                // separately above.
                userToken.Dispose();
                userToken = null;
                //内存回收
                GC.Collect();
            }
            finally
            {
                if (lockTaken) Monitor.Exit(Lockobj);
            }
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="data"></param>
        public bool SendMsg(byte[] data)
        {          
            // With no explicit target the newest token still in the list gets the data; with no
            // client connected the call returns false.
            MeLuxSocketUserToken userToken = m_asyncSocketUserTokenList.GetLast();
            if (userToken == null)
            {
                return false;
            }
            return SendMsg(data, userToken);
        }
        /// <summary>
        /// A token whose socket is gone or no longer Connected is closed and false is returned.
        /// Otherwise the whole array is sent, and true means the send completed or is still
        /// pending, not that the device received it.
        /// </summary>
        public bool SendMsg(byte[] data, MeLuxSocketUserToken userToken)
        {
            MeLuxSocketUserToken e = userToken;
            if (e == null)
            {
                //不需要记录日志
                return false;
            }
            if (e.ConnectSocket == null)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return false;
            }
            if (!e.ConnectSocket.Connected)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return false;
            }
            return SendAsyncEvent(e.ConnectSocket, e.SendEventArgs, data, 0, data.Length);
        }
        //发送注册指令
        public string SendBeginReg(string idcard)
        {
            MeLuxSocketUserToken userToken = m_asyncSocketUserTokenList.GetLast();
            if (userToken == null)
            {
                return "掌静脉注册设备未连接";
            }
            return SendBeginReg(idcard, userToken);
        }

        /// <summary>
        /// Checks connection state in the same order as SendMsg but reports each outcome as a
        /// Chinese status string instead of a bool.
        /// </summary>
        public string SendBeginReg(string idcard, MeLuxSocketUserToken userToken)
        {
            MeLuxSocketUserToken e = userToken;
            if (e == null)
            {
                //不需要记录日志
                return "掌静脉注册设备未连接";
            }
            if (e.ConnectSocket == null)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return "掌静脉注册设备未连接";

            }
            if (!e.ConnectSocket.Connected)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return "掌静脉注册设备连接断开";

            }

            // Refuses to send while no OnReceivedMsg handler is attached, since the device's reply
            // would otherwise go unreported.
            if (OnReceivedMsg == null)
            {
                return "请先设置收到信息事件OnReceivedMsg";
            }
            try
            {
                // Frame layout: three fixed header bytes, a length byte, two command bytes, the
                // ASCII idcard, an XOR check byte and a fixed trailer, hence payload length + 8.
                // Example: idcard "12345678" gives a 16-byte frame with data[3] = 14, the check at
                // index 14 over bytes 0..13 and the trailer at 15. Non-ASCII characters encode as
                // '?'.
                byte[] regdata = System.Text.Encoding.ASCII.GetBytes(idcard);
                byte[] data = new byte[regdata.Length+8];
                data[0] = 0x24;
                data[1] = 0x4D;
                data[2] = 0x00;
                //长度
                data[3] = (byte)(regdata.Length + 0x06);
                data[4] = 0x80;
                data[5] = 0x04;
                int i = 0;
                for (i = 0; i < regdata.Length; i++)
                {
                    data[i + 6] = regdata[i];
                }
                // After the loop i equals regdata.Length, so the check covers header, length,
                // command and payload, and nLen stays below data.Length, avoiding SumCheck's 0
                // fallback.
                data[i + 6] = SumCheck(data, 0, (i + 6));
                data[i + 7] = 0x23;
                bool bval = SendAsyncEvent(e.ConnectSocket, e.SendEventArgs, data, 0, data.Length);
                if (bval)
                {
                    return "注册指令成功";
                }
                return "注册指令发送失败";
            }
            catch (Exception)
            {
                // Any exception while building or sending, e.g. a null idcard rejected by
                // GetBytes, becomes an error string instead of propagating.
                return "注册指令发送异常";
            }
        }
        //发送停止处理指令
        public bool SendStop()
        {
            MeLuxSocketUserToken userToken = m_asyncSocketUserTokenList.GetLast();
            if (userToken == null)
            {
                return false;
            }
            return SendStop(userToken);
        }
        public bool SendStop(MeLuxSocketUserToken userToken)
        {
            MeLuxSocketUserToken e = userToken;
            if (e == null)
            {
                return false;
            }
            if (e.ConnectSocket == null)
            {
                CloseClientSocket(e);
                return false;

            }
            if (!e.ConnectSocket.Connected)
            {
                CloseClientSocket(e);
                return false;

            }
            try
            {
                // Fixed 9-byte frame with one zero payload byte at index 6; data[3] = 7 follows
                // the same payload + 6 rule.
                byte[] data = new byte[9];
                data[0] = 0x24;
                data[1] = 0x4D;
                data[2] = 0x00;
                //长度
                data[3] = 0x07;
                data[4] = 0x80;
                data[5] = 0x07;
                data[6] = 0x00;

                // The check XORs bytes 0..5 only; since the payload byte is 0x00, including it
                // would give the same value.
                data[7] = SumCheck(data, 0, 6);
                data[8] = 0x23;
                return SendAsyncEvent(e.ConnectSocket, e.SendEventArgs, data, 0, data.Length);
            }
            catch (Exception)
            {
                return false;
            }
        }
        //获取连接列表
        public List<MeLuxSocketUserToken> GetConnectUserTokenList
        {
            get
            {
                // Returns the internal list itself, not a copy, so it changes as clients connect
                // and disconnect; CopyList is the locked snapshot.
                return m_asyncSocketUserTokenList.GetList;
            }
        }
        //发送识别指令
        public string SendBeginFind()
        {
            MeLuxSocketUserToken userToken = m_asyncSocketUserTokenList.GetLast();
            if (userToken == null)
            {
                return "掌静脉设备未连接";
            }
            return SendBeginFind(userToken);
        }
        public string SendBeginFind(MeLuxSocketUserToken userToken)
        {
            MeLuxSocketUserToken e = userToken;
            if (e == null)
            {
                return "掌静脉设备未连接";
            }
            if (e.ConnectSocket == null)
            {
                CloseClientSocket(e);
                return "掌静脉设备未连接";

            }
            if (!e.ConnectSocket.Connected)
            {
                CloseClientSocket(e);
                return "掌静脉设备连接断开";

            }
            if (OnReceivedMsg == null)
            {
                return "请先设置收到信息事件OnReceivedMsg";
            }
            try
            {
                // Nine-byte frame like the stop command, but with 0x03 at index 5 and payload byte
                // 0x06 at index 6.
                byte[] data = new byte[9];
                data[0] = 0x24;
                data[1] = 0x4D;
                data[2] = 0x00;
                //长度
                data[3] = 0x07;
                data[4] = 0x80;
                data[5] = 0x03;
                data[6] = 0x06;
                // Here the check covers bytes 0..6, including the payload byte, and the trailer
                // follows at index 8.
                data[7] = SumCheck(data, 0, 7);
                data[8] = 0x23;
                bool bval = SendAsyncEvent(e.ConnectSocket, e.SendEventArgs, data, 0, data.Length);
                if (bval)
                {
                    return "识别指令成功";
                }
                return "识别指令发送失败";
            }
            catch (Exception)
            {
                return "注册指令发送异常";
            }

        }
        //发送删除指令
        public string SendDeleteReg(string idcard)
        {
            MeLuxSocketUserToken userToken = m_asyncSocketUserTokenList.GetLast();
            if (userToken == null)
            {
                return "掌静脉注册设备未连接";
            }
            return SendDeleteReg(idcard, userToken);
        }

        public string SendDeleteReg(string idcard, MeLuxSocketUserToken userToken)
        {
            MeLuxSocketUserToken e = userToken;
            if (e == null)
            {
                //不需要记录日志
                return "掌静脉注册设备未连接";
            }
            if (e.ConnectSocket == null)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return "掌静脉注册设备未连接";

            }
            if (!e.ConnectSocket.Connected)
            {
                //不需要记录日志
                CloseClientSocket(e);
                return "掌静脉注册设备连接断开";

            }
            try
            {
                // Same frame layout as SendBeginReg, differing only in the byte at index 5 (0x0A
                // here, 0x04 for register). Unlike register, no OnReceivedMsg handler is required.
                byte[] regdata = System.Text.Encoding.ASCII.GetBytes(idcard);
                byte[] data = new byte[regdata.Length + 8];
                data[0] = 0x24;
                data[1] = 0x4D;
                data[2] = 0x00;
                //长度
                data[3] = (byte)(regdata.Length + 0x06);
                data[4] = 0x80;
                data[5] = 0x0A;
                int i = 0;
                for (i = 0; i < regdata.Length; i++)
                {
                    data[i + 6] = regdata[i];
                }
                data[i + 6] = SumCheck(data, 0, (i + 6));
                data[i + 7] = 0x23;
                bool bval = SendAsyncEvent(e.ConnectSocket, e.SendEventArgs, data, 0, data.Length);
                if (bval)
                {
                    return "删除指令发送成功";
                }
                return "注册指令发送失败";
            }
            catch (Exception)
            {
                return "注册指令发送异常";
            }
        }

        #endregion
        #region 定义私有方法
        /// <summary>
        /// Listens on IPAddress.Any, every local interface, at the given port. Host name resolution
        /// runs first, so a DNS failure throws out of this constructor and out of GetInstance.
        /// </summary>
        private MeLuxHandReader(int socketPort)//私有构造函数
        {
            string HostName = Dns.GetHostName(); //得到主机名
            IPAddress[] Addresses = Dns.GetHostAddresses(HostName);
            IPAddress ipAddress = IPAddress.Any;
            m_socketPort = socketPort;
            m_listenPoint = new IPEndPoint(ipAddress, m_socketPort);
            m_asyncSocketUserTokenList = new MeLuxSocketUserTokenList();
        }
        /// <summary>
        /// Same as the port constructor but keeps the 9002 from the field initializer.
        /// </summary>
        private MeLuxHandReader()//私有构造函数
        {
            string HostName = Dns.GetHostName(); //得到主机名
            IPAddress[] Addresses = Dns.GetHostAddresses(HostName);
            IPAddress ipAddress = IPAddress.Any;
            m_listenPoint = new IPEndPoint(ipAddress, m_socketPort);
            m_asyncSocketUserTokenList = new MeLuxSocketUserTokenList();
        }
        /// <summary>
        /// One SocketAsyncEventArgs serves every accept. A reused one must have AcceptSocket
        /// cleared, or AcceptAsync would be handed the previous client's connected socket.
        /// </summary>
        private void StartAccept(SocketAsyncEventArgs acceptEventArgs)
        {
            try
            {
                bool willRaiseEvent;
                if (acceptEventArgs == null)
                {
                    acceptEventArgs = new SocketAsyncEventArgs();
                    acceptEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(AcceptEventArg_Completed);
                }
                else
                {
                    acceptEventArgs.AcceptSocket = null;
                }
                willRaiseEvent = this.listenSocket.AcceptAsync(acceptEventArgs);                
                // False means the accept finished synchronously and Completed will not fire, so
                // the result is processed inline.
                if (!willRaiseEvent)
                {
                    ProcessAccept(acceptEventArgs);
                }
            }
            catch (Exception)
            {
                // Any failure here, including AcceptAsync on a listener closed by Stop, disposes
                // the accept args and stops accepting.
                Dispose(acceptEventArgs);
                //内存回收
                GC.Collect();
            }
        }
        /// <summary>
        /// Errors while handling one client are swallowed and the finally always posts the next
        /// accept, so one bad connection does not stop listening.
        /// </summary>
        private void AcceptEventArg_Completed(object sender, SocketAsyncEventArgs acceptEventArgs)
        {
            try
            {
                try
                {
                    ProcessAccept(acceptEventArgs);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                StartAccept(acceptEventArgs);
            }
        }
        /// <summary>
        /// Disposes the accept args and forces a collection; called when the accept loop ends.
        /// </summary>
        private void Dispose(SocketAsyncEventArgs acceptEventArgs)
        {
            if (acceptEventArgs != null)
                acceptEventArgs.Dispose();
            acceptEventArgs = null;
            //内存回收
            System.GC.Collect();

        }
        /// <summary>
        /// Closes failed accepts and sockets without a remote endpoint. Otherwise it builds a
        /// token, wires both its event args to IO_Completed, registers it, raises 建立连接 and posts
        /// the first receive.
        /// </summary>
        private void ProcessAccept(SocketAsyncEventArgs acceptEventArgs)
        {
            MeLuxSocketUserToken userToken = null;
            try
            {
                if (acceptEventArgs.SocketError != SocketError.Success)
                {
                    if (acceptEventArgs.AcceptSocket != null) acceptEventArgs.AcceptSocket.Close();
                    return;
                }

                if (acceptEventArgs.AcceptSocket.RemoteEndPoint == null)
                {
                    acceptEventArgs.AcceptSocket.Close();
                    return;
                }

                userToken = new MeLuxSocketUserToken(m_receiveBufferSize);
                userToken.ReceiveEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);
                userToken.SendEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);
                //添加至在线列表
                this.m_asyncSocketUserTokenList.Add(userToken);

                // The setter also stores this socket as AcceptSocket on both of the token's event
                // args.
                userToken.ConnectSocket = acceptEventArgs.AcceptSocket;
                userToken.ConnectDateTime = DateTime.Now;
                WriteMsg(null, msgType.建立连接,userToken);                
               
                bool willRaiseEvent = userToken.ConnectSocket.ReceiveAsync(userToken.ReceiveEventArgs);//投递接收请求                
                if (!willRaiseEvent)
                {
                    // Locks on the token, as IO_Completed does, so a synchronous first receive and
                    // a later completion for the same client do not run ProcessReceive at the same
                    // time.
                    lock (userToken)
                    {
                        //取新消息
                        ProcessReceive(userToken.ReceiveEventArgs);                        
                    }
                }
            }

            catch (Exception)
            {
                // If the failure came before the token was created, this does nothing, because
                // CloseClientSocket returns on null.
                CloseClientSocket(userToken);
            }
        }
        /// <summary>
        /// Shared completion handler for a token's receive args and for each per-send args made in
        /// SendAsyncEvent; LastOperation picks the path. Send args are disposed after processing
        /// because they are created fresh per send, while the receive args are kept for the next
        /// receive.
        /// </summary>
        private void IO_Completed(object sender, SocketAsyncEventArgs asyncEventArgs)
        {
            MeLuxSocketUserToken userToken = null;
            try
            {
                userToken = asyncEventArgs.UserToken as MeLuxSocketUserToken;
                if (userToken.ConnectSocket == null)
                {
                    CloseClientSocket(userToken);
                    return;
                }
                // Records the time of the client's last completed I/O.
                userToken.ActiveDateTime = System.DateTime.Now;
                lock (userToken)
                {
                    if (asyncEventArgs.LastOperation == SocketAsyncOperation.Receive)
                        ProcessReceive(asyncEventArgs);
                    else if (asyncEventArgs.LastOperation == SocketAsyncOperation.Send)
                    {
                        ProcessSend(asyncEventArgs);
                        asyncEventArgs.Dispose();
                    }
                    else
                    {
                        // Any other completed operation type closes the client.
                        CloseClientSocket(userToken);
                        return;
                    }
                }
            }
            catch (Exception )
            {
                CloseClientSocket(userToken);
            }
        }
        /// <summary>
        /// Zero bytes transferred means the peer closed the connection; that, or any socket error,
        /// falls to the else branch and closes the client.
        /// </summary>
        private void ProcessReceive(SocketAsyncEventArgs receiveEventArgs)
        {
            MeLuxSocketUserToken userToken = null;
            try
            {
                userToken = receiveEventArgs.UserToken as MeLuxSocketUserToken;

                if (userToken.ConnectSocket == null)
                {
                    CloseClientSocket(userToken);
                    return;
                }

                userToken.ActiveDateTime = System.DateTime.Now;

                if (userToken.ReceiveEventArgs.BytesTransferred > 0 && userToken.ReceiveEventArgs.SocketError == SocketError.Success)
                {                    
                    int temp_offset = userToken.ReceiveEventArgs.Offset;
                    int temp_count = userToken.ReceiveEventArgs.BytesTransferred;//拷贝有效数据字节数
                    if (temp_count > 0)
                    {                        
                        // Copies out of the token's buffer before the next ReceiveAsync reuses it,
                        // so handlers may keep Data after the event returns. Starting at index 0
                        // matches the args' Offset because the token set its buffer at offset 0.
                        byte[] data = new byte[temp_count];
                        memcpy(data, userToken.ReceiveEventArgs.Buffer, 0, temp_count); //拷贝数据
                        //保存消息
                        WriteMsg(data, msgType.收到数据, userToken);

                        //判断并生成一个可读的 socket 缓冲区
                        bool willRaiseEvent = userToken.ConnectSocket.ReceiveAsync(userToken.ReceiveEventArgs);

                        // A synchronous completion fires no Completed event, so the next chunk is
                        // handled by a direct recursive call.
                        if (!willRaiseEvent) ProcessReceive(userToken.ReceiveEventArgs);
                    }
                    else
                    {
                        //判断并生成一个可读的 socket 缓冲区
                        bool willRaiseEvent = userToken.ConnectSocket.ReceiveAsync(userToken.ReceiveEventArgs);
                        //判断后续是否有可读的套接字缓冲区
                        if (!willRaiseEvent) ProcessReceive(userToken.ReceiveEventArgs);                      
                    }
                }
                else
                {
                    CloseClientSocket(userToken);
                }                 
            }
            catch (Exception )
            {
                CloseClientSocket(userToken);
            }
        }
        /// <summary>
        /// Only inspects the result: success returns true, an error closes the client. The caller
        /// disposes the args afterwards.
        /// </summary>
        private bool ProcessSend(SocketAsyncEventArgs sendEventArgs)
        {
            MeLuxSocketUserToken userToken = null;
            try
            {
                userToken = sendEventArgs.UserToken as MeLuxSocketUserToken;
                userToken.ActiveDateTime = System.DateTime.Now;

                if (sendEventArgs.SocketError == SocketError.Success)
                {
                    return true;
                }
                else
                {               
                    CloseClientSocket(userToken);
                    return false;
                }
            }
            catch (Exception)
            {       
                CloseClientSocket(userToken);
                return false;
            }
        }
        /// <summary>
        /// Creates a fresh SocketAsyncEventArgs for each send and takes only the UserToken from the
        /// token's SendEventArgs, so several sends on one client don't share args. SetBuffer does
        /// not copy, so the caller's array must stay unchanged until the send finishes. Returns
        /// true on synchronous success or while pending; a pending send is finished and disposed by
        /// IO_Completed.
        /// </summary>
        private bool SendAsyncEvent(Socket connectSocket, SocketAsyncEventArgs sendEventArgs, byte[] buffer, int offset, int count)
        {
            MeLuxSocketUserToken userToken = null;
            try
            {
                userToken = sendEventArgs.UserToken as MeLuxSocketUserToken;
                if (connectSocket == null) return false;
                SocketAsyncEventArgs sendArgs = new SocketAsyncEventArgs();
                sendArgs.UserToken = userToken;
                sendArgs.Completed += new EventHandler<SocketAsyncEventArgs>(IO_Completed);
                sendArgs.SetBuffer(buffer, offset, count);
                bool willRaiseEvent = connectSocket.SendAsync(sendArgs);               
                if (!willRaiseEvent)
                {
                    // No Completed event follows a synchronous send, so the result is checked and
                    // the args disposed here.
                    bool sent = ProcessSend(sendArgs);
                    sendArgs.Dispose();
                    return sent;
                }
                return true;
            }
            catch (Exception )
            {               
                // Errors, including a null sendEventArgs, close the token if one was found; with
                // no token the close does nothing.
                CloseClientSocket(userToken);
                return false;
            }
        }
        /// <summary>
        /// Copies mLen bytes from mSrc, starting at mOffSet, into mDest from index 0. An
        /// out-of-range index ends the copy silently and leaves only the bytes copied so far.
        /// </summary>
        private void memcpy(byte[] mDest, byte[] mSrc, int mOffSet, int mLen)
        {
            try
            {
                for (int i = 0; i < mLen; i++)
                {
                    mDest[i] = mSrc[mOffSet + i];
                }
            }
            catch
            { }
        }

        /// <summary>
        /// XOR of nLen bytes starting at mIndex; e.g. 0x01, 0x02, 0x03 XOR to 0x00. It returns 0
        /// without computing when nLen is not below the array length, e.g. nLen 9 on a 9-byte
        /// frame, so the check byte's own slot must lie past the range.
        /// </summary>
        private byte SumCheck(byte[] bData, int mIndex, int nLen)
        {
            byte s = 0;
            if (nLen >= bData.Length)
            {
                return 0;
            }
            for (int i = 0; i < nLen; i++)
            {
                s ^= bData[mIndex + i];
            }
            return s;
        }
        /// <summary>
        /// Reads the bytes as one big-endian hex number: {0x01, 0x02} gives "0102" and 258. Four
        /// bytes with the top bit set give a negative value, e.g. FF FF FF FF is -1, and more than
        /// four bytes overflow Int32 and throw.
        /// </summary>
        public int ByteArrayToInt(byte[] s)
        {
            string str = ByteArrayToHexString(s);
            return Convert.ToInt32(str, 16);
        }
        public string ByteArrayToHexString(byte[] s)
        {
            string c = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                // X2 gives two upper-case hex digits per byte and keeps leading zeros, e.g. 0x0A
                // becomes "0A".
                c += s[i].ToString("X2");
            }
            return c;
        }
        /// <summary>
        /// Raises OnReceivedMsg with a null sender; data is null for connect and disconnect
        /// notices. Handlers run synchronously on the calling thread, in some paths while the
        /// per-token lock or the static close lock is held.
        /// </summary>
        private void WriteMsg(byte[] data, msgType message, MeLuxSocketUserToken userToken)
        {
            if (this.OnReceivedMsg != null)
            {
                this.OnReceivedMsg(null, new MsgArgs(data, message, userToken));
            }
        }
        #endregion

        /// <summary>
        /// Static, so closes are serialized across every instance rather than per server.
        /// </summary>
        private static object Lockobj = new object();
    }

    /// <summary>
    /// Payload of OnReceivedMsg: the received bytes or null, the kind of notice, and the client
    /// token, which can be passed back to the Send overloads to reply to that same client.
    /// </summary>
    public class MsgArgs : System.EventArgs
    {
        public MsgArgs(byte[] data, msgType msgtype, MeLuxSocketUserToken userToken)
        {
            this.msgType = msgtype;
            this.Data = data;
            this.UserToken = userToken;
        }

        public byte[] Data { get; set; }

        public DotNet.Business.CardRW.msgType msgType { get; set; }

        public MeLuxSocketUserToken UserToken { get; set; }
    }
}
