/*
 * Bind-code request carrying only the user id, copied from HallLogic.m_selfinfo at construction.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    /// <summary>
    /// 获取微信绑定二维码
    /// </summary>
    public class Json_Req_WechatBindCode : Json_Req_Base
    {
        [JsonProperty(PropertyName = "uid")]
        public uint UserId;

        public Json_Req_WechatBindCode()
        { UserId = HallLogic.m_selfinfo.dwUserID; }
    }
}
