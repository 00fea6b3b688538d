/*
 * Collects a real name and an ID-card number, checks both locally, and sends them to the server
 * with the address from Network.player.ipAddress. JYRealNameController turns the
 * JSON_REALNAME_RESP network message into a REAL_NAME_RESULT notification. JYRealNameView receives
 * that notification in OnRealNameResult, hides the waiting dialog and closes itself on success.
 * The view registers its handler and the submit listener in OnCreate and removes the handler in
 * OnClose. Each activation empties both input fields.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

/// <summary>
/// Prefab component that exposes the view's widgets; Tip is bound through the "Text_tip" inspector
/// name.
/// </summary>
public class JYRealNameRef : MonoInject
{
    public InputField RealNameInputField;
    public InputField IdCardInputField;
    public Button SubmitBtn;
    [InspectorName("Text_tip")]
    public GameObject Tip;
}

public class JYRealNameController : ModuleController
{
    public static readonly JYRealNameController Singleton = new JYRealNameController();
    
    /// <summary>
    /// The single instance subscribes to the network message once, at construction, so the listener
    /// lasts as long as the singleton.
    /// </summary>
    private JYRealNameController() :
        base()
    {
        this.AddListener<Json_RealNameResp>(NetMsgType.JSON_REALNAME_RESP, OnRealNameResp);
    }

    private void OnRealNameResp(Json_RealNameResp msg)
    {
        this.Notify(NotifyType.REAL_NAME_RESULT, msg);
    }
}

public class JYRealNameView : BaseView
{
    public JYRealNameRef mRef;
    public JYRealNameView(string name) : base(name)
    {
        mRef = mPrefab.GetComponent<JYRealNameRef>();
        Controller = JYRealNameController.Singleton;
    }

    public override void OnCreate()
    {
        base.OnCreate();
        this.AddNotifyHandler<Json_RealNameResp>(NotifyType.REAL_NAME_RESULT, OnRealNameResult);
        this.mRef.RealNameInputField.onValueChanged.AddListener((string txt) =>
        {
            // While typing, the real-name input is limited to 8 bytes.
            UserInputValidator.ValidateInputMaxByte(txt, this.mRef.RealNameInputField, 8);
        });

        this.mRef.SubmitBtn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.REALNAME, BuryingID.EM_ButtonId.REALNAME_click_submit, string.Empty);
            string error = string.Empty;
            // The name is validated before the ID card, so only the message from the first failing
            // validator is shown.
            bool r = UserInputValidator.ValidateRealName(mRef.RealNameInputField.text, out error);
            if (!r)
            {
                ToastMgr.Show(error);
                return;
            }
            if (!UserInputValidator.ValidateIdentification(mRef.IdCardInputField.text, out error))
            {
                ToastMgr.Show(error);
                return;
            }
            String realName = mRef.RealNameInputField.text;
            String idCard = mRef.IdCardInputField.text;
            CommModule.RealNameReq(realName, idCard, Network.player.ipAddress);
            // The 8-second waiting dialog stays up until OnRealNameResult hides it.
            DialogMgr.ShowWaiting(8f, null, true);
        });

        // The tip shows only when debug info exists and NeedAuthenBeforeRecharge is true; when
        // DebugInfo is null, the tip is hidden.
        if (PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.NeedAuthenBeforeRecharge == true)
            UtilGameObject.SetActiveself(mRef.Tip, true);
        else
            UtilGameObject.SetActiveself(mRef.Tip, false);
    }

    public override void OnActive(bool v)
    {
        base.OnActive(v);
        if (v)
            ClearTxt();
        else
            Singleton<UIViewManager>.Instance.ShowPop(this);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey();
    }

    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.REALNAME, BuryingID.EM_ButtonId.REALNAME_click_close, string.Empty);
                Show(false);
                break;
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        this.DelNotifyHandler<Json_RealNameResp>(NotifyType.REAL_NAME_RESULT, OnRealNameResult);
    }

    private void OnRealNameResult(Json_RealNameResp msg)
    {
        DialogMgr.HideWaiting();
        // The waiting dialog is cleared first, so a reply that arrives after the view has closed
        // still dismisses it.
        if (!IsShowing())
            return;

        if (msg.Success)
        {
            ToastMgr.Show(HelperConfig.Get("authentication_success"));
            Show(false);
        }
        else
        {
            ToastMgr.Show(msg.errorStr);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    private void ClearTxt()
    {
        // Both fields are emptied on every activation, so values from an earlier attempt do not
        // show up again.
        mRef.IdCardInputField.text = string.Empty;
        mRef.RealNameInputField.text = string.Empty;
    }
}
