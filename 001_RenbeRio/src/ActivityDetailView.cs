/*
 * Shows an activity's detail page inside an embedded web view and turns messages from that page
 * into in-game navigation and WeChat sharing. When the view becomes active, it sets the title,
 * asks HelperWebSN for a serial number, and then builds the detail URL from that number and the
 * current activity part id. Messages from the page are dispatched on their path: close, jump to a
 * room, game, avatar frame or other panel, or share. DontShowPopUpView is set before the view
 * closes, so each exit route decides that flag. The SDK share-success notification is registered
 * in OnCreate and removed in OnClose, and its code is passed back to the page.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Modules;
using RenbeRio.Helper;
/// <summary>
/// 活动详细fullscreen
/// </summary>
public class ActivityDetailView : JYWebView
{
    public ActivityDetailView(string name) : base(name) { }

    public override void OnCreate()
    {
        base.OnCreate();

        Controller = ActivityController.Singleton;

        if (mTitle != null)
        {
            mTitle.resizeTextForBestFit = true;
            mTitle.text = "活动";
        }
        //webview
        if (IsFullScreen)
        {
            // The web view container is looked up only for full-screen prefabs, and
            // ShowActivityDetail later reads this field to place the page and find SetFullScreen.
            mWebViewRectTransform = FindChild<RectTransform>("WebView");
        }
        // Paired with DelNotifyHandler in OnClose, so the handler lives from creation until close.
        AddNotifyHandler<int>(NotifyType.SDK_SHARE_SUCCESS, OnShareSuccess);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true, HelperWebView.Close);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            // Set before base.OnActive runs, so base activation already sees the flag as true.
            DontShowPopUpView = true;
            base.OnActive(v);

            if (mTitle != null && ActivityModel.Singleton.Activity != null)
            {
                mTitle.text = ActivityModel.Singleton.Activity.Title;
            }

            // Starts the asynchronous chain: GetSN closes any open page, then ShowActivityDetail
            // runs once a serial number arrives.
            GetSN();
        }
        else
        {
            // Deactivating the view also closes the page, so it does not stay over other panels.
            HelperWebView.Close();
        }
    }

    public override void OnClose()
    {
        DelNotifyHandler<int>(NotifyType.SDK_SHARE_SUCCESS, OnShareSuccess);
    }

    //是否是活动详情全屏
    private bool IsFullScreen
    {
        get
        {
            // Decided by a substring of the prefab name: a prefab named "Panel_ActivityFullScreen"
            // gives true, and "Panel_Activity" gives false.
            return mPrefab.name.Contains("FullScreen");
        }
    }

    private void GetSN()
    {
        HelperWebView.Close();
        HelperWebSN.GetSN(ShowActivityDetail);
    }

    //显示活动详情
    private void ShowActivityDetail(string sn)
    {
        HelperWebView.Close();

        // The serial number arrives later, so the view may already be hidden; in that case the
        // page is not opened.
        if (!IsShowing())
        {
            return;
        }

        SetFullScreen setFullScreen = mWebViewRectTransform.GetComponent<SetFullScreen>();
        if (setFullScreen != null)
        {
            // Re-runs the full-screen layout on the container before each load.
            setFullScreen.ReInit();
        }

        string url = UtilPartUrl.ActivityDetailUrl(sn, ActivityModel.Singleton.ActivityDetailPartId);
        DebugLog.Log("InitActivityDetail url = " + url);

        // The first callback fires when loading finishes. It hides the waiting indicator and
        // reveals the frame without checking success. The second callback handles page messages.
        HelperWebView.Show(url, mWebViewRectTransform, (bool success, int code, string str) =>
        {
            if (IsShowing())
            {
                mWaiting.SetActiveself(false);

                if (mWebFrame != null)
                {
                    mWebFrame.SetActiveself(true);
                }
            }

        }, (UniWebViewMessage msg) =>
        {
            switch (msg.Path)
            {
                case "close":
                    // Only the close path clears DontShowPopUpView; every jump path sets it to
                    // true before hiding.
                    DontShowPopUpView = false;
                    Show(false);
                    break;
                case "jumpRoom":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_room);
                    DontShowPopUpView = true;
                    Show(false);
                    CommonManager.JumpRoom(msg.Args["roomId"]);
                    break;
                case "jumpGame":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_game);
                    DontShowPopUpView = true;
                    Show(false);
                    CommonManager.JumpGame(msg.Args["gameId"]);
                    break;
                case "jumpLogoFrame":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_avatarframe);
                    DontShowPopUpView = true;
                    Show(false);
                    CommonManager.JumpAvatarFrame();
                    break;
                case "jumpOther":
                    DontShowPopUpView = true;
                    // Any keyword other than recharge or share leaves the view open, with only the
                    // flag changed.
                    switch (msg.Args["keyword"])
                    {
                        case "recharge":
                            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_shop);
                            UIViewManager.Instance.StackClean();
                            Show(false);
                            // After the stack is cleared, the hall is pushed first, so it sits
                            // under the shop panel.
                            UIViewManager.Instance.Push(UIViewManager.Instance.Get<JYHallView>("Panel_Hall"));
                            UIViewManager.Instance.ShowUI<JYShopView>("Panel_VipRecharge", false);
                            break;
                        case "share":
                            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_share);
                            UIViewManager.Instance.StackClean();
                            Show(false);
                            UIViewManager.Instance.ShowUI<ShareView>("Panel_Share", false);
                            break;
                    }
                    break;
                case "share":
                    DontShowPopUpView = true;
                    string desc = string.Empty;
                    string title = string.Empty;
                    bool needParams = false;
                    string link = string.Empty;

                    try
                    {
                        // "to" equal to "0" selects the WeChat timeline; any other value selects a
                        // WeChat chat. "isImg" equal to "1" selects an image share.
                        bool to = msg.Args["to"] == "0";
                        bool isImg = msg.Args["isImg"] == "1";
                        string imgUrl = msg.Args["imgUrl"];

                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ACTIVITY, BuryingID.EM_ViewId.WEBVIEW, BuryingID.EM_ButtonId.WEBVIEW_goto_share_sdk,
                            "扩展参数：是否是分享给朋友圈+界面partid",to + "+" + ActivityModel.Singleton.ActivityDetailPartId);

                        if (!HelperPlatform.HasWeChatInstalled())
                        {
                            ToastMgr.Show("微信尚未安装", 0.2f, 5 * 4, 2);
                            // This break leaves the share case from inside the try, so no share
                            // call is made after the toast.
                            break;
                        }

                        //share
                        if (msg.Args.ContainsKey("needParams"))
                        {
                            needParams = msg.Args["needParams"] == "1";
                        }
                        if (msg.Args.ContainsKey("link"))
                        {
                            link = msg.Args["link"];
                        }
                        if (msg.Args.ContainsKey("desc"))
                        {
                            desc = msg.Args["desc"];
                        }
                        if (msg.Args.ContainsKey("title"))
                        {
                            title = msg.Args["title"];
                        }

                        if (needParams)
                        {
                            long time = 0;
                            //每次分享的时候都加上这几个请求参数
                            string preUrl = "&";
                            if (!link.Contains("?"))
                            {
                                preUrl = "?";
                            }
                            link += preUrl
                                + "uid="
                                + PermanentModel.CurrentUserId_uint
                                + "&str="
                                + Eldeto.Common.MD5Helper.GetMD5SingleStr(PermanentModel.CurrentUserId, out time)
                                + "&time="
                                + time
                                + "&mac="
                                + PermanentModel.MachineNumber
                                + "&sortId="
                                + (ushort)UtilPartUrl.Channel
                                + "&ver="
                                + VersionManager.Instance.LocalVersionInfo.ShowVersion;
                        }

                        if (isImg)
                        {
                            // Image shares send only imgUrl and desc. The link and title gathered
                            // above are not used on this path.
                            PlatformHandle.SharePhoto(to ? SharePlatform.TIMELINE : SharePlatform.WECHAT, imgUrl, desc);
                        }
                        else
                        {
                            PlatformHandle.ShareWebpage(to ? SharePlatform.TIMELINE : SharePlatform.WECHAT, link, imgUrl, title, desc);
                        }
                    }
                    catch (Exception e)
                    {
                        // A missing required key or any other failure in the block is logged, and
                        // the share is dropped without a toast.
                        DebugLog.LogException("WebShare Parse args error", e);
                    }
                    break;
            }
        });
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                Show(false);
                break;
        }
    }

    void OnShareSuccess(int code)
    {
        // Share results that arrive while the view is hidden are dropped and not sent to the page.
        if (!IsShowing())
        {
            return;
        }

        // Passes the SDK result code to the page's JavaScript function receiveMessage.
        HelperWebView.SendCommondFucToJs("receiveMessage", code);
    }
}
