/*
 * Tags each outgoing JSON request with its kind; HeartBeat is set explicitly to 10 instead of
 * following on from Msg.
 */
using BuryingPoint.BuryingNode;

namespace BuryingPoint.JsonMsg
{
    internal enum EM_JsonReqMsgType
    {
        None,
        Launch, //发送发起人发起接口88=3+3+2+10+80
        ButtonClick, //发送客户端按钮的点击，上报埋点数据。88=3+3+2+10+80
        Event, //发送客户端事件的发生，上报埋点数据。88=3+3+2+10+80
        Msg, //发送发送消息的事件，上报埋点数据。88=3+3+2+10+80
        HeartBeat = 10, //发送客户端按的心跳包，维持客户端与服务器端的状态。88=3+3+2+10+80
    }
}
