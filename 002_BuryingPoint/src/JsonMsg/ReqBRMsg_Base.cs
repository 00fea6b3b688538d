/*
 * Base for tracking requests with user, view and module context. The constructor stores these
 * values, tags the request with the send main ID and tracking sub ID, and copies mac from
 * Common.MACHINE_NUMBER. Each subclass sets brType. JsonProperty lets these internal fields
 * serialize under the given names.
 */
using BuryingPoint.Core;

namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 请求埋点消息
    /// </summary>
    class ReqBRMsg_Base : Json_Req_Base
    {
        /// <summary>
        /// 埋点类型，0.启动消息 1.按钮埋点 2.事件埋点 3.对话埋点
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "brType")]
        internal int brType;
        /// <summary>
        /// 界面id
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "viewId")]
        internal int viewId;

        /// <summary>
        /// 模块ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "moduleId")]
        internal int moduleId;

        /// <summary>
        /// 额外内容（可选）
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "des")]
        internal string des;

        [Newtonsoft.Json.JsonProperty(PropertyName = "uid")]
        internal uint uid;

        [Newtonsoft.Json.JsonProperty(PropertyName = "mac")]
        internal string mac;

        public ReqBRMsg_Base(uint uid, int viewId, int moduleId, string des = "")
        {
            this.uid = uid;
            this.viewId = viewId;
            this.moduleId = moduleId;
            this.des = des;
            this.ID_MAIN = CONSTANT.ID_MAIN_SEND;
            this.ID_SUB = CONSTANT.ID_SUB_BR;
            // Read at construction time, so each request carries the machine number current when
            // it is built.
            mac = Common.MACHINE_NUMBER;
        }
    }
}
