/*
 * One popup with two modes: a suggestion to move to another seat or room when the player's gold
 * does not fit, and a single recharge offer. Callers choose the mode through InitRecommend or
 * InitRecharge. These store the ok and cancel callbacks and switch on the matching areas and art.
 * OnClick then logs the press under that mode's analytics IDs, hides the view and runs the stored
 * callback once. The escape key runs the cancel callback just as the left button does. An Init
 * call is expected before any clicks, because OnClick reads the mode it sets.
 */
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.EventSystems;

class RecommendView : RenbeRio.BaseView
{
    /// <summary>
    /// Run by the left button or the escape key, then cleared, so it fires at most once per Init
    /// call.
    /// </summary>
    private System.Action mCancleAction;

    private System.Action mOkAction;

    private UIRecommend_Ref mRef;

    /// <summary>
    /// True in recharge mode; it selects the analytics IDs in OnClick and makes OnClick read
    /// mRechargeItem.
    /// </summary>
    private bool mRechagre = false;

    /// <summary>
    /// Set only by InitRecharge; InitRecommend clears it, and so does hiding the view.
    /// </summary>
    private RechargeItem mRechargeItem;

    public RecommendView(string name) : base(name)
    {
    }

    public override void OnCreate()
    {
        // mRef is fetched here, so the Init methods work only after OnCreate has run.
        mRef = mPrefab.GetComponent<UIRecommend_Ref>();
    }

    public override void OnActive(bool v)
    {
        if (!v)
        {
            mRechargeItem = null;
        }
    }

    protected override void RegistEscapeKey()
    {
        // Escape runs and clears the cancel callback; unlike the left button, it logs no analytics
        // event.
        RegisterEscapeKey(true, () =>
        {
            if (null != mCancleAction)
            {
                mCancleAction();
                mCancleAction = null;
            }
        });
    }

    public void InitRecommend(System.Action ok, System.Action cancle, bool goldLack, bool recoTableChair)
    {
        string des = string.Empty;
        string right = string.Empty;
        // goldLack picks which literal fills the config template; recoTableChair picks between the
        // seat and room config keys and the matching right-button labels.
        string pre = goldLack ? "太少" : "过多";

        if (recoTableChair)
        {
            des = HelperConfig.Get("room_match_seat", pre);
            right = "推荐座位";
        }
        else
        {
            des = HelperConfig.Get("room_match", pre);
            right = "推荐场次";
        }

        // Hands off to the string overload, so both entry points share the same UI setup.
        InitRecommend(des, right, ok, cancle, goldLack);
    }

    public void InitRecommend(string content, string rightDes, System.Action ok, System.Action cancle, bool goldLack)
    {
        mRechargeItem = null;
        mRechagre = false;
        mCancleAction = cancle;
        mOkAction = ok;

        UtilGameObject.SetActiveself(mRef.RechargeArea, false);
        UtilGameObject.SetActiveself(mRef.RecommendArea, true);

        // goldLack switches two pairs of objects in opposite directions: with goldLack true,
        // GoldLack and LionCry show while GoldEnough and LionOpps hide.
        UtilGameObject.SetActiveself(mRef.GoldEnough, !goldLack);
        UtilGameObject.SetActiveself(mRef.GoldLack, goldLack);
        UtilGameObject.SetActiveself(mRef.LionCry, goldLack);
        UtilGameObject.SetActiveself(mRef.LionOpps, !goldLack);

        mRef.RecommendDes.text = content;
        mRef.LeftBtnDes.text = "取消";
        mRef.RightBtnDes.text = rightDes;
    }

    public void InitRecharge(RechargeItem item, System.Action ok, System.Action cancle)
    {
        mRechargeItem = item;
        mRechagre = true;
        mCancleAction = cancle;
        mOkAction = ok;


        UtilGameObject.SetActiveself(mRef.RechargeArea, true);
        UtilGameObject.SetActiveself(mRef.RecommendArea, false);

        UtilGameObject.SetActiveself(mRef.GoldEnough, false);
        UtilGameObject.SetActiveself(mRef.GoldLack, true);
        UtilGameObject.SetActiveself(mRef.LionCry, true);
        UtilGameObject.SetActiveself(mRef.LionOpps, false);

        // The bonus percentage is the sum of ShopModel's VipExtraRatio and VipBaseExtraRatio,
        // formatted through ExtentionText.SetText.
        ExtentionText.SetText(mRef.ExtraDes, "加送{0:num}%", ShopModel.Singleton.VipExtraRatio + ShopModel.Singleton.VipBaseExtraRatio);

        UtilGameObject.SetActiveself(mRef.GoldEnough, false);
        UtilGameObject.SetActiveself(mRef.GoldLack, true);

        mRef.LeftBtnDes.text = "放弃";
        mRef.RightBtnDes.text = "¥ " + item.Price;
        mRef.RechargeItemDes.text = item.ExchangeTotal + "金币";
        UtilAtlas.SetSpriteName(mRef.RechargeIcon, item.Icon, "ExchangeAtlas");
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Left":
                // In recharge mode, the analytics event also carries the item's ProductId.
                if (mRechagre)
                    CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SINGLE_RECHAGRE_POINT, BuryingID.EM_ButtonId.SINGLE_RECHAGRE_POINT_click_cancle, string.Empty, this.mRechargeItem.ProductId);
                else
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.RECOMMEND_TABLE, BuryingID.EM_ButtonId.RECOMMEND_TABLE_click_cancle, string.Empty);
                Show(false);
                if (null != mCancleAction)
                {
                    mCancleAction();
                    // The callback is cleared after it runs, so a repeated click cannot fire it a
                    // second time.
                    mCancleAction = null;
                }
                break;
            case "Button_Right":
                if (mRechagre)
                    CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.SHOP, BuryingID.EM_ViewId.SINGLE_RECHAGRE_POINT, BuryingID.EM_ButtonId.SINGLE_RECHAGRE_POINT_click_rechgrge, string.Empty, this.mRechargeItem.ProductId);
                else
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TABLE_LIST, BuryingID.EM_ViewId.RECOMMEND_TABLE, BuryingID.EM_ButtonId.RECOMMEND_TABLE_click_ok, string.Empty);
                Show(false);
                if (null != mOkAction)
                {
                    mOkAction();
                    // The ok callback is cleared the same way, so each Init call allows at most
                    // one ok action.
                    mOkAction = null;
                }
                break;
        }
    }
}
