// Stand-in for the game's hall and register servers: the account-security jobs (a check code sent
// to a phone, binding the phone, resetting the password with the code, on the hall after login and
// on the register server before it), answered from each account's password and bound mobile.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const byte BIND_DONE_OPS = (byte)(EM_BIND_TYPE.enBind | EM_BIND_TYPE.enChangeBind | EM_BIND_TYPE.enUnBind);

        private readonly Dictionary<string, string> mCheckCodes = new Dictionary<string, string>();
        private readonly Random mCodeRandom = new Random();

        /// <summary>
        /// The check code last sent to the mobile for the account, as the message to the phone
        /// carries it; null when none is waiting.
        /// </summary>
        public string CheckCodeSentTo(uint userId, string mobile)
        {
            string code;
            lock (mCheckCodes)
            {
                return mCheckCodes.TryGetValue(userId + ":" + mobile, out code) ? code : null;
            }
        }

        /// <summary>
        /// The hall's account-security requests of a logged-in connection.
        /// </summary>
        private bool handleAccountSecurity(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            BasePacker answer;
            if (isRequest<WPServer_Bind_Mobile_Req>(idMain, idSub))
            {
                answer = answerBindMobile(account, body);
            }
            else if (isRequest<WPServer_New_Bind_Mobile_Req>(idMain, idSub))
            {
                answer = answerNewBindMobile(account, unpack<WPServer_New_Bind_Mobile_Req>(body));
            }
            else if (isRequest<WPServer_Mobile_Reset_Psw_Req>(idMain, idSub))
            {
                WPServer_Mobile_Reset_Psw_Req req = unpack<WPServer_Mobile_Reset_Psw_Req>(body);
                answer = resetPassword(req.userID, req.password, req.phoneNumber, req.checkCode, new WPServer_Mobile_Reset_Psw_Resp());
            }
            else
            {
                return false;
            }
            sendAnswer(stream, answer);
            return true;
        }

        /// <summary>
        /// The register server's requests, sent before login: a check code to the account's bound
        /// mobile, and the password reset with it.
        /// </summary>
        private bool handleRegisterSecurity(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            BasePacker answer;
            if (isRequest<WRServer_Mobile_CheckCode_Req>(idMain, idSub))
            {
                answer = answerMobileCheckCode(unpack<WRServer_Mobile_CheckCode_Req>(body));
            }
            else if (isRequest<WRServer_Mobile_Reset_Psw_Req>(idMain, idSub))
            {
                WRServer_Mobile_Reset_Psw_Req req = unpack<WRServer_Mobile_Reset_Psw_Req>(body);
                answer = resetPassword(req.userID, req.password, req.phoneNumber, req.checkCode, new WRServer_Mobile_Reset_Psw_Resp());
            }
            else
            {
                return false;
            }
            sendAnswer(stream, answer);
            return true;
        }

        /// <summary>
        /// WPServer_Bind_Mobile_Req body: u8 op, u32 user id, 16 mobile, 16 old mobile, 16 code. A
        /// code request sends a code to the mobile (the reply's op drops the binding it asks for,
        /// which waits for the code); a code check binds, changes or clears the mobile.
        /// </summary>
        private BindMobileAnswer answerBindMobile(HallAccount account, byte[] body)
        {
            byte op = body[0];
            string mobile = Utils.Utf8BytesToUtf8String(body, 5, 16);
            string code = Utils.Utf8BytesToUtf8String(body, 37, 16);
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                string old = state.Mobile;
                if ((op & (byte)EM_BIND_TYPE.enGetVerifyCode) != 0)
                {
                    sendCheckCode(account, mobile);
                    return new BindMobileAnswer(true, account.UserId, (byte)(op & ~BIND_DONE_OPS), old.Length > 0, old, mobile, "验证码已发送");
                }
                if ((op & (byte)EM_BIND_TYPE.enChkVerifyCode) == 0 || !takeCheckCode(account, mobile, code))
                {
                    return new BindMobileAnswer(false, account.UserId, op, old.Length > 0, old, mobile, "验证码错误");
                }
                if ((op & (byte)EM_BIND_TYPE.enUnBind) != 0)
                {
                    state.Mobile = "";
                }
                else if ((op & (byte)(EM_BIND_TYPE.enBind | EM_BIND_TYPE.enChangeBind)) != 0)
                {
                    state.Mobile = mobile;
                }
                log("bind mobile {0}: op {1}, mobile {2}", account.UserId, op, state.Mobile);
                return new BindMobileAnswer(true, account.UserId, op, state.Mobile.Length > 0, old, mobile, "");
            }
        }

        /// <summary>
        /// Binds the mobile the code was sent to, given the account's password.
        /// </summary>
        private WPServer_New_Bind_Mobile_Resp answerNewBindMobile(HallAccount account, WPServer_New_Bind_Mobile_Req req)
        {
            WPServer_New_Bind_Mobile_Resp resp = new WPServer_New_Bind_Mobile_Resp();
            resp.iRes = 1;
            if (req.password != account.Password && req.password != MD5Helper.GetMD5Str(account.Password))
            {
                resp.FailInfo = "密码错误";
            }
            else if (!takeCheckCode(account, req.phoneNumber, req.checkCode))
            {
                resp.FailInfo = "验证码错误";
            }
            else
            {
                HallUserState state = HallStateOf(account.UserId);
                lock (state)
                {
                    state.Mobile = req.phoneNumber;
                }
                resp.iRes = 0;
            }
            log("new bind mobile {0}: {1} {2}", account.UserId, req.phoneNumber, resp.Success ? "ok" : resp.FailInfo);
            return resp;
        }

        /// <summary>
        /// A code for the account named, sent only to the mobile bound to it.
        /// </summary>
        private WRServer_Mobile_CheckCode_Resp answerMobileCheckCode(WRServer_Mobile_CheckCode_Req req)
        {
            HallAccount account;
            lock (mSessions)
            {
                if (!mAccounts.TryGetValue(req.loginName, out account))
                {
                    return new WRServer_Mobile_CheckCode_Resp(false, 0, "账号不存在");
                }
            }
            if (!mobileBound(account, req.mobileNumber))
            {
                return new WRServer_Mobile_CheckCode_Resp(false, account.UserId, "手机号与账号绑定的不符");
            }
            sendCheckCode(account, req.mobileNumber);
            return new WRServer_Mobile_CheckCode_Resp(true, account.UserId);
        }

        /// <summary>
        /// Sets the new password when the mobile is the account's bound one and the code is the
        /// one sent to it; the reply carries the new password's MD5 the client logs in with.
        /// </summary>
        private WPServer_Mobile_Reset_Psw_Resp resetPassword(uint userId, string password, string mobile, string code, WPServer_Mobile_Reset_Psw_Resp resp)
        {
            HallAccount account;
            resp.iRes = 1;
            lock (mSessions)
            {
                mAccounts.TryGetValue(userId.ToString(), out account);
            }
            if (account == null)
            {
                resp.FailInfo = "账号不存在";
            }
            else if (!mobileBound(account, mobile))
            {
                resp.FailInfo = "手机号与账号绑定的不符";
            }
            else if (!takeCheckCode(account, mobile, code))
            {
                resp.FailInfo = "验证码错误";
            }
            else
            {
                lock (account)
                {
                    account.Password = password;
                }
                resp.iRes = 0;
                resp.PswMD5 = MD5Helper.GetMD5Str(password);
            }
            log("reset password {0} by {1}: {2}", userId, mobile, resp.Success ? "ok" : resp.FailInfo);
            return resp;
        }

        private bool mobileBound(HallAccount account, string mobile)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                return state.Mobile.Length > 0 && state.Mobile == mobile;
            }
        }

        private void sendCheckCode(HallAccount account, string mobile)
        {
            lock (mCheckCodes)
            {
                mCheckCodes[account.UserId + ":" + mobile] = mCodeRandom.Next(1000000).ToString("D6");
            }
            log("check code sent to {0} for {1}", mobile, account.UserId);
        }

        /// <summary>
        /// True when the code is the one sent to the mobile for the account; it is then used up.
        /// </summary>
        private bool takeCheckCode(HallAccount account, string mobile, string code)
        {
            string key = account.UserId + ":" + mobile;
            string sent;
            lock (mCheckCodes)
            {
                if (code.Length == 0 || !mCheckCodes.TryGetValue(key, out sent) || sent != code)
                {
                    return false;
                }
                mCheckCodes.Remove(key);
                return true;
            }
        }
    }
}
