/*
 * Stock query reply; rid uses the same key as the UniqueId sent by
 * Json_Req_GetExchangeProductStock, and Success depends only on result being 0, not on count.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetExchanegProductStockResp
    {
        [JsonProperty(PropertyName = "message")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "result")]
        public int Code;//0成功兑换/非0 xx

        [JsonProperty(PropertyName = "count")]
        public int Count;//": 50tg,//商品库存数 -1表示无限库存，非负数，库存 小于 0 就是 可兑换数量不足

        [JsonProperty(PropertyName = "rid")]
        public int UniqueId;

        public bool Success { get { return Code == 0; } }
    }
}
