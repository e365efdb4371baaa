/*
 * Numeric reply codes 0 to 9, with a Chinese text for each one to show the user.
 */
namespace SocketClient
{
    /// <summary>
    /// Codes the server puts under ProtocolKey.Code in every reply; Success is 0.
    /// </summary>
    public class ProtocolCode
    {
        /// <summary>
        /// Codes are compared as numbers, so the values matter and the names do not; any value
        /// other than 0 means the request failed.
        /// </summary>
        public const int Success = 0;
        public const int NotExistCommand = 1;
        public const int PacketLengthError = 2;
        public const int PacketFormatError = 3;
        public const int UserOrPasswordError = 4;
        public const int NotLogined = 5;
        public const int ParameterError = 6;
        public const int FileNotExist = 7;
        public const int TerminalNotOnline = 8;
        public const int VerifyCodeError = 9;

        /// <summary>
        /// Maps a code to its text. Any code outside 0 to 9 gives the unknown-error text with the
        /// number appended; for example, 42 gives "未知错误: 42".
        /// </summary>
        public static string GetErrorCodeString(int errorCode)
        {
            switch (errorCode)
            {
                case Success: return "成功";
                case NotExistCommand: return "命令不存在";
                case PacketLengthError: return "数据包长度错误";
                case PacketFormatError: return "数据包格式错误";
                case UserOrPasswordError: return "用户名或密码错误";
                case NotLogined: return "未登录";
                case ParameterError: return "参数错误";
                case FileNotExist: return "文件不存在";
                case TerminalNotOnline: return "终端不在线";
                case VerifyCodeError: return "验证码错误";
                default: return "未知错误: " + errorCode;
            }
        }
    }
}
