/*
 * Models the reply to a bind request as a status code with boolean views, error text, a new-user
 * flag and a data object of tokens, user details and rewards. WechatUserInfos derives its
 * WechatSex enum from the wire "sex" string at the moment that string is assigned.
 */
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_BindWechatResp
    {
        [JsonProperty(PropertyName = "status")]
        public int Status;

        [JsonProperty(PropertyName = "error")]
        public string ErrorStr { get { return mError; } set { mError = value; } }

        private string mError;

        [JsonProperty(PropertyName = "data")]
        public Json_BindWechatRespData Data;

        /// <summary>
        /// 是否新用户
        /// </summary>
        [JsonProperty(PropertyName = "isNew")]
        public int IsNew;

        /// <summary>
        /// Any non-zero isNew value, not just 1, reads as a new user.
        /// </summary>
        public bool IsNewUser { get { return IsNew != 0; } }

        /// <summary>
        /// Only status 0 counts as success; -1002 and -1001 each map to their own property below,
        /// and any other non-zero status sets none of the three to true.
        /// </summary>
        public bool Success { get { return Status == 0; } }

        /// <summary>
        /// 喝该微信号已绑定其他JAV账号
        /// </summary>
        public bool HasBindOtherJavAccount { get { return Status == -1002; } }

        /// <summary>
        /// 微信code 可能已经过期 导致解密失败
        /// </summary>
        public bool InvalidCode { get { return Status == -1001; } }
    }

    public class Json_BindWechatRespData
    {
        /// <summary>
        /// Reuses WechatTokens, the same type the bind request sends under the same "expand" key.
        /// </summary>
        [JsonProperty(PropertyName = "expand")]
        public WechatTokens Tokens;

        [JsonProperty(PropertyName = "userinfo")]
        public WechatUserInfos UserInfos;

        [JsonProperty(PropertyName = "reward")]
        public WechatBindRewards Rewards;
    }

    public class WechatTokens
    {
        public string openId;
        public string access_token;
        public string refresh_token;
    }

    public class WechatBindRewards
    {
        [JsonProperty(PropertyName = "gold")]
        public int GoldNum;

        [JsonProperty(PropertyName = "coupon")]
        public int CouponNum;
    }

    public class WechatUserInfos
    {
        /// <summary>
        /// No JsonProperty and a private setter: only the sex setter changes it, and a new instance
        /// starts at Unknow (0).
        /// </summary>
        public EM_WechatSex WechatSex { get; private set; }
        public string headImg;
        private string mNickName;
        public string nickName
        {
            get { return mNickName; }
            set { mNickName = value; }
        }

        private string mSex;

        /// <summary>
        /// The mapping goes by string, not by enum number: "2" gives Unknow (0), "1" Male (1), "0"
        /// Female (2); any other string, or null, leaves WechatSex as it was.
        /// </summary>
        [JsonProperty(PropertyName = "sex")]
        internal string sex
        {
            get { return mSex; }
            set
            {
                mSex = value;
                if (mSex == "2")
                { WechatSex = EM_WechatSex.Unknow; }
                if (mSex == "1")
                { WechatSex = EM_WechatSex.Male; }
                if (mSex == "0")
                { WechatSex = EM_WechatSex.Female; }

            }
        }

        private string mProvince;
        public string province
        {
            get { return mProvince; }
            set { mProvince = value; }
        }

        private string mCountry;
        public string country
        {
            get { return mCountry; }
            set { mCountry = value; }
        }
        private string mCity;
        public string city
        {
            get { return mCity; }
            set { mCity = value; }
        }

        public enum EM_WechatSex
        {
            Unknow = 0,
            Male, Female
        }

        public long bindUserId;

    }
}
