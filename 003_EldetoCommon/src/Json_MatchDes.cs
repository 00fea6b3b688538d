/*
 * Holds one match description deserialised from JSON, mapping txt, key and id to Des, Key and Id.
 */
using System;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    public class Json_MatchDes
    {
        //Key富文本（比赛详情key）
        [JsonProperty(PropertyName = "txt")]
        public string Des;

        [JsonProperty(PropertyName = "key")]
        public string Key;

        [JsonProperty(PropertyName = "id")]
        public UInt16 Id;
    }
}
