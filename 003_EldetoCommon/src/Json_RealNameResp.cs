/*
 * Status-and-error reply to the real-name request; Success means status 0.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_RealNameResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "error")]
        public string errorStr;

        public bool Success { get { return Status == 0; } }
    }
}
