/*
 * Defines the command and protocol enums used by the socket clients, and TcpClientConnector, which
 * limits a blocking TCP connect or one framed receive to a timeout. Each call builds a fresh
 * ConnectorState, queues the blocking work on a thread-pool thread and waits on the state's
 * Completed event. If the wait expires, the caller aborts the worker through ConnectorState.Abort
 * and records LastError. The worker checks Aborted after its blocking call returns, so a
 * connection or frame that arrives after the caller gave up is closed rather than reported. A
 * frame is a 4-byte length prefix followed by that many payload bytes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SocketClient
{

    /// <summary>
    /// 收银控制通讯协议
    /// </summary>
    public enum ControlSocketCommand : int
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0,
        /// <summary>
        /// 登陆
        /// </summary>
        Login,
        /// <summary>
        /// 心跳
        /// </summary>
        Active,
        /// <summary>
        /// 获取当前在线客户端列表
        /// </summary>
        GetClients,
        /// <summary>
        /// 一卡通支付
        /// </summary>
        OneCard,
        /// <summary>
        /// 微信刷卡支付
        /// </summary>
        WxMicroPay,
        /// <summary>
        /// 微信订单查询
        /// </summary>
        WxOrderQuery,
        /// <summary>
        /// 支付宝刷卡支付
        /// </summary>
        AliMicroPay,
        /// <summary>
        /// 支付宝订单查询
        /// </summary>
        AliOrderQuery,
        /// <summary>
        /// 获取定单信息
        /// </summary>
        GetOrderInfo,
        /// <summary>
        /// 中间表和付款表相比对
        /// </summary>
        OrderCheckDS,
        /// <summary>
        /// 获取电子社保金余额
        /// </summary>
        GetSocialBalance,
        /// <summary>
        /// 医保电子凭证扫码支付
        /// </summary>
        UsingSocialBalance,
        /// <summary>
        /// 微信订单撤销
        /// </summary>
        WxOrderClose,
        /// <summary>
        /// 支付宝订单撤销
        /// </summary>
        AliOrderClose,
        /// <summary>
        /// 短信接口
        /// </summary>
        SMS,

        /// <summary>
        /// 建行卡扫描支付
        /// </summary>
        CCBMicroPay = 23,
        /// <summary>
        /// 建行卡订单查询
        /// </summary>
        CCBOrderQuery,
        /// <summary>
        /// 建行卡订单关闭
        /// </summary>
        CCbOrderClose,
        /// <summary>
        /// 建行卡订单退款 二维码退款 刷卡退款 都可用此订单退款
        /// </summary>
        CCBOrderRefound

    }
    /// <summary>
    /// Values number consecutively from 0, e.g. CloseFile is 10.
    /// </summary>
    public enum RemoteStreamSocketCommand : int
    {
        None = 0,
        FileExists,
        OpenFile,
        SetSize,
        GetSize,
        SetPosition,
        GetPosition,
        Read,
        Write,
        Seek,
        CloseFile
    }
    /// <summary>
    /// Values run from None = 0 to Eof = 10.
    /// </summary>
    public enum UploadSocketCommand : int
    {
        None = 0,
        Login,
        Active,
        Dir,
        CreateDir,
        DeleteDir,
        FileList,
        DeleteFile,
        Upload,
        Data,
        Eof
    }
    /// <summary>
    /// Values run from None = 0 to Download = 5.
    /// </summary>
    public enum DownloadSocketCommand : int
    {
        None = 0,
        Login,
        Active,
        Dir,
        FileList,
        Download
    }
    public enum ThroughputSocketCommand : int
    {
        None = 0,
        CyclePacket
    }

    public enum SQLSocketCommand : int
    {
        None = 0,
        Login,
        Active,
        SQLOpen,
        SQLExec,
        BeginTrans,
        CommitTrans,
        RollbackTrans
    }

    /// <summary>
    /// Values are explicit and are what the clients store in m_protocolFlag, e.g. Download = 3 and
    /// Control = 8.
    /// </summary>
    public enum ProtocolFlag : int
    {
        None = 0,
        SQL = 1,
        Upload = 2,
        Download = 3,
        RemoteStream = 4,
        Throughput = 5,
        Control = 8,
        LogOutput = 9
    }
    public enum RemoteStreamMode : int
    {
        Read = 0,
        ReadWrite = 1
    }

    public class TcpClientConnector {

        /// <summary>
        /// Static and shared by all callers; it is written only when a wait times out and is never
        /// cleared, so it can hold text from an earlier call.
        /// </summary>
        public static string LastError;

	    /// <summary>
	    /// Returns false at once for a null client or a non-positive timeout; otherwise it returns
	    /// true only when the worker connected within the timeout.
	    /// </summary>
	    public static bool Connect(IPEndPoint ipoint, int millisecondsTimeout, TcpClient Client) {
		    if(Client == null || millisecondsTimeout <= 0)
			    return false;

		    ConnectorState state = new ConnectorState();
		    state.ipoint=ipoint;
		    state.TcpClient=Client;
		    ThreadPool.QueueUserWorkItem(new WaitCallback(ConnectThreaded), state);

		    // Completed is set by the worker on success or on exception, so the wait ends early in
		    // both cases.
		    if(state.Completed.WaitOne(millisecondsTimeout, false))
			    return state.Connected;

		    // Abort clears Connected, so the value returned after a timeout is false; LastError
		    // gets the worker's exception text if it already failed, otherwise "Timeout".
		    state.Abort();
            LastError = state.Exception != null ? state.Exception.ToString() : "Timeout";
		    return state.Connected;
	    }

	    /// <summary>
	    /// a threaded method that performs the connect
	    /// </summary>
	    private static void ConnectThreaded(object state) {
		    ConnectorState mystate = (ConnectorState)state;

		    // Recorded so that Abort can abort this worker thread.
		    mystate.Thread = Thread.CurrentThread;

		    try {
                mystate.TcpClient.Connect(mystate.ipoint);
                // The connect finished after the caller stopped waiting, so the client is closed
                // and Completed is not set.
                if (mystate.Aborted)
                {
                    try
                    {
                        mystate.TcpClient.Close();
                    }
                    catch
                    {
                    }
                    GC.Collect();
                }
                else { 
			         mystate.Connected = true;
			         mystate.Completed.Set();
		        }
	        }

	        catch(System.Exception ex) {
		        // Storing the exception and setting Completed wakes the caller early; it returns
		        // false, and LastError is not written on this path.
		        mystate.Exception=ex;
		        mystate.Completed.Set();
                GC.Collect();
	        }
        }

        /// <summary>
        /// Reads exactly one frame; on success buff is replaced by the receive buffer, which holds
        /// the 4-byte length prefix followed by the payload from offset 4. On a timeout buff is
        /// left unchanged.
        /// </summary>
        public static bool Receive(TcpClient Client, ref byte[] buff, int millisecondsTimeout)
        {
            if (Client == null || millisecondsTimeout <= 0)
                return false;

            ConnectorState state = new ConnectorState();
            state.TcpClient = Client;
            ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveThreaded), state);

            if (state.Completed.WaitOne(millisecondsTimeout, false))
            {
                buff = state.RecBuff;
                return state.isRec;
            }

            state.Abort();
            LastError = state.Exception != null ? state.Exception.ToString() : "Timeout";
            return state.isRec;
        }
        private static void ReceiveThreaded(object state)
        {
            ConnectorState mystate = (ConnectorState)state;

            mystate.Thread = Thread.CurrentThread;

            try
            {
                // The buffer size caps the payload at ProtocolConst.ReceiveBufferSize minus the 4
                // prefix bytes.
                byte[] RecBuff = new byte[ProtocolConst.ReceiveBufferSize];
                int HeadLen = 0;
                // Loops because one Receive can return fewer than the 4 prefix bytes; a 0-byte
                // read means the peer closed.
                while (HeadLen < 4)
                {
                    int HeadBytes = mystate.TcpClient.Client.Receive(RecBuff, HeadLen, 4 - HeadLen, SocketFlags.None);
                    if (HeadBytes == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    HeadLen += HeadBytes;
                }
                // BitConverter reads the prefix in host byte order, e.g. bytes 0A 00 00 00 on a
                // little-endian host give 10, so payload lands at offsets 4 to 13.
                int PacketLen = BitConverter.ToInt32(RecBuff, 0);
                // The length is checked before any payload read, so the payload always fits in the
                // buffer behind the prefix.
                if (PacketLen < 0 || PacketLen > RecBuff.Length - 4)
                    throw new ProtocolViolationException("Invalid packet length: " + PacketLen);
                int RecLength = 0;
                int Count = 0;
                do
                {
                    // Each read asks only for the bytes still missing and places them right after
                    // those already received.
                    int RecBytes = mystate.TcpClient.Client.Receive(RecBuff, 4+RecLength, PacketLen - RecLength, SocketFlags.None);

                    RecLength = RecLength + RecBytes;
                    // After more than 50 zero-byte reads the connection is treated as closed and
                    // the frame is reported as failed.
                    if (RecBytes == 0)
                    {
                        Count++;
                        if (Count > 50)
                        {
                            throw new SocketException((int)SocketError.ConnectionReset);
                        }
                    }

                } while (RecLength < PacketLen);
                // Same late-completion handling as ConnectThreaded: the client is closed instead
                // of reporting the frame.
                if (mystate.Aborted)
                {
                    try
                    {
                        mystate.TcpClient.Close();
                    }
                    catch
                    {
                    }
                    GC.Collect();
                }
                else
                {
                    // The buffer and isRec are set before Completed, so the woken caller reads
                    // them already filled.
                    mystate.RecBuff = RecBuff;
                    mystate.isRec = true;
                    mystate.Completed.Set();
                }
            }

            catch (System.Exception ex)
            {
                // Any exception wakes the caller early with isRec still false.
                mystate.Exception = ex;
                mystate.Completed.Set();
                GC.Collect();
            }
        }


	    /// <summary>
	    /// holds info about the connector state
	    /// </summary>
	    private class ConnectorState {

            public IPEndPoint ipoint;
            /// <summary>
            /// Volatile because the worker thread writes these fields while the waiting caller
            /// reads them.
            /// </summary>
            public volatile Thread Thread;
		    public volatile TcpClient TcpClient;
		    public volatile Exception Exception;
		    public volatile bool Aborted;
		    public volatile bool Connected;
		    public volatile bool isRec;
            public volatile byte[] RecBuff;

		    /// <summary>
		    /// prevents operation from starting, and asynchronously aborts if started
		    /// </summary>
		    public void Abort() {
			    // Only the first call has an effect; later calls find Aborted already set.
			    if(!this.Aborted) {
				    this.Aborted = true;
				    this.Connected = false;
                    this.isRec = false;
				    try {
					    // A failing Thread.Abort is swallowed, e.g. when Thread is still null
					    // because the pool has not started the work item; the worker then sees
					    // Aborted after its blocking call.
					    this.Thread.Abort();
				    }	catch {}
			    }
		    }
		    /// <summary>
		    /// Manual-reset and unsignalled at first; each ConnectorState serves one Connect or
		    /// Receive call.
		    /// </summary>
		    public readonly ManualResetEvent Completed = new ManualResetEvent(false);
    
	    }
    }
}
