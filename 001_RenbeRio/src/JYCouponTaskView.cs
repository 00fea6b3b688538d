/*
 * Runs the coupon task panel. OnCreate finds JYCouponTaskRef on the prefab and subscribes to
 * REDRAW_VIEW, and OnClose removes that subscription. Each activation calls Init, which reorders
 * the model's task list, shows the player's coupon count and refills the looping list; a redraw
 * notice repeats Init only while the panel is showing. DontShowPopUpView is reset to false on
 * activation and set to true by the close button, the exchange button and Escape before hiding.
 */
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine.EventSystems;

public class JYCouponTaskView : BaseView
{
    JYCouponTaskRef mRef;

    public JYCouponTaskView(string name) : base(name) { }
    public override void OnCreate()
    {
        mRef = mPrefab.GetComponent<JYCouponTaskRef>();
        AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
    }
    public override void OnClose()
    {
        base.OnClose();
        DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
    }
    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(false, () =>
        {
            this.DontShowPopUpView = true;
            Show(false, false);
        });
    }
    /// <summary>
    /// Deactivation hands this view to ShowPop. Closing through a task row's button leaves
    /// DontShowPopUpView at the false set by Init, while the close button, the exchange button and
    /// Escape set it to true first.
    /// </summary>
    public override void OnActive(bool v)
    {
        if (v)
        {
            Init();
        }
        else
        {
            Singleton<UIViewManager>.Instance.ShowPop(this);
        }
    }
    /// <summary>
    /// The model is refreshed before CreateItem so the list is drawn in the new order.
    /// </summary>
    void Init()
    {
        this.DontShowPopUpView = false;
        JYCouponTaskModel.Singleton.RefreshTaskData();
        mRef.Coupon_value.text = PermanentModel.SelfInfo.Coupon.ToString();
        CreateItem();
    }

    /// <summary>
    /// totalCount and the object list are set before RefillCells so the refill sees the current
    /// Coupons count. Cells are built from Prefabs/UISlots/CouponTaskItem.
    /// </summary>
    private void CreateItem()
    {

        string prefab = "CouponTaskItem";
        mRef.ScrollView.prefabSource.prefabName = prefab;
        mRef.ScrollView.prefabSource.path = "Prefabs/UISlots/";
        mRef.ScrollView.totalCount = JYCouponTaskModel.Singleton.Coupons.Count;
        mRef.ScrollView.SetObjectsToFill<CouponTaskStruct>(JYCouponTaskModel.Singleton.Coupons);
        mRef.ScrollView.RefillCells();
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_close, string.Empty);
                this.DontShowPopUpView = true;
                Show(false, false);
                break;
            case "Btn_recharge":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.COUPON, BuryingID.EM_ViewId.COUPONTASK, BuryingID.EM_ButtonId.COUPONTASK_click_exchange, string.Empty);
                this.DontShowPopUpView = true;
                Show(false, false);                     
                Singleton<UIViewManager>.Instance.ShowUI<CouponExchangeView>("Panel_CouponExchange");
                break;
        }
    }

    /// <summary>
    /// The bool argument is ignored. A hidden panel skips the redraw and is redrawn by Init on its
    /// next activation.
    /// </summary>
    private void OnReDrawView(bool returnToHall)
    {
        if (!IsShowing())
        {
            return;
        }
        Init();
    }
}
