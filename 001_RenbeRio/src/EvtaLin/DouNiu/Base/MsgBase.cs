/*
 * Base type for network messages identified by a numeric MsgId. By default, Pack and UnPack work
 * only for subclasses that also implement IPickleDumpLoad. On send, the string from Dumps is
 * encoded and written as the body; on receipt, the string and the remaining bytes are handed to
 * Loads. PackMe wraps the body in a frame with a length header, two marker bytes, a size field and
 * the id, then XORs everything after the first four bytes. GetSizeByHead reads the length back
 * from such a header.
 */
using System;
using System.Linq;
using System.Text;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;
using static Eldeto.Common.Pub;

namespace EvtaLin.DouNiu.Base
{
    /// <summary>  
    /// 弱类型消息基类  
    /// </summary>  
    public abstract class MsgBase : IPackBySelf
    {
        /// <summary>
        /// Fixed private flags. With bOrdi true, PackMe sets the top bit of byte 1 and
        /// GetSizeByHead masks it off; bits 0 and 1 of byte 2 stay clear because the other two
        /// flags are false.
        /// </summary>
        private static bool HEAD_MAKE_bOrdi = true;
        private static bool HEAD_MAKE_bRequ = false;
        private static bool HEAD_MAKE_bResp = false;


        public MsgBase() { }

        protected MsgBase(uint msgId)
        {
            m_MsgId = msgId;
        }

        /// <summary>  
        /// 消息ID  
        /// </summary>  
        protected uint m_MsgId;
        /// <summary>  
        /// 消息ID  
        /// </summary>  
        public uint MsgId
        {
            get { return m_MsgId; }
            set { m_MsgId = value; }
        }

        /// <summary>  
        /// 反解消息ID  
        /// </summary>  
        public static uint UnPackMsgId(byte[] buff, ref int offset)
        {
            return BitConverterUtility.ToUInt(buff, ref offset);
        }

        /// <summary>  
        /// 获取FormatId的16进制字符串形式  
        /// </summary>  
        protected string GetHexMsgId()
        {
            return System.Convert.ToString(m_MsgId, 16);
        }

        /// <summary>  
        /// 打包消息体  
        /// </summary>  
        /// <param name="buff">目标字节数组(打包后的消息体存储于此)</param>  
        /// <param name="offset">开始位置(取走数据后新的开始位置作为out参数赋值)</param>  
        /// <returns>打包成功?</returns>  
        public virtual bool Pack(byte[] buff, ref int offset)
        {
            IPickleDumpLoad pkl = this as IPickleDumpLoad;
            if (pkl != null)
            {
                string msgStr = pkl.Dumps();
                PackUtility.PackOnlyBytes(PickleUtility.PK_ENCODING.GetBytes(msgStr), 0, buff, ref offset);
                return true;
            }
            else
            {
                throw new NotImplementedException("not implement Pack method in class MagBase");
            }
        }

        /// <summary>  
        /// 反解消息体  
        /// </summary>  
        /// <param name="buff">源字节数组(从此字节数组中解包出消息体)</param>  
        /// <param name="offset">开始位置</param>  
        /// <returns>反解成功?</returns>  
        public virtual bool UnPack(byte[] buff, int offset)
        {
            IPickleDumpLoad pkl = this as IPickleDumpLoad;
            if (pkl != null)
            {
                string msgStr = PackUtility.GetString(buff, offset);
                byte[] msgBuff = BitConverterUtility.CopyNeedBytes(buff, ref offset, buff.Length - offset);
                pkl.Loads(msgStr, msgBuff);
                return true;
            }
            else
            {
                throw new NotImplementedException("not implement UnPack method  in class MagBase");
            }
        }

        /// <summary>
        /// The low byte is buff[offset] and the high byte buff[offset + 1]; with bOrdi only 15 bits
        /// count. Example: bytes 0x2C, 0x81 give ((0x81 &amp; 0x7F) &lt;&lt; 8) | 0x2C = 300.
        /// </summary>
        public static UInt16 GetSizeByHead(byte[] buff, int offset)
        {
            if (HEAD_MAKE_bOrdi)
            {
                return (UInt16)(((buff[offset + 1] & 0x7f) << 8) | buff[offset]);
            }
            else
            {
                return (UInt16)(((buff[offset + 1]) << 8) | buff[offset]);
            }
        }

        public override string ToString()
        {
            string msgClsName = this.GetType().FullName;
            return string.Format("MsgId: 0x{0};  ClassName: {1}",
                System.Convert.ToString(m_MsgId, 16),
                msgClsName.Substring(msgClsName.LastIndexOf(".") + 1));
        }

        /// <summary>
        /// Frame layout: bytes 0-1 hold the total length, 2-3 the marker and 4-7 the size, then
        /// MsgId from offset 8 followed by the Pack body. Returns the total length, or -1 if Pack
        /// reports failure; data must be large enough for the whole frame.
        /// </summary>
        public int PackMe(byte[] data)
        {
            UInt16 offset_beg = 0x04;
            int offset = offset_beg;

            // Reserves four bytes for the size field, which is written once the body length is
            // known.
            offset += 4;

            PackUtility.PackInto<uint>('I', MsgId, data, ref offset);

            if (false == this.Pack(data, ref offset))
            {
                return -1;
            }

            // The length covers the whole frame, header included. Because byte 1's top bit becomes
            // a flag, end must stay below 32768 for GetSizeByHead to read it back.
            int end =  offset;
            data[0] = (Byte)(end & 0xFF);
            data[1] = (Byte)((end >> 8) & 0xFF);

            // Counts MsgId plus the body, excluding bytes 0-3 and the size field itself. If Pack
            // leaves offset at 32, end is 32 and size is 24.
            int size = offset - offset_beg - 4;
            offset = offset_beg;
            PackUtility.PackInto<uint>('I', (uint)size, data, ref offset);

            // Runs after the size field is written, so that field is XORed too; bytes 0-3 lie
            // outside the loop.
            for (int i = offset_beg; i < end; i++)
            {
                data[i] ^= 123;
            }

            data[2] = 0x48;  // 'H'
            data[3] = 0x36;  // '6'

            if (HEAD_MAKE_bOrdi) data[1] |= (1 << 7);
            if (HEAD_MAKE_bRequ) data[2] |= (1 << 0);
            if (HEAD_MAKE_bResp) data[2] |= (1 << 1);

            return end;
        }

        ////////////////////////////////////////////////////////////  
        /// <summary>
        /// 字符串化  
        /// </summary>
        public static string ListToString(object[] list)
        {
            if (null == list || list.Length <= 0)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder buff = new StringBuilder();
                buff.Append("[ ");
                bool first = false;
                for (int i = 0; i < list.Length; ++i)
                {
                    if (first)
                    {
                        buff.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    if (null == list[i])
                    {
                        buff.Append("null");
                    }
                    else
                    {
                        buff.Append(list[i].ToString());
                    }
                }
                buff.Append(" ]");

                return buff.ToString();
            }
        }

        /// <summary>
        /// 字符串化:任意元素类型
        /// </summary>
        public static string ListToString<T>(T[] list)
        {
            if (null == list || list.Length <= 0)
            {
                return string.Empty;
            }
            object[] items = new object[list.Length];
            for (int i = 0; i < list.Length; ++i)
            {
                items[i] = list[i];
            }
            return ListToString(items);
        }

        /// <summary>  
        /// 字符串化:结构体类型  
        /// </summary>  
        public static string StructListToString<T>(T[] list)
            where T : struct
        {
            if (null == list || list.Length <= 0)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder buff = new StringBuilder();
                buff.Append("[ ");
                bool first = false;
                for (int i = 0; i < list.Length; ++i)
                {
                    if (first)
                    {
                        buff.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    buff.Append(list[i].ToString());
                }
                buff.Append(" ]");

                return buff.ToString();
            }

        }

    }
}
