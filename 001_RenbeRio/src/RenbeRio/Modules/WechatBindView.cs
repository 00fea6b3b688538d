/*
 * Shows the WeChat binding reward popup and drives the bind flow from it. OnCreate caches the
 * reward button's effect and its two labels by child path and subscribes to the bind-code and
 * bind-result notifications. OnActive marks the button as claimable or already bound according to
 * HallLogic.m_selfinfo.IsBindWechat. Claiming calls PlatformHandle.BindWechat, and the replies
 * either show a reward, open WechatBindResultView when the WeChat account belongs to another user,
 * or toast the error.
 */
using RenbeRio;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    internal class WechatBindView : ModuleView
    {
        private ButtonEnableEffect mButtonEnableEffect;
        private Text mButtonTxt;
        private Text mButtonGrayTxt;
        public WechatBindView(string name) : base(name) { }

        public override void OnCreate()
        {
            Controller = UserInfoController.Singleton;
            mButtonEnableEffect = FindChild<ButtonEnableEffect>("UI/Button_GetReward");
            mButtonTxt = FindChild<Text>("UI/Button_GetReward/Text");
            mButtonGrayTxt = FindChild<Text>("UI/Button_GetReward/Text_Gray");
            FindChild<Image>("UI/BG_Content").sprite = Singleton<ResourceManager>.Instance.LoadSprite("bind");
            AddNotifyHandler<Json_GetWechatBindCodeResp>(NotifyType.GET_WECHAT_BIND_CODE_RESP, OnRespBindCode);
            AddNotifyHandler<Json_BindWechatResp>(NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
        }

        public override void OnClose()
        {
            DelNotifyHandler<Json_GetWechatBindCodeResp>(NotifyType.GET_WECHAT_BIND_CODE_RESP, OnRespBindCode);
            DelNotifyHandler<Json_BindWechatResp>(NotifyType.BIND_WECHAT_RESP, OnBindWechatResp);
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true, null);
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BIND_WECHAT, BuryingID.EM_ViewId.BINDWECHAT, BuryingID.EM_ButtonId.BINDWECHAT_close_bindwechat);
                    Show(false, false);
                    break;
                case "Button_GetReward":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BIND_WECHAT, BuryingID.EM_ViewId.BINDWECHAT, BuryingID.EM_ButtonId.BINDWECHAT_get_reward);
                    // Rechecks binding from PermanentModel.SelfInfo at click time, whereas
                    // OnActive used HallLogic.m_selfinfo. An already bound account gets the
                    // configured toast and no request is sent.
                    if (PermanentModel.SelfInfo.IsBindWechat)
                    {
                        ToastMgr.Show(Helper.HelperConfig.Get("bind_already_no_reward"));
                        return;
                    }
                    GetWechatTempCode();
                    break;
            }
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Reset to false on each activation, because OnBindWechatResp sets it to true just
                // before hiding on its success and other-account paths.
                DontShowPopUpView = false;
                if (!HallLogic.m_selfinfo.IsBindWechat)
                {
                    mButtonEnableEffect.SetInteractable(true);
                    mButtonTxt.text = "领 取";
                    mButtonGrayTxt.gameObject.SetActive(false);
                    mButtonTxt.gameObject.SetActive(true);
                }
                else
                {
                    mButtonEnableEffect.SetInteractable(false);
                    mButtonGrayTxt.text = "已绑定";
                    mButtonGrayTxt.gameObject.SetActive(true);
                    mButtonTxt.gameObject.SetActive(false);
                }
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }

        /// <summary>
        /// 获取微信临时code
        /// </summary>
        private void GetWechatTempCode()
        {
            PlatformHandle.BindWechat();
        }

        private void OnRespBindCode(Json_GetWechatBindCodeResp msg)
        {
            if (!IsShowing())
            {
                return;
            }

            // A successful reply needs no action here. Only failures toast, with the status and
            // error text passed into the bind_code_error config string.
            if (msg.Success)
            {
                return;
            }
            ToastMgr.Show(Helper.HelperConfig.Get("bind_code_error", msg.Status, msg.ErrorStr));
        }

        private void OnBindWechatResp(Json_BindWechatResp msg)
        {
            // HideWaiting runs before the IsShowing check, so the waiting dialog closes even when
            // this popup is already hidden, for example while WechatBindResultView handles the
            // same reply.
            DialogMgr.HideWaiting();
            if (!IsShowing())
            {
                return;
            }
            if (msg.Success)
            {
                ToastMgr.Show("绑定微信成功");
                DontShowPopUpView = true;
                Show(false, false);
                DialogMgr.ShowGetGoldAndCouponRewardView(msg.Data.Rewards.GoldNum, msg.Data.Rewards.CouponNum);

            }
            else
            {
                if (msg.HasBindOtherJavAccount)//绑定其他账号
                {
                    // Handing over to WechatBindResultView.InitData needs Data, Tokens and
                    // UserInfos all present. If any is missing, only the error is toasted and this
                    // popup stays open.
                    if (msg.Data == null || msg.Data.Tokens == null || msg.Data.UserInfos == null)
                    {
                        ToastMgr.Show(msg.ErrorStr);
                        return;
                    }
                    DontShowPopUpView = true;
                    Show(false, false);
                    RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<WechatBindResultView>("Panel_BindWechatResult", false).InitData(msg.Data.Tokens, msg.Data.UserInfos);
                }
                else
                {
                    ToastMgr.Show(msg.ErrorStr);
                }
            }
        }





    }


}
