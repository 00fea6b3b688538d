/*
 * Red packet reward reply: status 0 is Success, resultInfo carries the error text, and
 * ReceiveRedPackets fills the PropItem list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_GetRedPacketRewardResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "resultInfo")]
        public string errorStr;

        [JsonProperty(PropertyName = "ReceiveRedPackets")]
        public List<PropItem> PropItems;

        public bool Success { get { return Status == 0; } }
    }
}
