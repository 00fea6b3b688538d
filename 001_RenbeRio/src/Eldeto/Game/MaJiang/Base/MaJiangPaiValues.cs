/*
 * Points 1 to 9 form the low four bits in MaJiangPai.Convert, and BACK 0 pairs with the Back suit.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 麻将点数
    /// </summary>
    public enum MaJiangPaiValues : byte
    {
        /// <summary>牌背</summary>
        BACK = 0,
        V1 = 1,
        V2 = 2,
        V3 = 3,
        V4 = 4,
        V5 = 5,
        V6 = 6,
        V7 = 7,
        V8 = 8,
        V9 = 9,
    }
}
