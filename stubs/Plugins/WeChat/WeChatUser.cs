// Stand-in for WeChat's sign-in service: a WeChat user as the service knows him, with the tokens
// it last gave out for him.
namespace WeChat
{
    public class WeChatUser
    {
        public string OpenId;
        public string NickName;
        public string AccessToken;
        public string RefreshToken;

        public WeChatUser(string openId, string nickName)
        {
            OpenId = openId;
            NickName = nickName;
        }
    }
}
