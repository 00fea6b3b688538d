/*
 * Button tracking request that sets brType to 1 and adds btnId.
 */
namespace BuryingPoint.JsonMsg
{
    /// <summary>
    /// 按钮埋点请求消息体
    /// </summary>
    class ReqButtonBRMsg:ReqBRMsg_Base
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "btnId")]
        internal int btnId;
        
        public ReqButtonBRMsg(uint uid, int viewId, int moduleId, int btnId, string des = "")
            : base(uid, viewId, moduleId,  des)
        {
            brType = 1;
            this.btnId = btnId;
		    
        }
    }
    /// <summary>
    /// Generic form that also serializes a caller-supplied expand value of any type.
    /// </summary>
    class ReqButtonBRMsg<T> : ReqButtonBRMsg
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="expand")]
        public T expand;
        public ReqButtonBRMsg(uint uid, int viewId, int moduleId, int btnId, string des = "",T data=default(T))
            : base(uid, viewId, moduleId, btnId, des)
        {
            // With no data argument, expand holds default(T).
            expand = data; 
        }
    }
}
