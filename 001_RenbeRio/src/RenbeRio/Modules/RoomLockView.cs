/*
 * Drives a four-digit keypad panel that either sets a table password or enters one to join a
 * locked table. SetViewType chooses the mode and, for input mode, supplies the table and chair;
 * OtherUserInfoView calls it right after showing the panel. OnActive clears the digits each time
 * the panel opens. Key clicks feed UpdateInput, which fills the four Text slots in order. The
 * enter key hands the joined digits to Enter, which issues the matching task through
 * TableController and closes the panel.
 */
using System.Collections;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class RoomLockView : ModuleView
    {
        private Button mConfirm;
        /// <summary>
        /// Target of input mode. Set mode leaves these at the SetViewType defaults of null and 0
        /// and does not read them.
        /// </summary>
        private table_data mTableData;
        private int mChairId;
        private Text mPassword1;
        private Text mPassword2;
        private Text mPassword3;
        private Text mPassword4;
        /// <summary>
        /// Stays at Set, the enum's first value, until SetViewType changes it.
        /// </summary>
        private EM_ViewType mViewType;

        public RoomLockView(string name) : base(name)
        {
        }

        public enum EM_ViewType
        {
            Set,
            Input,
        }

        public override void OnCreate()
        {
            mConfirm = FindChild<Button>("UI/Button_Close");
            Controller = TableController.Singleton;

            mPassword1 = FindChild<Text>("UI/Password1");
            mPassword2 = FindChild<Text>("UI/Password2");
            mPassword3 = FindChild<Text>("UI/Password3");
            mPassword4 = FindChild<Text>("UI/Password4");
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true, null);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Opening clears leftover digits; closing hides any tip panel still showing.
                Clear();
            }
            else
            {
                Singleton<UIViewManager>.Instance.HideUI<TipView>("Panel_Tip");
            }
        }

        /// <summary>
        /// Stores the mode and target. The table defaults to null, but Enter's input branch
        /// dereferences it, so input mode needs a real table.
        /// </summary>
        public void SetViewType(EM_ViewType type, table_data table = null, int chairId = 0)
        {
            mViewType = type;
            mTableData = table;
            mChairId = chairId;
        }

        public override void OnClick(UnityEngine.GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                {
                    Show(false);
                    break;
                }

                // Digit buttons are named by their digit, so the object name is the character
                // entered.
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                {
                    UpdateInput(obj.name, false, false);
                    break;
                }
                case "enter":
                {
                    UpdateInput(string.Empty, true, false);
                    break;
                }

                case "delete":
                {
                    UpdateInput(string.Empty, false, true);
                    break;
                }

                case "Button_Confirm":
                {
                    break;
                }
            }
        }

        private void Clear()
        {
            mPassword1.text = string.Empty;
            mPassword2.text = string.Empty;
            mPassword3.text = string.Empty;
            mPassword4.text = string.Empty;
        }

        private string GetPsw()
        {
            // Joins the four slots in order. Empty slots add nothing, so slots "1","2","","" give
            // "12"; Trim then drops any whitespace.
            var psw = (mPassword1.text + mPassword2.text + mPassword3.text + mPassword4.text);
            return psw.Trim();
        }

        /// <summary>
        /// 处理密码键盘的输入：数字、确认、删除
        /// </summary>
        private void UpdateInput(string input, bool enter, bool delete)
        {
            // psw is read before any change, so the length checks below see the digits as they
            // stood before this key.
            var psw = GetPsw();
            if (enter)
            {
                // Enter with fewer than four digits shows a toast and keeps what was typed; with
                // four digits the password is passed on.
                if (string.IsNullOrEmpty(psw) || psw.Length < 4)
                {
                    ToastMgr.Show("您输入的密码不足4位，请重新输入");
                    return;
                }

                Enter(psw);
                return;
            }

            // Delete wipes all four slots at once; with nothing entered it does nothing.
            if (delete)
            {
                if (string.IsNullOrEmpty(GetPsw()))
                {
                    return;
                }

                Clear();
                return;
            }


            // A digit goes into the first empty slot from 1 to 4; once all four are filled,
            // further digits are ignored.
            if (psw.Length < 4)
            {
                if (string.IsNullOrEmpty(mPassword1.text))
                {
                    mPassword1.text = input;
                    return;
                }

                if (string.IsNullOrEmpty(mPassword2.text))
                {
                    mPassword2.text = input;
                    return;
                }

                if (string.IsNullOrEmpty(mPassword3.text))
                {
                    mPassword3.text = input;
                    return;
                }

                if (string.IsNullOrEmpty(mPassword4.text))
                {
                    mPassword4.text = input;
                }
            }
        }

        private void Enter(string psw)
        {
            switch (mViewType)
            {
                case EM_ViewType.Set:
                {
                    // Set mode sends the password as TABLE_SET_PASSWORD and closes whatever DoTask
                    // returns.
                    if (DoTask(TaskType.TABLE_SET_PASSWORD, psw))
                    {
                    }

                    Show(false);
                    break;
                }
                
                case EM_ViewType.Input:
                {
                    // Input mode packs the table id, chair id, password and a Watcher flag from
                    // IsPlaying into a Hashtable. A waiting dialog appears only when DoTask
                    // accepts the task, and the panel closes either way.
                    var hash = new Hashtable();
                    hash.Add("TableId", mTableData.TableID);
                    hash.Add("ChairId", mChairId);
                    hash.Add("Password", psw);
                    hash.Add("Watcher", mTableData.IsPlaying());
                    
                    if (DoTask(TaskType.TABLE_ENTER_TABLE, hash))
                    {
                        DialogMgr.ShowWaiting(true);
                    }

                    Show(false);
                    break;
                }
            }
        }
    }
}
