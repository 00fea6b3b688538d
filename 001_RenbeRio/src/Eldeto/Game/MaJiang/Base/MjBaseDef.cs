/*
 * Byte grab types; MajiangPengGang.Convert maps 1 to peng, 2 to buGang, 3 to anGang and every
 * other value to mingGang.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 抢牌（操作）类型
    /// </summary>
    public enum MjBaseDef : byte
    {
        MJ_GRABTYPE_NULL = 0,
        MJ_GRABTYPE_PENG = 1,
        /// <summary>补杠（明杠）</summary>
        MJ_GRABTYPE_GANG_MX = 2,
        /// <summary>暗杠</summary>
        MJ_GRABTYPE_GANG_AN = 3,
        /// <summary>直杠（杠别人打出的牌）</summary>
        MJ_MAX_USER = 4,
        MJ_GRABTYPE_TING = 5,
        MJ_GRABTYPE_HU = 6,
    }
}
