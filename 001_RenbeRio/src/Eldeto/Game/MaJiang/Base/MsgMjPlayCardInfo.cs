/*
 * Carries every seat's hand, melds and discards for a rejoining player as three seat-indexed
 * arrays, and writes them as three sections in the fixed order hand, melds, river. Hand and river
 * share PackCardLists and UnPackCardLists; melds are written inline as a group count, then for
 * each seat a count and that many MjPileInfo bodies. UnPack must read in exactly the order Pack
 * writes, and a null array packs as a zero count and reads back as an empty one.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 断线重入时各家的牌：手牌、碰杠、牌河。数组下标为座位。
    /// 包体：三段依次为手牌组、碰杠组、牌河组，每段先是组数(1 字节)；
    /// 手牌和牌河每组为牌列表（计数一字节），碰杠每组为个数(1 字节)和各个 MjPileInfo。
    /// </summary>
    public class MsgMjPlayCardInfo : MsgBase
    {
        private MjUICardList[] m_CardHand;
        private MjPileInfoList[] m_CardPiles;
        private MjUICardList[] m_CardRiver;

        public MsgMjPlayCardInfo()
            : base(3211280u)
        {
        }

        public MjUICardList[] CardHand
        {
            get { return m_CardHand; }
            set { m_CardHand = value; }
        }

        public MjPileInfoList[] CardPiles
        {
            get { return m_CardPiles; }
            set { m_CardPiles = value; }
        }

        public MjUICardList[] CardRiver
        {
            get { return m_CardRiver; }
            set { m_CardRiver = value; }
        }

        /// <summary>
        /// Every count here is one byte, so each array and each seat's meld list must stay at or
        /// under 255 entries for the body to read back the same.
        /// </summary>
        public override bool Pack(byte[] buff, ref int offset)
        {
            PackCardLists(m_CardHand, buff, ref offset);
            byte len = (byte)((m_CardPiles == null) ? 0 : m_CardPiles.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                // A null seat entry is written as a zero count, so it reads back as an empty
                // MjPileInfoList rather than null.
                int subLen = (m_CardPiles[i] == null) ? 0 : m_CardPiles[i].Length;
                PackUtility.PackInto<byte>('B', (byte)subLen, buff, ref offset);
                for (int k = 0; k < subLen; k++)
                {
                    m_CardPiles[i][k].Pack(buff, ref offset);
                }
            }
            PackCardLists(m_CardRiver, buff, ref offset);
            return true;
        }

        /// <summary>
        /// offset is taken by value, so the caller's position is not moved; this local copy is
        /// threaded through the helpers by ref.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_CardHand = UnPackCardLists(buff, ref offset);
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_CardPiles = new MjPileInfoList[len];
            for (byte i = 0; i < len; i++)
            {
                byte subLen = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
                MjPileInfo[] pis = new MjPileInfo[subLen];
                for (byte j = 0; j < subLen; j++)
                {
                    pis[j] = new MjPileInfo();
                    pis[j].UnPack(buff, ref offset);
                }
                m_CardPiles[i] = new MjPileInfoList(pis);
            }
            m_CardRiver = UnPackCardLists(buff, ref offset);
            return true;
        }

        private static void PackCardLists(MjUICardList[] lists, byte[] buff, ref int offset)
        {
            byte len = (byte)((lists == null) ? 0 : lists.Length);
            PackUtility.PackInto<byte>('B', len, buff, ref offset);
            for (byte i = 0; i < len; i++)
            {
                PackUtility.PackList<byte>('B', MjUICardList.Convert(lists[i]), buff, ref offset);
            }
        }

        /// <summary>
        /// Example: a count byte 02, then seat 0's list, then seat 1's list give a two-element
        /// array; a leading 00 gives an empty array.
        /// </summary>
        private static MjUICardList[] UnPackCardLists(byte[] buff, ref int offset)
        {
            byte len = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            MjUICardList[] lists = new MjUICardList[len];
            for (byte i = 0; i < len; i++)
            {
                lists[i] = new MjUICardList(PackUtility.UnPackList<byte>('B', buff, ref offset));
            }
            return lists;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjPlayCardInfo: MsgId={0}, Hands={1}, Piles={2}, Rivers={3}]", m_MsgId,
                m_CardHand == null ? 0 : m_CardHand.Length, m_CardPiles == null ? 0 : m_CardPiles.Length, m_CardRiver == null ? 0 : m_CardRiver.Length);
        }
    }
}
