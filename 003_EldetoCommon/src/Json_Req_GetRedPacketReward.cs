/*
 * Red packet reward request: user id copied at construction, the activity id under activeId, and
 * the EM_RedPacketType sent as its integer value under activityType.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_GetRedPacketReward:Json_Req_Base
    {
        [JsonProperty(PropertyName = "userId")]
        public uint userId;
        [JsonProperty(PropertyName = "activeId")]
        public int Id;
        [JsonProperty(PropertyName = "activityType")]
        public int RedPacketType;
        public Json_Req_GetRedPacketReward(int id, EM_RedPacketType type)
        {
            userId = HallLogic.m_selfinfo.dwUserID;
            Id = id;
            RedPacketType = (int)type;
        }
    }
}
