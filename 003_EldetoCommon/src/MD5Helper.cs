using System.Security.Cryptography;
using System.Text;

namespace Eldeto.Common
{
    public static class MD5Helper
    {
        /// <summary>
        /// UTF-8 字符串的 MD5，32 位小写十六进制
        /// </summary>
        public static string GetMD5Str(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
