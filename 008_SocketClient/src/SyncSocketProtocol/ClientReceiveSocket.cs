/*
 * Runs a background reader that keeps a Control-protocol connection logged in, receives pushed log
 * messages and queues them for a consumer that polls GetLogMsg. DoStart sets the run flag and
 * starts LogReadFlow on its own thread, and DoStop clears the flag, aborts that thread and
 * disconnects. The reader thread and callers share ReceiveList; enqueue and dequeue are done under
 * lockobj. DoCmdToAPP sends a one-off CMD request and returns the Message field of its reply, or
 * an empty string on failure.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SocketClient.SyncSocketProtocol
{
    public class ClientReceiveSocket : ClientBaseSocket
    {
        /// <summary>
        /// Filled by LogReadFlow and drained by GetLogMsg, each inside a lock on lockobj.
        /// </summary>
        public Queue<LogMsg> ReceiveList=new Queue<LogMsg>();
         object lockobj=new object();
    
        private Thread ThLogReadFlow=null;
        /// <summary>
        /// Loop condition for LogReadFlow; DoStart sets it before starting the thread so the first
        /// check passes.
        /// </summary>
        private bool IsStart = false;
        
        public ClientReceiveSocket()
        {
            // Uses the Control protocol flag (value 8).
            this.m_protocolFlag = ProtocolFlag.Control;
        }

        public void DoStart()
        {
            IsStart = true;
            ThLogReadFlow = new Thread(LogReadFlow);
            ThLogReadFlow.Name = "ThLogReadFlow";
            ThLogReadFlow.Start();
        }
        public void DoStop()
        {
            try
            {
                IsStart = false;
                // Clearing IsStart alone would end the loop only at its next check; the abort ends
                // the thread without waiting for that.
                ThLogReadFlow.Abort(); 
                Disconnect();
            }
            catch
            {
                // Exceptions here are swallowed so DoStop does not throw; if DoStart was never
                // called, ThLogReadFlow is null and control lands here before Disconnect runs.
                GC.Collect();
            }
        }
        private void LogReadFlow()
        {
            while (IsStart)
            {
                try
                {
                    //重连
                    bool bResult = ReConnectAndLogin();
                    // A failed reconnect or login is retried every 500 ms for as long as IsStart
                    // stays true.
                    if (!bResult)
                    {
                        Thread.Sleep(500);
                        continue;
                    }
                    // The fields start as empty strings, so keys missing from the reply leave ""
                    // in the message rather than null.
                    LogMsg lsMsg = null;
                    string MessageType = string.Empty;
                    string Message = string.Empty;
                    string DevName = string.Empty;
                    string FromIP = string.Empty;
                    string dt = string.Empty;
                    string CompanyCode = string.Empty;
                    if (RecvCommand())
                    {
                        if (CheckErrorCode())
                        {
                            m_incomingDataParser.GetValue(ProtocolKey.MessageType, ref MessageType);
                            m_incomingDataParser.GetValue(ProtocolKey.Message, ref Message);
                            m_incomingDataParser.GetValue(ProtocolKey.FromIP, ref FromIP);
                            m_incomingDataParser.GetValue(ProtocolKey.DevName, ref DevName);
                            m_incomingDataParser.GetValue(ProtocolKey.OperDT, ref dt);
                            m_incomingDataParser.GetValue(ProtocolKey.CompanyCode, ref CompanyCode);
                            // Replies without a MessageType are dropped, so no queue entry is made
                            // for them.
                            if (MessageType.Length > 0)
                            {
                                lsMsg = new LogMsg();
                                lsMsg.CodeType = MessageType;
                                lsMsg.Msg = Message;
                                lsMsg.IP = FromIP;
                                lsMsg.DevName = DevName;
                                lsMsg.dt = dt;
                                lsMsg.CompanyCode = CompanyCode;
                                lock (lockobj)
                                {
                                    ReceiveList.Enqueue(lsMsg);
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop carries on, so one bad reply does not stop
                    // the reader.
                    DotNet.Utilities.Log.Error("ClientReceiveSocket", ex.ToString());
                }
                // Pauses 100 ms between receive attempts.
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Returns the oldest queued message, or null when the queue is empty; count is then the
        /// number still waiting, e.g. 3 queued gives one message and count 2, and an empty queue
        /// gives null and count 0.
        /// </summary>
        public LogMsg GetLogMsg(ref int count)
        {
            LogMsg logMsg = null;
            count = 0;
            if (ReceiveList.Count > 0)
            {
                lock (lockobj)
                {
                    logMsg = ReceiveList.Dequeue();
                    count = ReceiveList.Count;
                }
            }
            return logMsg;

        }
        public string DoCmdToAPP(string terminal, string CMDType)
        {
            // A failed login, a missing reply, an error code and an exception all end in an empty
            // string.
            if (!this.ReConnectAndLogin())
                return "";

            try
            {

                string message=string.Empty;
                bool received;
                // Send and receive happen under the shared lock, so no other holder of
                // SyncSocketInvokeElement.Lockobj can put its own command between them.
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    this.m_outgoingDataAssembler.Clear();
                    this.m_outgoingDataAssembler.AddRequest();
                    this.m_outgoingDataAssembler.AddCommand(ProtocolKey.CMD);
                    this.m_outgoingDataAssembler.AddValue(ProtocolKey.CMDType, CMDType);
                    this.m_outgoingDataAssembler.AddValue(ProtocolKey.Terminal, terminal);

                    this.SendCommand();

                    received = RecvCommand();
                }

                if (received)
                {
                    if (CheckErrorCode())
                    {
                        // Only the Message field of the reply is read; it stays empty if the key
                        // is absent.
                        m_incomingDataParser.GetValue(ProtocolKey.Message, ref message);
                    }
                }

                return message;
            }
            catch (Exception ex)
            {
                // The exception message is kept in ErrorString for the caller.
                ErrorString = ex.Message;
                return "";
            }
        }


    }

    /// <summary>
    /// Plain holder for one received log entry, filled from the reply keys MessageType to CodeType,
    /// Message to Msg, FromIP to IP, DevName to DevName, OperDT to dt and CompanyCode to
    /// CompanyCode.
    /// </summary>
    public class LogMsg
    {
        public string CodeType;
        public string Msg;

        public string DevName;
        public string IP;
        public string dt;
        public string CompanyCode;
        public LogMsg()
        {

        }
    }
}
