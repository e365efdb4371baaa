/*
 * String constants shared by OutgoingDataAssembler and reply parsing: the line break, the section
 * headers, and every key and command name of the text protocol. Each value is the same as its
 * constant name, so the text sent is exactly that name, case included. A request is a header line
 * followed by Key=value lines built from these names.
 */
namespace SocketClient
{
    /// <summary>
    /// Names of the commands and values of the text protocol. A command or value goes on the wire as
    /// one line "Name=value"; the name is the constant's own name.
    /// </summary>
    public class ProtocolKey
    {
        /// <summary>
        /// Ends every line, including the last, because GetProtocolText appends one after the join.
        /// A fixed CRLF, unlike Environment.NewLine, keeps the text the same on every platform.
        /// </summary>
        public const string ReturnWrap = "\r\n";
        /// <summary>
        /// AddRequest wraps this in brackets as the header line "[Request]". Response is the same
        /// header for replies.
        /// </summary>
        public const string Request = "Request";
        public const string Response = "Response";
        /// <summary>
        /// From here on the names are in ordinal order, capitals before lowercase, so a new name
        /// belongs where that order puts it.
        /// </summary>
        public const string Active = "Active";
        public const string AliMicroPay = "AliMicroPay";
        public const string AliOrderQuery = "AliOrderQuery";
        public const string AliOrderRefound = "AliOrderRefound";
        public const string AuthCode = "AuthCode";
        public const string CCBMicroPay = "CCBMicroPay";
        public const string CCBOrderQuery = "CCBOrderQuery";
        public const string CCBOrderRefound = "CCBOrderRefound";
        public const string CMD = "CMD";
        public const string CMDType = "CMDType";
        public const string Cardno = "Cardno";
        /// <summary>
        /// Key of a reply's result, which holds one of the ProtocolCode numbers as text.
        /// </summary>
        public const string Code = "Code";
        /// <summary>
        /// Key of the command line: AddCommand writes "Command=" followed by a command name such as
        /// Login, giving "Command=Login".
        /// </summary>
        public const string Command = "Command";
        public const string CompanyCode = "CompanyCode";
        public const string ConnectMode = "ConnectMode";
        public const string DevName = "DevName";
        public const string DirName = "DirName";
        public const string Download = "Download";
        public const string FileName = "FileName";
        public const string FileSize = "FileSize";
        public const string FromIP = "FromIP";
        public const string GetClients = "GetClients";
        public const string GetOrderInfo = "GetOrderInfo";
        public const string GetOrderInfoNew = "GetOrderInfoNew";
        public const string GetSocialBalance = "GetSocialBalance";
        public const string Item = "Item";
        public const string Login = "Login";
        public const string Message = "Message";
        public const string MessageType = "MessageType";
        public const string Money = "Money";
        public const string OneCard = "OneCard";
        public const string OperDT = "OperDT";
        public const string OrderCheckDS = "OrderCheckDS";
        public const string PacketSize = "PacketSize";
        public const string Password = "Password";
        public const string PayCode = "PayCode";
        public const string PayType = "PayType";
        public const string Phone = "Phone";
        public const string QueryOrderData = "QueryOrderData";
        public const string SMS = "SMS";
        public const string SendYZCode = "SendYZCode";
        public const string Terminal = "Terminal";
        public const string UserName = "UserName";
        public const string UserTokenType = "UserTokenType";
        public const string UsingSocialBalance = "UsingSocialBalance";
        public const string WeiXinVIPCardCheck = "WeiXinVIPCardCheck";
        public const string WeiXinVIPPay = "WeiXinVIPPay";
        public const string WeiXinVIPPayYuer = "WeiXinVIPPayYuer";
        public const string WxMicroPay = "WxMicroPay";
        public const string WxMicroPayRefound = "WxMicroPayRefound";
        public const string WxOrderQuery = "WxOrderQuery";
        public const string XML = "XML";
        public const string YZCode = "YZCode";
        /// <summary>
        /// Lowercase names are used as they stand. Changing one to another case changes the text on
        /// the wire.
        /// </summary>
        public const string daili = "daili";
        public const string idnum = "idnum";
        public const string operateid = "operateid";
        public const string orderno = "orderno";
        public const string personid = "personid";
        public const string remark = "remark";
        public const string sid = "sid";
        public const string smoney = "smoney";
        public const string snum = "snum";
        public const string tbid = "tbid";
        public const string voucher = "voucher";
    }
}
