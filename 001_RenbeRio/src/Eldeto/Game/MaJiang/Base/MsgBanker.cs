/*
 * Message carrying one seat as a single byte; Pack writes it at the caller's offset and UnPack
 * reads it back.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 定庄：庄家座位
    /// </summary>
    public class MsgBanker : MsgBase
    {
        private byte m_Banker;

        public MsgBanker()
            : base(3211288u)
        {
        }

        public SitDirection Banker
        {
            get { return (SitDirection)m_Banker; }
            // Narrows the seat to a byte for the wire.
            set { m_Banker = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Banker, buff, ref offset);
            return true;
        }

        /// <summary>
        /// The offset is taken by value, so reading here does not move the caller's position,
        /// unlike Pack.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgBanker: MsgId={0}, Banker={1}]", m_MsgId, Banker);
        }
    }
}
