/*
 * Drives the player profile panel. OnCreate binds the prefab's UIUserInfoViewRef and subscribes to
 * notifications. OnActive(true) refreshes the frame red dot and VIP badge and asks the controller
 * for its INIT task, while the INIT_USERINFO_VIEW notification, handled by OnInitView, fills in
 * name, ID, wealth, sex, avatar, frame, location and phone. Most handlers return at once when the
 * view is not showing, so notifications that arrive while it is hidden leave the widgets as they
 * were until the next refresh. Clicks open sibling panels, first pushing either this view or the
 * bottom view given to Init onto UIViewManager.
 */
namespace RenbeRio.Modules
{
    using RenbeRio.Helper;
    using Eldeto.Common;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class JYUserInfoView : ZalnoDex
    {
        UIUserInfoViewRef mRef;
        private GameObject item;
        /// <summary>
        /// Set only through Init. Button_ChangeAccount and Button_Recharge push this view instead
        /// of the profile panel, so Init has to be called before those buttons are used.
        /// </summary>
        RenbeRio.BaseView mBottomView;
        private static Dictionary<string, int> ate = null;
        List<GameObject> gameItemList = new List<GameObject>();
        public JYUserInfoView(string name)
            : base(name)
        {

        }
        public override void OnCreate()
        {
            DebugLog.Log("UserInfoCneter :  OnCreate!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            this.Controller = RenbeRio.Modules.UserInfoController.Singleton;
            // mPrefab must carry a UIUserInfoViewRef, because every later widget access goes
            // through mRef.
            this.mRef = this.mPrefab.GetComponent<UIUserInfoViewRef>();
            if (this.item == null)
                this.item = RenbeRio.Singleton<ResourceManager>.Instance.LoadPrefab("GameToggleItem", path: "Prefabs/UISlots/");

            // Handlers are registered at creation rather than activation, so they can fire while
            // the panel is hidden. The IsShowing checks inside them filter that case.
            this.AddNotifyHandler<TUserInfo>(RenbeRio.NotifyType.INIT_USERINFO_VIEW, this.OnInitView);
            this.AddNotifyHandler<Eldeto.Common._MS_MSG_Cash_Resp>(RenbeRio.NotifyType.UPDATE_CASH, this.OnUpdateCash);
            this.AddNotifyHandler<bool>(RenbeRio.NotifyType.REDRAW_VIEW, this.OnReDrawView);
            this.AddNotifyHandler<RenbeRio.Modules.TUserInfoRequesResult>(RenbeRio.NotifyType.MODIFY_USERHEAD_RESULT, this.OnModifyUserHeadResult);
            this.AddNotifyHandler<Eldeto.Common.WPServer_ChangeLogo_Resp>(RenbeRio.NotifyType.CHANGE_AVATAR_FRAME, this.OnChangeAvatarFrameResult);
            this.AddNotifyHandler<Eldeto.Common.Json_RenameResp>(RenbeRio.NotifyType.RENAME_RESULT, this.OnReNameResp);
            this.AddNotifyHandler(RenbeRio.NotifyType.UPDATE_WEALTH, this.OnUpdateWealth);
            this.AddNotifyHandler<Json_CanModifyNameResp>(NotifyType.CAN_MODIFY_NAME_RESULT,this.OnCanModifyNameResult);
            this.AddNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST,this.OnRefreshRedPoint);  
            this.AddNotifyHandler(NotifyType.REFRESH_AVATARFRAME_RED_POINT,this.OnRefreshAvatarFrameRedPoint);          
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<TUserInfo>(RenbeRio.NotifyType.INIT_USERINFO_VIEW, this.OnInitView);
            this.DelNotifyHandler<RenbeRio.Modules.TUserInfoRequesResult>(RenbeRio.NotifyType.MODIFY_NICKNAME_RESULT, this.OnModifyNickNameResult);
            this.DelNotifyHandler<bool>(RenbeRio.NotifyType.REDRAW_VIEW, this.OnReDrawView);
            this.DelNotifyHandler<Eldeto.Common._MS_MSG_Cash_Resp>(RenbeRio.NotifyType.UPDATE_CASH, this.OnUpdateCash);
            this.DelNotifyHandler<Eldeto.Common.WPServer_ChangeLogo_Resp>(RenbeRio.NotifyType.CHANGE_AVATAR_FRAME, this.OnChangeAvatarFrameResult);
            this.DelNotifyHandler<Eldeto.Common.Json_RenameResp>(RenbeRio.NotifyType.RENAME_RESULT, this.OnReNameResp);
            this.DelNotifyHandler(RenbeRio.NotifyType.UPDATE_WEALTH, this.OnUpdateWealth);
            this.DelNotifyHandler<Json_CanModifyNameResp>(NotifyType.CAN_MODIFY_NAME_RESULT,this.OnCanModifyNameResult); 
            this.DelNotifyHandler<Json_AvatarFrameResp>(NotifyType.GET_AVATAR_FRAME_LIST,this.OnRefreshRedPoint);      
            this.DelNotifyHandler(NotifyType.REFRESH_AVATARFRAME_RED_POINT,this.OnRefreshAvatarFrameRedPoint);          
        }
        /// <summary>
        /// Both red-dot handlers set Avatar_New from CommonManager.CalNewAvatarFrame. This one runs
        /// on an explicit refresh notification, and the next one runs when an avatar frame list
        /// arrives.
        /// </summary>
        void OnRefreshAvatarFrameRedPoint(NotifyType type){
            if(!IsShowing())
            {
                return ;
            }
            mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
        }
        void OnRefreshRedPoint(Json_AvatarFrameResp msg){
             if(!IsShowing())
            {
                return ;
            }
            mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
        }
        protected override void RegistEscapeKey()
        {
            this.RegisterEscapeKey(true, null);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                mRef.Avatar_New.SetActive(CommonManager.CalNewAvatarFrame());
                DoTask(RenbeRio.TaskType.INIT, null);
                SetVipInfo();
            }
            else
            {
                RenbeRio.Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }
        public void Init(BaseView view)
        {
            this.mBottomView = view;
        }


        /// <summary>
        /// Dispatches on the clicked GameObject's name, so renaming a button in the prefab makes
        /// its click fall through every case.
        /// </summary>
        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Change_btn":
                case "Button_ThirdAvatar":
                case "Button_Avatar":
                    // All three avatar buttons share this path and push this view before opening
                    // the next panel. WeChat-bound players get the avatar frame panel, everyone
                    // else gets the plain avatar picker, and each branch logs its own burying
                    // button id.
                    Singleton<UIViewManager>.Instance.Push(this);
                    if (PermanentModel.SelfInfo.IsBindWechat)
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,BuryingID.EM_ViewId.USERINFO,BuryingID.EM_ButtonId.USER_INFO_open_avatarframe);
                        Singleton<UIViewManager>.Instance.ShowUI<JYAvatarFrameView>("Panel_AvatarFrame", false);
                    }
                    else
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,BuryingID.EM_ViewId.USERINFO,BuryingID.EM_ButtonId.USER_INFO_open_changeavatar);
                        Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.ChangeAvatarView>("Panel_Avatar", false);
                    }
                    break;

                case "Button_Rename":
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<ChangeNameView>("Panel_ChangeName", false);
                    break;

                case "Button_ChangeAccount":
                    // Hides this view and pushes mBottomView rather than this one, so the login
                    // panel stacks on the bottom view. Button_Recharge follows the same order for
                    // the shop.
                    this.Show(false, false, null);
                    RenbeRio.Singleton<UIViewManager>.Instance.Push(this.mBottomView);
                    RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.JYLoginView>("Panel_Login", false);
                    break;

                case "Button_Authentication":

                    break;

                case "Button_Close":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,BuryingID.EM_ViewId.USERINFO,BuryingID.EM_ButtonId.USER_INFO_close_userinfo);
                    this.Show(false, false, null);
                    break;
                case "Button_Recharge":
                    this.Show(false, false, null);
                    RenbeRio.Singleton<UIViewManager>.Instance.Push(this.mBottomView);
                    RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<RenbeRio.Modules.JYShopView>("Panel_VipRecharge", false);
                    break;
                case "Button_Info":

                    break;
                case "Bind_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,BuryingID.EM_ViewId.USERINFO,BuryingID.EM_ButtonId.USER_INFO_open_bindphone);
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<JYBindPhoneView>("Panel_BindPhone", false);
                    break;
                case "Name_Btn":
                case "ReName_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO,BuryingID.EM_ViewId.USERINFO,BuryingID.EM_ButtonId.USER_INFO_open_rename);
                    // Only asks whether a rename is allowed; OnCanModifyNameResult opens the
                    // rename panel on success. Button_Rename, by contrast, opens ChangeNameView
                    // directly without that query.
                    CommModule.CanModifyNameReq();
                    break;
            }
        }
        private void OnUpdateWealth(NotifyType type)
        {
            if(!IsShowing())
            {
                return ;
            }
            // Gold is read from PermanentModel.SelfInfo but the coupon count from
            // HallLogic.m_selfinfo, the same split OnInitView uses.
            mRef.Gold.text = PermanentModel.SelfInfo.Gold.ToString();
            mRef.Jiangquan.text = HallLogic.m_selfinfo.Coupon.ToString();
        }

        /// <summary>
        /// Has no IsShowing check, so it acts whether or not the profile panel is showing. On
        /// failure it toasts the reply's errorStr.
        /// </summary>
        private void OnCanModifyNameResult(Json_CanModifyNameResp msg)
        {
            if(msg.Success)
            {
                Singleton<UIViewManager>.Instance.ShowUI<JYReNameView>("Panel_ReName", false);
            }else{
                ToastMgr.Show(msg.errorStr);
            }
        }

        void ResetAvatar()
        {
            // Only swaps the sprite. Unlike SetCommonAvatar, it leaves the active state of the
            // sprite and web avatars unchanged.
            UtilAtlas.SetSpriteName(mRef.Button_Avatar, UtilAtlas.GetUserAvatarSpriteName(), "UserHeadAtlas", true, string.Empty);
        }

        void SetVipInfo()
        {
            int lv = PermanentModel.SelfInfo.CurVipLv ;
            // A level of 0 or below hides the badge, but a sprite is still assigned. For level 3,
            // "vip_" and 3 form the name looked up in CommonLandAtlas, and SetNativeSize then
            // resizes the image to that sprite.
            mRef.CurVip.gameObject.SetActive(lv > 0);
            UtilAtlas.SetSpriteName(mRef.CurVip, StringUtils.Contact("vip_", lv), "CommonLandAtlas", true, string.Empty);
            mRef.CurVip.SetNativeSize();
        }

        private void OnModifyUserHeadResult(TUserInfoRequesResult requestResult)
        {
            if(!IsShowing())
            {
                return ;
            }
            if (requestResult.Success)
            {
                ResetAvatar();
            }
        }

        private void OnReDrawView(bool returnToHall)
        {
            if(!IsShowing())
            {
                return ;
            }
            // The returnToHall flag is not read; any REDRAW_VIEW that arrives while showing simply
            // reruns the INIT task.
            DoTask(RenbeRio.TaskType.INIT, null);
        }

        private void OnInitView(TUserInfo userInfo)
        {
            if(!IsShowing())
            {
                return ;
            }
            DebugLog.Log("JYUserInfoView OnInitView  = {0}, HallLogic.m_selfinfo.bySex  = {1}", PermanentModel.SelfInfo.Sex, Eldeto.Common.HallLogic.m_selfinfo.bySex);
            // Sex 0 selects Female and any other value selects Male. Both toggles are set
            // explicitly, so exactly one is on after this runs.
            if ((byte)PermanentModel.SelfInfo.Sex == 0)
            {
                mRef.Female.isOn = true;
                mRef.Male.isOn = false;
            }
            else
            {
                mRef.Male.isOn = true;
                mRef.Female.isOn = false;
            }
            SetAvatar();
            SetAvatarFrame();
            mRef.Name.text = PermanentModel.SelfInfo.Nickname;
            mRef.ID.text = userInfo.UserId.ToString();
            mRef.Gold.text = PermanentModel.SelfInfo.Gold.ToString();
            mRef.Jiangquan.text = Eldeto.Common.HallLogic.m_selfinfo.Coupon.ToString();

            // A Country of "中国" yields "Province City" when Province is set (Province A, City B
            // gives "A B") and the country otherwise. Any other non-empty country is used as is,
            // and an empty Country leaves cunpos empty.
            string cunpos = string.Empty;
            if (!string.IsNullOrEmpty(PermanentModel.SelfInfo.Country))
            {
                if (PermanentModel.SelfInfo.Country.Equals("中国"))
                {
                    if (!string.IsNullOrEmpty(PermanentModel.SelfInfo.Province))
                    {
                        cunpos = PermanentModel.SelfInfo.Province + " " + PermanentModel.SelfInfo.City;
                    }
                    else
                    {
                        cunpos = PermanentModel.SelfInfo.Country;
                    }
                }
                else
                {
                    cunpos = PermanentModel.SelfInfo.Country;
                }
            }

            // The location shows only for third-party logins that have a country; all other cases
            // get the fixed unknown text, so an empty cunpos never reaches the label.
            mRef.Cun_pos.text = (PermanentModel.SelfInfo.IsThroughThirdInterfaceLogin && !string.IsNullOrEmpty(PermanentModel.SelfInfo.Country)) ? cunpos : "未知";
            // The bind button and the phone text both depend on IsBindMobile. An unbound account
            // shows the button and the not-bound text; a bound one hides the button and shows the
            // masked HallLogic.MobileNumber.
            mRef.Bind_btn.SetActive(!PermanentModel.SelfInfo.IsBindMobile);
            mRef.Text_phone.text = PermanentModel.SelfInfo.IsBindMobile ? GetPhoneNum(HallLogic.MobileNumber.ToString()) : "未绑定";
        }

        /// <summary>
        /// Leaves exactly one of the sprite avatar and the web avatar active. A WeChat-bound
        /// account with a non-empty ThirdAvatarUrl shows the web image loading that URL; every
        /// other case falls back to SetCommonAvatar.
        /// </summary>
        private void SetAvatar()
        {
            if (HallLogic.m_selfinfo.IsBindWechat)
            {
                if (String.IsNullOrEmpty(HallLogic.m_selfinfo.ThirdAvatarUrl))
                {
                    SetCommonAvatar();
                    return;
                }
                //微信头像
                UtilGameObject.SetActiveself(mRef.Button_Avatar.gameObject, false);
                UtilGameObject.SetActiveself(mRef.Button_ThirdAvatar.gameObject, true);
                mRef.Button_ThirdAvatar.Replace(HallLogic.m_selfinfo.ThirdAvatarUrl);
            }
            else
            {
                SetCommonAvatar();
            }
        }

        private void SetCommonAvatar()
        {
            UtilGameObject.SetActiveself(mRef.Button_Avatar.gameObject, true);
            UtilGameObject.SetActiveself(mRef.Button_ThirdAvatar.gameObject, false);
            UtilAtlas.SetSpriteName(mRef.Button_Avatar, UtilAtlas.GetUserAvatarSpriteName(), "UserHeadAtlas", true, string.Empty);
        }

        /// <summary>
        /// Masks the middle four digits of an 11-digit run, so "12345678901" becomes "123****8901".
        /// The pattern is unanchored: every non-overlapping 11-digit run inside longer text is
        /// masked, and text with no run of 11 digits comes back unchanged.
        /// </summary>
        private string GetPhoneNum(string phone)
        {
            return Regex.Replace(phone, @"(\d{3})\d{4}(\d{4})", "$1****$2");
        }

        private void OnModifyNickNameResult(TUserInfoRequesResult requestResult)
        {
            DebugLog.LogWar(">>> OnNotify: {0}", requestResult);
            if (requestResult.Success)
            {
                ToastMgr.Show("修改昵称成功");
            }
            else
            {
                ToastMgr.Show(requestResult.FailInfo);
            }
            this.DoTask(RenbeRio.TaskType.INIT, null);
            RenbeRio.Modules.DialogMgr.HideWaiting();
        }

        private void OnChangeAvatarFrameResult(Eldeto.Common.WPServer_ChangeLogo_Resp msg)
        {
            SetAvatarFrame();
        }

        /// <summary>
        /// Frame id 0 falls back to the sprite name "700". Any other id is used as its decimal
        /// text, so id 705 looks up "705" in PropAtlas.
        /// </summary>
        private void SetAvatarFrame()
        {
            string prefabName = string.Empty;
            if (Eldeto.Common.HallLogic.m_selfinfo.AvatarFrameId == 0)
            {
                prefabName = "700";
            }
            else
            {
                prefabName = Eldeto.Common.HallLogic.m_selfinfo.AvatarFrameId.ToString();
            }
            UtilAtlas.SetSpriteName(mRef.Frame_Avatar, prefabName, "PropAtlas", true, string.Empty);
        }

        private void OnUpdateCash(Eldeto.Common._MS_MSG_Cash_Resp msg)
        {
            if(!IsShowing())
            {
                return ;
            }
            DebugLog.Log("{0},OnUpdateCash", this.TAG);
            // Only gold is refreshed on a cash update; the coupon label changes only on
            // UPDATE_WEALTH or a full INIT redraw.
            this.mRef.Gold.text = PermanentModel.SelfInfo.Gold.ToString();
        }

        private void OnModifyUserHeadLocalResult(int logoId)
        {
            if(!IsShowing())
            {
                return ;
            }
            DebugLog.LogWar(">>> OnNotify: {0}", logoId);
            this.mRef.Button_Avatar.sprite = RenbeRio.Helper.UtilAtlas.GetUserAvatarById(logoId);
        }

        /// <summary>
        /// Timeout callback that OnUserHead passes to ShowWaiting. It toasts a server timeout
        /// message and reruns INIT to redraw from the current data.
        /// </summary>
        private void OnQuestTimeOut()
        {
            ToastMgr.Show("与服务器连接超时！");
            this.DoTask(RenbeRio.TaskType.INIT, null);
        }

        public void OnReNameResp(Eldeto.Common.Json_RenameResp msg)
        {
            if(!IsShowing())
            {
                return ;
            }
            if(!msg.Success)
            {
                return ;
            }
            // The new name is read from PermanentModel.SelfInfo rather than from msg, so the label
            // only changes if the model already holds it when this reply arrives.
            mRef.Name.text = PermanentModel.SelfInfo.Nickname;
        }

        public void OnUserHead(int index)
        {
            // Indexes outside 0 to 5, such as -1 or 6, are dropped without a request. A valid
            // index starts MODIFY_USERHEAD and shows a waiting dialog with a timeout of 10 whose
            // expiry calls OnQuestTimeOut.
            if (index < 0 || index > 5)
            {
                return;
            }
            this.DoTask(RenbeRio.TaskType.MODIFY_USERHEAD, index);
            RenbeRio.Modules.DialogMgr.ShowWaiting(10, new RenbeRio.Modules.NetLoadingView.TimerHandle(OnQuestTimeOut), true);
        }
    }
}
