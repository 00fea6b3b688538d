/*
 * Result code of an in-game operation, with success at 0.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 游戏内操作结果
    /// </summary>
    public enum EM_GAME_OPRESULT
    {
        OP_SUCCESS = 0,
        OP_FAIL = 1,
    }
}
