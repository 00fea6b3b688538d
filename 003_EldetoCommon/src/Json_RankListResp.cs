/*
 * Ranking reply; type and subType carry the same kinds of values as Json_Req_RankingList's reqType
 * and subType, with type read straight into EM_HallRankType. Success needs status 0, and error
 * holds the text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_RankListResp
    {
        /// <summary>
        /// 状态
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public int status;

        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        public string error;

        [JsonProperty(PropertyName = "type")]
        public EM_HallRankType RankType;


        [JsonProperty(PropertyName = "subType")]
        public int SubType;

        public bool Success { get { return status == 0; } }


        [JsonProperty(PropertyName = "userInfo")]
        public List<HallRankUserInfo> UserInfo;
    }
}
