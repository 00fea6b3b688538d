/*
 * Controller for the HallVersionCheck scene. On start it hides the splash screen, clears the
 * version-check flags in VersionModel and VersionManager, stamps the check time, and then shows
 * the startup panel. With no network it first shows a one-button dialog instead of the panel.
 */
using UnityEngine;
using System;
using RenbeRio.Manager;
using RenbeRio.Modules;
using RenbeRio.Helper;
using RenbeRio;

internal class HallVersionCheckSceneController : BaseSceneController
{
    public HallVersionCheckSceneController()
    {
        
    }

    /// <summary>
    /// 进入该场景
    /// </summary>
    public override void OnEnter()
    {
    }

    public override void OnStart()
    {
        //初始化完成,关闭Unity启动画面
        HelperPlatform.HideSplash();

        //跳转到大厅，恢复更新相关值
        VersionModel.Singleton.NeedCheckVersion_BeforeLoginMustCheck = false;
        VersionModel.Singleton.NeedCheckVersion = false;
        VersionModel.Singleton.LastCheckedTime = System.DateTime.Now;
        Singleton<VersionManager>.Instance.VersionChecked = false;
        Singleton<VersionManager>.Instance.HasCheckedFullApp = false;

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            string content = HelperConfig.Get("network_no_tip", new object[0]);
            string okBtnDes = HelperConfig.Get("btn_connnect", new object[0]);

            DialogMgr.ShowConfirmViewOneBtn(content, () =>
            {
                // Reachability is read again when the button is pressed. The dialog closes and the
                // startup panel opens only when the network is back, so pressing while still
                // offline leaves the dialog up for another try.
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    DialogMgr.HideConfirmPanel();
                    Singleton<UIViewManager>.Instance.ShowUI<StartupView>("Panel_Init");
                }
            }, string.Empty, okBtnDes);
        }
        else
        {
            Singleton<UIViewManager>.Instance.ShowUI<StartupView>("Panel_Init");
        }
    }

    /// <summary>
    /// This is a two-button version of the no-network prompt. On confirm with the network back, it
    /// hides the Panel_ConfirmLand view directly and then runs okAction if one was given.
    /// cancleAction is passed to the dialog unchanged.
    /// </summary>
    private void ShowNoNetWorkPanel(string content, string okBtnDes, Action okAction, Action cancleAction)
    {
        DialogMgr.ShowConfirmViewTwoBtn(content, () =>
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                var confirmView = Singleton<UIViewManager>.Instance.Get<ConfirmView>("Panel_ConfirmLand");
                if (confirmView != null)
                {
                    confirmView.Show(false);
                }
                if (okAction != null)
                {
                    okAction();
                }
            }
        }, cancleAction, string.Empty, string.Empty, okBtnDes);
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
        // Views are destroyed before unloading so their assets count as unused.
        Resources.UnloadUnusedAssets();
    }

    public override void OnApplicationPause(bool pause)
    {

    }
}
