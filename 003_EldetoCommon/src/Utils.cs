/*
 * Static helpers for the common library. They convert text between UTF-8 or code page 54936 and
 * NUL-terminated byte buffers, read little-endian integers, size and serialise enums and
 * BasePacker objects through reflection, format arrays and dictionaries for logs, convert IPv4
 * addresses, and wrap MD5, DES and epoch-millisecond clocks. The string decoders and the encoders
 * that take text all pass it through RemoveCharsUnused, which cuts it at the first NUL. The
 * ArrayCopy overloads all end in the bounds-checked five-argument version, which logs and copies
 * nothing when a range does not fit. Size lookups go from SizeOfStruct(object) to the generic
 * sizeOf<T> or to SizeOfStruct(Type).
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using static Eldeto.Common.Pub;
using System.Reflection;
using System.Text.RegularExpressions;


namespace Eldeto.Common
{
    public class Utils
    {
        public static string GetIpFromREP(string ipport, int port = 7274)
        {
            //这个IP匹配可以匹配ipv6的IP
            string match = string.Format(@"^\[?([^]]*)]?:{0}$", port);
            Match m = Regex.Match(ipport, match);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            return "";
        }

        public static bool IsIPv6(string ip)
        {
            var r = Regex.Matches(ip, ":");
            return r.Count > 1;
        }

        /// <summary>
        /// Indexes outside 0..31 return false, so BitIs0 returns true for them.
        /// </summary>
        public static bool BitIs1(int intval, int index)
        {
            if (index < 0 || index >= 8 * sizeof(Int32))
            {
                return false;
            }
            return ((intval & (1 << (index))) != 0);
        }
        public static bool BitIs0(int intval, int index)
        {
            return !BitIs1(intval, index);
        }
        /// <summary>
        /// Prints the value as eight hex digits, then all 32 bits from most to least significant in
        /// parentheses. For 5 this is "00000005(" followed by 29 zeros, then "101)".
        /// </summary>
        public static string IntToBitString(int intval)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:X8}(", intval);
            int i = 8 * sizeof(Int32);
            while (i-- > 0)
            {
                sb.AppendFormat("{0}", (intval >> (i)) & 0x1);
            }
            sb.AppendFormat(")");
            return sb.ToString();
        }
        /// <summary>
        /// The requested length is clamped to both array lengths, and the copy always starts at
        /// index 0 of each array.
        /// </summary>
        public static void ArrayCopy(System.Array sourceArray, System.Array destinationArray, int length)
        {
            length = System.Math.Min(length, System.Math.Min(sourceArray.Length, destinationArray.Length));
            Utils.ArrayCopy(sourceArray, 0, destinationArray, 0, length);
        }
        public static void ArrayCopy(System.Array sourceArray, System.Array destinationArray)
        {
            int length = System.Math.Min(sourceArray.Length, destinationArray.Length);
            Utils.ArrayCopy(sourceArray, 0, destinationArray, 0, length);
        }
        /// <summary>
        /// The source bytes already end with the 0 that Utf8StringToUtf8Bytes appends, so the
        /// length prefix counts that terminator. For "ab" with lenFirst the result is {3, 'a', 'b',
        /// 0}. The prefix is cast to byte, so only its low eight bits survive.
        /// </summary>
        public static byte[] CreateByteArray(string src, bool lenFirst)
        {
            byte[] srcBytes = Utils.Utf8StringToUtf8Bytes(src);
            byte[] res = null;
            int destIndex = 0;
            if (lenFirst)
            {
                res = new byte[srcBytes.Length+1];
                res[0] = (byte)srcBytes.Length;
                destIndex = 1;
            }
            else
            {
                res = new byte[srcBytes.Length];
            }
            Utils.ArrayCopy(srcBytes, 0, res, destIndex, srcBytes.Length);
            return res;
        }
        /// <summary>
        /// Copies the UTF-8 bytes with their trailing 0 into the destination. If the destination is
        /// shorter, the copy is cut to its length and the terminator is dropped.
        /// </summary>
        public static void ArrayCopy(string source, System.Array destinationArray)
        {
            byte[] sourceArray = Utils.Utf8StringToUtf8Bytes(source);
            Utils.ArrayCopy(sourceArray, destinationArray);
        }
        /// <summary>
        /// Reads four bytes as a little-endian int and moves the caller's offset past them. Bytes
        /// 01 02 00 00 give 0x0201 = 513.
        /// </summary>
        public static int GetInt(byte[] data, ref int offset)
        {
            return data[offset++] + (data[offset++] << 8) + (data[offset++] << 16) + (data[offset++] << 24);
        }
        /// <summary>
        /// Same little-endian read, but the offset is a local copy, so the caller's position does
        /// not move.
        /// </summary>
        public static int GetInt(byte[] data, int offset)
        {
            return data[offset++] + (data[offset++] << 8) + (data[offset++] << 16) + (data[offset++] << 24);
        }
        /// <summary>
        /// Both ranges are checked before Array.Copy. If either one would run past its array, the
        /// method logs an error and returns without copying, and no exception is raised.
        /// </summary>
        public static void ArrayCopy(System.Array sourceArray, int sourceIndex,
            System.Array destinationArray, int destinationIndex, int length)
        {
            if (sourceIndex + length > sourceArray.Length)
            {
                Debugger.LogTimeErr("ArrayCopy: source array is too small! {0} + {1} > {2}", sourceIndex, length, sourceArray.Length);
                return;
            }
            if (destinationIndex + length > destinationArray.Length)
            {
                Debugger.LogTimeErr("ArrayCopy: destination array is too small! {0} + {1} > {2}", destinationIndex, length, destinationArray.Length);
                return;
            }
            System.Array.Copy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);
            return;
        }
        /// <summary>
        /// Text after the first NUL is removed before conversion. With lenMax 0 the result has
        /// exactly the converted length. Otherwise the result is a lenMax-byte buffer, zero-padded
        /// when the text is shorter and cut by bytes when it is longer.
        /// </summary>
        public static byte[] Utf8StringToGBKBytes(string text, int lenMax = 0)
        {
            text = RemoveCharsUnused(text);
            byte[] utf8StringBytes = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));
            byte[] result = new byte[lenMax == 0 ? utf8StringBytes.Length : lenMax];
            int length = utf8StringBytes.Length < result.Length ? utf8StringBytes.Length : result.Length;
            Array.Copy(utf8StringBytes, result, length);
            return result;
        }
        /// <summary>
        /// Writes into the caller's buffer in place and returns that same array. Bytes beyond the
        /// converted length keep whatever the buffer already held.
        /// </summary>
        public static byte[] Utf8StringToGBKBytes(string text, byte[] result)
        {
            text = RemoveCharsUnused(text);
            byte[] utf8StringBytes = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));
            int length = utf8StringBytes.Length < result.Length ? utf8StringBytes.Length : result.Length;
            Debugger.Log(">>>>>>>>>>>>>>[{0}] {1}, [{2}]", result.Length, text, utf8StringBytes.Length);
            Array.Copy(utf8StringBytes, result, length);
            Debugger.Log(result, 0, 0);
            return result;
        }
        /// <summary>
        /// When the converted bytes fit, the converted array itself is returned. Otherwise a new
        /// maxLength array holds the first maxLength bytes. reallen reports how many bytes the
        /// returned array holds.
        /// </summary>
        public static byte[] Utf8StringToGBKBytes(string text, int maxLength, out int reallen)
        {
            text = RemoveCharsUnused(text);
            byte[] utf8StringBytes = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));
            if (utf8StringBytes.Length <= maxLength)
            {
                reallen = utf8StringBytes.Length;
                return utf8StringBytes;
            }
            byte[] result = new byte[maxLength];
            reallen = maxLength;
            Array.Copy(utf8StringBytes, result, result.Length);
            return result;
        }
        /// <summary>
        /// Null or empty text gives the one-byte array {0}. Every other result also ends with one
        /// added 0 byte.
        /// </summary>
        public static byte[] Utf8StringToUtf8Bytes(string text)
        {
            byte[] srcBytes = new byte[0];
            if (!String.IsNullOrEmpty(text))
                srcBytes = System.Text.Encoding.UTF8.GetBytes(text);

            byte[] dstBytes = new byte[srcBytes.Length + 1];
            Utils.ArrayCopy(srcBytes, dstBytes);
            dstBytes[dstBytes.Length - 1] = 0;

            return dstBytes;
        }
        /// <summary>
        /// The caller's array is never modified. If it does not already end in 0, it is copied into
        /// an array one byte longer whose last byte is 0. Decoding then stops at the first NUL.
        /// </summary>
        public static string Utf8_BytesToString(byte[] data)
        {
            int len = data.Length;
            if (len <= 0)
            {
                return "";
            }
            byte[] temp = data;
            if (data[len - 1] != 0)
            {
                temp = new byte[len + 1];
                ArrayCopy(data, temp);
            }
            String result = System.Text.Encoding.UTF8.GetString(temp);
            return RemoveCharsUnused(result);
        }
        /// <summary>
        /// Sets the last byte of the caller's array to 0 in place before decoding. The final byte
        /// is therefore never part of the text, and the caller sees the change.
        /// </summary>
        public static string Utf8BytesToUtf8String(byte[] data)
        {
            if (data.Length == 0)
                return "";
            data[data.Length - 1] = 0;
            string Utf8String = System.Text.Encoding.UTF8.GetString(data);
            return RemoveCharsUnused(Utf8String);
        }
        /// <summary>
        /// Behaves like Utf8BytesToUtf8String, including the in-place overwrite of the last byte,
        /// but decodes with the named code page and returns "" for a null array.
        /// </summary>
        public static String EncodedBytesToString(byte[] data, string codePageName = "utf-8")
        {
            if (data == null || data.Length == 0)
                return "";
            data[data.Length - 1] = 0;
            string Utf8String = System.Text.Encoding.GetEncoding(codePageName).GetString(data);
            return RemoveCharsUnused(Utf8String);
        }

        /// <summary>
        /// Decodes only the count bytes starting at index and does not force a terminator. The text
        /// is still cut at the first NUL inside that range.
        /// </summary>
        public static string Utf8BytesToUtf8String(byte[] data, int index, int count)
        {
            if (data.Length == 0)
                return "";

            string Utf8String = System.Text.Encoding.UTF8.GetString(data, index, count);
            return RemoveCharsUnused(Utf8String);
        }

        /// <summary>
        /// Cuts the string at its first '\0', so "ab\0cd" gives "ab". A string without NUL is
        /// returned as it is.
        /// </summary>
        public static string RemoveCharsUnused(string text)
        {
            int length = text.IndexOf('\0');
            if (length >= 0)
            {
                return text.Remove(length);
            }
            return text;
        }

        /// <summary>
        /// Converts the bytes from code page 54936 to UTF-8, decodes them, and then cuts the text
        /// at the first NUL.
        /// </summary>
        public static string GBKBytesToUtf8String(byte[] data)
        {
            if (data.Length == 0)
                return "";
            string Utf8String = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(Encoding.GetEncoding(54936), Encoding.GetEncoding("utf-8"), data));
            return RemoveCharsUnused(Utf8String);
        }
        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes as 32 lowercase hex characters. PadLeft keeps
        /// a leading zero, so byte 0x0A becomes "0a".
        /// </summary>
        public static string MD5Encrypt(string strText)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
                sb.Append(result[i].ToString("x").PadLeft(2, '0'));
            return sb.ToString();
        }

        public static string IpString(uint ip)
        {
            return string.Format("{0}.{1}.{2}.{3}", (ip >> 24) & 0xff, (ip >> 16) & 0xff, (ip >> 8) & 0xff, ip & 0xff);
        }
        /// <summary>
        /// Each part is right-aligned to width 3, so 0xC0A80001 gives "192.168.  0.  1".
        /// </summary>
        public static string IpStringFormated(uint ip)
        {
            return string.Format("{0,3}.{1,3}.{2,3}.{3,3}", (ip >> 24) & 0xff, (ip >> 16) & 0xff, (ip >> 8) & 0xff, ip & 0xff);
        }
        //IP段数不足时返回0
        public static uint StringToIp(string strIp)
        {
            string[] strNum = strIp.Split(new Char[] { '.' });
            // 解决错误IP格式引起的服务器端崩溃问题
            if (strNum.Length < 4)
            {
                return 0;
            }
            else
            {
                // The first part goes into the high byte, which mirrors IpString. Parts after the
                // fourth are ignored, and UInt32.Parse throws on non-numeric parts.
                uint uip = (UInt32.Parse(strNum[0])) << 24 | (UInt32.Parse(strNum[1])) << 16 | (UInt32.Parse(strNum[2])) << 8 | (UInt32.Parse(strNum[3]));
                return uip;
            }
        }

        /// <summary>
        /// Null returns false, but an empty array returns true because ok starts true.
        /// </summary>
        public static bool AllOk(bool[] ary)
        {
            //笨办法，但简单
            if (ary == null)
            {
                return false;
            }
            bool ok = true;
            for (int i = 0; i < ary.Length; i++)
            {
                ok = ok && ary[i];
            }
            return ok;
        }
        //.net 取得类型大小的方法，处理了bool和enum
        internal static int sizeOf<T>()
        {
            Type t = typeof(T);
            if (t.Namespace != null && t.IsValueType && t.Namespace.Contains("System"))
            {
                switch (t.Name)  //值类型且在System名称空间下
                {
                    case "bool":
                    case "Char":
                    case "Byte":
                    case "SByte":
                    case "Boolean":
                        return 1;
                    case "Int16":
                    case "UInt16":
                        return 2;
                    case "Int32":
                    case "UInt32":
                        return 4;
                    default:
                        Debugger.Log("UNKNOWN sizeOf<{0}>()", t.Name);
                        break;
                }
                return 1;           //查不到时
            }

            return SizeOfStruct(typeof(T));
        }
        /// <summary>
        /// Lets a caller pass a value so that T is inferred, then forwards to the parameterless
        /// overload.
        /// </summary>
        private static int sizeOf<T>(T obj)
        {
            return sizeOf<T>();
        }
        /// <summary>
        /// Types implementing ISelfSize report their own size. Other value types are sized by
        /// calling sizeOf&lt;T&gt; through reflection with their runtime type. Anything else is
        /// sized by its Type.
        /// </summary>
        public static int SizeOfStruct(object obj)
        {
            Type tp = obj.GetType();
            if (obj is ISelfSize)
            {
                return (obj as ISelfSize).GetSize();
            }
            else if (obj is System.ValueType)
            {
                // Type.EmptyTypes selects the parameterless generic sizeOf, which is then closed
                // over the runtime type and invoked statically.
                return (int)typeof(Utils).GetMethod("sizeOf", BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null).MakeGenericMethod(tp).Invoke(null, null);
            }
            return SizeOfStruct(tp);
        }
        /// <summary>
        /// PythonMsgBase subclasses count as 896. BasePacker subclasses return their _SIZE
        /// constant, capped at 1024. Any other type logs an error with a stack trace and returns 0.
        /// </summary>
        public static int SizeOfStruct(Type tp)
        {
            int ret = 0;
            if (tp.IsSubclassOf(typeof(ISelfSize)) || tp.IsSubclassOf(typeof(PythonMsgBase)))
            {
                return 896;       //无实体对象：KickoutMsg, PlyRankMsg，ClientVersionInfo
            }

            if (tp.IsSubclassOf(typeof(BasePacker)))
            {
                // GetRawConstantValue needs _SIZE to be a constant field that GetField can find as
                // a public field of the type.
                ret = (int)tp.GetField("_SIZE").GetRawConstantValue();
                if (ret > 1024)
                {
                    //这个检查在变长数据包上可能起到限制其长度的作用
                    ret = 1024;

                    Debugger.LogTimeWar("3 sizeof({0}) > {1} ! (The Redundant bytes will be discarded)",
                        tp, 1024);
                }
            }
            else
            {
                Debugger.Log("5 ERROR: SizeOfStruct({0}) = ? (UNKNOWN), {1}", tp, tp.IsInstanceOfType(typeof(ISelfSize)));
                Debugger.Log((new System.Diagnostics.StackTrace(true)).ToString());
            }

            return ret;
        }
        /// <summary>
        /// Maps the underlying type to a byte count: Byte gives 1, Int16 gives 2 and Int32 gives 4.
        /// Every other underlying type gives 0, and a non-enum type logs an error and also gives 0.
        /// </summary>
        public static int CalculateEnumSize(Type tType)
        {

            int nSize = 0;
            if (tType.IsSubclassOf(typeof(System.Enum)))
            {
                switch (System.Enum.GetUnderlyingType(tType).ToString())
                {
                    case "System.Byte":
                        nSize = 1;
                        break;
                    case "System.Int16":
                        nSize = sizeof(Int16);
                        break;
                    case "System.Int32":
                        nSize = sizeof(Int32);
                        break;
                }
            }
            else
            {
                Debugger.LogTimeErr("({0}) is NOT enum type!", tType);
            }

            return nSize;
        }
        public static int CalculateEnumSize<T>()
        {
            Type tType = typeof(T);
            return CalculateEnumSize(tType);
        }
        /// <summary>
        /// A bool becomes one byte. An enum becomes CalculateEnumSize little-endian bytes of its
        /// integer value, so an Int32 enum with value 0x0201 gives {01, 02, 00, 00}. A BasePacker
        /// uses its own Pack. Any other object gives null.
        /// </summary>
        public static byte[] StructToBytes(object obj)
        {
            Type t = obj.GetType();
            if (t == typeof(bool))
            {
                return new byte[] { Convert.ToByte(obj) };
            }
            if (t.IsSubclassOf(typeof(System.Enum)))
            {
                int size = CalculateEnumSize(t);
                byte[] data = new byte[size];
                int objIntValue = Convert.ToInt32(obj);
                for (int idx = 0; idx < size; idx++)
                {
                    data[idx] = (byte)((objIntValue) >> 8 * idx);
                }
                return data;
            }
            if (obj is BasePacker)
            {
                return ((BasePacker)obj).Pack();
            }
            return null;
        }

        public static object BytesToStruct(byte[] bytes, Type type, int offset = 0)
        {
            return BasePacker.CreateObject(type, bytes, offset);
        }

        //返回解析了的字节数
        public static int BytesToStruct(byte[] bytes, ref object obj, int offset = 0)
        {
            obj = Utils.BytesToStruct(bytes, obj.GetType(), offset);
            return Utils.SizeOfStruct(obj.GetType());
        }
        #region 对象字符串显示
        public static string ToString<T>(T[][] ary, bool hex = false)
        {
            return AryToString(ary, hex);
        }
        public static string ToString<T>(T[] ary, bool hex = false)
        {
            return AryToString(ary, hex);
        }
        //以下排版使用一行表示一组；每行显示应尽量简洁，只提取感兴趣的字段显示
        public static string AryToString<T>(T[][] ary, bool hex = false)
        {
            if (ary == null)
            {
                return "{{null}}";
            }
            string CRLF = System.Environment.NewLine;
            int nAry = ary.GetLength(0);
            int n = 0;
            string fmtItem = hex ? "0x{0:X}" : " {0} ";

            StringBuilder sb = new StringBuilder(string.Format("[{0}]{{", nAry));
            for (int i = 0; i < nAry; i++)
            {
                n = ary[i].Length;
                sb.AppendFormat(CRLF + "  [{0}]{{", n);
                for (int j = 0; j < n; j++)
                {
                    sb.AppendFormat((j == 0 ? "" : "; ") + fmtItem, ary[i][j]);
                }
                sb.Append("},");
            }
            sb.Append(CRLF + "}");

            return sb.ToString();
        }
        /// <summary>
        /// Prints a header with both dimensions, then one line per row. For {{1, 2}} this gives
        /// "[1,2]{", then "  { 1, 2 },", then "}".
        /// </summary>
        public static string AryToString<T>(T[,] ary, bool hex = false)
        {
            if (ary == null)
            {
                return "{{null}}";
            }
            string CRLF = System.Environment.NewLine;

            int nRow = ary.GetLength(0);
            int nCol = ary.GetLength(1);
            string fmtItem = hex ? "0x{0:X}" : "{0}";

            StringBuilder sb = new StringBuilder(string.Format("[{0},{1}]{{", nRow, nCol));
            for (int i = 0; i < nRow; i++)
            {
                sb.Append(CRLF + "  {");
                for (int j = 0; j < nCol; j++)
                {
                    sb.AppendFormat((j == 0 ? " " : ", ") + fmtItem, ary[i, j]);
                }
                sb.Append(" },");
            }
            sb.Append(CRLF + "}");

            return sb.ToString();
        }
        /// <summary>
        /// Value types are separated by ", ". Reference types such as strings get a leading space
        /// and "; ". {1, 2} gives "[2]{1, 2 }", and {"a", "b"} gives "[2]{ a;  b }".
        /// </summary>
        public static string AryToString<T>(T[] ary, bool hex = false)
        {
            if (ary == null)
            {
                return "{{null}}";
            }
            string fmtItem = hex ? "0x{0:X}" : "{0}";
            string interCode = ", ";
            if (!typeof(T).IsValueType)//字符串型
            {
                fmtItem = " {0}";
                interCode = "; ";
            }
            StringBuilder sb = new StringBuilder(string.Format("[{0}]{{", ary.Length));
            for (int i = 0; i < ary.Length; i++)
            {
                sb.AppendFormat((i == 0 ? "" : interCode) + fmtItem, ary[i]);
            }
            sb.Append(" }");

            return sb.ToString();
        }


        /// <summary>
        /// Writes "[count]" and, in hex mode, "0x", then key:value pairs. The final ", " is removed
        /// only when at least one pair was written. {1:2} gives "[1]{1:2}".
        /// </summary>
        public static string DictToString<K, V>(Dictionary<K, V> dict, bool hex = false)
        {
            int count = dict.Count;
            StringBuilder sb = new StringBuilder(string.Format("[{0}]{1}", count, hex ? "0x" : ""));
            sb.Append("{");
            string strFmt = hex ? "{0:X2}:{1:X2}, " : "{0}:{1}, ";
            foreach (KeyValuePair<K, V> pair in dict)
            {
                sb.Append(string.Format(strFmt, pair.Key, pair.Value));
            }
            // 删除末尾的分隔符，避免解析问题
            if (count > 0)
                sb.Remove(sb.ToString().Length - 2, 2);
            sb.Append("}");
            return sb.ToString();
        }


        /// <summary>
        /// Always prints in hex with four digits per value, and wraps the output in line breaks.
        /// </summary>
        public static string IntsToString(int[] ints)
        {
            if (ints == null)
            {
                return "{{null}}";
            }
            StringBuilder sb = new StringBuilder(System.Environment.NewLine + string.Format("[{0}]{{", ints.Length));
            for (int i = 0; i < ints.Length; i++)
            {
                sb.AppendFormat("{0:X4} ", ints[i]);
            }
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        /// <summary>
        /// Prints each byte as two hex digits followed by a space. {0x0A, 0xFF} gives "[2]{0A FF }"
        /// between line breaks.
        /// </summary>
        public static string BytesToString(byte[] bytes)
        {
            if (bytes == null)
            {
                return "{{null}}";
            }
            StringBuilder sb = new StringBuilder(System.Environment.NewLine + string.Format("[{0}]{{", bytes.Length));
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.AppendFormat("{0:X2} ", bytes[i]);
            }
            sb.Append("}" + System.Environment.NewLine);

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Text longer than cnt - 3 keeps its first cnt - 3 characters, followed by "..." when
        /// addDot is set. With the default 16, a 17-character string becomes 13 characters plus
        /// "...".
        /// </summary>
        public static string GetSubStringWithDot(string src, int cnt = 16, bool addDot = true)
        {
            if (src.Length <= (cnt - 3))
                return src;

            return src.Substring(0, cnt - 3) + (addDot ? "..." : "");
        }

        #region 敏感信息加密解密,本地保存对称加密

        /// <summary>
        /// 加密 key长度为8
        /// </summary>
        /// <param name="Text">要加密的字符串长度</param>
        /// <param name="sKey">密钥</param>
        /// <returns>base64字符串</returns>
        public static string DES_Encrypt(string Text, string sKey, System.Text.Encoding encoding)
        {
            byte[] inputByteArray = encoding.GetBytes(Text);
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            // The key bytes come from the same encoding as the text. DES needs exactly 8 key
            // bytes, so the key string must encode to 8 bytes.
            des.Key = encoding.GetBytes(sKey);
            // This IV must be identical in DES_Decrypt, or decryption gives different output.
            des.IV = new byte[8] { 0x02, 0x04, 0x06, 0x08, 0x02, 0x05, 0x08, 0x0B };
            string retText = "";
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock writes the padded last block. ms.ToArray is read after the
                    // CryptoStream is disposed, which still works on a closed MemoryStream.
                    cs.FlushFinalBlock();
                }
                retText = Convert.ToBase64String(ms.ToArray());
            }
            return retText;
        }
        /// <summary>
        /// 解密 key的长度需要是8
        /// </summary>
        /// <param name="Text">要解密的base64字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns></returns>
        public static string DES_Decrypt(string Text, string sKey, System.Text.Encoding encoding)
        {
            // The input must be the Base64 text produced by DES_Encrypt, using the same key, and
            // the result is decoded with the given encoding.
            byte[] inputByteArray = Convert.FromBase64String(Text);
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            des.Key = encoding.GetBytes(sKey);
            des.IV = new byte[8] { 0x02, 0x04, 0x06, 0x08, 0x02, 0x05, 0x08, 0x0B };
            string retText = "";
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                }
                retText = encoding.GetString(ms.ToArray());
            }
            return retText;
        }
        #endregion

        //返回当前时刻对应于1970-1-1的毫秒数
        public static Int64 msNow
        {
            get
            {
                DateTime dtWINEW_ORIGINAL = new DateTime(1970, 1, 1);
                TimeSpan ts = System.DateTime.Now.ToUniversalTime() - dtWINEW_ORIGINAL;
                // Adding 0.5 before the cast rounds to the nearest millisecond instead of
                // truncating. Local time is converted to UTC first, so the value does not depend
                // on the time zone.
                Int64 nTs = (Int64)(ts.TotalMilliseconds + 0.5);

                return nTs;
            }
        }
        //返回当前时刻对应于1970-1-1的秒数
        public static Int64 NowSeconds
        {
            get
            {
                // Integer division drops the partial second, so 1999 ms counts as 1 second.
                return msNow / 1000;
            }
        }
        //获取毫秒时间字符串
        public static string msNowString
        {
            get
            {
                return Utils.msNow.ToString();
            }
        }
    }
}
