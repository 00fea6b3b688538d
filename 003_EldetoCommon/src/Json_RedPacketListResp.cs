/*
 * Red packet list reply; Success checks status 0 only, so RedPacketLists may still be null or
 * empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
namespace Eldeto.Common
{
    public class Json_RedPacketListResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "redPackets")]
        public List<RedPacketItem> RedPacketLists;
        
        public bool Success { get { return Status == 0; } }
    }
}
