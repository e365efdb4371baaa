/*
 * Adds a login session layer on top of the inherited synchronous socket. Each request is built in
 * the outgoing assembler, sent, and its reply read back, then judged by the reply's code field
 * through CheckErrorCode. DoActive acts as a liveness probe, and the ReConnect methods call it
 * first, tearing down and reopening the connection only when it fails. Credentials and company
 * code are cached in fields, set by SetUserInfo or by login calls, so a reconnect can log in again
 * without the caller supplying them. Failures return false and usually leave a message in
 * ErrorString instead of throwing.
 */
using System;
using System.Net.Sockets;

namespace SocketClient
{
    //基本客户端
    public class ClientBaseSocket : SyncSocketInvokeElement
    {
        /// <summary>
        /// Holds the last failure text, either the protocol error description from CheckErrorCode
        /// or an exception message.
        /// </summary>
        protected string m_errorString;
        protected string m_userName;
        protected string m_password;
        protected string m_UserTokenType;
        protected string m_CompanyCode;
       
        public string ErrorString
        {
            get { return m_errorString; }
            set { m_errorString = value; }
        }

        public ClientBaseSocket()
        {
        }

        public bool CheckErrorCode()
        {
            Int32 errorCode = 0;
            // If the reply has no Code entry or it does not parse as an integer, errorCode keeps
            // its initial 0 and the comparison with ProtocolCode.Success decides on that value.
            m_incomingDataParser.GetValue(ProtocolKey.Code, ref errorCode);
            if (errorCode == ProtocolCode.Success) return true;

            m_errorString = ProtocolCode.GetErrorCodeString(errorCode);
            return false;
        }

        public bool DoActive()
        {
            try
            {
                if (!m_connected) return false;
                // Holding Lockobj across clear, send and receive keeps another caller that takes
                // the same lock from rebuilding the shared assembler or reading this reply in
                // between.
                lock (Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.Active);

                    SendCommand();
                    // A failed receive skips the code check and falls through to return false
                    // without setting ErrorString.
                    if (RecvCommand()) return CheckErrorCode();
                }

                return false;
            }
            catch (Exception exp)
            {
                ErrorString = exp.Message;
                return false;
            }
        }

        public bool DoLogin(string userName, string password, string UserTokenType, string CompanyCode)
        {
            try
            {
                if (!m_connected) return false;

                // The raw password and token type are cached before sending, whether or not the
                // server accepts them; the company code is not cached here.
                m_userName = userName;
                m_password = password;
                m_UserTokenType = UserTokenType;

                lock (Lockobj)
                {
                    m_outgoingDataAssembler.Clear();
                    m_outgoingDataAssembler.AddRequest();
                    m_outgoingDataAssembler.AddCommand(ProtocolKey.Login);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.UserName, userName);
                    // Only the MD5 hex digest of the password is sent; the raw value stays in
                    // m_password so later logins can hash it again.
                    m_outgoingDataAssembler.AddValue(ProtocolKey.Password, BasicFunc.MD5String(password));
                    m_outgoingDataAssembler.AddValue(ProtocolKey.UserTokenType, UserTokenType);
                    m_outgoingDataAssembler.AddValue(ProtocolKey.CompanyCode, CompanyCode);
                    SendCommand();
                    if (RecvCommand())
                    {
                        return CheckErrorCode();
                    }
                }

                return false;
            }
            catch (Exception exp)
            {
                m_errorString = exp.Message;
                return false;
            }
        }

        public bool DoLogin(string userName, string password, string UserTokenType)
        {
            // Uses whatever company code SetUserInfo last stored, which is empty after the
            // three-argument SetUserInfo.
            return DoLogin(userName, password, UserTokenType, m_CompanyCode);
        }

        public bool DoLogin()
        {
            // Logs in again with the cached values, so SetUserInfo or an earlier four-argument
            // login must have filled them.
            return DoLogin(m_userName, m_password, m_UserTokenType, m_CompanyCode);
        }

        public void SetUserInfo(string username, string password, string UserTokenType)
        {
            m_userName = username;
            m_password = password;
            m_UserTokenType = UserTokenType;
            // Empties the company code so a later parameterless DoLogin sends an empty one instead
            // of an earlier value.
            m_CompanyCode = string.Empty;
        }

        public void SetUserInfo(string username, string password, string UserTokenType, string CompanyCode)
        {
            m_userName = username;
            m_password = password;
            m_UserTokenType = UserTokenType;
            m_CompanyCode = CompanyCode;
        }

        public void SetConnect(string ip, int port)
        {
            // Only records the endpoint; the parameterless reconnect methods read m_host and
            // m_port.
            m_host = ip;
            m_port = port;
        }

        /// <summary>
        /// 如果通讯不上，重新连结
        /// </summary>
        /// <returns></returns>
        public bool ReConnect()
        {
            // A live connection returns true at once; otherwise the connection is reopened,
            // without logging in again.
            if (DoActive()) return true;
            else
            {
                try
                {
                    Disconnect();
                    // The result of Connect is not checked, so returning without an exception
                    // counts as success.
                    Connect(m_host, m_port);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 如果通讯不上，重新连结,并且重新登录
        /// </summary>
        /// <returns></returns>
        public bool ReConnectAndLogin()
        {
            if (DoActive()) return true;
            else
            {
                try
                {
                    Disconnect();
                    // Uses the Connect overload that takes 5000 as a third argument, and logs in
                    // only when it returns true.
                    bool bret = Connect(m_host, m_port, 5000);
                    if (bret)
                    {
                        return DoLogin(m_userName, m_password, m_UserTokenType, m_CompanyCode);
                    }

                    return false;
                }
                catch (Exception exp)
                {
                    // Stores the full exception text, not just Message as the other methods do.
                    ErrorString = exp.ToString();
                    return false;
                }
            }
        }

        public bool ReConnectAndLogin(string Ip, int Port, string usernm, string password)
        {
            if (DoActive()) return true;
            else
            {
                try
                {
                    Disconnect();
                    // Connects to the given endpoint without storing it in m_host or m_port, so
                    // later ReConnect calls still use the previous endpoint.
                    Connect(Ip, Port);
                    // Goes through the two-argument login, so no token type or company code is
                    // sent.
                    return DoLogin(usernm, password);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        //登录
        public bool DoLogin(string userName, string password)
        {
            try
            {
                m_outgoingDataAssembler.Clear();
                m_outgoingDataAssembler.AddRequest();
                m_outgoingDataAssembler.AddCommand(ProtocolKey.Login);
                m_outgoingDataAssembler.AddValue(ProtocolKey.UserName, userName);
                m_outgoingDataAssembler.AddValue(ProtocolKey.Password, BasicFunc.MD5String(password));

                SendCommand();
                if (RecvCommand())
                {
                    bool result = CheckErrorCode();
                    // Credentials are cached only after the server reports success, so a rejected
                    // login leaves the earlier values for DoLogin().
                    if (result)
                    {
                        m_userName = userName;
                        m_password = password;
                    }

                    return result;
                }

                return false;
            }
            catch (Exception exp)
            {
                m_errorString = exp.Message;
                return false;
            }
        }
    }
}
