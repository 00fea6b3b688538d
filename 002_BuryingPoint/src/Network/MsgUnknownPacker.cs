/*
 * Base for messages whose fields lie back to back. A subclass overrides packMsgBody and
 * unpackMsgBody to call packField and unpackField for each field in the same order, and Pack or
 * Unpack run those hooks over one byte buffer and the shared m_offset. Packing grows the buffer as
 * needed and returns only the bytes written. Unpacking works on a private copy of the input,
 * throws on a scalar that would pass its end and clips arrays. sizeOf sets field sizes, so a
 * single field can only be a bool, a char, an integer type or an enum over one of them.
 */
using System;

namespace BuryingPoint.Network
{
    /// <summary>
    /// 消息打包/解包基类
    /// 字段按调用顺序依次读写，小端，不对齐
    /// </summary>
    abstract class MsgUnknownPacker
    {
        /// <summary>
        /// 当前读写位置
        /// </summary>
        protected int m_offset;

        /// <summary>
        /// 打包时写入的数据，解包时读取的数据
        /// </summary>
        private byte[] m_data = new byte[CONSTANT.MAX_MSG_LEN];

        /// <summary>
        /// 解包数据的结束位置
        /// </summary>
        private int m_end;

        #region 生成-相关

        /// <summary>
        /// An override must still leave m_offset at 0, or a second Pack appends to the previous
        /// message.
        /// </summary>
        protected virtual void packBegin()
        {
            m_offset = 0;
        }

        protected virtual void packEnd()
        {
        }

        protected virtual void packMsgBody()
        {
        }

        /// <summary>
        /// 打包并返回打包后的数据，长度为实际写入的字节数
        /// </summary>
        public byte[] Pack()
        {
            packBegin();
            packMsgBody();
            packEnd();
            var ret = new byte[m_offset];
            Buffer.BlockCopy(m_data, 0, ret, 0, m_offset);
            return ret;
        }

        /// <summary>
        /// 打包一个字段：整数、bool、枚举按各自大小小端写入，数组按元素依次写入（不带长度）
        /// </summary>
        protected void packField<T>(T field)
        {
            packObject(field);
        }

        private void packObject(object field)
        {
            // A null field writes no bytes, so every later field moves forward.
            if (field == null)
                return;
            var bytes = field as byte[];
            if (bytes != null)
            {
                reserve(bytes.Length);
                Buffer.BlockCopy(bytes, 0, m_data, m_offset, bytes.Length);
                m_offset += bytes.Length;
                return;
            }
            // Other arrays are written one element at a time by recursion, with no count in front,
            // so the reader must already know the length.
            var ary = field as Array;
            if (ary != null)
            {
                foreach (var item in ary)
                {
                    packObject(item);
                }
                return;
            }

            var tp = field.GetType();
            // Throws NotSupportedException for strings, floating-point and other types sizeOf does
            // not list, before any byte is written.
            var size = sizeOf(tp);
            ulong val;
            // Signed types are sign-extended first, so a short of -2 becomes 0xFF..FE and its low
            // 2 bytes FE FF are written. An enum switches on the code of its underlying type.
            switch (Type.GetTypeCode(tp))
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    val = (ulong) Convert.ToInt64(field);
                    break;
                default:
                    val = Convert.ToUInt64(field);
                    break;
            }

            reserve(size);
            // Little-endian: byte i holds bits 8i to 8i+7, so the int 0x01020304 goes out as 04 03
            // 02 01.
            for (var i = 0; i < size; ++i)
            {
                m_data[m_offset++] = (byte) (val >> (8 * i));
            }
        }

        private void reserve(int size)
        {
            // Grows to double size, or to the exact need if doubling is not enough.
            if (m_offset + size <= m_data.Length)
                return;
            Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_offset + size));
        }

        #endregion

        #region 解析-相关

        protected virtual void unpackBegin()
        {
        }

        protected virtual void unpackMsgBody()
        {
        }

        /// <summary>
        /// 从data的off位置解包len个字节
        /// </summary>
        public void Unpack(byte[] data, int len, int off)
        {
            // Takes a copy of exactly len bytes, replacing the pack buffer; off + len must lie
            // within data or Buffer.BlockCopy throws.
            m_data = new byte[len];
            Buffer.BlockCopy(data, off, m_data, 0, len);
            m_end = len;
            m_offset = 0;
            unpackBegin();
            unpackMsgBody();
        }

        /// <summary>
        /// 解包一个字段：整数、bool、枚举按各自大小小端读取
        /// </summary>
        protected void unpackField<T>(ref T field)
        {
            var tp = typeof(T);
            var size = sizeOf(tp);
            // Checked before any byte is read, so a failed read leaves m_offset unchanged.
            if (m_offset + size > m_end)
                throw new IndexOutOfRangeException(string.Format("unpack {0} at {1}, data length {2}", tp, m_offset, m_end));

            ulong raw = 0;
            for (var i = 0; i < size; ++i)
            {
                // Bytes 34 12 read as a ushort give 0x1234.
                raw |= (ulong) m_data[m_offset++] << (8 * i);
            }

            object val;
            // Each cast keeps the low bits of raw and boxes exactly the field's type, so the
            // unboxing to T below succeeds; an enum uses the code of its underlying type.
            switch (Type.GetTypeCode(tp))
            {
                case TypeCode.Boolean:
                    val = raw != 0;
                    break;
                case TypeCode.Char:
                    val = (char) raw;
                    break;
                case TypeCode.SByte:
                    val = (sbyte) raw;
                    break;
                case TypeCode.Byte:
                    val = (byte) raw;
                    break;
                case TypeCode.Int16:
                    val = (short) raw;
                    break;
                case TypeCode.UInt16:
                    val = (ushort) raw;
                    break;
                case TypeCode.Int32:
                    val = (int) raw;
                    break;
                case TypeCode.UInt32:
                    val = (uint) raw;
                    break;
                case TypeCode.Int64:
                    val = (long) raw;
                    break;
                default:
                    val = raw;
                    break;
            }

            field = tp.IsEnum ? (T) Enum.ToObject(tp, val) : (T) val;
        }

        /// <summary>
        /// 按照offset位置解包数组，unpackLen为true时先读一个字节的元素个数，
        /// 否则按数组长度读取；数据不足时只读到数据结尾。返回解包的元素个数
        /// </summary>
        protected int unpackField<T>(T[] ary, bool unpackLen)
        {
            var cnt = ary.Length;
            if (unpackLen)
            {
                // With no byte left for the count, nothing is read and 0 is returned.
                if (m_offset >= m_end)
                    return 0;
                cnt = Math.Min(cnt, m_data[m_offset++]);
            }

            // Reads whole elements only: an int array of 10, a count byte of 7 and 20 bytes left
            // give min(10,7) = 7, then min(7, 20/4) = 5 elements.
            cnt = Math.Min(cnt, (m_end - m_offset) / sizeOf(typeof(T)));
            for (var i = 0; i < cnt; ++i)
            {
                unpackField(ref ary[i]);
            }
            return cnt;
        }

        /// <summary>
        /// 按照offset位置读取len个字节到ary中，超出ary长度或数据结尾的部分不读
        /// </summary>
        protected void unpackField(byte[] ary, int len)
        {
            // Any part of ary past the copied bytes keeps its old contents.
            len = Math.Min(len, Math.Min(ary.Length, m_end - m_offset));
            if (len <= 0)
                return;
            Buffer.BlockCopy(m_data, m_offset, ary, 0, len);
            m_offset += len;
        }

        #endregion

        /// <summary>
        /// 字段的字节大小
        /// </summary>
        private static int sizeOf(Type tp)
        {
            // An enum is sized by its underlying type, so a byte-based enum takes 1 byte.
            if (tp.IsEnum)
                tp = Enum.GetUnderlyingType(tp);
            switch (Type.GetTypeCode(tp))
            {
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                    return 1;
                case TypeCode.Char:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                    return 2;
                case TypeCode.Int32:
                case TypeCode.UInt32:
                    return 4;
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return 8;
                default:
                    throw new NotSupportedException("MsgUnknownPacker: unsupported field type " + tp);
            }
        }
    }
}
