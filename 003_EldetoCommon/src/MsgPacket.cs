/*
 * Buffers the received bytes of one source and turns them into messages. Append adds data; Unpack
 * cuts off each complete frame, XOR-decodes its body and dispatches it by its (main, sub) ids
 * through Dicts.Singleton to handler or unknownHandler. Frame builds the sending side, so a body
 * framed by it comes back unchanged from Unpack. No lock is taken, so calls must not overlap.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 收包缓冲: 按 4 字节消息头分帧，帧头之后的数据以 0x7B 异或
    /// 帧头: [0..1] 总长度(含头, 小端, 低15位, [1] 最高位为标志), [2] 主消息号&lt;&lt;2, [3] 子消息号
    /// </summary>
    public class MsgPacket
    {
        public const int HEAD_SIZE = 4;
        public const byte XOR_KEY = 0x7B;
        /// <summary>
        /// 0x7FFF = 32767, the largest length 15 bits can hold.
        /// </summary>
        public const int MAX_SIZE = 0x7FFF;

        private byte[] m_buf;
        private int m_len;
        /// <summary>
        /// Used only in mInfoUnpacking, to show where a frame came from.
        /// </summary>
        private MsgPacketSource m_source;

        /// <summary>
        /// 正在解的帧，出错时记录用
        /// </summary>
        public string mInfoUnpacking = "";

        public MsgPacket(byte[] data, int len, MsgPacketSource source)
        {
            m_buf = new byte[10240];
            m_len = 0;
            m_source = source;
            if (data != null && len > 0)
            {
                Append(data, len);
            }
        }

        /// <summary>
        /// 缓冲中尚未解出的字节数
        /// </summary>
        public int realLen
        {
            get { return m_len; }
        }

        public void Append(byte[] data, int len)
        {
            // Grows to double size or to the exact need, copying only the m_len bytes in use.
            if (m_len + len > m_buf.Length)
            {
                byte[] buf = new byte[Math.Max(m_buf.Length * 2, m_len + len)];
                Array.Copy(m_buf, buf, m_len);
                m_buf = buf;
            }
            Array.Copy(data, 0, m_buf, m_len, len);
            m_len += len;
        }

        public void ClearBuf()
        {
            // Drops all buffered bytes but keeps the buffer for reuse.
            m_len = 0;
            mInfoUnpacking = "";
        }

        /// <summary>
        /// 组成帧(消息头 + 异或后的消息体)
        /// </summary>
        public static byte[] Frame(byte idMain, byte idSub, byte[] body, int bodyLen)
        {
            int len = HEAD_SIZE + bodyLen;
            if (len > MAX_SIZE)
            {
                throw new ArgumentException(string.Format("message too long: ({0},{1}) {2} bytes", idMain, idSub, len));
            }
            byte[] frame = new byte[len];
            frame[0] = (byte)(len & 0xFF);
            // Frames built here always carry the 0x80 flag, which Unpack ignores; idMain 18, idSub
            // 5 and an 8-byte body give 0C 80 48 05.
            frame[1] = (byte)(((len >> 8) & 0x7F) | 0x80);
            // Only ids 0 to 63 survive the shift into a byte.
            frame[2] = (byte)(idMain << 2);
            frame[3] = idSub;
            for (int i = 0; i < bodyLen; i++)
            {
                // XOR with the same key both encodes and decodes, so 0x00 goes out as 0x7B.
                frame[HEAD_SIZE + i] = (byte)(body[i] ^ XOR_KEY);
            }
            return frame;
        }

        /// <summary>
        /// 解出全部完整的帧: 已登记的消息解为对象交给 handler，其余连同消息头交给 unknownHandler
        /// </summary>
        public void Unpack(MsgHandler handler, MsgHandlerUnknown unknownHandler)
        {
            while (m_len >= HEAD_SIZE)
            {
                int len = m_buf[0] | ((m_buf[1] & 0x7F) << 8);
                // A length below 4 loses the frame boundary, so the whole buffer is logged and
                // discarded.
                if (len < HEAD_SIZE)
                {
                    mInfoUnpacking = string.Format("bad frame length {0}, {1} bytes dropped", len, m_len);
                    Debugger.LogTimeErr(mInfoUnpacking);
                    ClearBuf();
                    return;
                }
                if (m_len < len)
                {
                    return;
                }
                byte idMain = (byte)(m_buf[2] >> 2);
                byte idSub = m_buf[3];
                byte[] frame = new byte[len];
                Array.Copy(m_buf, frame, len);
                m_len -= len;
                // The frame leaves the buffer before dispatch, so if a handler throws, the next
                // Unpack does not deliver it again.
                Array.Copy(m_buf, len, m_buf, 0, m_len);
                // Only the copy's body is decoded; the 4 header bytes stay as received.
                for (int i = HEAD_SIZE; i < len; i++)
                {
                    frame[i] ^= XOR_KEY;
                }
                mInfoUnpacking = string.Format("({0},{1}) len={2}, src={3}", idMain, idSub, len, m_source);

                Pub.TMsgTypeDelegate mtd;
                if (Dicts.Singleton.GetTypeFromIds(idMain, idSub, out mtd) && mtd != null)
                {
                    // Conversion starts after the header; a null result or a null handler drops
                    // the message without notice.
                    object obj = Utils.BytesToStruct(frame, mtd.type, HEAD_SIZE);
                    if (obj != null && handler != null)
                    {
                        handler(idMain, idSub, obj);
                    }
                }
                else if (unknownHandler != null)
                {
                    // Gets the whole decoded frame, header included, starting at offset 0.
                    unknownHandler(frame, len, 0, new Pub.CMsgIds(idMain, idSub, false, 0u));
                }
            }
        }
    }
}
