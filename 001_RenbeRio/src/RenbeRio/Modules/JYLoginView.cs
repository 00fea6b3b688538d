/*
 * Runs the login landing screen, where the user chooses account, WeChat or channel login or opens
 * an agreement page. A toggle keeps mIsAgree current and is switched back on at each activation.
 * Account and WeChat login stop while it is off; channel login does not check it. Channel and
 * WeChat login start LOGIN_3RD_GET_TEMPCODE on LoginThirdController, and account login opens
 * JYAccountLoginView. A debug path fills TLogin's third-party info directly and then continues
 * like the account form's login.
 */
using System.Collections.Generic;
using UnityEngine;
using RenbeRio.Helper;
using UnityEngine.UI;
using Eldeto.Common;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    public class JYLoginView : ZalnoDex
    {
        private LoginViewPanel mPanel;
        private Dictionary<string, CustomDropdown.CustomOptionData> mDropDownDatas;

        private string mId;
        private string mPassword;

        private EM_LoginAccountType mCurLoginAccountType;
        private bool mShowingAccountRecord = true;
        /// <summary>
        /// Mirrors the agreement toggle; it starts true, and OnActive turns the toggle back on at
        /// every show.
        /// </summary>
        private bool mIsAgree = true;

        public JYLoginView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            Controller = LoginController.Singleton;
            StartMessenger();

            mPanel = mPrefab.GetComponent<LoginViewPanel>();

            // The listener keeps mIsAgree equal to the toggle, including when OnActive changes it.
            FindChild<Toggle>("Toggle").onValueChanged.AddListener((bool isOn) =>
            {
                mIsAgree = isOn;
            });
        }

        #region Click Event

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Handlers are chosen by the clicked GameObject's name, so the prefab names must match
            // these strings.
            switch (obj.name)
            {
                case "Button_LoginThird":
                    OnClickThirdLogin();
                    break;
                case "Button_WechatLogin":
                    WeChatLogin();
                    break;
                case "Button_AccountLogin":

                    CommonManager.ButtonBuryingClickAccount(
                        BuryingID.EM_ModuleId.LOGIN,
                        BuryingID.EM_ViewId.LOGIN,
                        BuryingID.EM_ButtonId.LOGIN_open_account_login,
                        string.Empty);

                    // Without agreement only a configured toast appears; the account form opens
                    // only when the toggle is on.
                    if (!mIsAgree)
                    {
                        ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("agree_must"), 0.2f);
                    }
                    else
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<JYAccountLoginView>("Panel_AccountLogin");
                    }
                    break;
                case "Btn_Service":
                    // Both agreement links open the same full-screen web panel and select the page
                    // through ShowView.
                    Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.Service;
                    break;
                case "Btn_Parent":
                    Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.Parent;
                    break;
            }
        }

        private void OnClickThirdLogin()
        {
            CommonManager.ButtonBuryingClickAccount(
                BuryingID.EM_ModuleId.LOGIN,
                BuryingID.EM_ViewId.LOGIN,
                BuryingID.EM_ButtonId.LOGIN_thrid_login,
                string.Empty);

            // Channel login checks the network but not the agreement toggle.
            bool noNet = (Application.internetReachability == NetworkReachability.NotReachable);
            if (noNet)
            {
                ToastMgr.Show("无网络信号，请检查您的网络", 0.2f);
                return;
            }

            DebugLog.Log("OnClickThirdLogin");

            DialogMgr.ShowWaiting(true);
            // Each of the four listed channels maps to its own third-party login type for the
            // temp-code task; other channels start no task after the waiting indicator is shown.
            switch (UtilPartUrl.Channel)
            {
                case EM_Channel.xiaomi:
                    LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3RD_GET_TEMPCODE, EM_LoginType3rd.ByXiaomi);
                    break;
                case EM_Channel.huawei:
                    LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3RD_GET_TEMPCODE, EM_LoginType3rd.ByHuaWei);
                    break;
                case EM_Channel.oppo:
                    LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3RD_GET_TEMPCODE, EM_LoginType3rd.ByOppo);
                    break;
                case EM_Channel.vivo:
                    LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3RD_GET_TEMPCODE, EM_LoginType3rd.ByVivo);
                    break;
            }
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Setting isOn raises onValueChanged only when the value actually changes, and
                // that listener then sets mIsAgree back to true.
                FindChild<Toggle>("Toggle").isOn = true;
            }
        }

        private void WeChatLogin()
        {
            CommonManager.ButtonBuryingClickAccount(
                BuryingID.EM_ModuleId.LOGIN,
                BuryingID.EM_ViewId.LOGIN,
                BuryingID.EM_ButtonId.LOGIN_wechat_login,
                string.Empty);

            // Checks run in order, agreement first and then whether WeChat is installed; either
            // failure only shows a toast.
            if (!mIsAgree)
            {
                ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("agree_must"), 0.2f);
                return;
            }

            //设备未安装微信
            if (!HelperPlatform.HasWeChatInstalled())
            {
                ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("wechat_not_install"), 0.2f);
                return;
            }

            LoginThirdController.Singleton.DoTask(TaskType.LOGIN_3RD_GET_TEMPCODE, EM_LoginType3rd.ByWeChat);
        }
        #endregion

        #region Debug

        private void WeChatLogin_DEBUG()
        {
            // Stores fixed token strings in LoginModel and clears the open id before the login
            // info is built.
            LoginModel.Singleton.WeChat_RefreshToken = "WECHAT_REFRESH_TOKEN_PLACEHOLDER";
            LoginModel.Singleton.WeChat_AccessToken = "WECHAT_ACCESS_TOKEN_PLACEHOLDER";
            LoginModel.Singleton.WeChat_OpenId = string.Empty;

            WeChatLoginInfo wechatLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as WeChatLoginInfo;
            // Reuses the WeChatLoginInfo that TLogin already holds, or else creates one from the
            // local client message version and a not-emulator flag and stores it back on TLogin.
            if (wechatLoginInfo == null)
            {
                //发送登录验证请求
                wechatLoginInfo = WeChatLoginInfo.Create(
                    (uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion,
                    //设备非模拟器
                    !HelperPlatform.IsEmulator(), false);
                TSingleton<TLogin>.Singleton.ThirdLoginInfos = wechatLoginInfo;
            }
            // Tokens are refreshed and the code is cleared on both paths, so a reused object also
            // carries the new values.
            wechatLoginInfo.UpdateToken(LoginModel.Singleton.WeChat_OpenId, LoginModel.Singleton.WeChat_AccessToken, LoginModel.Singleton.WeChat_RefreshToken);
            wechatLoginInfo.UpdateCode(string.Empty);

            // Flags TLogin for a WeChat login through the third-party interface, the reverse of
            // the flags the account form sets.
            TSingleton<TLogin>.Singleton.CurLoginType3rd = EM_LoginType3rd.ByWeChat;
            TSingleton<TLogin>.Singleton.IsCurWechatLogin = true;
            TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = true;

            // 在 loading scene 开始验证
            if (HelperScene.GetCurrentSceneName() == "Loading")
            {
                // As in the account form, the Loading scene hands off to JYAutoLoginView, and any
                // other scene runs LOGIN directly.
                ShowAutoLoginView();
            }
            else
            {
                DoTask(TaskType.LOGIN, TSingleton<TLogin>.Singleton);
            }
        }

        private void ShowAutoLoginView()
        {
            // Show(false) hides this panel, the same one the account form hides as Panel_Login.
            Show(false);
            Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
        }
        #endregion
    }
}
