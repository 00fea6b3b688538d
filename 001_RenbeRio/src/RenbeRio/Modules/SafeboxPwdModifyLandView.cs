/*
 * Popup form for changing the safe-box password. OnCreate shows the Modify panel, hides the Set
 * panel and binds three input fields. It also hooks end-edit validators and a SAFEBOX_MODIFY_PSW
 * notify handler, and OnClose removes that handler. Each field is checked when editing ends. The
 * confirm button reruns all checks in order, sends the old and new passwords through DoTask and
 * shows a waiting dialog. The server reply reaches OnModifyPwdResult, which hides the waiting
 * dialog and shows a toast.
 */
using RenbeRio.Helper;
using Eldeto.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class SafeBoxPwdModifyLandView : ZalnoDex
    {
        #region 成员变量
        /// <summary>
        /// These three fields are bound in OnCreate. Every validator reads or clears them, so
        /// OnCreate must run before any listener fires.
        /// </summary>
        private InputField mCurPwdInputField;
        private InputField mNewPwdInputField;
        private InputField mCfmPwdInputField;
        private Text Tip;
        #endregion

        public SafeBoxPwdModifyLandView(string name)
            : base(name)
        {

        }

        public override void OnCreate()
        {
            Controller = SafeBoxController.Singleton;
            // The Modify and Set forms share the Content node, so this view turns Set off and
            // shows only the modify form.
            FindChild("Content/Modify").SetActive(true);
            FindChild("Content/Set").SetActive(false);
            mCurPwdInputField = this.FindChild<InputField>("Content/Modify/OldPassword/Input_Password");
            mNewPwdInputField = this.FindChild<InputField>("Content/Modify/NewPassword/Input_Password");
            mCfmPwdInputField = this.FindChild<InputField>("Content/Modify/ConfirmPassword/Input_Password");
            Tip = this.FindChild<Text>("Content/Modify/Text_Tip");
            Tip.SetText(HelperConfig.Get("safebox_find_password"));
            // The end-edit listeners give feedback for each field before confirm is pressed. Each
            // one clears its own field on failure.
            mCurPwdInputField.onEndEdit.AddListener(OnEndEditCurPwd);
            mNewPwdInputField.onEndEdit.AddListener(OnEndEditNewPwd);
            mCfmPwdInputField.onEndEdit.AddListener(OnEndEditCfmPwd);
            this.AddNotifyHandler<EM_SAFEBOX_PSW_STATE>(NotifyType.SAFEBOX_MODIFY_PSW, OnModifyPwdResult);
        }

        protected override void RegistEscapeKey()
        {
            // The escape callback also hides the shared Panel_Tip, so a validation tip does not
            // stay on screen once this popup is dismissed.
            RegisterEscapeKey(true, delegate()
            {
                Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
            });
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<EM_SAFEBOX_PSW_STATE>(NotifyType.SAFEBOX_MODIFY_PSW, OnModifyPwdResult);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Opening the view clears all three fields, so text from an earlier attempt does
                // not carry over.
                mCurPwdInputField.text = string.Empty;
                mNewPwdInputField.text = string.Empty;
                mCfmPwdInputField.text = string.Empty;
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }

        public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    // The tip is hidden before closing because Panel_Tip is a separate view and
                    // would otherwise stay visible.
                    Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                    Show(false);
                    break;
           
                case "Button_Confirm":
                    OnConfirmModifyPwd();
                    break;
            }
        }

        /// <summary>
        /// 确认修改密码
        /// </summary>
        void OnConfirmModifyPwd()
        {
            // Checks run in order and stop at the first failure, and each one clears only its own
            // field. For example, an old password "abc" fails the length check, so the new and
            // confirm fields are left untouched.
            string oldPwd = mCurPwdInputField.text;
            if (!VerifyCurPwd(oldPwd)) return;
            string newPwd = mNewPwdInputField.text;
            if (!VerifyNewPwd(oldPwd, newPwd)) return;
            string cfmPwd = mCfmPwdInputField.text;
            if (!VerifyCfmPwd(newPwd, cfmPwd)) return;
            // The array lists each key and then its value, using the TSafeBox key constants.
            Hashtable data = HelperHashTable.Hash(new object[]
			{ 
				TSafeBox.Key_ModifyPwd_OldPwd, 
				oldPwd,
                TSafeBox.Key_ModifyPwd_NewPwd,
				newPwd
			});
            DebugLog.Log("safeBoxView OnConfirmModifyPwd:" + data);
            // The waiting dialog appears only if DoTask accepts the request. OnQuestTimeOut is
            // handed to it together with the 10 passed in, and shows a network-timeout toast.
            if (DoTask(TaskType.SAFEBOX_MODIFY_PSW, data))
            {
                DialogMgr.ShowWaiting(10, OnQuestTimeOut);
            }
        }

        private void OnQuestTimeOut()
        {
            ToastMgr.Show(HelperConfig.Get("common_hint_network_timeout"), 0.2f, 20, 2);
        }

   
        void OnEndEditCurPwd(string value)
        {
            // Only the side effects matter here: on failure a tip appears and the field is
            // cleared.
            bool ret = VerifyCurPwd(value);
        }

        /// <summary>
        /// 新密码监听
        /// </summary>
        void OnEndEditNewPwd(string value)
        {
            // Confirm is rechecked when it holds text so that a mismatch is caught after the new
            // password changes. For example, changing new from abcdef1 to abcdef2 clears a confirm
            // field that still holds abcdef1.
            bool ret = VerifyNewPwd(mCurPwdInputField.text, value);
            if (!string.IsNullOrEmpty(mCfmPwdInputField.text))
            {
                OnEndEditCfmPwd(mCfmPwdInputField.text);
            }
        }

        /// <summary>
        /// 确认密码修改监听
        /// </summary>
        void OnEndEditCfmPwd(string value)
        {
            bool ret = VerifyCfmPwd(mNewPwdInputField.text, value);
        }

        /// <summary>
        /// With reset set, both the Valid and Invalid children are hidden. Otherwise exactly one of
        /// them is shown, according to isValid.
        /// </summary>
        void SetValidState(Transform validState, bool isValid, bool reset = false)
        {
            if (reset)
            {
                validState.Find("Valid").gameObject.SetActive(false);
                validState.Find("Invalid").gameObject.SetActive(false);
                return;
            }
            validState.Find("Valid").gameObject.SetActive(isValid);
            validState.Find("Invalid").gameObject.SetActive(!isValid);
        }

        /// <summary>
        /// 修改密码返回结果
        /// </summary>
        void OnModifyPwdResult(EM_SAFEBOX_PSW_STATE result)
        {
            // The waiting dialog is hidden before the visibility check, so it goes away even if
            // the view closed meanwhile. A toast is shown only while the view is visible.
            DialogMgr.HideWaiting();
            if (!IsShowing()) { return; }
            string tip = string.Empty;
            switch (result)
            {
                // On success the popup closes and the method returns early, skipping the shared
                // toast at the end.
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_SUCCESS:
                    tip = HelperConfig.Get("safebox_change_password_success");
                    ToastMgr.Show(tip, 0.2f, 20, 2);
                    Show(false);
                    return;
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_INGS:

                    tip = HelperConfig.Get("safebox_change_password_fail_inGame");
                    break;
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_OLD:
                    tip = HelperConfig.Get("safebox_change_password_fail_oldWrong");
                    break;
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_NEW_MIN_SIX:
                    tip = HelperConfig.Get("safebox_change_password_fail_newMin");
                    break;
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_NETBUSY:
                    tip = HelperConfig.Get("safebox_change_password_fail_netBusy");
                    break;
                // Any result not listed above gets the generic failure text.
                default:
                    tip = HelperConfig.Get("safebox_change_password_fail");
                    break;
            }
            ToastMgr.Show(tip, 0.2f, 20, 2);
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
                // The tip is anchored to the field's placeholder object, so it appears beside the
                // field that failed.
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(mCurPwdInputField.placeholder.gameObject, err);
                mCurPwdInputField.text = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证新密码
        /// </summary>
        bool VerifyNewPwd(string curPwd, string newPwd)
        {
            string err = string.Empty;
            bool ret = VerifyPwdFormat(newPwd, out err);
            if (!ret)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(mNewPwdInputField.placeholder.gameObject, err);
                mNewPwdInputField.text = string.Empty;
                return false;
            }
            // This comparison runs only after the format passes, so "same as old" is reported only
            // for a password of valid length.
            if (curPwd == newPwd)
            {
                err = HelperConfig.Get("password_verify_old_new_same");
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(mNewPwdInputField.placeholder.gameObject, err);
                mNewPwdInputField.text = string.Empty;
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
            bool ret = VerifyPwdFormat(cfmPwd, out err);
            if (!ret)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(mCfmPwdInputField.placeholder.gameObject, err);
                mCfmPwdInputField.text = string.Empty;
                return false;
            }
            // Exact, case-sensitive comparison: "Abcdef" and "abcdef" count as different.
            if (cfmPwd != newPwd)
            {
                err = HelperConfig.Get("password_verify_confirm_differ");
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(mCfmPwdInputField.placeholder.gameObject, err);
                mCfmPwdInputField.text = string.Empty;
                return false;
            }
            return true;
        }

        bool VerifyPwdFormat(string pwd, out string errStr)
        {
            errStr = string.Empty;
            if (string.IsNullOrEmpty(pwd))
            {
                errStr = HelperConfig.Get("password_verify_empty");
                return false;
            }
            // The check accepts 6 to 14 characters inclusive and allows any characters. Both 5 and
            // 15 characters fail with the same minSix text.
            if (pwd.Length < 6 || pwd.Length > 14)
            {
                errStr = HelperConfig.Get("password_verify_format_minSix");
                return false;
            }
            
            return true;
        }
    }
}
