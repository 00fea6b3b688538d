/*
 * Keeps login state for the login screen: a per-type list of remembered accounts, the chosen login
 * type, and WeChat tokens and flags, all kept through ObscuredPrefs. The private constructor runs
 * once for the static Singleton, loads both account lists from prefs, and only then derives
 * LoginViewTypes from them. AddAccountInfo and RemoveAccountInfo change a list in memory, re-sort
 * it newest-first, write the whole list back as one string and refresh LoginViewTypes, so the
 * dictionary, the stored string and the view types stay in step. Most other properties read or
 * write prefs on every access, with no caching.
 */
using Eldeto.Common;
using RenbeRio.Helper;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


namespace RenbeRio.Modules
{
    public class LoginModel : BaseModel
    {

        /// <summary>
        /// These strings are the pref keys on the device; renaming any of them leaves values
        /// already saved under the old key unreachable.
        /// </summary>
        private const string KEY_USERID = "LoginModel.UserID";

        private const string KEY_ACCOUNT = "LoginModel.Account";

        /// <summary>
        /// 所有登录方式都能用到的密码存储 key
        /// </summary>
        private const string KEY_PASSWORD = "LoginModel.Password";

        private const string KEY_NICKNAME = "LoginModel.Nickname";

        private const string KEY_PSW_MD5 = "LoginModel.PswMd5";

        private const string KEY_LOGIN_TYPE = "LoginModel.IsLoginWithId";

        /// <summary>
        /// 公用登录方式，Account/Id
        /// </summary>
        private const string KEY_COMMON_LOGIN_TYPE = "LoginModel.LoginType";

        /// <summary>
        /// 登录账号记录的key
        /// </summary>
        private const string KEY_ACCOUNTS_RECORD = "LoginModel.LoginAccountsRecord";

        //本地记录的最后一次id 方式的登录记录
        private const string KEY_ACCOUNTS_RECORD_ID = "LoginModel.LoginAccountsRecord.Id";

        private const string KEY_WECHAT_ACCESS_TOKEN = "KEY.Wechat_access_token";

        private const string KEY_WECHAT_REFRESH_TOKEN = "KEY.Wechat_refresh_token";

        private const string KEY_WECHAT_OPENID = "KEY.Wechat_openid";

        private const string KEY_WECHAT_FIRST_LOGIN = "KEY.Wechat_first_login";

        private const string KEY_THIRD_LOGIN_TYPE = "KEY.third_login_type";

        private const string KEY_LAST_IS_THIRD_LOGIN = "KEY.last_is_third_login";

        #region common

        /// <summary>
        /// [Login Scene] 记录场景第一次加载
        /// </summary>
        public bool IsFirstInLoadingScene = true;//记录场景第一次加载

        /// <summary>
        /// Held in memory only; unlike most settings here, it is not written to prefs.
        /// </summary>
        public Helper.EM_ReturnToLoginType ReturnToLoginType { get;  set; }


        private LoginModel()
        {
            // Records must be loaded before RefreshLoginViewType runs, or both view types would
            // read NoAccoutRecord even when saved accounts exist.
            GetAccountsRecordFromLocal();

            RefreshLoginViewType();

        }

        #endregion

        #region Account Records 登录界面展示的账号记录

        /// <summary>
        /// One remembered login: the account or id as typed, its password and the login time in
        /// ticks, ordered newest first by CompareTo.
        /// </summary>
        public class AccountInfo : IComparable<AccountInfo>
        {
            public AccountInfo(long loginTimeTicks, string account, string password)
            {
                this.LoginTimeTicks = loginTimeTicks;

                this.UserId = account;

                this.UserPassword = password;
            }

            public long LoginTimeTicks { get; private set; }

            public string UserId { get; private set; }

            public string UserPassword { get; private set; }

            public void UpdateAccountInfo(long loginTimeTicks, string account, string password)
            {
                this.LoginTimeTicks = loginTimeTicks;

                this.UserId = account;

                this.UserPassword = password;
            }

            /// <summary>
            /// Used when the same account logs in again, so the stored UserId keeps its original
            /// casing.
            /// </summary>
            public void UpdateAccountInfo(long loginTimeTicks, string password)
            {
                this.LoginTimeTicks = loginTimeTicks;

                this.UserPassword = password;
            }

            //递减排序
            public int CompareTo(AccountInfo other)
            {
                // Comparing other to this reverses the order, so larger ticks sort first; e.g.
                // entries with ticks 300 and 100 sort as 300, 100. Equal ticks return 0, and
                // List.Sort is unstable, so such entries may swap places.
                int resule = other.LoginTimeTicks.CompareTo(LoginTimeTicks);

                if (resule != 0) return resule;

                return 0; //相等
            }

        }

        //Eldeto.Common.EM_LoginAccountType： 0： Account ； 1： Id
        //记录已登录过账号信息的字典，登录模块Id，Account两种登录方式下共享账号信息。

        private Dictionary<EM_LoginAccountType, List<AccountInfo>> mLoginAccountInfoDic = new Dictionary<EM_LoginAccountType, List<AccountInfo>>();


        //更新本地数据
        private void UpdateAccountsRecordToLocal(EM_LoginAccountType type, List<AccountInfo> infos)
        {
            // Builds "id,password,ticks" per entry joined by ';', e.g. "a,p1,300;b,p2,100"; an
            // empty list writes an empty string, which GetAccountsRecordFromLocal treats as no
            // record.
            string result = string.Empty;

            //最多保存五个
            if (infos.Count > 0)
            {
                StringBuilder resultdSB = new StringBuilder();

                for (int i = 0; i < infos.Count; i++)
                {
                    AccountInfo info = infos[i];

                    resultdSB.Append(info.UserId);

                    resultdSB.Append(",");

                    resultdSB.Append(info.UserPassword);

                    resultdSB.Append(",");

                    resultdSB.Append(info.LoginTimeTicks);

                    if (i != infos.Count - 1)
                    {
                        resultdSB.Append(";");
                    }
                }

                result = resultdSB.ToString();
            }

            // Only Name and Id have a key, so for any other type the string is built but not
            // saved.
            switch (type)
            {
                case EM_LoginAccountType.Name:

                    ObscuredPrefs.SetString(KEY_ACCOUNTS_RECORD, result);

                    break;
                case EM_LoginAccountType.Id:

                    ObscuredPrefs.SetString(KEY_ACCOUNTS_RECORD_ID, result);

                    break;
            }
        }

        private void GetAccountsRecordFromLocal()
        {
            // Each call leaves the dictionary untouched for a type with no stored key or an empty
            // stored string.
            GetAccountsRecordFromLocal(EM_LoginAccountType.Name);

            GetAccountsRecordFromLocal(EM_LoginAccountType.Id);
        }

        //读取本地存储的账号信息记录
        private void GetAccountsRecordFromLocal(EM_LoginAccountType type)
        {
            // For a type other than Name or Id, result stays empty; the split then yields one
            // empty part that fails parsing, so an empty list is stored for that type.
            string result = string.Empty;

            //Account
            switch (type)
            {
                case EM_LoginAccountType.Name:

                    if (!ObscuredPrefs.HasKey(KEY_ACCOUNTS_RECORD))
                    {
                        return;
                    }

                    result = ObscuredPrefs.GetString(KEY_ACCOUNTS_RECORD);

                    if (string.IsNullOrEmpty(result)) return;

                    break;
                case EM_LoginAccountType.Id:

                    if (!ObscuredPrefs.HasKey(KEY_ACCOUNTS_RECORD_ID))
                    {
                        return;
                    }

                    result = ObscuredPrefs.GetString(KEY_ACCOUNTS_RECORD_ID);

                    if (string.IsNullOrEmpty(result)) return;

                    break;
            }

            List<AccountInfo> infos;

            mLoginAccountInfoDic.TryGetValue(type, out infos);

            if (infos == null)
            {
                infos = new List<AccountInfo>();
            }

            // Clearing reuses the existing list object, so callers holding it through
            // LoginAccountRecords see the reloaded entries.
            infos.Clear();

            mLoginAccountInfoDic[type] = infos;

            string[] partInfos = result.Split(';');

            string[] parms = null;

            foreach (string str in partInfos)
            {
                parms = str.Split(',');

                long ticks;

                // The first field is the account and the last is the ticks; entries with fewer
                // than three fields or a non-numeric last field are skipped. The list is not
                // re-sorted here and keeps the saved order, which was sorted when written.
                if (parms.Length < 3 || !long.TryParse(parms[parms.Length - 1], out ticks)) continue;

                // Middle fields are rejoined with commas, so a password containing commas
                // survives; e.g. "bob,a,b,637" gives account "bob", password "a,b", ticks 637.
                AccountInfo info = new AccountInfo(ticks, parms[0], string.Join(",", parms, 1, parms.Length - 2));

                infos.Add(info);
            }

        }

        //设置本地配置账户表
        //account  
        //password
        //time
        public void AddAccountInfo(EM_LoginAccountType type, long loginTimeTicks, string account, string password)
        {

            List<AccountInfo> infos;

            mLoginAccountInfoDic.TryGetValue(type, out infos);

            if (infos == null)
            {
                infos = new List<AccountInfo>();
            }

            // Stores the list back so a type seen for the first time gets an entry in the
            // dictionary.
            mLoginAccountInfoDic[type] = infos;

            for (int i = 0; i < infos.Count; i++)
            {
                // Matching ignores case through ToLower; only the first match is updated, and the
                // method returns before any eviction.
                if (infos[i].UserId.ToLower() == account.ToLower())
                {
                    infos[i].UpdateAccountInfo(loginTimeTicks, password);

                    infos.Sort(); //重新排序

                    UpdateAccountsRecordToLocal(type, infos);

                    RefreshLoginViewType();

                    return;
                }
            }

            // At five entries, sorting first puts the oldest at index 4, which is overwritten in
            // place and re-sorted; e.g. ticks 500,400,300,200,100 lose the 100 entry. Below five,
            // a new entry is appended instead.
            if (infos.Count >= 5)
            {
                infos.Sort(); //重新排序

                infos[4].UpdateAccountInfo(loginTimeTicks, account, password);

                infos.Sort();

                UpdateAccountsRecordToLocal(type, infos);
            }
            else
            {
                AccountInfo info = new AccountInfo(loginTimeTicks, account, password);

                infos.Add(info);

                infos.Sort();

                UpdateAccountsRecordToLocal(type, infos);
            }

            RefreshLoginViewType();

        }

        /// <summary>
        /// 移除本地的登录账号记录 type 0： Account ； 1： Id
        /// </summary>
        public bool RemoveAccountInfo(EM_LoginAccountType type, string account)
        {
            // Also stores an empty list for a type it has not seen before, even when nothing is
            // removed.
            List<AccountInfo> infos;

            mLoginAccountInfoDic.TryGetValue(type, out infos);

            if (infos == null)
            {
                infos = new List<AccountInfo>();
            }

            mLoginAccountInfoDic[type] = infos;

            // Scans from the end, removes only the first case-insensitive match and returns true;
            // with no match it returns false without writing prefs or refreshing view types.
            for(int i = infos.Count - 1; i >= 0; i--)
            {
                if (infos[i].UserId.ToLower() == account.ToLower())
                {
                    infos.RemoveAt(i);

                    infos.Sort(); //重新排序

                    UpdateAccountsRecordToLocal(type, infos);

                    RefreshLoginViewType();

                    return true;
                }
            }
            return false;
        }

        public Dictionary<EM_LoginAccountType, List<AccountInfo>> LoginAccountRecords
        {
            // Returns the live dictionary; changes made through it skip both saving to prefs and
            // RefreshLoginViewType.
            get { return mLoginAccountInfoDic; }
        }

        #endregion      

        /// <summary>
        /// 公用登录方式
        /// </summary>
        public EM_LoginAccountType LoginAccountType
        {
            // Read from prefs on each access and defaults to Name when never set.
            get { return (EM_LoginAccountType)ObscuredPrefs.GetInt(KEY_COMMON_LOGIN_TYPE, (int)EM_LoginAccountType.Name); }

            set { ObscuredPrefs.SetInt(KEY_COMMON_LOGIN_TYPE, (int)value); }
        }

        /// <summary>
        /// Filled by RefreshLoginViewType with one entry for Id and one for Name.
        /// </summary>
        public Dictionary<EM_LoginAccountType, Helper.EM_LoginViewType> LoginViewTypes = new Dictionary<EM_LoginAccountType, Helper.EM_LoginViewType>();

        public void RefreshLoginViewType()
        {
            // An empty dictionary, e.g. on a first run with nothing stored, marks both types
            // NoAccoutRecord at once.
            if (LoginAccountRecords.Count <= 0)
            {
                LoginViewTypes[EM_LoginAccountType.Id] = Helper.EM_LoginViewType.NoAccoutRecord;
                LoginViewTypes[EM_LoginAccountType.Name] = Helper.EM_LoginViewType.NoAccoutRecord;
                return;
            }

            List<AccountInfo> infos;

            // Each type is judged on its own: a missing or empty list gives NoAccoutRecord, and
            // one or more entries give ChangeAccount.
            LoginAccountRecords.TryGetValue(EM_LoginAccountType.Id, out infos);

            if (infos == null || infos.Count < 1)
            {
                LoginViewTypes[EM_LoginAccountType.Id] = Helper.EM_LoginViewType.NoAccoutRecord;
            }
            else
            {
                LoginViewTypes[EM_LoginAccountType.Id] = Helper.EM_LoginViewType.ChangeAccount;
            }

            LoginAccountRecords.TryGetValue(EM_LoginAccountType.Name, out infos);

            if (infos == null || infos.Count < 1)
            {
                LoginViewTypes[EM_LoginAccountType.Name] = Helper.EM_LoginViewType.NoAccoutRecord;
            }
            else
            {
                LoginViewTypes[EM_LoginAccountType.Name] = Helper.EM_LoginViewType.ChangeAccount;
            }

        }


        /// <summary>  
        /// 微信appid  
        /// </summary>  
        public string WECHAT_APPID
        {
            get
            {
                // Asks HelperPlatform on every read; nothing is stored here.
                return HelperPlatform.GetWechatAppId();
            }
        }

        /// <summary>
        /// Creating this instance runs the private constructor, which reads prefs; it is the only
        /// instance the class can make.
        /// </summary>
        public static readonly LoginModel Singleton = new LoginModel();

        /// <summary>
        /// 是否需要在微信refreshtoken 登录时候再拿code登录
        /// 装了微信，但是游戏的refreshtoken 等refresh token都被清了
        /// </summary>
        /// <returns></returns>
        public bool NeedWeChatLoginTempCode()
        {

            //要判断是不是微信token 登录
            bool hasToken = !string.IsNullOrEmpty(WeChat_AccessToken)
            && !string.IsNullOrEmpty(WeChat_RefreshToken);

            //不是token  有code
            bool hasTempCode = false;
            // A temporary code counts only when TLogin's ThirdLoginInfos is a WeChatLoginInfo with
            // a non-empty code; otherwise hasTempCode stays false.
            if (TSingleton<TLogin>.Singleton.ThirdLoginInfos != null)
            {
                var weChatInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as Eldeto.Common.WeChatLoginInfo;
                if (weChatInfo != null)
                {
                    hasTempCode = !string.IsNullOrEmpty(weChatInfo.code);
                }
            }
            //无token 但是 有code  走code 登录
            bool need = (WeChat_FirstLogin || !hasToken) && !hasTempCode;

            // A code login is needed when this is a first login or a token is missing, and no code
            // is already held; e.g. not first login with both tokens gives false, cleared tokens
            // and no code give true, and a held code always gives false. The call also logs a
            // stack trace.
            DebugLog.Log("NeedWeChatLoginTempCode: WeChat_FirstLogin={0},hasToken={1},hasTempCode={2},need={3},{4}",
                WeChat_FirstLogin, hasToken, hasTempCode, need, new System.Diagnostics.StackTrace());

            return need;
        }


        public string ThirdLoginUserHeadUrl { get; set; }

        public string ThirdLoginUserNickName { get; set; }

        public string WeChat_AccessToken
        {
            // Token, refresh token and openid are read from and written to prefs on every access.
            get { return ObscuredPrefs.GetString(KEY_WECHAT_ACCESS_TOKEN); }
            set { ObscuredPrefs.SetString(KEY_WECHAT_ACCESS_TOKEN, value); }
        }

        public string WeChat_RefreshToken
        {
            get { return ObscuredPrefs.GetString(KEY_WECHAT_REFRESH_TOKEN); }
            set { ObscuredPrefs.SetString(KEY_WECHAT_REFRESH_TOKEN, value); }
        }


        public string WeChat_OpenId
        {
            get { return ObscuredPrefs.GetString(KEY_WECHAT_OPENID); }
            set { ObscuredPrefs.SetString(KEY_WECHAT_OPENID, value); }
        }

        public bool WeChat_FirstLogin
        {
            // Defaults to true when never stored, so a fresh install counts as a first WeChat
            // login.
            get { return ObscuredPrefs.GetBool(KEY_WECHAT_FIRST_LOGIN, true); }
            set { ObscuredPrefs.SetBool(KEY_WECHAT_FIRST_LOGIN, value); }
        }

        public bool WeChat_HasToken //是否token登录
        {
            get
            {
                // The same test as hasToken in NeedWeChatLoginTempCode: both tokens must be
                // non-empty.
                return !string.IsNullOrEmpty(WeChat_RefreshToken)
                 && !string.IsNullOrEmpty(WeChat_AccessToken);
            }
        }

        public EM_LoginType3rd ThirdLoginType
        {
            // Stored through the unsigned-int prefs API and cast to and from the enum.
            get { return (EM_LoginType3rd)ObscuredPrefs.GetUInt(KEY_THIRD_LOGIN_TYPE); }
            set { ObscuredPrefs.SetUInt(KEY_THIRD_LOGIN_TYPE, (uint)value); }
        }

        public bool IsLastWeChatLogin //是否上次使用微信登录
        {
            // Kept under the last_is_third_login key and defaults to false.
            get { return ObscuredPrefs.GetBool(KEY_LAST_IS_THIRD_LOGIN, false); }
            set { ObscuredPrefs.SetBool(KEY_LAST_IS_THIRD_LOGIN, value); }
        }


        public bool IsAbnormalAccount
        {
            get
            {
                int count = ObscuredPrefs.GetInt("Key.register_abnormal_count", 0);
                // The limit comes from debug info when that is present and positive, and otherwise
                // from Contants; e.g. limit 3 with a count of 3 gives true.
                int limit = PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.AbnormalRegLimitCount > 0 ?
                    PermanentModel.DebugInfo.AbnormalRegLimitCount : Contants.REGISTER_ABNORMAL_COUNT;
                return count >= limit;
            }
        }

        //是否断线重连登录
        public bool IsDisconnectReLogin
        {
            get {
                // The self-info flag picks the third-party or the regular login info from the
                // TLogin singleton, read fresh on every access.
                if (PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin)
                {
                    return TSingleton<TLogin>.Singleton.ThirdLoginInfos.IsDisconnectReLogin;
                }
                else
                {
                    return TSingleton<TLogin>.Singleton.LoginInfos.IsDisconnectReLogin;
                }
            }
        }

    }

}
