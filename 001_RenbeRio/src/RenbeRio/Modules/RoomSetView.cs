/*
 * Lets the local player put a password on their table. Each time the view opens, it reads the
 * minimum VIP level from the table data manager's lock config, or from room_set_vip in
 * NumberConfig when there is no config, and formats it into the description text. Confirm needs
 * the player's VIP level to reach that minimum and the VIP not to have expired. It then sends
 * TABLE_SET_PASSWORD with the field's text and closes.
 */
using System;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    class RoomSetView : ModuleView
    {
        
        private InputField mPwdInputField;

        private Text mVip;
        /// <summary>
        /// Minimum VIP level for locking, refreshed on every open so it follows the current config.
        /// </summary>
        private int mNeedVip;

        public RoomSetView(string name) : base(name)
        {
        }
        public override void OnCreate()
        {
            mPwdInputField = FindChild<InputField>("UI/Input_Password");
            mVip = FindChild<Text>("UI/Des_Vip");
            Controller = TableController.Singleton;
        }
        
        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true, null);
        }

        public override void OnClose()
        {

        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                if (HallLogic.m_tableDataManager != null &&
                    HallLogic.m_tableDataManager.tablelockConfig != null)
                {
                    mNeedVip = HallLogic.m_tableDataManager.tablelockConfig.iMinlockvip;
                }
                else
                {
                    // The fallback is parsed with int.Parse, so a non-numeric config value throws
                    // a FormatException here.
                    mNeedVip = int.Parse(HelperConfig.Load("NumberConfig").GetString("room_set_vip"));
                }

                ExtentionText.Format(mVip, mNeedVip);
            }
            else
            {
                Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
            }
        }

        public override void OnClick(UnityEngine.GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Cancle":
                case "Button_Close":
                {
                    Show(false);
                    break;
                }
                case "Button_Confirm":
                {
                    // Checks run in order, level first and then expiry, each with its own toast.
                    // E.g. with a minimum of 3, a VIP 2 player sees the level message even if
                    // their VIP has also expired.
                    if (PermanentModel.SelfInfo.CurVipLv < mNeedVip)
                    {
                        ToastMgr.Show(HelperConfig.Get("table_lock_lessvip"));
                        return;
                    }

                    // Expiry is compared against the device's local DateTime.Now.
                    if (PermanentModel.SelfInfo.VipExpiredDateTime < DateTime.Now)
                    {
                        ToastMgr.Show(HelperConfig.Get("table_lock_vipoutdate"));
                        return;
                    }
                    // The field text is sent as typed, and the panel closes whatever DoTask
                    // returns.
                    if (DoTask(TaskType.TABLE_SET_PASSWORD, mPwdInputField.text))
                    {
                    }

                    Show(false);
                    break;
                }
            }
        }

        private bool VerifyPwd(bool showError)
        {
            var error = string.Empty;
            var input = mPwdInputField.text;
            if (string.IsNullOrEmpty(input))
            {
                error = HelperConfig.Get("password_verify_empty");
                mPwdInputField.text = string.Empty;
            }

            if (string.IsNullOrEmpty(error))
            {
                return true;
            }

            if (showError)
            {
                Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip")
                    .SetInfo(mPwdInputField.gameObject, error);
            }

            return false;
        }
    }
}
