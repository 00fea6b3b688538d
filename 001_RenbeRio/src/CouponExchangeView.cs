/*
 * Main coupon-exchange screen: three tab toggles, for gold, phone fee and other physical rewards,
 * each fill one shared scroll list from ExchangeManager's items of that type, and a header shows
 * the gold and coupon balances. Activation hides the hall background, refreshes the balances
 * without a tween and forces the gold tab. Turning a toggle off and then on is how the code
 * re-fires onValueChanged, because setting a Unity Toggle to its current value raises no event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Eldeto.Common;
using BuryingID;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

public class CouponExchangeView : BaseView
{
    UICouponExchangeView_Ref mRef;

    public CouponExchangeView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        Controller = CouponExchangeController.Singleton;

        mRef = mPrefab.GetComponent<UICouponExchangeView_Ref>();

        AddNotifyHandler<Json_GetCouponExchangeListResp>(NotifyType.GET_EXCHANGE_LIST, OnGetExchangeList);
        AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnRedrawView);
        // OnClose removes the list and wealth handlers but not the REDRAW_VIEW handler added here.
        AddNotifyHandler(NotifyType.UPDATE_WEALTH, OnUpdateWealth);
        UtilGameObject.SetActiveself(mRef.Waiting, false);

        // This runs before the listeners below are attached, so it only sets the toggle state and
        // fills no list.
        mRef.EntityRewardToggle.isOn = false;
        mRef.EntityRewardToggle.isOn = true;//兑换界面开打时默认打开“其他”页签

        // Each listener acts only when its toggle turns on, so on a tab switch only the newly
        // selected tab logs the click and fills the list.
        mRef.GoldToggle.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.COUPON_EXCHANGE, EM_ButtonId.COUPON_EXCHANGE_click_goldtab);
                ScrollData(EM_ExchangeType.EM_ExchangeType_Gold);
            }
        });
        mRef.EntityRewardToggle.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.COUPON_EXCHANGE, EM_ButtonId.COUPON_EXCHANGE_click_othertab);
                ScrollData(EM_ExchangeType.EM_ExchangeType_TrueReward);
            }
        });
        mRef.PhoneFeeToggle.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.COUPON_EXCHANGE, EM_ButtonId.COUPON_EXCHANGE_click_huafeitab);
                ScrollData(EM_ExchangeType.EM_ExchangeType_PhoneFee);
            }
        });

    }



    public override void OnClose()
    {
        DelNotifyHandler<Json_GetCouponExchangeListResp>(NotifyType.GET_EXCHANGE_LIST, OnGetExchangeList);
        DelNotifyHandler(NotifyType.UPDATE_WEALTH, OnUpdateWealth);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            HideHallBG(true);
            UpdateCurrency(false);
            // Off then on makes the gold listener run even when gold was already selected, so the
            // list is refilled with gold items each time.
            mRef.GoldToggle.isOn = false;
            mRef.GoldToggle.isOn = true;

        }
        else
        {
            // On deactivation the hall background comes back and the view is handed to ShowPop.
            HideHallBG(false);
            UIViewManager.Instance.ShowPop(this);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.COUPON_EXCHANGE, EM_ButtonId.COUPON_EXCHANGE_click_close);
                Show(false);
                break;
            case "Button_Record":
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.COUPON_EXCHANGE, EM_ButtonId.COUPON_EXCHANGE_click_record);
                UIViewManager.Instance.ShowUI<CouponExchangeRecordView>("Panel_ExchangeRecord", false);
                break;
        }
    }

    private void HideHallBG(bool hide)
    {
        UIBG uibg = UIViewManager.Instance.GetUIBG();
        if (uibg != null)
        {
            UtilGameObject.SetActiveself(uibg.gameObject, !hide);
        }
    }

    private void ScrollData(EM_ExchangeType type)
    {
        // A missing or empty list for the type clears the cells; otherwise the list is filled.
        if (ExchangeManager.Instance[type] == null || ExchangeManager.Instance[type].Count <= 0)
        {
            SetScrollDataNull();
        }
        else
        {
            SetScrollData(type);
        }
    }

    private void SetScrollDataNull()
    {
     
        mRef.ScrollRect.ClearCells();
    }
    private void SetScrollData(EM_ExchangeType type)
    {
        // totalCount is set before RefillCells so that the list knows how many cells to lay out.
        mRef.ScrollRect.totalCount = ExchangeManager.Instance[type].Count;
        mRef.ScrollRect.SetObjectsToFill(ExchangeManager.Instance[type]);
        mRef.ScrollRect.RefillCells();
    }

    private void UpdateCurrency(bool hasTween)
    {
        // Balances come from PermanentModel.SelfInfo; a tween is used only when the refresh comes
        // from the wealth notification.
        mRef.UpdateCurrency(PermanentModel.SelfInfo.Gold, PermanentModel.SelfInfo.Coupon, hasTween);
    }

    /// <summary>
    /// The message content is not read; the list is rebuilt by re-selecting the gold tab, which
    /// reads ExchangeManager.
    /// </summary>
    private void OnGetExchangeList(Json_GetCouponExchangeListResp msg)
    {
        UtilGameObject.SetActiveself(mRef.Waiting, false);

        mRef.GoldToggle.isOn = false;
        mRef.GoldToggle.isOn = true;
    }

    private void OnRedrawView(bool v)
    {
        if (!IsShowing())
        {
            return;
        }

        // A redraw repeats the full activation path, including the background, balances and gold
        // tab.
        OnActive(true);
    }

    private void OnUpdateWealth(NotifyType type)
    {
        if (!IsShowing())
        {
            return;
        }
        UpdateCurrency(true);
    }
}
