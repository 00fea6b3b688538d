/*
 * Runs the account-and-password login form. Each activation resets the account type to Id, then
 * LoginViewInit asks LoginModel whether saved records exist and shows either a blank input form or
 * the saved-account dropdown, prefilling both fields from the first record or from TLogin's
 * default account. Field edits and the login click go through UserInputValidator. A valid click
 * copies the credentials into TLogin.LoginInfos and the default account, then either hands off to
 * JYAutoLoginView in the Loading scene or runs the LOGIN task directly. mId, mPassword,
 * mCurLoginAccountType and mShowingAccountRecord are shared by every handler and must match the
 * visible mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenbeRio.Helper;
using UnityEngine.UI;
using Eldeto.Common;
using UnityEngine.EventSystems;

namespace RenbeRio.Modules
{
    public class JYAccountLoginView : ZalnoDex
    {
        /// <summary>
        /// Taken from the prefab in OnCreate; every other method reaches the UI through it, so it
        /// must be set before any of them runs.
        /// </summary>
        private LoginViewPanel mPanel;
        /// <summary>
        /// Maps each saved UserId to its dropdown option and is cleared and rebuilt together with
        /// the dropdown options. It is only created when OnCreate passes the third-party channel
        /// check.
        /// </summary>
        private Dictionary<string, CustomDropdown.CustomOptionData> mDropDownDatas;

        /// <summary>
        /// Credentials staged for login: filled from records or the default account, replaced by
        /// valid end-edit values, and overwritten from the field text when Login is clicked.
        /// </summary>
        private string mId;
        private string mPassword;
        /// <summary>
        /// Selects which record list, validator, input format and TLogin field apply: Id means an
        /// integer entry of at most 10 characters, Name means free text.
        /// </summary>
        private EM_LoginAccountType mCurLoginAccountType = EM_LoginAccountType.Id;
        /// <summary>
        /// True while the saved-account dropdown is shown; Button_Switch reads it to decide which
        /// mode to switch to, and deactivation sets it back to true.
        /// </summary>
        private bool mShowingAccountRecord = true;

        public JYAccountLoginView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            // Binds this view to LoginController and starts its messenger before the panel is
            // looked up.
            Controller = LoginController.Singleton;
            StartMessenger();

            mPanel = mPrefab.GetComponent<LoginViewPanel>();

            // On third-party channels the return skips the dropdown map and all listener hookups,
            // so neither the dropdown nor end-edit validation is wired here.
            if (UtilPartUrl.IsThirdChannel)
            {
                return;
            }

            mDropDownDatas = new Dictionary<string, CustomDropdown.CustomOptionData>();
            // Picking a dropdown row copies that record into both fields and into mId/mPassword
            // through OnAccountRecordSelect.
            mPanel.RecorDropdown.onValueChanged.AddListener(OnAccountRecordSelect);
            // End-edit handlers validate each field on its own and keep only values that pass.
            mPanel.IdInputField.onEndEdit.AddListener(OnIdInputEndEdit);
            mPanel.PswInputField.onEndEdit.AddListener(OnPswInputEndEdit);
            RegisterDeleteItemCallBack();
        }

        protected override void RegistEscapeKey()
        {
            // Escape hides this view through Show(false).
            RegisterEscapeKey(false, delegate { Show(false); });
        }

        public override void OnClose()
        {
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Every activation forces the Id account type in the shared LoginModel and locally
                // before LoginViewInit builds the form.
                LoginModel.Singleton.LoginAccountType = EM_LoginAccountType.Id;
                mCurLoginAccountType = LoginModel.Singleton.LoginAccountType;
                LoginViewInit();
            }
            else
            {
                mShowingAccountRecord = true;
            }
        }

        private void RegisterDeleteItemCallBack()
        {
            // The dropdown calls DeleteItem to remove a single row. OnDeleteAllItem is routed to
            // LoginViewInit, which rebuilds the form in whatever mode LoginModel now reports for
            // the current type.
            mPanel.RecorDropdown.OnDeleteItemCallBack = DeleteItem;
            mPanel.RecorDropdown.OnDeleteAllItem = LoginViewInit;
        }

        private void InitAccountRecordsDropDown()
        {
            // Dropdown mode: shows the record list and its arrow and sets the mode flag before the
            // fields are filled.
            mPanel.AccountRecord.SetActive(true);
            mPanel.Arrow.SetActive(true);
            mShowingAccountRecord = true;

            #region 输入框类型

            // Id accounts accept integers only, capped at 10 characters; Name accounts accept
            // standard text with characterLimit 0, which Unity's InputField treats as no limit.
            switch (mCurLoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    mPanel.IdInputField.contentType = InputField.ContentType.Standard;
                    mPanel.IdInputField.characterLimit = 0;
                    break;
                case EM_LoginAccountType.Id:
                    mPanel.IdInputField.contentType = InputField.ContentType.IntegerNumber;
                    mPanel.IdInputField.characterLimit = 10;
                    break;
            }

            #endregion

            // Rebuilds the options and selects row 0, which already writes the first record into
            // the fields and into mId/mPassword.
            IniRecordDropdownItemData();

            // The first saved record for this account type is the starting pair.
            mId = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][0].UserId;
            mPassword = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][0].UserPassword;

            // A stored default account overrides that pair, so the account last submitted from
            // OnClickLogin (or promoted by DeleteItem) is prefilled even when it is not at index
            // 0.
            if (TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].HasAccount)
            {
                mId = TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Account;
                mPassword = TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Password;
            }

            mPanel.IdInputField.text = mId;
            mPanel.PswInputField.text = mPassword;

            // The prefilled pair is checked with showErrorTip false, so no tip appears while the
            // form opens.
            if (!string.IsNullOrEmpty(mId))
            {
                ValidateLogin(mId, mPassword, false);
            }
        }

        private void OnAccountRecordSelect(int index)
        {
            // With no records there is nothing to copy. Otherwise the index comes from the
            // dropdown, whose options IniRecordDropdownItemData builds one-to-one from this same
            // list, so the positions match.
            if (LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType].Count <= 0)
            {
                return;
            }

            mPanel.IdInputField.text = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][index].UserId;
            mPanel.PswInputField.text = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][index].UserPassword;

            mId = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][index].UserId;
            mPassword = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][index].UserPassword;
        }

        private void IniRecordDropdownItemData()
        {
            // Both the UI options and the lookup map are emptied so that entries from earlier
            // builds don't pile up.
            mPanel.RecorDropdown.options.Clear();
            mDropDownDatas.Clear();
            // If reading the records throws, the error is logged and the loop stops, leaving the
            // options added up to that point.
            try
            {
                List<LoginModel.AccountInfo> userAccounts = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType];
                for (int i = 0; i < userAccounts.Count; i++)
                {
                    var itemData = new CustomDropdown.CustomOptionData(userAccounts[i].UserId);
                    // The indexer keeps one map entry per UserId: a duplicate id overwrites the
                    // map entry but still adds a second dropdown row.
                    mDropDownDatas[userAccounts[i].UserId] = itemData;
                    mPanel.RecorDropdown.options.Add(itemData);
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException("IniRecordDropdownItemData error", ex);
            }

            // Selects row 0, sets the caption text directly, then mirrors that record into the
            // fields with OnAccountRecordSelect(0).
            mPanel.RecorDropdown.value = 0;
            mPanel.RecorDropdown.captionText.text = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][0].UserId;
            OnAccountRecordSelect(0);
        }

        //通过点击下拉框物体，删除账号记录与UI上的下拉项
        private bool DeleteItem(int index)
        {
            // Returns false and leaves the records untouched when the index is out of range or the
            // row text is empty. The row text is the UserId that serves as the record key.
            var itemsOption = mPanel.RecorDropdown.options;
            if (index < 0 || index >= itemsOption.Count) 
            {
                DebugLog.LogErr("DeleteItem Fail(index is out of range): index = {0}, item count = {1}",index, itemsOption.Count);
                return false;
            }

            var deleteAccount = itemsOption[index].text;
            if (string.IsNullOrEmpty(deleteAccount))
            {
                DebugLog.LogErr("DeleteItem Fail(deleteAccount is empty): index = {0}", index);
                return false;
            }

            // RemoveAccountInfo reports whether a record matched; after removal, the view type
            // LoginModel reports decides how the form reacts.
            bool isDelete = LoginModel.Singleton.RemoveAccountInfo(mCurLoginAccountType, deleteAccount);
            if (isDelete)
            {
                DebugLog.Log("DeleteItem Success: index = {0}, account ={1}", index, deleteAccount);
                switch (LoginModel.Singleton.LoginViewTypes[mCurLoginAccountType])
                {
                    // No records remain: empty the dropdown and the map, blank the default
                    // account, and zero the remembered user name or id for this account type.
                    case EM_LoginViewType.NoAccoutRecord:
                        mPanel.RecorDropdown.options.Clear();
                        mDropDownDatas.Clear();
                        TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Update(string.Empty, string.Empty);
                        switch (mCurLoginAccountType)
                        {
                            case EM_LoginAccountType.Name:
                                TSingleton<TLogin>.Singleton.LoginInfos.UserName = string.Empty;
                                break;
                            case EM_LoginAccountType.Id:
                                TSingleton<TLogin>.Singleton.LoginInfos.UserId = 0;
                                break;
                        }
                        break;
                    // Records remain: rebuild the dropdown from the shorter list and make its new
                    // first entry the default account. Example: deleting row 0 of [a, b, c] leaves
                    // [b, c], so b becomes both the selection and the default.
                    case EM_LoginViewType.ChangeAccount:
                        IniRecordDropdownItemData();
                        string deleteId = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][0].UserId;
                        string deletePwd = LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType][0].UserPassword;
                        TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Update(deleteId, deletePwd);
                        break;
                }
            }
            else
            {
                DebugLog.LogErr("DeleteItem Fail(can't find deleteAccount): index = {0}, account ={1}", index, deleteAccount);
            }
            return isDelete;
        }

        private void InitAccountInput()
        {
            // Input mode: the staged credentials are cleared first, so only a stored default
            // account can prefill the blank form.
            mPanel.AccountRecord.SetActive(false);
            mPanel.Arrow.SetActive(false);

            mId = string.Empty;
            mPassword = string.Empty;
            mShowingAccountRecord = false;

            #region 输入框类型
            // Same per-type input format as dropdown mode, plus a placeholder prompt that matches
            // the expected kind of account.
            switch (mCurLoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    mPanel.IdInputField.contentType = InputField.ContentType.Standard;
                    mPanel.IdInputField.characterLimit = 0;
                    mPanel.IdInputField.placeholder.GetComponent<Text>().text = "请输入用户名";
                    break;
                case EM_LoginAccountType.Id:
                    mPanel.IdInputField.contentType = InputField.ContentType.IntegerNumber;
                    mPanel.IdInputField.characterLimit = 10;
                    mPanel.IdInputField.placeholder.GetComponent<Text>().text = "请输入游戏ID";
                    break;
            }
            #endregion

            // A default account, if one exists, still prefills the fields in input mode and is
            // then checked without a tip.
            if (TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].HasAccount)
            {
                mId = TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Account;
                mPassword = TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Password;
            }

            mPanel.IdInputField.text = mId;
            mPanel.PswInputField.text = mPassword;
            if (!string.IsNullOrEmpty(mId))
            {
                ValidateLogin(mId, mPassword, false);
            }
        }

        /// <summary>
        /// Name and Id accounts use different validators. For any other type, result stays false
        /// and err stays empty, so nothing is stored and no tip appears.
        /// </summary>
        private void OnIdInputEndEdit(string id)
        {
            string err = string.Empty;
            bool result = false;

            #region 验证类型
            switch (mCurLoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    result = UserInputValidator.ValidateAccount(id, out err, false, false);
                    break;
                case EM_LoginAccountType.Id:
                    result = UserInputValidator.ValidateIdAccount(id, out err, false, false);
                    break;
            }
            #endregion

            // Only a valid entry replaces mId. An invalid one leaves the earlier value staged, but
            // OnClickLogin reads the field text again in any case.
            if (result)
            {
                mId = id;
            }

            // The tip depends on err, not on result: any non-empty message opens the shared tip
            // panel anchored to the ID field's placeholder.
            if (!string.IsNullOrEmpty(err))
            {
                var view = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");

                view.SetInfo(mPanel.IdInputField.placeholder.gameObject, err);
            }
        }

        private void OnPswInputEndEdit(string password)
        {
            string err;
            // The password follows the same pattern as the ID field: the value is stored only when
            // valid, and a tip is shown whenever an error message comes back.
            bool result = UserInputValidator.ValidatePassword(password, out err, false, false);
            if (result)
            {
                mPassword = password;
            }

            if (!string.IsNullOrEmpty(err))
            {
                var view = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");

                view.SetInfo(mPanel.PswInputField.placeholder.gameObject, err);
            }
        }

        /// <summary>
        /// 验证登陆账号密码格式
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="showErrorTip">是否显示错误格式提示</param>
        /// <returns></returns>
        private bool ValidateLogin(string account, string password, bool showErrorTip)
        {
            var sErr = string.Empty;
            var pErr = string.Empty;

            bool result = false;
            // The password is validated first, but its tip shows only after the account passes, so
            // a call shows at most one tip. For Name accounts the account check here is
            // ValidateAccountSimple, not the ValidateAccount used on end-edit.
            bool pResult =  UserInputValidator.ValidatePassword(password, out pErr, false, false);

            #region 验证类型
            switch (mCurLoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    result = UserInputValidator.ValidateAccountSimple(account, out sErr, false);
                    break;
                case EM_LoginAccountType.Id:
                    result = UserInputValidator.ValidateIdAccount(account, out sErr, false, false);
                    break;
            }
            #endregion

            if (!result && showErrorTip)
            {
                TipView tipView = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");
                tipView.SetInfo(mPanel.IdInputField.placeholder.gameObject, sErr);
                return false;
            }

            if (!pResult && showErrorTip)
            {
                TipView tipView = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");
                tipView.SetInfo(mPanel.PswInputField.placeholder.gameObject, pErr);
            }

            // With showErrorTip false nothing is shown, and the method only reports whether both
            // checks passed.
            return result && pResult;
        }

        private void LoginViewInit()
        {
            try
            {
                // NoAccoutRecord gives the blank input form and ChangeAccount the saved-account
                // dropdown; any other view type leaves the form unchanged. Exceptions from either
                // setup are logged and not rethrown.
                switch (LoginModel.Singleton.LoginViewTypes[mCurLoginAccountType])
                {
                    case EM_LoginViewType.NoAccoutRecord:
                        InitAccountInput();
                        break;
                    case EM_LoginViewType.ChangeAccount:
                        InitAccountRecordsDropDown();
                        break;
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogErr(ex.ToString());
            }
        }

        #region Click Event

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Buttons are matched by GameObject name, so renaming one in the prefab disconnects
            // its handler with no error.
            switch (obj.name)
            {
                case "Button_Login":
                    OnClickLogin();
                    break;
                case "Button_Switch":
                    // Switch toggles the mode: from the dropdown to a blank form, or back to the
                    // dropdown only when records exist for this type. With no records it does
                    // nothing.
                    if (mShowingAccountRecord)
                    {
                        InitAccountInput();
                    }
                    else if (LoginModel.Singleton.LoginAccountRecords[mCurLoginAccountType].Count > 0)
                    {
                        InitAccountRecordsDropDown();
                    }
                    break;
                case "Button_Close":

                    // Closing logs a click event, hides any open tip and this view, then runs the
                    // INIT task on UserInfoController.
                    CommonManager.ButtonBuryingClickAccount(
                        BuryingID.EM_ModuleId.LOGIN,
                        BuryingID.EM_ViewId.LOGIN,
                        BuryingID.EM_ButtonId.LOGIN_close_account_login,
                        string.Empty);

                    Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                    Show(false);

                    UserInfoController.Singleton.DoTask(TaskType.INIT);

                    break;
            }
        }

        private void OnClickLogin()
        {
            //id
            mId = mPanel.IdInputField.text;
            //password
            mPassword = mPanel.PswInputField.text;

            // The raw field text is used here, not the values kept by end-edit validation, so the
            // ValidateLogin call below is the check that guards the login.
            string account = mId;
            string password = mPassword;

            CommonManager.ButtonBuryingClickAccount<string>(
                      BuryingID.EM_ModuleId.LOGIN,
                      BuryingID.EM_ViewId.LOGIN,
                      BuryingID.EM_ButtonId.LOGIN_do_account_login,
                      "扩展参数：登录的id",
                      account);

            // On a format error the tip is already shown inside ValidateLogin, and only a failure
            // event is logged before returning.
            if (!ValidateLogin(account, password, true))
            {
                CommonManager.EventBuryingPoint(
                    BuryingID.EM_ModuleId.LOGIN,
                    BuryingID.EM_ViewId.LOGIN,
                    BuryingID.EM_EventId.LOGIN_account_login_fail_format_error,
                    BuryingID.EM_ViewId.LOGIN,
                    string.Empty);

                return;
            }

            // Without a network connection the failure is logged and a toast is shown, and the
            // method returns before any login state changes.
            bool noNet = (Application.internetReachability == NetworkReachability.NotReachable);
            if (noNet)
            {
                //登录失败（无网络）
                CommonManager.EventBuryingPoint(
                    BuryingID.EM_ModuleId.LOGIN,
                    BuryingID.EM_ViewId.LOGIN,
                    BuryingID.EM_EventId.LOGIN_account_login_fail_no_net,
                    BuryingID.EM_ViewId.LOGIN,
                    string.Empty);

                ToastMgr.Show("无网络信号，请检查您的网络", 0.2f);
                return;
            }

            DebugLog.Log("OnClickLogin");

            PermanentModel.StopLoadingByKey = false;

            //非快速登录
            TSingleton<TLogin>.Singleton.IsLoginWithCode = false;
            // Clears any code-based login state, so this attempt is treated as a plain account
            // login.
            TSingleton<TLogin>.Singleton.LoginInfos.LoginWithCodeType = EM_LoginWithCodeType.WithoutCode;
            TSingleton<TLogin>.Singleton.LoginInfos.LoginCode = string.Empty;

            //账号登录
            TSingleton<TLogin>.Singleton.LoginInfos.LoginAccountType = mCurLoginAccountType;
            // The account is stored in the field that matches its type. uint.Parse runs only after
            // ValidateLogin has accepted the text as an Id account.
            switch (mCurLoginAccountType)
            {
                case EM_LoginAccountType.Name:
                    TSingleton<TLogin>.Singleton.LoginInfos.UserName = account;
                    break;
                case EM_LoginAccountType.Id:
                    TSingleton<TLogin>.Singleton.LoginInfos.UserId = uint.Parse(account);
                    break;
            }

            //如果当前内存注册过账号，则登录验证直接采用md5码
            bool pswEncrypted = !string.IsNullOrEmpty(RegisterAutoModel.Singleton.PswMD5) && password.Equals(RegisterAutoModel.Singleton.PswMD5);
            // A password equal to RegisterAutoModel's PswMD5 is sent as PasswordMd5 with Password
            // blank. Any other text is sent as Password with PasswordMd5 blank, and PswEncrypted
            // records which case applies.
            TSingleton<TLogin>.Singleton.LoginInfos.PswEncrypted = pswEncrypted;
            if (pswEncrypted)
            {
                TSingleton<TLogin>.Singleton.LoginInfos.Password = string.Empty;
                TSingleton<TLogin>.Singleton.LoginInfos.PasswordMd5 = password;
            }
            else
            {
                TSingleton<TLogin>.Singleton.LoginInfos.Password = password;
                TSingleton<TLogin>.Singleton.LoginInfos.PasswordMd5 = string.Empty;
            }

            // The submitted pair becomes the default account, which the next activation prefills.
            TSingleton<TLogin>.Singleton.DefaultAccount[mCurLoginAccountType].Update(mId, mPassword);

            //非微信登录
            TSingleton<TLogin>.Singleton.IsCurWechatLogin = false;
            // Marks this attempt as neither a WeChat login nor a third-party-interface login.
            TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = false;

            // 在 loading scene 开始验证
            if (HelperScene.GetCurrentSceneName() == "Loading")
            {
                // In the Loading scene the attempt is handed to JYAutoLoginView, whose activation
                // runs the LOGIN task and handles its result. In other scenes the task runs from
                // here with TLogin as its argument.
                ShowAutoLoginView();
            }
            else
            {
                DoTask(TaskType.LOGIN, TSingleton<TLogin>.Singleton);
            }
        }

        private void ShowAutoLoginView()
        {
            // Hides both this form and the login panel, so only the auto-login view remains on
            // screen.
            Show(false);
            Singleton<UIViewManager>.Instance.HideUI<JYLoginView>("Panel_Login");
            Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
        }
        #endregion
    }
}
