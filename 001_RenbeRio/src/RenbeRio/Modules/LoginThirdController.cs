/*
 * Runs third-party sign-in (WeChat, Xiaomi, Huawei, OPPO, vivo) for the client. DoTask with
 * LOGIN_3RD_GET_TEMPCODE asks the platform SDK to authorize. The SDK's JSON answer reaches
 * ThirdLoginCallBack, which builds or refreshes the login info kept in TLogin.ThirdLoginInfos and
 * hands off to ThirdLoginOathRes. That method records the login type and shows the auto-login view
 * or starts the regular login task. DoTask with LOGIN_3rd_PARTY_JUSTNOW sends the stored info to
 * the server, and the listeners then store the returned tokens, location and login type in
 * LoginModel and PermanentModel.
 */
using RenbeRio;
using RenbeRio.Helper;
using Newtonsoft.Json;
using Eldeto.Common;
using System;
using System.Collections;
using UnityEngine;

namespace RenbeRio.Modules
{
	/// <summary>
	/// Used only through Singleton; the private constructor runs once and registers the network
	/// listeners, so each message type has one handler.
	/// </summary>
	public class LoginThirdController : ModuleController
	{
		public static readonly LoginThirdController Singleton = new LoginThirdController();

		public static bool IsNewUser = false;

		private static Action onResultError;

		private static Action onResultFinish;

		private LoginThirdController()
		{
			base.AddListener<WPServer_3rdPartyData_Common>(NetMsgType.WPM_ID_3RDPARTYDATA_COMMON, this.OnLoginThirdCommonResult);
			base.AddListener<WPServer_3rdPartyData_Proxy>(NetMsgType.WPM_ID_3RDPARTYDATA_PROXY, this.OnLoginThirdProxyResult);
			base.AddListener<WPServer_3rdPartyData_Special>(NetMsgType.WPM_ID_3RDPARTYDATA_SPECIAL, this.OnLoginThirdSpecialResult);
			base.AddListener<SCMTaskResult>(NetMsgType.SCM_TASK_RESULT, new Callback<SCMTaskResult>(this.OnLoginThirdResult));
		}
		
		/// <summary>
		/// The branch depends on TLogin.CurLoginType3rd, which ThirdLoginOathRes sets after a
		/// successful authorization, not on the message contents.
		/// </summary>
		private void OnLoginThirdCommonResult(WPServer_3rdPartyData_Common msg)
		{
			switch (TSingleton<TLogin>.Singleton.CurLoginType3rd)
			{
			case EM_LoginType3rd.LOGIN_WECHAT:
			{
				// Without third-party data, all cached WeChat tokens and the location fields are
				// cleared, so the next DoWeChatLogin sends empty tokens and keeps its code instead
				// of "verify".
				if (msg.HasThirdDataResp())
				{
					Json_BindWechatResp jsonObject = HelperJson.ToObject<Json_BindWechatResp>(msg.Info);
					if (jsonObject != null && jsonObject.Data != null)
					{
						// A response with data but no Tokens also clears the cached tokens. A
						// missing UserInfos leaves the previous country, province and city in
						// place rather than clearing them.
						if (jsonObject.Data.Tokens != null)
						{
							LoginModel.Singleton.WeChat_AccessToken = jsonObject.Data.Tokens.access_token;
							LoginModel.Singleton.WeChat_RefreshToken = jsonObject.Data.Tokens.refresh_token;
							LoginModel.Singleton.WeChat_OpenId = jsonObject.Data.Tokens.openId;
						}
						else
						{
							LoginModel.Singleton.WeChat_AccessToken = string.Empty;
							LoginModel.Singleton.WeChat_RefreshToken = string.Empty;
							LoginModel.Singleton.WeChat_OpenId = string.Empty;
						}
						if (jsonObject.Data.UserInfos != null)
						{
							PermanentModel.SelfInfo.Country = jsonObject.Data.UserInfos.country;
							PermanentModel.SelfInfo.Province = jsonObject.Data.UserInfos.province;
							PermanentModel.SelfInfo.City = jsonObject.Data.UserInfos.city;
						}
						// The gift popup needs both a Rewards block and IsNewUser on the response,
						// so a returning user with rewards data sees nothing.
						if (jsonObject.Data.Rewards != null && jsonObject.IsNewUser)
						{
							Singleton<PopUpViewManager>.Instance.AddView(new ThirdRegisterUserGiftPopView(jsonObject.Data.Rewards.GoldNum, jsonObject.Data.Rewards.CouponNum, true));
						}
					}
				}
				else
				{
					LoginModel.Singleton.WeChat_AccessToken = string.Empty;
					LoginModel.Singleton.WeChat_RefreshToken = string.Empty;
					LoginModel.Singleton.WeChat_OpenId = string.Empty;
					PermanentModel.SelfInfo.Country = string.Empty;
					PermanentModel.SelfInfo.Province = string.Empty;
					PermanentModel.SelfInfo.City = string.Empty;
				}
				break;
			}
			case EM_LoginType3rd.LOGIN_OPPO:
			case EM_LoginType3rd.LOGIN_VIVO:
			case EM_LoginType3rd.LOGIN_XIAOMI:
			case EM_LoginType3rd.LOGIN_HUAWEI:
			{
				// For the vendor SDK logins, the reply only resets TLogin's parameters to empty
				// strings; no token is kept.
				TLogin.InitWithParams(string.Empty, string.Empty, string.Empty);
				break;
			}
			}
			DebugLog.Log("OnLoginThirdProxyResult：{0}", new object[]
			{
				TSingleton<TLogin>.Singleton.CurLoginType3rd
			});
		}

		private void OnLoginThirdProxyResult(WPServer_3rdPartyData_Proxy msg)
		{
		}

		private void OnLoginThirdSpecialResult(WPServer_3rdPartyData_Special msg)
		{
		}

		private void OnLoginThirdResult(SCMTaskResult msg)
		{
			// Task results of every other type are ignored, because this listener shares
			// SCM_TASK_RESULT with other modules.
			if (msg.TaskType != 169)
			{
				return;
			}
			DebugLog.Log("OnLoginThirdResult msg:{0},IsCurWechatLogin = {1}", new object[]
			{
				msg,
				TSingleton<TLogin>.Singleton.IsCurWechatLogin
			});
			// A failed result changes nothing. On success, the WeChat flags are set only for
			// WeChat, while ThirdLoginType is recorded for every type.
			if (msg.Success)
			{
				if (TSingleton<TLogin>.Singleton.CurLoginType3rd == EM_LoginType3rd.LOGIN_WECHAT)
				{
					LoginModel.Singleton.IsLastWeChatLogin = true;
					LoginModel.Singleton.WeChat_FirstLogin = false;
				}
				LoginModel.Singleton.ThirdLoginType = TSingleton<TLogin>.Singleton.CurLoginType3rd;
			}
		}

		/// <summary>
		/// Every path that doesn't return a vendor result returns true, including WeChat, unknown
		/// login types and unhandled task types.
		/// </summary>
		public override bool DoTask(TaskType taskType, object obj = null)
		{
			switch (taskType)
			{
			case TaskType.LOGIN_3rd_PARTY_JUSTNOW:
			{
				// The type comes from the info stored by the Create*LoginInfo methods, not from
				// obj. Callers must have completed ThirdLoginCallBack first, or the vendor methods
				// find no matching info and return false.
				EM_LoginType3rd loginType3rd = TSingleton<TLogin>.Singleton.ThirdLoginInfos.loginType3rd;
				if (loginType3rd != EM_LoginType3rd.LOGIN_WECHAT)
				{
					switch (loginType3rd)
					{
					case EM_LoginType3rd.LOGIN_XIAOMI:
						return this.DoXiaomiLogin();
					case EM_LoginType3rd.LOGIN_HUAWEI:
						return this.DoHuaweiLogin();
					case EM_LoginType3rd.LOGIN_OPPO:
						return this.DoOppoLogin();
					case EM_LoginType3rd.LOGIN_VIVO:
						return this.DoVivoLogin();
					}
				}
				else
				{
					// For WeChat, obj must be a boxed bool (the reconnect flag). A null or
					// non-bool obj throws on the cast.
					this.DoWeChatLogin((bool)obj);
				}
				break;
			}
			case TaskType.LOGIN_3RD_GET_TEMPCODE:
			{
				// obj must be a boxed EM_LoginType3rd here.
				EM_LoginType3rd loginType = (EM_LoginType3rd)obj;
				switch (loginType)
				{
				case EM_LoginType3rd.LOGIN_WECHAT:
					// Cached tokens are wiped and the code emptied before the SDK is asked, so a
					// later DoWeChatLogin sends the fresh code rather than stale tokens.
					this.CreateWeChatLoginInfo(string.Empty);
					PlatformHandle.Login(EM_LoginType3rd.LOGIN_WECHAT);
					break;
				case EM_LoginType3rd.LOGIN_XIAOMI:
				case EM_LoginType3rd.LOGIN_HUAWEI:
				case EM_LoginType3rd.LOGIN_OPPO:
				case EM_LoginType3rd.LOGIN_VIVO:
					PlatformHandle.Login(loginType);
					break;
				}
				break;
			}
			}
			return true;
		}

		/// <summary>
		/// Reuses the stored WeChatLoginInfo or creates one, fills it from LoginModel, then sends
		/// it and marks the client as logging in.
		/// </summary>
		private void DoWeChatLogin(bool reConect)
		{
			WeChatLoginInfo weChatLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as WeChatLoginInfo;
			if (weChatLoginInfo == null)
			{
				weChatLoginInfo = WeChatLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = weChatLoginInfo;
			}
			weChatLoginInfo.UpdateToken(LoginModel.Singleton.WeChat_OpenId, LoginModel.Singleton.WeChat_AccessToken, LoginModel.Singleton.WeChat_RefreshToken);
			weChatLoginInfo.IsAbnormalAccount = LoginModel.Singleton.IsAbnormalAccount;
			weChatLoginInfo.IsDisconnectReLogin = reConect;
			// Example: after CreateWeChatLoginInfo the access token is empty, so the SDK code
			// stays. On a reconnect with a saved token, the code is replaced by the literal
			// "verify".
			if (!string.IsNullOrEmpty(LoginModel.Singleton.WeChat_AccessToken))
			{
				weChatLoginInfo.UpdateCode("verify");
			}
			PermanentModel.IsLogining = true;
			CommModule.Login_3rdParty(weChatLoginInfo, string.Empty, string.Empty, string.Empty);
		}

		/// <summary>
		/// Returns false, without sending anything, when the stored info is missing or belongs to
		/// another vendor; otherwise returns DoThirdLogin's result.
		/// </summary>
		private bool DoXiaomiLogin()
		{
			XiaomiLoginInfo xiaomiLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as XiaomiLoginInfo;
			return !(xiaomiLoginInfo == null) && this.DoThirdLogin(xiaomiLoginInfo);
		}

		private bool DoHuaweiLogin()
		{
			HuaweiLoginInfo huaweiLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as HuaweiLoginInfo;
			return !(huaweiLoginInfo == null) && this.DoThirdLogin(huaweiLoginInfo);
		}

		private bool DoOppoLogin()
		{
			OppoLoginInfo oppoLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as OppoLoginInfo;
			return !(oppoLoginInfo == null) && this.DoThirdLogin(oppoLoginInfo);
		}

		private bool DoVivoLogin()
		{
			OppoLoginInfo oppoLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as OppoLoginInfo;
			return !(oppoLoginInfo == null) && this.DoThirdLogin(oppoLoginInfo);
		}

		/// <summary>
		/// Shared send step for the vendor logins: copies the abnormal-account flag, sets
		/// IsLogining and always reports true, since it doesn't wait for the server's reply.
		/// </summary>
		private bool DoThirdLogin(ThirdLoginInfo info)
		{
			info.IsAbnormalAccount = LoginModel.Singleton.IsAbnormalAccount;
			PermanentModel.IsLogining = true;
			CommModule.Login_3rdParty(info, string.Empty, string.Empty, string.Empty);
			return true;
		}

		/// <summary>
		/// Returns 1 when info is null, has no "payCode" text, or parses to a table without that
		/// key. Otherwise it returns the parsed value, e.g. {"payCode":"7"} gives 7; a non-numeric
		/// value makes int.Parse throw.
		/// </summary>
		private int getChannelType(string info)
		{
			if (info == null || !info.Contains("payCode"))
			{
				return 1;
			}
			Hashtable hashtable = JsonConvert.DeserializeObject<Hashtable>(info);
			if (hashtable == null || hashtable["payCode"] == null)
			{
				return 1;
			}
			int result = int.Parse(hashtable["payCode"].ToString());
			return result;
		}

		/// <summary>
		/// The string argument is ignored; only the notification is raised.
		/// </summary>
		public void AndroidAccountChangeCallBack(string str)
		{
			base.Notify(NotifyType.THIRD_ACCOUNT_CHANGED, new object[0]);
		}

		/// <summary>
		/// Entry point for the SDK's JSON result. The string is parsed once as the common shape to
		/// read LoginType, then again as the vendor-specific shape for its extra fields.
		/// </summary>
		public void ThirdLoginCallBack(string str, bool bind = false)
		{
			try
			{
				DebugLog.Log("{0}:ThirdLoginCallBack = {1},", new object[]
				{
					TAG,
					str
				});
				LoginThirdSDKInfo loginThirdSDKInfo = JsonConvert.DeserializeObject<LoginThirdSDKInfo>(str);
				switch (loginThirdSDKInfo.LoginType)
				{
				case EM_LoginType3rd.LOGIN_WECHAT:
				{
					LoginWechatSDKInfo loginWechatSDKInfo = JsonConvert.DeserializeObject<LoginWechatSDKInfo>(str);
					// A WeChat bind request goes to GetBindWeChatCode and returns here.
					// ThirdLoginOathRes, which would start a login, is skipped, and so is the
					// HideWaiting call after the try block.
					if (bind)
					{
						this.GetBindWeChatCode(loginWechatSDKInfo.ErrCodeType, loginWechatSDKInfo.errCode, loginWechatSDKInfo.code);
						return;
					}
					if (loginWechatSDKInfo.ErrCodeType == EM_ThirdLoginOathRes.Success)
					{
						this.CreateWeChatLoginInfo(loginWechatSDKInfo.code);
					}
					break;
				}
				case EM_LoginType3rd.LOGIN_XIAOMI:
				{
					LoginXiaomiSDKInfo loginXiaomiSDKInfo = JsonConvert.DeserializeObject<LoginXiaomiSDKInfo>(str);
					// The nickname and login info are saved only on success. ThirdLoginOathRes
					// still runs below for failures and cancels, to report them.
					if (loginXiaomiSDKInfo.ErrCodeType == EM_ThirdLoginOathRes.Success)
					{
						LoginModel.Singleton.ThirdLoginUserNickName = loginXiaomiSDKInfo.nick;
						this.CreateXiaomiLoginInfo(loginXiaomiSDKInfo);
					}
					break;
				}
				case EM_LoginType3rd.LOGIN_HUAWEI:
				{
					LoginHuaweiSDKInfo loginHuaweiSDKInfo = JsonConvert.DeserializeObject<LoginHuaweiSDKInfo>(str);
					if (loginHuaweiSDKInfo.ErrCodeType == EM_ThirdLoginOathRes.Success)
					{
						LoginModel.Singleton.ThirdLoginUserNickName = loginHuaweiSDKInfo.nick;
						this.CreateHuaweiLoginInfo(loginHuaweiSDKInfo);
					}
					break;
				}
				case EM_LoginType3rd.LOGIN_OPPO:
				{
					LoginOppoSDKInfo loginOppoSDKInfo = JsonConvert.DeserializeObject<LoginOppoSDKInfo>(str);
					if (loginOppoSDKInfo.ErrCodeType == EM_ThirdLoginOathRes.Success)
					{
						LoginModel.Singleton.ThirdLoginUserNickName = loginOppoSDKInfo.nick;
						this.CreateOppoLoginInfo(loginOppoSDKInfo);
					}
					break;
				}
				case EM_LoginType3rd.LOGIN_VIVO:
				{
					LoginVivoSDKInfo loginVivoSDKInfo = JsonConvert.DeserializeObject<LoginVivoSDKInfo>(str);
					if (loginVivoSDKInfo.ErrCodeType == EM_ThirdLoginOathRes.Success)
					{
						LoginModel.Singleton.ThirdLoginUserNickName = loginVivoSDKInfo.nick;
						this.CreateVivoLoginInfo(loginVivoSDKInfo);
					}
					break;
				}
				}
				// Uses the common parse's result and error code, so the outcome is reported the
				// same way for every vendor.
				this.ThirdLoginOathRes(loginThirdSDKInfo.ErrCodeType, loginThirdSDKInfo.LoginType, loginThirdSDKInfo.errCode, bind);
			}
			catch (Exception ex)
			{
				DebugLog.LogException("ThirdLoginCallBack fail", ex, new object[0]);
				string contexts = HelperConfig.Get("third_auth_fail", new object[]
				{
					10003
				});
				this.ParseThirdLoginSDKFail(contexts);
			}
			DialogMgr.HideWaiting();
		}

		/// <summary>
		/// Hides the waiting dialog first, then picks the feedback from the result, the current
		/// scene and the bind flag.
		/// </summary>
		private void ThirdLoginOathRes(EM_ThirdLoginOathRes res, EM_LoginType3rd loginType, int errCode, bool bind)
		{
			DialogMgr.HideWaiting();
			if (res != EM_ThirdLoginOathRes.Success)
			{
				if (res != EM_ThirdLoginOathRes.Cancle)
				{
					string contexts = HelperConfig.Get("third_auth_fail", new object[]
					{
						errCode
					});
					// In the Loading scene, confirming the error returns to the login panel; in
					// other scenes, confirming retries the regular LOGIN task.
					if (HelperScene.GetCurrentSceneName() == "Loading")
					{
						DialogMgr.ShowConfirmViewOneBtn(contexts, delegate
						{
							UIViewManager.Instance.HideUI<JYAutoLoginView>("Panel_AutoLogin", false);
							UIViewManager.Instance.ShowUI<JYLoginView>("Panel_Login", false);
						}, string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null, null);
					}
					else
					{
						DialogMgr.ShowConfirmViewOneBtn(contexts, delegate
						{
							LoginController.Singleton.DoTask(TaskType.LOGIN, TSingleton<TLogin>.Singleton);
						}, string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null, null);
					}
				}
				else if (HelperScene.GetCurrentSceneName() == "Loading")
				{
					ToastMgr.Show(HelperConfig.Get("third_login_cancle", new object[0]), 0.2f, 20f, 2f, new object[0]);
					UIViewManager.Instance.HideUI<JYAutoLoginView>("Panel_AutoLogin", false);
					UIViewManager.Instance.ShowUI<JYLoginView>("Panel_Login", false);
				}
				else if (bind)
				{
					ToastMgr.Show(HelperConfig.Get("third_code_cancle", new object[0]), 0.2f, 20f, 2f, new object[0]);
				}
				else
				{
					ToastMgr.Show(HelperConfig.Get("third_login_cancle", new object[0]), 0.2f, 20f, 2f, new object[0]);
				}
			}
			else
			{
				// IsCurWechatLogin is only ever set to true here, never cleared. CurLoginType3rd
				// is what the server listeners later read.
				if (loginType == EM_LoginType3rd.LOGIN_WECHAT)
				{
					TSingleton<TLogin>.Singleton.IsCurWechatLogin = true;
				}
				TSingleton<TLogin>.Singleton.CurLoginType3rd = loginType;
				TSingleton<TLogin>.Singleton.LoginWithThirdLoginInterface = true;
				if (HelperScene.GetCurrentSceneName() == "Loading")
				{
					UIViewManager.Instance.HideUI<JYLoginView>("Panel_Login", false);
					JYAutoLoginView autoLoginView = UIViewManager.Instance.Get<JYAutoLoginView>("Panel_AutoLogin");
					// An auto-login view that is already showing is reactivated instead of being
					// shown a second time.
					if (autoLoginView != null && autoLoginView.IsShowing())
					{
						autoLoginView.OnActive(true);
					}
					else
					{
						UIViewManager.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin", false);
					}
				}
				else
				{
					LoginController.Singleton.DoTask(TaskType.LOGIN, TSingleton<TLogin>.Singleton);
				}
			}
		}

		private void ParseThirdLoginSDKFail(string content)
		{
			ToastMgr.Show(content, 0.2f, 20f, 2f, new object[0]);
			if (HelperScene.GetCurrentSceneName() == "Loading")
			{
				UIViewManager.Instance.HideUI<JYAutoLoginView>("Panel_AutoLogin", false);
				UIViewManager.Instance.ShowUI<JYLoginView>("Panel_Login", false);
			}
		}

		/// <summary>
		/// Handles the WeChat authorization result for binding an account rather than logging in.
		/// Failures show a dialog with the error code, and a cancel shows a toast.
		/// </summary>
		public void GetBindWeChatCode(EM_ThirdLoginOathRes res, int errCode, string tempCode)
		{
			if (res != EM_ThirdLoginOathRes.Success)
			{
				if (res != EM_ThirdLoginOathRes.Cancle)
				{
					string contexts = HelperConfig.Get("third_auth_fail", new object[]
					{
						errCode
					});
					DialogMgr.ShowConfirmViewOneBtn(contexts, null, string.Empty, string.Empty, true, true, TextAnchor.MiddleCenter, 0f, null, null);
				}
				else
				{
					ToastMgr.Show(HelperConfig.Get("third_code_cancle", new object[0]), 0.2f, 20f, 2f, new object[0]);
				}
			}
			else
			{
				DebugLog.Log("授权成功");
				// The temp code goes first in the argument array, followed by three empty strings
				// and 1.
				UserInfoController.Singleton.DoTask(TaskType.BIND_WECHAT, new object[]
				{
					tempCode,
					string.Empty,
					string.Empty,
					string.Empty,
					1
				});
			}
		}

		/// <summary>
		/// Reuses the stored WeChatLoginInfo or creates one, replacing any other vendor's info. The
		/// cached tokens are cleared in both LoginModel and the info before the new code is set.
		/// </summary>
		private void CreateWeChatLoginInfo(string tempCode)
		{
			WeChatLoginInfo weChatLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as WeChatLoginInfo;
			if (weChatLoginInfo == null)
			{
				weChatLoginInfo = WeChatLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = weChatLoginInfo;
			}
			LoginModel.Singleton.WeChat_RefreshToken = string.Empty;
			LoginModel.Singleton.WeChat_AccessToken = string.Empty;
			LoginModel.Singleton.WeChat_OpenId = string.Empty;
			weChatLoginInfo.UpdateToken(LoginModel.Singleton.WeChat_OpenId, LoginModel.Singleton.WeChat_AccessToken, LoginModel.Singleton.WeChat_RefreshToken);
			weChatLoginInfo.UpdateCode(tempCode);
		}

		/// <summary>
		/// Reuses the stored XiaomiLoginInfo or creates one, replacing any other vendor's info,
		/// then stores the SDK's uid and session.
		/// </summary>
		private void CreateXiaomiLoginInfo(LoginXiaomiSDKInfo info)
		{
			XiaomiLoginInfo xiaomiLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as XiaomiLoginInfo;
			if (xiaomiLoginInfo == null)
			{
				xiaomiLoginInfo = XiaomiLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = xiaomiLoginInfo;
			}
			xiaomiLoginInfo.Update(info.uid, info.session);
		}

		/// <summary>
		/// Same reuse-or-create pattern for Huawei, storing the player level and player id from the
		/// SDK.
		/// </summary>
		private void CreateHuaweiLoginInfo(LoginHuaweiSDKInfo info)
		{
			HuaweiLoginInfo huaweiLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as HuaweiLoginInfo;
			if (huaweiLoginInfo == null)
			{
				huaweiLoginInfo = HuaweiLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = huaweiLoginInfo;
			}
			huaweiLoginInfo.Update(info.playerLevel, info.playerId);
		}

		/// <summary>
		/// Same reuse-or-create pattern for OPPO, storing the token and ssoid returned by the SDK.
		/// </summary>
		private void CreateOppoLoginInfo(LoginOppoSDKInfo info)
		{
			OppoLoginInfo oppoLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as OppoLoginInfo;
			if (oppoLoginInfo == null)
			{
				oppoLoginInfo = OppoLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = oppoLoginInfo;
			}
			oppoLoginInfo.Update(info.token, info.ssoid);
		}

		private void CreateVivoLoginInfo(LoginVivoSDKInfo info)
		{
			HuaweiLoginInfo huaweiLoginInfo = TSingleton<TLogin>.Singleton.ThirdLoginInfos as HuaweiLoginInfo;
			if (huaweiLoginInfo == null)
			{
				huaweiLoginInfo = HuaweiLoginInfo.Create((uint)Singleton<VersionManager>.Instance.LocalVersionInfo.ClientMsgVersion, !HelperPlatform.IsEmulator(), false);
				TSingleton<TLogin>.Singleton.ThirdLoginInfos = huaweiLoginInfo;
			}
			huaweiLoginInfo.Update(info.playerLevel, info.playerId);
		}
	}
}
