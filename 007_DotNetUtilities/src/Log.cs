/*
 * Prefixes an info or error tag to the title, adds the message after a space only when it is not
 * null, and hands the line to LogUtil.
 */
namespace DotNet.Utilities
{
    /// <summary>
    /// 分级的文本日志(写入 LogUtil 的日志文件)
    /// </summary>
    public class Log
    {
        public static void Info(string title, string message = null)
        {
            LogUtil.WriteLog("[信息] " + title + (message == null ? string.Empty : " " + message));
        }

        public static void Error(string title, string message = null)
        {
            LogUtil.WriteLog("[错误] " + title + (message == null ? string.Empty : " " + message));
        }
    }
}
