/*
 * Passes its arguments straight to Msg_Json_Req and adds nothing else.
 */
namespace Eldeto.Common
{
    public class Msg_Json_CS_Req:Msg_Json_Req
    {
        public Msg_Json_CS_Req(EM_JsonReqMsgType type, Json_Req_Base msg, ushort mid = 0)
            : base(type, msg, mid)
        { }
    }
}
