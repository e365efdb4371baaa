/*
 * Maps a name relative to the program folder onto a full path and refuses any path that lands
 * outside it; saving and reading both go through this check.
 */
using System.IO;
using System.Web;

namespace DotNet.Utilities
{
    /// <summary>
    /// 文件的保存与读取(相对路径以程序目录为准,只限程序目录之内)
    /// </summary>
    public class FileUtil
    {
        public static string GetFullPath(string fileName)
        {
            // The trailing separator stops a sibling folder from passing the prefix test: with
            // base C:\app, "..\app2\a.txt" gives C:\app2\a.txt, which does not start with
            // "C:\app\", so it throws.
            string folder = Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(folder, fileName));
            if (!fullPath.StartsWith(folder, System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.UnauthorizedAccessException(fileName);
            }
            return fullPath;
        }

        /// <summary>
        /// 保存上传的文件,目录不存在时创建
        /// </summary>
        public static void SaveFile(HttpPostedFile uploadFile, string fileName)
        {
            string fullPath = GetFullPath(fileName);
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
