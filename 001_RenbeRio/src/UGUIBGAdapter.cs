/*
 * Sizes a background image in Start so it covers the root canvas while keeping its raw aspect
 * ratio.
 */
using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
class UGUIBGAdapter : MonoBehaviour
{
    /// <summary>
    /// 原始大小
    /// </summary>
    public float RawImageWidth = 1656;
    public float RawImageHeight = 720;

    /// <summary>
    /// 原始比例--宽高比
    /// </summary>
    private float RawImageRatio = 2.3f;

    private Image mImage;

    private RectTransform mCanvasRectTransform;

    void Start()
    {
        mImage = GetComponent<Image>();
        mCanvasRectTransform = Singleton<UIViewManager>.Instance.GetRootCanvasTrans();

        AdaptBG();
    }

    void AdaptBG()
    {
        // Needs both the canvas and a sprite; otherwise it logs which one is missing and leaves
        // the size alone.
        if (mCanvasRectTransform == null || mImage.overrideSprite == null)
        {
            DebugLog.LogErr("UGUIBGAdapter AdaptBG Fail:{0},{1}", mCanvasRectTransform == null, mImage.overrideSprite == null);
            return;
        }

        // Replaces the 2.3 default with the ratio of the raw size fields: 1656 / 720 = 2.3.
        RawImageRatio = RawImageWidth / RawImageHeight;
        float TargetWidth = 0, TargetHeight = 0;
        float screenRatio = Screen.width / (float)Screen.height;
        bool narrowThanRaw = (screenRatio < RawImageRatio);
        // Example: a 1920 by 1080 screen has a ratio of 1.78, narrower than 2.3. Height then
        // matches the canvas and width becomes height times 2.3, overflowing the sides. Wider
        // screens match the width and overflow at the top and bottom.
        if (narrowThanRaw)
        {
            TargetHeight = mCanvasRectTransform.sizeDelta.y;
            TargetWidth = TargetHeight * RawImageRatio;
        }
        else
        {
            TargetWidth = mCanvasRectTransform.sizeDelta.x;
            TargetHeight = TargetWidth / RawImageRatio;
        }

        GetComponent<RectTransform>().sizeDelta = new Vector2(TargetWidth, TargetHeight);
    }
}
