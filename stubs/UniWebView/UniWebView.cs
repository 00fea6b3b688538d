// Stand-in for UniWebView 3: a web view component that holds its frame, URL and settings and
// raises its events on the main thread; no page is drawn. Load fetches the URL with System.Net and
// reports started/finished/error as a page load would; a "uniwebview://path?k=v" URL is turned
// into OnMessageReceived, as the plug-in does for such links. JavaScript is not run.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void PageStartedDelegate(UniWebView webView, string url);
	public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
	public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
	public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);
	public delegate void OnWebContentProcessTerminatedDelegate(UniWebView webView);

	public event PageStartedDelegate OnPageStarted;
	public event PageFinishedDelegate OnPageFinished;
	public event PageErrorReceivedDelegate OnPageErrorReceived;
	public event MessageReceivedDelegate OnMessageReceived;
	public event KeyCodeReceivedDelegate OnKeyCodeReceived;
	public event OnWebContentProcessTerminatedDelegate OnWebContentProcessTerminated;

	private static bool javaScriptEnabled = true;

	private readonly Queue<Action> pending = new Queue<Action>();
	private Rect frame;
	private string url;
	private bool isShowing;
	private bool backButtonEnabled = true;
	private bool immersiveModeEnabled = true;
	private bool showSpinnerWhileLoading;
	private bool showToolbar;

	public Rect Frame
	{
		get { return frame; }
		set { frame = value; }
	}

	public RectTransform ReferenceRectTransform { get; set; }

	public Color BackgroundColor { get; set; }

	/// <summary>
	/// Here the flag only changes the text of EvaluateJavaScript's failure payload; UniWebView
	/// switches JavaScript on or off for its web views.
	/// </summary>
	public static void SetJavaScriptEnabled(bool enabled)
	{
		javaScriptEnabled = enabled;
	}

	/// <summary>
	/// Only logs in this stub; UniWebView clears the web view's cookies.
	/// </summary>
	public static void ClearCookies()
	{
		UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Verbose, "Clear cookies.");
	}

	public void Load(string url, bool skipEncoding = false, string readAccessURL = null)
	{
		this.url = url;
		UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Info, "Load: " + url);
		if (url.StartsWith("uniwebview://", StringComparison.OrdinalIgnoreCase))
		{
			Post(() =>
			{
				if (OnMessageReceived != null)
				{
					OnMessageReceived(this, new UniWebViewMessage(url));
				}
			});
			return;
		}
		Post(() =>
		{
			if (OnPageStarted != null)
			{
				OnPageStarted(this, url);
			}
		});
		Thread loader = new Thread(() => Fetch(url));
		loader.IsBackground = true;
		loader.Start();
	}

	private void Fetch(string url)
	{
		try
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Proxy = null;
			int status;
			try
			{
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					status = (int)response.StatusCode;
				}
			}
			catch (WebException e)
			{
				HttpWebResponse response = e.Response as HttpWebResponse;
				if (response == null)
				{
					throw;
				}
				status = (int)response.StatusCode;
				response.Close();
			}
			Post(() =>
			{
				if (OnPageFinished != null)
				{
					OnPageFinished(this, status, url);
				}
			});
		}
		catch (Exception e)
		{
			int code = e is WebException ? -(int)((WebException)e).Status : -1;
			string message = e.Message;
			Post(() =>
			{
				if (OnPageErrorReceived != null)
				{
					OnPageErrorReceived(this, code, message);
				}
			});
		}
	}

	public void Reload()
	{
		if (url != null)
		{
			Load(url);
		}
	}

	/// <summary>
	/// fade, edge and duration are ignored and nothing appears on screen; UniWebView shows its
	/// native view, animated when fade or an edge is given.
	/// </summary>
	public bool Show(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
	{
		isShowing = true;
		if (completionHandler != null)
		{
			Post(completionHandler);
		}
		return true;
	}

	public bool Hide(bool fade = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f, Action completionHandler = null)
	{
		isShowing = false;
		if (completionHandler != null)
		{
			Post(completionHandler);
		}
		return true;
	}

	// Takes the frame from ReferenceRectTransform, in screen coordinates with y from the top.
	public void UpdateFrame()
	{
		if (ReferenceRectTransform == null)
		{
			return;
		}
		Vector3[] corners = new Vector3[4];
		ReferenceRectTransform.GetWorldCorners(corners);
		float x = corners[0].x;
		float width = corners[2].x - corners[0].x;
		float height = corners[2].y - corners[0].y;
		frame = new Rect(x, Screen.height - corners[2].y, width, height);
	}

	public void EvaluateJavaScript(string jsString, Action<UniWebViewNativeResultPayload> completionHandler = null)
	{
		if (completionHandler == null)
		{
			return;
		}
		UniWebViewNativeResultPayload payload = new UniWebViewNativeResultPayload();
		payload.resultCode = "-1";
		payload.data = javaScriptEnabled ? "JavaScript is not run by this web view" : "JavaScript is disabled";
		Post(() => completionHandler(payload));
	}

	public void SetBackButtonEnabled(bool enabled)
	{
		backButtonEnabled = enabled;
	}

	public void SetImmersiveModeEnabled(bool enabled)
	{
		immersiveModeEnabled = enabled;
	}

	public void SetShowSpinnerWhileLoading(bool flag)
	{
		showSpinnerWhileLoading = flag;
	}

	/// <summary>
	/// Only the show flag is kept; animated, onTop and adjustInset are ignored and no toolbar
	/// appears, unlike UniWebView, which shows a native toolbar.
	/// </summary>
	public void SetShowToolbar(bool show, bool animated = false, bool onTop = true, bool adjustInset = false)
	{
		showToolbar = show;
	}

	/// <summary>
	/// Only logs here; UniWebView clears the web view's cache.
	/// </summary>
	public void CleanCache()
	{
		UniWebViewLogger.Instance.Log(UniWebViewLogger.Level.Verbose, "Clean cache.");
	}

	private void Post(Action action)
	{
		lock (pending)
		{
			pending.Enqueue(action);
		}
	}

	private void Update()
	{
		if (isShowing && backButtonEnabled && Input.GetKeyUp(KeyCode.Escape))
		{
			Post(() =>
			{
				if (OnKeyCodeReceived != null)
				{
					OnKeyCodeReceived(this, (int)KeyCode.Escape);
				}
			});
		}
		while (true)
		{
			Action next;
			lock (pending)
			{
				if (pending.Count == 0)
				{
					return;
				}
				next = pending.Dequeue();
			}
			next();
		}
	}
}
