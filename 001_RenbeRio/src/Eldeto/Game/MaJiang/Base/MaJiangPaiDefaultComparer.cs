/*
 * Orders tiles by suit byte and then by point byte, and treats two tiles with the same suit and
 * point as equal even when they are different objects. The static CompareTo is what the list
 * helpers and AllTingMjPai use for matching, while Instance supplies the same order wherever an
 * IComparer is needed.
 */
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 默认排序：先按花色，再按点数
    /// </summary>
    public class MaJiangPaiDefaultComparer : IComparer<MaJiangPai>
    {
        private static MaJiangPaiDefaultComparer s_Instance;

        public static MaJiangPaiDefaultComparer Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new MaJiangPaiDefaultComparer();
                }
                return s_Instance;
            }
        }

        public int Compare(MaJiangPai x, MaJiangPai y)
        {
            return CompareTo(x, y);
        }

        /// <summary>
        /// null 排在最前；相同花色和点数返回 0。
        /// </summary>
        public static int CompareTo(MaJiangPai x, MaJiangPai y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            if (x.MjType != y.MjType)
            {
                // The suit decides first, so Wan9 sorts before Tiao1 because 0 < 1.
                return ((byte)x.MjType).CompareTo((byte)y.MjType);
            }
            return ((byte)x.MjValue).CompareTo((byte)y.MjValue);
        }
    }
}
