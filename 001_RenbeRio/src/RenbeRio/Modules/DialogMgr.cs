/*
 * Static helpers that open and close shared UI views through UIViewManager: the network waiting
 * panel, the confirm dialog, a level-limit prompt, reward and recommend panels, and a share panel.
 * All confirm helpers reuse the single view named by ConfirmPrefabName. Each fetches that view or
 * creates it, makes it visible, then fills it through SetView with button infos, so opening a
 * second dialog refills the same view. An optional bottomView is tweened out when a confirm opens
 * and tweened back only by the handlers built here. Text for the fixed dialogs comes from
 * HelperConfig keys.
 */
namespace RenbeRio.Modules
{
    using RenbeRio.Helper;
    using Eldeto.Common;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public static class DialogMgr
    {
        private static Action DontDestory;
        private static Action JyDestory;
        /// <summary>
        /// Share panel instance, created by ShareTextures on first use and reused on later calls.
        /// </summary>
        private static GameObject mShareView;

        /// <summary>
        /// Prefab name of the one confirm view that every ShowConfirmView* call and
        /// HideConfirmPanel look up.
        /// </summary>
        private static string ConfirmPrefabName
        {
            get
            {
                return "Panel_ConfirmLand"; 
            }
        }

        /// <summary>
        /// Turns a download result into feedback. No-network and both timeout results replace
        /// btnDes with the text under the btn_connnect key. Success returns without showing
        /// anything, and any other result keeps the caller's btnDes. showDialog chooses a
        /// one-button confirm wired to OkAction; otherwise only a toast of result.Info appears, and
        /// btnDes and OkAction go unused.
        /// </summary>
        public static void ShowHttpError(HttpDownloadResultInfo result, bool showDialog, Action OkAction, string btnDes = "确定")
        {
            switch (result.Result)
            {
                case HttpDownloadResult.NoNetwork:
                    btnDes = HelperConfig.Get("btn_connnect");
                    break;

                case HttpDownloadResult.TimeOut:
                case HttpDownloadResult.ConnectionTimeOut:
                    btnDes = HelperConfig.Get("btn_connnect");
                    break;

                case HttpDownloadResult.Success:
                    return;
            }
            if (showDialog)
            {
                string info = result.Info;
                Action ok = OkAction;
                string str2 = btnDes;
                ShowConfirmViewOneBtn(info, ok, string.Empty, str2, true, true, TextAnchor.MiddleCenter, 0f, null, null);
            }
            else
            {
                ToastMgr.Show(result.Info, 0.2f, 20f, 2f, new object[0]);
            }
        }

        /// <summary>
        /// Clears visible toasts, shows the loading panel and starts its timeout via Load. If the
        /// panel is already showing, the call is ignored, so the running timeout is not restarted
        /// and the new handler is not attached.
        /// </summary>
        public static void ShowWaiting(float timeoutTime, NetLoadingView.TimerHandle handler = null, bool showTimeOutTip = true)
        {
            if (!IsWaitingShowing())
            {
                ToastMgr.Clear();
                NetLoadingView local1 = Singleton<UIViewManager>.Instance.ShowUI<NetLoadingView>("Panel_NetLoading", false);
                local1.ShowTimeOutMsg = showTimeOutTip;
                local1.Load(timeoutTime, handler);
            }
        }

        /// <summary>
        /// Uses the same guard, but only shows the panel and sets the timeout-message flag. It
        /// neither clears toasts nor calls Load.
        /// </summary>
        public static void ShowWaiting(bool showTimeOutTip = true)
        {
            if (!IsWaitingShowing())
            {
                NetLoadingView local1 = Singleton<UIViewManager>.Instance.ShowUI<NetLoadingView>("Panel_NetLoading", false);
                local1.ShowTimeOutMsg = showTimeOutTip;
            }
        }

        /// <summary>
        /// A panel that Get cannot find and a panel that exists but is hidden both count as not
        /// showing.
        /// </summary>
        public static bool IsWaitingShowing()
        {
            NetLoadingView local1 = Singleton<UIViewManager>.Instance.Get<NetLoadingView>("Panel_NetLoading");
            if ((local1 != null) && local1.IsShowing())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs the current state, then hides the panel only when it is visible, so the call does
        /// nothing when no waiting panel is up.
        /// </summary>
        public static void HideWaiting()
        {
            Debugger.Log("IsWaitingShowing = {0}", new object[] { IsWaitingShowing() });
            if (IsWaitingShowing())
            {
                Singleton<UIViewManager>.Instance.HideUI<NetLoadingView>("Panel_NetLoading", false);
            }
        }

        /// <summary>
        /// Reuses an existing level-limit view when there is one. If that view is already showing,
        /// nothing changes and the new content and actions are dropped. If it is hidden, it is
        /// shown and then given the data. If it is absent, ShowUI creates it and SetData fills it.
        /// </summary>
        public static void ShowCommonConfirmView(string content, Action okAction, Action closeAction = null, string btnDes = "查看特权")
        {
            JYLevelLimit local1 = Singleton<UIViewManager>.Instance.Get<JYLevelLimit>("Panel_LevelLimit");
            if (local1 != null)
            {
                if (!local1.IsShowing())
                {
                    local1.Show(true, false, null);
                    local1.SetData(content, okAction, closeAction, btnDes);
                }
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowUI<JYLevelLimit>("Panel_LevelLimit", false).SetData(content, okAction, closeAction, btnDes);
            }
        }

        /// <summary>
        /// Fetches or creates the shared confirm view and makes sure it is visible before SetView
        /// fills it. ViewType.OneBtn receives the same button info in both button slots. The view
        /// is returned so callers can adjust it further.
        /// </summary>
        public static ConfirmView ShowConfirmViewOneBtn(string content, Action ok = null, string title = "", string btnDes = "", bool canResponse = true, bool 
            okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f, Action showTimeHandler = null, BaseView bottomView = null)
        {
            ConfirmView view = Singleton<UIViewManager>.Instance.Get<ConfirmView>(ConfirmPrefabName);
            if (view == null)
            {
                view = Singleton<UIViewManager>.Instance.ShowUI<ConfirmView>(ConfirmPrefabName, false);
            }
            if (!view.IsShowing())
            {
                view.Show(true, false, null);
            }

            // The view underneath is tweened away while the dialog is up.
            if (bottomView != null)
            {
                bottomView.DoPrefabHideTween();
            }

            // When ok is null and auto-close is on, a default handler tweens bottomView back. A
            // caller-supplied ok is used as is, so nothing here restores bottomView in that case.
            // When ok is null and okAutoClose is false, the handler stays null.
            if ((ok == null) && okAutoClose)
            {
                ok = delegate
                    {
                        if (bottomView != null)
                        {
                            bottomView.DoPrefabShowTween();
                        }
                    };
            }
            ConfirmView.FelxibleButtonInfo OkInfo = new ConfirmView.FelxibleButtonInfo {
                BtnDes = btnDes,
                BtnType = FlexibleUIButton.ButtonType.Confirm,
                Handler = ok,
                CloseViewBeforeHandler = okAutoClose
            };
            view.SetView(content, ConfirmView.ViewType.OneBtn, OkInfo, OkInfo, title, canResponse, anchor, showTime);
            return view;
        }

        /// <summary>
        /// Works like ShowConfirmViewTwoBtn except the button styles are swapped. The left (cancel)
        /// button gets the Confirm type and the right (ok) button gets the Decline type, while each
        /// handler keeps its role.
        /// </summary>
        public static ConfirmView ShowConfirmViewTwoBtnColorReverse(string content, Action ok = null, Action cancle = null, string title = "", string leftBtnDes = "", string rightBtnDes = "", bool canResponse = true, bool okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f, BaseView bottomView = null)
        {
            ConfirmView view = Singleton<UIViewManager>.Instance.Get<ConfirmView>(ConfirmPrefabName);
            if (view == null)
            {
                view = Singleton<UIViewManager>.Instance.ShowUI<ConfirmView>(ConfirmPrefabName, false);
            }
            if (!view.IsShowing())
            {
                view.Show(true, false, null);
            }

            if (bottomView != null)
            {
                bottomView.DoPrefabHideTween();
            }

            // The cancel handler is always built here. It closes the view first, then runs the
            // caller's cancle if it is not null, then restores bottomView.
            ConfirmView.FelxibleButtonInfo cancleBtnInfo = new ConfirmView.FelxibleButtonInfo {
                BtnType = FlexibleUIButton.ButtonType.Confirm,
                Handler = delegate
                    {
                        if (cancle != null)
                        {
                            cancle();
                        }
                        if (bottomView != null)
                        {
                            bottomView.DoPrefabShowTween();
                        }
                    }
                ,
                CloseViewBeforeHandler = true,
                BtnDes = leftBtnDes
            };
            if ((ok == null) && okAutoClose)
            {
                ok = delegate
                    {
                        if (bottomView != null)
                        {
                            bottomView.DoPrefabShowTween();
                        }
                    };
            }
            ConfirmView.FelxibleButtonInfo OkInfo = new ConfirmView.FelxibleButtonInfo {
                BtnType = FlexibleUIButton.ButtonType.Decline,
                Handler = ok,
                CloseViewBeforeHandler = okAutoClose,
                BtnDes = rightBtnDes
            };
            view.SetView(content, ConfirmView.ViewType.TwoBtn, cancleBtnInfo, OkInfo, title, canResponse, anchor, showTime);
            return view;
        }

        /// <summary>
        /// Two-button confirm: the left button is the Decline-styled cancel and the right is the
        /// Confirm-styled ok. bottomView handling and the default ok follow ShowConfirmViewOneBtn,
        /// and okAutoClose affects only the ok button.
        /// </summary>
        public static ConfirmView ShowConfirmViewTwoBtn(string content, Action ok = null, Action cancle = null, string title = "", string leftBtnDes = "", string rightBtnDes = "", bool canResponse = true, bool okAutoClose = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f, BaseView bottomView = null)
        {
            ConfirmView view = Singleton<UIViewManager>.Instance.Get<ConfirmView>(ConfirmPrefabName);
            if (view == null)
            {
                view = Singleton<UIViewManager>.Instance.ShowUI<ConfirmView>(ConfirmPrefabName, false);
            }
            if (!view.IsShowing())
            {
                view.Show(true, false, null);
            }

            if (bottomView != null)
            {
                bottomView.DoPrefabHideTween();
            }

            ConfirmView.FelxibleButtonInfo cancleBtnInfo = new ConfirmView.FelxibleButtonInfo {
                BtnType = FlexibleUIButton.ButtonType.Decline,
                Handler = delegate
                    {
                        if (cancle != null)
                        {
                            cancle();
                        }
                        if (bottomView != null)
                        {
                            bottomView.DoPrefabShowTween();
                        }
                    }
                ,
                CloseViewBeforeHandler = true,
                BtnDes = leftBtnDes
            };
            if ((ok == null) && okAutoClose)
            {
                ok = delegate
                    {
                        if (bottomView != null)
                        {
                            bottomView.DoPrefabShowTween();
                        }
                    };
            }
            ConfirmView.FelxibleButtonInfo OkInfo = new ConfirmView.FelxibleButtonInfo {
                BtnType = FlexibleUIButton.ButtonType.Confirm,
                Handler = ok,
                CloseViewBeforeHandler = okAutoClose,
                BtnDes = rightBtnDes
            };
            view.SetView(content, ConfirmView.ViewType.TwoBtn, cancleBtnInfo, OkInfo, title, canResponse, anchor, showTime);
            return view;
        }

        /// <summary>
        /// Hides the shared confirm view only if it exists and is visible.
        /// </summary>
        public static void HideConfirmPanel()
        {
            ConfirmView view = Singleton<UIViewManager>.Instance.Get<ConfirmView>(ConfirmPrefabName);
            if ((view != null) && view.IsShowing())
            {
                view.Show(false, false, null);
            }
        }

        public static void ShowApplicationQuitDialog()
        {
        }

        /// <summary>
        /// Ok disconnects CommModule before quitting the application. The cancel handler is null,
        /// so cancel only closes the dialog.
        /// </summary>
        public static void ShowQuitAppDialog()
        {
            ShowConfirmViewTwoBtnColorReverse(HelperConfig.Get("quit_app"), delegate {
                CommModule.Disconnect();
                Application.Quit();
            }, null, HelperConfig.Get("title_tip"), string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null);
        }

        public static void ShowReturnToLoginDialog()
        {
            // Confirming acts only while a login is in progress and the current scene is named
            // Loading. In that state it clears the login flag, stops the comm module, hides all UI
            // and opens the login view. In any other state the ok button just closes the dialog.
            ShowConfirmViewTwoBtnColorReverse(HelperConfig.Get("quit_login"), delegate {
                if (PermanentModel.IsLogining && (HelperScene.GetCurrentSceneName() == "Loading"))
                {
                    PermanentModel.IsLogining = false;
                    CommModule.Singleton.Stop();
                    Singleton<UIViewManager>.Instance.HideAllUI();
                    Singleton<UIViewManager>.Instance.ShowUI<JYLoginView>("Panel_Login", false);
                }
            }, null, HelperConfig.Get("title_tip"), string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null);
        }

        /// <summary>
        /// On first use, loads the share prefab, parents it under the panel root and moves it to
        /// the last sibling so it draws above the other panels. It is then sized to the root. Unity
        /// compares a destroyed object equal to null, so a destroyed panel is rebuilt. Every call
        /// reactivates the panel and runs Init again.
        /// </summary>
        public static void ShareTextures()
        {
            if (mShareView == null)
            {
                GameObject original = Singleton<ResourceManager>.Instance.LoadPrefab("Panel_ThirdShare", "Prefabs/UIPanel/", string.Empty);
                mShareView = UnityEngine.Object.Instantiate<GameObject>(original);
                mShareView.transform.SetParent(Singleton<UIViewManager>.Instance.GetPanelRoot());
                mShareView.transform.SetAsLastSibling();
                mShareView.transform.localScale = Vector3.one;
                mShareView.transform.localPosition = Vector3.zero;
                mShareView.GetComponent<RectTransform>().sizeDelta = Singleton<UIViewManager>.Instance.GetPanelRoot().sizeDelta;
            }
            UtilGameObject.SetActiveself(mShareView.gameObject, true);
            mShareView.GetComponent<UIPanel_ShareTexture>().Init();
        }

        /// <summary>
        /// Wraps the amount in one gold PropItem whose label is the number followed by a fixed
        /// suffix; 300 gives "300" plus that suffix. closeCb runs when the reward panel is
        /// dismissed.
        /// </summary>
        public static void ShowGetGoldRewardView(int goldNum, string rewardDes = "", Action closeCb = null)
        {
            List<PropItem> propItems = new List<PropItem> {
                new PropItem(EM_RewardType.Gold, PropTypeId.PROP_GONGZI, goldNum + "金币", string.Empty, goldNum, string.Empty, string.Empty, string.Empty)
            };
            Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward", false).SetReward(propItems, rewardDes, closeCb);
        }

        /// <summary>
        /// Same panel with two items, gold first and coupons second.
        /// </summary>
        public static void ShowGetGoldAndCouponRewardView(int goldNum, int couponNum, string rewardDes = "", Action closeCb = null)
        {
            List<PropItem> propItems = new List<PropItem> {
                new PropItem(EM_RewardType.Gold, PropTypeId.PROP_GONGZI, goldNum + "金币", string.Empty, goldNum, string.Empty, string.Empty, string.Empty),
                new PropItem(EM_RewardType.PropType, PropTypeId.PROP_SUIPIAN, couponNum + "奖券", string.Empty, couponNum, string.Empty, string.Empty, string.Empty)
            };
            Singleton<UIViewManager>.Instance.ShowUI<GetRewardView>("Panel_GetReward", false).SetReward(propItems, rewardDes, closeCb);
        }

        /// <summary>
        /// Always goes through ShowUI, then passes the callbacks and both flags to InitRecommend.
        /// </summary>
        public static void RecommendRoomOrTable(Action ok, Action cancle, bool goldLack, bool recoTable)
        {
            RecommendView local1 = Singleton<UIViewManager>.Instance.ShowUI<RecommendView>("Panel_Recommend", false);
            local1.InitRecommend(ok, cancle, goldLack, recoTable);
        }
    }
}
