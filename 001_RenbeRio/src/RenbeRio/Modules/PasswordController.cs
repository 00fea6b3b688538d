/*
 * Single controller for password and phone-binding requests. DoTask turns a task type and its
 * argument object into a CommModule request. Listeners registered in the private constructor
 * receive each server response, copy its outcome into the shared ControllerResult.Singleton and
 * raise the matching notification. Password retrieval depends on call order: a fetch-code response
 * stores the user id in ControllerResult.Singleton, and the later RETRIEVEPASSWORD task sends that
 * id.
 */
using System;
using UnityEngine;
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
	class PasswordController : BaseController
	{
		public static readonly PasswordController Singleton = new PasswordController();

		public bool isRetrievingPassword;

		private PasswordController()
		{
			DebugLog.Log(">>> PasswordController");

			AddListener<WPServer_Modify_Info_Resp>(NetMsgType.WPM2_ID_MODIFY_INFO_RESP, OnModifyPasswordResult);
			AddListener<WPServer_Bind_Mobile_Resp>(NetMsgType.WPM_ID_BIND_MOBILE_RESP, OnFetchAuthenticationCodeResult);
			AddListener<WPServer_New_Bind_Mobile_Resp>(NetMsgType.WPM2_ID_NEW_BIND_MOBILE_RESP, OnBindMobilePhoneResult);
			AddListener<WPServer_Mobile_Reset_Psw_Resp>(NetMsgType.WPM2_ID_MOBILE_RESET_PSW_RESP, OnRetrievePasswordResult);
			AddListener<WRServer_Mobile_CheckCode_Resp>(NetMsgType.WRM_ID_MOBILE_CHECKCODE_RESP, OnFetchAuthenticationCodeByAccountResult);
		}

		/// <summary>
		/// Always returns true, whatever the task type, and unknown types do nothing. Each case
		/// casts obj with as, so obj must be the expected type or the member accesses throw.
		/// </summary>
		public override bool DoTask(TaskType taskType, object obj = null)
		{
			switch (taskType)
			{
				case TaskType.MODIFYPASSWORD:
					TModifyUserInfo mui = obj as TModifyUserInfo;
					DebugLog.LogWar("请求修改密码， 旧密码 {0}，新密码 {1}", "******", "******");
					// The password change goes out with the user id and the old and new passwords;
					// the other fields are zero, empty or false.
					CommModule.ModifyInfo(PermanentModel.SelfInfo.UserID, 0, string.Empty, string.Empty, mui.newPassword, mui.oldPassword, false);
					break;
				case TaskType.BINDMOBILEPHONE:
					TBindMobilePhone tbmd = obj as TBindMobilePhone;
					DebugLog.LogWar("请求绑定手机 {0}, 验证码 {1}, 密码 {2}", tbmd.PhoneNumber, tbmd.AuthenticationCode, "******");
					CommModule.BindMobile(PermanentModel.SelfInfo.UserID, tbmd.Password, tbmd.PhoneNumber, tbmd.AuthenticationCode);
					break;

				case TaskType.RETRIEVEPASSWORD:
					// The new password and code come from the argument. The user id comes from the
					// last fetch-code response, and the phone number from
					// TRetrievePassword1.Singleton.
					TRetrievePassword2 tRetrievePassword2 = obj as TRetrievePassword2;
					DebugLog.LogWar("请求找回密码 验证码: {0}, 新密码: {1}, 绑定手机：{2}, 验证码：{3}", tRetrievePassword2.AuthenticationCode, "******", TRetrievePassword1.Singleton.PhoneNumber, tRetrievePassword2.AuthenticationCode);
					CommModule.ResetPasswordMobile(ControllerResult.Singleton.UserId, tRetrievePassword2.NewPassword, TRetrievePassword1.Singleton.PhoneNumber, tRetrievePassword2.AuthenticationCode);
					break;

				case TaskType.FETCH_AUTHENTICATION_CODE:
					DoTask_FetchAuthenticationCode(obj);
					break;

				default:
					break;
			}
			return true;
		}

		/// <summary>
		/// A TRetrievePassword1 argument sends a bind-mobile code request when the user is online,
		/// or an account-plus-phone code request when offline. Any other argument is treated as a
		/// phone number string and sent as a bind-mobile request.
		/// </summary>
		private void DoTask_FetchAuthenticationCode(System.Object obj)
		{
			DebugLog.LogErr("===xxx=== DoTask_FetchAuthenticationCode( {0} )", obj);
			TRetrievePassword1 trp1 = obj as TRetrievePassword1;
			if (trp1 != null)
			{
				if (PermanentModel.SelfInfo.OnLine)
				{
					DebugLog.LogWar("请求发送验证码到手机" + trp1.PhoneNumber);
					CommModule.SendBindMobileReq(trp1.PhoneNumber, string.Empty, string.Empty, EM_BIND_TYPE.BT_MOBILE, EM_BIND_TYPE.BT_PASSWD);
				}
				else
				{
					DebugLog.LogWar("通过帐号，手机号请求验证码 {0}", trp1);
					CommModule.ReqRegMobileCheckCode(trp1.Account, trp1.PhoneNumber);
				}
			}
			else
			{
				string phoneNumber = obj as string;
				CommModule.SendBindMobileReq(phoneNumber, string.Empty, string.Empty, EM_BIND_TYPE.BT_MOBILE, EM_BIND_TYPE.BT_PASSWD);
			}
		}

		private void OnRetrievePasswordResult(WPServer_Mobile_Reset_Psw_Resp msg)
		{
			DebugLog.LogWar("PasswordController: 密码找回返回啦");
			HelperLog.E(TAG, string.Format("msg = {0}", msg));

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = string.Empty;


			// Online, the new password from TRetrievePassword2.Singleton and the server's MD5 are
			// stored, and the Password setter marks PasswordModified. Offline, only
			// PasswordModified is set.
			if (msg.Success)
			{
				DebugLog.LogWar("PasswordController: 密码找回成功啦");
				
				//根据当前登录状态 分享最新密码
				if(PermanentModel.SelfInfo.OnLine)
				{
					PasswordModel.Singleton.Password = TRetrievePassword2.Singleton.NewPassword;
					PasswordModel.Singleton.PswMD5   = msg.PswMD5;
				}
				else
				{
					PasswordModel.Singleton.PasswordModified = true;
				}
			}
			else
			{
				ControllerResult.Singleton.FailInfo = msg.FailInfo;
			}

			Notify(NotifyType.RETRIEVE_PASSWORD_RESULT, ControllerResult.Singleton);
		}

		private void OnBindMobilePhoneResult(WPServer_New_Bind_Mobile_Resp msg)
		{
			DebugLog.LogWar("PasswordController：绑定手机返回");
			HelperLog.E(TAG, string.Format("msg = {0}", msg));

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = string.Empty;

			if (msg.Success)
			{
				DebugLog.LogWar("PasswordController：绑定手机成功");
				// The bound number comes from TBindMobilePhone.Singleton, so it must still hold
				// the number that DoTask sent.
				PermanentModel.SelfInfo.BindMobieNum = TBindMobilePhone.Singleton.PhoneNumber;
				PasswordModel.Singleton.BoundMobilePhoneModified = true;
			}
			else
			{
				ControllerResult.Singleton.FailInfo = msg.FailInfo;
			}

			Notify(NotifyType.BIND_MOBILEPHONE_RESULT, ControllerResult.Singleton);
		}

		private void OnFetchAuthenticationCodeResult(WPServer_Bind_Mobile_Resp msg)
		{
			DebugLog.LogWar("PasswordController：请求验证码返回 " + msg.ResultInfo);
			HelperLog.E(TAG, string.Format("msg = {0}", msg));

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = string.Empty;
			// A later RETRIEVEPASSWORD task sends this user id, so the code must be fetched first.
			ControllerResult.Singleton.UserId = msg.dwUserId;

			if (msg.Success)
			{
				if (msg.Bound)
				{
					DebugLog.LogWar("PasswordController：验证码已发送到您的手机");
				}
				else if (isRetrievingPassword)
				{
				}
			}
			else
			{
				ControllerResult.Singleton.FailInfo = msg.ResultInfo;
			}

			Notify(NotifyType.FETCH_AUTHENTICATIONCODE_RESULT, ControllerResult.Singleton);
		}

		//通过帐号，手机号请求验证
		private void OnFetchAuthenticationCodeByAccountResult(WRServer_Mobile_CheckCode_Resp msg)
		{
			DebugLog.LogWar("PasswordController: 通过帐号，手机号请求，验证码返回");
			HelperLog.E(TAG, string.Format("msg = {0}", msg));

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = string.Empty;
			// Same for the offline account-plus-phone path.
			ControllerResult.Singleton.UserId = msg.userId;

			if (msg.Success)
			{
				DebugLog.LogWar("PasswordController：通过帐号,手机号请求，验证码已发送到您的手机");
			}
			else
			{
				ControllerResult.Singleton.FailInfo = msg.FailInfo;
			}

			Notify(NotifyType.FETCH_AUTHENTICATIONCODE_BYACCOUNT_RESULT, ControllerResult.Singleton);
		}

		private void OnModifyPasswordResult(WPServer_Modify_Info_Resp msg)
		{
			DebugLog.LogWar("修改密码返回啦。。。。。。");
			HelperLog.E(TAG, string.Format("msg= {0}", msg));

			ControllerResult.Singleton.Success = msg.Success;
			ControllerResult.Singleton.FailInfo = string.Empty;
			// The modify-info response is shared with other options. When the pending
			// TModifyUserInfo option is not Password, the handler returns without notifying.
			if(TModifyUserInfo.Singleton.option != TModifyUserInfo.ModifyOption.Password)
			{
				return;
			}
			// Success also needs the byStep bit with value 16 set. For example, byStep 17 passes,
			// but byStep 1 counts as failure even when msg.Success is true.
			if (msg.Success && ((msg.byStep & (byte)16) != 0))
			{
				DebugLog.LogWar("==== OK, Modify Password SUCCESS ===");
				DebugLog.LogErr("New password is set");
				PasswordModel.Singleton.Password = TModifyUserInfo.Singleton.newPassword;
			}
			else
			{
				DebugLog.LogWar("Modify Password Failed");
				ControllerResult.Singleton.Success = false;
                // An empty FailInfo is replaced with a default message, so the view gets text to
                // show.
                ControllerResult.Singleton.FailInfo = string.Empty.Equals(msg.FailInfo) ? "修改失败，请稍后再试。" : msg.FailInfo;
			}

			Notify(NotifyType.MODIFY_PASSWORD_RESULT, ControllerResult.Singleton);
		}
	}
}
