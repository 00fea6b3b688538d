/*
 * Three byte-sized directions, numbered 0, 1 and 2 in declaration order.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 换三张的方向
    /// </summary>
    public enum Change3Types : byte
    {
        ClockWise = 0,
        AntiClockWise = 1,
        Against = 2,
    }
}
