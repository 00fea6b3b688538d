/*
 * Exchange request filled in its constructor: the user id from HallLogic.m_selfinfo, the product
 * id pid, plus phone, recipient name, address and mobile operator.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_Req_ExchangeProduct : Json_Req_Base
    {

        [JsonProperty(PropertyName = "uid")]
        public uint UserId;

        [JsonProperty(PropertyName = "rid")]
        public int UniqueId;

        [JsonProperty(PropertyName = "mobile")]
        public string Phone;

        [JsonProperty(PropertyName = "name")]
        public string Name;//收件人姓名

        [JsonProperty(PropertyName = "address")]
        public string Address;//收件人地址

        [JsonProperty(PropertyName = "MNO")]
        public EM_MobileOperator MobileOperator;
        /// <summary>
        /// pid lands in UniqueId, under the same "rid" key that the stock query and stock reply
        /// use.
        /// </summary>
        public Json_Req_ExchangeProduct(int pid, string phone, string name, string address, EM_MobileOperator op)
        {
            UserId = HallLogic.m_selfinfo.dwUserID;
            UniqueId = pid;
            Phone = phone;
            Name = name;
            Address = address;
            MobileOperator = op;
        }
    }
}
