/*
 * Exposes a Lunity.GameController object to Lua. Each static function here takes the Lua state
 * pointer and reads the controller from stack slot 1 with checkSelf. It reads any arguments from
 * slot 2 onward, calls the matching C# member, and pushes the outcome back. Every function returns
 * how many values it pushed, and the first of them is true as a success flag; exceptions are
 * caught and handed to error(l,e). reg fills the type table with the methods, nine read-only
 * constants and four delegate properties, then builds the metatable with no constructor and
 * BaseGameController as the parent type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_GameController : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, which AOT platforms
	/// require for a static function handed to the Lua runtime as a pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int BeKickedOut(IntPtr l) {
		try {
			// Slot 1 holds the receiver of a colon call such as ctrl:BeKickedOut(...). checkSelf
			// fetches it and the cast throws if another type is there, which the catch below turns
			// into a Lua error.
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			RenbeRio.Helper.EM_KickedOutType a1;
			// checkEnum reads slot 2 as EM_KickedOutType and slot 3 is read as a string, so the
			// Lua call order is ctrl:BeKickedOut(kind, text).
			checkEnum(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.BeKickedOut(a1,a2);
			// Only the success flag is pushed, so the return count is 1; Lua gets no other value
			// back from this call.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error reports the exception as a Lua error, so a C# exception never unwinds through
			// the native Lua frames that called this function.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int StartGame(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			// Nothing past self is read, so any extra values Lua passes are ignored rather than
			// rejected.
			self.StartGame();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ExitGameTable(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.ExitGameTable();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ReturnToLogin(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.ReturnToLogin();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetChangingTable(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Boolean a1;
			// checkType throws when slot 2 cannot be read as a bool, and that exception ends in
			// the catch below, so SetChangingTable is never reached with a bad value.
			checkType(l,2,out a1);
			self.SetChangingTable(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendMsgToHall(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			Lunity.MessageItem a1;
			// Slot 2 must hold a Lunity.MessageItem passed in from Lua; the same value type is
			// taken by ConvertMsg further down.
			checkType(l,2,out a1);
			self.SendMsgToHall(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnGameMsg(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			Eldeto.Common.MsgItem a1;
			// OnGameMsg takes an Eldeto.Common.MsgItem, a different type from the MessageItem used
			// by SendMsgToHall and ConvertMsg.
			checkType(l,2,out a1);
			self.OnGameMsg(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ConvertMsg(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			Lunity.MessageItem a1;
			checkType(l,2,out a1);
			self.ConvertMsg(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendMsgBase(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			EvtaLin.DouNiu.Base.MsgBase a1;
			// Slot 2 is read as a DouNiu MsgBase object before it is handed on to SendMsgBase.
			checkType(l,2,out a1);
			self.SendMsgBase(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetMsgBaseByID(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.UInt32 a1;
			checkType(l,2,out a1);
			self.GetMsgBaseByID(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ForceExitGameScene(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Boolean a1;
			// The single bool in slot 2 is passed straight to ForceExitGameScene.
			checkType(l,2,out a1);
			self.ForceExitGameScene(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnHintMsgExPopView(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex a1;
			// The hint message object is read from slot 2 as a WP_WPServer_Hint_Msg_Ex before
			// OnHintMsgExPopView receives it.
			checkType(l,2,out a1);
			self.OnHintMsgExPopView(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnGameServerCut(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Boolean a1;
			// The arguments are positional: a bool in slot 2 and a string in slot 3, both read
			// before the call so a bad slot 3 stops the call entirely.
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.OnGameServerCut(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnMainServerCut(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.OnMainServerCut();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnNeedRelogin(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.String a1;
			// The string in slot 2 is the only argument passed to OnNeedRelogin.
			checkType(l,2,out a1);
			self.OnNeedRelogin(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ReturnToHall(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Boolean a1;
			// Two bools are read in order from slots 2 and 3 and passed as the first and second
			// parameters of ReturnToHall.
			checkType(l,2,out a1);
			System.Boolean a2;
			checkType(l,3,out a2);
			self.ReturnToHall(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DoDisconnectedConfirmAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			// These four Do*Action functions take no arguments and, as with every method here,
			// push only the success flag.
			self.DoDisconnectedConfirmAction();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DoDisconnectedCancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.DoDisconnectedCancelAction();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DoHintMsgConfirmAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.DoHintMsgConfirmAction();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DoHintMsgCancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			self.DoHintMsgCancelAction();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_EVENT_MSG_FROM_HALL(IntPtr l) {
		try {
			// Static getters read no self, so they can be read from the type table without an
			// instance; they push the flag and then the value and return 2.
			pushValue(l,true);
			pushValue(l,Lunity.GameController.EVENT_MSG_FROM_HALL);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HALL_MAIN_ID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.HALL_MAIN_ID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HALL_SUB_ID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.HALL_SUB_ID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_Controller_MainID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_Controller_MainID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_BeKicked_SubID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_BeKicked_SubID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_GameServerMaintain_SubID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_GameServerMaintain_SubID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_LoginDuplicated_SubID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_LoginDuplicated_SubID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_Disconnected_SubID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_Disconnected_SubID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_MSG_HintMsgEx_SubID(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.GameController.MSG_HintMsgEx_SubID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_disconnected_confirmAction(IntPtr l) {
		try {
			// Instance getters need the controller in slot 1, unlike the constant getters above.
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			pushValue(l,true);
			// The delegate currently stored in the field is pushed after the flag; this getter
			// does not invoke it.
			pushValue(l,self.disconnected_confirmAction);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_disconnected_confirmAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Action v;
			// checkDelegate turns slot 2 into a System.Action and returns how to apply it. 0
			// replaces the field, 1 appends with +=, and 2 removes with -=; any other value leaves
			// the field unchanged and still reports success.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.disconnected_confirmAction=v;
			else if(op==1) self.disconnected_confirmAction+=v;
			else if(op==2) self.disconnected_confirmAction-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_disconnected_cancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.disconnected_cancelAction);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_disconnected_cancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Action v;
			// Same three-way assign, add or remove handling as the setter above, applied to
			// disconnected_cancelAction.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.disconnected_cancelAction=v;
			else if(op==1) self.disconnected_cancelAction+=v;
			else if(op==2) self.disconnected_cancelAction-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_hintMsg_confirmAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.hintMsg_confirmAction);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_hintMsg_confirmAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Action v;
			// With op 1 the new Action is chained after any handlers already held, so
			// hintMsg_confirmAction can carry several callbacks.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.hintMsg_confirmAction=v;
			else if(op==1) self.hintMsg_confirmAction+=v;
			else if(op==2) self.hintMsg_confirmAction-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_hintMsg_cancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.hintMsg_cancelAction);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_hintMsg_cancelAction(IntPtr l) {
		try {
			Lunity.GameController self=(Lunity.GameController)checkSelf(l);
			System.Action v;
			// With op 2 the given Action is removed from the chain held in hintMsg_cancelAction.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.hintMsg_cancelAction=v;
			else if(op==1) self.hintMsg_cancelAction+=v;
			else if(op==2) self.hintMsg_cancelAction-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the Lua table for this type name. Every addMember below adds into it, so this call
		// must come first and createTypeMetatable must come last.
		getTypeTable(l,"Lunity.GameController");
		// Methods are registered from the function delegates themselves, with no explicit name
		// strings.
		addMember(l,BeKickedOut);
		addMember(l,StartGame);
		addMember(l,ExitGameTable);
		addMember(l,ReturnToLogin);
		addMember(l,SetChangingTable);
		addMember(l,SendMsgToHall);
		addMember(l,OnGameMsg);
		addMember(l,ConvertMsg);
		addMember(l,SendMsgBase);
		addMember(l,GetMsgBaseByID);
		addMember(l,ForceExitGameScene);
		addMember(l,OnHintMsgExPopView);
		addMember(l,OnGameServerCut);
		addMember(l,OnMainServerCut);
		addMember(l,OnNeedRelogin);
		addMember(l,ReturnToHall);
		addMember(l,DoDisconnectedConfirmAction);
		addMember(l,DoDisconnectedCancelAction);
		addMember(l,DoHintMsgConfirmAction);
		addMember(l,DoHintMsgCancelAction);
		// Named entries pass a getter, a setter and an instance flag. These constants have a null
		// setter so Lua can't assign them, and false because they belong to the type rather than
		// to an object.
		addMember(l,"EVENT_MSG_FROM_HALL",get_EVENT_MSG_FROM_HALL,null,false);
		addMember(l,"HALL_MAIN_ID",get_HALL_MAIN_ID,null,false);
		addMember(l,"HALL_SUB_ID",get_HALL_SUB_ID,null,false);
		addMember(l,"MSG_Controller_MainID",get_MSG_Controller_MainID,null,false);
		addMember(l,"MSG_BeKicked_SubID",get_MSG_BeKicked_SubID,null,false);
		addMember(l,"MSG_GameServerMaintain_SubID",get_MSG_GameServerMaintain_SubID,null,false);
		addMember(l,"MSG_LoginDuplicated_SubID",get_MSG_LoginDuplicated_SubID,null,false);
		addMember(l,"MSG_Disconnected_SubID",get_MSG_Disconnected_SubID,null,false);
		addMember(l,"MSG_HintMsgEx_SubID",get_MSG_HintMsgEx_SubID,null,false);
		// Delegate fields get both a getter and a setter and true, since each controller instance
		// holds its own value.
		addMember(l,"disconnected_confirmAction",get_disconnected_confirmAction,set_disconnected_confirmAction,true);
		addMember(l,"disconnected_cancelAction",get_disconnected_cancelAction,set_disconnected_cancelAction,true);
		addMember(l,"hintMsg_confirmAction",get_hintMsg_confirmAction,set_hintMsg_confirmAction,true);
		addMember(l,"hintMsg_cancelAction",get_hintMsg_cancelAction,set_hintMsg_cancelAction,true);
		// The null constructor means Lua can't create a GameController, only use ones handed to
		// it. BaseGameController is given as the parent type of this metatable.
		createTypeMetatable(l,null, typeof(Lunity.GameController),typeof(RenbeRio.Modules.BaseGameController));
	}
}
