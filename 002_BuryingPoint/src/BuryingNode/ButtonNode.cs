/*
 * Reports button clicks: each OnClick builds a ReqButtonBRMsg, plain or carrying a typed payload,
 * wraps it as a ButtonClick JSON request and sends it through the SocketManager instance with the
 * message's main and sub IDs. Callers reach one shared instance through Singleton.
 */
using BuryingPoint.JsonMsg;
using BuryingPoint.Network;

namespace BuryingPoint.BuryingNode
{
    public interface IButtonNode
    {
        void OnClick(uint uid, int viewId, int btnId, int moduleId, string des);
        void OnClick<T>(uint uid, int viewId, int btnId, int moduleId, string des, T data);
    }

    public class ButtonNode : IButtonNode
    {
        private ButtonNode()
        {
        }

        public static readonly ButtonNode Singleton = new ButtonNode();


        public void OnClick(uint uid, int viewId, int moduleId, int btnId, string des)
        {
            var msg = new ReqButtonBRMsg(uid, viewId, moduleId, btnId, des);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.ButtonClick, msg), msg.ID_MAIN,
                msg.ID_SUB);
        }

        /// <summary>
        /// The interface lists btnId before moduleId, while the public methods take moduleId first;
        /// these explicit members reorder the arguments so that each value reaches the parameter
        /// with the same name.
        /// </summary>
        void IButtonNode.OnClick(uint uid, int viewId, int btnId, int moduleId, string des)
        {
            OnClick(uid, viewId, moduleId, btnId, des);
        }

        void IButtonNode.OnClick<T>(uint uid, int viewId, int btnId, int moduleId, string des, T data)
        {
            OnClick(uid, viewId, moduleId, btnId, des, data);
        }

        public void OnClick<T>(uint uid, int viewId, int moduleId, int btnId, string des = "", T data = default(T))
        {
            var msg = new ReqButtonBRMsg<T>(uid, viewId, moduleId, btnId, des, data);
            SocketManager.Instance.Send(new Msg_Json_Req(EM_JsonReqMsgType.ButtonClick, msg), msg.ID_MAIN,
                msg.ID_SUB);
        }
    }
}
