/*
 * Wraps a byte array of card codes and exposes it as card values, by index or by enumeration,
 * casting each byte on read.
 */
using System.Collections;
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 网络牌值列表，一张牌一个字节
    /// </summary>
    public class MjUICardList : IEnumerable<MjUICardType>
    {
        private byte[] m_Cards;

        /// <summary>
        /// null（空列表解包的结果）视为没有牌。
        /// </summary>
        public MjUICardList(byte[] cards)
        {
            m_Cards = (cards == null) ? new byte[0] : cards;
        }

        public int Length
        {
            get { return m_Cards.Length; }
        }

        public MjUICardType this[int index]
        {
            get { return (MjUICardType)m_Cards[index]; }
        }

        /// <summary>
        /// Hands back the wrapped array itself, not a copy, so writing to the result changes the
        /// list. A null list yields an empty array, which lets packing code treat both cases alike.
        /// </summary>
        public static byte[] Convert(MjUICardList list)
        {
            return (list == null) ? new byte[0] : list.m_Cards;
        }

        public IEnumerator<MjUICardType> GetEnumerator()
        {
            for (int i = 0; i < m_Cards.Length; i++)
            {
                yield return (MjUICardType)m_Cards[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
