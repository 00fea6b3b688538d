/*
 * Runs the phone-binding dialog. The get-code button checks for an 11-digit number and sends a
 * get-code bind request. The confirm button sends the number and code unless the phone is already
 * bound. Replies come in as BIND_PHONE notifications, and OnBindPhoneResult reads the flags in
 * byOP: a bind closes the dialog, and a verify-code reply locks the get-code button behind a
 * 60-second "Time" countdown. UpdateUI unlocks the button and kills that countdown; it runs on
 * activation and when the countdown ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using System.Text.RegularExpressions;
using Eldeto.Common;

public class JYBindPhoneView : BaseView
{
    private const EM_BIND_TYPE BIND_TYPE_GET_CODE_REQ = (EM_BIND_TYPE)67;
    private const EM_BIND_TYPE BIND_TYPE_CONFIRM_REQ = (EM_BIND_TYPE)130;

    private BindPhoneRef mRef;
    private ButtonEnableEffect beffect;
    /// <summary>
    /// Seconds shown on the get-code label; UpdateUI resets it to 60 and each countdown tick lowers
    /// it.
    /// </summary>
    private int number = 60;

    public JYBindPhoneView(string name)
        : base(name)
    {
    }

    public override void OnCreate()
    {
        Controller = JYBindPhoneController.Singleton;
        mRef = mPrefab.GetComponent<BindPhoneRef>();
        beffect = mRef.GetCode_btn.GetComponent<ButtonEnableEffect>();

        mRef.GetCode_btn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(
                BuryingID.EM_ModuleId.USER_INFO, 
                BuryingID.EM_ViewId.BINDPHONE,
                BuryingID.EM_ButtonId.BINDPHONE_get_code, "");

            // Empty and malformed numbers are rejected with a toast before any request is sent.
            if (string.IsNullOrEmpty(mRef.Input_phone.text))
            {
                ToastMgr.Show("请输入手机号");
                return;
            }
            if (!IsNumber(mRef.Input_phone.text))
            {
                ToastMgr.Show("手机格式不正确，请重新输入");
                return;
            }
            DebugLog.LogWar("请求发送验证码到手机" + mRef.Input_phone.text);
            CommModule.SendBindMobileReq(mRef.Input_phone.text, string.Empty, string.Empty, BIND_TYPE_GET_CODE_REQ);
        });

        mRef.Sure_btn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(
                BuryingID.EM_ModuleId.USER_INFO, 
                BuryingID.EM_ViewId.BINDPHONE,
                BuryingID.EM_ButtonId.BINDPHONE_send, "");

            if (string.IsNullOrEmpty(mRef.Input_phone.text) || string.IsNullOrEmpty(mRef.Input_code.text))
            {
                ToastMgr.Show("手机号或验证码不能为空");
                return;
            }

            // An already bound account is stopped here before the code is sent.
            if (PermanentModel.SelfInfo.IsBindMobile)
            {
                ToastMgr.Show("已经绑定手机号，请不要重复绑定");
                return;
            }

            if (IsNumber(mRef.Input_phone.text))
            {
                //先验证验证码
                CommModule.SendBindMobileReq(mRef.Input_phone.text, string.Empty, mRef.Input_code.text, BIND_TYPE_CONFIRM_REQ);                
            }
            else
            {
                ToastMgr.Show("手机格式不正确，请重新输入");
            }
        });

        AddNotifyHandler<WPServer_Bind_Mobile_Resp>(NotifyType.BIND_PHONE, OnBindPhoneResult);
    }

    private bool IsNumber(string s)
    {
        if (string.IsNullOrEmpty(s)) return false;

        // Needs exactly 11 ASCII digits, so a 10-digit or spaced string fails.
        Regex reg = new Regex(@"^[0-9]{11}$");
        return reg.IsMatch(s);
    }

    public override void OnClose()
    {
        base.OnClose();

        DelNotifyHandler<WPServer_Bind_Mobile_Resp>(NotifyType.BIND_PHONE, OnBindPhoneResult);
    }

    void UpdateUI()
    {
        mRef.Text_getCode.text = "获取验证码";
        mRef.GetCode_btn.interactable = true;
        beffect.SetInteractable(true);
        number = 60;
        // Kills countdowns by the "Time" flag, which JYAvatarFrameView's Use-button countdown also
        // passes.
        HelperCountdown.KillByFlag("Time");
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            UpdateUI();
            // Activation clears both inputs after resetting the button.
            mRef.Input_phone.text = string.Empty;
            mRef.Input_code.text = string.Empty;
        }
        else
        {
            // Stops the countdown before returning to the pop view, so the label is no longer
            // updated while hidden.
            HelperCountdown.KillByFlag("Time");
            Singleton<UIViewManager>.Instance.ShowPop(this);
        }
    }

    void OnBindPhoneResult(WPServer_Bind_Mobile_Resp msg)
    {
        if (msg.Success)
        {
            // The two flags are checked separately, so a reply carrying both closes the dialog and
            // starts the countdown.
            if (HelperFlag.flag_contain(msg.byOP, (Byte)EM_BIND_TYPE.enBind))
            {
                ToastMgr.Show("绑定手机号成功");
                Show(false);
            }
            if (HelperFlag.flag_contain(msg.byOP, (Byte)EM_BIND_TYPE.enGetVerifyCode))
            {
                mRef.GetCode_btn.interactable = false;
                beffect.SetInteractable(false);
                HelperCountdown.Begin(60, "Time", 
                    null,
                    (sec) =>
                {
                    // Writes the value before lowering it, so the first tick after a reset shows
                    // "60S".
                    mRef.Text_getCode.text = (number) + "S";
                    --number;
                },
                    () =>
                {
                    UpdateUI();
                });
            }
        }
        else
        {
            // A failed reply shows the server's ResultInfo text as-is.
            ToastMgr.Show(msg.ResultInfo);
        }
    }

    public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                CommonManager.ButtonBuryingClickAccount(
                    BuryingID.EM_ModuleId.USER_INFO,
                    BuryingID.EM_ViewId.BINDPHONE,
                    BuryingID.EM_ButtonId.BINDPHONE_close_bindphone, "");

                Show(false);
                break;
        }
    }
    
    public override void OnDestroy()
    {
        base.OnDestroy();
        HelperCountdown.KillByFlag("Time");  
    }

    void OnBindPhone(NotifyType type)
    {
    }
}
