/*
 * Meld kinds stored in a byte; peng and pengpai are both 0.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 碰杠类型
    /// </summary>
    public enum PengGangType : byte
    {
        peng = 0,
        pengpai = 0,
        mingGang = 1,
        anGang = 2,
        buGang = 3,
    }
}
