/*
 * Collects received bytes in one shared, growing buffer and cuts complete packets off its front.
 * Append adds data; Unpack reads each length through MsgPBCom, passes every full packet and its
 * parsed header to MsgPktParser.Parse, and keeps a partial packet for a later call. Both methods
 * lock the single instance, so their buffer updates never interleave.
 */
using System;
using BuryingPoint.Core;
using BuryingPoint.Network.Protocol;

namespace BuryingPoint.Network
{
    /// <summary>
    /// 接收缓冲：Append追加收到的数据，Unpack拆出完整的消息包并解析
    /// </summary>
    class MsgPktManager
    {
        private MsgPktManager()
        {
        }

        public static readonly MsgPktManager Singleton = new MsgPktManager();

        private byte[] m_buf = new byte[CONSTANT.MAX_BUF_LEN];
        private int m_len;

        public void Append(byte[] data, int len)
        {
            lock (this)
            {
                // Doubles the buffer, or grows it to the exact need when that is larger: 1024
                // bytes holding 1000 plus 100 new become 2048.
                if (m_len + len > m_buf.Length)
                    Array.Resize(ref m_buf, Math.Max(m_buf.Length * 2, m_len + len));
                Buffer.BlockCopy(data, 0, m_buf, m_len, len);
                m_len += len;
            }
        }

        public void Unpack()
        {
            lock (this)
            {
                while (m_len >= CONSTANT.MSG_HEAD_SIZE)
                {
                    var pkt = new MsgPBCom(m_buf);
                    // A length below the header size leaves no way to find the next packet, so
                    // every buffered byte is discarded.
                    if (pkt.MsgLength < CONSTANT.MSG_HEAD_SIZE)
                    {
                        Common.Log.Error("Unpack| bad packet length {0}, {1} bytes dropped", pkt.MsgLength, m_len);
                        m_len = 0;
                        break;
                    }

                    //包未收全，等待后续数据
                    if (pkt.MsgLength > m_len)
                        break;

                    var memblock = new byte[pkt.MsgLength];
                    Buffer.BlockCopy(m_buf, 0, memblock, 0, memblock.Length);
                    m_len -= memblock.Length;
                    // Moves the remaining bytes to the front so the next header always starts at
                    // index 0, where MsgPBCom reads it.
                    Buffer.BlockCopy(m_buf, memblock.Length, m_buf, 0, m_len);

                    MsgPktParser.Parse(memblock, pkt);
                    Common.Log.Info("Recv| main={0}, sub={1}, {2}", pkt.MainId, pkt.SubId, pkt.Resp);
                }
            }
        }
    }
}
