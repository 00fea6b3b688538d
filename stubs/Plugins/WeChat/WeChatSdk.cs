// Stand-in for the phone's native plugin with WeChat's SDK: WeChat counts as installed while a
// user is signed in to it, and its login hands a one-time code from the sign-in service to the
// game's callback object by name, as the JSON the game's LoginWechatSDKInfo reads. A share to a
// chat or the moments is taken while a user is signed in, and its result goes back to the game's
// callback object as the JSON of the platform shared to and WeChat's error code (0, shared).
using UnityEngine;

namespace WeChat
{
    public static class WeChatSdk
    {
        /// <summary>
        /// The login type the game reads for WeChat (EM_LoginType3rd.ByWeChat).
        /// </summary>
        private const int LOGIN_TYPE_WECHAT = 200;

        public static bool IsInstalled
        {
            get { return WeChatService.IsSignedIn; }
        }

        public static void Login(string objName, string callBack)
        {
            string code = WeChatService.Authorize();
            GameObject target = GameObject.Find(objName);
            if (code == null || target == null)
            {
                return;
            }
            target.SendMessage(callBack, string.Format("{{\"loginType\":{0},\"errCode\":0,\"code\":\"{1}\"}}", LOGIN_TYPE_WECHAT, code), SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Shares a web page to the platform the game names (its number); nothing is shared, and
        /// no result comes back, while nobody is signed in.
        /// </summary>
        public static void ShareWebpage(string objName, string callBack, int platform)
        {
            GameObject target = GameObject.Find(objName);
            if (!WeChatService.IsSignedIn || target == null)
            {
                return;
            }
            target.SendMessage(callBack, string.Format("{{\"platform\":{0},\"errCode\":0}}", platform), SendMessageOptions.DontRequireReceiver);
        }
    }
}
