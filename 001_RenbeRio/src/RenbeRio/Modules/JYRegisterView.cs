/*
 * Shows a registration page inside a web view and turns a successful web registration into a
 * login. OnActive(true) loads the register URL. When the page sends a "register" message, the
 * message arguments go to AutoLogin. AutoLogin updates a local attempt counter and fills the
 * shared login info with the returned user name and decrypted password. It then reports no
 * network, hands over to the auto-login panel during the Loading scene, or starts the login task.
 * The end-edit handlers show a Valid or Invalid marker beside each input field, based on
 * UserInputValidator results.
 */
using Eldeto.Common;
using System;
using System.Collections.Generic;
using Eldeto.Common.Setting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenbeRio.Helper;
using CodeStage.AntiCheat.ObscuredTypes;

namespace RenbeRio.Modules
{
	/// <summary>
	/// 快速注册界面
	/// </summary>
	public class JYRegisterView: JYWebView
	{
		public JYRegisterView(string name) : base(name)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();
			Controller = LoginController.Singleton;
			mTitle.text = "快速注册";
		}

		protected override void RegistEscapeKey()
		{
			RegisterEscapeKey(true, HelperWebView.Close);
		}

		/// <summary>
		/// Runs AutoLogin with fixed sample values, so it goes through the same counter update and
		/// login flow as a real registration message.
		/// </summary>
		public void TestBlacklist()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("userId", "90000001");
			dictionary.Add("mobile", "10000000000");
			dictionary.Add("userName", "TestUser");
			dictionary.Add("token", "TOKEN_PLACEHOLDER");
			AutoLogin(dictionary);
		}

		public override void OnActive(bool v)
		{
			if (v)
			{
				base.OnActive(true);
				string registerViewUrl = UtilPartUrl.RegisterViewUrl;
				#region MyRegion
				HelperWebView.Show(registerViewUrl, mWebViewRectTransform, delegate(bool success, int code, string str)
				{
					// The load callback can arrive after the view was hidden, so the waiting
					// indicator is only touched while the view is still showing.
					if (IsShowing())
					{
						mWaiting.SetActiveself(false);
					}
				}, delegate(UniWebViewMessage msg)
				{
					string path = msg.Path;
					// Only the "register" message path is handled; any other path sent by the page
					// is ignored.
					if (path == "register")
					{
						DialogMgr.HideWaiting();
						AutoLogin(msg.Args);
					}
				});
				#endregion
			}
			else
			{
				//加载内容时有加载标识，webview销毁时没有停止,导致交界处有问题
				HelperWebView.Close();
			}
		}

		private void UpdateRegisterBalcklist()
		{
			// Keeps a persisted window start time and attempt count. If at least the limit in
			// seconds has passed since the stored time and the count is below the maximum, a new
			// window starts with count 1; otherwise the count grows by one. The limit and maximum
			// come from DebugInfo when it holds positive values, and from the Contants defaults
			// otherwise. With a limit of 60 and a maximum of 3: t=0 gives 1, t=10 gives 2, t=20
			// gives 3, and t=100 gives 4, because 3 is not below 3. From then on the count keeps
			// growing.
			long ticks = new DateTime(1970, 1, 1).Ticks;
            DateTime time1 = new DateTime(ObscuredPrefs.GetLong("Key.register_time", ticks));
			DateTime now1 = DateTime.Now;
			int num1 = PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.AbnormalRegLimitTime > 0 ? PermanentModel.DebugInfo.AbnormalRegLimitTime : Contants.REGISTER_ABNORMAL_TIME_LIMIT;
			int intValue = ObscuredPrefs.GetInt("Key.register_abnormal_count", 0);
			int num2 = PermanentModel.DebugInfo != null && PermanentModel.DebugInfo.AbnormalRegLimitCount > 0 ? PermanentModel.DebugInfo.AbnormalRegLimitCount : Contants.REGISTER_ABNORMAL_COUNT;
			if ((now1 - time1).TotalSeconds >= (double)num1 && intValue < num2)
			{
                ObscuredPrefs.SetLong("Key.register_time", now1.Ticks);
                ObscuredPrefs.SetInt("Key.register_abnormal_count", 1);
			}
			else
			{
				//黑名单
                ObscuredPrefs.SetInt("Key.register_abnormal_count", intValue + 1);
			}
		}

		/// <summary>
		/// args must hold userId, mobile, userName and token; a missing key throws
		/// KeyNotFoundException. uint.Parse throws if userId is not a number. The login password is
		/// the decrypted token, marked as not encrypted, with no MD5 value.
		/// </summary>
		private void AutoLogin(Dictionary<string, string> args)
		{
			UpdateRegisterBalcklist();
			string text = args["userId"];
			string account = args["mobile"];
			string text2 = args["userName"];
			string text3 = args["token"];
			
			string text5 = CSecurity.DecryptRegisterPassword(text3);
			
			DebugLog.Log("register auto login userId = " + text);
			LoginModel.Singleton.LoginAccountType = EM_LoginAccountType.Name;
			EM_LoginAccountType accountType = EM_LoginAccountType.Name;
			TSingleton<TLogin>.Singleton.LoginInfos.LoginAccountType = accountType;
			TSingleton<TLogin>.Singleton.LoginInfos.UserName = text2;
			TSingleton<TLogin>.Singleton.LoginInfos.PswEncrypted = false;
			TSingleton<TLogin>.Singleton.LoginInfos.Password = text5;
			TSingleton<TLogin>.Singleton.LoginInfos.PasswordMd5 = string.Empty;
			TSingleton<TLogin>.Singleton.LoginInfos.LoginWithCodeType = EM_LoginWithCodeType.WithoutCode;
			TSingleton<TLogin>.Singleton.LoginInfos.UserId = uint.Parse(text);
			TSingleton<TLogin>.Singleton.LoginInfos.LoginCode = string.Empty;

			// accountType is fixed to Name just above, so only the Name branch runs and saves the
			// user name and decrypted password as the default Name account.
			switch(accountType)
			{
			case EM_LoginAccountType.Name:
				TSingleton<TLogin>.Singleton.DefaultAccount[accountType].Update(text2, text5);
				break;
			case EM_LoginAccountType.Id:
				TSingleton<TLogin>.Singleton.DefaultAccount[accountType].Update(text.ToString(), text5);
				break;
			}
			// With no network the login is not started; the view only shows a toast and hides.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				ToastMgr.Show("无网络信号，请检查您的网络");
				Show(false);
			}
			else if (HelperScene.GetCurrentSceneName() == "Loading")
			{
				// In the Loading scene the UI stack is cleared and the auto-login panel takes
				// over, instead of the login task being started here.
				Singleton<UIViewManager>.Instance.StackClean();
				Show(false);
				Singleton<UIViewManager>.Instance.ShowUI<JYAutoLoginView>("Panel_AutoLogin");
			}
			else
			{
				DoTask(TaskType.LOGIN, TSingleton<TLogin>.Singleton);
			}
		}

		protected override void OnNotifyAll(NotifyType notifyType)
		{
			DebugLog.Log(">>> [{0}] {1}", new object[]
			{
				this,
				notifyType
			});
		}

		private void InitView()
		{
		}

		/// <summary>
		/// Does nothing while the view is hidden; otherwise it logs the result and shows its
		/// FailInfo as a toast.
		/// </summary>
		private void OnRegisterResult(TRegisterResult regResult)
		{
			if (!IsShowing())
			{
				return;
			}
			DebugLog.LogWar("OnRegisterResult 注册失败了 {0}", new object[]
			{
				regResult
			});
			ToastMgr.Show(regResult.FailInfo);
		}

		private void OnVerifyAccountResult(ControllerResult result)
		{
			if (!IsShowing())
			{
				return;
			}
			DebugLog.LogWar("OnVerifyAccountResult返回了 {0}", new object[]
			{
				result
			});
			Transform transform = FindChild("Account/ValidState").transform;
			SetValidState(transform, result.Success);
			if (!result.Success)
			{
				ToastMgr.Show(result.FailInfo);
			}
		}

		public override void OnClick(GameObject obj, BaseEventData eventData)
		{
			switch (obj.name)
			{
			case "Button_Agreement":
				break;
			case "Button_Register":
			OnRegisterButtonPressed();
				break;
			case "Button_Close":
			HelperWebView.Close();
			Show(false);
				break;
			case "Button_GetCode":
				break;
			case "Button_ReSend":
				break;
			default:
				break;
			}
		}

		private void OnRegisterButtonPressed()
		{
		}

		private void AgreementButtonPressed()
		{
		}

		/// <summary>
		/// Checks account, nickname and password in that order and stops at the first failure. The
		/// tips text from the validators is discarded, so callers only get true or false.
		/// </summary>
		private bool Validate(string account, string nickname, string password)
		{
			string tips;
			return UserInputValidator.ValidateAccount(account, out tips, false, true)
				&& UserInputValidator.ValidateNickname(nickname, false)
				&& UserInputValidator.ValidatePassword(password, out tips, false, true);
		}

		/// <summary>
		/// validState must have children named Valid and Invalid; exactly one of them is shown.
		/// </summary>
		private void SetValidState(Transform validState, bool isValid)
		{
			validState.Find("Valid").gameObject.SetActive(isValid);
			validState.Find("Invalid").gameObject.SetActive(!isValid);
		}

		/// <summary>
		/// The account field is checked as a phone number here, not with ValidateAccount.
		/// </summary>
		public void AccountEndEdit(string phoneNum)
		{
			Transform transform = FindChild("Register/Account/ValidState").transform;
			bool isValid = UserInputValidator.ValidatePhoneNumber(phoneNum, false);
			SetValidState(transform, isValid);
		}

		public void NicknameEndEdit(string nickname)
		{
			Transform transform = FindChild("Register/Nickname/ValidState").transform;
			bool isValid = UserInputValidator.ValidateNickname(nickname, false);
			SetValidState(transform, isValid);
		}

		public void PasswordEndEdit(string password)
		{
			Transform transform = FindChild("Register/Password/ValidState").transform;
			string empty;
			bool isValid = UserInputValidator.ValidatePassword(password, out empty, false, true);
			SetValidState(transform, isValid);
		}

		public void VerifyCodeEndEdit(string code)
		{
			Transform transform = FindChild("Register/VerifyCode/ValidState").transform;
			string empty;
			bool isValid = UserInputValidator.ValidateAuthenticationCode(code, out empty);
			SetValidState(transform, isValid);
		}
	}
}
