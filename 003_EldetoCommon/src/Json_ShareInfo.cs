/*
 * Share rule read from JSON: a numeric key, a reward flag, description, title and content, and
 * award items under a capitalized "Items" key, unlike the other lowercase keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    /// <summary>//（分享规则  游戏分享后规则通知该类）
    /// </summary>
    public class Json_ShareInfo
    {
        
        [JsonProperty(PropertyName = "key")]
        public ushort Key;//": 101,//key
        [JsonProperty(PropertyName = "reward")]
        public bool HasReward;//": true,//true是赠送，false纯分享
        [JsonProperty(PropertyName = "des")]
        public string Des;//": "一条有趣的分享信息",//描述
        [JsonProperty(PropertyName = "title")]
        public string ShareTitle;//"";//该规则命中的分享标题
        [JsonProperty(PropertyName = "content")]
        public string ShareContent;//"";//该规则命中的分享内容
        [JsonProperty(PropertyName = "Items")]
        public List<AwardInfo> AwardItems;

    }
}
