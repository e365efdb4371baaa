/*
 * Entry point that opens Form1 for the update. Before the window runs, it optionally fills the
 * form's update URL and main executable from the first command-line argument.
 */
using System;
using System.Windows.Forms;

namespace AutoUpdate
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var frm1 = new Form1();
            if (arg.Length > 0)
            {
                var param = arg[0];
                Log.Info("更新参数" + param);
                // The argument must have exactly two parts split by "|", as in "a|b", which sets
                // updateUrl to a and mainAppExe to b. Any other split leaves both fields unset.
                var res = param.Split('|');
                if (res.Length == 2)
                {
                    frm1.updateUrl = res[0];
                    frm1.mainAppExe = res[1];
                }
            }
        
            Application.Run(frm1);
        }
    }
}
