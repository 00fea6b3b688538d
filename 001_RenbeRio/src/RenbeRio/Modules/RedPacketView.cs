/*
 * Shows a red packet that the player opens to claim a reward and then closes, with reward icons
 * flying to the hall. RedPacketController turns two network responses into notifications and sends
 * CommModule.ReqGetRedPacketReward for the GET_REDPACKET_REWARD task. After InitData, the open
 * button shows a waiting dialog and issues that task. OnGetRedPacketRewardResp then either plays
 * the open animation or marks the packet read. Closing through BG_Mask is gated by two flags; it
 * plays the close animation and hides the view 0.5 seconds later. After that, any other available
 * match packet is queued as a popup.
 */
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace RenbeRio.Modules
{
    #region Controller
    /// <summary>
    /// Singleton that registers for two network messages at construction and re-publishes each one
    /// as a notification for views.
    /// </summary>
    class RedPacketController : ModuleController
    {
        public static readonly RedPacketController Singleton = new RedPacketController();

        private RedPacketController() :
            base()
        {
            this.AddListener<Json_RedPacketListResp>(NetMsgType.JSON_REDPACKET_LIST_RESP, OnGetRedPacketListResp);
            this.AddListener<Json_GetRedPacketRewardResp>(NetMsgType.JSON_GET_REDPACKET_REWARD_RESP, OnGetRedPacketRewardResp);
        }

        /// <summary>
        /// obj must hold an int id at index 0 and an EM_RedPacketType at index 1; other task types
        /// are ignored, and every call returns true.
        /// </summary>
        public override bool DoTask(TaskType taskType, params System.Object[] obj)
        {
            switch (taskType)
            {
                case TaskType.GET_REDPACKET_REWARD:
                    int id = (int)obj[0];
                    EM_RedPacketType type = (EM_RedPacketType)obj[1];
                    CommModule.ReqGetRedPacketReward(id, type);
                    break;
            }

            return true;
        }
        private void OnGetRedPacketListResp(Json_RedPacketListResp msg)
        {
            this.Notify(NotifyType.REDPACKET_LIST_RESP, msg);
        }

        private void OnGetRedPacketRewardResp(Json_GetRedPacketRewardResp msg)
        {
            this.Notify(NotifyType.GET_REDPACKET_REWARD_RESP, msg);
        }
    }
    #endregion

    #region View
    public class RedPacketView : ZalnoDex
    {
        private UIRedPacketView_Ref mRef;

        private const string mOpenAnimId = "open";
        private const string mCloseAnimId = "close";

        private RedPacketItem mItem;

        /// <summary>
        /// mCanClickClose becomes true 2 seconds after the open animation starts, on a failed
        /// reply, or in the waiting-dialog callback; mHasClickClose blocks any close click after
        /// the first accepted one.
        /// </summary>
        private bool mHasClickClose = false;
        private bool mCanClickClose = false;

        /// <summary>
        /// Together with mItems, this decides in PlayClosePacketAnim whether reward icons fly to
        /// the hall.
        /// </summary>
        private bool mReceiveMsgSuccess;

        private List<PropItem> mItems;

        public RedPacketView(string name) : base(name) { }

        public override void OnCreate()
        {
            Controller = RedPacketController.Singleton;
            mRef = mPrefab.GetComponent<UIRedPacketView_Ref>();
            Singleton<HelperClick>.Instance.AddOnClickEvent(mRef.OpenBtn, (args) =>
                   {
                       CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_ButtonId.REDPACKET_click_get_reward, string.Empty);
                       // The callback given with the 5-second wait unlocks closing, shows a toast
                       // and logs a missed-reply event.
                       DialogMgr.ShowWaiting(5f, () =>
                       {
                           mCanClickClose = true;
                           ToastMgr.Show("网络连接失败，请稍后重试");
                           CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_EventId.REDPACKET_not_receive_reward_msg_in_time, BuryingID.EM_ViewId.REDPACKET);
                       }, true);
                       // mItem must already be set by InitData when the open button is clicked.
                       DoTask(TaskType.GET_REDPACKET_REWARD, mItem.Id, mItem.RedPacketType);
                   });

            this.AddNotifyHandler<Json_GetRedPacketRewardResp>(NotifyType.GET_REDPACKET_REWARD_RESP, OnGetRedPacketRewardResp);
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<Json_GetRedPacketRewardResp>(NotifyType.GET_REDPACKET_REWARD_RESP, OnGetRedPacketRewardResp);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // The mask starts fully transparent with the packet animator hidden; after one
                // second the mask darkens to 0.8 alpha and the animator object is shown.
                mRef.BGMask.color = new Color(0, 0, 0, 0);
                HelperTimer.Wait(1f, () =>
                {
                    mRef.BGMask.color = new Color(0, 0, 0, 0.8f);
                    UtilGameObject.SetActiveself(mRef.RPAnimator.gameObject, true);
                });
            }
            else//关闭了拆红包窗口后，检查有没有可用红包，如果有，则打开弹窗
            {
                UtilGameObject.SetActiveself(mRef.RPAnimator.gameObject, false);
                mItem = null;
                // Once the view has hidden, mItem is cleared and the next available match-type
                // packet, if there is one, is queued on PopUpViewManager as a RedPacketPopView.
                RedPacketItem item = BaseSingleton<RedPacketManager>.Instance.GetAvailablePacketItem(EM_RedPacketType._REDPACKET_MATCH);
                if (null != item)
                {
                    Singleton<PopUpViewManager>.Instance.AddView(new RedPacketPopView(item));
                }
            }
        }

        /// <summary>
        /// Resets the animator flags, shows the unopened art, hides the animator object and clears
        /// the number, so a reused view starts closed; call it before showing each packet.
        /// </summary>
        public void InitData(RedPacketItem item)
        {
            mRef.RPAnimator.SetBool(mOpenAnimId, false);
            mRef.RPAnimator.SetBool(mCloseAnimId, false);
            UtilGameObject.SetActiveself(mRef.BeforeOpen, true);
            UtilGameObject.SetActiveself(mRef.AfterOpen, false);
            UtilGameObject.SetActiveself(mRef.RPAnimator.gameObject, false);
            mRef.Number.text = string.Empty;

            mItem = item;
            mHasClickClose = false;
            mCanClickClose = false;
            mReceiveMsgSuccess = false;
        }

        private void PlayOpenPacketAnim(Json_GetRedPacketRewardResp msg)
        {
            // Stored for PlayClosePacketAnim, which flies one icon for each gold or
            // discount-coupon reward.
            mItems = msg.PropItems;
            mRef.RPAnimator.SetBool(mOpenAnimId, true);

            // Only gold and discount-coupon rewards write the number, and the last such item wins:
            // for example, gold 500 followed by coupon 3 shows 3.
            for (int i = 0; i < msg.PropItems.Count; i++)
            {
                switch (msg.PropItems[i].rewardType)
                {
                    case EM_RewardType.REWARD_TABLE:
                        break;
                    case EM_RewardType.Gold:
                        mRef.Number.text = msg.PropItems[i].Num.ToString();
                        break;
                    case EM_RewardType.PropType:
                        if (msg.PropItems[i].propIdType == (int)PVPProp.PVP_PROP_DISCOUNT_COUPON)
                        {
                            mRef.Number.text = msg.PropItems[i].Num.ToString();
                        }
                        break;
                    case EM_RewardType.REWARD_TASK_SCORE_POINT:
                        break;
                }
            }
            //抽奖动画暂定2秒,动画结束后可点击关闭
            HelperTimer.Wait(2, () =>
                {
                    mCanClickClose = true;
                });
        }

        private void PlayClosePacketAnim()
        {
            //接受网络消息成功,并且有奖励,则播放飞icon的动画
            if (mReceiveMsgSuccess && null != mItems)
            {
                // pos stays at Vector3.zero when the hall view is not found, so icons then fly
                // toward the origin.
                var pos = Vector3.zero;
                var hallView = Singleton<UIViewManager>.Instance.Get<JYHallView>(Enum_HallUI.Panel_Hall);
                for (int i = 0; i < mItems.Count; i++)
                {
                    switch (mItems[i].rewardType)
                    {
                        case EM_RewardType.REWARD_TABLE:
                            break;
                        case EM_RewardType.Gold:
                            if (null != hallView)
                            {
                                var gold = hallView.GetGold();
                                pos = gold.transform.position;
                            }
                            // After each icon lands, wealth is refreshed through HallController,
                            // and if the hall view still exists its gold number plays a scale
                            // tween.
                            CommonManager.LoadIconFlyAnim(mItems[i], pos, () =>
                            {
                                //播一次数字增加动画
                                HallController.Singleton.DoTask(TaskType.UPDATE_WEALTH, (object)null);
                                var hall = Singleton<UIViewManager>.Instance.Get<JYHallView>(Enum_HallUI.Panel_Hall);
                                if (null != hall)
                                {
                                    hall.PlayGoldNumScaleTween();
                                }
                            });
                            break;
                        case EM_RewardType.PropType:
                            if (mItems[i].propIdType == (int)PVPProp.PVP_PROP_DISCOUNT_COUPON)
                            {
                                if (null != hallView)
                                {
                                    var coupon = hallView.GetCoupon();
                                    pos = coupon.transform.position;
                                }
                                CommonManager.LoadIconFlyAnim(mItems[i], pos, () =>
                                {
                                    //播一次数字增加动画
                                    HallController.Singleton.DoTask(TaskType.UPDATE_WEALTH, (object)null);
                                    var hall = Singleton<UIViewManager>.Instance.Get<JYHallView>(Enum_HallUI.Panel_Hall);
                                    if (null != hall)
                                    {
                                        hall.PlayCouponNumScaleTween();
                                    }
                                });
                            }
                            break;
                        case EM_RewardType.REWARD_TASK_SCORE_POINT:
                            break;
                    }
                }
            }
            // The close animation flag is set whether or not any icons flew.
            mRef.RPAnimator.SetBool(mCloseAnimId, true);
        }

        private void OnGetRedPacketRewardResp(Json_GetRedPacketRewardResp msg)
        {
            // A reply that arrives while the view is hidden returns here, before HideWaiting is
            // reached.
            if (!IsShowing())
                return;
            DialogMgr.HideWaiting();
            if (msg.Success)
            {
                mReceiveMsgSuccess = true;
                PlayOpenPacketAnim(msg);
            }
            else
            {
                // A failed claim marks the packet read and unlocks closing without playing the
                // open animation.
                mItem.HasRead = true;
                mCanClickClose = true;
                ToastMgr.Show(msg.errorStr);
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "BG_Mask":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_ButtonId.REDPACKET_click_close, string.Empty);
                    // A click before closing is unlocked, or one made after a close has already
                    // started, only logs an event.
                    if (!mCanClickClose)
                    {
                        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_EventId.REDPACKET_not_click_open_but_want_close, BuryingID.EM_ViewId.REDPACKET);
                        break;
                    }
                    if (mHasClickClose)
                    {
                        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_EventId.REDPACKET_not_click_open_but_want_close, BuryingID.EM_ViewId.REDPACKET);
                        break;
                    }
                    // The packet is marked read and the close animation plays, and the view then
                    // hides 0.5 seconds later.
                    mItem.HasRead = true;
                    mHasClickClose = true;
                    PlayClosePacketAnim();
                    HelperTimer.Wait(0.5f, () =>
                    {
                        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.REDPACKET, BuryingID.EM_ViewId.REDPACKET, BuryingID.EM_EventId.REDPACKET_not_receive_reward_msg_in_time, BuryingID.EM_ViewId.REDPACKET);
                        Show(false);
                    });
                    break;
            }
        }

    }

    /// <summary>
    /// Widget bindings for the red-packet prefab; each field is looked up by the inspector name
    /// given on it.
    /// </summary>
    public class UIRedPacketView_Ref : MonoInject
    {
        [InspectorName("bg02")]
        public Image Title;
        [InspectorName("fx_hongbao")]
        public Animator RPAnimator;
        [InspectorName("chai")]
        public GameObject OpenBtn;
        [InspectorName("Text_Num")]
        public ArtNumText Number;
        [InspectorName("ReardEffect")]
        public Transform Parent;
        [InspectorName("bao")]
        public GameObject BeforeOpen;
        [InspectorName("bao02")]
        public GameObject AfterOpen;
        [InspectorName("lizi")]
        public GameObject OpenAnimParticle;
        [InspectorName("BG_Mask")]
        public Image BGMask;
    }
    #endregion
}
