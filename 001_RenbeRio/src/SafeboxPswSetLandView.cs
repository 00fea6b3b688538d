/*
 * Popup for setting the safe-box password the first time. Widget references come from a
 * SafeboxPswSetRef component on the prefab. Both fields are checked when editing ends. Sure_btn
 * reruns the checks and sends the password through DoTask with a waiting dialog, and the bool
 * result arrives on the SAFEBOX_SET_PSW notify. There are two VerifyPwdFormat overloads. The
 * end-edit and confirm checks use the stricter one, which requires 6 to 14 letters or digits. The
 * first submit check only requires at least 6 characters.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 设置安全箱密码
/// </summary>
public class SafeboxPswSetLandView : ZalnoDex
{
    #region 成员变量
    /// <summary>
    /// Assigned in OnCreate from the prefab, and every field access goes through it.
    /// </summary>
    private SafeboxPswSetRef setRef;
    #endregion

    public SafeboxPswSetLandView(string name)
        : base(name)
    {
    }

    public override void OnCreate()
    {
        Controller = SafeBoxController.Singleton;
        setRef = mPrefab.GetComponent<SafeboxPswSetRef>();

        setRef.Tip.SetText(HelperConfig.Get("safebox_set_password_first"));
        setRef.PwdInputField.onEndEdit.AddListener(OnEndEditSetPwd);
        setRef.SureInputField.onEndEdit.AddListener(OnEndEditSetCfmPwd);
        // OnClose removes this handler, so OnCreate and OnClose must be called in pairs.
        this.AddNotifyHandler<bool>(NotifyType.SAFEBOX_SET_PSW, OnSetPwdResult);
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(true, delegate()
        {
            Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
        });
    }

    public override void OnClose()
    {
        this.DelNotifyHandler<bool>(NotifyType.SAFEBOX_SET_PSW, OnSetPwdResult);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            // Both fields are cleared each time the view opens, so an old attempt is not
            // resubmitted.
            setRef.SureInputField.text = string.Empty;
            setRef.PwdInputField.text = string.Empty;
        }
    }

    public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "Button_Close":
                Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                Show(false);
                break;
            case "Sure_btn":
                OnConfirmSetPwd();
                break;
        }
    }

    void OnConfirmSetPwd()
    {
        string pwd = setRef.PwdInputField.text;
        // This first check uses the loose overload, but the confirm check below requires equality
        // and the strict format. For example, "abc_defg" in both fields passes here and then fails
        // on the confirm field with password_format_error.
        if (!VerifyCurPwd(pwd))
        {
            return;
        }
        string cfmpwd = setRef.SureInputField.text;
        if (!VerifyCfmPwd(pwd, cfmpwd))
        {
            return;
        }
        DebugLog.Log("safeBoxView OnConfirmSetPwd");
        // The raw password string is passed, not a hashtable as in the modify view.
        if (DoTask(TaskType.SAFEBOX_SET_PSW, pwd))
        {
            DialogMgr.ShowWaiting(10, OnQuestTimeOut);
        }
    }

    private void OnQuestTimeOut()
    {
        ToastMgr.Show(HelperConfig.Get("common_hint_network_timeout"), 0.2f, 20, 2);
    }

    void OnEndEditSetPwd(string value)
    {
        // Empty input is skipped, so leaving this field blank shows no tip. The confirm field has
        // no such guard and reports empty input.
        if (!string.IsNullOrEmpty(setRef.PwdInputField.text))
        {
            bool ret = VerifySetPwd(setRef.PwdInputField.text);
        }
    }

    void OnEndEditSetCfmPwd(string value)
    {
        // The confirm value is compared against whatever the password field currently holds, even
        // if that field was just cleared.
        bool ret = VerifyCfmPwd(setRef.PwdInputField.text, value);
    }

    void OnSetPwdResult(bool isSuccess)
    {
        DialogMgr.HideWaiting();
        // The waiting dialog is hidden before the visibility check, so it closes even if the view
        // was already hidden.
        if (!IsShowing()) { return; }
        if (isSuccess)
        {
            ToastMgr.Show(HelperConfig.Get("safebox_set_password_success"), 0.2f, 20, 2);
            Show(false);
            DialogMgr.HideWaiting();
        }
        else
            ToastMgr.Show(HelperConfig.Get("safebox_set_password_fail"), 0.2f, 20, 2);
    }

    /// <summary>
    /// 验证当前密码
    /// </summary>
    bool VerifyCurPwd(string psw)
    {
        string err = string.Empty;
        bool ret = VerifyPwdFormat(psw, out err);
        if (!ret)
        {
            Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(setRef.PwdInputField.placeholder.gameObject, err);
            setRef.PwdInputField.text = string.Empty;
            return false;
        }
        return true;
    }

    /// <summary>
    /// 验证设置的新密码
    /// </summary>
    bool VerifySetPwd(string newPwd)
    {
        string err = string.Empty;
        bool ret = VerifyPwdFormat(newPwd, 6, 14, out err);
        if (!ret)
        {
            Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(setRef.PwdInputField.placeholder.gameObject, err);
            setRef.PwdInputField.text = string.Empty;
            return false;
        }
        return true;
    }

    /// <summary>
    /// 验证确认密码
    /// </summary>
    bool VerifyCfmPwd(string newPwd, string cfmPwd)
    {
        string err = string.Empty;
        bool ret = VerifyPwdFormat(cfmPwd, 6, 14, out err);
        if (!ret)
        {
            Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(setRef.SureInputField.placeholder.gameObject, err);
            setRef.SureInputField.text = string.Empty;
            return false;
        }
        if (cfmPwd != newPwd)
        {
            err = HelperConfig.Get("password_verify_confirm_differ");
            Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(setRef.SureInputField.placeholder.gameObject, err);
            setRef.SureInputField.text = string.Empty;
            return false;
        }
        return true;
    }

    /// <summary>
    /// This overload only enforces a minimum of 6 characters, with no maximum or pattern check.
    /// </summary>
    bool VerifyPwdFormat(string pwd, out string errStr)
    {
        errStr = string.Empty;
        if (string.IsNullOrEmpty(pwd))
        {
            errStr = HelperConfig.Get("password_verify_empty");
            return false;
        }
        if (pwd.Length < 6)
        {
            errStr = HelperConfig.Get("password_verify_format_minSix");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Length within [minLength, maxLength] is checked before the pattern, so an out-of-range
    /// password gets the minSix text even if it also contains symbols. For example, "ab!" gets
    /// minSix, while "abcdef!" gets password_format_error.
    /// </summary>
    bool VerifyPwdFormat(string pwd, int minLength, int maxLength, out string errStr)
    {
        errStr = string.Empty;
        if (string.IsNullOrEmpty(pwd))
        {
            errStr = HelperConfig.Get("password_verify_empty");
            return false;
        }
        // Only ASCII letters and digits are allowed. The * would accept an empty string, but empty
        // input has already been rejected above.
        string pattern = "^[a-zA-Z0-9]*$";
        if (pwd.Length >= minLength && pwd.Length <= maxLength)
        {
            if (Regex.IsMatch(pwd, pattern))
            {
                return true;
            }
            else
            {
                errStr = HelperConfig.Get("password_format_error");
                return false;
            }
        }

        errStr = HelperConfig.Get("password_verify_format_minSix");
        return false;
    }
}
