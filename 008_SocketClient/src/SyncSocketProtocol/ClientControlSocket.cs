/*
 * Builds control-protocol requests, sends them through the inherited socket client and returns one
 * or more named values from each reply. Each request method follows the same path: connect and log
 * in, clear the outgoing assembler, add the request marker, the command key and any values, send,
 * receive, check the reply's error code, then read named values from the incoming parser. Methods
 * without an address use the parameterless ReConnectAndLogin and hold
 * SyncSocketInvokeElement.Lockobj across the exchange. Overloads taking IP and Socket log in to
 * that endpoint with fixed credentials and run the exchange without that lock. The assembler and
 * parser are shared instance state, so one exchange must finish before the next one starts on the
 * same instance.
 */
using System;

namespace SocketClient.SyncSocketProtocol
{
    /// <summary>
    /// Every request method returns a failure marker instead of throwing for send, receive and
    /// parse errors. The marker is an empty string for most methods and "ERROR" for the WeiXin and
    /// verification-code methods and for the void DoGetOrderInfo overloads.
    /// </summary>
    public class ClientControlSocket : ClientBaseSocket
    {
        /// <summary>
        /// Public and writable; 1024 * 32 gives 32768.
        /// </summary>
        public int PacketSize = 1024 * 32;

        /// <summary>
        /// Only sets the inherited protocol flag to Control, so requests from this instance go out
        /// under that flag once the base class logs in.
        /// </summary>
        public ClientControlSocket()
        {
            m_protocolFlag = ProtocolFlag.Control;
        }

        /// <summary>
        /// Sends a GetClients command with no values and returns the reply's Item value. An empty
        /// string comes back for a failed login, a thrown exception, a failed receive or a failed
        /// error-code check, so the return value alone cannot tell these apart from an empty Item.
        /// </summary>
        public string DoGetClients()
        {
            // Login runs before the try and outside the lock, so the catch below covers only the
            // exchange itself, not the connection attempt.
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                // The lock spans clearing the assembler through reading the reply. Another thread
                // using the same lock cannot clear or refill the shared assembler while this
                // request is half built or waiting for its answer.
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    // Clear has to come first, because the assembler is reused across calls and
                    // would otherwise still hold the previous request's command and values.
                    m_outgoingDataAssembler.Clear();
                    // The request marker goes in before the command, and any values follow the
                    // command; every method here keeps this order.
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.GetClients);

                    // The request is complete only after AddCommand, so sending must come after
                    // all Add calls.
                    SendCommand();

                    // The bool from RecvCommand decides whether the reply is examined at all; when
                    // it is false, Result is returned as string.Empty.
                    var ret = RecvCommand();

                    if (ret)
                    {
                        // A reply can arrive but still carry a failure code; CheckErrorCode
                        // returning false skips the read, so such a reply also yields
                        // string.Empty.
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            // Item is the only value read from this reply; what ends up in Result
                            // is whatever the parser writes for that key.
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Item, ref Result);
                        }
                    }
                }
                // Result is a local, so returning it after the lock is released is not affected by
                // later requests on the same instance.
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                // The exception text goes to the ErrorString property; the caller only sees an
                // empty string and must read ErrorString to learn the cause.
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends the xml argument under the XML key with the OneCard command and returns the
        /// reply's XML value. On failure it returns an empty string, just as DoGetClients does.
        /// </summary>
        public string DoOneCard(string xml)
        {
            // A failed login returns before any assembler state is touched.
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                // Holding the shared lock across send and receive keeps another thread's request
                // from interleaving with this one. It also ensures the reply read is the one for
                // this request. Reply parsing below also runs under the lock.
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.OneCard);
                    // The caller's string is added as given; no check for null or empty happens
                    // here.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.XML, xml);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            // The answer is read back under the same XML key the request used, not
                            // under Message.
                            ret = m_incomingDataParser.GetValue(ProtocolKey.XML, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                // Exceptions from building, sending, receiving or parsing all end here with an
                // empty return value.
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the WxMicroPay command over the parameterless connection, under the
        /// shared lock, and returns the reply's Message value.
        /// </summary>
        public string DoWxMicroPay(string PayCode)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                // Same locked send-receive-parse sequence as the methods above, so concurrent
                // callers on this lock are served one request at a time.
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.WxMicroPay);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            // Message is the reply key for this method and for most of the
                            // remaining methods; only DoGetClients and DoOneCard read other keys.
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Logs in to the given IP and Socket with fixed credentials instead of the parameterless
        /// connection, then sends the same WxMicroPay request.
        /// </summary>
        public string DoWxMicroPay(string IP, int Socket, string PayCode)
        {
            // Each call to an address overload goes through its own login attempt for the endpoint
            // passed in.
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                // This exchange runs without SyncSocketInvokeElement.Lockobj, so calls on one
                // instance must not overlap if the shared assembler and parser are to stay
                // consistent.
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WxMicroPay);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                // A failed receive or error check falls through to here with Result still
                // string.Empty.
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                // Writes the m_errorString field directly, where the lock-holding methods write
                // the ErrorString property.
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Same flow as the address DoWxMicroPay, with the WxMicroPayRefound command carrying
        /// PayCode.
        /// </summary>
        public string DoWxMicroPayRefound(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                // The refund command key differs from the pay key; only the command changes, and
                // the value key stays PayCode.
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WxMicroPayRefound);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                // Returns the reply's Message, or string.Empty when the receive or error check
                // fails.
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the WxOrderQuery command under the shared lock and returns the
        /// reply's Message value.
        /// </summary>
        public string DoWxOrderQuery(string PayCode)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.WxOrderQuery);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            // As in the other methods, the bool from GetValue is assigned to ret,
                            // and Result is returned regardless of it.
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of DoWxOrderQuery: it logs in to IP and Socket and skips the shared
        /// lock.
        /// </summary>
        public string DoWxOrderQuery(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WxOrderQuery);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        // Only Message is read; any other values in the reply are left in the
                        // parser.
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the AliMicroPay command under the shared lock and returns the reply's
        /// Message value.
        /// </summary>
        public string DoAliMicroPay(string PayCode)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.AliMicroPay);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            // Reached only when both RecvCommand and CheckErrorCode returned true.
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of DoAliMicroPay with the same request shape, logging in to IP and
        /// Socket first.
        /// </summary>
        public string DoAliMicroPay(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.AliMicroPay);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode for a refund over an explicit endpoint and returns the reply's Message
        /// value.
        /// </summary>
        public string DoAliMicroPayRefound(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                // The key used here is AliOrderRefound, whereas the Wx refund uses
                // WxMicroPayRefound and the CCB refund uses CCBOrderRefound.
                m_outgoingDataAssembler.AddCommand(ProtocolKey.AliOrderRefound);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the AliOrderQuery command under the shared lock and returns the
        /// reply's Message value.
        /// </summary>
        public string DoAliOrderQuery(string PayCode)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.AliOrderQuery);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of DoAliOrderQuery; on an exception the message lands in m_errorString
        /// and an empty string is returned.
        /// </summary>
        public string DoAliOrderQuery(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.AliOrderQuery);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends idnum, personid and voucher with the GetOrderInfo command under the shared lock
        /// and returns the reply's Message value.
        /// </summary>
        public string DoGetOrderInfo(string idnum, string personid, string voucher)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.GetOrderInfo);
                    // The three values are added in the order idnum, personid, voucher, each under
                    // its own key.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.personid, personid);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.voucher, voucher);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of the three-value DoGetOrderInfo, using the GetOrderInfo command and
        /// returning only Message.
        /// </summary>
        public string DoGetOrderInfo(string IP, int Socket, string idnum, string personid, string voucher)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.GetOrderInfo);
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                m_outgoingDataAssembler.AddValue(ProtocolKey.personid, personid);
                m_outgoingDataAssembler.AddValue(ProtocolKey.voucher, voucher);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Void overload that uses the GetOrderInfoNew command and hands back two reply values
        /// through out parameters. result receives Message and Data receives QueryOrderData.
        /// </summary>
        public void DoGetOrderInfo(string IP, int Socket, string idnum, string personid, string voucher,out string result,out string Data)
        {
            // Both outs are assigned before any return, as C# requires. If the receive or error
            // check fails, both stay empty.
            result = "";
            Data = "";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
            {
                // A login failure sets result to "ERROR" and leaves Data empty. A failed receive
                // or error check instead leaves both empty, so callers must test for both shapes.
                result = "ERROR";
                return;
            }
            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                // GetOrderInfoNew, not GetOrderInfo, is the command here, and it is paired with
                // reading the extra QueryOrderData value.
                m_outgoingDataAssembler.AddCommand(ProtocolKey.GetOrderInfoNew);
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                m_outgoingDataAssembler.AddValue(ProtocolKey.personid, personid);
                m_outgoingDataAssembler.AddValue(ProtocolKey.voucher, voucher);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        // The bools from these two GetValue calls are not kept; result and Data
                        // hold whatever the parser writes for their keys.
                        m_incomingDataParser.GetValue(ProtocolKey.Message, ref result);
                        m_incomingDataParser.GetValue(ProtocolKey.QueryOrderData, ref Data);
                    }
                }
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                // An exception replaces any result already read with "ERROR"; Data keeps whatever
                // was assigned before the throw.
                result = "ERROR";
            }
        }

        /// <summary>
        /// Same as the previous overload, but it also sends tbid after voucher.
        /// </summary>
        public void DoGetOrderInfo(string IP, int Socket, string idnum, string personid, string voucher,string tbid, out string result, out string Data)
        {
            result = "";
            Data = "";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
            {
                result = "ERROR";
                return;
            }
            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.GetOrderInfoNew);
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                m_outgoingDataAssembler.AddValue(ProtocolKey.personid, personid);
                m_outgoingDataAssembler.AddValue(ProtocolKey.voucher, voucher);
                // tbid is the last value added, after the same three values the other GetOrderInfo
                // overloads send.
                m_outgoingDataAssembler.AddValue(ProtocolKey.tbid, tbid);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        // Reads the same two reply keys as the overload without tbid.
                        m_incomingDataParser.GetValue(ProtocolKey.Message, ref result);
                        m_incomingDataParser.GetValue(ProtocolKey.QueryOrderData, ref Data);
                    }
                }
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                // As above, an exception turns result into "ERROR" after recording the message.
                result = "ERROR";
            }
        }

        /// <summary>
        /// Sends daili with the GetSocialBalance command under the shared lock and returns the
        /// reply's Message value.
        /// </summary>
        public string DoGetSocialBalance(string daili)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.GetSocialBalance);
                    // daili is the only value in this request.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.daili, daili);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of DoGetSocialBalance with an identical request body.
        /// </summary>
        public string DoGetSocialBalance(string IP, int Socket, string daili)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.GetSocialBalance);
                m_outgoingDataAssembler.AddValue(ProtocolKey.daili, daili);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends five values with the UsingSocialBalance command under the shared lock and returns
        /// the reply's Message value.
        /// </summary>
        public string DoUsingSocialBalance(string idnum,string daili,string orderno,string smoney,string remark)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.UsingSocialBalance);
                    // The values go in the order idnum, daili, orderno, smoney, remark. smoney and
                    // remark are passed as strings, unchanged.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.daili, daili);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.orderno, orderno);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.smoney, smoney);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.remark, remark);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload that sends the same command without orderno, so the request carries
        /// four values instead of five.
        /// </summary>
        public string DoUsingSocialBalance(string IP, int Socket, string idnum, string daili, string smoney, string remark)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.UsingSocialBalance);
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                m_outgoingDataAssembler.AddValue(ProtocolKey.daili, daili);
                // smoney follows daili directly here, because there is no orderno between them.
                m_outgoingDataAssembler.AddValue(ProtocolKey.smoney, smoney);
                m_outgoingDataAssembler.AddValue(ProtocolKey.remark, remark);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Third overload: it sends the same UsingSocialBalance command with only an identifier,
        /// and no daili, amount or remark.
        /// </summary>
        public string DoUsingSocialBalance(string IP,int Socket,string id)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.UsingSocialBalance);
                // The id parameter travels under the idnum key, the same key the other overloads
                // use for idnum.
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, id);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends idnum, sid and snum with the OrderCheckDS command under the shared lock and
        /// returns the reply's Message value.
        /// </summary>
        public string DoOrderCheckDS(string idnum,string sid,string snum)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.OrderCheckDS);
                    // The three values are added in the order idnum, sid, snum.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.sid, sid);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.snum, snum);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Address overload of DoOrderCheckDS with the same three values.
        /// </summary>
        public string DoOrderCheckDS(string IP, int Socket, string idnum, string sid, string snum)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.OrderCheckDS);
                m_outgoingDataAssembler.AddValue(ProtocolKey.idnum, idnum);
                m_outgoingDataAssembler.AddValue(ProtocolKey.sid, sid);
                m_outgoingDataAssembler.AddValue(ProtocolKey.snum, snum);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends Phone and operateid with the SendYZCode command to an explicit endpoint and
        /// returns the reply's Message value.
        /// </summary>
        public string DoSendYZCode(string IP,int Socket,string Phone,string operateid)
        {
            // Result starts as "ERROR", so a failed login, receive, error check or exception
            // returns "ERROR" instead of the empty string most other methods return.
            string Result = "ERROR";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return Result;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.SendYZCode);
                m_outgoingDataAssembler.AddValue(ProtocolKey.Phone, Phone);
                m_outgoingDataAssembler.AddValue(ProtocolKey.operateid, operateid);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        // Only this read can replace the initial "ERROR" value.
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                // The exception path returns the same "ERROR" value as the other failure paths,
                // after recording the message in m_errorString.
                return Result;
            }
        }

        /// <summary>
        /// Sends phone, operateid, YZCode, money and pay type with the WeiXinVIPPay command and
        /// returns the reply's Message value, or "ERROR" on failure.
        /// </summary>
        public string DoWeiXinVIPPay(string IP, int Socket, string Phone, string operateid,string YZCode,string Money,int PayType)
        {
            string Result = "ERROR";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return Result;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WeiXinVIPPay);
                m_outgoingDataAssembler.AddValue(ProtocolKey.Phone, Phone);
                m_outgoingDataAssembler.AddValue(ProtocolKey.operateid, operateid);
                // YZCode is sent alongside Phone and operateid, so a code obtained through
                // DoSendYZCode can be passed in here.
                m_outgoingDataAssembler.AddValue(ProtocolKey.YZCode, YZCode);
                m_outgoingDataAssembler.AddValue(ProtocolKey.Money, Money);
                // PayType is passed as an int, the only value in this file that is not a string.
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayType, PayType);


                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                // "ERROR" is returned unchanged when the receive or the error check fails.
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return Result;
            }
        }

        /// <summary>
        /// Sends Phone and YZCode with the WeiXinVIPPayYuer command and returns Message, while the
        /// outs carry the Money value and the AuthCode value from the same reply.
        /// </summary>
        public string DoWeiXinVIPYuer(string IP, int Socket, string Phone, string YZCode, out string Yuer,out string NewAuthCode)
        {
            // The outs start empty and only get filled after a successful receive and error check,
            // so on any failure the caller sees "ERROR" with two empty outs.
            Yuer = "";
            NewAuthCode = "";
            string Result = "ERROR";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return Result;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WeiXinVIPPayYuer);
                m_outgoingDataAssembler.AddValue(ProtocolKey.Phone, Phone);
                m_outgoingDataAssembler.AddValue(ProtocolKey.YZCode, YZCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        // Three values are read from one reply: Message into the return value,
                        // Money into Yuer and AuthCode into NewAuthCode.
                        m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        m_incomingDataParser.GetValue(ProtocolKey.Money, ref Yuer);
                        m_incomingDataParser.GetValue(ProtocolKey.AuthCode, ref NewAuthCode);
                    }
                    // Both returns give back Result; Yuer and NewAuthCode stay empty if the error
                    // check fails.
                    return Result;
                }
                return Result;
            }
            catch (Exception) /*Socket Error*/
            {
                // This catch records nothing; neither ErrorString nor m_errorString changes, so
                // the caller only sees "ERROR".
                return Result;
            }
        }

        /// <summary>
        /// Sends Cardno with the WeiXinVIPCardCheck command and returns the reply's Message value,
        /// or "ERROR" on any failure.
        /// </summary>
        public string DoWeiXinVIPCardCheck(string IP, int Socket, string Cardno)
        {
            string Result = "ERROR";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return Result;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WeiXinVIPCardCheck);
                // Cardno is the only value in this request.
                m_outgoingDataAssembler.AddValue(ProtocolKey.Cardno, Cardno);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                    return Result;
                }
                return Result;
            }
            catch (Exception) /*Socket Error*/
            {
                // As in DoWeiXinVIPYuer, an exception is swallowed without recording its message.
                return Result;
            }
        }


        /// <summary>
        /// Sends operateid alone and returns the reply's Message value, or "ERROR" on failure.
        /// </summary>
        public string DoChkWeiXinVIPPay(string IP, int Socket, string operateid)
        {
            string Result = "ERROR";
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return Result;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                // This uses the same WeiXinVIPPay command key as DoWeiXinVIPPay, but adds only
                // operateid, with no phone, code, money or pay type.
                m_outgoingDataAssembler.AddCommand(ProtocolKey.WeiXinVIPPay);
                m_outgoingDataAssembler.AddValue(ProtocolKey.operateid, operateid);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                // The exception message is kept in m_errorString, unlike the two methods just
                // above.
                return Result;
            }
        }

        /// <summary>
        /// Sends order code, company code and connect mode with the SMS command under the shared
        /// lock and returns the reply's Message value.
        /// </summary>
        public string DoSMS(string ordercode,string corpCode,string ConnectMode)
        {
            if (!ReConnectAndLogin())
                return "";

            var Result = string.Empty;

            try
            {
                bool ret;
                lock (SyncSocketInvokeElement.Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.SMS);
                    // ordercode travels under the PayCode key and corpCode under CompanyCode, so
                    // the receiver sees the key names, not these parameter names.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, ordercode);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.CompanyCode, corpCode);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.ConnectMode, ConnectMode);

                    SendCommand();

                    ret = RecvCommand();

                    if (ret)
                    {
                        ret = CheckErrorCode();
                        if (ret)
                        {
                            ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                        }
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                ErrorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the CCBMicroPay command to an explicit endpoint and returns the
        /// reply's Message value, or an empty string on failure.
        /// </summary>
        public string DoCCBMicroPay(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.CCBMicroPay);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Refund counterpart of DoCCBMicroPay; it sends PayCode under the CCBOrderRefound command.
        /// </summary>
        public string DoCCBMicroPayRefound(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                // As with the Ali refund, the command key is an OrderRefound key, not a MicroPay
                // one.
                m_outgoingDataAssembler.AddCommand(ProtocolKey.CCBOrderRefound);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();
                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }

                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Sends PayCode with the CCBOrderQuery command to an explicit endpoint and returns the
        /// reply's Message value.
        /// </summary>
        public string DoCCBOrderQuery(string IP, int Socket, string PayCode)
        {
            if (!ReConnectAndLogin(IP, Socket, "admin", "admin"))
                return "";

            var Result = string.Empty;

            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.CCBOrderQuery);
                m_outgoingDataAssembler.AddValue(ProtocolKey.PayCode, PayCode);

                SendCommand();

                var ret = RecvCommand();

                if (ret)
                {
                    ret = CheckErrorCode();

                    if (ret)
                    {
                        ret = m_incomingDataParser.GetValue(ProtocolKey.Message, ref Result);
                    }
                }
                return Result;
            }
            catch (Exception ex) /*Socket Error*/
            {
                m_errorString = ex.Message;
                // An empty string here, like the one from a failed login or error check, leaves
                // m_errorString as the only clue to what went wrong.
                return "";
            }
        }
    }
}
