/*
 * Redeclares _SIZE with the same 1020 value as Msg_Json_Resp.
 */
namespace Eldeto.Common
{
    public class Msg_Json_GS_Resp : Msg_Json_Resp
    {
        public new const int _SIZE = MIN_MSG_LEN + MAX_STR_LEN;
    }
}
