/*
 * Appends timestamped, level-tagged lines to one log file per day. Debug, Info and Error each
 * compare LOG_LEVENL against their own threshold and drop empty content. Accepted messages pass
 * through WriteLog, which adds the time and a line ending, and then to WriteFile, which appends
 * under a static lock. LogPath resolves the folder once, on first use, to a Logs directory beside
 * the executing assembly. It creates that folder, and the setter can replace the path before or
 * after that first use.
 */
using System;
using System.IO;
using System.Reflection;

namespace AutoUpdate
{
    public class Log
    {
        /// <summary>
        /// One static lock for all callers, so concurrent WriteFile calls append to the file one at
        /// a time.
        /// </summary>
        private static object LogWriteLock = new object();


        /// <summary>
        /// 存取文件的目录
        /// </summary>
        private static string _LogPath;

        #region Debug
        /// <summary>
        /// 调试-消息提示
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Debug( string className, string content)
        {
            // Debug needs level 3 or more, and the level defaults to 3, so debug lines are written
            // unless the level is lowered to 1 or 2.
            if (LOG_LEVENL >= 3 && content.Length > 0)
            {
                WriteLog("【DEBUG】" + className + "，" + content);
            }
            
        }
        #endregion

        #region Info
        /// <summary>
        /// 运营-统计信息
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Info( string className, string content)
        {
            if (LOG_LEVENL >= 2 && content.Length > 0)
            {
                WriteLog("【INFO】" + className + "，" + content);
            }
        }

        /// <summary>
        /// 运营-统计信息
        /// </summary>
        /// <param name="content"></param>
        public static void Info( string content)
        {
            if (LOG_LEVENL >= 2 && content.Length > 0)
            {
                WriteLog("【INFO】" + content);
            }
        }
        #endregion

        #region Error
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="className"></param>
        /// <param name="content"></param>
        public static void Error(string className, string content)
        {
            if (LOG_LEVENL >= 1 && content.Length > 0)
            {
                WriteLog("【ERROR】" + className + "，" + content);
            }
        }
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="className"></param>
        /// <param name="ex"></param>
        public static void Error(string className, Exception ex)
        {
            // The exception's ToString text carries its type, message and stack trace, so the log
            // entry holds the full trace.
            string exs = ex.ToString();
            if (LOG_LEVENL >= 1 && exs.Length > 0)
            {
                WriteLog("【ERROR】" + className + "，" + exs);
            }
        } 
        #endregion

        #region private void WriteLog(string msg)
        /// <summary>
        /// 写记录
        /// </summary>
        /// <param name="msg">内容</param>
        private static void WriteLog(string msg)
        {
            // For example, content "x" logged at 14:05:09 becomes "【14:05:09】，x"; only the time is
            // stamped here, and the date is in the file name.
            msg = string.Format("【{0}】，{1}", DateTime.Now.ToString("HH:mm:ss"), msg);
            // Because WriteFile then uses WriteLine, which adds one more line ending, each entry
            // is followed by an empty line.
            if (!msg.EndsWith(Environment.NewLine))
            {
                msg += Environment.NewLine;
            }
            WriteFile(msg);
        }
        #endregion

        #region writeFile
        /// <summary>
        /// 写操作记录
        /// </summary>
        /// <param name="msg">操作内容</param>
        private static void WriteFile(string msg)
        {
            // This check sits outside the try, so a failure to create the folder reaches the
            // caller instead of being caught below.
            if (!Directory.Exists(LogPath))
            {
                Directory.CreateDirectory(LogPath);
            }
            try
            {
                lock (LogWriteLock)  //有些项目发现异常的原因是高并发下文件的读写冲突，这里加把锁
                {
                    // The name joins "update", the current date as yyyy-MM-dd and ".log", so a new
                    // file starts each day and later entries on the same day are appended.
                    StreamWriter f = File.AppendText(LogPath + "/update" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                    f.WriteLine(msg);
                    f.Close();
                }
            }
            catch (Exception ex)
            {
                // Write failures go only to Trace listeners and are swallowed, so a failed append
                // does not reach the logging caller.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region LogPath
        /// <summary>
        /// 操作日志存放路径
        /// </summary>
        public static string LogPath
        {
            get
            {
                // Resolved once and cached; a path assigned through the setter is returned as is,
                // without being checked or created here.
                if (string.IsNullOrEmpty(_LogPath))
                {
                    // 获取地址
                    string appSetting = string.Empty;
                    if (!string.IsNullOrEmpty(appSetting))
                    {
                        // 判断是否绝对地址
                        if (appSetting[1] != Path.VolumeSeparatorChar)
                        {
                            appSetting = Path.Combine(
                                Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), appSetting);
                        }
                        _LogPath = appSetting;
                    }
                    else
                    {
                        // The default is a Logs folder in the directory holding the executing
                        // assembly's module file.
                        _LogPath = Path.Combine(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "Logs");
                    }

                    // 判断文件夹是否存在、不存在则创建
                    if (!Directory.Exists(_LogPath))
                    {
                        Directory.CreateDirectory(_LogPath);
                    }
                }
                return _LogPath;
            }
            set
            {
                _LogPath = value;
            }
        }
        #endregion

        #region LOG_LEVENL
        private static int Loglevel=3;
        public static int LOG_LEVENL
        {
            get
            {
                // Zero or a negative level falls back to 3, so logging cannot be turned off this
                // way; any level above 3 behaves like 3.
                if (Loglevel > 0)
                {
                    return Loglevel;
                }
                
                return 3;
            }
            set
            {
                Loglevel = value;
            }
        } 
        #endregion
    }
}
