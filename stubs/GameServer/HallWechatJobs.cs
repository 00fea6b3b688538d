// Stand-in for the game's hall server: the WeChat jobs. A WeChat login (4,10) brings a one-time
// code or a token the WeChat stand-in's sign-in service turns into an open id, and logs in the
// account that open id is bound to; the JSON bind request (3) binds the signed-in account to the
// open id of its code (so its logins have third-party login type 200), the bind code request (4)
// answers from the account's binding.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;
using WeChat;

namespace GameServer
{
    public partial class HallServer
    {
        /// <summary>
        /// WeChat open id to the user id of the account it is bound to.
        /// </summary>
        private readonly Dictionary<string, uint> mWechatAccounts = new Dictionary<string, uint>();
        private readonly Random mBindCodeRandom = new Random();

        /// <summary>
        /// What an account gets when it is first bound to WeChat.
        /// </summary>
        public int WechatBindGold = 2000;
        public int WechatBindCoupons = 0;

        /// <summary>
        /// Binds the account to the open id, in place of any account it was bound to before.
        /// </summary>
        public void BindWechat(uint userId, string openId)
        {
            lock (mWechatAccounts)
            {
                foreach (string old in mWechatAccounts.Where(b => b.Value == userId).Select(b => b.Key).ToList())
                {
                    mWechatAccounts.Remove(old);
                }
                mWechatAccounts[openId] = userId;
            }
        }

        /// <summary>
        /// The third-party login type of the account's login data: WeChat's when it is bound.
        /// </summary>
        private ushort thirdLoginType(HallAccount account)
        {
            lock (mWechatAccounts)
            {
                return mWechatAccounts.ContainsValue(account.UserId) ? (ushort)EM_LoginType3rd.ByWeChat : (ushort)0;
            }
        }

        private HallAccount wechatAccount(string openId)
        {
            uint userId;
            lock (mWechatAccounts)
            {
                if (!mWechatAccounts.TryGetValue(openId, out userId))
                {
                    return null;
                }
            }
            HallAccount account;
            lock (mSessions)
            {
                return mAccounts.TryGetValue(userId.ToString(), out account) ? account : null;
            }
        }

        /// <summary>
        /// With byFlag 1 the client sends WeChat's one-time code, else its access token (with the
        /// refresh token and open id); a code or token the sign-in service does not know fails
        /// the third-party check, an open id bound to no account needs registering.
        /// </summary>
        private bool handleWechatLogin(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            if (idMain != Msg.WPMain || idSub != Msg.WPServer_Login_3rdParty)
            {
                return false;
            }
            ThirdLoginRequest req = new ThirdLoginRequest();
            req.Unpack(body, body.Length, 0);
            if (req.LoginType3rd != EM_LoginType3rd.ByWeChat)
            {
                return false;
            }
            WeChatUser user = req.byFlag == 1 ? WeChatService.Exchange(req.CommonInput) : WeChatService.UserOfToken(req.CommonInput);
            HallAccount account = user == null ? null : wechatAccount(user.OpenId);

            WPServer_Login_Ret ret = new WPServer_Login_Ret();
            if (user == null)
            {
                ret.iRes = (int)WPServer_Login_Ret._RES.OTHER_BIT_ERROR;
                ret.dwRetVal = (uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_3RDPARTY_CHECK_ERROR;
                ret.FailInfo = "wechat check failed";
            }
            else if (account == null)
            {
                ret.iRes = (int)WPServer_Login_Ret._RES.PTUSER_NEED_REGISTER;
                ret.dwRetVal = (uint)WPServer_Login_Ret._RES2.MS_LOGIN_FAIL_NEED_REGISTER;
                ret.FailInfo = "wechat not bound";
            }
            lock (mSessions)
            {
                if (account != null)
                {
                    mSessions[stream] = account;
                }
                else
                {
                    mSessions.Remove(stream);
                }
            }
            log("wechat login {0}: {1}", user == null ? "?" : user.OpenId, ret.iRes);

            if (ret.iRes == 0)
            {
                send(stream, Msg.WPServer_GameListRet, gameListAnswer().ToBytes());
            }
            send(stream, Msg.WPServer_ServerListRet, (ret.iRes == 0 ? serverListAnswer() : new ServerListAnswer(new List<HallRoom>(), 0, 0)).ToBytes());
            send(stream, Msg.WPServer_Login_Ret, ret.ToBytes());
            if (ret.iRes == 0)
            {
                send(stream, Msg.WPServer_Login_UserData, loginUserData(account));
                Json_BindWechatResp data = new Json_BindWechatResp();
                data.Data = wechatData(user, account.UserId);
                sendAnswer(stream, new ThirdPartyDataAnswer(JsonUtils.ToJson(data)));
                sendServerListEx(stream);
                sendCutUserReturn(stream, account);
                replaceSessions(stream, account);
            }
            return true;
        }

        private static Json_BindWechatRespData wechatData(WeChatUser user, uint userId)
        {
            Json_BindWechatRespData data = new Json_BindWechatRespData();
            data.Tokens = new WechatTokens { openId = user.OpenId, access_token = user.AccessToken, refresh_token = user.RefreshToken };
            data.UserInfos = new WechatUserInfos { nickName = user.NickName, bindUserId = userId };
            return data;
        }

        private void answerWechatJson(NetworkStream stream, HallAccount account, EM_JsonReqMsgType type, string json)
        {
            if (type == EM_JsonReqMsgType.WechatBindCode)
            {
                sendJson(stream, EM_JsonMsgType.WechatBindCodeResp, wechatBindCode(account));
                return;
            }
            Json_BindWechatResp resp = bindWechat(account, JsonUtils.ToObject<Json_Req_BindWechat>(json));
            sendJson(stream, EM_JsonMsgType.BindWechatResp, resp);
            if (resp.Success && (resp.Data.Rewards.GoldNum != 0 || resp.Data.Rewards.CouponNum != 0))
            {
                sendWealth(stream, account, resp.Data.Rewards.GoldNum, resp.Data.Rewards.CouponNum);
            }
        }

        /// <summary>
        /// Flag 2 confirms a bind with the tokens of an earlier answer, else the code is WeChat's
        /// one-time code. An open id bound to another account is answered -1002 with its tokens
        /// and that account, until the player confirms; the bound account takes the WeChat nick
        /// name, and the reward is paid when it was bound to no WeChat before.
        /// </summary>
        private Json_BindWechatResp bindWechat(HallAccount account, Json_Req_BindWechat req)
        {
            Json_BindWechatResp resp = new Json_BindWechatResp();
            WeChatUser user = null;
            if (req != null)
            {
                user = req.Flag == 2 ? WeChatService.UserOfToken(req.Tokens == null ? null : req.Tokens.access_token) : WeChatService.Exchange(req.Code);
            }
            if (user == null)
            {
                resp.Status = -1001;
                resp.ErrorStr = "微信授权已失效，请重试";
                return resp;
            }
            bool wasBound;
            lock (mWechatAccounts)
            {
                uint boundTo;
                if (mWechatAccounts.TryGetValue(user.OpenId, out boundTo) && boundTo != account.UserId && req.Flag != 2)
                {
                    resp.Status = -1002;
                    resp.ErrorStr = "该微信已绑定其他账号";
                    resp.Data = wechatData(user, boundTo);
                    return resp;
                }
                wasBound = mWechatAccounts.ContainsValue(account.UserId);
            }
            BindWechat(account.UserId, user.OpenId);
            resp.Data = wechatData(user, account.UserId);
            resp.Data.Rewards = new WechatBindRewards();
            if (!wasBound)
            {
                resp.Data.Rewards.GoldNum = WechatBindGold;
                resp.Data.Rewards.CouponNum = WechatBindCoupons;
            }
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                state.Coupons += resp.Data.Rewards.CouponNum;
            }
            lock (account)
            {
                account.NickName = user.NickName;
                account.Money += resp.Data.Rewards.GoldNum;
            }
            log("wechat bind {0}: {1}", account.UserId, user.OpenId);
            return resp;
        }

        /// <summary>
        /// The client takes any status but 0 as a bind code given; a bound account gets none.
        /// </summary>
        private Json_GetWechatBindCodeResp wechatBindCode(HallAccount account)
        {
            Json_GetWechatBindCodeResp resp = new Json_GetWechatBindCodeResp();
            if (thirdLoginType(account) == (ushort)EM_LoginType3rd.ByWeChat)
            {
                resp.ErrorStr = "已绑定微信";
                return resp;
            }
            resp.Status = 1;
            lock (mBindCodeRandom)
            {
                resp.Code = mBindCodeRandom.Next(100000, 1000000).ToString();
            }
            return resp;
        }
    }
}
