/*
 * Two static helpers: one tests whether a file can be opened exclusively, and one produces an MD5
 * hex digest of a string, which the client uses to hash passwords before sending them.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace SocketClient
{
    class BasicFunc
    {
        /// <summary>
        /// 判断文件是否被占用
        /// </summary>
        /// <param name="fileName">文件路劲</param>
        /// <returns>true：已占用，false：未占用</returns>
        public static bool IsFileInUse(string fileName)
        {
            bool inUse = true;

            FileStream fs = null;
            try
            {
                // FileShare.None fails while another handle is open, and any exception here,
                // including a missing path or denied access, reports the file as in use.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                inUse = false;
            }
            catch
            {
                inUse = true;
            }
            finally
            {
               if (fs != null) fs.Close();
            }

            return inUse;
        }

        public static string MD5String(string value)
        {
            //计算MD5
            MD5 md5 = new MD5CryptoServiceProvider();
            // Encoding.Default is platform-dependent, so the same text can hash differently on
            // machines with different default encodings.
            byte[] valBytes = System.Text.Encoding.Default.GetBytes(value);
            byte[] result = md5.ComputeHash(valBytes);
            md5.Clear();

            string str = "";
            for (int i = 0; i < result.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, e.g. 0x0A gives "a" and then "0a",
                // so the 16 digest bytes make a 32-character string.
                str += result[i].ToString("x").PadLeft(2, '0');
            }

            return str;
        }
    }
}
