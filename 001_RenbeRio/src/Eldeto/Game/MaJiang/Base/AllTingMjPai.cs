/*
 * Maps each discard candidate to the winning tiles it leaves, using two parallel lists that add
 * keeps aligned by index. getHuCardList finds a discard by suit and value rather than by
 * reference, so an equal tile built elsewhere still matches.
 */
using System.Collections;
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 每张可打出的牌对应打出后可听的牌(TingMaJiangPai 列表)
    /// </summary>
    public class AllTingMjPai
    {
        private List<MaJiangPai> m_PlayCards = new List<MaJiangPai>();
        private List<ArrayList> m_HuCardLists = new List<ArrayList>();

        public void add(MaJiangPai playCard, ArrayList huCardList)
        {
            m_PlayCards.Add(playCard);
            m_HuCardLists.Add(huCardList);
        }

        /// <summary>
        /// 可打出（打出后能听）的牌
        /// </summary>
        public MaJiangPai[] getHuCardArray()
        {
            return m_PlayCards.ToArray();
        }

        /// <summary>
        /// 打出 playCard 后可听的牌；不能听时为空列表。
        /// </summary>
        public ArrayList getHuCardList(MaJiangPai playCard)
        {
            // add does not merge duplicates, so if a tile was added twice, the list from the first
            // add is returned.
            for (int i = 0; i < m_PlayCards.Count; i++)
            {
                if (MaJiangPaiDefaultComparer.CompareTo(m_PlayCards[i], playCard) == 0)
                {
                    return m_HuCardLists[i];
                }
            }
            // On no match a new empty list is returned, so anything added to it is not stored
            // here.
            return new ArrayList();
        }
    }
}
