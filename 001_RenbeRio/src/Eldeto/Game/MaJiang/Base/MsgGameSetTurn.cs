/*
 * Message with a seat byte followed by a signed time limit. The fields must be read in the order
 * they are written, or the time would be read starting one byte off.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 轮到的座位和出牌时限（秒，4 字节）
    /// </summary>
    public class MsgGameSetTurn : MsgBase
    {
        private byte m_NewTurn;
        /// <summary>
        /// Signed, so the type allows a negative limit; nothing here checks the range.
        /// </summary>
        private int m_Timeout;

        public MsgGameSetTurn()
            : base(1048588u)
        {
        }

        public SitDirection NewTurn
        {
            get { return (SitDirection)m_NewTurn; }
            set { m_NewTurn = (byte)value; }
        }

        public int Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_NewTurn, buff, ref offset);
            // 'i' marks a signed integer, matching the int field and the unpack call below.
            PackUtility.PackInto<int>('i', m_Timeout, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_NewTurn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Timeout = PackUtility.UnPackFrom<int>('i', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgGameSetTurn: MsgId={0}, NewTurn={1}, Timeout={2}]", m_MsgId, NewTurn, Timeout);
        }
    }
}
