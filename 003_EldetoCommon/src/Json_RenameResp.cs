/*
 * Rename reply: status 0 is Success, error gives the message, and nickName returns a name under a
 * capital-N key, unlike the request's nickname key.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_RenameResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "error")]
        public string ErrorStr { get { return mError; } set { mError = value; } }

        private string mError;

        [JsonProperty(PropertyName = "nickName")]
        public string Name;

        public bool Success { get { return Status == 0; } }
    }
}
