/*
 * Controller for the Loading scene, which picks the first screen of the login flow. On entry it
 * stops HallController's message listening, sets the common background and restarts lobby music.
 * On start it enables network message dispatch and hides the splash. It then either forces a
 * version check through the startup panel, or chooses the login or auto-login panel from
 * LoginModel and the current login type. Tracking events are recorded on the first visit.
 * OnDestroy clears IsFirstInLoadingScene so later visits skip first-visit tracking.
 */
using UnityEngine;
using RenbeRio.Modules;
using RenbeRio.Manager;
using RenbeRio;
using RenbeRio.Helper;
using Eldeto.Common;

public class LoadingSceneController : BaseSceneController
{

    public LoadingSceneController()
    {

    }

    /// <summary>
    /// 进入该场景
    /// </summary>
    public override void OnEnter()
    {
        HallController.Singleton.ListenMessage(false, false);
        Singleton<HelperSetBG>.Instance.SetCommonBG();
        Singleton<AudioManager>.Instance.StopMusic();

        //播放大厅背景的舒缓音乐
        Singleton<AudioManager>.Instance.PlayLobbyMusic();
    }

    public override void OnStart()
    {
        Start();
    }

    public void Start()
    {
        NetMsgDispatcher.Active = true;
        HelperPlatform.HideSplash();

        // The version check runs only when a pre-login check is required and this is not a return
        // to login. A pending return to login always skips the check and goes to the login panel.
        if (VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck
            && LoginModel.Singleton.ReturnToLoginType == EM_ReturnToLoginType.None)
        {
            //在连接时候关掉连接，因为要检查版本啦
            CommModule.Disconnect();

            // This uses the same retry pattern as the version-check scene: the dialog stays until
            // a press finds the network reachable.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                string content = HelperConfig.Get("network_no_tip", new object[0]);
                string okBtnDes = HelperConfig.Get("btn_connnect", new object[0]);

                DialogMgr.ShowConfirmViewOneBtn(content, () =>
                {
                    //检查网络回来了
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        DialogMgr.HideConfirmPanel();//很重要
                        Singleton<UIViewManager>.Instance.ShowUI<StartupView>("Panel_Init");
                    }
                }, string.Empty, okBtnDes);
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowUI<StartupView>("Panel_Init");
            }
        }
        else
        {
            // A startup panel still showing from an earlier check is hidden before the login view
            // is chosen.
            var view1 = Singleton<UIViewManager>.Instance.Get<StartupView>("Panel_Init");
            if (view1 != null && view1.IsShowing())
            {
                view1.Show(false);
            }

            if (LoginModel.Singleton.ReturnToLoginType != EM_ReturnToLoginType.None)
            {
                // The return type is reset before the login panel is shown, so a later visit takes
                // the normal path.
                LoginModel.Singleton.ReturnToLoginType = EM_ReturnToLoginType.None;
                Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login");
            }
            else
            {
                // On the first visit, third-channel builds go straight to the login panel and
                // return before any auto-login choice. Otherwise a WeChat auto-login event may be
                // recorded, and the flow continues below.
                if (LoginModel.Singleton.IsFirstInLoadingScene)
                {
                    //如果是第三方渠道进来的，就显示登录界面，但是不打点，登录界面进来后会有相关打点记录
                    if (UtilPartUrl.IsThirdChannel)
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login");
                        return;
                    }


                    //如果当前是微信自动登录打点
                    if (TSingleton<TLogin>.Singleton.IsCurWechatLogin)
                    {
                        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.LOGIN
                            , BuryingID.EM_ViewId.LOGIN, BuryingID.EM_EventId.LOGIN_auto_wechat_login
                            , BuryingID.EM_ViewId.LOGIN, string.Empty);
                    }

                }



                //如果是微信的话，但是没有安装的情况下，跳到登录
                if (TSingleton<TLogin>.Singleton.IsCurWechatLogin)
                {
                    WechatLogin();
                }
                else
                {
                    DoDefaultLogic();
                }
            }
        }
    }

    private void WechatLogin()
    {
        var loginType = TSingleton<TLogin>.Singleton.CurLoginType3rd;
        // Only ByWeChat shows a view. Any other third-party type falls to default and shows
        // nothing.
        switch (loginType)
        {
            case EM_LoginType3rd.ByWeChat:
                {
                    //如果微信安装了
                    if (HelperPlatform.HasWeChatInstalled() && !LoginModel.Singleton.NeedWeChatLoginTempCode())
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
                    }
                    else//没安装
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login");
                    }
                }
                break;
            default:
                break;
        }
    }

    private void DoDefaultLogic()
    {
        // Third-channel builds are forced to name-based accounts before the view type is looked
        // up.
        if (UtilPartUrl.IsThirdChannel)
        {
            LoginModel.Singleton.LoginAccountType = EM_LoginAccountType.Name;
        }

        var loginAccount = LoginModel.Singleton.LoginAccountType;
        var viewType = LoginModel.Singleton.LoginViewTypes[loginAccount];
        // Only NoAccoutRecord and ChangeAccount are handled here. Any other view type shows no
        // view.
        switch (viewType)
        {
            // Auto-login is chosen only when the stored credential fits the account type: a
            // non-empty UserName for Name, or a non-zero UserId for Id. Anything else gets the
            // manual login panel.
            case EM_LoginViewType.NoAccoutRecord:
                {
                    //如果是账号登录并且登录账户不为空
                    if (loginAccount == EM_LoginAccountType.Name && !string.IsNullOrEmpty(TSingleton<TLogin>.Singleton.LoginInfos.UserName))
                    {
                        BuryAutoAccountLogin();
                        Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
                    }
                    else
                    {
                        //如果是 ID 登录 并且 ID 不为空
                        if (loginAccount == EM_LoginAccountType.Id && TSingleton<TLogin>.Singleton.LoginInfos.UserId != 0)
                        {
                            BuryAutoAccountLogin();
                            Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
                        }
                        else
                        {
                            Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login");
                        }
                    }
                }
                break;
            case EM_LoginViewType.ChangeAccount:
                //需要切换登录账户,那么就显示自动登录
                BuryAutoAccountLogin();
                Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
                break;
        }
    }

    private void BuryAutoAccountLogin()
    {
        //只有当第三方的才会在当前的页面生成指定数据
        if (LoginModel.Singleton.IsFirstInLoadingScene && !UtilPartUrl.IsThirdChannel)
        {
            CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.LOGIN
            , BuryingID.EM_ViewId.LOGIN, BuryingID.EM_EventId.LOGIN_auto_account_login
            , BuryingID.EM_ViewId.LOGIN, string.Empty);
        }

    }

    public override void OnExit()
    {

    }

    public override void OnUpdate(float deltaTime)
    {

    }

    public override void OnDestroy()
    {
        Singleton<UIViewManager>.Instance.DestroyAll();
        Resources.UnloadUnusedAssets();
        //防止之后的触发了场景切换而反复走登录条件判断进入登录场景  
        LoginModel.Singleton.IsFirstInLoadingScene = false;
    }

    public override void OnApplicationPause(bool pause)
    {

    }
}
