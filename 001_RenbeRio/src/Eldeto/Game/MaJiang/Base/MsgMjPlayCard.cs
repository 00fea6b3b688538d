/*
 * Message carrying a seat and a card, each one byte, in a fixed seat-then-card order on both pack
 * and unpack.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 出牌：座位和打出的牌。客户端出牌和服务器的出牌广播共用
    /// </summary>
    public class MsgMjPlayCard : MsgBase
    {
        /// <summary>
        /// The setter narrows the SitDirection to a byte for the wire.
        /// </summary>
        private byte m_Turn;
        private byte m_Card;

        public MsgMjPlayCard()
            : base(3211272u)
        {
        }

        public SitDirection Turn
        {
            get { return (SitDirection)m_Turn; }
            set { m_Turn = (byte)value; }
        }

        public MjUICardType Card
        {
            get { return (MjUICardType)m_Card; }
            set { m_Card = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Turn, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_Card, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Reads with a local copy of offset, so the caller's offset does not move.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Turn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Card = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            // Unlike MsgMjOperFlag, this prints the raw enum value rather than going through
            // MaJiangPai.Convert.
            return string.Format("[MsgMjPlayCard: MsgId={0}, Turn={1}, Card={2}]", m_MsgId, Turn, Card);
        }
    }
}
