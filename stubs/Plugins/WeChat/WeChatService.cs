// Stand-in for WeChat's sign-in service: the user signed in to WeChat on the phone, the one-time
// codes a login hands to the game, and the exchange of a code for the user's open id and tokens
// (what the game's server asks the service for). Nobody is signed in until a test's own call
// signs a user in.
using System;
using System.Collections.Generic;

namespace WeChat
{
    public static class WeChatService
    {
        private static readonly object sLock = new object();
        private static readonly Dictionary<string, WeChatUser> sCodes = new Dictionary<string, WeChatUser>();
        private static readonly Dictionary<string, WeChatUser> sTokens = new Dictionary<string, WeChatUser>();
        private static WeChatUser sSignedIn;

        public static bool IsSignedIn
        {
            get
            {
                lock (sLock)
                {
                    return sSignedIn != null;
                }
            }
        }

        public static void SignIn(string openId, string nickName)
        {
            lock (sLock)
            {
                sSignedIn = new WeChatUser(openId, nickName);
            }
        }

        public static void SignOut()
        {
            lock (sLock)
            {
                sSignedIn = null;
            }
        }

        /// <summary>
        /// A new one-time code for the signed-in user, or null when nobody is signed in.
        /// </summary>
        public static string Authorize()
        {
            lock (sLock)
            {
                if (sSignedIn == null)
                {
                    return null;
                }
                string code = Guid.NewGuid().ToString("N");
                sCodes[code] = sSignedIn;
                return code;
            }
        }

        /// <summary>
        /// The user a code was given for, with new tokens; a code is taken once, an unknown or
        /// used code gives null.
        /// </summary>
        public static WeChatUser Exchange(string code)
        {
            lock (sLock)
            {
                WeChatUser user;
                if (code == null || !sCodes.TryGetValue(code, out user))
                {
                    return null;
                }
                sCodes.Remove(code);
                if (user.AccessToken != null)
                {
                    sTokens.Remove(user.AccessToken);
                }
                user.AccessToken = Guid.NewGuid().ToString("N");
                user.RefreshToken = Guid.NewGuid().ToString("N");
                sTokens[user.AccessToken] = user;
                return user;
            }
        }

        /// <summary>
        /// The user an access token was given to, or null.
        /// </summary>
        public static WeChatUser UserOfToken(string accessToken)
        {
            lock (sLock)
            {
                WeChatUser user;
                return accessToken != null && sTokens.TryGetValue(accessToken, out user) ? user : null;
            }
        }
    }
}
