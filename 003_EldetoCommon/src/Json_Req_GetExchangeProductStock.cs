/*
 * Stock query carrying only the product's rid; unlike most requests here, it sends no user id.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_GetExchangeProductStock : Json_Req_Base
    {
        [JsonProperty(PropertyName = "rid")]
        public int UniqueId;
        public Json_Req_GetExchangeProductStock(int rid)
        {
            UniqueId = rid;
        }
    }
}
