using System.IO;
using System.Web;

namespace DotNet.Utilities
{
    /// <summary>
    /// 文件的保存与读取(相对路径以程序目录为准)
    /// </summary>
    public class FileUtil
    {
        private static string GetFullPath(string fileName)
        {
            // Relative names resolve against the program directory. An absolute fileName replaces
            // the base path in Path.Combine.
            return Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, fileName));
        }

        /// <summary>
        /// 保存上传的文件,目录不存在时创建
        /// </summary>
        public static void SaveFile(HttpPostedFile uploadFile, string fileName)
        {
            string fullPath = GetFullPath(fileName);
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            uploadFile.SaveAs(fullPath);
        }

        /// <summary>
        /// 读取文件内容
        /// </summary>
        public static byte[] GetFile(string fileName)
        {
            return File.ReadAllBytes(GetFullPath(fileName));
        }
    }
}
