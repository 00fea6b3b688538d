/*
 * Server seat numbers as bytes; Down is an alias for East, both 0.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 座位方向（服务器座位号）：0=东,1=南,2=西,3=北
    /// </summary>
    public enum SitDirection : byte
    {
        East = 0,
        South = 1,
        West = 2,
        North = 3,
        /// <summary>本机所在的下方位置</summary>
        Down = 0,
    }
}
