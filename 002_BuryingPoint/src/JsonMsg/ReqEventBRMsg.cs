/*
 * Event tracking request that sets brType to 2 and adds eventId and fromViewId.
 */
namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 事件埋点消息协议
    /// </summary>
    class ReqEventBRMsg:ReqBRMsg_Base
    {
        /// <summary>
        /// 事件ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "eventId")]
        internal int eventId;
        /// <summary>
        /// 来源界面ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fromViewId")]
        internal int fromViewId;

        public ReqEventBRMsg(uint uid, int viewId, int moduleId, int eventId, int fromViewId, string des = "")
            : base(uid, viewId, moduleId, des)
        {
            brType = 2;
            this.eventId = eventId;
            this.fromViewId = fromViewId;
        }
    }
    /// <summary>
    /// Generic form that adds an expand value. It is internal, so it reaches the JSON only through
    /// its JsonProperty attribute.
    /// </summary>
    class ReqEventBRMsg<T> : ReqEventBRMsg
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "expand")]
        internal T expand;
        public ReqEventBRMsg(uint uid, int viewId, int moduleId, int eventId, int fromViewId, string des = "", T data = default(T))
            : base(uid, viewId, moduleId, eventId, fromViewId, des)
        {
            // With no data argument, expand holds default(T).
            expand = data; 
        }
    }
}
