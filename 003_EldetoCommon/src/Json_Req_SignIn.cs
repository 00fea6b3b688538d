/*
 * Sign-in request pairing the user id, copied at construction, with the chosen award id under
 * awardId.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_SignIn : Json_Req_Base
    {
        [JsonProperty(PropertyName = "uid")]
        public uint UserId;

        [JsonProperty(PropertyName = "awardId")]
        public int AwardId;

        public Json_Req_SignIn(int awardId)
        {
            UserId = HallLogic.m_selfinfo.dwUserID;
            AwardId = awardId;
        }
    }
}
