/*
 * Runs a confirmation dialog that shows a message and one or two buttons, each tied to an optional
 * handler. OnCreate caches the child widgets once. OnActive(true) clears both handlers, so SetView
 * must run after the view is activated or its handlers are lost. The escape key and the auto-close
 * timer both close the view and run the left handler. A right click either closes first or runs
 * its handler with the view left open, as set by the right button's info.
 */
using System;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;
using RenbeRio;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 提示窗口
/// 
/// 该View支持相应Key入栈，可在ViewManager中进行设置
/// </summary>
namespace RenbeRio.Modules
{
    public class ConfirmView : BaseView
    {
        public enum ViewType
        {
            OneBtn = 0,
            TwoBtn,
        }

        /// <summary>
        /// Describes one button. A default struct has CloseViewBeforeHandler false, so call Init to
        /// get the close-first, Confirm-type defaults. Only the right button's
        /// CloseViewBeforeHandler is read.
        /// </summary>
        public struct FelxibleButtonInfo
        {
            public string BtnDes;
            public FlexibleUIButton.ButtonType BtnType;
            public Action Handler;
            public bool CloseViewBeforeHandler;

            public void Init()
            {
                this.CloseViewBeforeHandler = true;
                this.BtnType = FlexibleUIButton.ButtonType.Confirm;
                this.Handler = null;
            }
        }


        private Button mLeftBtn;
        private Button mRightBtn;

        private UnityEngine.UI.Text mLeftbtnText;

        private UnityEngine.UI.Text mRightbtnText;
        //新按钮
        private FlexibleUIButton mFlexibleLeftBtn;
        /// <summary>
        /// The flexible buttons are found at the same paths as the plain buttons, so each wraps the
        /// same GameObject that OnClick matches by name.
        /// </summary>
        private FlexibleUIButton mFlexibleRightBtn;

        private Text mContent;
        private RectTransform mContentTrans;

        private Toggle mToggle;


        private ViewType mViewType = ViewType.OneBtn;
        private Action mOnRightAction;
        private Action mOnLeftAction;

        private UnityAction<bool> mToggleOnValueChanged;
        private uint mTimer = 0;

        private bool mAutoClose = true;

        //构造函数
        public ConfirmView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            //成员变量赋值
            //按钮
            this.mLeftBtn = FindChild<Button>("UI/Content/Buttons/Button_Left");
            this.mRightBtn = FindChild<Button>("UI/Content/Buttons/Button_Right");

            this.mLeftbtnText = FindChild<UnityEngine.UI.Text>("UI/Content/Buttons/Button_Left/Text");
            this.mRightbtnText = FindChild<UnityEngine.UI.Text>("UI/Content/Buttons/Button_Right/Text");


            //toggle
            this.mToggle = FindChild<Toggle>("UI/Toggle");

            //内容
            this.mContent = FindChild<Text>("UI/Content/Text");
            this.mContentTrans = mContent.GetComponent<RectTransform>();

            //新按钮
            this.mFlexibleLeftBtn = FindChild<FlexibleUIButton>("UI/Content/Buttons/Button_Left");
            this.mFlexibleRightBtn = FindChild<FlexibleUIButton>("UI/Content/Buttons/Button_Right");
        }

        /// <summary>
        /// 子类必须实现逃出按钮的注册
        /// 如果不注册，该窗口不会响应逃出按钮
        /// </summary>
        protected override void RegistEscapeKey()
        {
            // When escape is enabled it acts like the left button; otherwise a null callback is
            // registered.
            if (ResponseEscapeKey)
            {
                RegisterEscapeKey(false, () =>
                {
                    // In one-button mode the left button is hidden, so escape does nothing instead
                    // of running a handler the user cannot see.
                    if (mViewType == ViewType.OneBtn)
                    {
                        return;
                    }

                    // Here the view is hidden before the handler runs, whereas OnClick passes the
                    // handler as Show's completion action.
                    Show(false);
                    if (mOnLeftAction != null)
                    {
                        mOnLeftAction.Invoke();
                    }
                });
                return;
            }

            RegisterEscapeKey(autoClose: false, callBack: null);
        }

        public override void OnActive(bool v)
        {
            if (!v)
            {
            }
            else
            {
                DebugLog.Log("ConfirmView OnActive");
                // Handlers from an earlier use are dropped each time the view becomes active.
                mOnRightAction = null;
                mOnLeftAction = null;
            }
        }

        public void ListenToggle(bool isOn, UnityAction<bool> callBack)
        {
            DebugLog.Log("ConfirmView ListenToggle");
            mToggle.gameObject.SetActive(true);
            // Removing the old listener keeps repeated calls from stacking callbacks on the shared
            // toggle.
            if (this.mToggleOnValueChanged != null)
                mToggle.onValueChanged.RemoveListener(this.mToggleOnValueChanged);
            this.mToggleOnValueChanged = callBack;
            mToggle.onValueChanged.AddListener(this.mToggleOnValueChanged);
            // A Unity Toggle fires onValueChanged when isOn changes, so the new callback can run
            // right away if the state differs.
            mToggle.isOn = isOn;
            // Shrinks the text to 200 to make room for the toggle. SetView resets it to 240, so
            // call ListenToggle after SetView.
            var height = 200f;
            mContentTrans.sizeDelta = new Vector2(mContentTrans.sizeDelta.x, height);
        }

        public void SetView(string content, ViewType viewType, FelxibleButtonInfo leftBtn,
            FelxibleButtonInfo rightBtn, string title = "",bool canResponseKey = true, TextAnchor anchor = TextAnchor.MiddleCenter, float showTime = 0f)
        {
            mContent.alignment = anchor;
            var height = 240f;
            mContentTrans.sizeDelta = new Vector2(mContentTrans.sizeDelta.x, height);
            base.ResponseEscapeKey = canResponseKey;
            mContent.SetText(content);
            mViewType = viewType;
            mOnRightAction = rightBtn.Handler;
            mOnLeftAction = leftBtn.Handler;
            // Close-before-handler comes only from the right button, because the left path always
            // closes first.
            mAutoClose = rightBtn.CloseViewBeforeHandler;
            switch (viewType)
            {
                case ViewType.OneBtn:
                {
                    //重设旗下按钮
                    mFlexibleLeftBtn.gameObject.SetActiveself(false);
                    mFlexibleRightBtn.gameObject.SetActiveself(true);
                    // An empty or null label falls back to the configured text for the key.
                    var rightDes = string.IsNullOrEmpty(rightBtn.BtnDes)
                        ? HelperConfig.Get("btn_confirm")
                        : rightBtn.BtnDes;
                    mFlexibleRightBtn.SetButtonType(rightBtn.BtnType, rightDes);
                    break;
                }
                case ViewType.TwoBtn:
                {
                    //重设旗下按钮
                    mFlexibleLeftBtn.gameObject.SetActiveself(true);
                    mFlexibleRightBtn.gameObject.SetActiveself(true);
                    var leftDes = string.IsNullOrEmpty(leftBtn.BtnDes)
                        ? HelperConfig.Get("btn_cancle")
                        : leftBtn.BtnDes;
                    mFlexibleLeftBtn.SetButtonType(leftBtn.BtnType, leftDes);
                    var rightDes = string.IsNullOrEmpty(rightBtn.BtnDes)
                        ? HelperConfig.Get("btn_confirm")
                        : rightBtn.BtnDes;
                    mFlexibleRightBtn.SetButtonType(rightBtn.BtnType, rightDes);

                    break;
                }
            }

            //关闭旧的Timer
            HelperTimer.Kill(this.mTimer);
            // Any showTime with absolute value 0.001 or less means no auto-close. For example,
            // showTime 3 closes the view after 3 seconds and runs the left handler as if cancel
            // were pressed.
            if (Math.Abs(showTime) > 0.001f)
            {
                this.mTimer = HelperTimer.Wait(showTime, () =>
                {
                    Show(false);
                    if (mOnLeftAction != null)
                    {
                        mOnLeftAction.Invoke();
                    }
                }, "null");
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Dispatch is by GameObject name, so these strings must match the child names looked
            // up in OnCreate.
            switch (obj.name)
            {
                case "Button_Left":
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TIP,BuryingID.EM_ViewId.CONFIRMVIEW,BuryingID.EM_ButtonId.CONFIRMVIEW_click_left,string.Empty);
                    Show(isShow: false, action: () =>
                    {
                        if (mOnLeftAction != null)
                        {
                            mOnLeftAction.Invoke();
                            // The handler is cleared after it runs so a later close cannot run it
                            // again.
                            mOnLeftAction = null;
                        } 
                    });
                }
                    break;
                case "Button_Right":
                {
                    DebugLog.Log("ConfirmView|ClickBtnRight| mOnRightAction == null ? ", mOnRightAction == null);
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TIP,BuryingID.EM_ViewId.CONFIRMVIEW,BuryingID.EM_ButtonId.CONFIRMVIEW_click_right,string.Empty);
                    // The timer is stopped so a pending timeout cannot later close the view and
                    // run the left handler after a confirm.
                    HelperTimer.Kill(this.mTimer);
                    // With mAutoClose false the dialog stays open and the handler runs at once,
                    // for example to keep the view up while work continues.
                    if (mAutoClose)
                    {
                        Show(isShow: false, action: () =>
                        {
                            if (mOnRightAction != null)
                                mOnRightAction.Invoke();
                        });
                    }
                    else
                    {
                        if (mOnRightAction != null)
                            mOnRightAction.Invoke();
                    }
                }
                    break;
            }
        }
    }
}
