/*
 * Reads primitive values out of a byte buffer at a moving cursor, and converts between bytes and
 * hex text. Each To* reader asks PackFormatTypes for the width of a format character and copies
 * that many bytes through CopyNeedBytes, which advances the caller's ref offset. It then decodes
 * them with BitConverter, so the byte order is the machine's. Callers chain reads by passing the
 * same offset variable; each call leaves it just past the bytes it consumed. The hex helpers stand
 * apart: HexStringToBytes parses two-digit pairs, BytesToHexString prints them, and
 * GetNoCharHexString mixes printable characters with #-prefixed hex.
 */
using System;
using System.Linq;
using System.Text;

namespace Eldeto.Game.Utility.Convert
{
    public class BitConverterUtility
    {
        /// <summary>
        /// 拷贝buff里面的内容到另一个buff里面
        /// </summary>
        /// <param name="buff">需要复制的源BUFF</param>
        /// <param name="offset">从BUFF的什么位置开始(注意：这里会把offset累加len)</param>
        /// <param name="len">从offset开始后len个byte</param>
        /// <returns></returns>
        public static byte[] CopyNeedBytes(byte[] buff, ref int offset, int len)
        {
            if (buff == null)
            {
                throw new NullReferenceException("parameter buff can not be null");
            }
            // The bound is counted from offset. With a 10-byte buff, offset 8 and len 4, 8 + 4 =
            // 12 > 10 throws, and offset is left unchanged.
            if (offset + len > buff.Length)
            {
                throw new ArgumentException("parameter buff length(=" + buff.Length + ") from offset(=" + offset + ") must bigger than len(=" + len + ")");
            }

            byte[] result = new byte[len];
            // Both branches yield the same copy; the single-byte case just skips the loop.
            if (len == 1)
            {
                result[0] = buff[offset];
            }
            else
            {
                for (int i = 0; i < len; ++i)
                {
                    result[i] = buff[offset + i];
                }
            }
            // The cursor moves only after the copy has succeeded, so the caller's offset points at
            // the first unread byte; for example, 8 + 2 = 10.
            offset = offset + len;

            return result;
        }

        /// <summary>
        /// Maps a format char to its width. An unregistered char makes PackFormatTypes.Len throw
        /// ArgumentException before anything is copied or the offset moves.
        /// </summary>
        private static byte[] CopyNeedBytes(byte[] buff, ref int offset, char format)
        {
            int len = (int)PackFormatTypes.Len(format);

            return CopyNeedBytes(buff, ref offset, len);
        }

        public static byte ToByte(byte[] buff, ref int offset)
        {
            // This read does not go through CopyNeedBytes, so only the array access checks the
            // bounds; an offset past the end throws IndexOutOfRangeException.
            byte rlt = buff[offset];
            offset = offset + 1;
            return rlt;
        }

        public static sbyte ToSByte(byte[] buff, ref int offset)
        {
            // Reinterprets the same byte as signed: 0xFF becomes -1 and 0x7F stays 127.
            return (sbyte)ToByte(buff, ref offset);
        }

        ///======================================================================================
        /// 【Windows】char 类型是 Unicode 编码中的任意一个字符，它的大小是两个字节  
        /// 【Linux】char一个字节
        public static char ToChar(byte[] buff, ref int offset)
        {
            // 'c' has width 1, so the result is the single byte's value 0–255 taken as a char, not
            // a two-byte UTF-16 unit.
            byte[] data = CopyNeedBytes(buff, ref offset, 'c');
            return (char)data[0];
        }

        public static short ToShort(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'h');
            // BitConverter decodes in machine byte order; on a little-endian machine, bytes 0x01
            // 0x02 give 0x0201 = 513.
            return BitConverter.ToInt16(data, 0);
        }

        public static ushort ToUShort(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'H');
            return BitConverter.ToUInt16(data, 0);
        }

        public static int ToInt(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'i');
            return BitConverter.ToInt32(data, 0);
        }

        public static uint ToUInt(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'I');
            return BitConverter.ToUInt32(data, 0);
        }

        public static float ToFloat(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'f');
            return BitConverter.ToSingle(data, 0);
        }

        public static double ToDouble(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'd');
            return BitConverter.ToDouble(data, 0);
        }

        public static long ToLong(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'q');
            return BitConverter.ToInt64(data, 0);
        }

        public static ulong ToULong(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'Q');
            return BitConverter.ToUInt64(data, 0);
        }

        public static bool ToBool(byte[] buff, ref int offset)
        {
            byte[] data = CopyNeedBytes(buff, ref offset, 'B');
            // 'B' has width 1, and BitConverter.ToBoolean returns true for any nonzero byte, not
            // only for 1.
            return BitConverter.ToBoolean(data, 0);
        }

        /// <summary>
        /// 16进制字符串转成字节
        /// </summary>
        /// <param name="hexStr">16进制字符串，如:"EF AA F3 E2 DA C3 FA FB"</param>
        /// <returns></returns>
        public static byte[] HexStringToBytes(string hexStr)
        {
            // Only spaces are stripped, so "EF AA" and "EFAA" parse the same; a tab or a dash
            // reaches GetHexOneCharValue and throws.
            hexStr = hexStr.Replace(" ", string.Empty);

            if ((hexStr.Length % 2) != 0)
            {
                throw new Exception("hex string leng must be 2*n");
            }

            byte[] result = new byte[hexStr.Length / 2];
            for (int i = 0, j = 0; i < hexStr.Length; i += 2, j++)
            {
                // Each pair is high digit × 16 + low digit: "3F" gives 3 × 16 + 15 = 63.
                result[j] = (byte)(GetHexOneCharValue(hexStr[i]) * 16 + GetHexOneCharValue(hexStr[i + 1]));
            }

            return result;
        }

        /// <summary>
        /// 字节buff转16进制字符串
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="offset"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string BytesToHexString(byte[] buff, int offset, int len)
        {
            // Returns "" rather than throwing for a null or empty buff, or for a start past the
            // end.
            if (buff == null || buff.Length == 0 || offset >= buff.Length)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();

            string tempHex = string.Empty;
            int endOffset = offset + len;
            // The end is clamped to the buffer: with length 4, offset 2 and len 10, endOffset
            // becomes 4 and two bytes are printed.
            endOffset = endOffset > buff.Length ? buff.Length : endOffset;
            for (int i = offset; i < endOffset; i++)
            {
                tempHex = System.Convert.ToString(buff[i], 16);
                // Convert.ToString with base 16 gives lower-case digits without a leading zero, so
                // 0x0A yields "a" and is padded to "0a".
                if (tempHex.Length == 1)
                {
                    sb.Append("0");
                }
                sb.Append(tempHex);
                // Every byte, the last one included, is followed by a space: {0x0A, 0xFF} gives
                // "0a ff ".
                sb.Append(" ");
            }
            return sb.ToString();
        }

        public static string BytesToHexString(byte[] buff)
        {
            // Needs a non-null buff, because buff.Length is read here before the three-argument
            // overload's null check runs.
            return BytesToHexString(buff, 0, buff.Length);
        }

        /// <summary>
        /// hexChar转byte
        /// "a"->10 "1"->0x1
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static byte GetHexOneCharValue(char c)
        {
            // Accepts either case: 'b' and 'B' both give 11. Anything outside the three ranges
            // throws.
            if (c >= '0' && c <= '9')
            {
                return (byte)(c - '0');
            }
            if (c >= 'a' && c <= 'f')
            {
                return (byte)(10 + c - 'a');
            }
            if (c >= 'A' && c <= 'F')
            {
                return (byte)(10 + c - 'A');
            }
            throw new ArgumentException("c(" + c + ") must be 0-9, a-f, A-F");
        }
        /// <summary>
        /// //字节buff转非字母字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetNoCharHexString(byte[] data, int startIndex, int length)
        {
            StringBuilder sb = new StringBuilder();
            // The range is not checked against data.Length, so the caller must keep startIndex +
            // length within the array.
            int endIndex = startIndex + length;

            string endStr = "";
            for (int i = startIndex; i < endIndex; i++)
            {
                //如果是数字或者大小写字母
                if (data[i] >= 33 && data[i] <= 126)
                {
                    sb.Append((char)data[i]);
                }
                else
                {
                    //此处用16进制表示
                    sb.Append("#");
                    // Each non-printable byte becomes '#' plus two lower-case hex digits: 10 gives
                    // "#0a".
                    endStr = System.Convert.ToString(data[i], 16);
                    if (endStr.Length < 2)
                    {
                        sb.Append("0");
                    }
                    sb.Append(endStr);
                }
            }
            return sb.ToString();
        }
    }
}
