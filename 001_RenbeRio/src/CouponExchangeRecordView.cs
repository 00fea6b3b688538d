/*
 * Lists the player's past coupon exchanges in a recycling vertical scroll list. Each activation
 * clears the list, requests the record and shows a waiting indicator. When GET_EXCHANGE_RECORD
 * arrives while the view is showing, a failure hides the indicator and shows the error as a toast.
 * Success fills the list from ExchangeManager's record items, or shows a no-record text when there
 * are none.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Eldeto.Common;
using BuryingID;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

public class CouponExchangeRecordView : BaseView
{
    private LoopVerticalScrollRect mScrollRect;
    private GameObject mWaiting;
    private Text mNoRecordTextTip;

    public CouponExchangeRecordView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        Controller = CouponExchangeController.Singleton;

        mNoRecordTextTip = GetChild<Text>("UI/Text_NoRecord");

        mWaiting = FindChild("UI/Waiting");
        mScrollRect = FindChild<LoopVerticalScrollRect>("UI/ScrollView");
        // Cells are created from the "CouponExcRecordItem" prefab under "Prefabs/UISlots/".
        mScrollRect.prefabSource.path = "Prefabs/UISlots/";
        mScrollRect.prefabSource.prefabName = "CouponExcRecordItem";

        AddNotifyHandler<Json_GetExchanegRecordResp>(NotifyType.GET_EXCHANGE_RECORD, OnGetExchangeRecord);
    }

    public override void OnClose()
    {
        DelNotifyHandler<Json_GetExchanegRecordResp>(NotifyType.GET_EXCHANGE_RECORD, OnGetExchangeRecord);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            // Clearing first keeps rows from an earlier opening off screen while the new request
            // is pending.
            mScrollRect.ClearCells();
            DoTask(TaskType.GET_EXCHANGE_RECORD);
            UtilGameObject.SetActiveself(mWaiting, true);
            UtilGameObject.SetActiveself(mNoRecordTextTip.gameObject, false);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                // Records the close-button click through CommonManager before the view hides.
                CommonManager.ButtonBuryingClickAccount(EM_ModuleId.COUPON, EM_ViewId.EXCHANGE_COUPON_RECORD, EM_ButtonId.EXCHANGE_COUPON_RECORD_click_close);
                Show(false);
                break;
        }
    }

    /// <summary>
    /// Runs only on a successful response; it reads ExchangeManager.Instance.ExchangeRecordItems
    /// rather than the message.
    /// </summary>
    private void Init()
    {
        UtilGameObject.SetActiveself(mWaiting, false);

        // A null or empty list sets the count to 0 and shows the no-record text; otherwise the
        // count equals the item count.
        if (ExchangeManager.Instance.ExchangeRecordItems == null || ExchangeManager.Instance.ExchangeRecordItems.Count <= 0)
        {
            mScrollRect.totalCount = 0;
            UtilGameObject.SetActiveself(mNoRecordTextTip.gameObject, true);
        }
        else
        {
            mScrollRect.totalCount = ExchangeManager.Instance.ExchangeRecordItems.Count;
            UtilGameObject.SetActiveself(mNoRecordTextTip.gameObject, false);
        }

        mScrollRect.SetObjectsToFill(ExchangeManager.Instance.ExchangeRecordItems);
        mScrollRect.RefillCells();
    }

    private void OnGetExchangeRecord(Json_GetExchanegRecordResp msg)
    {
        if (!IsShowing())
        {
            return;
        }

        if (!msg.Success)
        {
            UtilGameObject.SetActiveself(mWaiting, false);
            ToastMgr.Show(msg.ErrorStr);
        }
        else
        {
            Init();
        }
    }
}
