/*
 * Outcome of a lucky coin operation: 0 for success, 1 for failure.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 幸运币操作结果
    /// </summary>
    public enum MSG_LUCKYCOIN_OP_Result_Flag
    {
        SUCCESS = 0,
        FAIL = 1,
    }
}
