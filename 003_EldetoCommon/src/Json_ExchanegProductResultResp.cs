/*
 * Result-and-message reply; Success is true only for result 0, so any other code, negative
 * included, is failure.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_ExchanegProductResultResp
    {
        [JsonProperty(PropertyName = "message")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "result")]
        public int Code;//0成功兑换/非0 xx
        
        public bool Success { get { return Code == 0; } }
    }
}
