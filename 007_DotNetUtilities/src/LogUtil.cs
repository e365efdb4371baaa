/*
 * Appends timestamped lines to one UTF-8 file per day under LogPath, creating the folder when
 * needed.
 */
using System;
using System.IO;
using System.Text;

namespace DotNet.Utilities
{
    /// <summary>
    /// 文本日志:写到程序目录下 Log 文件夹中当天的文件
    /// </summary>
    public class LogUtil
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 日志文件夹
        /// </summary>
        public static string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public static void WriteLog(string message)
        {
            // The lock keeps concurrent writers in this process from interleaving or clashing on
            // the file.
            lock (locker)
            {
                Directory.CreateDirectory(LogPath);
                File.AppendAllText(Path.Combine(LogPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss.fff") + " " + message + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
