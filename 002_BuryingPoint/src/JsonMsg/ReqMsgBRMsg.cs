/*
 * Dialog tracking request that sets brType to 3 and adds msgId.
 */
namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 对话埋点请求消息体
    /// </summary>
    class ReqMsgBRMsg : ReqBRMsg_Base
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "msgId")]
        internal int msgId;

        public ReqMsgBRMsg(uint uid, int viewId, int moduleId, int msgId, string des = "")
            : base(uid, viewId, moduleId, des)
        {
            brType = 3;
            this.msgId = msgId;
        }
    }
    /// <summary>
    /// Generic form that also serializes an expand value of any type.
    /// </summary>
    class ReqMsgBRMsg<T> : ReqMsgBRMsg
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "expand")]
        internal T expand;
        public ReqMsgBRMsg(uint uid, int viewId, int moduleId, int msgId, string des = "", T data = default(T))
            : base(uid, viewId, moduleId, msgId, des)
        {
            // With no data argument, expand holds default(T).
            expand = data;
        }
    }
}
