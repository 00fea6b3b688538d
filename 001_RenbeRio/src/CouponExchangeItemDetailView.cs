/*
 * Shows one selected coupon-exchange item, asks the server for its stock and starts the exchange.
 * On activation it takes CouponExchangeModel's current selection, requests stock for non-gold
 * items behind a waiting dialog, and fills the prefab refs. Exchange checks the coupon balance,
 * then either sends a gold exchange directly or pushes this view and opens the input-info view for
 * phone-fee and physical items. Stock and result notifications close the waiting dialog and then
 * either show the error as a toast or update the stock or open the reward panel.
 */
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Modules;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CouponExchangeItemDetailView : BaseView
{
    UICouponExchangeItemDetailView_Ref mRef;
    private ExchangeItem mExchangeItem;

    public CouponExchangeItemDetailView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        Controller = CouponExchangeController.Singleton;
        mRef = mPrefab.GetComponent<UICouponExchangeItemDetailView_Ref>();
        // The refs are initialised once here, before any UpdateInfo or SetStock call reaches them.
        mRef.OnCreate();

        AddNotifyHandler<Json_ExchanegProductResultResp>(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, OnExchangeProductResult);
        AddNotifyHandler<Json_GetExchanegProductStockResp>(NotifyType.GET_EXCHANGE_ITEM_STOCK, OnGetExchangeProductStock);
    }

    public override void OnClose()
    {
        DelNotifyHandler<Json_ExchanegProductResultResp>(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, OnExchangeProductResult);
        DelNotifyHandler<Json_GetExchanegProductStockResp>(NotifyType.GET_EXCHANGE_ITEM_STOCK, OnGetExchangeProductStock);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            mExchangeItem = CouponExchangeModel.Singleton.CurSelectedExchangeItem;

            Init();

            return;
        }
    }

    private void Init()
    {
        // Gold items skip the stock request; the arguments, type then id, match the casts in the
        // controller's GET_EXCHANGE_ITEM_STOCK branch.
        if (mExchangeItem.ExchangeType != EM_ExchangeType.EM_ExchangeType_Gold)
        {
            var isOk = DoTask(TaskType.GET_EXCHANGE_ITEM_STOCK, mExchangeItem.ExchangeType, mExchangeItem.UniqueId);
            if (isOk)
            {
                DialogMgr.ShowWaiting();
            }
        }
        // The item info is drawn at once, while the stock arrives later through
        // OnGetExchangeProductStock.
        mRef.UpdateInfo(mExchangeItem);
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                {
                    Show(false);
                    break;
                }
            case "Button_Exchange":
                {
                    // The balance is checked before branching, so neither path goes ahead when
                    // coupons are short.
                    if (!CouponExchangeModel.Singleton.IsCurSelectedExchangeItemCouponEnough)
                    {
                        ToastMgr.Show("奖券不足");
                        return;
                    }

                    if (mExchangeItem.ExchangeType == EM_ExchangeType.EM_ExchangeType_Gold)
                    {
                        DoTaskExchange();
                    }
                    else
                    {
                        // This view is pushed onto the view manager before the input view opens
                        // for the phone and address entry.
                        UIViewManager.Instance.Push(this);
                        CouponExchangeInputInfoView view = UIViewManager.Instance.ShowUI<CouponExchangeInputInfoView>("Panel_ExchangeInputInfo", false);
                    }
                    break;
                }
        }
    }

    private void DoTaskExchange()
    {
        // The id is the only argument, and the controller's gold path casts it to int.
        var isOk = DoTask(TaskType.EXCHANGE_GOLD, mExchangeItem.UniqueId);
        if (isOk)
        {
            DialogMgr.ShowWaiting();
        }
    }

    /// <summary>
    /// Handles the same result as the input view, but this view stays open and only the reward
    /// panel is added.
    /// </summary>
    private void OnExchangeProductResult(Json_ExchanegProductResultResp msg)
    {
        if (!IsShowing())
        {
            return;
        }

        DialogMgr.HideWaiting();

        if (!msg.Success)
        {
            ToastMgr.Show(msg.ErrorStr);
            return;
        }

        string pic = StringUtils.Contact("couponExc_", mExchangeItem.UniqueId);

        PropItem exchangePropItem = new PropItem(EM_RewardType.CommonType, 0, mExchangeItem.Name,
        string.Empty, 1, string.Empty, pic, "ExchangeAtlas");
        List<PropItem> items = new List<PropItem>() { exchangePropItem };

        GetRewardView getRewardView = UIViewManager.Instance.ShowUI<GetRewardView>("Panel_GetReward", false);
        getRewardView.SetReward(items,string.Empty);
    }

    private void OnGetExchangeProductStock(Json_GetExchanegProductStockResp msg)
    {
        if (!IsShowing())
        {
            return;
        }

        DialogMgr.HideWaiting();

        if (!msg.Success)
        {
            ToastMgr.Show(msg.ErrorStr);
            return;
        }

        // The server-reported count is handed to the refs for display.
        mRef.SetStock(msg.Count);
    }
 
}
