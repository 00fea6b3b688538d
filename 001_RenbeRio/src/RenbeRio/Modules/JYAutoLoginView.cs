/*
 * Runs the non-interactive login step in the Loading scene. When activated there, it records the
 * machine number, checks the network and runs the LOGIN task. It then waits for LOGIN_RESULT or
 * LOGIN_TIMEOUT notifications, which are registered in OnCreate and removed in OnClose. Success
 * hides the view and loads Hall unless it is already current. A failure, a timeout, a missing
 * network or a task that returns false shows a toast (except the last) and falls back to
 * JYLoginView.
 */
using System;
using UnityEngine;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    public class JYAutoLoginView : ZalnoDex
    {
        private string mId;
        private string mPassword;

        private bool mShowingAccountRecord = true;

        public JYAutoLoginView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            Controller = LoginController.Singleton;
            StartMessenger();

            this.AddNotifyHandler<TLoginResult>(NotifyType.LOGIN_RESULT, OnLoginResult);
            AddNotifyHandler(NotifyType.LOGIN_TIMEOUT, OnLoginTimeOut);
        }

        protected override void RegistEscapeKey()
        {
            // Escape opens the return-to-login dialog.
            RegisterEscapeKey(false, DialogMgr.ShowReturnToLoginDialog);
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<TLoginResult>(NotifyType.LOGIN_RESULT, OnLoginResult);
            DelNotifyHandler(NotifyType.LOGIN_TIMEOUT, OnLoginTimeOut);
        }
        
        public override void OnActive(bool v)
        {
            // An attempt starts only when the view is activated in the Loading scene; activation
            // anywhere else does nothing.
            if (v && HelperScene.GetCurrentSceneName() == "Loading")
            {
                LoadingViewInit();
            }
        }
        
        private void LoadingViewInit()
        {
            if (HelperScene.GetCurrentSceneName() != "Loading")
            {
                return;
            }

            DebugLog.Log("AutoLoginView LoadingViewInit");

            Start();
        }

        private void Start()
        {
            // The machine number goes to the platform layer before the network check, so it is set
            // even when the attempt then stops.
            HelperPlatform.setMachineCode(PermanentModel.MachineNumber);

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                NoNet();
                return;
            }

            // When DoTask returns false, no result is awaited and the user is sent straight back
            // to the login screen.
            bool result = DoTask(TaskType.LOGIN);
            if (!result)
            {
                ShowLoginView();
            }
        }

        private void ShowLoginView()
        {
            Show(false);
            Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login");
        }

        private void NoNet()
        {
            DebugLog.LogErr("无网络");

            ShowLoginView();
            
            ToastMgr.Show("无网络信号，请检查您的网络", 0.2f);
        }

        # region 登录

        private void OnLoginResult(TLoginResult loginResult)
        {
            // Results that arrive while this view is hidden are ignored.
            if (!IsShowing())
            {
                return;
            }

            DebugLog.Log("OnNotify AutoLoginView: {0}", loginResult);
            if (loginResult.Success)
            {
                Show(false);
                DebugLog.Log("loginResult.IsCutUserReturn = {0}", loginResult.IsCutUserReturn);

                // Hall is loaded only when it is not already the current scene.
                if (HelperScene.GetCurrentSceneName() != "Hall")
                {
                    HelperScene.LoadScenes("Hall");
                }
            }
            else
            {
                OnLoginFail(loginResult);
            }
        }

        private void OnLoginFail(TLoginResult loginResult)
        {
            string info = loginResult.FailInfo;
            // A connection error gets a fixed message. For a third-party verification failure, an
            // empty or network-timeout message is replaced as well, and other third-party texts
            // are kept.
            if (loginResult.FailInfo.Contains("CONN_ERR"))
            {
                info = "登录失败（连接服务器出错或通信超时）";
            }

            if (loginResult.LoginRetMsg.IsThirdVerifyFail())
            {
                if (string.IsNullOrEmpty(info) || info.Contains("网络通信超时"))
                {
                    info = "第三方登录验证失败，请稍后再试";
                }
            }
            ToastMgr.Show(info, 0.2f);

            ShowLoginView();
        }

        private void OnLoginTimeOut(NotifyType type)
        {
            // Timeouts use the same hidden-view guard, then show a toast and return to the login
            // screen.
            if (!IsShowing())
            {
                return;
            }

            ToastMgr.Show("登录失败，连接服务器超时", 0.2f);

            ShowLoginView();
        }
        #endregion
    }
}
