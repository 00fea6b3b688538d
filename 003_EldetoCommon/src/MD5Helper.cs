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

        /// <summary>
        /// 带时间的签名: str 与当前 Unix 秒数拼接后的 MD5，time 为所用秒数
        /// </summary>
        public static string GetMD5SingleStr(string str, out long time)
        {
            time = (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
            return GetMD5Str(str + time);
        }
    }
}
