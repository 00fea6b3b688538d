/*
 * The byte suits 0 to 2 form the high four bits of MjUICardType, and Back is 3.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 麻将花色
    /// </summary>
    public enum MaJiangPaiTypes : byte
    {
        Wan = 0,
        Tiao = 1,
        Tong = 2,
        /// <summary>牌背</summary>
        Back = 3,
    }
}
