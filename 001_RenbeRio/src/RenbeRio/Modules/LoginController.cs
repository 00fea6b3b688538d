/*
 * Runs the client login flow. The private constructor subscribes to four network message types.
 * DoTask starts a login either by loading the Loading scene or by calling DoTaskLogin, which arms
 * a timeout timer, sets PermanentModel.IsLogining and sends the login info through CommModule.
 * When the reply arrives, OnLoginResult cancels the pending timers and copies the outcome into the
 * shared TLoginResult singleton. On success it records account or third-party state; on failure it
 * turns the result into display text. It then sends LOGIN_RESULT. A main-server-cut message that
 * arrives before a failed reply sets a flag, and that flag makes OnLoginResult return without
 * notifying.
 */
using System.Linq;
using Eldeto.Common;
using RenbeRio.Helper;
using RenbeRio.Modules;
using JYMobileFramework;
using UnityEngine;
using RenbeRio;

namespace RenbeRio.Modules
{
    public class LoginController : ModuleController
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance and the listeners are
        /// registered exactly once, when it is initialised.
        /// </summary>
        public static readonly LoginController Singleton = new LoginController();

        /// <summary>
        /// Seconds before LOGIN_TIMEOUT fires. DoTaskLogin resets it before each attempt: 30 in the
        /// Loading scene, 10 elsewhere.
        /// </summary>
        float mLoginTimeOut = 30;

        /// <summary>
        /// Handle returned by HelperTimer.Wait for the pending timeout. It is killed when a result
        /// arrives, when a new attempt starts, or inside its own callback.
        /// </summary>
        uint mLoginTimeOutTimer;

        /// <summary>
        /// Set by OnBankServerCut when the main server is cut outside a game scene. The next failed
        /// login result consumes it and returns silently. It is cleared at the start of each
        /// attempt and when the timeout fires.
        /// </summary>
        bool mMainServerCut;

        private LoginController()
        {
            DebugLog.Log(">>> LoginController AddListener");
            // Each handler receives the message already typed by its generic argument.
            AddListener<SCMLoginResult>(NetMsgType.SCM_LOGIN_RESULT, OnLoginResult);
            AddListener<WCServer_IspQueryCmd>(NetMsgType.WCM_ID_ISP_QUERE_CMD, OnIspQueryCmd);
            AddListener<WPServer_Bind_Mobile_Resp>(NetMsgType.WPM_ID_BIND_MOBILE_RESP, OnBindMobileResp);
            AddListener<WP_Bank_Server_Cut>(NetMsgType.WPM_ID_SERVER_CUT, OnBankServerCut);
        }

        /// <summary>
        /// 接收到登录请求返回
        /// </summary>
        public void OnLoginResult(SCMLoginResult msg)
        {
            // The reply has arrived, so the timeout must not fire LOGIN_TIMEOUT afterwards. Any
            // pending relogin or ISP lookup timer is cancelled too.
            HelperTimer.Kill(mLoginTimeOutTimer);
            KillReloginTimer();

            TSingleton<TLoginResult>.Singleton.Success = msg.Success;
            TSingleton<TLoginResult>.Singleton.FailInfo = msg.FailInfo;
            // A non-zero serverID marks this as a return from a server cut. On success the same id
            // is stored in PermanentModel.ServerId_CutReturn.
            TSingleton<TLoginResult>.Singleton.IsCutUserReturn = msg.UserData.serverID != 0;
            TSingleton<TLoginResult>.Singleton.LoginRetMsg = msg.LoginRet;
            Debug.Log(msg.LoginRet.BindMobileNum);
            DebugLog.Log("OnLoginResult: 登录请求返回 {0}, FailInfo: {1}", msg.Success ? "成功" : "失败", msg.FailInfo);
            //统计数据相关
            string DataStr = msg.Success ? "成功" : msg.FailInfo;
            // Falls back to "0" when no login info is set, so the burying-point extra string is
            // still formed. For example, a success with no login info gives "成功+0".
            string LoginUserId = TSingleton<TLogin>.Singleton.LoginInfos != null
                ? TSingleton<TLogin>.Singleton.LoginInfos.UserId.ToString()
                : "0";

            CommonManager.MsgBuryingPoint(BuryingID.EM_ModuleId.LOGIN, BuryingID.EM_ViewId.LOGIN, BuryingID.EM_MsgId.LOGIN_resp, msg.Success,
                "扩展参数：是否登陆成功+登录的id", $"{DataStr}+{LoginUserId}");

            if (msg.Success)
            {
                // Compares today with the stored last-login date for this user, then overwrites
                // it.
                SetFirstLoginState(msg.UserData.userID);

                PermanentModel.IsLogining = false;
                PermanentModel.StopLoadingByKey = false;
                PermanentModel.ServerId_CutReturn = msg.UserData.serverID;

                // Third-channel builds mark the login as name-based with an encrypted password.
                // They also route later relogins through the third-party interface, because
                // DoTaskLogin checks LoginWithThirdLoginInterface.
                if(UtilPartUrl.IsThirdChannel) //ios渠道号问题
                {
                    TSingleton<TLogin>.Singleton.LoginInfos.PswEncrypted = true;
                    TSingleton<TLogin>.Singleton.LoginInfos.LoginAccountType = EM_LoginAccountType.Name;
                    PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin = true;
                    TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = true;
                }
                else
                {
                    // Direct account login. The account is saved into LoginModel with the current
                    // tick count as its timestamp, and InitView later reads the first record of
                    // each type back into the login info.
                    if (!TSingleton<TLogin>.Singleton.IsCurWechatLogin)
                    {
                        LoginModel.Singleton.IsLastWeChatLogin = false;
                        PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin = false;
                        TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = false;

                        EM_LoginAccountType loginAccountType = LoginModel.Singleton.LoginAccountType;
                        string userId = string.Empty;

                        // Account types other than Name and Id leave userId empty, but the record
                        // is still added.
                        switch (loginAccountType)
                        {
                            case EM_LoginAccountType.Name:
                                userId = TSingleton<TLogin>.Singleton.LoginInfos.UserName;
                                break;

                            case EM_LoginAccountType.Id:
                                userId = TSingleton<TLogin>.Singleton.LoginInfos.UserId.ToString();
                                break;
                        }

                        LoginModel.Singleton.AddAccountInfo(loginAccountType,
                            System.DateTime.Now.Ticks,
                            userId,
                            TSingleton<TLogin>.Singleton.LoginInfos.Password
                        );
                    }
                    else
                    {
                        PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin = true;
                        TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = true;
                    }
                }
                
                // Game config and the version-info request are only triggered on a successful
                // login.
                InitModel.GameConfigInstance.OnLoginSuccess(msg);

                CommModule.SendVersionInfoReq(PermanentModel.DeviceSysVer,
                    PermanentModel.DeviceBrandModel,
                    Singleton<VersionManager>.Instance.LocalVersionInfo.ShowVersion);
            }
            else
            {
                bool isInGame = HelperScene.CurrentIsGameScene();

                // A preceding main-server cut suppresses this failure completely: no LOGIN_RESULT
                // notification is sent and IsLogining is left as it was.
                if (mMainServerCut)
                {
                    mMainServerCut = false;
                    return;
                }

                //处理第三方渠道退出登录不清除用户信息的bug
                if (msg.LoginRet.IsThirdVerifyFail())//三方token验证失败，退出sdk， 清除sdk缓存
                {
                    // Notifies and returns early, so IsLogining is not reset on this path.
                    Notify(NotifyType.LOGIN_RESULT, TSingleton<TLoginResult>.Singleton);
                    return;
                }

                // Result code 7 is split further by LoginOtherBitError into specific failure
                // texts.
                if (msg.LoginRet.iRes == 7)
                {
                    LoginOtherBitError(msg);
                }
                else if (msg.ErrorCode == 20001 /*MAIN_SERVER_ERR_SERVER_BUSY ： 游戏服务器繁忙，欢迎稍后登录*/ ||
                         msg.ErrorCode == 20003/*MAIN_SERVER_ERR_BAN_USER_CONNECT：非常抱歉，游戏服务器正在进行维护，稍后为恢复正常。*/)
                {
                    // Replaces the server's FailInfo with config text formatted with the error
                    // code.
                    TSingleton<TLoginResult>.Singleton.FailInfo =
                        HelperConfig.Get("login_fail_server_fail", msg.ErrorCode);
                }
                else
                {
                    LoginCommonError(isInGame, msg);
                }

                PermanentModel.IsLogining = false;
            }

            DebugLog.Log("PermanentModel.IsCutReturn = {0}", PermanentModel.IsCutReturn);
            // Sent after success and after every failure path that did not return early. Listeners
            // read the shared TLoginResult.
            Notify(NotifyType.LOGIN_RESULT, TSingleton<TLoginResult>.Singleton);
        }

        /// <summary>
        /// Only the EM_CUT_MAINSERVER case acts. The cut is ignored in a game scene, or when the
        /// return-to-login reason is a duplicated login or a user-data error. Otherwise it arms
        /// mMainServerCut for the next failed result.
        /// </summary>
        private void OnBankServerCut(WP_Bank_Server_Cut msg)
        {
            switch (msg.CutType)
            {
                case WP_Bank_Server_Cut.OP.Bank_Cut:
                    break;

                case WP_Bank_Server_Cut.OP.EM_CUT_MAINSERVER:
                    if (HelperScene.CurrentIsGameScene())
                    {
                        return;
                    }

                    if (LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.LoginDuplicated ||
                        LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.GetUserDataError)
                    {
                        return;
                    }

                    mMainServerCut = true;
                    break;
            }
        }

        /// <summary>
        /// Branches are tested in order, and the first match sets FailInfo. The final fallback
        /// formats a generic text with dwRetVal.
        /// </summary>
        private void LoginOtherBitError(SCMLoginResult msg)
        {
            if (msg.LoginRet.IsAccountFail())
            {
                TSingleton<TLoginResult>.Singleton.FailInfo = HelperConfig.Get("login_fail_account_error");
            }
            else if (msg.LoginRet.IsOtherFail())
            {
                TSingleton<TLoginResult>.Singleton.FailInfo = msg.LoginRet.FailInfo;
            }
            else if (msg.LoginRet.IsAboutBindFail())
            {
                TSingleton<TLoginResult>.Singleton.FailInfo = HelperConfig.Get("login_fail_need_code");
            }
            else if (msg.LoginRet.FailInfo.Contains("为了您的身心健康，请您下线休息"))
            {
                TSingleton<TLoginResult>.Singleton.FailInfo = msg.LoginRet.FailInfo;
            }
            else
            {
                //未知的错误
                TSingleton<TLoginResult>.Singleton.FailInfo = HelperConfig.Get("login_fail_code", msg.LoginRet.dwRetVal);
            }
        }

        /// <summary>
        /// Unless loading was stopped by key, this resets IsLogining, hides the waiting dialog and
        /// stops CommModule. It returns false on every path, and OnLoginResult does not read the
        /// value.
        /// </summary>
        private bool LoginCommonError(bool isInGame, SCMLoginResult msg)
        {
            bool reconnect = false;

            if (!PermanentModel.StopLoadingByKey)
            {
                PermanentModel.IsLogining = false;

                DialogMgr.HideWaiting();

                CommModule.Singleton.Stop();

                if (isInGame)
                {
                    return reconnect;
                }
            }

            return reconnect;
        }

        /// <summary>
        /// Schedules a relogin after one second under the flag_ReLogin flag, so KillReloginTimer
        /// can cancel it while it is pending.
        /// </summary>
        private void Reconnect(bool isInGame)
        {
            HelperTimer.Wait(1, () =>
            {
                HelperTimer.KillByFlag("flag_ReLogin");

                // A ReturnToLoginType of Other is consumed (reset to None) instead of logging in
                // again.
                if (LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.Other)
                {
                    LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
                    return;
                }

                if (!isInGame)
                {
                    ToastMgr.Show(HelperConfig.Get("reconnect"));
                }

                TLogin login = TSingleton<TLogin>.Singleton;
                // Passes the TLogin singleton as the task object and repeats whether the previous
                // attempt was a disconnect relogin.
                DoTaskLogin(TSingleton<TLogin>.Singleton, login.LoginInfos.IsDisconnectReLogin);
                return;
            }, "flag_ReLogin");
        }

        private void OnBindMobileResp(WPServer_Bind_Mobile_Resp msg)
        {
            // Only op value 80 is forwarded to listeners; other op values are dropped.
            if (msg.byOP == 80)
            {
                Notify(NotifyType.GET_BIND_PHONE_CODE_RESP, msg);
            }
        }

        private void SetFirstLoginState(uint uid)
        {
            System.DateTime now = System.DateTime.Now;
            // Builds an eight-digit, zero-padded year-month-day key. Any stored value other than
            // today's key makes IsFirstLoginInDay true.
            string today = string.Format("{0:D4}{1:D2}{2:D2}", now.Year, now.Month, now.Day);
            string lastLoginDate = PermanentModel.GetLastLoginDate(uid);
            PermanentModel.IsFirstLoginInDay = !today.Equals(lastLoginDate);
            DebugLog.LogWar("##### IsFirstLoginInDay: {0}", PermanentModel.IsFirstLoginInDay);
            PermanentModel.SetLastLoginDate(uid, today);
        }

        /// <summary>
        /// Cancels both flag-based timers: the pending relogin and the ISP lookup.
        /// </summary>
        public static void KillReloginTimer()
        {
            HelperTimer.KillByFlag("flag_ReLogin");
            HelperTimer.KillByFlag(TIMER_FLAG_GET_WIFI_ISP_ID);
            CommModule.LogTime("KillByFlag");
        }

        public override void OnNetError()
        {


        }

        /// <summary>
        /// Restores the first saved record of each account type into DefaultAccount. For the
        /// currently selected type it also fills LoginInfos, and an Id record must hold a numeric
        /// string for uint.Parse.
        /// </summary>
        public override void InitView()
        {
            var curType = LoginModel.Singleton.LoginAccountType;
            var arrays = LoginModel.Singleton.LoginAccountRecords.ToArray();
            for (int i = 0; i < arrays.Length; i++)
            {
                if (arrays[i].Value.Count > 0)
                {
                    TSingleton<TLogin>.Singleton.DefaultAccount[arrays[i].Key].Update( arrays[i].Value[0].UserId, arrays[i].Value[0].UserPassword);
                    if (curType == arrays[i].Key)
                    {
                        TSingleton<TLogin>.Singleton.LoginInfos.LoginAccountType = curType;
                        switch (curType)
                        {
                            case EM_LoginAccountType.Name:
                                TSingleton<TLogin>.Singleton.LoginInfos.UserName = arrays[i].Value[0].UserId;
                                break;
                            case EM_LoginAccountType.Id:
                                TSingleton<TLogin>.Singleton.LoginInfos.UserId = uint.Parse(arrays[i].Value[0].UserId);
                                break;
                        }
                        TSingleton<TLogin>.Singleton.LoginInfos.Password = arrays[i].Value[0].UserPassword;
                    }
                }
            }
        }


        /// <summary>
        /// LOGIN_WITH_CODE only stops the connection and loads the Loading scene. Unlisted task
        /// types return true with no action.
        /// </summary>
        public override bool DoTask(TaskType taskType, object obj)
        {
            switch (taskType)
            {
                case TaskType.LOGIN:
                    // Outside the Loading scene, the connection is stopped and the scene is
                    // changed instead of logging in, and the method returns false.
                    if (HelperScene.GetCurrentSceneName() != "Loading")
                    {
                        CommModule.Singleton.Stop();
                        HelperScene.LoadScenes("Loading");
                        return false;
                    }

                    return DoTaskLogin(obj, false);

                case TaskType.LOGIN_JUSTNOW:
                    // A quick relogin clears BackgroundTimeOut and logs in at once as a disconnect
                    // relogin.
                    PermanentModel.BackgroundTimeOut = false;
                    CommModule.Singleton.Stop();
                    return DoTaskLogin(obj, true);

                case TaskType.LOGIN_WITH_CODE:
                    CommModule.Singleton.Stop();
                    HelperScene.LoadScenes("Loading");
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns false when loading was stopped by key or the account is empty. Third-party
        /// logins are handed to LoginThirdController and get no timeout timer here.
        /// </summary>
        private bool DoTaskLogin(object obj, bool offlineConnect)
        {
            // Clears any earlier cut so it cannot silence this attempt's failure.
            mMainServerCut = false;

            DebugLog.Log("DoTaskLogin StopLoadingByKey: {0}, IsLogining: {1}",
                PermanentModel.StopLoadingByKey, PermanentModel.IsLogining);

            if (PermanentModel.StopLoadingByKey)
            {
                CommModule.Singleton.Stop();
                return false;
            }

            TLogin login = TSingleton<TLogin>.Singleton;

            if (login.LoginWithThirdLoginInterface)
            {
                LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3rd_PARTY_JUSTNOW, offlineConnect);
                return true;
            }
            else
            {
                if (login.LoginInfos.EmptyAccount)
                {
                    DebugLog.LogErr("Account is empty");
                    return false;
                }
            }

            // The Loading scene gets 30 seconds; any other scene gets 10.
            if (HelperScene.GetCurrentSceneName() == "Loading")
            {
                mLoginTimeOut = 30;
            }
            else
            {
                mLoginTimeOut = 10;
            }

            // Kills the previous handle first, so a repeated attempt does not leave an earlier
            // timeout running.
            HelperTimer.Kill(mLoginTimeOutTimer);

            // On timeout the cut flag is cleared and LOGIN_TIMEOUT is sent. IsLogining is not
            // reset here.
            mLoginTimeOutTimer = HelperTimer.Wait(mLoginTimeOut, () =>
            {
                mMainServerCut = false;
                HelperTimer.Kill(mLoginTimeOutTimer);
                Notify(NotifyType.LOGIN_TIMEOUT);
            }, "null");

            login.LoginInfos.IsAbnormalAccount = LoginModel.Singleton.IsAbnormalAccount;
            login.LoginInfos.IsDisconnectReLogin = offlineConnect;

            // Set before sending, so the failure paths in OnLoginResult and LoginCommonError can
            // clear it again.
            PermanentModel.IsLogining = true;

            DebugLog.Log("LoginController CommModule.Login");

            CommModule.Login(login.LoginInfos);
            return true;
        }

        /// <summary>
        /// The ISP reply is applied only while this is true, and applying it clears the flag and
        /// its timer.
        /// </summary>
        private bool IsGettingWifiIspId = false;

        private const string TIMER_FLAG_GET_WIFI_ISP_ID = "TIMER_FLAG_GET_WIFI_ISP_ID";

        private void OnIspQueryCmd(WCServer_IspQueryCmd msg)
        {
            if (IsGettingWifiIspId)
            {
                IsGettingWifiIspId = false;
                HelperTimer.KillByFlag(TIMER_FLAG_GET_WIFI_ISP_ID);
                HttpModel.Singleton.Url = msg.HttpCmd;
                // Wifi ids are stored in the order of the message fields: mobile, unicom, telcom,
                // tiecom.
                HttpModel.Singleton.WifiIds = new[] {msg.iWifiMobile, msg.iWifiUnicom, msg.iWifiTelcom, msg.iWifiTiecom};
                HttpModel.Singleton.IspName = msg.IspIDName;
                Notify(NotifyType.ACCESS_HTTP, HttpModel.Singleton);
            }
        }
    }
}
