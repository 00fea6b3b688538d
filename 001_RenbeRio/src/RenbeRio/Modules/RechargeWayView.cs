/*
 * Payment-method screen for the recharge item selected in ShopModel. On activation it shows only
 * the Alipay and WeChat buttons for the app's reported pay types and writes the order summary. A
 * click finds the matching PayTypeInfo, fetches a serial number and places a SHOP_BUY_ORDER task.
 * A successful order is handed to ShopBuyHandle, and a failure shows a toast. When the client
 * reports payment done, a wait tip snapshots balances and arms a server-update handler, while a
 * VIP-info update with the RMB bit closes the view and reports the result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class RechargeWayView : ZalnoDex
    {
        /// <summary>
        /// Set once a VIP update carrying the RMB bit arrives, so OnRechargeAndroidClientOkay no
        /// longer shows the wait tip. It is reset when the view deactivates.
        /// </summary>
        bool mHasReceiveRechargeResult = false;

        /// <summary>
        /// Gold ingot and gold balances snapshotted by the wait tip's callback. The update handlers
        /// subtract them from the new balances to get the amount added.
        /// </summary>
        long mCurGoldIngot;
        long mCurGold;
        /// <summary>
        /// Each flag arms one update handler for a single use, and that handler clears it before
        /// reporting. Both flags are reset when the view deactivates.
        /// </summary>
        bool mWaitingForGoldIngotFromServer = false;
        bool mWaitingForGoldFromServer = false;

        /// <summary>
        /// Pay types from HelperThirdPay, reloaded on every activation. InitView and
        /// OnClickRechargeWay both read this list.
        /// </summary>
        List<PayTypeInfo> mPayTypeInfos = new List<PayTypeInfo>();

        Button mBtnAlipay;
        Button mBtnWeChat;

        Text mOrder;

        public RechargeWayView(string name)
            : base(name)
        {
            
        }

        public override void OnCreate()
        {
            Controller = ShopController.Singleton;

            // These lookups depend on the prefab hierarchy paths written here.
            mBtnAlipay = FindChild<Button>("UI/BG_Content/Button_Alipay");
            mBtnWeChat = FindChild<Button>("UI/BG_Content/Button_WeChat");
            mOrder = FindChild<Text>("UI/BG_Content/Order/Text_Order");

            var str = HelperConfig.Get("vip_law_tip");
            FindChild<Text>("UI/BG_Content/Text_Tip").SetText(str);

            // Every handler added here is removed in OnClose with the same type and delegate, so
            // additions and removals must stay paired.
            AddNotifyHandler<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, OnBuyOrderSuccess);
            AddNotifyHandler<WebResult>(NotifyType.SHOP_ORDER_FAIL, OnOrderFail);

            AddNotifyHandler(NotifyType.SHOP_ANDROID_CLIENT_OKAY, OnRechargeAndroidClientOkay);

            AddNotifyHandler<Eldeto.Common._MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);
            AddNotifyHandler<Eldeto.Common._MS_MSG_GoldIngots_Resp>(NotifyType.UPDATE_GOLDINGOT, OnUpdateGoldIngot);

            AddNotifyHandler<Eldeto.Common.Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);
        }


        protected override void RegistEscapeKey()
        {
            base.RegisterEscapeKey();
        }


        public override void OnClose()
        {
            DelNotifyHandler<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, OnBuyOrderSuccess);
            DelNotifyHandler<WebResult>(NotifyType.SHOP_ORDER_FAIL, OnOrderFail);

            DelNotifyHandler(NotifyType.SHOP_ANDROID_CLIENT_OKAY, OnRechargeAndroidClientOkay);

            DelNotifyHandler<Eldeto.Common._MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);
            DelNotifyHandler<Eldeto.Common.Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);
            DelNotifyHandler<Eldeto.Common._MS_MSG_GoldIngots_Resp>(NotifyType.UPDATE_GOLDINGOT, OnUpdateGoldIngot);
        }


        public override void OnActive(bool v)
        {
            

            // Showing reloads the pay types and rebuilds the buttons. Hiding clears all three wait
            // flags, so a late server update does not report a stale result.
            if (v)
            {
                mPayTypeInfos = HelperThirdPay.GetAppPayTypes();
                InitView();
            }
            else
            {
                mHasReceiveRechargeResult = false;
                mWaitingForGoldIngotFromServer = false;
                mWaitingForGoldFromServer = false;
            }
        }


        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Branches on the clicked object's name, so the prefab's button names must match these
            // strings. Each branch first calls ButtonBuryingClickAccount with its own button id.
            switch (obj.name)
            {
                case "Button_WeChat":
                    CommonManager.ButtonBuryingClickAccount(
                         BuryingID.EM_ModuleId.SHOP,
                         BuryingID.EM_ViewId.SHOP,
                         BuryingID.EM_ButtonId.RECHARGEWAY_wechat_pay,
                         string.Empty);
                    // On the listed review channels, no payment starts; a one-button dialog with
                    // the function_tip text is shown instead.
                    switch (UtilPartUrl.Channel)
                    {
                        case EM_Channel.review_version3:
                        case EM_Channel.review_version2:
                        case EM_Channel.review_version:
                        case EM_Channel.review_record:
                            DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("function_tip"));
                            break;
                        default:
                            OnClickRechargeWay(
                                    PayTypeInfo.PayType.WeChat);
                            break;
                    }

                    break;

                case "Button_Alipay":
                    CommonManager.ButtonBuryingClickAccount(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_ButtonId.RECHARGEWAY_ali_pay,
                        string.Empty);
                    switch (UtilPartUrl.Channel)
                    {
                        case EM_Channel.review_version3:
                        case EM_Channel.review_version2:
                        case EM_Channel.review_version:
                        case EM_Channel.review_record:
                            DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("function_tip"));
                            break;
                        default:
                            OnClickRechargeWay(
                                   PayTypeInfo.PayType.Alipay);
                            break;
                    }
                    break;

                case "Button_Back":
                case "Button_Close":
                    CommonManager.ButtonBuryingClickAccount(
                        BuryingID.EM_ModuleId.SHOP,
                        BuryingID.EM_ViewId.SHOP,
                        BuryingID.EM_ButtonId.RECHARGEWAY_close,
                        string.Empty);
                    // Back and close share one path and only hide the view.
                    base.Show(false);
                    break;
            }
        }

        void InitView()
        {
            // Both buttons start hidden and are shown only when a matching pay type is in the
            // list. Unionpay and Other entries show nothing, so an empty list leaves no button
            // visible.
            mBtnAlipay.gameObject.SetActive(false);
            mBtnWeChat.gameObject.SetActive(false);
            for (int i = 0; i < mPayTypeInfos.Count; i++)
            {
                var payType = mPayTypeInfos[i].PayWay;

                switch (payType)
                {
                    case PayTypeInfo.PayType.Alipay:
                        mBtnAlipay.gameObject.SetActive(true);
                        break;
                    case PayTypeInfo.PayType.WeChat:
                        mBtnWeChat.gameObject.SetActive(true);
                        break;
                    case PayTypeInfo.PayType.Unionpay:
                        break;
                    case PayTypeInfo.PayType.Other:
                        break;
                }
            }

            var recharge = ShopModel.Singleton.CurSelectRechargeItem;
            bool autoExchange = PermanentModel.RechargeAutoExchange && ShopModel.Singleton.ShowAutoExchangeTip;
            autoExchange = true;

            if (autoExchange)
            {
                // Fills the order text with the item's exchange total and its price formatted to
                // two decimals, so 6 becomes 6.00.
                mOrder.SetText(HelperConfig.Get("vip_order_auto_exchange"), recharge.ExchangeTotal, recharge.Price.ToString("F2"));
            }
            else
            {
                mOrder.SetText(HelperConfig.Get("vip_order_auto_exchange"), recharge.ExchangeTotal, recharge.Price.ToString("F2"));
            }
        }


        void OnClickRechargeWay(PayTypeInfo.PayType payType)
        {
            // The checks run in order, and each failure returns before any state changes: Other
            // type, no matching pay type, payment app not installed (a toast names it), then no
            // selected item.
            if (payType == PayTypeInfo.PayType.Other)
            {
                DebugLog.LogErr("payType is Other");
                return;
            }

            PayTypeInfo payTypeInfo = null;
            // The first entry with this PayWay wins, and later duplicates are ignored.
            for (int i = 0; i < mPayTypeInfos.Count; i++)
            {
                if (mPayTypeInfos[i].PayWay == payType)
                {
                    payTypeInfo = mPayTypeInfos[i];
                    break;
                }
            }


            if (payTypeInfo == null)
            {
                DebugLog.LogErr("PayTypeInfo is null! payType = {0}", payType);
                return;
            }

            if (!payTypeInfo.exist)
            {
                var str = string.Format("您尚未安装{0}，不可使用该支付类型，请选择别的支付方式", payTypeInfo.name);
                ToastMgr.Show(str);
                return;
            }

            if (ShopModel.Singleton.CurSelectRechargeItem == null)
            {
                DebugLog.LogErr("ShopModel.Singleton.CurSelectRechargeItem is null!");
                return;
            }

            // The chosen method is saved in ShopModel before the serial-number request is made.
            ShopModel.Singleton.CurSelectPayTypeInfo = payTypeInfo;

            // The order is placed only inside the serial-number callback, with the serial number
            // and the pay way as arguments.
            HelperWebSN.GetSN(sn =>
                {
                    //防止短时间内快速点击三方按钮造成多次请求
                    if (IsShowing())
                        DoTask(TaskType.SHOP_BUY_ORDER,
                            sn, payTypeInfo.PayWay);
                }
            ); 
        }


        void OnRechargeAndroidClientOkay(NotifyType type)
        {
            // Ignored while hidden, or once the RMB VIP update has already delivered the result.
            if (!IsShowing())
                return;

            if (mHasReceiveRechargeResult)
                return;

            var str = HelperConfig.Get("recharge_waiting");

            // Shows the waiting tip. The callback passed together with 5 snapshots the current
            // balances and arms one of the wait flags.
            Singleton<UIViewManager>.Instance.ShowUI<NetTipView>("Panel_NetTip", false)
                .SetInfo(str, null, () =>
                {
                    mCurGoldIngot = PermanentModel.SelfInfo.GoldIngots;
                    mCurGold = PermanentModel.SelfInfo.Gold;

                    bool autoExchange = PermanentModel.RechargeAutoExchange && ShopModel.Singleton.ShowAutoExchangeTip;
                    autoExchange = true;

                    if (autoExchange)
                        mWaitingForGoldFromServer = true;
                    else
                        mWaitingForGoldIngotFromServer = true;

                }, 5);
        }


        void OnUpdateGoldIngot(Eldeto.Common._MS_MSG_GoldIngots_Resp msg) 
        {
            if (!IsShowing())
                return;

            // Acts only once per armed wait, because the flag is cleared before the tip is shown.
            if (!mWaitingForGoldIngotFromServer)
                return;

            mWaitingForGoldIngotFromServer = false;

            // The added amount is the new balance minus the snapshot, held as a float: 150 now
            // against 100 before gives 50.
            float delta = PermanentModel.SelfInfo.GoldIngots - mCurGoldIngot;

            ShowRechargeFinishTipView(delta, "recharge_goldingot_success", true);
        }


        void OnUpdateCash(Eldeto.Common._MS_MSG_Cash_Resp msg)
        {
            if (!IsShowing())
                return;

            if (!mWaitingForGoldFromServer)
                return;

            mWaitingForGoldFromServer = false;

            // Works like the gold ingot handler, but for gold, and the result goes to a one-button
            // dialog instead of the shop prompt.
            float delta = PermanentModel.SelfInfo.Gold - mCurGold;

            ShowRechargeFinishTipView(delta, "recharge_gold_success", false);
        }


        void OnUpdateNewVipInfo(Eldeto.Common.Update_UserNewVIPInfo_Res msg) 
        {
            if (!IsShowing())
                return;

            // Hides the view on any VIP info update that arrives while it is showing, whether or
            // not the RMB bit is set.
            this.Show(false);

            // iUpdateflag is a bit set. Only an update with the RMB bit counts as a recharge
            // result, marks the result as received and hides the net tip.
            if ((msg.iUpdateflag & (int)(Eldeto.Common.EM_UserNewVIPInfoFlag.emUserNewVIPInfoFlag_RMB)) != 0)
            {
                mHasReceiveRechargeResult = true;

                Singleton<UIViewManager>.Instance
                    .HideUI<NetTipView>("Panel_NetTip", false);

                bool autoExchange = PermanentModel.RechargeAutoExchange && ShopModel.Singleton.ShowAutoExchangeTip;
                autoExchange = true;

                if (autoExchange)
                {
                    float deltaGold = 0;

                    // The gold difference is reported only when the Gold bit is also set;
                    // otherwise 0 is shown.
                    if ((msg.iUpdateflag & (int)(Eldeto.Common.EM_UserNewVIPInfoFlag.emUserNewVIPInfoFlag_Gold)) != 0)
                        deltaGold = msg.iDiffGold;

                    var str = HelperConfig.Get("recharge_gold_success", deltaGold);
                    ShowOneBtnTipView(str);
                }
                else
                {
                    float deltaGoldIngots = 0;

                    if (ShopModel.Singleton.CurSelectRechargeItem != null &&
                        (msg.iUpdateflag & (int)(Eldeto.Common.EM_UserNewVIPInfoFlag.emUserNewVIPInfoFlag_GoldIngot)) != 0)
                        deltaGoldIngots = ShopModel.Singleton.CurSelectRechargeItem.Count;

                    var str = HelperConfig.Get("recharge_goldingot_success", deltaGoldIngots);
                    ShowShopView(str);
                }
            }
        }


        void ShowRechargeFinishTipView(float deltaCurreency, string successContent, bool showShop)
        {
            // A change smaller than 0.01 in magnitude counts as not yet credited and shows the
            // recharge_delay text. A delta of 0 shows the delay message, while 50 shows the
            // success text formatted with 50.
            if (Mathf.Abs(deltaCurreency) < 0.01f)
            {
                var str = HelperConfig.Get("recharge_delay");
                ShowOneBtnTipView(str);
                return;
            }

            var newStr = HelperConfig.Get(successContent, deltaCurreency);

            // Ingot results offer to open the shop, and gold results show a one-button dialog.
            if (showShop)
                ShowShopView(newStr);
            else
                ShowOneBtnTipView(newStr);
        }

        
        void ShowShopView(string content)
        {
            // On confirm, the VIP recharge panel, if one exists, is switched to the shop tab and
            // this view hides. The cancel action is null.
            DialogMgr.ShowConfirmViewTwoBtn(content, () =>
            {
                var shopView = Singleton<UIViewManager>.Instance.Get<JYShopView>("Panel_VipRecharge");
                if (shopView != null)
                    shopView.ShopType = EM_ShopType.Shop;

                this.Show(false);
            }, null);
        }


        void ShowOneBtnTipView(string content)
        {
            DialogMgr.ShowConfirmViewOneBtn(content);
        }

        void OnGetOrderResponse()
        {
            switch (ShopModel.Singleton.CurSelectPayTypeInfo.PayWay)
            {
                case PayTypeInfo.PayType.Alipay:
                    ShopBuyHandle.Buy(new AlipayOrder
                    {
                        payinfo = ShopModel.Singleton.CurSelectPayTypeInfo,
                        orderstr = "app_id=ALIPAY_APP_ID&biz_content=%7B%22timeout_express%22%3A%2210m%22%2C%22seller_id%22%3A%22%22%2C%22product_code%22%3A%22QUICK_MSECURITY_PAY%22%2C%22total_amount%22%3A%220.02%22%2C%22subject%22%3A%221%22%2C%22body%22%3A%22%E6%88%91%E6%98%AF%E6%B5%8B%E8%AF%95%E6%95%B0%E6%8D%AE%22%2C%22out_trade_no%22%3A%22314VYGIAGG7ZOYY%22%7D&charset=utf-8&method=alipay.trade.app.pay&sign_type=RSA2&timestamp=2017-20-20%2012%3A12%3A15&version=1.0&sign=ALIPAY_SIGN",
                    });
                    break;

                case PayTypeInfo.PayType.WeChat:
                    ShopBuyHandle.Buy(new WeChatOrder
                    {
                        payinfo = ShopModel.Singleton.CurSelectPayTypeInfo,
                        appid = "WECHAT_APP_ID",
                        prepayid = "WECHAT_PREPAY_ID",
                        noncestr = "WECHAT_NONCE_STR",
                        partnerid = "WECHAT_PARTNER_ID",
                        sign = "WECHAT_SIGN",
                        timestamp = "1513767176",
                    });
                    break;

                case PayTypeInfo.PayType.Unionpay:

                    break;
            }
        }


        void OnBuyOrderSuccess(IOrderInfo orderInfo)
        {
            if (!IsShowing())
                return;

            // Only Alipay and WeChat orders are passed to ShopBuyHandle, behind a waiting
            // indicator. Other order types are ignored.
            if (orderInfo is AlipayOrder)
            {
                DialogMgr.ShowWaiting(true);

                var alipayOrder = orderInfo as AlipayOrder;

                ShopBuyHandle.Buy(alipayOrder);
            }
            else if (orderInfo is WeChatOrder)
            {
                DialogMgr.ShowWaiting(true);

                var wechatOrder = orderInfo as WeChatOrder;

                ShopBuyHandle.Buy(wechatOrder);
            }
        }


        void OnOrderFail(WebResult webResult)
        {
            // The waiting indicator is hidden before the IsShowing check, so it is cleared even if
            // the view has already closed.
            DialogMgr.HideWaiting();

            if (!IsShowing())
                return;

            // A Success HTTP result can still arrive here as an order failure, and its Status is
            // shown as the toast. Transport and parse failures show a toast with the numeric code
            // and the response. Any other result shows nothing.
            switch (webResult.Result)
            {
                case EM_HttpResult.Success:
                    ToastMgr.Show(webResult.Status);
                    break;

                case EM_HttpResult.RequestNull:
                case EM_HttpResult.UrlIsNull:
                case EM_HttpResult.ResponseNull:
                case EM_HttpResult.ResponseStreamNull:
                case EM_HttpResult.Exception:
                case EM_HttpResult.ParseRespException:
                case EM_HttpResult.None:
                    var str = string.Format("下单失败，错误码{0}-{1},请稍后再试", (int)webResult.Result, webResult.Resp);
                    ToastMgr.Show(str);
                    break;
            }
        }
    }
}
