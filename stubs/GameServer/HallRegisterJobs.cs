// Stand-in for the game's register server: a new account registered before login, by the
// machine-number registration (WRServer_Reg_Req) and the new-game registration
// (WRServer_NewGameReg_Req), with the name, nickname, password and head the request carries;
// a name already taken is refused.
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const int NAME_LEN = 33;

        /// <summary>
        /// The register server's registration requests.
        /// </summary>
        private bool handleRegister(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            BasePacker answer;
            if (isRequest<WRServer_Reg_Req>(idMain, idSub))
            {
                answer = answerReg(unpack<WRServer_Reg_Req>(body));
            }
            else if (isRequest<WRServer_NewGameReg_Req>(idMain, idSub))
            {
                answer = answerNewGameReg(body);
            }
            else
            {
                return false;
            }
            sendAnswer(stream, answer);
            return true;
        }

        private WRServer_Reg_Resp answerReg(WRServer_Reg_Req req)
        {
            WRServer_Reg_Resp resp = new WRServer_Reg_Resp();
            HallAccount account;
            resp.FailInfo = register(req.loginName, req.nickName, req.password, req.logoIndex, out account);
            resp.LoginName = req.loginName;
            resp.NickName = req.nickName;
            resp.iRes = account == null ? 1 : 0;
            if (account != null)
            {
                resp.userId = account.UserId;
                resp.PswMD5 = MD5Helper.GetMD5Str(account.Password);
                resp.IsBoundMachineNumber = req.machineNumber.Length > 0;
            }
            return resp;
        }

        /// <summary>
        /// WRServer_NewGameReg_Req body: 33 login name, 33 nickname, 33 password, u8 head, u8 sex,
        /// then the rest the stand-in keeps nothing of.
        /// </summary>
        private NewGameRegAnswer answerNewGameReg(byte[] body)
        {
            string name = Utils.Utf8BytesToUtf8String(body, 0, NAME_LEN);
            string nickName = Utils.Utf8BytesToUtf8String(body, NAME_LEN, NAME_LEN);
            string password = Utils.Utf8BytesToUtf8String(body, 2 * NAME_LEN, NAME_LEN);
            byte logo = body[3 * NAME_LEN];
            bool sex = body[3 * NAME_LEN + 1] != 0;
            HallAccount account;
            string failInfo = register(name, nickName, password, logo, out account);
            return new NewGameRegAnswer(account, name, nickName, sex, failInfo);
        }

        /// <summary>
        /// Makes the account when the name is free and returns an empty text; else the reason
        /// it is refused.
        /// </summary>
        private string register(string name, string nickName, string password, byte logo, out HallAccount account)
        {
            account = null;
            lock (mSessions)
            {
                if (mAccounts.ContainsKey(name))
                {
                    log("register {0}: taken", name);
                    return "账号已被注册";
                }
                uint userId = 1;
                foreach (HallAccount each in mAccounts.Values)
                {
                    if (each.UserId >= userId)
                    {
                        userId = each.UserId + 1;
                    }
                }
                account = new HallAccount(name, password, userId, nickName.Length > 0 ? nickName : null);
                mAccounts[name] = account;
                mAccounts[userId.ToString()] = account;
            }
            HallStateOf(account.UserId).Logo = logo;
            log("register {0}: user {1}", name, account.UserId);
            return "";
        }

        /// <summary>
        /// The new-game registration reply, given the packing side the client never needs.
        /// </summary>
        private class NewGameRegAnswer : WRServer_NewGameReg_Resp
        {
            private readonly byte[] mLoginName = new byte[NAME_LEN];
            private readonly byte[] mNickName = new byte[NAME_LEN];

            public NewGameRegAnswer(HallAccount account, string name, string nickName, bool sex, string failInfo)
            {
                res = (int)(account == null ? _RES.Fail : _RES.Success);
                Utils.Utf8StringToUtf8Bytes(failInfo).CopyTo(strFailInfo, 0);
                this.sex = sex;
                reqUser = account == null ? 0 : account.UserId;
                Utils.Utf8StringToUtf8Bytes(name).CopyTo(mLoginName, 0);
                Utils.Utf8StringToUtf8Bytes(nickName).CopyTo(mNickName, 0);
            }

            protected override void packMsgBody()
            {
                packField(res);
                packField(strFailInfo);
                packField(sex);
                packField(reqUser);
                packField(mLoginName);
                packField(mNickName);
                packField(new byte[128]);
                packField(new byte[256]);
                packField(userData0);
                packField(userData1);
                packField(userData2);
                packField(userData3);
            }
        }
    }
}
