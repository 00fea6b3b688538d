/*
 * Writes values into a caller-supplied byte array, and reads them back, at a ref offset cursor;
 * PackFormatTypes codes choose the width and type. PackInto boxes the value and unboxes it to the
 * exact type its format implies, so T must match that type; an int passed for 'h' throws
 * InvalidCastException. UnPackFrom delegates to BitConverterUtility readers and unboxes to T under
 * the same rule. Strings are stored as a length prefix plus encoded bytes, and lists as a one-byte
 * count plus elements. Nothing in the buffer records the formats, so a reader must use the
 * writer's format chars in the same order.
 */
using System;
using System.Text;

namespace Eldeto.Game.Utility.Convert
{
    public class PackUtility
    {
        //这个是物体状态里面的转换方式
        public static Encoding STR_ENCODING = Encoding.UTF8;

        //长度开头4个byte
        public const ushort PACK_PRE_SIZE_BYTE_NUM = 4;

        /// <summary>
        /// The constructor is private, so the class is used only through its static members.
        /// STR_ENCODING is a public mutable field: reassigning it changes every string pack and
        /// unpack here, and PickleUtility's string handling as well.
        /// </summary>
        private PackUtility()
        {

        }

        public static void PackInto<T>(char format, T data, byte[] buff, ref int offset)
        {
            byte[] temp;

            object objData = data;
            ushort dataLen = PackFormatTypes.Len(format);
            // The range check comes before any byte is written, so on failure both buff and offset
            // are untouched.
            if (offset + dataLen > buff.Length)
            {
                throw new IndexOutOfRangeException("data out buff range");
            }
            // Every one-byte format ('c', 'b', 'B', 's') unboxes to byte, so T must be byte; a
            // boxed sbyte or char throws InvalidCastException.
            if (dataLen == 1)
            {
                temp = new byte[1];
                temp[0] = (byte)objData;
            }
            else
            {
                switch (format)
                {
                    case PackFormatTypes.h:
                        // Unboxing needs the exact type: a value of 5 passed as an int for 'h'
                        // throws even though it would fit in a short.
                        temp = BitConverter.GetBytes((short)objData);
                        break;
                    case PackFormatTypes.H:
                        temp = BitConverter.GetBytes((ushort)objData);
                        break;
                    case PackFormatTypes.i:
                    case PackFormatTypes.l:
                        temp = BitConverter.GetBytes((int)objData);
                        break;
                    case PackFormatTypes.I:
                    case PackFormatTypes.L:
                        temp = BitConverter.GetBytes((uint)objData);
                        break;
                    case PackFormatTypes.q:
                        temp = BitConverter.GetBytes((long)objData);
                        break;
                    case PackFormatTypes.Q:
                        temp = BitConverter.GetBytes((ulong)objData);
                        break;
                    case PackFormatTypes.f:
                        temp = BitConverter.GetBytes((float)objData);
                        break;
                    case PackFormatTypes.d:
                        temp = BitConverter.GetBytes((double)objData);
                        break;

                    default:
                        throw new ArgumentException("data format not allowed-format=" + format);
                }
            }

            // The bytes are copied in BitConverter's machine order, which is the order the
            // BitConverterUtility readers decode.
            for (int i = 0; i < temp.Length; ++i)
            {
                buff[offset] = temp[i];
                ++offset;
            }
        }

        public static T UnPackFrom<T>(char format, byte[] buff, ref int offset)
        {
            object result = null;
            switch (format)
            {

                // 'c' and 'B' come back as byte, 'b' as sbyte and 's' as char, so T must be
                // exactly that type for the final cast.
                case PackFormatTypes.c:
                    result = BitConverterUtility.ToByte(buff, ref offset);
                    break;
                case PackFormatTypes.b:
                    result = BitConverterUtility.ToSByte(buff, ref offset);
                    break;
                case PackFormatTypes.B:
                    result = BitConverterUtility.ToByte(buff, ref offset);
                    break;

                case PackFormatTypes.s:
                    result = BitConverterUtility.ToChar(buff, ref offset);
                    break;
                case PackFormatTypes.h:
                    result = BitConverterUtility.ToShort(buff, ref offset);
                    break;
                case PackFormatTypes.H:
                    result = BitConverterUtility.ToUShort(buff, ref offset);
                    break;

                case PackFormatTypes.i:
                case PackFormatTypes.l:
                    result = BitConverterUtility.ToInt(buff, ref offset);
                    break;
                case PackFormatTypes.I:
                case PackFormatTypes.L:
                    result = BitConverterUtility.ToUInt(buff, ref offset);
                    break;

                case PackFormatTypes.q:
                    result = BitConverterUtility.ToLong(buff, ref offset);
                    break;
                case PackFormatTypes.Q:
                    result = BitConverterUtility.ToULong(buff, ref offset);
                    break;

                case PackFormatTypes.f:
                    result = BitConverterUtility.ToFloat(buff, ref offset);
                    break;
                case PackFormatTypes.d:
                    result = BitConverterUtility.ToDouble(buff, ref offset);
                    break;
                default:
                    throw new ArgumentException("data format not allowed-format=" + format);
            }

            // (T)result is an unboxing cast: UnPackFrom<int>('h', ...) throws
            // InvalidCastException, and by then offset has already advanced.
            return (T)result;
        }

        /// <summary>
        /// 默认用B空间类型打包字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="buff"></param>
        /// <param name="offset"></param>
        public static void PackString(string data, byte[] buff, ref int offset)
        {
            PackString('B', data, buff, ref offset);
        }

        /// <summary>
        /// 使用指定的空间类型打包字符串
        /// </summary>
        /// <param name="sizeFormat">长度类型，目前只支持单字节空间类型'B'</param>
        /// <param name="data">要打包的数据</param>
        /// <param name="buff">数据输出到这个buff</param>
        /// <param name="offset">buff开始位置</param>
        public static void PackString(char sizeFormat, string data, byte[] buff, ref int offset)
        {
            // The limit and the stored length are the encoded byte count, not the char count; a
            // character that encodes to 3 bytes in UTF-8 counts as 3.
            byte[] strBuff = GetBytes(data);
            // Any one-byte format, not only 'B', takes this branch and writes a one-byte length of
            // at most 255.
            if (PackFormatTypes.Len(sizeFormat) == 1)
            {
                if (strBuff.Length > byte.MaxValue)
                {
                    throw new ArgumentException("string too long for format=" + sizeFormat);
                }
                // The length byte goes before the text bytes: "abc" is written as 3, 'a', 'b',
                // 'c', and offset moves by 4.
                buff[offset] = (byte)strBuff.Length;
                ++offset;
            }
            else if (sizeFormat == PackFormatTypes.H)
            {
                // 'H' writes a two-byte length in machine order. The (ushort) cast comes before
                // the call, so PackInto's unboxing matches.
                PackInto(PackFormatTypes.H, (ushort)strBuff.Length, buff, ref offset);
            }
            else
            {
                throw new ArgumentException("not implement this format");
            }

            // Appends every encoded byte from index 0, directly after the length prefix.
            PackOnlyBytes(strBuff, 0, buff, ref offset);
        }

        /// <summary>
        /// 默认用B空间类型解包字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="buff"></param>
        /// <param name="offset"></param>
        public static string UnPackString(byte[] buff, ref int offset)
        {
            return UnPackString('B', buff, ref offset);
        }

        public static string UnPackString(char sizeFormat, byte[] buff, ref int offset)
        {
            uint strLen = 0;

            if (PackFormatTypes.Len(sizeFormat) == 1)
            {
                strLen = buff[offset];
                offset = offset + 1;
            }
            else if (sizeFormat == PackFormatTypes.H)
            {
                // Reads as ushort, the type the 'H' reader produces, so the unboxing in UnPackFrom
                // succeeds.
                strLen = UnPackFrom<ushort>(PackFormatTypes.H, buff, ref offset);
            }
            else
            {
                throw new ArgumentException("not implement this format");
            }

            byte[] strBuff = new byte[strLen];
            for (int i = 0; i < strLen; ++i)
            {
                strBuff[i] = buff[offset];
                ++offset;
            }

            // A zero length produces an empty array, which decodes to "".
            return GetString(strBuff, 0);
        }

        public static void PackOnlyBytes(byte[] source, int fromIndex, byte[] buff, ref int offset)
        {
            // There is no count parameter: the copy runs from fromIndex to the end of source, and
            // offset advances by source.Length - fromIndex.
            for (int i = fromIndex; i < source.Length; ++i)
            {
                buff[offset] = source[i];
                ++offset;
            }
        }

        public static void PackList<T>(char format, T[] list, byte[] buff, ref int offset)
        {
            int listNum = 0;
            if (list != null)
            {
                listNum = list.Length;
            }

            // A null list is written as count 0. The count occupies one byte, so a list must have
            // at most 255 elements to read back with the same length.
            buff[offset] = (byte)listNum;
            offset = offset + 1;
            for (int i = 0; i < listNum; ++i)
            {
                PackInto(format, list[i], buff, ref offset);
            }
        }

        public static T[] UnPackList<T>(char format, byte[] buff, ref int offset)
        {
            int listNum = buff[offset];
            offset = offset + 1;
            // A count of 0 returns null rather than an empty array, so empty and null lists both
            // read back as null.
            if (listNum == 0)
            {
                return null;
            }

            T[] rlt = new T[listNum];
            for (int i = 0; i < listNum; ++i)
            {
                rlt[i] = UnPackFrom<T>(format, buff, ref offset);
            }
            return rlt;
        }
        public static string GetString(byte[] buff, int offset)
        {
            // Decodes from offset to the end of buff, so buff must hold only the string's bytes
            // after offset, as UnPackString's exactly sized array does.
            return STR_ENCODING.GetString(buff, offset, buff.Length - offset);
        }

        public static byte[] GetBytes(string str)
        {
            return STR_ENCODING.GetBytes(str);
        }
    }
}
