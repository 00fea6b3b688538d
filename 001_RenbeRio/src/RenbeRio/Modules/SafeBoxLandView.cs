/*
 * Runs a safe-box panel with three tabs: withdraw, deposit and change password. Showing the panel
 * resets every field and requests INIT. The controller's INIT_SAFEBOX_VIEW notification then
 * delivers a TSafeBox snapshot, which fills the balance labels and input limits. Editing an amount
 * re-validates it, clamps it and greys or enables the matching confirm button. A confirm click
 * locks its button behind a 5-second countdown and sends a task; the result notification releases
 * the lock, shows a toast and refreshes. The verification and result code reads mSafeBoxInfo, so
 * OnInitView must have stored a snapshot before the user acts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using Spine.Unity;
using DG.Tweening;
using RenbeRio.Helper;
using RenbeRio;
using RenbeRio.Net;
using RenbeRio.Manager;

namespace RenbeRio.Modules
{
    /// <summary>
    /// All behaviour runs from UI callbacks and controller notifications wired in OnCreate.
    /// </summary>
    public class SafeBoxLandView:ZalnoDex
    {
        Text mDepositText;          //存款
        Text mCarriedText;          //携带

        /// <summary>
        /// Fetched once in OnCreate and used by every handler, so each method here assumes OnCreate
        /// has already run.
        /// </summary>
        SafeBoxLandRef safeBoxLandRef;
        InputField mPwdInputField;

        /// <summary>
        /// The latest snapshot from INIT_SAFEBOX_VIEW, holding Deposit, MoneyOfPlayer and the
        /// currency name. The verify and result methods read it with no null check.
        /// </summary>
        TSafeBox mSafeBoxInfo;
        ButtonEnableEffect mDrawButtonEnableEffect;   //取款确认按钮禁用效果
        ButtonEnableEffect mSaveButtonEnableEffect;   //存款确认按钮禁用效果

        /// <summary>
        /// These are the ids returned by HelperCountdown.Begin for the pending withdraw and deposit
        /// timeouts. They are kept in fields so that result handlers, validation failures,
        /// ClearText, deactivation, close and destroy can all Kill them.
        /// </summary>
        uint did;
        uint sid;
        static Dictionary<string, int> ard = new Dictionary<string, int>() { { "Valid", 1 }, { "Invalid", 2 } };    //验证结果

        /// <summary>
        /// All setup is deferred to OnCreate, so the constructor only forwards the name to the
        /// base.
        /// </summary>
        public SafeBoxLandView(string name) : base(name)
        {

        }

        /// <summary>
        /// view创建时
        /// </summary>
        public override void OnCreate()
        {
            // Binds the view to the shared SafeBoxController before any listener that ends in
            // DoTask is registered.
            Controller = SafeBoxController.Singleton;
            safeBoxLandRef = mPrefab.GetComponent<SafeBoxLandRef>();
            // Both paths are relative to the view's prefab and must match its hierarchy.
            mDepositText = this.FindChild<Text>("Content/Draw/Money");
            mCarriedText = this.FindChild<Text>("Content/Save/Money");
            // The interactable look is driven through these effects, separately from
            // Button.enabled. Button.enabled is the lock that the countdown logic toggles.
            mDrawButtonEnableEffect = safeBoxLandRef.Get_btn.GetComponent<ButtonEnableEffect>();
            mSaveButtonEnableEffect = safeBoxLandRef.Save_btn.GetComponent<ButtonEnableEffect>();

            // onValueChanged fires both when a tab turns on and when it turns off. Each tab
            // listener acts only when isOn is true, so a switch is counted once, for the new tab.
            // ClearText then drops partial input and any pending countdown from the previous tab.
            safeBoxLandRef.Saving.onValueChanged.AddListener((bool isOn) =>
            { 
                if (isOn)
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_savetab, string.Empty);
                    Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                    ClearText();
                }

            });

            //取款
            safeBoxLandRef.WithDrawal.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    if (isOn)
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_gettab, string.Empty);
                        Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                        ClearText();
                    }

                }
            });

            //密码修改
            safeBoxLandRef.ModifyPwd.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    if (isOn)
                    {
                        CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_modifypwdtab, string.Empty);
                        Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip", false);
                        ClearText();
                    }
                }

            });

            //默认是取款密码
            safeBoxLandRef.GetInputField.onEndEdit.AddListener(OnEndEditMoneyToDraw);
            // Both withdraw inputs feed DrawButtonEnable, so the withdraw button lights up only
            // when the amount and the password are both acceptable. The deposit side checks the
            // amount alone.
            safeBoxLandRef.PwdInputField.onEndEdit.AddListener(OnEndEditPwd);

            safeBoxLandRef.SaveInputField.onEndEdit.AddListener(OnEndEditMoneyToSave);

            // OnClose removes these four handlers.
            this.AddNotifyHandler<TSafeBox>(NotifyType.INIT_SAFEBOX_VIEW, OnInitView);
            this.AddNotifyHandler<TSafeBoxResult>(NotifyType.SAFEBOX_DRAW_MONEY, OnDrawMoneyResult);
            this.AddNotifyHandler<TSafeBoxResult>(NotifyType.SAFEBOX_SAVE_MONEY, OnSaveMoneyResult);
            this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);

            // Each password-change field validates on end edit. On failure it shows a tip and
            // clears only that field.
            safeBoxLandRef.OldInputField.onEndEdit.AddListener(OnEndEditCurPwd);
            safeBoxLandRef.NewInputField.onEndEdit.AddListener(OnEndEditNewPwd);
            safeBoxLandRef.SureInputField.onEndEdit.AddListener(OnEndEditCfmPwd);

            //密码修改
            this.AddNotifyHandler<EM_SAFEBOX_PSW_STATE>(NotifyType.SAFEBOX_MODIFY_PSW, OnModifyPwdResult);

            // The countdown is started before validation. Every early exit in OnConfirmDrawMoney
            // therefore kills did and re-enables the button itself.
            safeBoxLandRef.Get_btn.onClick.AddListener(() =>
            {
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_get, string.Empty);
                // If no result arrives within 5 seconds, this callback unlocks the button, stops
                // the countdown and shows the timeout toast.
                did = RenbeRio.Helper.HelperCountdown.Begin(5, "Time", null, null, () =>
                {
                    safeBoxLandRef.Get_btn.enabled = true;
                    RenbeRio.Helper.HelperCountdown.Kill(did);
                    ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("client_timeout"));
                });
                // Disabling the button here blocks double submits until the result, a validation
                // failure or the timeout re-enables it.
                safeBoxLandRef.Get_btn.enabled = false;
                OnConfirmDrawMoney();
            });

            safeBoxLandRef.Save_btn.onClick.AddListener(() =>
            {
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_save, string.Empty);
                // Uses the same lock-and-timeout pattern as Get_btn, but with the sid countdown
                // for the deposit request.
                sid = RenbeRio.Helper.HelperCountdown.Begin(5, "Time", null, null, () =>
                {
                    safeBoxLandRef.Save_btn.enabled = true;
                    RenbeRio.Helper.HelperCountdown.Kill(sid);
                    ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("client_timeout"));
                });
                safeBoxLandRef.Save_btn.enabled = false;
                OnConfirmSaveMoney();
            });
        }

        /// <summary>
        ///clear
        /// </summary>
        public override void OnClose()
        {
            // Removes the handlers registered in OnCreate and stops both timeouts, so no callback
            // touches the buttons after closing.
            this.DelNotifyHandler<TSafeBox>(NotifyType.INIT_SAFEBOX_VIEW, OnInitView);
            this.DelNotifyHandler<TSafeBoxResult>(NotifyType.SAFEBOX_DRAW_MONEY, OnDrawMoneyResult);
            this.DelNotifyHandler<TSafeBoxResult>(NotifyType.SAFEBOX_SAVE_MONEY, OnSaveMoneyResult);
            this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
            RenbeRio.Helper.HelperCountdown.Kill(sid);
            RenbeRio.Helper.HelperCountdown.Kill(did);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Stops both countdowns after base teardown so no timeout callback remains pending.
            RenbeRio.Helper.HelperCountdown.Kill(sid);
            RenbeRio.Helper.HelperCountdown.Kill(did);
        }

        /// <summary>
        /// A true argument unlocks both buttons, requests fresh data with INIT and clears the
        /// inputs. The result handlers also call this after a successful withdraw or deposit to
        /// refresh the panel. A false argument hides the tip, hands the view to ShowPop and stops
        /// both timeouts.
        /// </summary>
        public override void OnActive(bool v)
        {
            if (v)
            {
                safeBoxLandRef.Save_btn.enabled = true;
                safeBoxLandRef.Get_btn.enabled = true;
                DoTask(TaskType.INIT);
                ClearText();
            }
            else
            {
                Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
                Singleton<UIViewManager>.Instance.ShowPop(this);
                RenbeRio.Helper.HelperCountdown.Kill(sid);
                RenbeRio.Helper.HelperCountdown.Kill(did);
            }
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey();
        }

        /// <summary>
        /// 点击
        /// </summary>
        public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            // Dispatch depends on GameObject names, which must match the prefab. Get_btn and
            // Save_btn do nothing here because their own onClick listeners in OnCreate handle
            // them.
            switch (obj.name)
            {
                case "Get_btn":
                    break;

                case "Save_btn":
                    break;

                case "Button_Close":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_close, string.Empty);
                    Show(false);
                    break;
                // Setting text in code does not fire onEndEdit, so the handler is called by hand.
                // With "0" it returns false and greys the deposit button.
                case "Clear_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_clearsave, string.Empty);
                    string lastSave = "0";
                    safeBoxLandRef.SaveInputField.text = lastSave;
                    OnEndEditMoneyToSave(lastSave);
                    break;
                case "QClear_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_clearget, string.Empty);
                    string lastGet = "0";
                    safeBoxLandRef.GetInputField.text = lastGet;
                    OnEndEditMoneyToDraw(lastGet);
                    break;
                // Pushes this view to the UI manager before opening the password-set panel.
                case "Button_ForgetPsw":
                    Singleton<UIViewManager>.Instance.Push(this);
                    Singleton<UIViewManager>.Instance.ShowUI<SafeBoxPwdModifyLandView>("Panel_SafeBoxPwdSet");
                    break;
                // Fills the deposit field with all carried money, then revalidates.
                // VerifyMoneyToSave clamps the value and enables the button if it is nonzero.
                case "Gold_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_setsavevalue, string.Empty);
                    string strGoldBalance = mSafeBoxInfo.MoneyOfPlayer.ToString();
                    safeBoxLandRef.SaveInputField.text = strGoldBalance;
                    OnEndEditMoneyToSave(strGoldBalance);
                    break;
                // Fills the field with the whole deposit, which VerifyMoneyToDraw may then cut
                // down. For example, with 2,000,000,000 carried and 500,000,000 deposited, the
                // headroom is 2,147,483,647 − 2,000,000,000 = 147,483,647, so the field becomes
                // 147483647.
                case "Balance_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_setgetvalue, string.Empty);
                    string strBalance = mSafeBoxInfo.Deposit.ToString();
                    safeBoxLandRef.GetInputField.text = strBalance;
                    OnEndEditMoneyToDraw(strBalance);
                    break;
                // Starts the password change, which runs all three field checks before anything is
                // sent.
                case "Modify_btn":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.BANK, BuryingID.EM_ViewId.BANK, BuryingID.EM_ButtonId.BANK_click_modify, string.Empty);
                    OnClickConfirmBtn();
                    break;
            }
        }

        /// <summary>
        /// Passed to DialogMgr.ShowWaiting in OnConfirmModifyPwd and runs if the password-change
        /// reply takes longer than 10 seconds.
        /// </summary>
        void OnQuestTimeOut()
        {
            ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("common_hint_network_timeout"));
        }

        /// <summary>
        /// Re-requests INIT only while the panel is visible.
        /// </summary>
        void OnReDrawView(bool returnToHall)
        {
            if (!IsShowing())
                return;

            DoTask(TaskType.INIT);
        }

        /// <summary>
        /// A notification arriving while the panel is hidden is dropped, so mSafeBoxInfo keeps the
        /// older snapshot until the next INIT while showing.
        /// </summary>
        void OnInitView(TSafeBox info)
        {
            if (!IsShowing())
                return;

            mSafeBoxInfo = info;

            InitDrawView();
            InitSaveView();
        }

        /// <summary>
        /// `&amp;&amp;` short-circuits, so the password is checked silently only when the amount is
        /// nonzero.
        /// </summary>
        void OnEndEditMoneyToDraw(string value)
        {

            DrawButtonEnable = VerifyMoneyToDraw(true) && VerifyPwd(false);
        }

        void OnEndEditPwd(string value)
        {

            // The order is reversed here: an empty password shows its tip, and the amount is
            // re-clamped only when a password is present.
            DrawButtonEnable = VerifyPwd(true) && VerifyMoneyToDraw(false);
        }

        /// <summary>
        /// Only the validity result is used, to set the deposit button's look. The clamped amount
        /// is already written back into the field.
        /// </summary>
        void OnEndEditMoneyToSave(string value)
        {
            long moneyToSave;
            SaveButtonEnable = VerifyMoneyToSave(out moneyToSave);
        }

        /// <summary>
        /// Resets all six inputs, stops both timeouts, re-enables both buttons and greys both
        /// confirm buttons. Setting text does not run the verifiers, so the greyed look is applied
        /// directly here.
        /// </summary>
        void ClearText()
        {
            safeBoxLandRef.SaveInputField.text = "0";
            safeBoxLandRef.GetInputField.text = "0";
            safeBoxLandRef.PwdInputField.text = string.Empty;

            safeBoxLandRef.OldInputField.text = string.Empty;
            safeBoxLandRef.NewInputField.text = string.Empty;
            safeBoxLandRef.SureInputField.text = string.Empty;

            RenbeRio.Helper.HelperCountdown.Kill(did);
            RenbeRio.Helper.HelperCountdown.Kill(sid);
            safeBoxLandRef.Save_btn.enabled = true;
            safeBoxLandRef.Get_btn.enabled = true;

            //禁用效果
            mDrawButtonEnableEffect.SetInteractable(false);
            // TextEn is shown exactly when the button is not interactable, matching the inverse
            // toggling in DrawButtonEnable. Transform.Find returns null if the child is missing.
            safeBoxLandRef.Get_btn.transform.Find("TextEn").gameObject.SetActive(true);

            mSaveButtonEnableEffect.SetInteractable(false);
            safeBoxLandRef.Save_btn.transform.Find("TextEn").gameObject.SetActive(true);

        }

        #region 取款

        /// <summary>
        /// Shows the deposit in both balance labels, resets the amount and password fields and
        /// greys the button.
        /// </summary>
        void InitDrawView()
        {
            safeBoxLandRef.Balance_txt.text = mSafeBoxInfo.Deposit.ToString();
            safeBoxLandRef.QBalance_txt.text = mSafeBoxInfo.Deposit.ToString();
            safeBoxLandRef.GetInputField.text = "0";
            //受身上携带金额的影响
            long maxValue = Int32.MaxValue - mSafeBoxInfo.MoneyOfPlayer;
            // The withdrawable amount is the smaller of the deposit and the Int32 headroom above
            // carried money.
            long moneyForDraw = maxValue > mSafeBoxInfo.Deposit ? mSafeBoxInfo.Deposit : maxValue;
            safeBoxLandRef.PwdInputField.text = string.Empty;
            //禁用效果
            mDrawButtonEnableEffect.SetInteractable(false);
            safeBoxLandRef.Get_btn.transform.Find("TextEn").gameObject.SetActive(true);

            // Limits typing to the digit count of that maximum. For example, with 2,147,000,000
            // carried the headroom is 483,647, and with a deposit of 1,000,000 the limit is 6
            // characters.
            safeBoxLandRef.GetInputField.characterLimit = moneyForDraw.ToString().Length;

            switch (mSafeBoxInfo.SafeBox.SafeBoxType)
            {
                case EM_SafeBoxType.Gold:
                    break;

                case EM_SafeBoxType.Jetton:
                    break;


            }
        }

        /// <summary>
        /// VerifyMoneyToDraw both checks and rewrites the field, so the text compared below is the
        /// clamped value.
        /// </summary>
        void OnConfirmDrawMoney()
        {
            if (!VerifyMoneyToDraw(true))
            {
                // On this path the countdown is stopped and the button unlocked before the
                // zero-amount toast.
                if (safeBoxLandRef.GetInputField.text == "0")
                {
                    RenbeRio.Helper.HelperCountdown.Kill(did);
                    safeBoxLandRef.Get_btn.enabled = true;
                    ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("safebox_draw_verify_zero"));
                }


                return;
            }

            // An empty password shows its tip (showError is true), then the lock is released the
            // same way as for a zero amount.
            if (!VerifyPwd(true))
            {
                RenbeRio.Helper.HelperCountdown.Kill(did);
                safeBoxLandRef.Get_btn.enabled = true;
                return;
            }

            // Sends the raw password text and the clamped amount string under these two keys.
            Hashtable ht = RenbeRio.Helper.HelperHashTable.Hash("DrawMoneyPwd", safeBoxLandRef.PwdInputField.text,
                                                                    "DrawMoneyMoney", safeBoxLandRef.GetInputField.text);
            DebugLog.Log("safeBoxView OnConfirmDrawMoney:" + ht);
            DoTask(TaskType.SAFEBOX_DRAW_MONEY, ht);
        }

        /// <summary>
        /// The button and countdown are released before the IsShowing check, so a reply that
        /// arrives after hiding still unlocks them.
        /// </summary>
        void OnDrawMoneyResult(TSafeBoxResult result)
        {
            safeBoxLandRef.Get_btn.enabled = true;
            RenbeRio.Helper.HelperCountdown.Kill(did);
            if (!IsShowing())
                return;

            string tipStr = string.Empty;
            switch (result.res)
            {
                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_SUCCESS:
                    // On success the toast includes deltaMoney and the currency name.
                    // OnActive(true) then re-requests data and clears the inputs, so INIT below is
                    // skipped.
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_success", result.deltaMoney, mSafeBoxInfo.SafeBox.CurrencyName);
                    ToastMgr.Show(tipStr, 0.2f, 20f, 2f, result.deltaMoney);
                    OnActive(true);
                    return;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_MONEY_L:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_lack", mSafeBoxInfo.SafeBox.CurrencyName);
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_INGS:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_inGame");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_PASSWORD:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_password");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_PLAYING:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_inPlaying");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_LOCKED:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_lock");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_OP_FAIL_NOUSER:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_fail_noUser");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_EXCEPTION:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_except");
                    break;
                case EM_SAFEBOX_MONEYOP_RESP.BANK_OP_FAIL_TOO_FAST:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_fail_tooFast");
                    break;
                case EM_SAFEBOX_MONEYOP_RESP.PROP_BANK_FAIL_VIPGRADE_LOW:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_vip_limit_level");
                    break;
                // When no password has been set, a one-button dialog closes this view and opens
                // the password-set panel. The method returns early, so no toast or INIT follows.
                case EM_SAFEBOX_MONEYOP_RESP.BANK_FAIL_FIRSTUSE_PSW_NULL:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_not_set_password");
                    DialogMgr.ShowConfirmViewOneBtn(tipStr, () =>
                    {
                        Show(false);
                        Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet");
                    });
                    return;
                default:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_fail_default", mSafeBoxInfo.SafeBox.CurrencyName);
                    break;
            }

            //通用错误提示
            ToastMgr.Show(tipStr);
            DoTask(TaskType.INIT);
        }

        /// <summary>
        /// This property only has a setter. The Unity-object truth check skips the update when the
        /// effect component is missing. It changes only the look and TextEn, never Button.enabled,
        /// which stays reserved for the request lock.
        /// </summary>
        bool DrawButtonEnable
        {
            set
            {
                if (mDrawButtonEnableEffect)
                {
                    mDrawButtonEnableEffect.SetInteractable(value);
                    safeBoxLandRef.Get_btn.transform.Find("TextEn").gameObject.SetActive(!value);
                }
            }
        }

        /// <summary>
        /// Computes cap = min(Deposit, Int32.MaxValue − MoneyOfPlayer) and parses the field with
        /// Convert.ToInt32. It clamps to the cap, writes the result back with "F0" (digits only, no
        /// decimals) and returns whether the result is nonzero. For example, with 300 deposited and
        /// 1,000 carried, "50" stays 50, while "999999999999" overflows and becomes 300.
        /// </summary>
        bool VerifyMoneyToDraw(bool showError)
        {
            string strDrawMoney = safeBoxLandRef.GetInputField.text;
            //防止携带金额加上取出金额后超过整形限制
            long maxValue = Int32.MaxValue - mSafeBoxInfo.MoneyOfPlayer;
            long moneyForDraw = maxValue > mSafeBoxInfo.Deposit ? mSafeBoxInfo.Deposit : maxValue;


            // An empty field is reset to "0" and counted as invalid.
            if (string.IsNullOrEmpty(strDrawMoney))
            {
                safeBoxLandRef.GetInputField.text = "0";

                return false;
            }

            long moneyQuesterDraw = 0;
            try
            {
                moneyQuesterDraw = Convert.ToInt32(safeBoxLandRef.GetInputField.text);
            }
            //input超过整形上限就会报错
            catch (OverflowException e)
            {
                // Overflowing input is treated as a request for the maximum allowed.
                moneyQuesterDraw = moneyForDraw;
            }

            long moneyReally = moneyForDraw > moneyQuesterDraw ? moneyQuesterDraw : moneyForDraw;
            safeBoxLandRef.GetInputField.text = moneyReally.ToString("F0");
            // This toast appears only when the field ends at zero because carried money leaves no
            // Int32 headroom, not when the user simply typed zero.
            if (moneyReally == 0 && maxValue <= 0)
            {
                ToastMgr.Show(RenbeRio.Helper.HelperConfig.Get("safebox_draw_max"));
            }
            return moneyReally != 0;
        }

        /// <summary>
        /// The only check is that the field is non-empty; length and format are left to the
        /// server's reply. showError decides whether the tip, anchored on the placeholder, is
        /// shown.
        /// </summary>
        bool VerifyPwd(bool showError)
        {
            string strErrStr = string.Empty;
            string strPwd = safeBoxLandRef.PwdInputField.text;
            if (string.IsNullOrEmpty(strPwd))
            {
                strErrStr = RenbeRio.Helper.HelperConfig.Get("password_verify_empty");
                safeBoxLandRef.PwdInputField.text = string.Empty;
                if (showError)
                {
                    Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.PwdInputField.placeholder.gameObject, strErrStr);
                }
                return false;
            }

            return true;
        }

        #endregion

        #region 存款

        /// <summary>
        /// Greys the deposit button, shows carried money in both labels and resets the field. The
        /// field is limited to the digit count of carried money; for example, 12,345 carried allows
        /// 5 characters.
        /// </summary>
        void InitSaveView()
        {

            mSaveButtonEnableEffect.SetInteractable(false);
            safeBoxLandRef.Save_btn.transform.Find("TextEn").gameObject.SetActive(true);

            safeBoxLandRef.Gold_txt.text = mSafeBoxInfo.MoneyOfPlayer.ToString();
            safeBoxLandRef.QGold_txt.text = mSafeBoxInfo.MoneyOfPlayer.ToString();
            safeBoxLandRef.SaveInputField.text = "0";
            safeBoxLandRef.SaveInputField.characterLimit = mSafeBoxInfo.MoneyOfPlayer.ToString().Length;

            switch (mSafeBoxInfo.SafeBox.SafeBoxType)
            {
                case EM_SafeBoxType.Gold:
                    break;

                case EM_SafeBoxType.Jetton:
                    break;
            }
        }

        /// <summary>
        /// Mirrors DrawButtonEnable for the deposit button, changing only its look and TextEn
        /// label.
        /// </summary>
        bool SaveButtonEnable
        {
            set
            {
                if (mSaveButtonEnableEffect)
                {
                    mSaveButtonEnableEffect.SetInteractable(value);
                    safeBoxLandRef.Save_btn.transform.Find("TextEn").gameObject.SetActive(!value);
                }
            }
        }

        /// <summary>
        /// Parses the field as Int64, clamps it to MoneyOfPlayer, writes the result back and
        /// returns whether it is nonzero. For example, with 800 carried, typing 1200 becomes 800,
        /// and an overflowing string becomes all 800. No Int32 headroom cap is applied on this
        /// side.
        /// </summary>
        bool VerifyMoneyToSave(out long moneyToSave)
        {
            string strSaveMoney = safeBoxLandRef.SaveInputField.text;
            if (string.IsNullOrEmpty(strSaveMoney))
            {
                safeBoxLandRef.SaveInputField.text = "0";
                moneyToSave = 0;
                return false;
            }

            long moneyQuesterSave = 0;
            try
            {
                moneyQuesterSave = Convert.ToInt64(safeBoxLandRef.SaveInputField.text);
            }
            //input超过整形上限就会报错
            catch (OverflowException e)
            {
                moneyQuesterSave = mSafeBoxInfo.MoneyOfPlayer;
            }

            moneyToSave = mSafeBoxInfo.MoneyOfPlayer > moneyQuesterSave ? moneyQuesterSave : mSafeBoxInfo.MoneyOfPlayer;
            safeBoxLandRef.SaveInputField.text = moneyToSave.ToString("F0");

            return moneyToSave != 0;
        }

        /// <summary>
        /// Unlike withdrawing, the zero case shows a tip anchored on the input field rather than a
        /// toast. The amount is sent as a bare long with no password.
        /// </summary>
        void OnConfirmSaveMoney()
        {
            long moneyToSave = 0;
            if (!VerifyMoneyToSave(out moneyToSave))
            {
                if (safeBoxLandRef.SaveInputField.text == "0")
                {
                    string msg = RenbeRio.Helper.HelperConfig.Get("safebox_save_verify_zero");
                    Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.SaveInputField.gameObject, msg);
                }
                return;
            }

            DebugLog.Log("safeBoxView OnConfirmSaveMoney:" + moneyToSave);
            DoTask(TaskType.SAFEBOX_SAVE_MONEY, moneyToSave);
        }

        /// <summary>
        /// Hides any waiting dialog, then releases the countdown and button before the visibility
        /// check, as in the withdraw result.
        /// </summary>
        void OnSaveMoneyResult(TSafeBoxResult result)
        {
            DialogMgr.HideWaiting();
            RenbeRio.Helper.HelperCountdown.Kill(sid);
            safeBoxLandRef.Save_btn.enabled = true;
            if (!IsShowing())
                return;

            string tipStr = string.Empty;

            switch (result.res)
            {
                #region  存款结果
                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_success");
                    // On success the toast passes deltaMoney and the currency name as extra
                    // arguments rather than formatting them into the config string. OnActive(true)
                    // refreshes the panel, so INIT is skipped.
                    ToastMgr.Show(tipStr, 0.2f, 20f, 2f, result.deltaMoney, mSafeBoxInfo.SafeBox.CurrencyName);
                    OnActive(true);
                    return;
                #endregion  存款结果
                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_MONEY_L:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_lack", mSafeBoxInfo.SafeBox.CurrencyName);
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_INGS:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_inGame");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_PLAYING:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_inPlaying");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_OP_FAIL_NOUSER:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_fail_noUser");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_EXCEPTION:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_except");
                    break;

                case EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_PASSWORD:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_password");
                    break;
                case EM_SAFEBOX_MONEYOP_RESP.BANK_OP_FAIL_TOO_FAST:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_fail_tooFast");
                    break;
                case EM_SAFEBOX_MONEYOP_RESP.PROP_BANK_FAIL_VIPGRADE_LOW:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_draw_vip_limit_level");
                    break;
                // Handles the no-password case the same way as the withdraw result: a dialog
                // closes this view and opens the set-password panel.
                case EM_SAFEBOX_MONEYOP_RESP.BANK_FAIL_FIRSTUSE_PSW_NULL:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_not_set_password");
                    DialogMgr.ShowConfirmViewOneBtn(tipStr, () =>
                    {
                        Show(false);
                        Singleton<UIViewManager>.Instance.ShowUI<SafeboxPswSetLandView>("Panel_SafeBoxPwdSet");
                    });
                    return;
                default:
                    tipStr = RenbeRio.Helper.HelperConfig.Get("safebox_save_fail_default", mSafeBoxInfo.SafeBox.CurrencyName);
                    break;
            }

            //通用错误提示
            ToastMgr.Show(tipStr);
            DoTask(TaskType.INIT);

        }
        #endregion

        #region 修改密码

        /// <summary>
        /// The return value is not used; the only effect is the tip and the cleared field on bad
        /// format.
        /// </summary>
        void OnEndEditCurPwd(string value)
        {
            bool valid = VerifyCurPwd(value);
        }

        /// <summary>
        /// The new password is compared with whatever the old field holds. If the confirm field is
        /// already filled, it is re-checked so a changed new password clears a confirm that no
        /// longer matches.
        /// </summary>
        void OnEndEditNewPwd(string value)
        {
            bool valid = VerifyNewPwd(safeBoxLandRef.OldInputField.text,value);
            if (!string.IsNullOrEmpty(safeBoxLandRef.SureInputField.text))
            {
                OnEndEditCfmPwd(safeBoxLandRef.SureInputField.text);
            }
        }

        void OnEndEditCfmPwd(string value)
        {
            bool valid = VerifyCfmPwd(safeBoxLandRef.NewInputField.text, value);
        }

        /// <summary>
        /// Shows the "Valid" or "Invalid" child according to isValid. When reset is true, both
        /// children are hidden and isValid is ignored.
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
        #region 验证
        /// <summary>
        /// Only the format is checked on the client; a wrong old password comes back as
        /// BANK_CHGPSW_FAIL_OLD.
        /// </summary>
        bool VerifyCurPwd(string psw)
        {
            string strErrInfo = string.Empty;
            bool valid = VerifyPwdFormat(psw, out strErrInfo);
            if (!valid)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.OldInputField.placeholder.gameObject, strErrInfo);
                safeBoxLandRef.OldInputField.text = string.Empty;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The new password must pass the format check and differ from the current one. On either
        /// failure the new field is cleared and a tip is shown.
        /// </summary>
        bool VerifyNewPwd(string curPwd, string newPwd)
        {
            string strErrInfo = string.Empty;
            bool valid = VerifyPwdFormat(newPwd, out strErrInfo);
            if (!valid)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.NewInputField.placeholder.gameObject, strErrInfo);
                safeBoxLandRef.NewInputField.text = string.Empty;

                return false;
            }

            if (curPwd == newPwd)
            {
                strErrInfo = RenbeRio.Helper.HelperConfig.Get("password_verify_old_new_same");

                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.NewInputField.placeholder.gameObject, strErrInfo);
                safeBoxLandRef.NewInputField.text = string.Empty;

                return false;
            }

            return true;
        }

        /// <summary>
        /// The confirmation must pass the format check and equal the new password exactly. A
        /// mismatch clears only the confirm field.
        /// </summary>
        bool VerifyCfmPwd(string newPwd, string cfmPwd)
        {
            string strErrInfo = string.Empty;
            bool valid = VerifyPwdFormat(cfmPwd, out strErrInfo);
            if (!valid)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.SureInputField.placeholder.gameObject, strErrInfo);
                safeBoxLandRef.SureInputField.text = string.Empty;

                return false;
            }

            if (cfmPwd != newPwd)
            {
                strErrInfo = RenbeRio.Helper.HelperConfig.Get("password_verify_confirm_differ");
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip").SetInfo(safeBoxLandRef.SureInputField.placeholder.gameObject, strErrInfo);
                safeBoxLandRef.SureInputField.text = string.Empty;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty input gets the empty message; otherwise length alone decides. For example, "12345"
        /// fails with the minimum-six message and "123456" passes. No character-class rule is
        /// applied.
        /// </summary>
        bool VerifyPwdFormat(string pwd, out string errStr)
        {
            errStr = string.Empty;
            if (string.IsNullOrEmpty(pwd))
            {
                errStr = RenbeRio.Helper.HelperConfig.Get("password_verify_empty");
                return false;
            }

            if (pwd.Length >= 6)
                return true;

            errStr = RenbeRio.Helper.HelperConfig.Get("password_verify_format_minSix");

            return false;
        }
        #endregion

        /// <summary>
        /// Hides the waiting dialog shown by OnConfirmModifyPwd. On success it toasts and closes
        /// the view; on failure it only toasts, leaving the fields so the user can retry. Unlike
        /// the money results, it does not check IsShowing.
        /// </summary>
        void OnModifyPwdResult(EM_SAFEBOX_PSW_STATE result)
        {
            DialogMgr.HideWaiting();
            string strTip = string.Empty;
            switch (result)
            {
                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_SUCCESS:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_success");
                    ToastMgr.Show(strTip);
                    Show(false);
                    return;

                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_INGS:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_fail_inGame");
                    break;

                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_OLD:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_fail_oldWrong");
                    break;

                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_NEW_MIN_SIX:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_fail_newMin");
                    break;

                case EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_NETBUSY:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_fail_netBusy"); 
                    break;

                default:
                    strTip = RenbeRio.Helper.HelperConfig.Get("safebox_change_password_fail");
                    break;
            }

            ToastMgr.Show(strTip,0.2f,20f,2f);

        } 

        /// <summary>
        /// Entry point for the Modify_btn click in OnClick.
        /// </summary>
        void OnClickConfirmBtn()
        {
                OnConfirmModifyPwd();
        }

        /// <summary>
        /// Runs the three checks in field order and stops at the first failure, which has already
        /// shown its tip. The request is sent only after all three pass.
        /// </summary>
        void OnConfirmModifyPwd()
        {
            string curPwd = safeBoxLandRef.OldInputField.text;
            if (!VerifyCurPwd(curPwd))
            {
                return;
            }

            string newPwd = safeBoxLandRef.NewInputField.text;
            if (!VerifyNewPwd(curPwd, newPwd))
            {
                return;
            }

            string cfmPwd = safeBoxLandRef.SureInputField.text;
            if (!VerifyCfmPwd(newPwd, cfmPwd))
            {
                return;
            }

            Hashtable ht = RenbeRio.Helper.HelperHashTable.Hash("ModifyPwdOldPwd", curPwd, "ModifyPwdNewPwd", newPwd);
            DebugLog.Log("safeBoxView OnConfirmModifyPwd:" + ht);
            // The waiting dialog with its 10-second timeout opens only when DoTask reports the
            // task was issued, so a rejected task leaves no dialog behind.
            if (DoTask(TaskType.SAFEBOX_MODIFY_PSW, ht))
                DialogMgr.ShowWaiting(10f, OnQuestTimeOut, true);
        }

        #endregion

    }
}
