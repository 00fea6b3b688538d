/*
 * Result-and-message reply; unlike most replies here, Success needs result 1, not 0.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_CanModifyNameResp
    {
        [JsonProperty(PropertyName = "result")]
        public int Status;

        [JsonProperty(PropertyName = "message")]
        public string errorStr;

        public bool Success { get { return Status == 1; } }
    }
}
