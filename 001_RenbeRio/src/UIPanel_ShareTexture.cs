/*
 * Share panel that shows a screenshot of a centered region of the UI with the player's name and
 * avatar, then offers share buttons. Awake caches children by path and wires the buttons. Init
 * fills the text and hides the buttons. The capture then runs either at once or, if an avatar URL
 * exists, only after the avatar downloads successfully. The capture coroutine waits for the end of
 * the frame, copies the region into mScreenShot, shows it on BG, then moves Content to the Target
 * rect and reveals the buttons. Clear destroys the texture.
 */
using System;
using System.Collections;
using RenbeRio;
using RenbeRio.Collections;
using RenbeRio.Helper;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using Object = UnityEngine.Object;

public class UIPanel_ShareTexture : MonoBehaviour
{
	private GameObject mShareBtns;
	private GameObject mCloseBtn;
	private RectTransform mContent;
	private Image mAvatar;
	private Text mUserName;
	private Text mRoomInfo;
	private HelperWebImage mWebImage;

	private Texture2D mScreenShot;

	public Image BG;
	private RectTransform mTrans;
	private RectTransform mTargetTrans;

	/// <summary>
	/// The child paths must exist as written, or Find returns null and the following calls throw.
	/// </summary>
	private void Awake()
	{
		mShareBtns = transform.Find("Buttons").gameObject;
		mCloseBtn = transform.Find("Button_Close").gameObject;
		mContent = transform.Find("Content").GetComponent<RectTransform>();
		mAvatar = transform.Find("Content/Bottom/Avatar").GetComponent<Image>();
		mUserName = transform.Find("Content/Bottom/Text_Name").GetComponent<Text>();
		mRoomInfo = transform.Find("Content/Bottom/Text_MatchInfo").GetComponent<Text>();
		mWebImage = transform.Find("Content/Bottom/Avatar").GetComponent<HelperWebImage>();
		mTrans = GetComponent<RectTransform>();
		mTargetTrans = transform.Find("Target").GetComponent<RectTransform>();

		// Both share buttons encode mScreenShot when clicked, so they depend on a finished
		// capture. They are kept hidden until ResizeContent shows them.
		transform.Find("Buttons/Button_Friend").GetComponent<Button>().onClick.AddListener(() => {
			PlatformHandle.SharePhoto(SharePlatform.WechatSession, mScreenShot.EncodeToJPG(), "测试");
		});
		transform.Find("Buttons/Button_TimeLine").GetComponent<Button>().onClick.AddListener(() => {
			PlatformHandle.SharePhoto(SharePlatform.WechatTimeline, mScreenShot.EncodeToJPG(), "测试");
		});
		transform.Find("Button_Close").GetComponent<Button>().onClick.AddListener(() => {
			gameObject.SetActiveself(false);
		});
	}

	private void OnDestroy()
	{
		Clear();
	}

	public void Init()
	{
		InitShareInfo();
		InitBaseInfo();
	}

	// 获取分享数据
	void InitShareInfo()
	{
	}

	private void InitBaseInfo()
	{
		mRoomInfo.text = (HallLogic.CurrentRoom.GameChnName + " " + DateTime.Now.ToString("yyyy/MM/dd"));
		mCloseBtn.SetActiveself(false);
		mShareBtns.SetActiveself(false);
		// Content is stretched to the whole panel while the capture runs, and then moved to Target
		// afterwards.
		mContent.sizeDelta = mTrans.sizeDelta;
		mContent.anchoredPosition = Vector2.zero;

		mUserName.text = PermanentModel.SelfInfo.Nickname;
		if ( !string.IsNullOrEmpty(PermanentModel.SelfInfo.ThirdAvatarUrl) ) {
			mAvatar.gameObject.SetActiveself(true);
			mWebImage.Replace(PermanentModel.SelfInfo.ThirdAvatarUrl);
			// If the download fails, state is false, no capture starts, and the buttons remain
			// hidden.
			mWebImage.OnDoneCall = (state, download) => {
				if (state)
				{
					CaptureScreen();
				}
			};
		} else {
			mAvatar.gameObject.SetActiveself(false);
			CaptureScreen();
		}
	}

	[ContextMenu("CaptureScreen")]
	void CaptureScreen()
	{
		// The coroutine is started by its name as a string, so renaming DelayCaptureScreen
		// requires updating this string.
		StartCoroutine("DelayCaptureScreen");
	}

	IEnumerator DelayCaptureScreen()
	{
		// Waiting for the end of the frame lets the UI finish rendering before pixels are read.
		yield return new WaitForEndOfFrame();

		// 分享图片截图样式大小
		var can = Singleton<UIViewManager>.Instance.GetRootCanvas().GetComponent<RectTransform>();
		var ratioW = Screen.width/can.rect.width; 
		var ratioH = Screen.height/can.rect.height;
		var width = 1168;
		var height = 545;
		// Canvas units are scaled into screen pixels. Example: a 1920×1080 canvas on a 960×540
		// screen gives a ratio of 0.5, so x = 376×0.5 = 188, y = 267.5×0.5 = 133.75, and the size
		// is 584×272.5.
		Rect rect = new Rect((can.rect.width - width) / 2 * ratioW, (can.rect.height - height) / 2 * ratioH, width * ratioW, height * ratioH);
		mScreenShot = Singleton<HelperScreenShot>.Instance.CaptureScreen(rect);
		BG.sprite = Sprite.Create(mScreenShot, new Rect(0, 0, mScreenShot.width, mScreenShot.height), Vector2.zero);
		BG.SetNativeSize();
		ResizeContent();
	}

	void ResizeContent()
	{
		mContent.sizeDelta = mTargetTrans.sizeDelta;
		mContent.anchoredPosition = mTargetTrans.anchoredPosition;
		mCloseBtn.SetActiveself(true);
		mShareBtns.SetActiveself(true);
	}

	/// <summary>
	/// Destroying the texture frees its memory. The field is cleared because Destroy does not null
	/// it.
	/// </summary>
	public void Clear()
	{
		Object.Destroy(mScreenShot);
		mScreenShot = null;
	}
}
