/*
 * Bind request built entirely in its constructor, which copies the app id from Pub, the user id
 * from HallLogic.m_selfinfo and the three tokens into a nested expand object.
 */
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_BindWechat : Json_Req_Base
    {
        [JsonProperty(PropertyName = "flag")]
        public int Flag;

        [JsonProperty(PropertyName = "appId")]
        public string AppId;
        [JsonProperty(PropertyName = "userId")]
        public uint UserId;
        [JsonProperty(PropertyName = "code")]
        public string Code;
        [JsonProperty(PropertyName = "bindType")]
        public byte BindType;

        [JsonProperty(PropertyName = "expand")]
        public WechatTokens Tokens;        

        public Json_Req_BindWechat(string tempCode,string openId,string accessToken,string refreshToken,int flag)
        {
            AppId = Pub.WECHAT_APPID;
            Code = tempCode;
            // The id is captured at construction, so later changes to m_selfinfo don't reach this
            // request.
            UserId = HallLogic.m_selfinfo.dwUserID;            
            // BindType is the same fixed value for every bind request; Flag is the only number the
            // caller chooses.
            BindType = 200;
            Tokens = new WechatTokens();
            Tokens.access_token = accessToken;
            Tokens.refresh_token = refreshToken;
            Tokens.openId = openId;
            Flag = flag;
        }

        /// <summary>
        /// Lists only Code, UserId, AppId and BindType; Flag and Tokens are not included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:Code = {1},UserId = {2},AppId = {3},BindType = {4}", TAG, Code, UserId, AppId, BindType);
        }
    }
}
