/*
 * Static helpers for the message classes. They convert text between UTF-8 and code page 54936 with
 * truncation, copy arrays within bounds, read little-endian ints and convert IPs to and from
 * numbers. They also look up sizes by reading a Packer subclass's _SIZE constant through
 * reflection, and dispatch struct/byte conversion to Packer.Pack and Packer.CreateObject. Most
 * text decoders end at the first NUL through RemoveCharsUnused, so zero-padded fixed buffers
 * decode to the shorter text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;

namespace BuryingPoint
{
    /// <summary>
    /// 工具类
    /// 封装一些对象转换的方法，对象字节组转换位字符串，字节组转换位数值等
    /// </summary>
    class Utils
    {
        public static string GetIpFromREP(string ipport, int port = 7274)
        {
            // Matches a host, optionally in square brackets, followed by exactly this port.
            // "[x]:7274" gives "x", "x:7274" gives "x", and "x:80" gives "".
            string matchPattern = string.Format(@"^\[?([^]]*)]?:{0}$", port);
            Match m = Regex.Match(ipport, matchPattern);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            else return "";
        }


        /// <summary>
        /// 检查给定的输入字符串是否是IPv6地址
        /// </summary>
        /// <param name="ip">输入ip</param>
        /// <returns>true= 为IPv6; false=不为IPv6</returns>
        public static bool IsIPv6(string ip)
        {
            // Any text with two or more colons counts as IPv6; "host:80" has one colon and gives
            // false.
            return Regex.Matches(ip, ":").Count > 1;

        }

        public static bool BitIs1(int intval, int index)
        {
            // Indices outside 0..31 give false instead of letting the shift wrap around.
            if (index < 0 || index >= 32)
            {
                return false;
            }
            return ((intval) & (1 << index)) != 0;
        }

        public static bool BitIs0(int intval, int index)
        {
            // Because BitIs1 returns false out of range, this returns true for any index outside
            // 0..31.
            return !BitIs1(intval, index);
        }

        /// <summary>
        /// 逻辑值（0，1）转换
        /// </summary>
        /// <param name="intval"></param>
        /// <returns></returns>

        public static string IntToBitString(int intval)
        {
            StringBuilder sb = new StringBuilder();
            // The output is eight hex digits followed by all 32 bits, most significant first. For
            // 5 this gives "00000005(" plus 29 zeros, "101" and ")".
            sb.AppendFormat("{0:X8}(", intval);
            int ind = 32;
            while (ind-- > 0)
            {
                sb.AppendFormat("{0}", (intval >> ind) & 1);
            }
            sb.AppendFormat(")");
            return sb.ToString();
        }

        /// <summary>
        /// 数组复制
        /// 使用一:如果目标数组的长度小于源数组的长度，copy函数会抛出一个异常，但此函数会稳定的赋值。
        /// </summary>
        /// <param name="sourceArray">源数组</param>
        /// <param name="destinationArray">目标数组</param>
        public static void ArrayCopy(Array sourceArray, Array destinationArray, int length)
        {
            // The length argument is replaced by the smaller array length, so this behaves like
            // the two-argument overload.
            length = Math.Min(sourceArray.Length, destinationArray.Length);
            ArrayCopy(sourceArray, 0, destinationArray, 0, length);
        }

        /// <summary>
        /// 数组复制
        /// 使用二:如果目标数组的长度大于源数组的长度，有一些目标数组的值没有被复制过来，仍然保留原有的值
        /// </summary>
        /// <param name="sourceArray">源数组</param>
        /// <param name="destinationArray">目标数组</param>
        public static void ArrayCopy(Array sourceArray, Array destinationArray)
        {
            int min = Math.Min(sourceArray.Length, destinationArray.Length);
            // Copies min(source, destination) elements from index 0. Any extra destination
            // elements keep their old values.
            ArrayCopy(sourceArray, 0, destinationArray, 0, min);
        }

        /// <summary>
        /// byte[0] == str.len
        /// byte[i] == str[i-1]
        /// byte[str.len + 1] == 0
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static byte[] CreateByteArray(string src, bool lenFirst)
        {
            // Utf8StringToUtf8Bytes already appends a trailing 0, so the count includes it. With
            // lenFirst, "ab" becomes [3, 'a', 'b', 0].
            byte[] strBytes = Utf8StringToUtf8Bytes(src);
            byte[] ba = null;
            int start = 0;
            if (lenFirst)
            {
                ba = new byte[strBytes.Length + 1];
                // The byte cast keeps only the low 8 bits, so a 300-byte encoding stores 44 as its
                // length.
                ba[start++] = (byte)(strBytes.Length);
            }
            else
            {
                ba = new byte[strBytes.Length];
            }
            Utils.ArrayCopy(strBytes, 0, ba, start, strBytes.Length);
            return ba;
        }
        /// <summary>
        /// 可以将长的string复制到小的byte[]中去 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destinationArray"></param>
        public static void ArrayCopy(string source, Array destinationArray)
        {
            // The encoded text includes its trailing NUL. Longer text is cut to the destination
            // length; a larger destination also receives the NUL.
            byte[] ba = Utf8StringToUtf8Bytes(source);
            ArrayCopy(ba, destinationArray);
        }
        public static int GetInt(byte[] data, ref int offset)
        {
            // Reads four bytes little-endian and advances the caller's offset by 4. C# evaluates
            // the operands left to right, so [1,0,0,0] gives 1.
            return data[offset++] + (data[offset++] << 8) + (data[offset++] << 16) + (data[offset++] << 24);
        }
        public static int GetInt(byte[] data, int offset)
        {
            // Same decode, but the caller's offset is left unchanged.
            return data[offset++] + (data[offset++] << 8) + (data[offset++] << 16) + (data[offset++] << 24);
        }
        /// <summary>
        /// 数组复制
        /// </summary>
        /// <param name="sourceArray">源数组</param>
        /// <param name="sourceIndex">复制的数组起始坐标</param>
        /// <param name="destinationArray">目标数组</param>
        /// <param name="destinationIndex">起始存放坐标</param>
        /// <param name="length">复制长度</param>
        public static void ArrayCopy(Array sourceArray, int sourceIndex, Array destinationArray, int destinationIndex, int length)
        {
            // If either range would run past its array, the method returns without copying
            // anything. The two-argument overloads avoid this by passing the smaller length.
            if (sourceIndex + length > sourceArray.Length)
            {
                return;
            }
            if (destinationIndex + length > destinationArray.Length)
            {
                return;
            }
            Array.Copy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);
        }
        /// <summary>
		/// utf8字符串转换为gbk编码的字节数组指定长度。
		/// 如果指定长度不够,裁剪原来的长度
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static byte[] Utf8StringToGBKBytes(string text, int lenMax = 0)
        {
            // Text is cut at its first NUL, then its UTF-8 bytes are converted to code page 54936.
            // With lenMax 0 the array is sized exactly. Otherwise it is lenMax long: zero-padded,
            // so "ab" with 4 gives [a,b,0,0], or cut short, which can split a multi-byte
            // character.
            text = RemoveCharsUnused(text);
            byte[] temp = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));
            byte[] bt = new byte[lenMax == 0 ? temp.Length : lenMax];
            int len = temp.Length < bt.Length ? temp.Length : bt.Length;
            Array.Copy(temp, bt, len);
            return bt;
        }
        /// <summary>
        /// 转换为GBK小字提数组
        /// 采用result做为传入的byte数组来实现转换
        /// </summary>
        /// <param name="text"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static byte[] Utf8StringToGBKBytes(string text, byte[] result)
        {
            text = RemoveCharsUnused(text);
            byte[] temp = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));
            // Writes into the caller's buffer and returns that same array. Bytes past the
            // converted length keep whatever they held before.
            int len = temp.Length < result.Length ? temp.Length : result.Length;
            Array.Copy(temp, result, len);
            return result;
        }

        /// <summary>
        /// 支持动态增加长度
        /// 采用了自动增加byte[]数组的方法
        /// 默认采用data数组作为传入byte数组，
        /// 判断传入的byte数组是否大于要存储的数。
        /// 如果不大于，采用默认byte数组，
        /// 大于，可以重新构造一个byte[]数组
        /// </summary>
        /// <param name="text"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static byte[] Utf8StringToGBKBytes(string text, int maxLength, out int reallen)
        {
            text = RemoveCharsUnused(text);

            byte[] temp = Encoding.Convert(Encoding.GetEncoding("utf-8"), Encoding.GetEncoding(54936), Encoding.UTF8.GetBytes(text));

            // Used by Json_Req_Base.Serialize with 1012. A 1500-byte encoding returns a new
            // 1012-byte copy with reallen 1012. A shorter encoding returns the converted array
            // itself, with reallen set to its length.
            if (temp.Length > maxLength)
            {
                byte[] pResult = new byte[maxLength];

                reallen = maxLength;

                Array.Copy(temp, pResult, pResult.Length);

                return pResult;
            }
            else
            {
                reallen = temp.Length;

                return temp;
            }
        }


        public static byte[] Utf8StringToUtf8Bytes(string text)
        {
            // Null or empty text gives the one-byte array [0]; otherwise the UTF-8 bytes are
            // followed by a 0, so "ab" gives 3 bytes.
            byte[] tmp = new byte[0];
            if (!string.IsNullOrEmpty(text))
            {
                tmp = Encoding.UTF8.GetBytes(text);
            }
            byte[] bt = new byte[tmp.Length + 1];
            Utils.ArrayCopy(tmp, bt);
            bt[bt.Length - 1] = 0;
            return bt;
        }

        /// <summary>
        /// 转换utf8格式数据为字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Utf8_BytesToString(byte[] data)
        {
            int len = data.Length;
            if (len <= 0)
            {
                return "";
            }
            byte[] temps = data;

            // When the last byte is not 0, decoding uses a copy with a 0 appended, so the caller's
            // array is not touched. RemoveCharsUnused still cuts at the first NUL anywhere in the
            // data.
            if (data[len - 1] != 0)
            {
                temps = new byte[data.Length + 1];
                Utils.ArrayCopy(data, temps);
                temps[data.Length] = 0;
            }

            string str = Encoding.UTF8.GetString(temps);
            return RemoveCharsUnused(str);
        }
        public static string Utf8BytesToUtf8String(byte[] data)
        {
            if (data.Length == 0)
            {
                return "";
            }
            else
            {

                // The caller's array is modified: its last byte becomes 0, so [a,b,c] decodes as
                // "ab".
                data[data.Length - 1] = 0;
                string str = Encoding.UTF8.GetString(data);
                return RemoveCharsUnused(str);
            }
        }
        /// <summary>
        /// 按照codePageName对应的字符串格式来解释数组
        /// </summary>
        /// <param name="data"></param>
        /// <param name="codePageName"></param>
        /// <returns></returns>
        public static string EncodedBytesToString(byte[] data, string codePageName = "utf-8")
        {
            if (data == null || data.Length == 0)
            {
                return "";
            }
            else
            {
                // Like Utf8BytesToUtf8String, this zeroes the caller's last byte before decoding
                // with the named code page.
                data[data.Length - 1] = 0;
                string str = Encoding.GetEncoding(codePageName).GetString(data);
                return RemoveCharsUnused(str);
            }
        }
        public static string Utf8BytesToUtf8String(byte[] data, int index, int count)
        {
            if (data.Length == 0)
            {
                return "";
            }
            else
            {
                // Decodes only data[index..index+count) and leaves the array unchanged. The empty
                // check looks at the whole array, not at count.
                string str = Encoding.UTF8.GetString(data, index, count);
                return RemoveCharsUnused(str);
            }
        }
        public static string RemoveCharsUnused(string text)
        {
            // Keeps only the text before the first NUL, so "ab\0cd" becomes "ab". Text without a
            // NUL is returned as is.
            int idx = text.IndexOf('\0');
            if (idx < 0)
                return text;
            return text.Remove(idx);
        }
        /// <summary>
        /// GBK字节码转换位utf8字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GBKBytesToUtf8String(byte[] data)
        {
            if (data.Length == 0)
            {
                return "";
            }
            else
            {
                // Converts the code page 54936 bytes to UTF-8 bytes, decodes them, then cuts at
                // the first NUL.
                string str = Encoding.UTF8.GetString(Encoding.Convert(Encoding.GetEncoding(54936), Encoding.GetEncoding("utf-8"), data));
                return RemoveCharsUnused(str);
            }
        }
        /// <summary>
        /// md5加密
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string MD5Encrypt(string strText)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x").PadLeft(2, '0'));
            }
            return strBuilder.ToString();
        }

        /// <summary>
		/// 用数值表示IP地址
		///
		///		ip = 192.168.1.122
		///		var value = ((b4=>192 byte_offset:24) | (b3=168 => byte_offset:16) | (b2=1 => byte_offset:8) | (b1=122 => byte_offset:0))
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		public static string IpString(uint ip)
        {
            return string.Format("{0}.{1}.{2}.{3}", (ip >> 24) & 0xff, (ip >> 16) & 0xff, (ip >> 8) & 0xff, (ip & 0xff));
        }
        /// <summary>
		/// 格式化IP,如： 192.168.1.122 => 192. 168.  1.122
		/// </summary>
		/// <param name="ip"></param>
		/// <returns></returns>
		/// 
		public static string IpStringFormated(uint ip)
        {
            // Each field is right-aligned in width 3, so 0x01020304 gives "  1.  2.  3.  4".
            return string.Format("{0,3}.{1,3}.{2,3}.{3,3}", (ip >> 24) & 0xff, (ip >> 16) & 0xff, (ip >> 8) & 0xff, (ip & 0xff));
        }
        /// <summary>
        /// 192.168.1.1 => uint
        /// </summary>
        /// <param name="strIp"></param>
        /// <returns></returns>
        public static uint StringToIp(string strIp)
        {
            string[] strs = strIp.Split('.');
            // Fewer than four dot-separated parts give 0; parts beyond the fourth are ignored.
            if (strs.Length < 4)
            {
                return 0;
            }
            return (uint.Parse(strs[0]) << 24) | (uint.Parse(strs[1]) << 16) | (uint.Parse(strs[2]) << 8) | uint.Parse(strs[3]);
        }
        /// <summary>
        /// 检查是否全部都为true
        /// </summary>
        /// <param name="ary"></param>
        /// <returns></returns>
        public static bool AllOk(bool[] ary)
        {
            // Null gives false, while an empty array gives true because ok starts as true.
            if (ary == null)
                return false;
            bool ok = true;
            for (int i = 0; i < ary.Length; ++i)
            {
                ok = ok && ary[i];
            }
            return ok;
        }
        /// <summary>
        /// 更具操作的数据类型返回数据的大小
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        internal static int sizeOf<T>()
        {
            Type tT = typeof(T);
            // Only value types from a System namespace are sized by name. Unlisted ones such as
            // Int64 get 1. Other types fall through to SizeOfStruct.
            if (tT.Namespace != null && tT.IsValueType && tT.Namespace.Contains("System"))
            {
                switch (tT.Name)
                {
                    case "bool":
                    case "Char":
                    case "Byte":
                    case "SByte":
                    case "Boolean":
                        {
                            return 1;
                        }
                    case "Int16":
                    case "UInt16":
                        {
                            return 2;
                        }
                    case "Int32":
                    case "UInt32":
                        {
                            return 4;
                        }
                    default:
                        {
                            return 1;
                        }
                }
            }
            // 作为结构体进行解析
            return SizeOfStruct(typeof(T));
        }
        /// <summary>
        /// 返回一个对象的大小
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private static int sizeOf<T>(T obj)
        {
            // Uses the static type T, not the runtime type of obj.
            return sizeOf<T>();
        }

        public static int SizeOfStruct(object obj)
        {
            if (obj is ValueType)
            {
                return sizeOf(obj);
            }
            // Reference objects are sized by their runtime type.
            return SizeOfStruct(obj.GetType());
        }

        public static int SizeOfStruct(Type tp)
        {
            int len = 0;
            // Only types derived from Packer have a size; Packer itself and any other type give 0.
            if (tp.IsSubclassOf(typeof(Network.Packer)))
            {//使用打包方法
                FieldInfo sizeField = tp.GetField("_SIZE");
                // GetRawConstantValue requires _SIZE to be a const field; the Resp types declare
                // 1020. The value is then capped at 1024.
                len = (int)sizeField.GetRawConstantValue();
                if (len > CONSTANT.MAX_MSG_LEN)
                {
                    len = CONSTANT.MAX_MSG_LEN;
                }
            }
            return len;
        }

        public static int CalculateEnumSize(Type tType)
        {
            int size = 0;

            // Enums with a Byte, Int16 or Int32 underlying type give 1, 2 or 4. Any other
            // underlying type, and any non-enum type, gives 0.
            if (tType.IsSubclassOf(typeof(Enum)))
            {
                switch (Enum.GetUnderlyingType(tType).ToString())
                {
                    case "System.Byte":
                        size = 1;
                        break;
                    case "System.Int16":
                        size = 2;
                        break;
                    case "System.Int32":
                        size = 4;
                        break;
                }
            }
            return size;
        }
        public static int CalculateEnumSize<T>()
        {
            Type tType = typeof(T);
            return Utils.CalculateEnumSize(tType);
        }
        /// <summary>
        /// 对象转换为byte数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] StructToBytes(object obj)
        {
            Type tp = obj.GetType();
            //需要转换的是数字类型
            if (obj is bool)
            {
                // A bool becomes a single byte, 1 for true and 0 for false.
                return new byte[] { Convert.ToByte(obj) };
            }
            else if (tp.IsSubclassOf(typeof(Enum)))
            {
                int size = Utils.CalculateEnumSize(tp);
                byte[] ret = new byte[size];
                //转换为int行，小端转换
                int vl = Convert.ToInt32(obj);
                // Writes the low size bytes little-endian, so an Int16-based enum with value
                // 0x0102 gives [0x02, 0x01]. An enum with size 0 gives an empty array.
                for (int i = 0; i < size; ++i)
                {
                    ret[i] = (byte)(vl >> (8 * i));
                }
                return ret;
            }
            //需要转换的是结构体类型
            else if (obj is Network.Packer)
            {
                // Packer objects serialize through their own Pack. Any other type returns null.
                return ((Network.Packer)obj).Pack();
            }
            return null;
        }

        public static object BytesToStruct(byte[] bytes, Type type, int offset = 0)
        {
            // Returns null or a partly filled object when CreateObject fails.
            return Network.Packer.CreateObject(type, bytes, offset);
        }

        public static int BytesToStruct(byte[] bytes, ref object obj, int offset = 0)
        {
            // obj must be non-null so its type can be read; it is replaced by a new instance. The
            // return value is the type's _SIZE-based length, not the number of bytes consumed.
            obj = BytesToStruct(bytes, obj.GetType(), offset);
            return SizeOfStruct(obj.GetType());
        }
        /// <summary>
        /// 二级数组-Array[0].Length可以不一样
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string ToString<T>(T[][] ary, bool hex = false)
        {
            return AryToString<T>(ary, hex);
        }

        /// <summary>
        /// 一维数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string ToString<T>(T[] ary, bool hex = false)
        {
            return AryToString<T>(ary, hex);
        }
        /// <summary>
        /// 二级数组-输出Array[0].Length可以不一样
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string AryToString<T>(T[][] ary, bool hex = false)
        {
            if (ary == null) return "{{null}}";
            string nl = Environment.NewLine;
            int len = ary.GetLength(0);
            int innerLen = 0;
            // Jagged arrays: each row is printed with its own length. Non-hex [[1,2],[3]] gives
            // "[2]{", then "  [2]{ 1 ;  2 },", then "  [1]{ 3 },", each on a new line, then a
            // closing "}".
            string fmt = hex ? "0x{0:X}" : " {0} ";
            StringBuilder stb = new StringBuilder(string.Format("[{0}]{{", len));
            for (int i = 0; i < len; ++i)
            {
                innerLen = ary[i].Length;
                stb.AppendFormat("{0}  [{1}]{{", nl, innerLen);
                for (int j = 0; j < innerLen; ++j)
                {
                    stb.AppendFormat((j != 0 ? "; " : "") + fmt, ary[i][j]);
                }
                stb.Append("},");
            }

            stb.Append(nl + "}");
            return stb.ToString();
        }

        /// <summary>
        /// 二级数组-Array[0].Length必须一样
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string AryToString<T>(T[,] ary, bool hex = false)
        {
            if (ary == null) return "{{null}}";
            string nl = Environment.NewLine;
            int len = ary.GetLength(0);
            // A rectangular array has one row length, so the header shows both sizes:
            // {{1,2},{3,4}} gives "[2,2]{" with rows "  { 1, 2 }," and "  { 3, 4 },", then "}".
            int innerLen = ary.GetLength(1);
            string fmt = hex ? "0x{0:X}" : "{0}";
            StringBuilder stb = new StringBuilder(string.Format("[{0},{1}]{{", len, innerLen));
            for (int i = 0; i < len; ++i)
            {
                stb.Append(nl + "  {");
                for (int j = 0; j < innerLen; ++j)
                {
                    stb.AppendFormat((j != 0 ? ", " : " ") + fmt, ary[i, j]);
                }
                stb.Append(" },");
            }

            stb.Append(nl + "}");
            return stb.ToString();
        }

        /// <summary>
        /// 一维数组
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string AryToString<T>(T[] ary, bool hex = false)
        {
            if (ary == null) return "{{null}}";
            string fmt = hex ? "0x{0:X}" : "{0}";
            string sep = ", ";
            // Reference element types use " {0}" with "; " between items, which drops the hex
            // format. Value types give "[2]{1, 2 }" for {1,2}, or "[1]{0xA }" for {10} in hex.
            if (!typeof(T).IsValueType)
            {
                fmt = " {0}";
                sep = "; ";
            }
            StringBuilder stb = new StringBuilder(string.Format("[{0}]{{", ary.Length));
            for (int i = 0; i < ary.Length; ++i)
            {
                stb.AppendFormat((i != 0 ? sep : "") + fmt, ary[i]);
            }
            stb.Append(" }");
            return stb.ToString();
        }
        /// <summary>
        /// 字典对象
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <typeparam name="V"></typeparam>
        /// <param name="dict"></param>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string DictToString<K, V>(Dictionary<K, V> dict, bool hex = false)
        {
            int len = dict.Count;
            StringBuilder stb = new StringBuilder(string.Format("[{0}]{1}", len, hex ? "0x" : ""));
            stb.Append("{");
            // Each pair is written as "k:v, ", and the final ", " is removed when there is at
            // least one entry. An empty dictionary gives "[0]{}", and {1:10} in hex gives
            // "[1]0x{01:0A}".
            string fmt = hex ? "{0:X2}:{1:X2}, " : "{0}:{1}, ";

            foreach (var itm in dict)
            {
                stb.Append(string.Format(fmt, itm.Key, itm.Value));
            }
            if (len > 0)
            {
                stb.Remove(stb.ToString().Length - 2, 2);
            }
            stb.Append("}");

            return stb.ToString();
        }
        /// <summary>
        /// 调试输出
        /// </summary>
        /// <param name="ints"></param>
        /// <returns></returns>
        public static string IntsToString(int[] ints)
        {
            if (ints == null) return "{{null}}";
            StringBuilder stb = new StringBuilder(Environment.NewLine + string.Format("[{0}]{{", ints.Length));
            for (int i = 0; i < ints.Length; ++i)
            {
                // Each value gets at least four hex digits, so {255} gives "[1]{00FF }" on its own
                // line.
                stb.AppendFormat("{0:X4} ", ints[i]);
            }
            stb.Append("}" + Environment.NewLine);
            return stb.ToString();
        }

        public static string BytesToString(byte[] bytes)
        {
            if (bytes == null) return "{{null}}";
            StringBuilder stb = new StringBuilder(Environment.NewLine + string.Format("[{0}]{{", bytes.Length));
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Each byte is two hex digits followed by a space, so [10, 255] gives "[2]{0A FF
                // }".
                stb.AppendFormat("{0:X2} ", bytes[i]);
            }
            stb.Append("}" + Environment.NewLine);
            return stb.ToString();
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        public static string GetSubStringWithDot(string src, int cnt = 16, bool addDot = true)
        {
            // Text up to cnt-3 characters comes back unchanged. Longer text keeps cnt-3 characters
            // plus "...", so a 20-character string with the default 16 becomes 13 characters plus
            // "...". With addDot false it returns just those 13.
            if (src.Length <= cnt - 3) return src;
            return src.Substring(0, cnt - 3) + (addDot ? "..." : "");
        }
    }//class - end
}//namespace - end
