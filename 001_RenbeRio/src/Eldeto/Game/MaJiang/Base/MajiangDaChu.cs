/*
 * Wraps the discard list; the list constructor and the setter keep the caller's list itself, so
 * changes made on either side are shared.
 */
using System.Collections.Generic;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 打出的牌（牌河）
    /// </summary>
    public class MajiangDaChu
    {
        private List<MaJiangPai> m_MjList;

        public MajiangDaChu()
            : this(new List<MaJiangPai>())
        {
        }

        public MajiangDaChu(List<MaJiangPai> list)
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
