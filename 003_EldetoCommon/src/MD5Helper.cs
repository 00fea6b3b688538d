/*
 * MD5 helpers that return lowercase hex, for plain strings and for a user id signed with the
 * current time.
 */
using System;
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
                // A null string is hashed as the empty string; the 16 hash bytes give 32 hex
                // characters.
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
        /// 链接签名: 用户号与当前时间(Unix 秒)的 MD5，时间由 time 带出
        /// </summary>
        public static string GetMD5SingleStr(string userId, out long time)
        {
            time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // Hashes the id followed by the decimal seconds: user "42" at time 1000 hashes
            // "421000", and a null id adds nothing.
            return GetMD5Str(userId + time);
        }
    }
}
