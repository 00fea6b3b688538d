/*
 * Bridges game code to native photo saving, sharing and third-party login on mobile. Static entry
 * points start a coroutine on a hidden GameObject created on first use. The coroutine waits one
 * frame, then calls the native helper with this object's name and a callback method name, so
 * results come back to that method. Callbacks show toasts, forward login results to the login
 * controller, or parse share results and confirm successful WeChat shares with the server.
 */
using Eldeto;
using Eldeto.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using RenbeRio.Helper;
using RenbeRio.Modules;

namespace RenbeRio.Modules
{
	internal class PlatformHandle:MonoBehaviour
	{
		#region 单例
		private static PlatformHandle m_Instance = null;

		/// <summary>
		/// Created on first access as a new GameObject named PlatformHandle; native calls are given
		/// that object name for their callbacks.
		/// </summary>
		private static PlatformHandle Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new GameObject("PlatformHandle").AddComponent<PlatformHandle>();
				}
				return m_Instance;
			}
		}
		#endregion

		private uint mTimeOutTimerId;

		/// <summary>
		/// 保存照片到系统相册
		/// </summary>
		/// <param name="filePath"></param>
		public static void ScanFiles(string filePath)
		{
			Instance.StartCoroutine(Instance.ScanFilesCoroutine(filePath));
		}

		private IEnumerator ScanFilesCoroutine(string filePath)
		{
			yield return null;

			// Saving to the album is requested only on iOS; on other platforms nothing happens and
			// no callback arrives.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				HelperPlatform.ScanFile(filePath, this.gameObject.name, "ScanFilesCallBack");
			}
		}

		private void ScanFilesCallBack(string str)
		{
			DebugLog.Log("ScanFilesCallBack = {0}", str);
			// A null or empty result means success; any text means failure.
			if (string.IsNullOrEmpty(str))
			{
				//保存成功弹窗提示
				ToastMgr.Show("保存相册成功");
			}
			else
			{
				//保存失败弹窗提示
				ToastMgr.Show("保存相册失败");
			}
		}

		#region 第三方分享相关函数
		/// <summary>
		/// The two overloads take the image as raw bytes or as a URL; both report to
		/// ThirdShareCallBack.
		/// </summary>
		public static void SharePhoto(SharePlatform platform, byte[] image, string des)
		{
			Instance.StartCoroutine(Instance.SharePhotoCoroutine(platform, image, des));
		}

		public static void SharePhoto(SharePlatform platform, string imgUrl, string des)
		{
			Instance.StartCoroutine(Instance.SharePhotoCoroutine(platform, imgUrl, des));
		}

		private IEnumerator SharePhotoCoroutine(SharePlatform platform, byte[] image, string des)
		{
			yield return null;

			// Share calls go out only on iOS and Android; on other platforms the coroutine just
			// ends.
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				HelperPlatform.SharePhoto(this.gameObject.name, "ThirdShareCallBack", platform, image, des);
			}
		}

		private IEnumerator SharePhotoCoroutine(SharePlatform platform, string imgUrl, string des)
		{
			yield return null;

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				HelperPlatform.SharePhoto(this.gameObject.name, "ThirdShareCallBack", platform, imgUrl, des);
			}
		}


		/// <summary>
		/// Same pattern as the photo shares, with or without an image URL.
		/// </summary>
		public static void ShareWebpage(SharePlatform platform, string url, string title, string des)
		{
			Instance.StartCoroutine(Instance.ShareWebpageCoroutine(platform, url, title, des));
		}

		public static void ShareWebpage(SharePlatform platform, string url, string imgUrl, string title, string des)
		{
			Instance.StartCoroutine(Instance.ShareWebpageCoroutine(platform, url, imgUrl, title, des));
		}

		private IEnumerator ShareWebpageCoroutine(SharePlatform platform, string url, string title, string des)
		{
			yield return null;

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				HelperPlatform.ShareWebpage(this.gameObject.name, "ThirdShareCallBack", platform, url, title, des);
			}
		}

		private IEnumerator ShareWebpageCoroutine(SharePlatform platform, string url, string imgUrl, string title, string des)
		{
			yield return null;

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				HelperPlatform.ShareWebpage(this.gameObject.name, "ThirdShareCallBack", platform, url, imgUrl, title, des);
			}
		}
		#endregion

		private IEnumerator LoginCoroutine(Eldeto.Common.EM_LoginType3rd loginType)
		{
			yield return null;


			// Stays empty for types that set nothing here, such as goodLuckYy and wangYi.
			string loginingType = string.Empty;

			switch (loginType)
			{
				case EM_LoginType3rd.goodLuckDy:
				case EM_LoginType3rd.mumuDy:
				case EM_LoginType3rd.ByTencent:
					loginingType = UtilPartUrl.LoginThirdType2String(loginType);
					break;
				case EM_LoginType3rd.goodLuckYy:
					break;
				case EM_LoginType3rd.wangYi:
					break;
				case EM_LoginType3rd.meitu:
					loginingType = UtilPartUrl.LoginThirdType2String(loginType);
					break;
				case EM_LoginType3rd.ByWeChat:
					// Sets the model's WeChat first-login flag before the native login starts.
					LoginModel.Singleton.WeChat_FirstLogin = true;
					loginingType = UtilPartUrl.LoginThirdType2String(loginType);

					// On Android only WeChat starts a native login, with "weixin" as the type;
					// other types do nothing on Android.
					if (Application.platform == RuntimePlatform.Android)
					{
						HelperPlatform.Login(gameObject.name, "ThirdLoginCallBack", "weixin");
					}
					break;
			}

			// On iOS every type reaches the native login with its type string, which is empty for
			// types that set none.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				HelperPlatform.Login(gameObject.name, "ThirdLoginCallBack", loginingType);
			}
		}

		private IEnumerator BindWechatCoroutine()
		{
			yield return null;

			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				HelperPlatform.Login(gameObject.name, "BindWechatCallBack", "weixin");
			}
		}

		/// <summary>
		/// 绑定微信
		/// </summary>
		public static void BindWechat()
		{
			// Without WeChat installed, the player gets a toast and no coroutine starts.
			if (!HelperPlatform.HasWeChatInstalled())
			{
				ToastMgr.Show("尚未安装微信");
				return;
			}

			Instance.StartCoroutine(Instance.BindWechatCoroutine());
		}

		/// <summary>
		/// 调起第三方登陆
		/// </summary>
		/// <param name="loginType"></param>
		public static void Login(Eldeto.Common.EM_LoginType3rd loginType)
		{
			DebugLog.Log("PlatformHandle Login:{0}", loginType);

			Instance.StartCoroutine(Instance.LoginCoroutine(loginType));
		}

		/// <summary>
		/// 绑定微信回调
		/// </summary>
		/// <param name="str"></param>
		private void BindWechatCallBack(string str)
		{
			DebugLog.Log("BindWechatCallBack = {0}", str);

			// Binding reuses the third-party login handler with the bind flag true; a plain login
			// passes false.
			LoginThirdController.Singleton.ThirdLoginCallBack(str, true);
		}

        /// <summary>
        /// 登陆回调
        /// </summary>
        /// <param name="str"></param>
        private void ThirdLoginCallBack(string str)
        {
            LoginThirdController.Singleton.ThirdLoginCallBack(str, false);
        }

        /// <summary>
        /// 第三方分享回调
        /// </summary>
        /// <param name="str"></param>
        private void ThirdShareCallBack(string str)
		{
			DebugLog.Log("ThirdShareCallBack = {0}", str);

			try
			{
				// The result is JSON parsed into a Hashtable; parse errors fall to the catch below
				// and are only logged.
				System.Collections.Hashtable hashtable = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Hashtable>(str);

				if (hashtable.ContainsKey("platform"))
				{
					// The platform value is read as text, parsed to an int and cast to the enum.
					SharePlatform platform = (SharePlatform)int.Parse(hashtable["platform"].ToString());

					switch (platform)
					{
						// Only the two WeChat targets are handled; QQ, QZone, rating and all
						// others are ignored.
						case SharePlatform.WechatSession:
						case SharePlatform.WechatTimeline:
							if (hashtable.ContainsKey("errCode"))
							{
								//暂时约定，分享成功errcode返回0
								int errcode = int.Parse(hashtable["errCode"].ToString());

								if (errcode == 0)
								{
                                    DebugLog.Log("Share success：{0}", platform);
								    ToastMgr.Show("分享成功");
                                    string openId = string.Empty;
                                    // The server is told of the share only when the current login
                                    // is WeChat. The open id is filled only for the ByWeChat type
                                    // and is sent empty otherwise.
                                    if (TSingleton<TLogin>.Singleton.IsCurWechatLogin)
                                    {
                                        switch (TSingleton<TLogin>.Singleton.ThirdLoginInfos.loginType3rd)
                                        {
                                            case EM_LoginType3rd.ByWeChat:
                                                openId = LoginModel.Singleton.WeChat_OpenId;
                                                break;
                                        }
                                        //服务器确认分享
                                        CommModule.SendShareConfirm(openId, JYHallModel.ShareRuleId);
                                    }
                                }
								else
								{
                                    DebugLog.Log("Share fail：{0}", platform);
                                }
                                
								// Listeners get the error code whether the share succeeded or
								// failed, as long as errCode was present.
								HallController.Singleton.Notify(NotifyType.SDK_SHARE_SUCCESS, errcode);
							}
							break;
						case SharePlatform.QQ:
							break;
						case SharePlatform.QZone:
							break;
						case SharePlatform.AppStoreRating:
							break;
						default:
							break;
					}
				}
				else
				{
					DebugLog.Log("PlatfromHandle:ThirdShareCallBack---!ContainsKey(\"platform\")");
				}
			}
			catch (System.Exception ex)
			{
				// Any exception, such as a non-numeric platform or errCode value, is logged rather
				// than rethrown.
				DebugLog.LogException("ThirdShareCallBack fail", ex);
			}
		}

        /// <summary>
        /// Android 手机账号改变回调
        /// </summary>
        private void AndroidAccountChangeCallBack()
        {
        }
	}
}
