/*
 * Prepares login data: the password as its MD5 hex string and the machine number as a zero-ended
 * byte array.
 */
using System.Text;

namespace Eldeto.Common
{
    public static class CSecurity
    {
        /// <summary>
        /// 登录时发送的密码形式: 密码的 MD5
        /// </summary>
        public static string GetEncodePassword(string password)
        {
            return MD5Helper.GetMD5Str(password);
        }

        /// <summary>
        /// 机器码按字节填入 szNum，末尾保留一个 0
        /// </summary>
        public static void GetMachineNum(sbyte[] szNum, string machineNumber)
        {
            byte[] data = Encoding.UTF8.GetBytes(machineNumber ?? "");
            // Copies at most Length-1 bytes and zeroes the rest, so the last byte is always 0;
            // "AB" into 4 slots gives 65,66,0,0.
            int len = data.Length < szNum.Length - 1 ? data.Length : szNum.Length - 1;
            for (int i = 0; i < szNum.Length; i++)
            {
                szNum[i] = i < len ? (sbyte)data[i] : (sbyte)0;
            }
        }
    }
}
