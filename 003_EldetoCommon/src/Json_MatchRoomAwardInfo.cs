using System.Collections.Generic;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    /// <summary>
    /// 一个比赛房间内奖励信息
    /// </summary>
    public class Json_MatchRoomAwardInfo
    {
        /// <summary>
        /// 名次项
        /// </summary>
        [JsonProperty(PropertyName = "Awards")]
        public List<MatchRankAwardInfo> RankItems;
    }
}
