/*
 * Reports the cards received in the three-card exchange as one counted list of MjUICardType values
 * packed with format code 'B'.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 换三张结果：换到的三张牌
    /// </summary>
    public class MsgShowChangeCard : MsgBase
    {
        private MjUICardType[] m_ChangedCards;

        public MsgShowChangeCard()
            : base(5242888u)
        {
        }

        public MjUICardType[] ChangedCards
        {
            get { return m_ChangedCards; }
            set { m_ChangedCards = value; }
        }

        /// <summary>
        /// The list length comes from the array itself, so nothing here forces it to be three; the
        /// reader gets whatever count was written.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackList<MjUICardType>('B', m_ChangedCards, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Replaces the whole array with the one read back.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_ChangedCards = PackUtility.UnPackList<MjUICardType>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgShowChangeCard: MsgId={0}, ChangedCards={1}]", m_MsgId, MsgBase.ListToString<MjUICardType>(ChangedCards));
        }
    }
}
