/*
 * Manages a single shared UniWebView: it creates and configures it, loads and shows URLs, passes
 * messages in both directions between Unity and page JavaScript, and tears it down. The Show
 * overloads create the view only when none exists, store the caller's load-result and message
 * callbacks, and use Application.OpenURL on platforms other than iPhone, Android and the OSX
 * editor. Page events come back through the static handlers. When HasSN is set, a finished page
 * load asks HelperWebSN for a new serial number. Close destroys the view and clears cache and
 * cookies, so the next Show builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Eldeto.Common;
using UnityEngine;
using RenbeRio;
using RenbeRio.Modules;

public class HelperWebView
{
    public static bool HasSN
    {
        get;
        set;
    }

    public static bool IsShow
    {
        get;
        set;
    }

    private static UniWebView mWebView = null;

    /// <summary>
    /// 内嵌区（顶部UI + WebView）
    /// </summary>
    public static Rect UniViewInsetsForIOS(RectTransform srcRt, RectTransform canvasRt)
    {
        // The result packs the insets into Rect fields in a nonstandard order: x is top, y is
        // left, width is bottom and height is right. The first Show overload reads them back in
        // that same order.
        Rect vect = Rect.zero;

        if (srcRt == null || canvasRt == null)
        {
            DebugLog.LogErr("Uniwebview|UniViewInsetsForIOS| srcRt is null = {0}, canvasRt is null = {1}", srcRt == null, canvasRt == null);
            return vect;
        }

        // 获取实例对象 element在世界世界坐标系的（左下点，左上点，右上点，右下点）
        Vector3[] ElementCorners = new Vector3[4];
        //corners[0]是左下角，corners[1]是左上角， corners[2]是右上角， corners[3]是右下角
        srcRt.GetWorldCorners(ElementCorners);
        //element在世界坐标系的 左下点与右上点
        float eleminX = ElementCorners.Min(c => c.x);
        float elemaxX = ElementCorners.Max(c => c.x);
        float eleminY = ElementCorners.Min(c => c.y);
        float elemaxY = ElementCorners.Max(c => c.y);

        // Canvas在世界坐标系的 左下点与右上点
        Vector3[] canvasCorners = new Vector3[4];
        canvasRt.GetWorldCorners(canvasCorners);
        float canminX = canvasCorners.Min(c => c.x);
        float canmaxX = canvasCorners.Max(c => c.x);
        float canminY = canvasCorners.Min(c => c.y);
        float canmaxY = canvasCorners.Max(c => c.y);

        // The ratio converts world units to screen pixels. For example, a canvas 1080 world units
        // wide on a 2160-pixel screen gives _ratioX = 2, so an element whose left edge is 100
        // units inside the canvas gets leftInset 200.
        float _ratioX = Screen.width / (canmaxX - canminX);
        float _ratioY = Screen.height / (canmaxY - canminY);

        // element在canvas内的坐标(_ratioX/Y 分辨率的缩放系数)
        float topInset = (canmaxY - elemaxY) * _ratioY;
        float leftInset = (eleminX - canminX) * _ratioX;
        float bottomInset = (eleminY - canminY) * _ratioY;
        float rightInset = (canmaxX - elemaxX) * _ratioX;

        // Each inset is truncated toward zero by the int casts.
        vect = new Rect((int)topInset, (int)leftInset, (int)bottomInset, (int)rightInset);

        DebugLog.Log("Uniwebview|UniViewInsetsForIOS| UniWebViewHelper.screen：{0}/{1}，AdaptedScreen：{2}/{3}，_ratioX={4},_ratioY={5}，vect ={6}",
            Screen.width, Screen.height,SetCanvasBounds.AdaptedWidth, SetCanvasBounds.AdaptedHeight, _ratioX,_ratioY, vect);

        return vect;
    }

    public static Rect GetViewInsets(RectTransform srcRt, RectTransform canvasRt)
    {
        return UniViewInsetsForIOS(srcRt, canvasRt);
    }

    /// <summary>
    /// Nothing happens when cmd is empty or no view exists. parameters must not be null, because
    /// Convert2JsonStr reads its Keys.
    /// </summary>
    public static void SendCommondToJs(string cmd, Dictionary<string, string> parameters)
    {
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }

        if (null == mWebView)
        {
            return;
        }

        string cmdParam = Convert2JsonStr(cmd, parameters);
        DebugLog.Log("CmdParam:"+cmdParam);
        mWebView.EvaluateJavaScript(cmdParam,null);
    }

    public static void SendCommondFucToJs(string methodName,params object[] args)
    {
        if (string.IsNullOrEmpty(methodName))
        {
            return;
        }

        if (null == mWebView)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        // Arguments are appended with their default string form and are not quoted. For example,
        // "f" with (1, "a") produces f(1,a);.
        for (int i = 0; i < args.Length; i++)
        {
            sb.Append(args[i]);
            if (i != args.Length - 1)
            {
                sb.Append(',');
            }
        }

        string runJs = StringUtils.Contact(methodName,"(",sb,");");
        DebugLog.Log("Uniwebview|SendCommondFucToJs| {0}",runJs);
        mWebView.EvaluateJavaScript(runJs, paylaod =>
        {
         // A resultCode of "0" is logged as success and any other code as failure. The result is
         // only logged.
         DebugLog.Log(paylaod.resultCode.Equals("0") ?"Uniwebview|SendToJs|success  code = {0},{1}":"Uniwebview|SendToJs|fail code = {0},{1}", paylaod.resultCode, paylaod.data);
        });
    }

    /// <summary>
    /// Keys and values are wrapped in quotes without escaping, and every pair is followed by a
    /// comma. For example, cmd "a" with {x:1} gives OnReceivedMessageFromUnity("a",{"x":"1",}). An
    /// empty dictionary gives {}.
    /// </summary>
    private static string Convert2JsonStr(string cmd, Dictionary<string, string> parameters)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("{");
        var keyList = parameters.Keys.ToList();
        for (int i = 0; i < keyList.Count; i++)
        {
            var key = keyList[i];
            var param = parameters[key];
            sb.Append("\"").Append(key).Append("\"").Append(":").Append("\"").Append(param).Append("\"").Append(",");
        }

        sb.Append("}");

        string sendCmd = StringUtils.Contact("OnReceivedMessageFromUnity(\"", cmd, "\",", sb, ")");

        return sendCmd;
    }
    private static Action<UniWebViewMessage> mMessageHandler;
    private static Action<bool, int, string> mLoadResult;

    public static void Show(string url, Action<bool, int, string> loadResult,
        Action<UniWebViewMessage> onMessage = null, bool hasSN = true, Rect edgeInsets = new Rect())
    {
        // Callbacks are replaced on every call, even when the view already exists, so only the
        // latest caller receives events.
        mMessageHandler = onMessage;
        mLoadResult = loadResult;
        if (mWebView == null)
        {
            mWebView = new GameObject("UniWebView").AddComponent<UniWebView>();
            mWebView.OnMessageReceived += OnReceivedMessage;
            mWebView.OnKeyCodeReceived += OnReceivedKeyCode;
            mWebView.OnPageStarted += OnPageStarted;
            mWebView.OnPageFinished += OnPageFinished;
            mWebView.OnPageErrorReceived += OnPageErrorReceived;
            mWebView.OnWebContentProcessTerminated += OnWebContentProcessTerminated;
            // The frame is set only when the view is created, so a later call that reuses the view
            // keeps the old frame. Left = edgeInsets.y and top = edgeInsets.x. Width subtracts
            // left and right (height); height subtracts top and bottom (width).
            mWebView.Frame = new Rect(edgeInsets.y, edgeInsets.x, Screen.width - edgeInsets.y - edgeInsets.height, Screen.height - edgeInsets.x - edgeInsets.width);
            mWebView.BackgroundColor = Contants.TransparentColor;
            mWebView.SetBackButtonEnabled(false);
            mWebView.SetShowSpinnerWhileLoading(false);
            mWebView.SetImmersiveModeEnabled(true);
            mWebView.SetShowToolbar(false, false, true, false);
            UniWebView.SetJavaScriptEnabled(true);
        }

        // On other platforms the URL opens externally, although the view object above has already
        // been created.
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor)
        {
            DebugLog.Log("Uniwebview|Application.OpenURL：{0}", url);
            Application.OpenURL(url);
        }
        else
        {
            DebugLog.Log("UniWebView|ShowhasSN={0}, url={1}", hasSN, url);
            if (mWebView != null)
            {
                IsShow = true;
                HasSN = hasSN;
                mWebView.Load(url);
                // The view fades in from the top edge over 0.4 seconds.
                mWebView.Show(true, UniWebViewTransitionEdge.Top, 0.4f, null);
            }
            else
            {
                ToastMgr.Show("加载页面出错!", 0.2f, 20f, 2f);
                Close();
            }
        }
    }

    /// <summary>
    /// Same as the first overload, except that the view's size comes from referTrans rather than
    /// from fixed insets. That binding is also set only at creation.
    /// </summary>
    public static void Show(string url, RectTransform referTrans, Action<bool, int, string> loadResult,
        Action<UniWebViewMessage> onMessage = null, bool hasSN = true)
    {
        mMessageHandler = onMessage;
        mLoadResult = loadResult;
        if (mWebView == null)
        {
            mWebView = new GameObject("UniWebView").AddComponent<UniWebView>();
            mWebView.OnMessageReceived += OnReceivedMessage;
            mWebView.OnKeyCodeReceived += OnReceivedKeyCode;
            mWebView.OnPageStarted += OnPageStarted;
            mWebView.OnPageFinished += OnPageFinished;
            mWebView.OnPageErrorReceived += OnPageErrorReceived;
            mWebView.OnWebContentProcessTerminated += OnWebContentProcessTerminated;
            mWebView.ReferenceRectTransform = referTrans;
            mWebView.BackgroundColor = Contants.TransparentColor;
            mWebView.SetBackButtonEnabled(false);
            mWebView.SetShowSpinnerWhileLoading(false);
            mWebView.SetImmersiveModeEnabled(true);
            mWebView.SetShowToolbar(false, false, true, false);
            UniWebView.SetJavaScriptEnabled(true);
        }

        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor)
        {
            DebugLog.Log("Uniwebview|Application.OpenURL：{0}", url);
            Application.OpenURL(url);
        }
        else
        {
            DebugLog.Log("UniWebView|ShowhasSN={0}, url={1}", hasSN, url);
            if (mWebView != null)
            {
                IsShow = true;
                HasSN = hasSN;
                mWebView.Load(url);
                mWebView.Show(true, UniWebViewTransitionEdge.Top, 0.4f, null);
            }
            else
            {
                ToastMgr.Show("加载页面出错!", 0.2f, 20f, 2f);
                Close();
            }
        }
    }

    /// <summary>
    /// The host UI calls this when its layout changes, so a view bound to a RectTransform
    /// recalculates its frame.
    /// </summary>
    public static void OnRectTransformDimensionsChange()
    {
        if (mWebView != null)
        {
            mWebView.UpdateFrame();
        }
    }

    #region Message Callback
    public static void OnReceivedMessage(UniWebView webView,UniWebViewMessage message)
    {
        DebugLog.Log("UniWebView|ReceivedMessage| {0}",message.RawMessage);
        if (mMessageHandler != null)
        {
            mMessageHandler(message);
        }
    }

    static void OnReceivedKeyCode(UniWebView webView, int keyCode)
    {
        DebugLog.Log("UniWebViewv|ReceivedKeyCode | {0}", keyCode);
    }

    static void OnPageStarted(UniWebView webView, string url)
    {
        DebugLog.Log("UniWebView|OnPageStarted| {0}", url);
    }

    /// <summary>
    /// The load callback is called with success=true whatever the HTTP statusCode is. Callers must
    /// check the code themselves.
    /// </summary>
    static void OnPageFinished(UniWebView webView, int statusCode, string url)
    {
        DebugLog.Log("UniWebView|OnPageFinished| statusCode = {0}:{1}", statusCode, url);
        if (mLoadResult != null)
        {
            mLoadResult(true, statusCode, url);
        }
        if (HasSN)
        {
            // Each finished page load asks for a fresh serial number. This includes navigations
            // inside the page.
            HelperWebSN.NewSN();
        }
    }

    static void OnPageErrorReceived(UniWebView webView, int statusCode, string errStr)
    {
        DebugLog.LogErr("UniWebView|OnPageErrorReceived| statusCode = {0}:{1}", statusCode, errStr);
        if (mLoadResult != null)
        {
            mLoadResult(false, statusCode, errStr);
        }
    }

    static void OnWebContentProcessTerminated(UniWebView webView)
    {
        DebugLog.LogErr("UniWebView|OnWebContentProcessTerminated");
        if (webView != null)
        {
            // When the web content process is terminated, the page is reloaded instead of the view
            // being closed.
            webView.Reload();
        }
    }
    #endregion

    /// <summary>
    /// Handlers are detached before the view is destroyed so no event reaches a dead view. mWebView
    /// is set to null so the next Show creates a new one. Cache and cookies are cleared for every
    /// web view, not just this page.
    /// </summary>
    public static void Close()
    {
        DialogMgr.HideWaiting();
        if (mWebView != null)
        {
            mWebView.Hide();
            mWebView.OnMessageReceived -= OnReceivedMessage;
            mWebView.OnKeyCodeReceived -= OnReceivedKeyCode;
            mWebView.OnPageStarted -= OnPageStarted;
            mWebView.OnPageFinished -= OnPageFinished;
            mWebView.OnPageErrorReceived -= OnPageErrorReceived;
            mWebView.OnWebContentProcessTerminated -= OnWebContentProcessTerminated;
            mWebView.CleanCache();
            UniWebView.ClearCookies();
            GameObject.Destroy(mWebView.gameObject);
            mWebView = null;
            DebugLog.Log("UniWebView|Close| "+new System.Diagnostics.StackTrace());
        }

        HasSN = false;

        if (!IsShow)
        {
            return;
        }
        IsShow = false;
    }

    /// <summary>
    /// Toggles visibility with no fade, and only when a view exists. IsShow stays unchanged when
    /// there is no view.
    /// </summary>
    public static void SetActive(bool state)
    {
        if (mWebView != null)
        {
            IsShow = state;
            if (state)
            {
                mWebView.Show(false);
            }
            else
            {
                mWebView.Hide(false);
            }
        }
    }
}
