/*
 * Four iOS verify failures, ConnectWebError zero through RemoveOrder three.
 */
namespace RenbeRio.Helper
{
    public enum EM_iOSVerifyErrorType
    {
        ConnectWebError,
        WebRespStatusError,
        ParseWebRespError,
        RemoveOrder,
    }
}
