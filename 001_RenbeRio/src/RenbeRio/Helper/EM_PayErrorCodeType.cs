/*
 * Pay result codes; Success is zero, so an unset code reads Success.
 */
namespace RenbeRio.Helper
{
    public enum EM_PayErrorCodeType
    {
        Success,
        Cancle,
        Fail,
        NetError,
        PayWayNull,
        SendExp,
        ActionExecuting,
    }
}
