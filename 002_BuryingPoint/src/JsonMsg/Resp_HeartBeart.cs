/*
 * Heartbeat reply. Its redeclared _SIZE constant is what SizeOfStruct reflects on.
 */
namespace BuryingPoint.JsonMsg
{
    class Resp_HeartBeart:Msg_Json_Resp
    {
        public new const int _SIZE = 1020;
    }
}
