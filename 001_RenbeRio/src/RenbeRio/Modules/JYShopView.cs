/*
 * Runs a two-tab shop screen: a recharge tab that starts real-money purchases through the
 * platform's payment channel, and a shop tab that spends gold ingots on items. OnCreate registers
 * nine notification handlers and OnClose removes the same nine, so the view hears network results
 * only between those calls. Activation resets both pooled slot lists and rebuilds the chosen tab
 * from ShopModel data. A click runs agreement, real-name and balance checks, fetches a serial
 * number and then queues a task; replies return through the handlers below, which show toasts or
 * dialogs. For iOS recharges, a currency snapshot plus one-shot wait flags let a later balance
 * update report how much was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using RenbeRio.Helper;
using UnityEngine.EventSystems;
using Eldeto.Common;
using RenbeRio.Helper.EventSystems;

namespace RenbeRio.Modules
{
    /// <summary>
    /// The toggle listeners, the click handlers and the notification handlers all share the slot
    /// pools, ShopType and the recharge wait flags held in the fields below.
    /// </summary>
    public class JYShopView : ZalnoDex
    {
        /// <summary>
        /// Assigned in OnCreate from the view's prefab. Every other method reaches its toggles,
        /// grids and labels through it, so OnCreate has to run first.
        /// </summary>
        private UI_ShopViewRef mReffer;

        /// <summary>
        /// Picks which toggle InitView turns on. The toggle listeners and the dialog callbacks in
        /// CheckGoldIngot and ShowShopView also write it.
        /// </summary>
        public EM_ShopType ShopType;

        /// <summary>
        /// Loaded once and used to instantiate both recharge slots and shop slots.
        /// </summary>
        private GameObject mRechargeItemPrefab;
        /// <summary>
        /// Pool of recharge slots. It only grows; slots past the current item count are hidden, not
        /// destroyed.
        /// </summary>
        private List<UIShopItem> mRechargeItems = new List<UIShopItem>();

        /// <summary>
        /// Pool of shop slots, kept apart from the recharge pool because these are parented to
        /// ShopItemGrid.
        /// </summary>
        private List<UIShopItem> mShopItems = new List<UIShopItem>();

        /// <summary>
        /// Set to true in OnCreate. ClickBuyItem refuses a purchase and shows the agreement notice
        /// while it is false.
        /// </summary>
        private bool mAgree;

        /// <summary>
        /// Filled by InitShopItem. GetCanExchangeMax and UpdateExchangeGoldCountInfo read its
        /// Price, Count and Extra.
        /// </summary>
        private ShopItem mExchangeGoldShopItem;
        /// <summary>
        /// Stepper count for the exchange item. The minus and add buttons and the input handler
        /// keep it between 0 and GetCanExchangeMax.
        /// </summary>
        private int mExchangeGoldItemNum;

        //充值金锭
        private static Dictionary<string, int> mUnUsedShowVFXList;
        /// <summary>
        /// Balances copied when the iOS waiting tip's delegate runs. OnUpdateGoldIngot and
        /// OnUpdateCash subtract them from the new balance to get the amount added.
        /// </summary>
        private long mCurGoldIngot;
        private long mCurGold;
        /// <summary>
        /// Set by OnUpdateNewVipInfo. Once it is true, OnRechargeIosClientOkay no longer opens the
        /// waiting tip. OnActive(false) clears it.
        /// </summary>
        private bool mHasReceiveRechargeResult = false;
        /// <summary>
        /// Each wait flag lets its currency-update handler report exactly once and is cleared when
        /// it fires or when the view deactivates.
        /// </summary>
        private bool mWaitingForGoldIngotFromServer;
        private bool mWaitingForGoldFromServer;

        private float maxRatio = 2.3f;
        private float minRatio = 1.3333334f;

        public JYShopView(string name)
            : base(name)
        {

        }

        /// <summary>
        /// The handler list here must stay paired with OnClose. A handler added here but not
        /// removed there would keep being called after the view closes.
        /// </summary>
        public override void OnCreate()
        {
            Controller = ShopController.Singleton;

            mReffer = mPrefab.GetComponent<UI_ShopViewRef>();


            // The guard means the slot prefab is loaded only on the first create.
            if (mRechargeItemPrefab == null)
            {
                mRechargeItemPrefab = Singleton<ResourceManager>.Instance.LoadPrefab("RechargeItem", "Prefabs/UISlots/");
            }

            AddNotifyHandler<string>(NotifyType.SHOP_BUY_RESULT, OnBuyResult);
            AddNotifyHandler<WebResult>(NotifyType.SHOP_INIT, OnInitView);
            AddNotifyHandler<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, OnOrderSuccess);
            AddNotifyHandler<WebResult>(NotifyType.SHOP_ORDER_FAIL, OnOrderFail);
            AddNotifyHandler<WebResult>(NotifyType.SHOP_EXCHANGE_WEB_RESULT, OnExchangeWebResult);
            AddNotifyHandler<Eldeto.Common.Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);
            AddNotifyHandler<AppleOrder>(NotifyType.SHOP_IOS_CLIENT_OKAY, OnRechargeIosClientOkay);
            AddNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);
            AddNotifyHandler<_MS_MSG_GoldIngots_Resp>(NotifyType.UPDATE_GOLDINGOT, OnUpdateGoldIngot);

            // onValueChanged also fires with false on the toggle being switched off, so the isOn
            // checks make only the newly selected tab rebuild.
            mReffer.RechargeToggle.onValueChanged.AddListener(delegate(bool isOn)
            {
                if (isOn)
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_ButtonId.SHOP_click_toggle_gold);
                    ShopType = EM_ShopType.Recharge;
                    SetView(true, ShopModel.Singleton.ShowAutoExchangeTip);
                }
            });
            mReffer.ShopToggle.onValueChanged.AddListener(delegate(bool isOn)
            {
                if (isOn)
                {
                    ShopType = EM_ShopType.Shop;
                    SetView(false, false);
                }
            });

            mAgree = true;
        }



        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey();
        }

        /// <summary>
        /// Removes exactly the nine handlers OnCreate added, with matching types and notify ids.
        /// </summary>
        public override void OnClose()
        {
            DelNotifyHandler<string>(NotifyType.SHOP_BUY_RESULT, OnBuyResult);
            DelNotifyHandler<WebResult>(NotifyType.SHOP_INIT, OnInitView);
            DelNotifyHandler<IOrderInfo>(NotifyType.SHOP_ORDER_SUCCESS, OnOrderSuccess);
            DelNotifyHandler<WebResult>(NotifyType.SHOP_ORDER_FAIL, OnOrderFail);
            DelNotifyHandler<WebResult>(NotifyType.SHOP_EXCHANGE_WEB_RESULT, OnExchangeWebResult);
            DelNotifyHandler<AppleOrder>(NotifyType.SHOP_IOS_CLIENT_OKAY, OnRechargeIosClientOkay);
            DelNotifyHandler<_MS_MSG_Cash_Resp>(NotifyType.UPDATE_CASH, OnUpdateCash);
            DelNotifyHandler<_MS_MSG_GoldIngots_Resp>(NotifyType.UPDATE_GOLDINGOT, OnUpdateGoldIngot);
            DelNotifyHandler<Eldeto.Common.Update_UserNewVIPInfo_Res>(NotifyType.UPDATE_NEW_VIP_INFO, OnUpdateNewVipInfo);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                HideHallBG(true);

                // While VIP data is still being requested, this view does not issue its own
                // request. With no cached recharge info it queues INIT, whose reply comes back
                // through SHOP_INIT into OnInitView.
                if (ShopModel.Singleton.IsReqVipData)
                {
                    mReffer.Waiting.SetActiveself(true);
                }
                else if (ShopModel.Singleton.TRechargeInfo == null)
                {
                    mReffer.Waiting.SetActiveself(true);
                    DoTask(TaskType.INIT);
                }
                else
                {
                    mReffer.Waiting.SetActiveself(false);
                }

                // InitViewOnActive hides every slot and forces the recharge toggle on. InitView
                // then turns on the toggle that matches ShopType.
                InitViewOnActive();

                InitView();

                // Balances and props are refreshed on every activation, not just the first one.
                DoTask(TaskType.SHOP_UPDATE_COIN);
                DoTask(TaskType.SHOP_UPDATE_PROPS);
            }
            else
            {
                // Clearing the wait flags here stops a currency update that arrives after closing
                // from opening a recharge tip later. The hall popup is shown again because this
                // view is closing.
                HideHallBG(false);

                mHasReceiveRechargeResult = false;
                mWaitingForGoldIngotFromServer = false;
                mWaitingForGoldFromServer = false;
                ShopController.Singleton.Notify(NotifyType.SHOP_UI_CLOSE);
                Singleton<UIViewManager>.Instance.ShowPop<JYHallView>(this, "Panel_Hall");
            }
        }

        /// <summary>
        /// Does anything only in the hall scene. OnActive hides the shared background while the
        /// shop is open and restores it on deactivate.
        /// </summary>
        private void HideHallBG(bool hide)
        {
            if (HelperScene.CurrentIsHallScene())
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                if (bg != null)
                {
                    bg.gameObject.SetActiveself(!hide);
                }
            }
        }

        /// <summary>
        /// Setting a toggle's isOn raises its listener, which calls SetView, so this selection is
        /// what rebuilds the list.
        /// </summary>
        private void InitView()
        {
            switch (this.ShopType)
            {
                case EM_ShopType.Recharge:
                    {
                        mReffer.RechargeToggle.isOn = true;
                    }
                    break;
                case EM_ShopType.Shop:
                    {
                        mReffer.ShopToggle.isOn = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs before InitView on every activation, so no slot from an earlier opening stays
        /// visible with stale data.
        /// </summary>
        private void InitViewOnActive()
        {
            UpdateCurMoney();

            mReffer.Waiting.SetActiveself(false);

            for (int i = 0; i < mRechargeItems.Count; i++)
            {
                mRechargeItems[i].gameObject.SetActiveself(false);
            }

            for (int i = 0; i < mShopItems.Count; i++)
            {
                mShopItems[i].gameObject.SetActiveself(false);
            }

            // Setting false before true makes the second assignment a change, so onValueChanged
            // can fire and the recharge listener runs even if the toggle was already on. That
            // listener also sets ShopType to Recharge.
            mReffer.RechargeToggle.isOn = false;
            mReffer.RechargeToggle.isOn = true;
        }

        /// <summary>
        /// Shows one scroll rect and hides the other, then rebuilds only the list that is visible.
        /// </summary>
        private void SetView(bool recharge, bool showAutoExchange)
        {
            mReffer.VipItemScrollRect.gameObject.SetActiveself(recharge);
            mReffer.ShopItemScrollRect.gameObject.SetActiveself(!recharge);

            if (recharge)
            {
                InitRechargeItem();
            }
            else
            {
                InitShopItem();
            }
        }

        private void InitRechargeItem()
        {
            GridLayoutGroup grid = mReffer.VipItemGrid;
            // Spreads the leftover row width evenly over constraintCount + 1 gaps and adds 13.
            // Example: width 1000, padding 20 and 20, cell width 200, 4 columns gives (1000 - 40 -
            // 800) / 5 = 32, then 32 + 13 = 45.
            float x = (grid.GetComponent<RectTransform>().GetWidth() - grid.padding.left - grid.padding.right - grid.cellSize.x * grid.constraintCount) / (grid.constraintCount + 1) + 13;
            mReffer.VipItemGrid.spacing = new Vector2(x, mReffer.VipItemGrid.spacing.y);
            // Every pooled slot is hidden first, so slots beyond the model's current item count
            // stay hidden after the rebuild.
            for (int i = 0; i < mRechargeItems.Count; i++)
            {
                mRechargeItems[i].gameObject.SetActiveself(false);
            }

            if (mRechargeItemPrefab == null)
            {
                return;
            }

            if (ShopModel.Singleton.TRechargeInfo == null)
            {
                return;
            }

            // Slots are filled in the model's item order, one index per item.
            int indexTemp = 0;
            foreach (var item in ShopModel.Singleton.TRechargeInfo.RechargeItems)
            {
                AddRechargeItem(item, indexTemp);
                ++indexTemp;
            }
        }

        private void AddRechargeItem(RechargeItem data, int index)
        {
            // Indices arrive in order from 0, so Count <= index means Count == index, and the new
            // slot is appended exactly at index.
            if (mRechargeItems.Count <= index)
            {
                GameObject item = GameObject.Instantiate(mRechargeItemPrefab) as GameObject;
                item.transform.SetParent(mReffer.VipItemGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;

                mRechargeItems.Add(item.GetComponent<UIShopItem>());
            }

            mRechargeItems[index].gameObject.SetActiveself(true);
            // Naming the slot after ProductId lets it be identified by product in the hierarchy.
            mRechargeItems[index].gameObject.name = data.ProductId;
            UIShopItem shopItem = mRechargeItems[index];
            shopItem.SetData(data);

            // The slot itself is passed as the click argument, and ClickBuyItem reads it back as
            // args[0].
            Singleton<HelperClick>.Instance.AddOnClickEvent(mRechargeItems[index].gameObject, ClickBuyItem, shopItem);
        }

        /// <summary>
        /// The checks run in a fixed order: service agreement, then real-name authentication, then
        /// payment routing. A failed check records a tracking event and stops.
        /// </summary>
        private void ClickBuyItem(params object[] args)
        {

            UIShopItem shopItem = (UIShopItem)args[0];

            CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_ButtonId.SHOP_click_item, string.Empty, shopItem.ProductId);

            if (!mAgree)
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_NOT_AGREE_SERVICE, BuryingID.EM_ViewId.SHOP);

                DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("vip_need_agree"));
                return;
            }

            if (!CheckHasAuthentication())
            {
                CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SHOP, BuryingID.EM_EventId.SHOP_NOT_AUTHENTIFICATION, BuryingID.EM_ViewId.SHOP);
                return;
            }

            // The chosen item is stored on the model for the later order steps.
            // OnUpdateNewVipInfo's non-auto-exchange branch reads its Count.
            RechargeItem item = ShopModel.Singleton.GetRechargeItemById(shopItem.ProductId);
            ShopModel.Singleton.CurSelectRechargeItem = item;

            // The serial-number fetch is asynchronous, so IsShowing is checked again inside the
            // callback before the order task is queued.
            if (UtilPartUrl.Channel == EM_Channel.appstore)
            {
                HelperWebSN.GetSN(delegate(string sn)
                {
                    if (IsShowing())
                    {
                        DoTask(TaskType.SHOP_BUY_ORDER, new object[] { sn, PayTypeInfo.PayType.ApplePay });
                    }
                });

                return;
            }

            // Third-party channels map to their own pay type. Any channel not listed in the switch
            // falls back to PayType.Other. The pay type is also stored on the model.
            if (UtilPartUrl.IsThirdChannel)
            {
                HelperWebSN.GetSN(delegate(string sn)
                {
                    if (IsShowing())
                    {
                        PayTypeInfo.PayType payType = PayTypeInfo.PayType.Other;

                        switch (UtilPartUrl.Channel)
                        {
                            case EM_Channel.xiaomi: payType = PayTypeInfo.PayType.Xiaomi; break;
                            case EM_Channel.huawei: payType = PayTypeInfo.PayType.Huawei; break;
                            case EM_Channel.oppo: payType = PayTypeInfo.PayType.Oppo; break;
                            case EM_Channel.vivo: payType = PayTypeInfo.PayType.Vivo; break;
                        }
                        ShopModel.Singleton.CurSelectPayTypeInfo = new PayTypeInfo() { PayWay = payType };
                        DoTask(TaskType.SHOP_BUY_ORDER, new object[] { sn, payType });
                    }
                });

                return;
            }

            // Channels that are neither the App Store nor a third-party channel let the player
            // pick a payment method in RechargeWayView.
            Singleton<UIViewManager>.Instance.ShowUI<RechargeWayView>("Panel_RechargeWay");
        }

        private void InitShopItem()
        {
            // Cleared on every shop rebuild and set again from the items below. The
            // exchange-count helpers read it.
            mExchangeGoldShopItem = null;
            if (ShopModel.Singleton.TRechargeInfo == null)
            {
                return;
            }
            for (int i = 0; i < mShopItems.Count; i++)
            {
                mShopItems[i].gameObject.SetActiveself(false);
            }

            if (mRechargeItemPrefab == null)
            {
                return;
            }

            int indexTemp = 0;
            foreach (var item in ShopModel.Singleton.TRechargeInfo.ShopItems)
            {
                // The item with this ItemId is the gold exchange item: it is kept for the
                // exchange-count helpers and left out of the shop list. indexTemp is not advanced
                // for it, so the visible slots stay contiguous.
                if (item.ItemId == "20001")
                {
                    mExchangeGoldShopItem = item;
                    continue;
                }
                AddShopItem(item, indexTemp);
                ++indexTemp;
            }
        }

        /// <summary>
        /// Uses the same pool pattern as AddRechargeItem and the same prefab, but parents new slots
        /// to ShopItemGrid and passes false to SetData.
        /// </summary>
        private void AddShopItem(ShopItem data, int index)
        {
            if (mShopItems.Count <= index)
            {
                GameObject item = GameObject.Instantiate(mRechargeItemPrefab) as GameObject;
                item.transform.SetParent(mReffer.ShopItemGrid.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;

                mShopItems.Add(item.GetComponent<UIShopItem>());
            }

            mShopItems[index].gameObject.SetActiveself(true);
            mShopItems[index].gameObject.name = data.ProductId;
            UIShopItem shopItem = mShopItems[index];
            shopItem.SetData(data, false);
            Singleton<HelperClick>.Instance.AddOnClickEvent(mShopItems[index].gameObject, ClickExchangeItem, shopItem);
        }

        /// <summary>
        /// Confirming the dialog fetches a serial number and queues SHOP_EXCHANGE for one unit. The
        /// result returns through OnExchangeWebResult.
        /// </summary>
        private void ClickExchangeItem(params object[] args)
        {
            if (!CheckHasAuthentication())
            {
                return;
            }

            UIShopItem shopItem = (UIShopItem)args[0];
            ShopItem info = ShopModel.Singleton.GetShopItemById(shopItem.ProductId);
            ShopModel.Singleton.CurSelectShopItem = info;

            // When the balance is short, CheckGoldIngot has already shown its dialog, so this
            // method just stops.
            if (!CheckGoldIngot(info.Price))
            {
                return;
            }

            string tip = HelperConfig.Get("vip_exchange_tip", info.Price, info.GoodName, info.Extra);
            DialogMgr.ShowConfirmViewTwoBtn(tip, delegate()
            {
                HelperWebSN.GetSN(delegate(string sn)
                {
                    if (!IsShowing())
                    {
                        return;
                    }
                    DoTask(TaskType.SHOP_EXCHANGE, new object[] { sn, info, 1 });
                });
            });
        }

        /// <summary>
        /// A balance strictly below num fails. Example: 50 ingots against a price of 60 fails, and
        /// 60 against 60 passes. Confirming the dialog turns on the recharge toggle, whose listener
        /// rebuilds the recharge tab.
        /// </summary>
        private bool CheckGoldIngot(int num)
        {
            if (PermanentModel.SelfInfo.GoldIngots < num)
            {
                string notice = HelperConfig.Get("vip_goldingot_lack");
                DialogMgr.ShowConfirmViewTwoBtn(notice, delegate()
                {
                    ShopType = EM_ShopType.Recharge;
                    mReffer.RechargeToggle.isOn = true;
                });

                return false;
            }

            return true;
        }

        /// <summary>
        /// Authentication is required only when DebugInfo exists and asks for it. In every other
        /// case the check passes. A player who has not authenticated gets the real-name view and a
        /// false result.
        /// </summary>
        private bool CheckHasAuthentication()
        {
            if (PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.NeedAuthenBeforeRecharge)
            {
                if (!PermanentModel.SelfInfo.HasAuthenticated)
                {
                    Singleton<UIViewManager>.Instance.ShowUI<JYRealNameView>("Panel_RealName");
                    return false;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Buttons are told apart by their GameObject name, so renaming one in the prefab silently
        /// disconnects it.
        /// </summary>
        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Privilege":
                    {

                    }
                    break;
                case "Button_Back":
                    {
                        Show(false);
                    }
                    break;
                case "Button_Close":
                    {
                        Show(false);
                    }
                    break;
                case "Button_ShowAgreement":
                    {
                        Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.Recharge;
                    }
                    break;
                case "VipCard":
                    {
                        ExchangeVipCard();
                    }
                    break;
                case "Button_Exchange":
                    {

                    }
                    break;
                case "Button_Minus":
                    {
                        // The count never goes below 0.
                        if (mExchangeGoldItemNum <= 0)
                        {
                            return;
                        }

                        mExchangeGoldItemNum -= 1;
                        mReffer.ExchangeInputField.text = mExchangeGoldItemNum.ToString();
                        UpdateExchangeGoldCountInfo(mExchangeGoldItemNum);
                    }
                    break;
                case "Button_Add":
                    {
                        // The cap is recomputed on each press from the current balance.
                        int max = GetCanExchangeMax();
                        if (mExchangeGoldItemNum >= max)
                        {
                            return;
                        }
                        mExchangeGoldItemNum += 1;
                        mReffer.ExchangeInputField.text = mExchangeGoldItemNum.ToString();
                        UpdateExchangeGoldCountInfo(mExchangeGoldItemNum);
                    }
                    break;
            }
        }

        /// <summary>
        /// The stepper starts at the largest affordable count.
        /// </summary>
        private void InitCanExchangeCountInfo()
        {
            mExchangeGoldItemNum = GetCanExchangeMax();
            mReffer.ExchangeInputField.text = mExchangeGoldItemNum.ToString();
        }

        /// <summary>
        /// TryParse leaves input2 at 0 when parsing fails. Values above max are rewritten to max.
        /// Example: with max 7, input "12" becomes "7", and "abc" gives 0 without rewriting the
        /// text.
        /// </summary>
        private void OnExchangeGoldItemValueChanged(string input)
        {
            int input2;
            int.TryParse(input, out input2);

            int max = GetCanExchangeMax();

            if (input2 > max)
            {
                mReffer.ExchangeInputField.text = max.ToString();
                mExchangeGoldItemNum = max;
            }
            else
            {
                if (input2 < 0)
                {
                    input2 = 0;
                    mReffer.ExchangeInputField.text = input2.ToString();
                }
                mExchangeGoldItemNum = input2;
            }

            UpdateExchangeGoldCountInfo(mExchangeGoldItemNum);
        }


        /// <summary>
        /// Integer division rounds down. Example: 250 ingots with a price of 100 gives 2. A zero
        /// balance returns 0 without reading mExchangeGoldShopItem, which only InitShopItem
        /// assigns.
        /// </summary>
        private int GetCanExchangeMax()
        {
            int goldIngots = PermanentModel.SelfInfo.GoldIngots;
            if (goldIngots == 0)
            {
                return 0;
            }

            return goldIngots / mExchangeGoldShopItem.Price;
        }

        private void UpdateExchangeGoldCountInfo(int count)
        {
            // Example: a count of 3 at a price of 100 needs 300.
            int needGem = count * mExchangeGoldShopItem.Price;
            mReffer.Exchange_NeedGem.SetText(HelperConfig.Get("vip_item_exchange_nedd_gem"), needGem);
            // A count of 0 hides the gain line and disables the exchange button.
            mReffer.Exchange_CanExchangeNum.gameObject.SetActiveself(count != 0);
            mReffer.BtnExchangeGray.SetInteractable(count != 0);

            if (count == 0)
            {
                return;
            }

            // Example: Extra 10, Count 1000 and a count of 3 give 30 extra and 3030 in total.
            long extraGold = mExchangeGoldShopItem.Extra * count;
            long total = extraGold + mExchangeGoldShopItem.Count * count;
            mReffer.Exchange_CanExchangeNum.SetText(HelperConfig.Get("vip_item_exchange_add"), extraGold, total);
        }

        private void UpdateCurMoney()
        {
            // The ingot label is optional in the prefab. The gold and coupon labels are used
            // without a null check.
            if (mReffer.GoldIngot != null)
            {
                mReffer.GoldIngot.SetText(PermanentModel.SelfInfo.GoldIngots.ToString());
            }
            mReffer.Gold.SetText(PermanentModel.SelfInfo.Gold.ToString());
            mReffer.Coupon.SetText(PermanentModel.SelfInfo.Coupon.ToString());
        }

        /// <summary>
        /// info stays null whenever the method returns before the lookup. Review channels only show
        /// the function tip. Other channels check the balance against price times amount, for
        /// example 3 × 100 = 300.
        /// </summary>
        private bool CheckCanExchange(UIShopItem item, int amount, out ShopItem info)
        {
            info = null;
            if (!CheckHasAuthentication())
            {
                return false;
            }

            switch (UtilPartUrl.Channel)
            {
                case EM_Channel.review_version3:
                case EM_Channel.review_version2:
                case EM_Channel.review_version:
                case EM_Channel.review_record:
                    {
                        DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("function_tip"));
                    }
                    return false;
                default:
                    {
                        info = ShopModel.Singleton.GetShopItemById(item.ProductId);

                        if (!CheckGoldIngot(info.Price * amount))
                        {
                            return false;
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Uses the dedicated VipCardItem slot and always exchanges one unit.
        /// </summary>
        private void ExchangeVipCard()
        {
            ShopItem info;
            bool canExchange = CheckCanExchange(mReffer.VipCardItem, 1, out info);
            if (!canExchange)
            {
                return;
            }

            ShopModel.Singleton.CurSelectShopItem = info;

            string tip = HelperConfig.Get("vip_exchange_vipcard_tip", info.Price, info.GoodName);
            DialogMgr.ShowConfirmViewTwoBtn(tip, delegate()
            {
                HelperWebSN.GetSN(delegate(string sn)
                {
                    if (!IsShowing())
                    {
                        return;
                    }
                    DoTask(TaskType.SHOP_EXCHANGE, new object[] { sn, info, 1 });
                });
            });
        }

        /// <summary>
        /// The dialog shows the totals for amount units. Example: price 100, count 1000, extra 10
        /// and amount 2 show 200, 2000 with the currency suffix, and 20. The same amount is sent
        /// with the task.
        /// </summary>
        private void ExchangeShopItem(int amount)
        {
            ShopItem info;
            bool canExchange = CheckCanExchange(mReffer.ExchangeGoldItem, amount, out info);
            if (!canExchange)
            {
                return;
            }

            ShopModel.Singleton.CurSelectShopItem = info;

            string countStr = HelperFormat.FormatMoneyToForeignFormat(info.Count * amount);
            string countStr2 = StringUtils.Contact(countStr, HelperConfig.Get("currency_money"));
            string tip = HelperConfig.Get("vip_exchange_tip", info.Price * amount, countStr2, info.Extra * amount);
            DialogMgr.ShowConfirmViewTwoBtn(tip, delegate()
            {
                HelperWebSN.GetSN(delegate(string sn)
                {
                    if (!IsShowing())
                    {
                        return;
                    }
                    DoTask(TaskType.SHOP_EXCHANGE, new object[] { sn, info, amount });
                });
            });
        }

        /// <summary>
        /// Any of the transport failures listed below shows a toast with the numeric result code
        /// and the response. Every other result rebuilds the current tab.
        /// </summary>
        private void OnInitView(WebResult result)
        {
            if (!IsShowing())
            {
                return;
            }

            mReffer.Waiting.SetActiveself(false);

            switch (result.Result)
            {
                case EM_HttpResult.RequestNull:
                case EM_HttpResult.UrlIsNull:
                case EM_HttpResult.ResponseNull:
                case EM_HttpResult.ResponseStreamNull:
                case EM_HttpResult.Exception:
                case EM_HttpResult.None:
                    {
                        string tip = string.Format("获取数据失败，错误码{0}-{1},请稍后再试", (int)result.Result, result.Resp);
                        ToastMgr.Show(tip);
                    }
                    break;
                default:
                    {
                        mReffer.Waiting.SetActiveself(false);

                        switch (ShopType)
                        {
                            case EM_ShopType.Recharge:
                                {
                                    bool showAutoExchange = ShopModel.Singleton.ShowAutoExchangeTip;
                                    // The auto-exchange button's parent is shown or hidden only on
                                    // the recharge tab, following ShopModel.ShowAutoExchangeTip.
                                    mReffer.BtnAutoExchange.transform.parent.gameObject.SetActiveself(showAutoExchange);
                                    SetView(true, showAutoExchange);
                                }
                                break;
                            case EM_ShopType.Shop:
                                {
                                    SetView(false, false);
                                }
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// iOS and third-party orders go to ShopBuyHandle.Buy behind a waiting dialog. OnBuyResult
        /// hides that dialog. Any other order type is ignored here.
        /// </summary>
        private void OnOrderSuccess(IOrderInfo order)
        {
            if (!IsShowing())
            {
                return;
            }

            if (order is iOSOrder)
            {
                DialogMgr.ShowWaiting();

                DebugLog.Log("AppPay: OnOrderSuccess -> {0}", order);
                iOSOrder iosOrder = (order as iOSOrder);
                ShopBuyHandle.Buy(iosOrder);
            }
            else if (order is ThirdOrder)
            {
                DialogMgr.ShowWaiting();
                DebugLog.Log("ThirdPay: OnOrderSuccess -> {0}", order);
                ThirdOrder thirdOrder = (order as ThirdOrder);
                ShopBuyHandle.Buy(thirdOrder);
            }
        }

        private void OnOrderFail(WebResult webResult)
        {
            if (!IsShowing())
            {
                return;
            }
        }

        /// <summary>
        /// The waiting dialog is hidden before the IsShowing check, so it is cleared even when the
        /// view is already closed.
        /// </summary>
        private void OnExchangeWebResult(WebResult webResult)
        {
            DialogMgr.HideWaiting();
            if (!IsShowing())
            {
                return;
            }

            switch (webResult.Result)
            {
                case EM_HttpResult.RequestNull:
                case EM_HttpResult.UrlIsNull:
                case EM_HttpResult.ResponseNull:
                case EM_HttpResult.ResponseStreamNull:
                case EM_HttpResult.Exception:
                case EM_HttpResult.None:
                    {
                        string tip = string.Format("兑换失败，错误码{0}-{1},请稍后再试", (int)webResult.Result, webResult.Resp);
                        ToastMgr.Show(tip);
                    }
                    break;
                // On an HTTP success, a failed web status shows the server's status text instead
                // of the success toast.
                case EM_HttpResult.Success:
                    {
                        if (webResult.WebStatusIsSuccess)
                        {
                            ToastMgr.Show("兑换成功", 0.2f, 270f);
                        }
                        else
                        {
                            ToastMgr.Show(webResult.Status);
                        }
                    }
                    break;
            }
        }

        //提示购买完成-持续弹窗10s
        private void OnRechargeIosClientOkay(AppleOrder order)
        {
            // If OnUpdateNewVipInfo has already delivered the result, the waiting tip is skipped.
            if (!IsShowing())
            {
                return;
            }

            if (mHasReceiveRechargeResult)
            {
                return;
            }

            Singleton<UIViewManager>.Instance.ShowUI<NetTipView>("Panel_NetTip").SetInfo(HelperConfig.Get("recharge_waiting"), null, delegate()
            {
                // When NetTipView invokes this delegate, it snapshots both balances. Because
                // autoExchange is fixed at true, only mWaitingForGoldFromServer is armed, so
                // OnUpdateCash is the handler that reports.
                mCurGoldIngot = PermanentModel.SelfInfo.GoldIngots;
                mCurGold = PermanentModel.SelfInfo.Gold;
                bool autoExchange = true; // 根据客户端反馈，先前的金锭充值实际种类已合并，不再有用
                if (autoExchange)
                {
                    mWaitingForGoldFromServer = true;
                }
                else
                {
                    mWaitingForGoldIngotFromServer = true;
                }
            }, 10);
        }

        private void OnUpdateGoldIngot(_MS_MSG_GoldIngots_Resp msg)
        {
            if (!IsShowing())
            {
                return;
            }

            if (!mWaitingForGoldIngotFromServer)
            {
                return;
            }

            mWaitingForGoldIngotFromServer = false;

            // Example: a balance of 500 after a snapshot of 200 gives 300, which is reported along
            // with an offer to open the shop tab.
            float deltaAmount = PermanentModel.SelfInfo.GoldIngots - mCurGoldIngot;
            ShowRechargeFinishTipView(deltaAmount, "recharge_goldingot_success", true);

            UpdateCurMoney();
        }

        private void OnUpdateCash(_MS_MSG_Cash_Resp msg)
        {
            if (!IsShowing())
            {
                return;
            }

            if (!mWaitingForGoldFromServer)
            {
                return;
            }

            mWaitingForGoldFromServer = false;

            // Gold gains are shown in a one-button tip, with no offer to open the shop.
            float deltaAmount = PermanentModel.SelfInfo.Gold - mCurGold;
            ShowRechargeFinishTipView(deltaAmount, "recharge_gold_success", false);
            UpdateCurMoney();
        }

        private void OnUpdateNewVipInfo(Eldeto.Common.Update_UserNewVIPInfo_Res msg)
        {
            if (!IsShowing())
            {
                return;
            }

            // The flag is set before the FortuneCash check, so any VIP update while the view is
            // showing suppresses a later iOS waiting tip.
            mHasReceiveRechargeResult = true;

            UpdateCurMoney();

            // Only updates carrying the FortuneCash bit close the waiting tip and report the
            // recharge. The amount is iDiffGold when the Gold bit is set, and 0 otherwise.
            if ((msg.iUpdateflag & USER_INFO_UPDATE_TYPE.eUpdateFields_FortuneCash) != 0)
            {
                Singleton<UIViewManager>.Instance.HideUI<NetTipView>("Panel_NetTip");

                bool autoExchange = true; // 根据客户端反馈，先前的金锭充值实际种类已合并，不再有用
                if (autoExchange)
                {
                    float deltaAmount = 0;
                    if ((msg.iUpdateflag & USER_INFO_UPDATE_TYPE.eUpdateFields_Gold) != 0)
                    {
                        deltaAmount = msg.iDiffGold;
                    }
                    string content = HelperConfig.Get("recharge_gold_success", deltaAmount);
                    ShowOneBtnTipView(content);
                }
                else
                {
                    float deltaAmount = 0;
                    if (ShopModel.Singleton.CurSelectRechargeItem != null && (msg.iUpdateflag & USER_INFO_UPDATE_TYPE.eUpdateFields_GoldIngots) != 0)
                    {
                        deltaAmount = ShopModel.Singleton.CurSelectRechargeItem.Count;
                    }
                    string content = HelperConfig.Get("recharge_goldingot_success", deltaAmount);
                    ShowShopView(content);
                }
            }
        }

        /// <summary>
        /// A change smaller than 0.01 in absolute value counts as not yet credited and shows the
        /// delay message. Example: 0 gives the delay message, while 300 gives the success text
        /// filled with 300.
        /// </summary>
        private void ShowRechargeFinishTipView(float deltaCurreency, string successContent, bool showShop)
        {
            if (Mathf.Abs(deltaCurreency) < 0.01f)
            {
                ShowOneBtnTipView(HelperConfig.Get("recharge_delay"));
            }
            else
            {
                string content = HelperConfig.Get(successContent, deltaCurreency);
                if (showShop)
                {
                    ShowShopView(content);
                }
                else
                {
                    ShowOneBtnTipView(content);
                }
            }
        }

        /// <summary>
        /// Confirming sets ShopType to Shop, and InitView then turns on ShopToggle, whose listener
        /// rebuilds the shop list.
        /// </summary>
        private void ShowShopView(string content)
        {
            DialogMgr.ShowConfirmViewTwoBtn(content, delegate()
            {
                ShopType = EM_ShopType.Shop;
                InitView();
            });
        }

        private void ShowOneBtnTipView(string content)
        {
            DialogMgr.ShowConfirmViewOneBtn(content);
        }

        /// <summary>
        /// Hides the waiting dialog shown by OnOrderSuccess and shows the tip text as a toast.
        /// There is no IsShowing check here, unlike the other handlers.
        /// </summary>
        private void OnBuyResult(string tip)
        {
            DialogMgr.HideWaiting();
            ToastMgr.Show(tip);
        }
    }
}
