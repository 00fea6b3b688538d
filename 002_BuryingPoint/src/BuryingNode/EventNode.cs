/*
 * Reports client events: OnEvent builds a ReqEventBRMsg, optionally with a typed payload, wraps it
 * as an Event JSON request and sends it through the SocketManager instance with the message's main
 * and sub IDs. Callers use the shared Singleton instance.
 */
using BuryingPoint.JsonMsg;
using BuryingPoint.Network;

namespace BuryingPoint.BuryingNode
{
    public interface IEventNode
    {
        void OnEvent(uint uid, int viewId, int btnId, int eventId, int fromViewId, string des);
        void OnEvent<T>(uint uid, int viewId, int btnId, int eventId, int fromViewId, string des, T data);
    }

    public class EventNode : IEventNode
    {
        private EventNode()
        {
        }

        public static readonly EventNode Singleton = new EventNode();


        public void OnEvent(uint uid, int viewId, int moduleId, int eventId, int fromViewId, string des)
        {
            var msg = new ReqEventBRMsg(uid, viewId, moduleId, eventId, fromViewId, des);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.Event, msg), msg.ID_MAIN, msg.ID_SUB);
        }

        /// <summary>
        /// des defaults to an empty string and data to default(T), so callers can pass only the
        /// IDs.
        /// </summary>
        public void OnEvent<T>(uint uid, int viewId, int moduleId, int eventId, int fromViewId, string des = "",
            T data = default(T))
        {
            var msg = new ReqEventBRMsg<T>(uid, viewId, moduleId, eventId, fromViewId, des, data);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.Event, msg), msg.ID_MAIN, msg.ID_SUB);
        }
    }
}
