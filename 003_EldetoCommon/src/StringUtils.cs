/*
 * Small string helpers that build their results in one static StringBuilder, plus a byte count of
 * text after conversion to code page 54936. Contact and AppendFormat both clear that builder
 * before refilling it, and each returns a new string.
 */
using System.Text;

namespace Eldeto.Common
{
    public static class StringUtils
    {
        public const ushort ClientCodeVer = 1;
        public const byte EnterRoomCodeVer = 7;
        /// <summary>
        /// Shared by Contact and AppendFormat. Each call sets Length to 0 before appending, so text
        /// from an earlier call never reaches the result.
        /// </summary>
        static StringBuilder mStringBuilder = new StringBuilder();

        public static string Contact(params object[] objects)
        {
            mStringBuilder.Length = 0;
            if (objects == null || objects.Length < 1)
                return string.Empty;

            for (int i = 0; i < objects.Length; i++)
                mStringBuilder.Append(objects[i]);

            return mStringBuilder.ToString();
        }

        public static string AppendFormat(string key, params object[] values)
        {
            mStringBuilder.Length = 0;
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            mStringBuilder.AppendFormat(key, values);
            return mStringBuilder.ToString();
        }

        /// <summary>
        /// 因为GBK编码是双字节编码，所以要计算GBK编码的字节数的话，不能直接用UTF-8的字符串长度
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static int GetStringByteCount_GBK(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return 0;
            }
            // Counts bytes, not characters. The text is encoded as UTF-8, converted to code page
            // 54936, and the length of the converted array is returned. Null or empty text gives
            // 0.
            byte[] utf8StringBytes = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("utf-8"),
                System.Text.Encoding.GetEncoding(54936),
                System.Text.Encoding.UTF8.GetBytes(txt));
            return utf8StringBytes.Length;
        }
    }
}
