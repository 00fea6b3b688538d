/*
 * Sign-in reply where result feeds Status and Success accepts any value of 0 or more, so only
 * negative results are failures; resultInfo holds the text.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_SignInResp
    {
        [JsonProperty(PropertyName = "result")]
        public int Status;

        [JsonProperty(PropertyName = "resultInfo")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "code")]
        public int Code;

        [JsonProperty(PropertyName = "dayFlag")]
        public int dayFlag;

        [JsonProperty(PropertyName = "amount")]
        public int amount;

        public bool Success { get { return Status >= 0; } }
    }
}
