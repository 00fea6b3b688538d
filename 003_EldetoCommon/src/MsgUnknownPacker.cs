/*
 * Serializes a message body to bytes and reads one back: little-endian, no padding, no length
 * prefix unless asked. Pack starts a fresh growable buffer, runs the three virtual pack hooks that
 * subclasses override to call packField in field order, then returns exactly the bytes written.
 * Unpack copies the given slice into m_buf, runs the unpack hooks that call unpackField in the
 * same order, and returns the bytes consumed. Nested MsgUnknownPacker fields recurse with their
 * own buffer. Reads past the end yield zeros instead of throwing. m_buf and m_offset are
 * per-instance state that Pack and Unpack both reset.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 消息体打包/解包基类：小端，无填充，定长数组，嵌套消息按其自身布局，枚举按其基础类型大小。
    /// </summary>
    public class MsgUnknownPacker : Pub.IPackMsgBody
    {
        public const int _SIZE = 0;

        /// <summary>
        /// Starting capacity only; ensureSpace grows the buffer when a body needs more.
        /// </summary>
        const int PACK_BUF_SIZE = 1024;

        /// <summary>
        /// During Pack this is the output buffer. During Unpack it is a private copy of the input
        /// slice, so its Length is the read limit.
        /// </summary>
        protected byte[] m_buf;
        /// <summary>
        /// Write cursor while packing and read cursor while unpacking; its final value is what Pack
        /// copies out and Unpack returns.
        /// </summary>
        protected int m_offset;

        /// <summary>
        /// 消息号 (idMain, idSub)
        /// </summary>
        public Pub.CMsgIds am;

        #region 打包/解包过程
        /// <summary>
        /// Pack calls the hooks in the order packBegin, packMsgBody, packEnd. The base versions
        /// write nothing, so a plain MsgUnknownPacker packs to an empty array.
        /// </summary>
        protected virtual void packBegin()
        {
        }

        protected virtual void packMsgBody()
        {
        }

        protected virtual void packEnd()
        {
        }

        protected virtual void unpackBegin()
        {
        }

        protected virtual void unpackMsgBody()
        {
        }

        /// <summary>
        /// 打包，返回消息体数据
        /// </summary>
        public byte[] Pack()
        {
            // A new buffer on each call keeps bytes from an earlier Pack out of this result.
            m_buf = new byte[PACK_BUF_SIZE];
            m_offset = 0;
            packBegin();
            packMsgBody();
            packEnd();
            // Trims to the bytes actually written; a body of one int and one byte leaves m_offset
            // at 5, so a 5-byte array is returned.
            byte[] data = new byte[m_offset];
            Array.Copy(m_buf, 0, data, 0, m_offset);
            return data;
        }

        /// <summary>
        /// 解包，返回读取的字节数；len 不大于 0 时取 off 之后的全部数据
        /// </summary>
        public int Unpack(byte[] data, int len, int off)
        {
            // A non-positive or overrunning len means "rest of data from off"; for example, with
            // data.Length 10, off 4 and len 20, len becomes 6.
            if (len <= 0 || off + len > data.Length)
            {
                len = data.Length - off;
            }
            // An off past the end makes len negative, so it is clamped to zero.
            if (len < 0)
            {
                len = 0;
            }
            m_buf = new byte[len];
            Array.Copy(data, off, m_buf, 0, len);
            m_offset = 0;
            unpackBegin();
            unpackMsgBody();
            // Because readByte still advances past the end, this count can exceed len when the
            // body wanted more bytes than were given.
            return m_offset;
        }
        #endregion

        #region packField
        /// <summary>
        /// The declared type T is only used when field is null; otherwise the runtime type decides
        /// the encoding.
        /// </summary>
        protected void packField<T>(T field)
        {
            packObject(field, typeof(T));
        }

        /// <summary>
        /// len 0 means "use the array's own length", otherwise exactly len elements are written.
        /// For example, a 3-element array with len 5 writes 3 elements plus 2 default ones. packLen
        /// writes the count as one byte, so only counts up to 255 survive the cast.
        /// </summary>
        protected void packField<T>(T[] ary, byte len, bool packLen)
        {
            int n = len == 0 ? (ary == null ? 0 : ary.Length) : len;
            if (packLen)
            {
                writeByte((byte)n);
            }
            for (int i = 0; i < n; i++)
            {
                if (ary != null && i < ary.Length && ary[i] != null)
                {
                    packObject(ary[i], typeof(T));
                }
                else
                {
                    // Missing or null slots are filled with a default instance so the wire layout
                    // keeps its fixed size.
                    packObject(newElement(typeof(T)), typeof(T));
                }
            }
        }

        /// <summary>
        /// Picks the encoding in this order: nested packer, null (replaced by a default), enum,
        /// array, then primitive by TypeCode.
        /// </summary>
        private void packObject(object field, Type type)
        {
            if (field != null)
            {
                type = field.GetType();
            }
            if (field is MsgUnknownPacker)
            {
                // The nested message packs into its own buffer, and those bytes are appended here
                // unchanged.
                byte[] data = ((MsgUnknownPacker)field).Pack();
                writeBytes(data, data.Length);
                return;
            }
            if (field == null)
            {
                // newElement returns null for array and abstract types, so a null field of those
                // types writes zero bytes.
                field = newElement(type);
                if (field == null)
                {
                    return;
                }
                packObject(field, type);
                return;
            }
            if (type.IsEnum)
            {
                // An enum is written as an integer whose width comes from Utils.CalculateEnumSize
                // for its type.
                writeInteger(Convert.ToInt64(field), Utils.CalculateEnumSize(type));
                return;
            }
            if (type.IsArray)
            {
                // Arrays carry no length here. Elements follow the Array enumeration order, which
                // for multidimensional arrays is last index fastest, matching the unpack side.
                foreach (object item in (Array)field)
                {
                    packObject(item, type.GetElementType());
                }
                return;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    writeByte((bool)field ? (byte)1 : (byte)0);
                    break;
                case TypeCode.Byte:
                    writeByte((byte)field);
                    break;
                case TypeCode.SByte:
                    writeByte((byte)(sbyte)field);
                    break;
                case TypeCode.Char:
                    writeInteger((char)field, 2);
                    break;
                case TypeCode.Int16:
                    writeInteger((short)field, 2);
                    break;
                case TypeCode.UInt16:
                    writeInteger((ushort)field, 2);
                    break;
                case TypeCode.Int32:
                    writeInteger((int)field, 4);
                    break;
                case TypeCode.UInt32:
                    writeInteger((uint)field, 4);
                    break;
                case TypeCode.Int64:
                    writeInteger((long)field, 8);
                    break;
                case TypeCode.UInt64:
                    // The cast keeps the bit pattern, and writeInteger only takes the low 8 bytes,
                    // so values above long.MaxValue round-trip.
                    writeInteger((long)(ulong)field, 8);
                    break;
                case TypeCode.Single:
                    // BitConverter uses the host's byte order, so floats are little-endian only on
                    // little-endian hosts.
                    writeBytes(BitConverter.GetBytes((float)field), 4);
                    break;
                case TypeCode.Double:
                    writeBytes(BitConverter.GetBytes((double)field), 8);
                    break;
                default:
                    // Any other TypeCode, such as String or Decimal, has no encoding and throws.
                    throw new NotSupportedException("packField: " + type);
            }
        }

        /// <summary>
        /// Growth doubles the buffer or jumps straight to the needed size, whichever is larger. For
        /// example, with Length 1024 and offset 1020, a request for n 8 gives 2048, while n 5000
        /// gives 6020. The null check covers packField calls made outside Pack.
        /// </summary>
        private void ensureSpace(int n)
        {
            if (m_buf == null)
            {
                m_buf = new byte[PACK_BUF_SIZE];
            }
            if (m_offset + n > m_buf.Length)
            {
                byte[] buf = new byte[Math.Max(m_buf.Length * 2, m_offset + n)];
                Array.Copy(m_buf, buf, m_offset);
                m_buf = buf;
            }
        }

        private void writeByte(byte b)
        {
            ensureSpace(1);
            m_buf[m_offset++] = b;
        }

        private void writeBytes(byte[] data, int n)
        {
            ensureSpace(n);
            Array.Copy(data, 0, m_buf, m_offset, n);
            m_offset += n;
        }

        /// <summary>
        /// Low byte first: 0x01020304 with size 4 writes 04 03 02 01. Negative values keep their
        /// two's-complement bytes, so -1 with size 2 writes FF FF.
        /// </summary>
        private void writeInteger(long v, int size)
        {
            ensureSpace(size);
            for (int i = 0; i < size; i++)
            {
                m_buf[m_offset++] = (byte)(v >> (8 * i));
            }
        }
        #endregion

        #region unpackField
        /// <summary>
        /// The current value matters: a nested packer instance already in field is filled in place,
        /// and its runtime type chooses the decoding.
        /// </summary>
        protected void unpackField<T>(ref T field)
        {
            field = (T)unpackObject(field, typeof(T));
        }

        /// <summary>
        /// 解包数组: unpackLen 为 true 时先读一字节长度，否则按数组长度读；返回读取的元素数
        /// </summary>
        protected int unpackField<T>(T[] ary, bool unpackLen)
        {
            // With unpackLen the count comes from the data and may differ from ary.Length;
            // unpackArray handles both a shorter and a longer count.
            int n = unpackLen ? readByte() : ary.Length;
            return unpackArray(ary, n);
        }

        /// <summary>
        /// 解包数组的前 n 个元素
        /// </summary>
        protected int unpackField<T>(T[] ary, int n)
        {
            return unpackArray(ary, n);
        }

        /// <summary>
        /// Elements past ary.Length are still decoded into a throwaway instance, so the cursor
        /// stays aligned. The return is n, not the number stored: with a 2-element array and n 3,
        /// three elements are consumed and 3 is returned.
        /// </summary>
        private int unpackArray<T>(T[] ary, int n)
        {
            for (int i = 0; i < n; i++)
            {
                if (i < ary.Length)
                {
                    ary[i] = (T)unpackObject(ary[i], typeof(T));
                }
                else
                {
                    unpackObject(newElement(typeof(T)), typeof(T));
                }
            }
            return n;
        }

        protected void unpackField(out bool field)
        {
            field = readByte() != 0;
        }

        protected void unpackField(out byte field)
        {
            field = readByte();
        }

        protected void unpackField(out sbyte field)
        {
            field = (sbyte)readByte();
        }

        protected void unpackField(out short field)
        {
            // readInteger sign-extends and the cast truncates, so bytes FF FF become -1 here and
            // 65535 in the ushort overload.
            field = (short)readInteger(2);
        }

        protected void unpackField(out ushort field)
        {
            field = (ushort)readInteger(2);
        }

        protected void unpackField(out int field)
        {
            field = (int)readInteger(4);
        }

        protected void unpackField(out uint field)
        {
            field = (uint)readInteger(4);
        }

        protected void unpackField(out long field)
        {
            field = readInteger(8);
        }

        protected void unpackField(out ulong field)
        {
            field = (ulong)readInteger(8);
        }

        protected void unpackField(out float field)
        {
            field = BitConverter.ToSingle(readBytes(4), 0);
        }

        protected void unpackField(out double field)
        {
            field = BitConverter.ToDouble(readBytes(8), 0);
        }

        /// <summary>
        /// 一字节长度及其后的 int 数组
        /// </summary>
        protected void unpackField(out int[] ary)
        {
            // A length byte allows 0 to 255 ints, each 4 bytes little-endian.
            int len = readByte();
            ary = new int[len];
            for (int i = 0; i < len; i++)
            {
                ary[i] = (int)readInteger(4);
            }
        }

        /// <summary>
        /// 一字节长度及其后的 byte 数组
        /// </summary>
        protected void unpackField(out byte[] ary)
        {
            int len = readByte();
            ary = readBytes(len);
        }

        /// <summary>
        /// Mirrors packObject. A null field whose declared type is a MsgUnknownPacker subclass gets
        /// a new instance to fill. Null arrays return null and consume nothing, matching pack
        /// writing nothing for them.
        /// </summary>
        private object unpackObject(object field, Type type)
        {
            if (field != null)
            {
                type = field.GetType();
            }
            else if (type.IsSubclassOf(typeof(MsgUnknownPacker)))
            {
                field = newElement(type);
            }
            if (field is MsgUnknownPacker)
            {
                MsgUnknownPacker packer = (MsgUnknownPacker)field;
                // The nested Unpack receives every remaining byte and returns how many it
                // consumed, which advances this cursor. When nothing remains, the nested packer
                // keeps its current values.
                int remain = m_buf.Length - m_offset;
                if (remain > 0)
                {
                    m_offset += packer.Unpack(m_buf, remain, m_offset);
                }
                return packer;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, readInteger(Utils.CalculateEnumSize(type)));
            }
            if (type.IsArray)
            {
                Array ary = (Array)field;
                if (ary == null)
                {
                    return null;
                }
                Type elemType = type.GetElementType();
                // Converts the flat index i into one index per dimension, with the last dimension
                // varying fastest. In a 2x3 array, i = 4 gives idx[1] = 4 % 3 = 1 and rest 1, then
                // idx[0] = 1 % 2 = 1, so [1,1]. This is the same order pack used.
                int[] idx = new int[ary.Rank];
                for (int i = 0; i < ary.Length; i++)
                {
                    int rest = i;
                    for (int d = ary.Rank - 1; d >= 0; d--)
                    {
                        int dimLen = ary.GetLength(d);
                        idx[d] = rest % dimLen;
                        rest /= dimLen;
                    }
                    ary.SetValue(unpackObject(ary.GetValue(idx), elemType), idx);
                }
                return ary;
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return readByte() != 0;
                case TypeCode.Byte:
                    return readByte();
                case TypeCode.SByte:
                    return (sbyte)readByte();
                case TypeCode.Char:
                    return (char)readInteger(2);
                case TypeCode.Int16:
                    return (short)readInteger(2);
                case TypeCode.UInt16:
                    return (ushort)readInteger(2);
                case TypeCode.Int32:
                    return (int)readInteger(4);
                case TypeCode.UInt32:
                    return (uint)readInteger(4);
                case TypeCode.Int64:
                    return readInteger(8);
                case TypeCode.UInt64:
                    return (ulong)readInteger(8);
                case TypeCode.Single:
                    return BitConverter.ToSingle(readBytes(4), 0);
                case TypeCode.Double:
                    return BitConverter.ToDouble(readBytes(8), 0);
                default:
                    throw new NotSupportedException("unpackField: " + type);
            }
        }

        /// <summary>
        /// 数据不足时，缺少的字节按 0 读取
        /// </summary>
        private byte readByte()
        {
            // Past the end it still advances m_offset, so Unpack's return value counts the missing
            // bytes as read.
            if (m_buf == null || m_offset >= m_buf.Length)
            {
                m_offset++;
                return 0;
            }
            return m_buf[m_offset++];
        }

        private byte[] readBytes(int n)
        {
            byte[] data = new byte[n];
            for (int i = 0; i < n; i++)
            {
                data[i] = readByte();
            }
            return data;
        }

        /// <summary>
        /// Example: bytes FE FF with size 2 give v = 0xFFFE. Bit 15 is set, so the upper bits are
        /// filled and the result is -2.
        /// </summary>
        private long readInteger(int size)
        {
            ulong v = 0;
            for (int i = 0; i < size; i++)
            {
                v |= (ulong)readByte() << (8 * i);
            }
            if (size < 8 && (v & (1UL << (8 * size - 1))) != 0)
            {
                // 有符号扩展，由调用方按目标类型截断
                v |= ~0UL << (8 * size);
            }
            return (long)v;
        }
        #endregion

        /// <summary>
        /// Value types get their all-zero default. Arrays and abstract types get null, which
        /// callers treat as "nothing to write". Other classes are built through a parameterless
        /// constructor, including a non-public one.
        /// </summary>
        private static object newElement(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsArray || type.IsAbstract)
            {
                return null;
            }
            return Activator.CreateInstance(type, true);
        }
    }
}
