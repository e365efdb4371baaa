/*
 * Fetches an update manifest from a web endpoint and compares it with a local manifest to decide
 * which application files to delete, update or add. GetUpdateFile requests UpdateVersions.txt
 * through UpdaterUrl and saves the body as ServerUpdates.ini in a given directory. CheckForUpdate
 * then reads a server and a local INI file and returns a numbered list of actions. UpdaterUrl must
 * be set before GetUpdateFile runs, and every relative path is resolved against AppPath.
 */
using System;
using System.Text;
using System.Collections;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;

namespace AutoUpdate
{
    public class AppUpdater
    {
        private string _updaterUrl;

        public string UpdaterUrl
        {
            get { return _updaterUrl; }
            set { _updaterUrl = value; }
        }

        /// <summary>
        /// 当前应用程序的路径
        /// </summary>
        public string AppPath
        {
            get
            {
                // The directory of the executing assembly's manifest module, recomputed on every
                // read.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            }
        }

        public AppUpdater()
        {
        }


        /// <summary>
        /// 检查文件并下载更新文件
        /// </summary>
        /// <param name="serverXmlFile">服务器更新文件</param>
        /// <param name="localXmlFile">本地更新文件</param>
        /// <param name="updateFileList">更新文件HashTable</param>
        /// <returns>需要更新的文件的个数</returns>
        public int CheckForUpdate(string serverXmlFile, string localXmlFile, out Hashtable updateFileList)
        {
            // Keys are consecutive integers from 0, so the last key is count minus one; each value
            // is a four-slot array holding the relative path, the server version and the action
            // label, with the fourth slot left null.
            updateFileList = new Hashtable();
            //从文件加载ini
            IniFiles ser_ini = new IniFiles(serverXmlFile);
            IniFiles loc_ini = new IniFiles(localXmlFile);
            string[] ser_sections = ser_ini.IniGetAllSectionNames();
            string[] loc_sections = loc_ini.IniGetAllSectionNames();
            int count = 0;

            //循环ini里的每个节,检查版本 
            for (int i = 0; i < ser_sections.Length; i++)
            {
                string[] aFile = new string[4];
                string sectionName = ser_sections[i];

                //只处理位于应用程序目录内的文件
                if (!IsInsideAppPath(sectionName))
                {
                    Log.Error("更新文件路径无效", sectionName);
                    continue;
                }

                string serverFileVerion = ser_ini.IniReadvalue(sectionName, "VerNO");
                string serverFileMD5 = ser_ini.IniReadvalue(sectionName, "MD5");

                // Convert.ToInt64 turns a null value into 0, so a section without VerNO is listed
                // for deletion; non-numeric text throws out of this method.
                if (Convert.ToInt64(serverFileVerion) == 0)//需要删除的文件
                {
                    aFile[0] = sectionName;
                    aFile[1] = serverFileVerion;
                    aFile[2] = "删除";
                    updateFileList.Add(count, aFile);
                    count++;
                    continue;
                }

                //本地存在的文件
                if (File.Exists(AppPath + @"\" + sectionName))
                {
                    string localFileVersion = loc_ini.IniReadvalue(sectionName, "VerNO");
                    string localFileMD5 = loc_ini.IniReadvalue(sectionName, "MD5");
                    if (string.IsNullOrEmpty(localFileVersion))
                        localFileVersion = "0";

                    // Either a version or an MD5 difference triggers an update; for example,
                    // server VerNO 3 with no local entry compares 3 against 0 and is listed as an
                    // update.
                    if (Convert.ToInt64(serverFileVerion) != Convert.ToInt64(localFileVersion) || localFileMD5 != serverFileMD5)
                    {
                        aFile[0] = sectionName;
                        aFile[1] = serverFileVerion;
                        aFile[2] = "更新";
                        updateFileList.Add(count, aFile);
                        count++;
                    }
                }
                //本地不存在的文件
                else
                {
                    aFile[0] = sectionName;
                    aFile[1] = serverFileVerion;
                    aFile[2] = "新增";
                    updateFileList.Add(count, aFile);
                    count++;
                    continue;
                }
            }
            return count;
        }

        private bool IsInsideAppPath(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return false;
            try
            {
                // The base ends in exactly one separator, so a sibling folder cannot pass the
                // prefix test: with AppPath C:\App, "..\App2\x.dll" resolves to C:\App2\x.dll,
                // which does not start with "C:\App\".
                string basePath = Path.GetFullPath(AppPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(basePath + relativePath);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that GetFullPath rejects, such as ones with invalid characters, count as
                // outside.
                return false;
            }
        }

        /// <summary>
        /// 编码URL地址
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>编码转换后的url字符串</returns>
        public string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
            
            Regex regKey = new Regex("^[A-Za-z0-9]+$");
            // Each UTF-8 byte is judged alone: ASCII letters and digits pass through, every other
            // byte becomes "%" plus lowercase hex, so "." gives "%2e".
            for (int i = 0; i < byStr.Length; i++)
            {
                string strBy = Convert.ToChar(byStr[i]).ToString();
                if (regKey.IsMatch(strBy))
                {
                    //是字母或者数字则不进行转换 
                    sb.Append(strBy);
                }
                else
                {
                    sb.Append("%" + Convert.ToString(byStr[i], 16));
                }
            }
            return (sb.ToString());
        }
        /// <summary>
        /// 从web服务器获取文件
        /// </summary>
        /// <param name="downpath"></param>
        /// <returns></returns>
        public bool GetUpdateFile(string downpath)
        {
            if (!Directory.Exists (downpath))
            {
                Directory.CreateDirectory(downpath);
            }
            // The name is appended directly, so downpath needs a trailing separator to place the
            // file inside the directory.
            downpath += "ServerUpdates.ini";
            // Removing the old copy first means a failed download leaves no ServerUpdates.ini
            // behind.
            if (File.Exists(downpath))
                File.Delete(downpath);

            bool downloaded=false;
            WebRequest req = null;
            WebResponse res = null; 
            try          
            {
                // This limit is process-wide and affects every later connection, not just this
                // request.
                ServicePointManager.DefaultConnectionLimit = 1000;

                string remoteFile = "filename=" + UrlEncode("UpdateVersions.txt");
                // 设置参数
                req = HttpWebRequest.Create(_updaterUrl + "?" + remoteFile);
                req.Timeout = 5000;
                //发送请求并获取相应回应数据
                res = req.GetResponse();
                long contentLength = res.ContentLength;

                // A zero or unknown (-1) length skips saving, so the method returns false.
                if (contentLength > 0)
                {
                    Stream stream=res.GetResponseStream();
                    StreamReader sr = new StreamReader(stream);

                    byte[] byArr = new byte[contentLength];                    
                    int bylen = byArr.Length;
                    int catsum = 0;

                    // Reads advance catsum and shrink bylen; once the buffer is full, Read with a
                    // zero count returns 0 and breaks the loop, as does an early end of stream.
                    // DoEvents keeps the window responsive meanwhile.
                    while (contentLength > 0)
                    {
                        Application.DoEvents();
                        int sum = stream.Read (byArr, catsum,bylen);
                        if (sum == 0) break;
                        catsum += sum;
                        bylen -= sum;                        
                    }
                    string strRes="";

                    // Only a body of exactly nine bytes is checked against the "not found" reply;
                    // any other body is saved as the manifest.
                    if (contentLength == 9)
                    {
                        strRes = System.Text.Encoding.ASCII.GetString(byArr, 0, 9);
                    }

                    if (strRes != "not found")
                    {
                        FileStream localFile = new FileStream(downpath, FileMode.OpenOrCreate, FileAccess.Write);
                        localFile.Write(byArr, 0, byArr.Length);                        

                        stream.Close();
                        sr.Close();
                        localFile.Close();

                        downloaded = true;
                    }
                }
           }
            catch (Exception ex)
            {
                // Any failure, including the 5000 ms timeout, is logged and yields false.
                Log.Error("获取更新文件失败", ex);
            }
            finally
            {
                // Runs on every path so the response is released and the request aborted even
                // after an exception.
                if (res != null)
                {
                    res.Close ();
                    res = null;
                }
                if (req != null)
                {
                    req.Abort();
                    req = null;
                }
            }
           return downloaded;
        }
    }
}
