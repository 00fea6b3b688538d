/*
 * Read-only wrapper over an array of melds. A null array becomes an empty one, and a given array
 * is kept rather than copied, so later changes to it show through.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一家的碰杠牌组
    /// </summary>
    public class MjPileInfoList
    {
        private MjPileInfo[] m_List;

        public MjPileInfoList(MjPileInfo[] list)
        {
            m_List = (list == null) ? new MjPileInfo[0] : list;
        }

        public int Length
        {
            get { return m_List.Length; }
        }

        public MjPileInfo this[int index]
        {
            get { return m_List[index]; }
        }
    }
}
