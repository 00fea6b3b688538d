/*
 * Answer to a confirmation prompt: 0 confirms and 1 cancels.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 提示消息确认的返回值
    /// </summary>
    public enum EM_HTEX_RET
    {
        HTEX_RET_CONFIRM = 0,
        HTEX_RET_CANCEL = 1,
    }
}
