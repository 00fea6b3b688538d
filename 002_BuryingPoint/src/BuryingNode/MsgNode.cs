/*
 * Reports message events: OnMsg builds a ReqMsgBRMsg from the user, view, module and message IDs
 * and the description, optionally with a typed payload. It wraps the message as a Msg JSON request
 * and sends it through SocketManager with the message's main and sub IDs.
 */
using BuryingPoint.JsonMsg;
using BuryingPoint.Network;

namespace BuryingPoint.BuryingNode
{
    public interface IMsgNode
    {
        void OnMsg(uint uid, int viewId, int btnId, int eventId, bool success, string des);
        void OnMsg<T>(uint uid, int viewId, int btnId, int eventId, bool success, string des, T data);
    }

    public class MsgNode : IMsgNode
    {
        private MsgNode()
        {
        }

        public static readonly MsgNode Singleton = new MsgNode();


        public void OnMsg(uint uid, int viewId, int moduleId, int msgId, bool success, string des)
        {
            var msg = new ReqMsgBRMsg(uid, viewId, moduleId, msgId, des);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.Msg, msg), msg.ID_MAIN, msg.ID_SUB);
        }

        /// <summary>
        /// Because of the defaults, callers can leave out des and data; data then becomes
        /// default(T).
        /// </summary>
        public void OnMsg<T>(uint uid, int viewId, int moduleId, int msgId, bool success, string des = "",
            T data = default(T))
        {
            var msg = new ReqMsgBRMsg<T>(uid, viewId, moduleId, msgId, des, data);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.Msg, msg), msg.ID_MAIN, msg.ID_SUB);
        }
    }
}
