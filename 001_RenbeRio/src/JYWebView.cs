/*
 * Web view panel that caches its canvas, web view area, waiting indicator, close button, title and
 * frame when created. On creation and on every activation it hides the frame and shows the waiting
 * indicator.
 */
using UnityEngine;

using UnityEngine.UI;

using RenbeRio.Helper;

using RenbeRio;

using RenbeRio.Modules;

using UnityEngine.EventSystems;

public class JYWebView : ZalnoDex
{
    protected RectTransform mCanvasRectTransform;
    protected RectTransform mWebViewRectTransform;
    protected GameObject mWaiting;
    protected Text mTitle;
    protected GameObject mBackBtn;//浏览器内关闭按钮
    protected GameObject mWebFrame;//浏览器背景框

    public JYWebView(string name)
        : base(name)
    {
    }

    public override void OnCreate()
    {
        //Canvas scale
        this.mCanvasRectTransform = GameObject.Find("Canvas").GetComponent<RectTransform>();
        //webview rect transform
        this.mWebViewRectTransform = FindChild<RectTransform>("BG_Content/WebView");
        //等待界面
        this.mWaiting = FindChild("Waiting");
        //浏览器返回按钮
        this.mBackBtn = FindChild("Bottom/Button_Close");
        //浏览器title
        this.mTitle = FindChild<Text>("Title");
        //浏览器背景框
        this.mWebFrame = FindChild("BG_Content/Frame");
        //初始化
        this.Init();
    }

    /// <summary>
    /// Deactivation does nothing; only showing the panel resets its state.
    /// </summary>
    public override void OnActive(bool v)
    {
        if (v)
        {
            this.Init();
        }
    }

    /// <summary>
    /// Puts the panel in its loading state. The frame is null-checked before it is hidden, while
    /// the waiting object is passed straight to SetActiveself.
    /// </summary>
    private void Init()
    {
        if (this.mWebFrame != null)
        {
            UtilGameObject.SetActiveself(this.mWebFrame, false);
        }
        UtilGameObject.SetActiveself(this.mWaiting, true);
    }
}
