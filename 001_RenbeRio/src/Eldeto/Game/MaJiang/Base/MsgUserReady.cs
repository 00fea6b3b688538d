/*
 * Announces that the player in one seat is ready, sending just that seat number as one byte.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 玩家已准备：座位
    /// </summary>
    public class MsgUserReady : MsgBase
    {
        private byte m_Idx;

        public MsgUserReady()
            : base(1114112u)
        {
        }

        /// <summary>
        /// The cast accepts any byte, so a value above 3 reads back as a SitDirection with no named
        /// member.
        /// </summary>
        public SitDirection Idx
        {
            get { return (SitDirection)m_Idx; }
            set { m_Idx = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Idx, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Reads from a by-value offset, leaving the caller's position unchanged.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Idx = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgUserReady: MsgId={0}, Idx={1}]", m_MsgId, Idx);
        }
    }
}
