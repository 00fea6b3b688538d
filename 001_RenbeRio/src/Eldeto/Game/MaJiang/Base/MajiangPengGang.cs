/*
 * Records one peng or gang set with its tile, its type and where it came from relative to this
 * seat. Convert builds a set from server pile data, turning the card byte into a tile through
 * MaJiangPai.Convert and the source seat into an orientation through GamingData.translateTheDir.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一组碰或杠：牌、类型、来自哪一家（相对本机的方位）
    /// </summary>
    public class MajiangPengGang
    {
        private MaJiangPai m_Pai;
        private PengGangType m_Type;
        private Orientation m_PaiFromWhere;

        public MajiangPengGang(MaJiangPai pai, PengGangType type, Orientation from)
        {
            m_Pai = pai;
            m_Type = type;
            m_PaiFromWhere = from;
        }

        public MaJiangPai Pai
        {
            get { return m_Pai; }
        }

        public PengGangType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public Orientation PaiFromWhere
        {
            get { return m_PaiFromWhere; }
        }

        /// <summary>
        /// 网络碰杠数据转换：碰为 peng，其余按杠类型转换（MJ_MAX_USER 为直杠）。
        /// </summary>
        public static MajiangPengGang Convert(MjPileInfo info)
        {
            PengGangType type;
            switch (info.Type)
            {
                case MjBaseDef.MJ_GRABTYPE_PENG:
                    type = PengGangType.peng;
                    break;
                case MjBaseDef.MJ_GRABTYPE_GANG_MX:
                    type = PengGangType.buGang;
                    break;
                case MjBaseDef.MJ_GRABTYPE_GANG_AN:
                    type = PengGangType.anGang;
                    break;
                // Every value other than 1 to 3 lands here, so MJ_MAX_USER, and also NULL, TING or
                // HU, become mingGang.
                default:
                    type = PengGangType.mingGang;
                    break;
            }
            // MaJiangPai.Convert returns null for MjUICardType.NULL, so such a set carries a null
            // tile.
            return new MajiangPengGang(MaJiangPai.Convert(info.Card), type, GamingData.translateTheDir(info.From));
        }
    }
}
