/*
 * Connects the safe box screens to the server. DoTask checks the input for each UI request and
 * turns it into a CommModule request. The requests cover setting, modifying and resetting the
 * password, saving and drawing money, auto-saving and querying state. Listeners registered in the
 * constructor turn the matching server responses into Notify events, updating the shared TSafeBox
 * and TSafeBoxResult singletons on the way. Views send through DoTask and read results from the
 * notifications.
 */
using System.Collections;
using RenbeRio;
using Eldeto.Common;
using RenbeRio.Progress;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
	class SafeBoxController:ModuleController
	{
		private static string MODULE = "SafeBoxModule";
		public static readonly SafeBoxController Singleton = new SafeBoxController();
		/// <summary>
		/// The listeners are registered once, when the static Singleton is built; only these four
		/// response types are registered here.
		/// </summary>
		SafeBoxController()
		{
			Log("SafeBoxController");
			AddListener<WPServer2_Safebox_Psw_Resp>(NetMsgType.WPM2_ID_SAFEBOX_PSW_RESP, OnSetOrModifyPswResult);
			AddListener<WPServer2_Safebox_ResetPsw_Resp>(NetMsgType.WPM2_ID_SAFEBOX_RESETPSW_RESP, OnResetPswResult);
			AddListener<WPServer2_SafeboxMoney_Resp>(NetMsgType.WPM2_ID_SAFEBOX_MONEY_RESP, OnSaveOrDrawMoneyResult);
			AddListener<WPServer_AutoSave_Resp>(NetMsgType.WPM_ID_AUTO_SAVE_Resp,OnAutoSaveResult);
		}
		void OnNotiseStateResult(WPServer2_SafeboxState_Resp msg)
		{
			Log("OnNotiseStateResult:" + msg);
		}
		void OnSetOrModifyPswResult(WPServer2_Safebox_Psw_Resp msg)
		{
			Log("OnSetOrModifyPswResult:" + msg);
			// The first successful set flips IsPwdSetted and raises only SAFEBOX_SET_PSW. Any
			// other response, a failure or a success once a password exists, raises
			// SAFEBOX_SET_PSW with the success flag and SAFEBOX_MODIFY_PSW with PswState.
			if(msg.Success && !TSingleton<TSafeBox>.Singleton.IsPwdSetted)
			{
				TSingleton<TSafeBox>.Singleton.IsPwdSetted = true;
				Notify(NotifyType.SAFEBOX_SET_PSW, msg.Success);
			}else{
				Notify(NotifyType.SAFEBOX_SET_PSW, msg.Success);
				Notify(NotifyType.SAFEBOX_MODIFY_PSW, msg.PswState);
			}
		}
		void OnResetPswResult(WPServer2_Safebox_ResetPsw_Resp msg)
		{
			Log("OnResetPswResult:" + msg);
			Notify(NotifyType.SAFEBOX_RESET_PSW, msg.Result);
		}

		void OnSaveOrDrawMoneyResult(WPServer2_SafeboxMoney_Resp msg)
		{
			Log("OnSaveOrDrawMoneyResult:" + msg);
			DebugLog.LogErr ("TSafeBoxResult receivew OnSaveOrDrawMoneyResult      ----------------------------------- ");
			// res is written on every response, but deltaMoney only on success. After a failure,
			// deltaMoney holds whatever Reset leaves.
			TSingleton<TSafeBoxResult>.Singleton.Reset ();
			if (msg.Success)
			{
				TSingleton<TSafeBoxResult>.Singleton.deltaMoney = msg.iDepositNum;
			}
				TSingleton<TSafeBoxResult>.Singleton.res = msg.SafeboxOPResp;
			Log("OP:{0} deltaMoney:{1}", msg.SafeboxOP.ToString(), TSingleton<TSafeBoxResult>.Singleton.deltaMoney);

			// Each of the three operations raises its own event with the shared result, followed
			// by HALL_UPDATE_SCORE. An operation outside these three raises nothing.
			if (msg.SafeboxOP == EM_SAFEBOX_OP.DRAW)       //取
			{
				Notify(NotifyType.SAFEBOX_DRAW_MONEY, TSingleton<TSafeBoxResult>.Singleton);
				Notify(NotifyType.HALL_UPDATE_SCORE);
			}
			if (msg.SafeboxOP == EM_SAFEBOX_OP.SAVE)       //存
			{
				Notify(NotifyType.SAFEBOX_SAVE_MONEY, TSingleton<TSafeBoxResult>.Singleton);
				Notify(NotifyType.HALL_UPDATE_SCORE);
			}
			if (msg.SafeboxOP == EM_SAFEBOX_OP.SAVE_AUTO)   //手动自动存
			{
				Notify(NotifyType.SAFEBOX_AUTO_SAVE_MONEY, TSingleton<TSafeBoxResult>.Singleton);
				Notify(NotifyType.HALL_UPDATE_SCORE);
			}
		}

		void OnAutoSaveResult(WPServer_AutoSave_Resp msg)
		{
			Log("OnAutoSaveResult:" + msg);
			DebugLog.LogErr ("TSafeBoxResult receivew OnAutoSaveResult      ----------------------------------- ");
			if(!msg.Success)
			{
				DebugLog.LogErr(msg.ResultInfo);
			}
			Notify(NotifyType.AUTO_SAVE, msg);
		}

		/// <summary>
		/// Returns false only when a password or amount check fails, and then nothing is sent.
		/// Every other path, including task types not listed, returns true. obj must match the task
		/// or the cast throws: a string for SET_PSW, a Hashtable for MODIFY_PSW and DRAW_MONEY, a
		/// boxed long for SAVE_MONEY and a bool for the auto-save task.
		/// </summary>
		public override bool DoTask(TaskType taskType, object obj = null)
		{
			switch (taskType) {
			case TaskType.INIT:
				{
					Notify(NotifyType.INIT_SAFEBOX_VIEW, TSingleton<TSafeBox>.Singleton);
				}
				break;
			case TaskType.SAFEBOX_REQ_STATE:
				{
					Log("SAFEBOX_REQ_STATE:");
					CommModule.SendSafeboxStateReq(PermanentModel.SelfInfo.UserID, Pub.GAME_ID);
					break;
				}

			case TaskType.SAFEBOX_SET_PSW:
				{
					string pwd = (string)obj;
					if(string.IsNullOrEmpty(pwd))
					{
						return false;
					}
					Log("SAFEBOX_SET_PSW");
					CommModule.SendSafeboxPswReq(PermanentModel.SelfInfo.UserID, string.Empty, pwd, 0,0);
					break;
				}
			case TaskType.SAFEBOX_MODIFY_PSW:
				{
					Hashtable ht = (Hashtable)obj;
					// Both keys must be present: a missing key gives null, and calling ToString on
					// it throws NullReferenceException.
					string oldPwd = ht["ModifyPwdOldPwd"].ToString();
					string newPwd = ht["ModifyPwdNewPwd"].ToString();
					if(string.IsNullOrEmpty(oldPwd) || string.IsNullOrEmpty(newPwd))
					{
						return false;
					}
					Log("SAFEBOX_MODIFY_PSW");
					CommModule.SendSafeboxPswReq(PermanentModel.SelfInfo.UserID, oldPwd, newPwd, 0,0);
					break;
				}
			case TaskType.SAFEBOX_RESET_PSW:
				{
					Log("SAFEBOX_RESET_PSW");
					CommModule.SendSafeboxPswResetReq(PermanentModel.SelfInfo.UserID, 0, 0);
					break;
				}
			case TaskType.SAFEBOX_SAVE_MONEY:
				{
					// Unboxing needs an actual long; a boxed int throws InvalidCastException.
					long moneyToSave = (long)obj;
					if(moneyToSave <= 0)
					{
						return false;
					}
					Log("SAFEBOX_SAVE_MONEY moneyToSave:" + moneyToSave);
					CommModule.SendSafeboxMoneyReq(PermanentModel.SelfInfo.UserID, EM_SAFEBOX_OP.SAVE, moneyToSave, string.Empty, 0, 0);
					break;
				}
			case TaskType.SAFEBOX_DRAW_MONEY:
				{
					Hashtable ht = (Hashtable)obj;
					string pwd = ht["DrawMoneyPwd"].ToString();
					string money = ht["DrawMoneyMoney"].ToString();
					// long.Parse runs before the check, so non-numeric text throws FormatException
					// instead of returning false. An amount of 0 or less returns false.
					long moneyToDraw = long.Parse(money);
					if(string.IsNullOrEmpty(pwd) || moneyToDraw <= 0)
					{
						return false;
					}
					Log("SAFEBOX_DRAW_MONEY moneyToDraw:{0}", moneyToDraw);
					CommModule.SendSafeboxMoneyReq(PermanentModel.SelfInfo.UserID, EM_SAFEBOX_OP.DRAW, moneyToDraw, pwd, 0, 0);
					break;
				}
			case TaskType.SAFEBOX_AUTO_SAVE_MONEY_WHEN_QUIT:
				{
					bool IsExitBokingBox = (bool)obj;
					// The flag tells the server whether the player is leaving the boking box; it
					// is sent as its uint value.
					WPServer_AutoSave_Req.FLAG flag = IsExitBokingBox ? WPServer_AutoSave_Req.FLAG.EXIT_CLASS_BOKING_BOX : WPServer_AutoSave_Req.FLAG.NONE;
					CommModule.SendSafeboxAutoSaveReq(PermanentModel.SelfInfo.UserID,(uint)flag);
					break;
				}
			}
			return true;
		}
		/// <summary>
		/// Both overloads tag log lines with this module's name. The second uses string.Format, so
		/// placeholders in fmt must match the arguments given.
		/// </summary>
		void Log(string value)
		{
			HelperLog.I (TAG, value, MODULE);
		}
		void Log(string fmt, params object[] values)
		{
			HelperLog.I (TAG, string.Format(fmt, values), MODULE);
		}
	}
}
