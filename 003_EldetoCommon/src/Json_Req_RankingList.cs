/*
 * Ranking request; the constructor casts the EM_HallRankType to int for reqType, stores subType
 * unchanged and copies the user id, the same pair Json_RankListResp also carries.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    /// <summary>
    /// 请求排行版
    /// </summary>
    public class Json_Req_RankingList : Json_Req_Base
    {
        [JsonProperty(PropertyName = "reqType")]
        public int reqType;
        [JsonProperty(PropertyName = "subType")]
        public int subType;
        [JsonProperty(PropertyName = "userId")]
        public uint userId;
        public Json_Req_RankingList(EM_HallRankType reqType, int subType)
        {
            this.subType = subType;
            this.reqType = (int)reqType;
            userId = HallLogic.m_selfinfo.dwUserID;
        }
    }
}
