/*
 * Appends timestamped lines to one log file per day, kept in a CardRWLog folder under the
 * application base directory. Info and Error differ only in the level text they pass to Write.
 * Write swallows every exception, so logging never throws back into card reading or writing.
 */
using System;
using System.IO;

namespace DotNet.Business.CardRW
{
    /// <summary>
    /// 读写卡日志：按天写入程序目录下的 CardRWLog 文件夹，写日志失败不影响读写卡
    /// </summary>
    public static class CardRWLog
    {
        private static readonly object LockObj = new object();

        public static void Info(string source, string message)
        {
            Write("INFO", source, message);
        }

        public static void Error(string source, string message)
        {
            Write("ERROR", source, message);
        }

        private static void Write(string level, string source, string message)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CardRWLog");
                // The lock serializes folder creation and appends within the process, so lines
                // from different threads do not interleave.
                lock (LockObj)
                {
                    Directory.CreateDirectory(dir);
                    // Each line holds the time to milliseconds, the level, the source in brackets
                    // and then the message, in a file named yyyyMMdd.log.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff") + " " + level + " [" + source + "] " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
