/*
 * Reply with result, message and an internal record list; the JsonProperty attribute lets
 * Newtonsoft fill Records despite its internal access. Success needs result 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetExchanegRecordResp
    {
        [JsonProperty(PropertyName = "message")]
        public string ErrorStr;

        [JsonProperty(PropertyName = "result")]
        public int Code;//0兑换成功记录/ 

        [JsonProperty(PropertyName = "record")]
        internal List<ExchangeRecordItem> Records;

        public bool Success { get { return Code == 0; } }
    }
}
