/*
 * Updates the program's files and then hands over to the main program. When the form is shown, it
 * downloads the server version list into the Update folder and has AppUpdater compare it with the
 * local list. It then shows the pending files and deletes or downloads each one. Only after every
 * file succeeds does the server list become the new local list. The main program is then started
 * whether or not the update worked, and the form closes. updateUrl and mainAppExe must be set
 * before the form is shown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace AutoUpdate
{
    /// <summary>
    /// 升级窗口：从更新服务器取版本列表，列出要新增/更新/删除的文件并逐个处理，完成后启动主程序
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// 更新服务器地址
        /// </summary>
        public string updateUrl;

        /// <summary>
        /// 更新完成后启动的主程序
        /// </summary>
        public string mainAppExe;

        /// <summary>
        /// 本地版本列表
        /// </summary>
        private const string LocalVersionFile = "UpdateVersions.txt";

        private ListView lvFiles;
        private Label lblStatus;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lvFiles = new ListView();
            lblStatus = new Label();
            SuspendLayout();

            lvFiles.View = View.Details;
            lvFiles.FullRowSelect = true;
            lvFiles.Dock = DockStyle.Fill;
            lvFiles.Columns.Add("文件", 260);
            lvFiles.Columns.Add("版本", 80);
            lvFiles.Columns.Add("操作", 80);

            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Height = 24;
            lblStatus.Text = "正在检查更新...";

            ClientSize = new System.Drawing.Size(440, 260);
            Controls.Add(lvFiles);
            Controls.Add(lblStatus);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "系统升级";
            Shown += Form1_Shown;
            ResumeLayout(false);
        }

        /// <summary>
        /// All the work runs on the UI thread inside the Shown handler. The window stays responsive
        /// only through the DoEvents call in ShowStatus.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // If either value is missing, nothing is downloaded and the main program is not
            // started; the form stays open showing the message.
            if (string.IsNullOrEmpty(updateUrl) || string.IsNullOrEmpty(mainAppExe))
            {
                ShowStatus("缺少更新参数：url|exe");
                return;
            }

            AppUpdater updater = new AppUpdater();
            updater.UpdaterUrl = updateUrl;
            // The path ends with a separator because serverFile is built from it by plain
            // concatenation.
            string downPath = Path.Combine(updater.AppPath, "Update") + Path.DirectorySeparatorChar;
            string serverFile = downPath + "ServerUpdates.ini";
            string localFile = Path.Combine(updater.AppPath, LocalVersionFile);

            ShowStatus("正在获取更新列表...");
            if (updater.GetUpdateFile(downPath))
            {
                Hashtable updateFileList;
                int count = updater.CheckForUpdate(serverFile, localFile, out updateFileList);
                for (int i = 0; i < count; i++)
                {
                    // Entries are read by int keys 0 to count-1. Each entry holds the file name,
                    // version and action text, in that order.
                    string[] aFile = (string[])updateFileList[i];
                    lvFiles.Items.Add(new ListViewItem(new[] { aFile[0], aFile[1], aFile[2] }));
                }

                bool allDone = true;
                for (int i = 0; i < count; i++)
                {
                    string[] aFile = (string[])updateFileList[i];
                    ShowStatus("正在处理 " + aFile[0]);
                    // Names in the list use backslashes. They are changed to the local separator
                    // and resolved under the program folder.
                    string path = Path.Combine(updater.AppPath, aFile[0].Replace('\\', Path.DirectorySeparatorChar));
                    // Only the action text "删除" deletes a file; every other action downloads it.
                    if (aFile[2] == "删除")
                    {
                        if (File.Exists(path))
                            File.Delete(path);
                    }
                    else if (!DownloadFile(updater, aFile[0], path))
                    {
                        allDone = false;
                    }
                }

                //全部完成后才把服务器版本列表作为本地版本列表，失败的文件下次再更新
                if (allDone)
                    File.Copy(serverFile, localFile, true);
                ShowStatus(allDone ? "更新完成" : "部分文件更新失败");
            }
            else
            {
                ShowStatus("获取更新列表失败");
            }

            // This runs after both success and failure of the update, relative to the updater's
            // own folder.
            Process.Start(Path.Combine(updater.AppPath, mainAppExe));
            Close();
        }

        /// <summary>
        /// 以与GetUpdateFile相同的方式从服务器取一个文件
        /// </summary>
        private bool DownloadFile(AppUpdater updater, string fileName, string savePath)
        {
            try
            {
                // The file name is URL-encoded into the query string, and the 5-second timeout
                // covers the whole request.
                WebRequest req = WebRequest.Create(updateUrl + "?filename=" + updater.UrlEncode(fileName));
                req.Timeout = 5000;
                byte[] data;
                using (WebResponse res = req.GetResponse())
                using (Stream stream = res.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    data = ms.ToArray();
                }
                // The server answers a missing file with the 9-byte text "not found" instead of an
                // error status, so a real file with exactly that content would also be treated as
                // missing.
                if (data.Length == 9 && System.Text.Encoding.ASCII.GetString(data) == "not found")
                {
                    Log.Error("服务器上没有更新文件", fileName);
                    return false;
                }
                // Creates any subfolders named in the path, and an existing file is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                File.WriteAllBytes(savePath, data);
                return true;
            }
            catch (Exception ex)
            {
                // Any network or disk error only marks this file as failed, and the loop goes on
                // with the remaining files.
                Log.Error("下载更新文件失败: " + fileName, ex);
                return false;
            }
        }

        /// <summary>
        /// DoEvents lets the label repaint and the window handle messages while the long update
        /// blocks the thread.
        /// </summary>
        private void ShowStatus(string text)
        {
            lblStatus.Text = text;
            Log.Info(text);
            Application.DoEvents();
        }
    }
}
