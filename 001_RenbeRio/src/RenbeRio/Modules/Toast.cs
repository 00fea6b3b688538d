/*
 * Shows one toast. Init measures the message and stores its position and timing. Start then lays
 * out the text and background, fades in, waits, fades out, destroys its own GameObject and calls
 * the completion callback. Up slides a toast that is already showing upward, so a newer toast can
 * sit below it. Every animation is a DOTween float tween with linear easing. Init must run before
 * Start, because Show reads the message, the y position and the wait time that Init sets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class Toast : MonoBehaviour
    {
        public CanvasGroup m_CanvasGroup;
        public Text m_Text;
        public RectTransform BG;
        public RectTransform TextTrans;
        public string Msg
        {
            get { return m_Msg; }
        }

        /// <summary>
        /// This is the new message's text height plus 30, measured in Init. ToastCheck reads it to
        /// decide how far to push older toasts up.
        /// </summary>
        public float BGHeight { get; private set; }
        /// <summary>
        /// This start value is replaced in Init before Show reads it.
        /// </summary>
        private float m_y = 160;
        private RectTransform m_CanvasRT;
        private RectTransform m_SelfRT;

        private float m_StartPos;
        private float m_EndPos;
        private float SHOW_WAIT_TIME = 1;

        private string m_Msg;
        private TweenCallback m_Callback;

        private float m_tarRatio;

        private const float TOAST_MOVE_TIME = 0.2f;
        private const float ALPHA_SHOW_TIME = 0.5f;
        private const float ALPHA_DISAPPEAR_TIME = 0.5f;

        public const string KEY_MSG = "msg";
        public const string KEY_RATIO = "ratio";
        public const string KEY_YPOS = "YPOS";
        public const string KEY_SHOWTIME = "ShowTime";

        private void Awake()
        {
            m_CanvasRT = Singleton<UIViewManager>.Instance.GetRootCanvasTrans();
            m_SelfRT = GetComponent<RectTransform>();
        }

        void Start()
        {
            Show();
        }

        public void Init(string msg, float tarRatio, float targetPosY, float showTime, TweenCallback callback)
        {
            this.m_Msg = msg;
            this.m_Callback = callback;
            this.m_tarRatio = tarRatio;

            // The extra lift is half the safe-area y, capped at 15. For example, a safe-area y of
            // 40 gives min(20, 15) = 15, so a targetPosY of 0 puts the toast at y 15.
            float y = Mathf.Min(SetCanvasBounds.SafeRect.y/2, 15);
            m_y = targetPosY + y;
            // The message is set only long enough to force a layout pass and read its height. The
            // old text is then restored, so nothing visible changes until Show runs.
            string oldText = m_Text.text;
            m_Text.text = m_Msg;
            LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);
            // The 30 matches the vertical padding that Show adds to the background, so the
            // measured height equals the final background height.
            BGHeight = TextTrans.rect.height + 30;
            m_Text.text = oldText;

            SHOW_WAIT_TIME = showTime;
        }

        public void Up(TweenCallback onComplete = null, float moveYOffset = 0)
        {
            // Starting from the current y means repeated Up calls add up. A toast pushed twice
            // ends up two steps higher.
            m_StartPos = m_SelfRT.anchoredPosition.y;

            if (moveYOffset == 0)
            {
                m_EndPos = m_StartPos + this.BG.sizeDelta.y + 10; //整体往上移动一个自己的高度 +10代表间距10
            }
            else
            {
                // When an offset is given, for example the new toast's height of 70, the toast
                // moves up 70 + 10 = 80.
                m_EndPos = m_StartPos + moveYOffset + 10;
            }

            MoveY(m_SelfRT, m_StartPos, m_EndPos, TOAST_MOVE_TIME, onComplete);
        }

        private void Show()
        {
            m_Text.text = m_Msg;

            LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);

            // The preferred width is the width the text would need on one line, read after a
            // forced rebuild so it reflects m_Msg.
            float preferredWidth = LayoutUtility.GetPreferredWidth(TextTrans);

            float xOffset = 280;
            // Short text is narrowed to its preferred width, and the side padding shrinks with it.
            // For example, a rect 600 wide, a preferred width of 400 and a self width of 0 give
            // min(200 + 0, 280) = 200. Text that fills the rect keeps the full 280.
            if (preferredWidth < TextTrans.rect.width)
            {

                xOffset = Mathf.Min(TextTrans.rect.width - preferredWidth + Mathf.Abs(m_SelfRT.sizeDelta.x / 2),
                    xOffset);
                // The layout is rebuilt again so the text rect read below reflects the narrowed
                // width.
                TextTrans.sizeDelta = new Vector2(preferredWidth, TextTrans.rect.height);
                LayoutRebuilder.ForceRebuildLayoutImmediate(TextTrans);
            }

            // The background is the text size plus xOffset across and 30 in height, the same
            // padding that BGHeight assumed.
            Vector2 bgSize = new Vector2(TextTrans.rect.width + xOffset, TextTrans.rect.height + 30);
            BG.sizeDelta = bgSize;

            // Only y is set, from Init. The x position keeps whatever the prefab placed.
            m_SelfRT.anchoredPosition = new Vector2(m_SelfRT.anchoredPosition.x, m_y);
            AlphaShow(() =>
            {
                HelperTimer.Wait(SHOW_WAIT_TIME, () =>
                {
                    AlphaDisappear(() =>
                    {
                        // The GameObject is destroyed before the callback runs. ToastCheck's
                        // callback then drops this toast from its list.
                        Destroy(gameObject);

                        if (m_Callback != null)
                        {
                            m_Callback();
                        }
                    });
                })
                ;
            });
        }

        /// <summary>
        /// 透明度显示
        /// </summary>
        private void AlphaShow(TweenCallback onComplete = null)
        {
            AlphaFromTo(m_CanvasGroup, 0f, 1f, ALPHA_SHOW_TIME, onComplete);
        }

        /// <summary>
        /// 透明度消失
        /// </summary>
        private void AlphaDisappear(TweenCallback onComplete = null)
        {
            AlphaFromTo(m_CanvasGroup, 1f, 0f, ALPHA_DISAPPEAR_TIME, onComplete);
        }

        /// <summary>
        /// 透明度变化
        /// </summary>
        private void AlphaFromTo(CanvasGroup canvasGroup, float startAlpha, float endAlpha, float duration, TweenCallback onComplete = null)
        {
            // The setter lambda writes the tweened value straight into the CanvasGroup each
            // update.
            Tweener tweener = DOTween.To((alpha) => { canvasGroup.alpha = alpha; },
            startAlpha, endAlpha, duration).SetEase(Ease.Linear);

            // The completion callback is attached to the tweener. A null callback means nothing
            // runs when the tween ends.
            tweener.onComplete = onComplete;
        }

        private void MoveY(RectTransform tar, float startPos, float endPos, float duration, TweenCallback onComplete = null)
        {
            // Only y is animated. x is re-read every update, so it is left as it is.
            Tweener tweener = DOTween.To((pos) => { tar.anchoredPosition = new Vector2(tar.anchoredPosition.x, pos); },
                startPos, endPos, duration).SetEase(Ease.Linear);

            tweener.onComplete = onComplete;
        }

    }

}
