/*
 * Shows the top bar with the player's gold, coupon, a title, and back, recharge and set buttons.
 * The bar is filled in three ways, depending on whether the current scene is a table, a room list
 * or something else. It subscribes to score, user-info, cash, redraw, wealth and VIP notifications
 * on creation. On activation it runs INIT and refresh tasks, then reads balances from
 * PermanentModel.SelfInfo. The view beneath it, given through Init, is handed to the user center
 * or pushed to UIViewManager before the shop opens, and is dropped when this view is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine.EventSystems;
using Eldeto.Common;
using CodeStage.AntiCheat.ObscuredTypes;

namespace RenbeRio.Modules
{
    public class UserSimpleLandView : ZalnoDex
    {
        /// <summary>
        /// Component on this view's prefab that owns the bar's labels and buttons.
        /// </summary>
        private UIUserSimpleInfo mUserSimpleInfo;

        public UserSimpleLandView(string name)
            : base(name)
        {
        }

        /// <summary>
        /// The view that opened this bar. It is null until Init runs and is reset to null on
        /// deactivation, so avatar and recharge clicks pass null unless Init has been called since
        /// the last deactivation.
        /// </summary>
        private BaseView mBottomView { get; set; }

        public override void OnCreate()
        {
            this.mUserSimpleInfo = this.mPrefab.GetComponent<UIUserSimpleInfo>();
            this.Controller = UserInfoController.Singleton;
            this.AddNotifyHandler(NotifyType.HALL_UPDATE_SCORE, OnUpdateScore);
            this.AddNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, OnUpdateUserInfo);
            this.AddNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, this.OnUpdateCash);
            this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, this.OnReDrawView);
            this.AddNotifyHandler(NotifyType.UPDATE_WEALTH, this.OnUpdateWealth);
            this.AddNotifyHandler<Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, this.OnUpdateNewVipInfo);
        }

        public override void OnClose()
        {
            this.DelNotifyHandler(NotifyType.HALL_UPDATE_SCORE, OnUpdateScore);
            this.DelNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, OnUpdateUserInfo);
            this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, this.OnReDrawView);
            this.DelNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, this.OnUpdateCash);
            this.DelNotifyHandler(NotifyType.UPDATE_WEALTH, this.OnUpdateWealth);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Requests fresh data before InitUserInfo reads balances and room state from
                // PermanentModel.
                DoTask(TaskType.INIT);
                DoTask(TaskType.HALL_UPDATE_SCORE);
                DoTask(TaskType.HALL_UPDATE_USERINFO);
                this.InitUserInfo();
            }
            else
            {
                this.mBottomView = null;
            }
        }

        protected override void RegistEscapeKey()
        {
            // The escape key takes the same path as the Back button, minus the click-tracking
            // call.
            RegisterEscapeKey(false, OnClickBack);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="view">调用的上个View</param>
        public void Init(BaseView view)
        {
            this.mBottomView = view;
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Buttons are matched by GameObject name; names not listed are ignored.
            switch (obj.name)
            {
                #region 保险柜
                case "Button_SafeBox":
                    // At a match-room table the safe box is refused with a toast instead of
                    // opening.
                    if (HelperScene.CurrentIsTableScene() && PermanentModel.IsMatchRoom)
                    {
                        ToastMgr.Show(HelperConfig.Get("safebox_match_room"), 0.2f, 20, 2f);
                        return;
                    }

                    // Without a safe box password the setup panel opens first; otherwise the safe
                    // box itself opens.
                    if (!TSingleton<TSafeBox>.Singleton.IsPwdSetted)
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet");
                        break;
                    }

                    Singleton<UIViewManager>.Instance.ShowUI<SafeBoxLandView>("Panel_SafeBoxLand");
                    break;
                #endregion

                #region 返回
                case "Button_Back":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.ROOM_LIST,
                            BuryingID.EM_ViewId.ROOM, BuryingID.EM_ButtonId.ROOM_click_close);
                    OnClickBack();
                    break;
                #endregion

                #region 玩家信息
                case "Button_Avatar":
                    // The user center opens only outside a table scene, and it receives the
                    // remembered bottom view.
                    if (!HelperScene.CurrentIsTableScene())
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<JYUserInfoView>("Panel_UserCenter").Init(mBottomView);
                    }
                    break;
                #endregion

                #region 设置
                case "Button_Set":
                    RoomLockView view2 = Singleton<UIViewManager>.Instance.ShowUI<RoomLockView>("Panel_RoomPassword");
                    view2.SetViewType(RoomLockView.EM_ViewType.Set);
                    break;
                #endregion

                #region 充值
                case "Button_Recharge":
                    // The bottom view is pushed to UIViewManager before the shop opens.
                    Singleton<UIViewManager>.Instance.Push(mBottomView);
                    Singleton<UIViewManager>.Instance.ShowUI<JYShopView>("Panel_VipRecharge");
                    break;
                #endregion
            }
        }

        private void OnClickBack()
        {
            // At a table, back returns to the hall. In the room scene it triggers the room list's
            // back only while that list is showing. Elsewhere it does nothing.
            if (HelperScene.CurrentIsTableScene())
            {
                CommonManager.EnterHallFromTable();
            }
            else if (HelperScene.CurrentIsRoomScene())
            {
                RoomListView roomListView = Singleton<UIViewManager>.Instance.Get<RoomListView>("Panel_Rooms");
                if (roomListView != null && roomListView.IsShowing())
                {
                    roomListView.OnClickBackBtn();
                }
            }
        }

        private void OnReDrawView(bool returnToHall)
        {
            // Redraws only while showing, repeating the score and user-info requests and the bar
            // setup.
            if (!this.IsShowing())
            {
                return;
            }

            DebugLog.Log("{0},OnReDrawView", TAG);
            this.DoTask(TaskType.HALL_UPDATE_SCORE);
            this.DoTask(TaskType.HALL_UPDATE_USERINFO);
            this.InitUserInfo();
        }

        private void InitUserInfo()
        {
            this.mUserSimpleInfo.SetGold(PermanentModel.SelfInfo.Gold);
            this.mUserSimpleInfo.SetCoupon(PermanentModel.SelfInfo.Coupon);
            // At a table the title is the current room's server name, recharge is hidden and back
            // is shown. The set button appears only when the server's CanQuene returns false.
            if (HelperScene.CurrentIsTableScene())
            {
                this.mUserSimpleInfo.Title.text = PermanentModel.CurrentRoom.server_name;
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnRecharge, false);
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnBack, true);
                this.mUserSimpleInfo.ShowSetBtn(!HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene());
                // Match rooms hide the set button regardless of that check.
                if (PermanentModel.IsMatchRoom)
                {
                    this.mUserSimpleInfo.ShowSetBtn(false);
                    return;
                }

                if (PermanentModel.IsJettonRoom)
                {
                    return;
                }   //押注场
                if (PermanentModel.IsGoldRoom)
                {
                    return;
                }    //金币场
                if (PermanentModel.IsScoreRoom)
                {
                    return;
                }    //积分场
            }
            else if (HelperScene.CurrentIsRoomScene())
            {
                var subGame = JYHallModel.Singleton.CurSelectSubGame;
                Eldeto.Common.GameNode info = SCMGameList.Singleton.GetNode((ushort)subGame.GameId);
                // Prefers the Chinese name from the game list node, falling back to the sub-game's
                // own name when no node is found for its id.
                this.mUserSimpleInfo.Title.text = info != null ? info.GameCName : subGame.GameName;
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnBack, true);
                this.mUserSimpleInfo.ShowSetBtn(false);
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnRecharge, true);
            }
            else
            {
                // Outside table and room scenes the bar shows no title and no back or set button,
                // and keeps recharge visible.
                this.mUserSimpleInfo.Title.text = string.Empty;
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnBack, false);
                this.mUserSimpleInfo.ShowSetBtn(false);
                UtilGameObject.SetActiveself(this.mUserSimpleInfo.BtnRecharge, true);
            }
        }

        private void OnUpdateCash( _MS_MSG_Cash_Resp msg)
        {
            if (!this.IsShowing())
            {
                return;
            }

            DebugLog.Log("{0},OnUpdateCash: Gold = {1}", this.TAG, PermanentModel.SelfInfo.Gold);
            // Cash, wealth and VIP updates animate the gold change. Score updates below set gold
            // directly and skip the IsShowing check.
            this.UpdateCurrency(true);
        }

        private void OnUpdateWealth(NotifyType type)
        {
            if (!this.IsShowing())
            {
                return;
            }

            this.UpdateCurrency(true);
        }

        private void OnUpdateNewVipInfo(Update_UserNewVIPInfo_Res msg)
        {
            if (!this.IsShowing())
            {
                return;
            }

            this.UpdateCurrency(true);
        }

        private void OnUpdateScore(NotifyType type)
        {
            this.UpdateCurrency(false);
        }

        /// <summary>
        /// Only gold differs between the two branches; coupon is set directly in both.
        /// </summary>
        private void UpdateCurrency( bool hasTween = false)
        {
            if (hasTween)
            {
                this.mUserSimpleInfo.SetGoldTween(PermanentModel.SelfInfo.Gold);
                this.mUserSimpleInfo.SetCoupon(PermanentModel.SelfInfo.Coupon);
            }
            else
            {
                this.mUserSimpleInfo.SetGold(PermanentModel.SelfInfo.Gold);
                this.mUserSimpleInfo.SetCoupon(PermanentModel.SelfInfo.Coupon);
            }
        }

        private void OnUpdateUserInfo(NotifyType type)
        {
            if (!this.IsShowing())
            {
                return;
            }
        }
    }
}
