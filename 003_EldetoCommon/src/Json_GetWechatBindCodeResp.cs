/*
 * Bind-code reply carrying a string code; Success is any non-zero status, unlike replies where 0
 * means success.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    /// <summary>
    /// 获取微信绑定码回复
    /// </summary>
    public class Json_GetWechatBindCodeResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "error")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "code")]
        public string Code;
        
        public bool Success { get { return Status != 0; } }
    }
}
