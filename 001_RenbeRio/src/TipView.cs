/*
 * Shows a tooltip next to a target UI element and keeps its text inside the adapted screen width.
 * It closes 3 seconds after SetInfo, or on the first pointer press outside any TipView. A press
 * that comes before 3 seconds of showing is delayed until that minimum has passed. The pointer
 * listener is added in OnActive(true) and removed in both OnClose and OnActive(false), and the
 * single close timer is tracked in mTimerId.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

public class TipView : BaseView
{
    /// <summary>
    /// This is the right-hand margin in design units, kept between the tooltip and the screen edge
    /// when the width is limited.
    /// </summary>
    float mBarginWidth = 20;
    /// <summary>
    /// The value is in milliseconds; it is multiplied by 0.001 wherever it is handed to
    /// HelperTimer.
    /// </summary>
    float mShowingTimeAtLeast = 3000;

    float mArrowHeight = 7.5f;

    Text mContent;
    Image mBG;

    float xOffset;
    float yOffset;

    RectTransform mBgRectTransform;
    RectTransform mContentRectTransform;

    DateTime mStartShowTime;

    uint mTimerId;

    /// <summary>
    /// This makes only the first outside press schedule a close. It is reset when the view closes
    /// or is deactivated.
    /// </summary>
    bool mFirst;

    public TipView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        mContent = this.FindChild<Text>("Content/Text");
        mBG = this.FindChild<Image>("Content");
        mBgRectTransform = mBG.GetComponent<RectTransform>();
        mContentRectTransform = mContent.GetComponent<RectTransform>();
        // The content's offset inside the background, taken as absolute values. It serves as the
        // padding in both the width limit and the background size.
        xOffset = Mathf.Abs(mContentRectTransform.anchoredPosition.x);
        yOffset = Mathf.Abs(mContentRectTransform.anchoredPosition.y);
    }

    public override void OnClose()
    {
        mFirst = false;
        HelperTimer.Kill(mTimerId);
        UGUIGlobalEventListener.Instance.OnPointerDownEvent -= OnClickDown;
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
            UGUIGlobalEventListener.Instance.OnPointerDownEvent += OnClickDown;
            // Showing time is measured from activation, not from SetInfo.
            mStartShowTime = System.DateTime.Now;
        }
        else
        {
            mFirst = false;
            HelperTimer.Kill(mTimerId);
            UGUIGlobalEventListener.Instance.OnPointerDownEvent -= OnClickDown;
        }
    }

    private void OnClickDown(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // Presses that land on any TipView are ignored, so touching the tooltip does not close it.
        BaseView baseView = Singleton<ViewHelper>.Instance.GetFirstRootView(obj, true);
        if (baseView != null && baseView is TipView)
        {
            return;
        }

        if (mFirst)
        {
            return;
        }
        mFirst = true;

        // For example, a press 1200 ms after activation is under 3000, so the close is rescheduled
        // for (3000 - 1200) * 0.001 = 1.8 s and the old timer is killed first.
        float time = (float)(System.DateTime.Now - mStartShowTime).TotalMilliseconds;
        if (time < mShowingTimeAtLeast) //是否存在显示时间不足的情况
        {
            HelperTimer.Kill(mTimerId);
            mTimerId = HelperTimer.Wait((mShowingTimeAtLeast - time)*0.001f, () =>
            {
                Show(false);
            });
        }
        else
        {
            Show(false);
        }
    }

    public void SetInfo(GameObject target, string content, params object[] args)
    {
        mContent.SetText(content, args);

        RectTransform rectTransform = target.GetComponent<RectTransform>();
        bool ret = AdaptPos(rectTransform);
        if (!ret)
        {
            // If AdaptPos fails, the background is placed at the target's world position instead.
            mBgRectTransform.position = target.transform.position;
        }

        // The layout is rebuilt after AdaptPos has set the width, so the content height that
        // AdapterBG reads matches the wrapped text.
        LayoutRebuilder.ForceRebuildLayoutImmediate(mContentRectTransform);
        AdapterBG();

        //显示n秒关闭
        HelperTimer.Kill(mTimerId);

        // Any earlier timer was killed just above, so only one close is ever pending.
        mTimerId = HelperTimer.Wait(mShowingTimeAtLeast*0.001f, () =>
        {
            Show(false);
        });
    }

    private bool AdaptPos(RectTransform target)
    {
        if (target == null)
        {
            return false;
        }

        Canvas rootCanvas = Singleton<UIViewManager>.Instance.GetRootCanvas();
        // The target's world position is converted to screen pixels through the root canvas
        // camera.
        Vector2 position = RectTransformUtility.WorldToScreenPoint(rootCanvas.worldCamera, target.position);

        float screenWidth = Screen.width; //实际屏幕
        float screenHeight = Screen.height; //实际屏幕

        float adaptedScreenWidth = SetCanvasBounds.AdaptedScreenWidth;
        float adaptedScreenHeight = SetCanvasBounds.AdaptedScreenHeight;

        float xWidthRatio = screenWidth / adaptedScreenWidth;
        // These ratios convert design units to screen pixels. The next step moves the point from
        // the target's pivot to its lower-left corner: a target 100 wide with pivot.x 0.5 and a
        // ratio of 2 shifts left by 100 * 2 * 0.5 = 100 pixels.
        float yHeightRatio = screenHeight / adaptedScreenHeight;

        //矫正作用点
        position = new Vector2(position.x - target.rect.size.x * xWidthRatio*target.pivot.x,
            position.y - target.rect.size.y * target.pivot.y*yHeightRatio);

        // This is the preferred width of the content text on the horizontal axis.
        float contentWidth = LayoutUtility.GetPreferredSize(mContentRectTransform, 0);

        // The content keeps its preferred width if it fits to the right of the target with padding
        // and margin. For example, with an adapted width of 1280, x at 900, xOffset 10 and content
        // 400, the total is 900 + 400 + 20 + 20 = 1340, so the width becomes 1280 - 900 - 20 - 20
        // = 340.
        if (adaptedScreenWidth > position.x / xWidthRatio + (contentWidth + xOffset*2 + mBarginWidth))
        {
            mContentRectTransform.sizeDelta = new Vector2(contentWidth, mBgRectTransform.sizeDelta.y);
        }
        else
        {
            float contentHeigh = adaptedScreenWidth - position.x / xWidthRatio - xOffset*2 - mBarginWidth;
            mContentRectTransform.sizeDelta = new Vector2(contentHeigh, mBgRectTransform.sizeDelta.y);
        }

        //矫正底图作用点
        position[1] += 2;

        Vector3 worldPoint;
        // The screen point, raised by 2 pixels, is turned back into a world point on the root
        // canvas plane. If that conversion fails, the method returns false.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rootCanvas.transform as RectTransform, position,
            rootCanvas.worldCamera, out worldPoint))
        {
            mBgRectTransform.position = worldPoint;
            return true;
        }
        return false;
    }

    private void AdapterBG()
    {
        // The background width is the content width plus xOffset plus 15. The height adds
        // (|yOffset| - arrow) * 2 + arrow. For example, content 40 tall with a yOffset of 12.5
        // gives 40 + 10 + 7.5 = 57.5.
        mBgRectTransform.sizeDelta = new Vector2(mContentRectTransform.sizeDelta.x + xOffset + 15,
            mContentRectTransform.sizeDelta.y + (Mathf.Abs(yOffset) - mArrowHeight)*2 + mArrowHeight);
    }
}
