using System.Collections.Generic;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    /// <summary>
    /// 所有比赛的奖励规则
    /// </summary>
    public class Json_AllMatchsAwardRule
    {
        /// <summary>
        /// 奖励规则id  与Json_MatchRoomAwardInfo  奖励名次和奖励列表
        /// </summary>
        public Dictionary<string, Json_MatchRoomAwardInfo> MatchsAwardRule;
    }
}
