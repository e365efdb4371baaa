using System;
using System.IO;

namespace DotNet.Utilities
{
    /// <summary>
    /// The error log that ClientReceiveSocket writes to, under the name its caller gives it. Internal,
    /// so it does not meet the framework's own Log in assemblies that reference both.
    /// </summary>
    internal class Log
    {
        private static object LogWriteLock = new object();

        public static void Error(string className, string content)
        {
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            try
            {
                lock (LogWriteLock)
                {
                    Directory.CreateDirectory(logPath);
                    File.AppendAllText(Path.Combine(logPath, "socket" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        string.Format("【{0}】【ERROR】{1}，{2}{3}", DateTime.Now.ToString("HH:mm:ss"), className, content, Environment.NewLine));
                }
            }
            catch (Exception ex)
            {
                // A failed write goes to Trace, so logging never ends the caller's thread.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
    }
}
