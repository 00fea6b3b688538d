/*
 * Text-field version of the table password prompt: callers set the public TableId, ChairId and
 * TableData, then show the view. Confirm runs VerifyPwd, which rejects only an empty entry and
 * then shows a tip anchored to the field. On success it sends TABLE_ENTER_TABLE with the typed
 * password and a Watcher flag taken from whether the table is playing. Ending an edit in the field
 * runs the same check, so the tip can appear before Confirm.
 */
using System.Collections;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class RoomPasswordView : ModuleView
    {
        private InputField mPwdInputField;

        /// <summary>
        /// The caller must set these before Confirm; TableData must be non-null because Confirm
        /// calls IsPlaying on it.
        /// </summary>
        public int ChairId;
        public short TableId;
        public table_data TableData;

        public RoomPasswordView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            mPwdInputField = FindChild<InputField>("UI/Input_Password");
            // The listener is added once here and fires whenever the user finishes editing the
            // field.
            mPwdInputField.onEndEdit.AddListener(OnEndEditPwd);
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
            }
            else
            {
                // Closing hides the tip panel that VerifyPwd may have opened.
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
                    if (VerifyPwd(true) == false)
                    {
                        return;
                    }

                    var hash = new Hashtable();
                    hash.Add("TableId", TableId);
                    hash.Add("ChairId", ChairId);
                    hash.Add("Password", mPwdInputField.text);
                    hash.Add("Watcher", TableData.IsPlaying());
                    
                    if (DoTask(TaskType.TABLE_ENTER_TABLE, hash))
                    {
                        DialogMgr.ShowWaiting(true);
                    }

                    // The view closes whether or not DoTask accepts the task; the waiting dialog
                    // shows only on acceptance.
                    Show(false);
                    break;
                }
            }
        }

        private void OnEndEditPwd(string value)
        {
            VerifyPwd(true);
        }

        /// <summary>
        /// Only empty input fails, so text made only of spaces still passes. With showError true, a
        /// failure opens Panel_Tip pointing at the field, showing the password_verify_empty config
        /// text.
        /// </summary>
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
