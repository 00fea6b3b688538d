/*
 * Results of a kick request: 0 when it was sent, and 1 to 6 for the reasons it was not.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 踢人结果
    /// </summary>
    public enum EM_KickUser
    {
        ERROR_SEND_OK = 0,
        ERROR_SELF_KICK = 1,
        ERROR_NO_POWER = 2,
        ERROR_USER_PLAYING = 3,
        ERROR_USER_NOT_FOUND = 4,
        ERROR_TARGET_BIG = 5,
        ERROR_SEND_FAILED = 6,
    }
}
