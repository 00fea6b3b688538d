/*
 * Mail reward request pairing HallLogic.m_selfinfo.dwUserID, copied at construction, with the mail
 * id under mid.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_Req_GetMailReward : Json_Req_Base
    {
        [JsonProperty(PropertyName = "uid")]
        public uint UserId;

        [JsonProperty(PropertyName = "mid")]
        public int MailId;

        public Json_Req_GetMailReward(int mailId)
        {
            UserId = HallLogic.m_selfinfo.dwUserID;
            MailId = mailId;
        }
    }
}
