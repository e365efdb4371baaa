// Stand-in for the control commands of the product's socket server (ProtocolFlag.Control). Each
// answer is computed from the request and the sessions; the payment commands always answer
// "not paid", and nothing is charged, refunded or texted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using SocketClient;

namespace SocketServerStub
{
    public class ControlCommands
    {
        const string NotPaid = "未支付";
        readonly SocketServer m_server;
        readonly Dictionary<string, string> m_verifyCodes = new Dictionary<string, string>();
        readonly Random m_random = new Random();

        public ControlCommands(SocketServer server)
        {
            m_server = server;
        }

        /// <summary>
        /// Answers one control command: returns the code and adds the reply's "Name=value" lines.
        /// </summary>
        public int Answer(ServerSession session, string command, IncomingDataParser request, List<string> values)
        {
            Func<string, string> get = key =>
            {
                string value = "";
                request.GetValue(key, ref value);
                return value;
            };
            Action<string, object> add = (key, value) => values.Add(key + "=" + value);
            Action<object> message = value => add(ProtocolKey.Message, JsonConvert.SerializeObject(value));

            switch (command)
            {
                case ProtocolKey.GetClients:
                    add(ProtocolKey.Item, string.Join(";", m_server.GetSessions().Where(s => s.Logined)
                        .Select(s => string.Join(",", s.UserName, s.UserTokenType, s.CompanyCode, s.RemoteEndPoint))));
                    return ProtocolCode.Success;

                case ProtocolKey.OneCard:
                    XElement card;
                    try
                    {
                        card = XElement.Parse(get(ProtocolKey.XML));
                    }
                    catch (XmlException)
                    {
                        return ProtocolCode.ParameterError;
                    }
                    var reply = new XElement("Response", new XElement("Request", card.Name.LocalName),
                        new XElement("Paid", false), new XElement("Message", NotPaid));
                    add(ProtocolKey.XML, reply.ToString(SaveOptions.DisableFormatting));
                    return ProtocolCode.Success;

                case ProtocolKey.WxMicroPay:
                case ProtocolKey.AliMicroPay:
                case ProtocolKey.CCBMicroPay:
                case ProtocolKey.WxOrderQuery:
                case ProtocolKey.AliOrderQuery:
                case ProtocolKey.CCBOrderQuery:
                    message(new { PayCode = get(ProtocolKey.PayCode), Command = command, Paid = false, State = "NOTPAY", Message = NotPaid });
                    return ProtocolCode.Success;

                case ProtocolKey.WxMicroPayRefound:
                case ProtocolKey.AliOrderRefound:
                case ProtocolKey.CCBOrderRefound:
                    message(new { PayCode = get(ProtocolKey.PayCode), Command = command, Paid = false, Refunded = false, Message = NotPaid });
                    return ProtocolCode.Success;

                case ProtocolKey.GetOrderInfo:
                case ProtocolKey.GetOrderInfoNew:
                    // The stand-in holds no orders.
                    message(new { idnum = get(ProtocolKey.idnum), personid = get(ProtocolKey.personid), voucher = get(ProtocolKey.voucher), tbid = get(ProtocolKey.tbid), Count = 0 });
                    if (command == ProtocolKey.GetOrderInfoNew)
                        add(ProtocolKey.QueryOrderData, "[]");
                    return ProtocolCode.Success;

                case ProtocolKey.OrderCheckDS:
                    message(new { idnum = get(ProtocolKey.idnum), sid = get(ProtocolKey.sid), snum = get(ProtocolKey.snum), Paid = false, Message = NotPaid });
                    return ProtocolCode.Success;

                case ProtocolKey.GetSocialBalance:
                    message(new { daili = get(ProtocolKey.daili), Balance = "0.00" });
                    return ProtocolCode.Success;

                case ProtocolKey.UsingSocialBalance:
                    message(new { idnum = get(ProtocolKey.idnum), orderno = get(ProtocolKey.orderno), smoney = get(ProtocolKey.smoney), Paid = false, Message = NotPaid });
                    return ProtocolCode.Success;

                case ProtocolKey.WeiXinVIPPay:
                    message(new { Phone = get(ProtocolKey.Phone), operateid = get(ProtocolKey.operateid), Money = get(ProtocolKey.Money), Paid = false, Message = NotPaid });
                    return ProtocolCode.Success;

                case ProtocolKey.SendYZCode:
                    // No text message is sent: the code is written to the stand-in's output.
                    string phone = get(ProtocolKey.Phone);
                    string code = NewVerifyCode(phone);
                    m_server.WriteLine("verify code for {0}: {1}", phone, code);
                    message(new { Phone = phone, operateid = get(ProtocolKey.operateid), Sent = false });
                    return ProtocolCode.Success;

                case ProtocolKey.WeiXinVIPPayYuer:
                    string stored;
                    lock (m_verifyCodes)
                        m_verifyCodes.TryGetValue(get(ProtocolKey.Phone), out stored);
                    if (stored == null || stored != get(ProtocolKey.YZCode))
                        return ProtocolCode.VerifyCodeError;
                    message(new { Phone = get(ProtocolKey.Phone) });
                    add(ProtocolKey.Money, "0.00");
                    add(ProtocolKey.AuthCode, NewVerifyCode(get(ProtocolKey.Phone)));
                    return ProtocolCode.Success;

                case ProtocolKey.WeiXinVIPCardCheck:
                    // The stand-in knows no member cards.
                    message(new { Cardno = get(ProtocolKey.Cardno), Valid = false });
                    return ProtocolCode.Success;

                case ProtocolKey.SMS:
                    message(new { OrderCode = get(ProtocolKey.PayCode), CompanyCode = get(ProtocolKey.CompanyCode), ConnectMode = get(ProtocolKey.ConnectMode), Sent = false });
                    return ProtocolCode.Success;

                case ProtocolKey.CMD:
                    return SendToTerminal(session, get(ProtocolKey.Terminal), get(ProtocolKey.CMDType), add);

                default:
                    return ProtocolCode.NotExistCommand;
            }
        }

        /// <summary>
        /// Pushes the command as a message to every other session logged in under the terminal's
        /// name, and answers how many it reached.
        /// </summary>
        int SendToTerminal(ServerSession from, string terminal, string cmdType, Action<string, object> add)
        {
            if (terminal.Length == 0 || cmdType.Length == 0)
                return ProtocolCode.ParameterError;
            List<ServerSession> targets = m_server.GetSessions()
                .Where(s => s != from && s.Logined && string.Equals(s.UserName, terminal, StringComparison.OrdinalIgnoreCase)).ToList();
            if (targets.Count == 0)
                return ProtocolCode.TerminalNotOnline;

            string text = ServerSession.Reply(ProtocolKey.CMD, ProtocolCode.Success,
                ProtocolKey.MessageType + "=" + cmdType,
                ProtocolKey.Message + "=" + cmdType,
                ProtocolKey.FromIP + "=" + from.RemoteEndPoint.Address,
                ProtocolKey.DevName + "=" + terminal,
                ProtocolKey.OperDT + "=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ProtocolKey.CompanyCode + "=" + from.CompanyCode);
            foreach (ServerSession target in targets)
                target.Push(text);
            add(ProtocolKey.Message, string.Format("{0} -> {1} ({2})", cmdType, terminal, targets.Count));
            return ProtocolCode.Success;
        }

        string NewVerifyCode(string phone)
        {
            lock (m_verifyCodes)
                return m_verifyCodes[phone] = m_random.Next(0, 1000000).ToString("D6");
        }
    }
}
