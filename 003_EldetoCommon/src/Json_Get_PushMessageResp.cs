using Newtonsoft.Json;

namespace Eldeto.Common
{
    /// <summary>
    /// flag is a bit set, so several events can arrive in one push.
    /// </summary>
    public class Json_Get_PushMessageResp
    {
        //参数名：flag 说明: 1-vip等级升级时
        //参数名：flag 说明: 2-用户有新道具
        //参数名：flag 说明: 4-用户有未读邮件
        [JsonProperty(PropertyName = "flag")]
        public int PushType;//  推送类型
        //参数名：propType 说明: 1-猫粮
        [JsonProperty(PropertyName = "propType")]
        public int PropType;

        /// <summary>
        /// Bit 2: new prop.
        /// </summary>
        [JsonIgnore]
        public bool HasNewProp { get { return (PushType & 2) != 0; } }
        /// <summary>
        /// Bit 4: unread mail.
        /// </summary>
        [JsonIgnore]
        public bool HasNewMail { get { return (PushType & 4) != 0; } }

        /// <summary>
        /// Bit 1: VIP level up.
        /// </summary>
        [JsonIgnore]
        public bool IsVipUp { get { return (PushType & 1) != 0; } }
    }
}
