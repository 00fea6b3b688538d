/*
 * Screen positions relative to the local player; Self and ME are the same value, 0.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 屏幕方位（相对本机）：0=自己,1=右家,2=对家,3=左家
    /// </summary>
    public enum Orientation : byte
    {
        Self = 0,
        ME = 0,
        Right = 1,
        Against = 2,
        Left = 3,
    }
}
