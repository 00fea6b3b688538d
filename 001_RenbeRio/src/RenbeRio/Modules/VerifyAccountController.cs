/*
 * Checks whether an account name is usable, first locally and then with the server. For the last
 * server-verified account, DoTask reuses the cached answer. Otherwise it validates the input,
 * notifies that local result at once and sends a server request limited to one per second. The
 * server response updates the cache and notifies again, so VERIFY_ACCOUNT_RESULT listeners can
 * receive two results for one request.
 */
using System;
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
	public class VerifyAccountController : ModuleController
	{
		public static readonly VerifyAccountController Singleton = new VerifyAccountController();
		private const float TIME_INTERVAL_FOR_VERIFICATION = 1f;
		/// <summary>
		/// Account of the most recent request actually sent; the next response is credited to it.
		/// </summary>
		private string lastAccountVerificationRequired;
		private string lastVerifiedAccount;
		private bool lastAccountVerificationResult;
		private DateTime lastAccountVerificationRequestTime = DateTime.MinValue;
		/// <summary>
		/// Timer id of a throttled request still waiting to be sent.
		/// </summary>
		private uint pendingVerificationTimer;

		private VerifyAccountController()
		{
			AddListener<WPServer2_Verification_Account_Resp>(NetMsgType.WPM2_ID_VERIFICATIONACCOUNT_RESP, OnVerifyAccountResult);
		}

		public override bool DoTask(TaskType taskType, object obj = null)
		{
			switch (taskType)
			{
				case TaskType.VERIFY_ACCOUNT:
					DebugLog.LogWar("**** VerifyAccountController TaskType.VERIFY_ACCOUNT ****");
					CommModule.LogTime("**** VerifyAccountController TaskType.VERIFY_ACCOUNT ****");
					var account = obj as string;
					// The wait is cancelled before either branch, so even a cached answer discards
					// a request that is still pending.
					HelperTimer.Kill(pendingVerificationTimer);
					// An account equal to the last server-verified one is not sent again; the
					// cached server result is published instead. obj must be a non-null string, or Equals throws.
					if (!account.Equals(lastVerifiedAccount))
					{
						verifyAccount(account);
					}
					else
					{
						ControllerResult.Singleton.Success = lastAccountVerificationResult;
						ControllerResult.Singleton.FailInfo = string.Empty;
						Notify(NotifyType.VERIFY_ACCOUNT_RESULT, ControllerResult.Singleton);
					}
					break;
			}
			return true;
		}

		private void OnVerifyAccountResult(WPServer2_Verification_Account_Resp msg)
		{
			DebugLog.LogWar("验证账号请求返回了，{0}", msg.Success);
			CommModule.LogTime("验证账号请求返回了，{0}", msg.Success);
			// The response is credited to whichever account was sent last.
			lastVerifiedAccount = lastAccountVerificationRequired;
			lastAccountVerificationResult = msg.Success;

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = msg.FailInfo;
			Notify(NotifyType.VERIFY_ACCOUNT_RESULT, ControllerResult.Singleton);
		}

		private void verifyAccount(string account)
		{
			String ErrorString;
			bool validated = UserInputValidator.ValidateAccount(account, out ErrorString, false, true);
			ControllerResult.Singleton.Success = validated;
			ControllerResult.Singleton.FailInfo = string.Empty;
			// This notification reports only local validation; the server result arrives later
			// through OnVerifyAccountResult.
			Notify(NotifyType.VERIFY_ACCOUNT_RESULT, ControllerResult.Singleton);

			if (validated)
			{
				DateTime now = DateTime.Now;
				// A request within one second of the last one waits until that second is over, and
				// is dropped if another request comes first. The first call always passes because the
				// stored time starts at DateTime.MinValue.
				if ((now - lastAccountVerificationRequestTime).TotalSeconds > TIME_INTERVAL_FOR_VERIFICATION)
				{
					DebugLog.LogWar("verifyAccount 如果账号跟上一次输入的不同，且时间以过了1秒，发送账号验证请求");
					lastAccountVerificationRequestTime = now;
					lastAccountVerificationRequired = account;
					
					DebugLog.LogWar("发送账号验证请求, 账号：{0}", account);
					CommModule.SendVerifyAccountReq_afterLogin(account);
				}
				else
				{
					// The delay is the rest of the one-second window: a last send at 10.0 s with
					// now at 10.4 s gives 0.6 s.
					pendingVerificationTimer = HelperTimer.Wait((float)(lastAccountVerificationRequestTime.AddSeconds(TIME_INTERVAL_FOR_VERIFICATION) - now).TotalSeconds, () =>
					{
						lastAccountVerificationRequestTime = DateTime.Now;
						lastAccountVerificationRequired = account;
						CommModule.SendVerifyAccountReq_afterLogin(account);
					});
				}
			}
		}

		public bool AccountVerificationResult(string account)
		{
			DebugLog.LogWar("AccountVerificationResult: {0}, {1}, {2}", account, lastVerifiedAccount, lastAccountVerificationResult);
			// An account with no cached server answer counts as verified and returns true.
			return account.Equals(lastVerifiedAccount) ? lastAccountVerificationResult : true;
		}
	}
}
