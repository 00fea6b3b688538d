/*
 * Sign request whose only field is the user id copied at construction.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_Sign : Json_Req_Base
    {
        [JsonProperty(PropertyName = "uid")]
        public uint UserId;
        public Json_Req_Sign()
        {
            UserId = HallLogic.m_selfinfo.dwUserID;
        }
    }
}
