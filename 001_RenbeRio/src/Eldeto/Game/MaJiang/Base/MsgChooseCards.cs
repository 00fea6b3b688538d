/*
 * Message pairing a seat byte with a card list. Pack writes the seat first and the list second,
 * and UnPack reads them back in that order.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 换三张选牌：座位和选出的三张牌。客户端选牌和服务器广播共用
    /// </summary>
    public class MsgChooseCards : MsgBase
    {
        /// <summary>
        /// Seat stored as its raw byte; the Idx property casts it to and from SitDirection.
        /// </summary>
        private byte m_Idx;
        /// <summary>
        /// Held as an array reference, so the getter and setter share it with the caller instead of
        /// copying it.
        /// </summary>
        private MjUICardType[] m_ChooseCards;

        public MsgChooseCards()
            : base(5242887u)
        {
        }

        public SitDirection Idx
        {
            get { return (SitDirection)m_Idx; }
            set { m_Idx = (byte)value; }
        }

        public MjUICardType[] ChooseCards
        {
            get { return m_ChooseCards; }
            set { m_ChooseCards = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Idx, buff, ref offset);
            PackUtility.PackList<MjUICardType>('B', m_ChooseCards, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Idx = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_ChooseCards = PackUtility.UnPackList<MjUICardType>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgChooseCards: MsgId={0}, Idx={1}, ChooseCards={2}]", m_MsgId, Idx, MsgBase.ListToString<MjUICardType>(ChooseCards));
        }
    }
}
