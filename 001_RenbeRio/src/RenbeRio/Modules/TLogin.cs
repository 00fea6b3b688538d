/*
 * Holds the login parameters shared across the login flow as a singleton. Load fills LoginInfos
 * with defaults and, when the last login used WeChat, switches to third-party login with the saved
 * WeChat tokens. Load also creates empty default accounts for id and name login. InitWithParams
 * writes the entered credentials into the singleton's LoginInfos, and Success and FailInfo hold
 * the outcome that ToString reports.
 */
using Eldeto.Common;
using RenbeRio.Helper;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class TLogin : TSingleton<TLogin>
    {
        public ushort GameId = Pub.GAME_ID;

        public Dictionary<EM_LoginAccountType, DefaultAccountInfo> DefaultAccount;

        //是否是旧服利用登录码登录
        public bool IsLoginWithCode;
        public string Code;
        //Code是否是手机Code
        public bool IsMobileCode;

        public bool Success;
        public string FailInfo;

        public bool LoginWithThirdLoginInterface = false;

        public bool IsCurWechatLogin;

        public EM_LoginType3rd CurLoginType3rd;
        public LoginInfo LoginInfos;
        public ThirdLoginInfo ThirdLoginInfos;

        public TLogin() : base()
        {
            // Load runs here, so the WeChat state is read when the instance is first built.
            this.Load();
        }

        public override void Load()
        {
            LoginInfos = new LoginInfo()
            {
                IsRealDevice = !HelperPlatform.IsEmulator(),
                IsAbnormalAccount = false,
                IsVisitor = false,
                ClientMsgVersion = 20160701u,
                Password = string.Empty,
                PasswordMd5 = string.Empty,
                UserId = 0u,
                UserName = string.Empty,
                LoginCode = string.Empty
            };
            // The third-party flags are set only in this branch and are never reset when it is not
            // taken.
            if(LoginModel.Singleton.IsLastWeChatLogin)
            {
                IsCurWechatLogin = true;
                CurLoginType3rd = LoginModel.Singleton.ThirdLoginType;
                LoginWithThirdLoginInterface = true;
                PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin = true;
                // Builds the WeChat login data from the local client message version and the
                // emulator check, then attaches the stored open id and tokens.
                var info = WeChatLoginInfo.Create((uint)RenbeRio.Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
                info.UpdateToken(LoginModel.Singleton.WeChat_OpenId, LoginModel.Singleton.WeChat_AccessToken, LoginModel.Singleton.WeChat_RefreshToken);
                ThirdLoginInfos = info;
            }

            // Both entries start with an empty account and password, so HasAccount is false until
            // Update fills them.
            DefaultAccount = new Dictionary<EM_LoginAccountType, DefaultAccountInfo>()
            {
                {EM_LoginAccountType.Id,new DefaultAccountInfo(EM_LoginAccountType.Id,string.Empty,string.Empty) },
                {EM_LoginAccountType.Name,new DefaultAccountInfo(EM_LoginAccountType.Name,string.Empty,string.Empty) },
            };
        }

        public class DefaultAccountInfo
        {
            public EM_LoginAccountType LoginType;
            public string Account;
            public string Password;
            public DefaultAccountInfo(EM_LoginAccountType type, string id, string psw)
            {
                LoginType = type;
                Account = id;
                Password = psw;

            }
            public void Update(string id, string psw)
            {
                Account = id;
                Password = psw;
            }
            /// <summary>
            /// True only when both the account and the password are non-empty.
            /// </summary>
            public bool HasAccount
            {
                get { return !string.IsNullOrEmpty(Account) && !string.IsNullOrEmpty(Password); }
            }
        }

        /// <summary>
        /// Mutates and returns the singleton instead of creating a new instance. PswEncrypted
        /// becomes true exactly when a non-empty hash is given.
        /// </summary>
        public static TLogin InitWithParams(string account, string password, string pswMd5)
        {
            TLogin lg = Singleton;
            lg.LoginInfos.UserName = account;
            lg.LoginInfos.Password = password;
            lg.LoginInfos.PasswordMd5 = pswMd5;
            lg.LoginInfos.PswEncrypted = !string.IsNullOrEmpty(pswMd5);
            return lg;
        }


        /// <summary>
        /// Shows V on success with no failure text, or X followed by FailInfo.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: name={1}, password={2}, gameId={3}, [{4}: {5}]", base.ToString(), LoginInfos.UserName, LoginInfos.Password, GameId, Success ? "V" : "X", Success ? string.Empty : FailInfo);
        }
    }
}
