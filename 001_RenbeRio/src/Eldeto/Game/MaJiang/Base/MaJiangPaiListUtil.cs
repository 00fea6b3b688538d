/*
 * Counting and removal helpers over tile lists that match tiles by suit and point through
 * MaJiangPaiDefaultComparer.CompareTo.
 */
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 麻将牌列表操作
    /// </summary>
    public class MaJiangPaiListUtil
    {
        /// <summary>
        /// 手牌中有三张或四张同样的牌即为暗杠（第四张可能是摸牌）；补杠时手中至多一张。
        /// </summary>
        public static bool isAnGang(List<MaJiangPai> list, MaJiangPai pai)
        {
            int count = 0;
            foreach (MaJiangPai mj in list)
            {
                if (MaJiangPaiDefaultComparer.CompareTo(mj, pai) == 0)
                {
                    count++;
                }
            }
            // Three or more matches give true, so four copies in hand also count.
            return count >= 3;
        }

        /// <summary>
        /// 从列表中移除至多 num 张与 pai 相同的牌，返回移除的张数。
        /// </summary>
        public static int removeFromList(List<MaJiangPai> list, MaJiangPai pai, int num)
        {
            int removed = 0;
            // The walk runs backwards so RemoveAt does not shift indexes still to be visited; with
            // three matches and num 2, the last two are removed and 2 is returned.
            for (int i = list.Count - 1; i >= 0 && removed < num; i--)
            {
                if (MaJiangPaiDefaultComparer.CompareTo(list[i], pai) == 0)
                {
                    list.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }
    }
}
