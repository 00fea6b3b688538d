/*
 * Real-name request; the constructor order is name, card number, client IP, and the card number
 * sits in the field Id but goes out under cardNum.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_Req_RealName : Json_Req_Base
    {
        [JsonProperty(PropertyName = "userId")]
        public uint userId;
        [JsonProperty(PropertyName = "realName")]
        public string RealName;
        [JsonProperty(PropertyName = "clientip")]
        public string Clientip;
        [JsonProperty(PropertyName = "cardNum")]
        public string Id;
        public Json_Req_RealName(string realName, string id, string clientIp)
        {
            userId = HallLogic.m_selfinfo.dwUserID;
            RealName = realName;
            Id = id;
            Clientip = clientIp;
        }
    }
}
