/*
 * Holds only a byte-backed enum of three reconnect kinds.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 进房回应的断线重入类型
    /// </summary>
    public class Msg_EnterRoom_Resp
    {
        public enum EM_CUT_RETURN_TYPE : byte
        {
            NONE = 0,
            RELOGIN = 1,
            REENTER = 2,
        }
    }
}
