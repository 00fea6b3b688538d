/*
 * Share confirmation request stamped at construction with the user id and local time in the same
 * format as feedback; ToString lists the share id, user id and rule id but not the time.
 */
using System;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_ShareConfirm : Json_Req_Base
    {
        [JsonProperty(PropertyName = "thirdId")]
        public string ThirdShareId;
        [JsonProperty(PropertyName = "userId")]
        public uint UserId;
        [JsonProperty(PropertyName = "id")]
        public ushort RuleId;
        [JsonProperty(PropertyName = "time")]
        public string Time;

        public Json_Req_ShareConfirm(string thirdId, ushort ruleId)
        {
            ThirdShareId = thirdId;
            RuleId = ruleId;
            UserId = HallLogic.m_selfinfo.dwUserID;
            Time = DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
        }

        public override string ToString()
        {
            return string.Format("{0}:ThirdShareId = {1},UserId = {2},RuleId = {3}", TAG, ThirdShareId, UserId, RuleId);
        }
    }
}
