/*
 * Rename request with only a nickname; no user id goes in the body.
 */
using Eldeto.Common;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_Req_ReName : Json_Req_Base
    {
        [JsonProperty(PropertyName = "nickname")]
        public string NickName;
        public Json_Req_ReName(string nickName)
        {
            NickName = nickName;
        }
    }
}
