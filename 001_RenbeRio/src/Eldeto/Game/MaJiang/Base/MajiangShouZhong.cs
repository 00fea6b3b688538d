/*
 * Wraps the hand list; the list constructor and the setter keep the caller's list itself, so edits
 * made on either side are shared.
 */
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 手中的牌（不含摸牌）
    /// </summary>
    public class MajiangShouZhong
    {
        private List<MaJiangPai> m_MjList;

        public MajiangShouZhong()
            : this(new List<MaJiangPai>())
        {
        }

        public MajiangShouZhong(List<MaJiangPai> list)
        {
            m_MjList = list;
        }

        public List<MaJiangPai> MjList
        {
            get { return m_MjList; }
            set { m_MjList = value; }
        }
    }
}
