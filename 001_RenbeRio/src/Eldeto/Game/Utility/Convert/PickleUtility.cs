/*
 * Builds and reads fragments of Python pickle data: ints, bools and strings with their opcode
 * prefixes. It also scans a pickled byte stream for a named member's value. Pk* methods return
 * strings meant to carry one byte per char; UnPk* methods read a byte array at a ref offset and
 * advance past the opcode and its payload. Member lookups search for the ShortBinstring opcode, a
 * length, the name and BinPut, then step over one memo byte, so they only find names pickled in
 * that short form. The list-separator helpers count a fixed byte pattern up to a two-byte end
 * marker.
 */
using System;
using System.Text;

namespace Eldeto.Game.Utility.Convert
{
    public class PickleUtility
    {     
        /// 默认的序列化版本
        public const int PROTOCOL = 2;

        /// 拼出的pickle串一个字符即一个字节
        public static Encoding PK_ENCODING = Encoding.GetEncoding(28591);

        /// <summary>   
        /// 操作码的16进制表示
        /// </summary>   
        public static class Opcode
        {
            //取出列表中的对象,插入到队列的队尾
            public const string Append = "a";
            /// <summary>
            /// Each opcode is a one-char string; the readers compare a buffer byte against its
            /// first char, such as Opcode.BinInt1[0].
            /// </summary>
            public const string Appends = "e";
            public const string BinFloat = "G";
            //取出元组或者字典指定键值对应的栈上的对象，重复放到栈顶
            public const string BinGet = "h";
            public const string Inst = "i";
            //压小Int(-1或01)
            public const string Int = "I";
            //压Int(4字节)
            public const string BinInt = "J";
            //压Int(1字节无符号最大256)
            public const string BinInt1 = "K";
            //压Int(2字节无符号最大65535)
            public const string BinInt2 = "M";
            public const string BinPersid = "Q";
            //将栈顶的数据保存到memo[x]，x由特定协议规定

            public const string BinPut = "q";
            public const string BinString = "T";
            public const string ShortBinstring = "U";
        }

        /// <summary>
        /// Each field is the one-char string STR_ENCODING decodes from the single byte written in
        /// its initializer.
        /// </summary>
        public static class HEX_STR
        {
            public static string _0x01 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x01 });
            public static string _0x02 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x02 });
            public static string _0x03 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x03 });
            public static string _0x04 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x04 });
            public static string _0x05 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x05 });
            public static string _0x06 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x06 });
            public static string _0x07 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x07 });
            public static string _0x08 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x08 });
            public static string _0x09 = PackUtility.STR_ENCODING.GetString(new byte[] { 0x09 });
            public static string _0x0c = PackUtility.STR_ENCODING.GetString(new byte[] { 0x0c });
            public static string _0x0e = PackUtility.STR_ENCODING.GetString(new byte[] { 0x0e });
        }
        //========================================================================================

        //pickle就是python里面的序列化操作，这些操作所得到的结果就是一个字符串。
        public static string PkInt(int val)
        {
            if (val >= 0)
            {
                // Values 0–255 use BinInt1 plus one char: 200 becomes "K" followed by char 200.
                if (val <= 255)
                {
                    return PickleUtility.Opcode.BinInt1 + (char)val;
                }
                else if (val <= 65535)
                {
                    // Values 256–65535 use BinInt2 plus the low byte, then the high byte: 300 =
                    // 0x012C becomes "M", char 0x2C, char 0x01.
                    return PickleUtility.Opcode.BinInt2 + (char)(val & 0xff) + (char)(val >> 8);
                }
            }

            // The arithmetic shift leaves 0 for a non-negative val and -1 for a negative one, so
            // -5 and 70000 both get the four-byte BinInt form.
            int high_bits = val >> 31;
            if (high_bits == 0 || high_bits == -1)
            {
                byte[] tmp = new byte[PackFormatTypes.Len(PackFormatTypes.i)];
                int offset = 0;
                PackUtility.PackInto(PackFormatTypes.i, val, tmp, ref offset);
                // The four bytes come from PackInto in machine order and are turned into text with
                // PK_ENCODING after the opcode.
                return PickleUtility.Opcode.BinInt + PK_ENCODING.GetString(tmp);
            }

            throw new ArgumentException("unrecognized integer format");
        }

        public static int UnPkInt(byte[] buff, ref int offset)
        {
            int rlt = 0;
            if (buff[offset] == PickleUtility.Opcode.BinInt1[0])
            {
                offset = offset + 1;
                // BinInt1 carries an unsigned byte, so the result is 0–255; offset ends two past
                // the opcode.
                rlt = buff[offset];
                offset = offset + 1;
            }
            else if (buff[offset] == PickleUtility.Opcode.BinInt2[0])
            {
                offset = offset + 1;
                // BinInt2 is little-endian: bytes 0x2C 0x01 give (0x01 << 8) + 0x2C = 300, and
                // offset ends three past the opcode.
                rlt = buff[offset + 1] << 8;
                rlt = rlt + buff[offset];
                offset = offset + 2;
            }
            else if (buff[offset] == PickleUtility.Opcode.BinInt[0])
            {
                offset = offset + 1;
                // The BinInt payload is read in machine order, mirroring PkInt's PackInto.
                rlt = BitConverterUtility.ToInt(buff, ref offset);
            }
            else
            {
                throw new ArgumentException("unpack error, unrecognized integer format");
            }

            return rlt;
        }

        public static string PkBool(bool val)
        {
            if (val)
            {
                // Encodes true as the Int opcode followed by a 0x01 byte, and false with a 0x00
                // byte, each decoded through STR_ENCODING.
                return Opcode.Int + PackUtility.STR_ENCODING.GetString(new byte[] { 0x01 });
            }
            else
            {
                return Opcode.Int + PackUtility.STR_ENCODING.GetString(new byte[] { 0x00 });
            }
        }

        public static bool UnPkBool(byte[] buff, ref int offset)
        {
            if (buff[offset] != Opcode.Int[0])
            {
                throw new ArgumentException("unpack bool error, offset position is error");
            }
            ++offset;

            // Any nonzero byte reads as true. Offset is left pointing at this value byte, not past
            // it.
            if (buff[offset] > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Under 256 bytes the string uses ShortBinstring with a one-byte length; longer
        /// strings use BinString with a four-byte length. The length counts the text's bytes.
        /// </summary>
        public static string PkString(string val)
        {
            // The length is taken after UTF-8 encoding, so it counts bytes; the bytes are then
            // turned back into text with PK_ENCODING.
            byte[] strBytes = PackUtility.STR_ENCODING.GetBytes(val);
            int strLen = strBytes.Length;
            if (strLen < 256)
            {
                return PickleUtility.Opcode.ShortBinstring
                        + PK_ENCODING.GetString(new byte[] { (byte)strLen })
                        + PK_ENCODING.GetString(strBytes);
            }

            byte[] buff = new byte[PackFormatTypes.Len(PackFormatTypes.i)];
            int offset = 0;
            PackUtility.PackInto(PackFormatTypes.i, strLen, buff, ref offset);
            return PickleUtility.Opcode.BinString + PK_ENCODING.GetString(buff) + PK_ENCODING.GetString(strBytes);
        }

        public static string UnPkString(byte[] buff, ref int offset)
        {
            if (buff[offset] == PickleUtility.Opcode.ShortBinstring[0])
            {
                offset = offset + 1;
                // The short form delegates to UnPackString with 'B': one length byte, then that
                // many bytes decoded with STR_ENCODING.
                return PackUtility.UnPackString(PackFormatTypes.B, buff, ref offset);
            }
            else if (buff[offset] == PickleUtility.Opcode.BinString[0])
            {
                offset = offset + 1;
                // The long form has a four-byte length in machine order; CopyNeedBytes then checks
                // that the text fits and advances past it.
                int strLen = PackUtility.UnPackFrom<int>(PackFormatTypes.i, buff, ref offset);
                byte[] strBuff = BitConverterUtility.CopyNeedBytes(buff, ref offset, strLen);
                return PackUtility.STR_ENCODING.GetString(strBuff);
            }
            else
            {
                throw new ArgumentException("unpack string error, pk type prefix error");
            }
        }

        /// <summary>
        /// 获取一个指定成员名字成员在字符串里的位置,得到的位置放到了寄存器Memo.返回值是当前offset的值
        /// </summary>
        /// <param name="allStr">整个数据</param>
        /// <param name="memberName">成员的名字</param>
        /// <returns></returns>
        /// 
        public static int GetMemberPosIndex(string allStr, string memberName)
        {
            // The pattern is ShortBinstring, a length char, the name and BinPut. The length is
            // memberName.Length in chars, which equals the pickled byte count only when every char
            // of the name is one byte.
            string memberHeadFlag = PickleUtility.Opcode.ShortBinstring
                        + PackUtility.STR_ENCODING.GetString(new byte[] { (byte)memberName.Length })
                        + memberName + PickleUtility.Opcode.BinPut;

            int offset = allStr.IndexOf(memberHeadFlag);
            // A match at index 0 throws just like no match, since the check is offset <= 0.
            if (offset <= 0)
            {
                throw new Exception("not find member postion in str");
            }
            // For example, name "hp" gives a 5-char pattern; a match at 10 yields 10 + 5 + 1 = 16,
            // the first char of the value's opcode.
            offset = offset + memberHeadFlag.Length + 1; //q后面有一个memo位置存储索引

            return offset;
        }

        /// <summary>
        /// 获取一个指定成员名字成员在字符串里的位置,得到的位置放到了寄存器Memo.返回值是当前offset的值
        /// </summary>
        /// <param name="allStr">整个数据</param>
        /// <param name="memberName">成员的名字</param>
        /// <returns></returns>
        public static int GetMemberPosIndex(byte[] buff, string memberName, int start, int end)
        {
            // Returns -1 without searching when the range is reversed or too short to hold the
            // name.
            if (start > end || (start + memberName.Length) > end)
            {
                return -1;
            }

            //成员属性
            byte[] member = new byte[2 + memberName.Length + 1];
            // The name is written one byte per char, after the ShortBinstring opcode and its
            // length byte.
            member[0] = (byte)PickleUtility.Opcode.ShortBinstring[0];
            member[1] = (byte)memberName.Length;
            int i = 0;
            for (; i < memberName.Length; ++i)
            {
                member[2 + i] = (byte)memberName[i];
            }
            member[2 + i] = (byte)PickleUtility.Opcode.BinPut[0];

            //成员长度-成员名字长度-q
            int memberOffset = FindBytesIndex(buff, start, end, member);
            // A hit is moved past the pattern and the memo byte; -1 passes through unchanged.
            if (memberOffset >= 0)
            {
                memberOffset = memberOffset + member.Length;
                memberOffset = memberOffset + 1;  //q后面有一个memo位置存储索引
            }
            return memberOffset;
        }

        /// <summary>
        /// 在source中查找find在start与end之前的位置，只查找第一次，没找到返回-1
        /// </summary>
        /// <param name="source"></param>
        /// <param name="find"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static int FindBytesIndex(byte[] source, int start, int end, byte[] find)
        {
            int rltIndex = 0;
            if (find.Length == 1)
            {
                // A one-byte search uses Array.IndexOf from start. A hit after end becomes -1, but
                // a hit exactly at end is still returned.
                rltIndex = Array.IndexOf(source, find[0], start);
                return rltIndex > end ? -1 : rltIndex;
            }
            int matchNum = 0;
            for (rltIndex = start; rltIndex < end; ++rltIndex)
            {
                // Each start position below end is compared byte by byte. Only the first byte must
                // lie below end, so a match may extend past it.
                if (source[rltIndex] == find[0])
                {
                    matchNum = 1;
                    for (; matchNum < find.Length; ++matchNum)
                    {
                        if (source[rltIndex + matchNum] != find[matchNum])
                        {
                            break;
                        }
                    }

                    if (matchNum >= find.Length)
                    {
                        return rltIndex;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 解析出整形成员的值
        /// </summary>
        /// <param name="allStr"></param>
        /// <param name="strBuff"></param>
        /// <param name="memberName"></param>
        /// <returns></returns>
        public static int ParseIntMember(string allStr, byte[] strBuff, string memberName)
        {
            // Searches the whole of strBuff and reads the int value directly after the member's
            // memo byte.
            int offset = GetMemberPosIndex(strBuff, memberName, 0, strBuff.Length);

            return UnPkInt(strBuff, ref offset);
        }

        /// <summary>
        /// 解析出bool成员的值
        /// </summary>
        /// <param name="allStr"></param>
        /// <param name="strBuff"></param>
        /// <param name="memberName"></param>
        /// <returns></returns>
        public static bool ParseBoolMember(string allStr, byte[] strBuff, string memberName)
        {
            int offset = GetMemberPosIndex(strBuff, memberName, 0, strBuff.Length);

            // Offset lands on the Int opcode that UnPkBool expects at the start of the value.
            return UnPkBool(strBuff, ref offset);
        }

        /// <summary>
        /// 解析出字符串成员的值
        /// </summary>
        /// <param name="allStr"></param>
        /// <param name="strBuff"></param>
        /// <param name="memberName"></param>
        /// <returns></returns>
        public static string ParseStringMember(string allStr, byte[] strBuff, string memberName)
        {
            // The position is found in allStr but read from strBuff, so the two must line up one
            // char per byte.
            int offset = GetMemberPosIndex(allStr, memberName);

            return UnPkString(strBuff, ref offset);
        }

       

        /// <summary>
        /// 返回找到的位置，如果没找到，返回0
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static int GetListSeperatorPos(byte[] data, int start, int end)
        {
            int i = start;
            // An end of 0 or less means the whole array; otherwise end is clamped to data.Length.
            if (end <= 0)
            {
                end = data.Length;
            }
            else
            {
                end = end < data.Length ? end : data.Length;
            }
            for (; i < end; ++i)
            {
                // Three bytes at i, i+1 and i+3 are compared; the byte at i+2 may hold any value.
                if (data[i] == 0x5d && data[i + 1] == 0x71 && data[i + 3] == 0x28)
                {
                    // Returns the position just past the four-byte pattern: a match at 20 gives
                    // 24. Since this is always at least start + 4, a result of 0 can only mean no
                    // match.
                    return i + 4;
                }
            }
            return 0;
        }

        public static int GetListSeperatorNum(byte[] data, int start, int end)
        {
            if (end <= 0)
            {
                end = data.Length;
            }
            else
            {
                end = end < data.Length ? end : data.Length;
            }

            // Counting stops at the first occurrence of this two-byte marker, if there is one.
            int index = FindBytesIndex(data, start, end, new byte[] { 0x75, 0x62 });
            if (index >= 0)
            {
                end = index;
            }

            // For example, separators matched at 10 and 30 return 14 and 34, num becomes 2, and
            // the next search returns 0 and ends the loop.
            int num = 0;
            index = start;
            while (index < end)
            {
                index = GetListSeperatorPos(data, index, end);
                if (index > 0)
                {
                    // The next search starts at the returned position, just past the match, where a
                    // nested list's separator may follow at once.
                    ++num;
                }
                else
                {
                    break;
                }
            }

            return num;
        }
    }
}
