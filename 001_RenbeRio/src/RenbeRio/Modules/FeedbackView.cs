/*
 * Collects a feedback subject, a message and an optional phone number, and sends them with the
 * local version string. OnCreate clears both input fields, builds one pooled toggle per
 * EM_FeedbackSubject value and checks each field when editing ends, keeping the latest text in
 * mContent and mPhone. The submit button checks both fields again from their current text, so a
 * field that never raised an end-edit event is still checked. A failed check shows a TipView
 * anchored at the field's placeholder, except for a phone number that fails to parse.
 */
using System;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    public class FeedbackView : ZalnoDex
    {
        /// <summary>
        /// Set by a toggle's listener whenever that toggle turns on, including when InitToggle
        /// turns on the default choice.
        /// </summary>
        private EM_FeedbackSubject mSelectSubject;
        /// <summary>
        /// 0 means no phone number; VerifyPhone writes either the parsed value or 0.
        /// </summary>
        private long mPhone;
        private string mContent;
        private InputField mContentInputField;
        private InputField mPhoneInputField;
        private Text mContentPlaceholder;
        private ToggleGroup mToggleGroup;
        //手机号是否符合输入规范
        private bool mPhoneCorrect = true;
        //反馈内容是否符合输入规范
        private bool mContentCorrect = true;
        public FeedbackView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            mContentInputField = FindChild<InputField>("BG_Content/InputField_Content");
            mPhoneInputField = FindChild<InputField>("BG_Content/InputField_Phone");
            mContentPlaceholder = FindChild<Text>("BG_Content/InputField_Content/Placeholder");
            mToggleGroup = FindChild<ToggleGroup>("BG_Content/Subject");

            mContentInputField.text = string.Empty;
            mPhoneInputField.text = string.Empty;

            InitToggle();
            mContentPlaceholder.text = HelperConfig.Get("feedback_tip");

            //焦点离开电话号码输入框
            mPhoneInputField.onEndEdit.AddListener(content =>
            {
                VerifyPhone(content);
            });

            //焦点离开反馈内容输入框
            mContentInputField.onEndEdit.AddListener(content =>
            {
                VerifyContent(content);
            });
        }

        public override void OnClose()
        {
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                // Submit parses the phone field again, so this reset only lasts until then.
                mPhone = 0;
            }
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true, null);
        }

        //初始化类型开关,根据枚举表初始化.注意,枚举表中的每一个类型必须与预制体设计的一致
        private void InitToggle()
        {
            // Children are returned to the pool from the last index down, so the indices of
            // children not yet visited stay valid if returning one detaches it from this group.
            if (mToggleGroup.transform.childCount > 0)
            {
                for (int i = mToggleGroup.transform.childCount - 1; i >= 0; i--)
                {
                    ResourcePools.Instance.ReturnObjectToPool(mToggleGroup.transform.GetChild(i).gameObject);
                }
            }
            // One toggle is built per enum value, in the order Enum.GetValues returns them, which
            // is ascending by underlying value.
            Array subjectArray = Enum.GetValues(typeof(EM_FeedbackSubject));
            for (int i = 0; i < subjectArray.Length; i++)
            {
                //每一个类型都由一个预制体创建而来
                GameObject obj = ResourcePools.Instance.GetObjectFromPool("ToggleFeedback", "Prefabs/UISlots/");
                obj.transform.SetParent(mToggleGroup.transform);
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                // item is declared inside the loop, so each listener captures its own item and
                // selecting a toggle stores that toggle's Subject.
                var item = obj.GetComponent<UIToggleFeedback>();
                item.Subject = (EM_FeedbackSubject)subjectArray.GetValue(i);
                item.Toggle.group = mToggleGroup;
                item.Toggle.isOn = false;
                item.Toggle.onValueChanged.AddListener(isOn =>
                {
                    if (isOn)
                    {
                        mSelectSubject = item.Subject;
                    }
                });
            }

            //默认选择第一个
            try
            {
                // Turning the first toggle on raises onValueChanged, which sets mSelectSubject.
                // With no children, GetChild throws and the exception is only logged.
                mToggleGroup.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
            }
            catch (Exception e)
            {
                DebugLog.LogException("Toggle is not find", e);
            }
        }
        //核对输入的内容
        private bool VerifyContent(string content)
        {
            // The text is stored even when empty; null or empty text fails and shows the tip at
            // the content placeholder.
            mContent = content;
            if (string.IsNullOrEmpty(content))
            {
                mContentCorrect = false;
                var tipView = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");
                tipView.SetInfo(mContentPlaceholder.gameObject, "内容不能为空");
                return false;
            }
            mContentCorrect = true;
            return true;
        }

        /// <summary>
        /// The phone number is optional, so empty text passes with mPhone 0. Text shorter than 11
        /// characters fails with a tip; otherwise it must parse as a long, so "12345678901" gives
        /// that number while "1234567890a" fails without a tip. Only a minimum length is checked,
        /// so 12 digits also pass.
        /// </summary>
        private bool VerifyPhone(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                mPhone = 0;
                mPhoneCorrect = true;
                return true;
            }

            if (content.Length < 11)
            {
                mPhone = 0;
                var tipView = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip");
                tipView.SetInfo(mPhoneInputField.placeholder.gameObject, "您输入的手机号不足11位");
                mPhoneCorrect = false;
                return false;
            }
            if (!long.TryParse(content, out mPhone))
            {
                mPhone = 0;
                mPhoneCorrect = false;
                return false;
            }
            return true;
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    Show(false, false);
                    break;
                case "Button_Submit":
                    // || short-circuits: when the content check fails, the phone field is not
                    // checked, so at most one tip appears. On success, the subject, content,
                    // ShowVersion string and phone (0 when empty) are sent and the panel closes.
                    if (!VerifyContent(mContentInputField.text) || !VerifyPhone(mPhoneInputField.text))
                    {
                        Debug.LogError("  mContentCorrect =" + mContentCorrect + "  mPhoneCorrect =" + mPhoneCorrect);
                        return;
                    }
                    CommModule.SendFeedback(mSelectSubject, mContent, Singleton<VersionManager>.Instance.LocalVersionInfo.ShowVersion, mPhone);
                    Show(false, false);
                    break;
                
            }
        }
    }
}
