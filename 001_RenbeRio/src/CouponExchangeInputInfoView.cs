/*
 * Collects and checks the recipient details that a phone-fee or physical-reward coupon exchange
 * needs, then submits the exchange and shows the reward once the server confirms it. On activation
 * it takes the item selected in CouponExchangeModel and shows either the phone area or the address
 * area to match its exchange type. The Exchange button runs the matching checks, and each failure
 * opens a tip over the offending field. When the checks pass and coupons suffice, it sends the
 * task and shows a waiting dialog until the GET_EXCHANGE_PRODUCT_RESULT notification arrives.
 */
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CouponExchangeInputInfoView : BaseView
{
    /// <summary>
    /// Prefab reference component that holds the input fields and the two input areas; it is
    /// fetched once in OnCreate.
    /// </summary>
    UICouponExchangeInputInfoView_Ref mRef;
    /// <summary>
    /// The item being exchanged, copied from CouponExchangeModel each time the view becomes active;
    /// every handler below reads it, so they depend on OnActive(true) having run first.
    /// </summary>
    ExchangeItem mExchangeItem;

    public CouponExchangeInputInfoView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        Controller = CouponExchangeController.Singleton;

        mRef = mPrefab.GetComponent<UICouponExchangeInputInfoView_Ref>();

        // Paired with the removal in OnClose, so the handler is attached only while the view
        // exists.
        AddNotifyHandler<Json_ExchanegProductResultResp>(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, OnExchangeProductResult);
    }

    public override void OnClose()
    {
        DelNotifyHandler<Json_ExchanegProductResultResp>(NotifyType.GET_EXCHANGE_PRODUCT_RESULT, OnExchangeProductResult);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true);
    }

    /// <summary>
    /// The result arrives asynchronously after DoTaskExchange; the IsShowing guard keeps a hidden
    /// instance from acting on it.
    /// </summary>
    private void OnExchangeProductResult(Json_ExchanegProductResultResp msg)
    {
        if (!IsShowing())
        {
            return;
        }

        // Closes the waiting dialog opened by DoTaskExchange before either outcome is handled.
        DialogMgr.HideWaiting();

        if (!msg.Success)
        {
            ToastMgr.Show(msg.ErrorStr);
            return;
        }

        // Hides this view before the reward panel opens; the picture name joins a prefix with the
        // item id, so UniqueId 12 gives "couponExc_12", looked up in "ExchangeAtlas".
        Show(false);
        string pic = StringUtils.Contact("couponExc_", mExchangeItem.UniqueId);

        // A single reward entry with count 1 that carries the exchanged item's name.
        PropItem exchangePropItem = new PropItem(EM_RewardType.CommonType, 0, mExchangeItem.Name,
        string.Empty, 1, string.Empty, pic, "ExchangeAtlas");
        List<PropItem> items = new List<PropItem>() { exchangePropItem };

        GetRewardView getRewardView = UIViewManager.Instance.ShowUI<GetRewardView>("Panel_GetReward", false);
        getRewardView.SetReward(items, string.Empty);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            mExchangeItem = CouponExchangeModel.Singleton.CurSelectedExchangeItem;

            // Gold items leave both areas unchanged; phone fee shows only the phone area; physical
            // rewards show only the address area.
            switch (mExchangeItem.ExchangeType)
            {
                case EM_ExchangeType.EM_ExchangeType_Gold:

                    break;
                case EM_ExchangeType.EM_ExchangeType_PhoneFee:
                    {
                        UtilGameObject.SetActiveself(mRef.AddressInputArea, false);
                        UtilGameObject.SetActiveself(mRef.PhoneInputArea, true);
                        break;
                    }
                case EM_ExchangeType.EM_ExchangeType_TrueReward:
                    {
                        UtilGameObject.SetActiveself(mRef.AddressInputArea, true);
                        UtilGameObject.SetActiveself(mRef.PhoneInputArea, false);
                        break;
                    }
            }
        }
        else
        {
            // On deactivation, any field tip that is still open is hidden, and the view is handed
            // to ShowPop.
            UIViewManager.Instance.HideUI<TipView>("Panel_Tip", false);
            UIViewManager.Instance.ShowPop(this);
        }
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            // Close and Cancel both only hide the view; nothing is sent.
            case "Button_Close":
            case "Button_Cancle":
                {
                    Show(false);
                    break;
                }
            case "Button_Exchange":
                {
                    OnClickExchange();
                    break;
                }
        }
    }

    /// <summary>
    /// Registers end-edit handlers so that each field is checked as soon as editing on it ends, not
    /// only on Exchange.
    /// </summary>
    private void InputsAddListener()
    {
        mRef.AddressInput.onEndEdit.AddListener(OnEndEditInputAdress);
        mRef.NameInput.onEndEdit.AddListener(OnEndEditInputName);
        mRef.AddressPhoneInput.onEndEdit.AddListener(OnEndEditInputAdressPhone);
        mRef.PhoneInput.onEndEdit.AddListener(OnEndEditInputPhone);
        mRef.PhoneConfirmInput.onEndEdit.AddListener(OnEndEditInputConfirmPhone);
    }

    private void OnEndEditInputAdress(string value)
    {
        // Reads the field's text rather than the value parameter.
        if (string.IsNullOrEmpty(mRef.AddressInput.text))
        {
            var tipInfo = "地址不能为空";
            // The tip is anchored at the field's placeholder, so it appears over the empty field.
            UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(mRef.AddressInput.placeholder.gameObject, tipInfo);
        }
    }

    private void OnEndEditInputName(string value)
    {
        if (string.IsNullOrEmpty(mRef.NameInput.text))
        {
            var tipInfo = "姓名不能为空";
            UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(mRef.NameInput.placeholder.gameObject, tipInfo);
        }
    }

    private void OnEndEditInputAdressPhone(string value)
    {
        ValidatePhoneNumber(value, true, mRef.AddressPhoneInput.placeholder.gameObject);
    }

    private void OnEndEditInputPhone(string value)
    {
        ValidatePhoneNumber(value, true, mRef.PhoneInput.placeholder.gameObject);
    }

    private void OnEndEditInputConfirmPhone(string value)
    {
        bool ret = VerifyCfmPhone(mRef.PhoneInput.text, value);
    }

    /// <summary>
    /// Checks in order: the phone is valid, then the confirmation is valid, then the two are equal.
    /// It stops at the first failure, so at most one tip appears. Two numbers that each pass the
    /// format check but differ put the tip on the confirmation field and return false.
    /// </summary>
    private bool VerifyCfmPhone(string phone, string cfmPhone)
    {
        var tipInfo = HelperConfig.Get("exchange_phone_error");
        bool isOK = ValidatePhoneNumber(phone, true, mRef.PhoneInput.placeholder.gameObject);
        if (isOK)
        {
            isOK = ValidatePhoneNumber(cfmPhone, true, mRef.PhoneConfirmInput.placeholder.gameObject);
            if (isOK)
            {
                if (phone != cfmPhone)
                {
                    tipInfo = HelperConfig.Get("exchange_phone_error");
                    UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(mRef.PhoneConfirmInput.placeholder.gameObject, tipInfo);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Wraps UserInputValidator and maps its empty and format error codes to tip texts; with
    /// showTip true, any other error code still opens the tip, with an empty string.
    /// </summary>
    private bool ValidatePhoneNumber(string phone, bool showTip, GameObject tipPos)
    {
        UserInputValidator.PhoneNumberErrorCode errorCode;
        bool isOK = UserInputValidator.ValidatePhoneNumber(phone, out errorCode);
        if (!isOK)
        {
            if (showTip)
            {
                string tipInfo = string.Empty;
                switch (errorCode)
                {
                    case UserInputValidator.PhoneNumberErrorCode.PhoneNumberEmpty:
                        tipInfo = "手机号不能为空";
                        break;
                    case UserInputValidator.PhoneNumberErrorCode.PhoneNumberFormatIncorrect:
                        tipInfo = "您输入的手机号格式不正确";
                        break;
                }
                UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(tipPos, tipInfo);
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Checks name, then address phone, then address, returning false with one tip at the first
    /// failure.
    /// </summary>
    private bool VerifyAddressInfos()
    {
        if (string.IsNullOrEmpty(mRef.NameInput.text))
        {
            var tipInfo = "姓名不能为空";
            UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(mRef.NameInput.placeholder.gameObject, tipInfo);
            return false;
        }
        if (!ValidatePhoneNumber(mRef.AddressPhoneInput.text, true, mRef.AddressPhoneInput.placeholder.gameObject))
        {
            return false;
        }
        if (string.IsNullOrEmpty(mRef.AddressInput.text))
        {
            var tipInfo = "地址不能为空";
            UIViewManager.Instance.ShowUI<TipView>("Panel_Tip", false).SetInfo(mRef.AddressInput.placeholder.gameObject, tipInfo);
            return false;
        }

        return true;
    }

    private void OnClickExchange()
    {
        // Any type other than phone fee is checked as a physical reward, against name, phone and
        // address.
        if (mExchangeItem.ExchangeType == EM_ExchangeType.EM_ExchangeType_PhoneFee)
        {
            if (VerifyCfmPhone(mRef.PhoneInput.text, mRef.PhoneConfirmInput.text))
            {
                DoTaskExchange();
            }
        }
        else//实物奖品检测
        {
            if (VerifyAddressInfos())
            {
                DoTaskExchange();
            }
        }
    }

    /// <summary>
    /// The coupon balance is checked again just before sending, so a failed check sends nothing.
    /// </summary>
    private void DoTaskExchange()
    {
        if (!CouponExchangeModel.Singleton.IsCurSelectedExchangeItemCouponEnough)
        {
            ToastMgr.Show("奖券不足");
            return;
        }

        switch (mExchangeItem.ExchangeType)
        {
            case EM_ExchangeType.EM_ExchangeType_Gold:
                break;
            case EM_ExchangeType.EM_ExchangeType_PhoneFee:
                {
                    // The argument order, id then phone, matches the indexes
                    // DoTaskExchangePhoneFee reads; the waiting dialog opens only when the task is
                    // accepted.
                    var isOk = DoTask(TaskType.EXCHANGE_PHONEFEE, mExchangeItem.UniqueId, mRef.PhoneInput.text);
                    if (isOk)
                    {
                        DialogMgr.ShowWaiting();
                    }
                    break;
                }
            case EM_ExchangeType.EM_ExchangeType_TrueReward:
                {
                    // The order id, name, phone, address must match the indexes
                    // DoTaskExchangeRealReward reads.
                    var isOk = DoTask(TaskType.EXCHANGE_REALREWARD, mExchangeItem.UniqueId, mRef.NameInput.text, mRef.AddressPhoneInput.text, mRef.AddressInput.text);
                    if (isOk)
                    {
                        DialogMgr.ShowWaiting();
                    }
                    break;
                }
        }



    }
}
