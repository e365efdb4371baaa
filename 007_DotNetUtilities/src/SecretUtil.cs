using System;
using System.Text;

namespace DotNet.Utilities
{
    /// <summary>
    /// 报文编码:请求以 Base64 传送的 UTF-8 文本(JSON)
    /// </summary>
    public class SecretUtil
    {
        /// <summary>
        /// Base64 文本还原为原来的 UTF-8 字符串
        /// </summary>
        /// <param name="text">Base64 文本</param>
        public static string DecodeBase64(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
