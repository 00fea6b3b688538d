/*
 * Mail reward reply whose mid uses the request's mid key; Success is any non-zero status, the
 * reverse of most replies here.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetMailRewardResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "error")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "code")]
        public int Code;

        [JsonProperty(PropertyName = "mid")]
        public int MailId;

        public bool Success { get { return Status != 0; } }
    }
}
