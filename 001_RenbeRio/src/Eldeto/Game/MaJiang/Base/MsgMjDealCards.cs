/*
 * Message with a seat byte and that seat's card list; the list travels as plain bytes through
 * MjUICardList.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 发牌：座位，然后是该座位的手牌列表（计数一字节，一张牌一字节）
    /// </summary>
    public class MsgMjDealCards : MsgBase
    {
        private byte m_Turn;
        private MjUICardList m_MyCards;

        public MsgMjDealCards()
            : base(3211265u)
        {
        }

        public SitDirection Turn
        {
            get { return (SitDirection)m_Turn; }
            set { m_Turn = (byte)value; }
        }

        public MjUICardList MyCards
        {
            get { return m_MyCards; }
            set { m_MyCards = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Turn, buff, ref offset);
            // A null list is packed as an empty one, because Convert turns null into an empty
            // array.
            PackUtility.PackList<byte>('B', MjUICardList.Convert(m_MyCards), buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_Turn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            // Wraps whatever array UnPackList returns; the MjUICardList constructor turns null
            // into an empty list.
            m_MyCards = new MjUICardList(PackUtility.UnPackList<byte>('B', buff, ref offset));
            return true;
        }

        public override string ToString()
        {
            // Logs the raw card bytes, not card names.
            return string.Format("[MsgMjDealCards: MsgId={0}, Turn={1}, MyCards={2}]", m_MsgId, Turn, MsgBase.ListToString<byte>(MjUICardList.Convert(m_MyCards)));
        }
    }
}
