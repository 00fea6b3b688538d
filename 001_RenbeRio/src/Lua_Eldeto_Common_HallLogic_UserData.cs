/*
 * Lets Lua create a UserData, query its status and read or change its fields through SLua. Each
 * wrapper resolves the instance in stack slot 1 with checkSelf and calls the C# member of the same
 * name. It then pushes true, followed by any result, and the returned count includes that flag: 2
 * means a value follows, 1 means none. Exceptions never leave a callback, because error turns them
 * into Lua errors. The wrappers hold no state of their own, and Lua can reach them only after reg
 * has filled the type table and attached the constructor.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_HallLogic_UserData : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.HallLogic.UserData o;
			// Only a call with exactly one stack value builds an object, so UserData is created
			// here solely through its parameterless constructor.
			if(argc==1){
				o=new Eldeto.Common.HallLogic.UserData();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Reached whenever the call carries extra arguments; no overload takes them, so Lua
			// gets an error and no object.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsWatcher(IntPtr l) {
		try {
			// checkSelf expects the object in slot 1, so Lua must call these methods with colon
			// syntax, as in user:IsWatcher(), which places the object there.
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// The answer comes entirely from UserData.IsWatcher; this layer adds no logic or
			// caching, so each call reflects the object's current state.
			var ret=self.IsWatcher();
			pushValue(l,true);
			pushValue(l,ret);
			// Returning 2 tells Lua to take the top two stack values, true and the result, as the
			// call's results.
			return 2;
		}
		catch(Exception e) {
			// Catching here keeps a C# exception from crossing the native callback; Lua sees an
			// error raised by error instead of a crash.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsReady(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// Same shape as IsWatcher: no arguments beyond the instance, one result taken straight
			// from UserData.IsReady.
			var ret=self.IsReady();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsPlaying(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsPlaying takes no arguments, so any extra values Lua passes after the object are
			// ignored by this wrapper.
			var ret=self.IsPlaying();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsCutting(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// The result of IsCutting is pushed unchanged; any link to the bCut field exists only
			// inside UserData, not in this wrapper.
			var ret=self.IsCutting();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsStopEquIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsStopEquIP and IsStopEquIP_3 are separate members of UserData; each wrapper calls
			// only its own, and reg registers them under distinct names.
			var ret=self.IsStopEquIP();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsStopEquIP_3(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsStopEquIP_3();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsAllowWatcher(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsAllowWatcher and IsAllowInvite are read-only queries here; this binding has no
			// method that changes the permissions they report.
			var ret=self.IsAllowWatcher();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsAllowInvite(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsAllowInvite();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsBeautifulUid(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsBeautifulUid is a call, while bBeautifulUid further down is a stored Byte; this
			// wrapper never reads or writes that field itself.
			var ret=self.IsBeautifulUid();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsGM(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsGM and IsGM_Hide are separate queries, each forwarded as is, so Lua gets two
			// independent answers rather than one combined value.
			var ret=self.IsGM();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsGM_Hide(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsGM_Hide();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int hasCamera(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// hasCamera keeps its lower-case name in Lua, because reg registers methods under the
			// wrapper's own name.
			var ret=self.hasCamera();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetVIPGrade(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// GetVIPGrade, GetRightGrade and GetKickGrade each push their return value through the
			// generic pushValue, so Lua receives whatever form SLua gives that return type.
			var ret=self.GetVIPGrade();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetRightGrade(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// Whatever GetRightGrade derives, changing dwRight through set_dwRight does not call
			// it; Lua must query again to see any effect.
			var ret=self.GetRightGrade();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetKickGrade(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.GetKickGrade();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsMobileUser(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsMobileUser, like the other Is queries, reads state only and changes nothing on the
			// instance.
			var ret=self.IsMobileUser();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsVIP and IsNewVIP are distinct queries; the NewVIP setters below change nothing
			// that this wrapper reads directly, so any connection is up to UserData.
			var ret=self.IsVIP();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsTestUser(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsTestUser();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsAlwaysComeIn(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsAlwaysComeIn();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CanPlayGame(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// CanPlayGame, CanWatchGame and CanChat are each plain forwards; this binding does not
			// combine them or check one before another.
			var ret=self.CanPlayGame();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CanWatchGame(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.CanWatchGame();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CanChat(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.CanChat();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsJudger(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsJudger and IsVisitor are forwarded independently; Lua gets no guarantee from this
			// layer that they exclude each other.
			var ret=self.IsJudger();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsVisitor(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsVisitor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int CanKickUser(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// CanKickUser takes no target argument here, so the answer depends only on the calling
			// UserData instance.
			var ret=self.CanKickUser();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsSubscriber(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsSubscriber reports the state that Subscribe and UnSubscribe change inside UserData
			// only if UserData links them; this wrapper just reads the result.
			var ret=self.IsSubscriber();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsNewVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			var ret=self.IsNewVIP();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsNewVIPActive(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsNewVIPActive is queried separately from IsNewVIP, which matches the separate Set
			// and Active calls bound further down.
			var ret=self.IsNewVIPActive();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsWarrantor(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// IsWarrantor is a plain forward; SetWarrantor below is the only method in this
			// binding related to it.
			var ret=self.IsWarrantor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Subscribe(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// Subscribe returns nothing, so only the true flag is pushed and the count is 1. This
			// layer does not check the current state, so calling Subscribe twice calls the C#
			// method twice.
			self.Subscribe();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UnSubscribe(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// UnSubscribe likewise runs unconditionally, even when the user is not currently
			// subscribed.
			self.UnSubscribe();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetNewVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// This binding enforces no order among SetNewVIP, UnSetNewVIP, ActiveNewVIP and
			// DeactiveNewVIP; any rule about which must come first has to live in UserData.
			self.SetNewVIP();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UnSetNewVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			self.UnSetNewVIP();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ActiveNewVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// ActiveNewVIP is called without first checking IsNewVIP, so Lua can call it in any
			// state.
			self.ActiveNewVIP();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DeactiveNewVIP(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// DeactiveNewVIP only forwards the call; a Lua script that needs confirmation must
			// call IsNewVIPActive afterwards.
			self.DeactiveNewVIP();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetWarrantor(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			// SetWarrantor has no matching clear method registered here, so Lua can set this state
			// through a method but not remove it.
			self.SetWarrantor();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get__userID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			// Numeric fields are pushed by value, so a number Lua already holds does not follow
			// later changes on the C# side.
			pushValue(l,self._userID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set__userID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt32 v;
			// Slot 2 holds the new value and slot 1 the instance; _userID is read as a UInt32, so
			// only 0 to 4294967295 fits the field.
			checkType(l,2,out v);
			// The field is written directly, with no check beyond the conversion done by
			// checkType.
			self._userID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dwRight(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dwRight);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dwRight(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			// dwRight is stored as a raw UInt32; any grade derived from it comes from
			// GetRightGrade, which this setter does not call.
			self.dwRight=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_userLogo(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.userLogo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_userLogo(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// userLogo is a single Byte (0 to 255), unlike the read-only AvatarLogoId exposed at
			// the end.
			self.userLogo=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_lTotal(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lTotal);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_lTotal(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// lTotal, lWin and lLose are independent Int32 fields; setting one does not update the
			// others, so Lua code that changes one must adjust the rest itself if they have to
			// agree.
			self.lTotal=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_lWin(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lWin);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_lWin(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// lWin is signed Int32, so negative values are accepted by the type.
			self.lWin=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_lLose(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lLose);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_lLose(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// lLose is stored exactly as given, with the same signed range as lWin.
			self.lLose=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bRunAway(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bRunAway);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bRunAway(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// bRunAway is a Byte, not a bool, so Lua reads and writes it as a number.
			self.bRunAway=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bCut(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bCut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bCut(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// bCut is also a Byte; writing it does not call IsCutting, and IsCutting may not read
			// it.
			self.bCut=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_btUserType(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.btUserType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_btUserType(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// btUserType is a raw Byte; the meaning of each value is not defined in this binding.
			self.btUserType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_wSuitPropID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.wSuitPropID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_wSuitPropID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// wSuitPropID is a UInt16 (0 to 65535), the same width as the key that CPropInfoMap
			// lookups take.
			self.wSuitPropID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_eMoney(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.eMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_eMoney(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// eMoney is signed Int32, so a negative balance is representable and this setter does
			// not reject one.
			self.eMoney=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_lScores(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.lScores);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_lScores(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// lScores is written as given; this binding does not derive it from lWin or lLose.
			self.lScores=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_tableID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.tableID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_tableID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// tableID and chairID are each UInt16; setting them only changes the stored numbers
			// and moves the user nowhere by itself.
			self.tableID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_chairID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.chairID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_chairID(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// chairID is written independently of tableID; Lua must set both if a seat change
			// needs the two to agree.
			self.chairID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bSex(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bSex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bSex(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// bSex is a plain Byte; this binding assigns no meaning to its values.
			self.bSex=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_wSort(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.wSort);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_wSort(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// wSort is a UInt16 and is stored exactly as given.
			self.wSort=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_dwBeginExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dwBeginExperience);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_dwBeginExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt32 v;
			checkType(l,2,out v);
			// dwBeginExperience is a UInt32, while wThisExperience and wCurrExperience are UInt16,
			// so a value that fits this field may not fit those two.
			self.dwBeginExperience=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byDegree(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byDegree);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byDegree(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// byDegree is a Byte; this setter does not recompute it from the experience fields.
			self.byDegree=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_wThisExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.wThisExperience);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_wThisExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// wThisExperience is capped by its UInt16 type at 65535.
			self.wThisExperience=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_wCurrExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.wCurrExperience);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_wCurrExperience(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.UInt16 v;
			checkType(l,2,out v);
			// wCurrExperience is written directly; nothing here keeps it in step with
			// wThisExperience or dwBeginExperience.
			self.wCurrExperience=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iCharms(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iCharms);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iCharms(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// iCharms is signed Int32, so negative values are accepted.
			self.iCharms=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_iReliveTime(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.iReliveTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_iReliveTime(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// iReliveTime is a raw Int32; this binding defines no unit or range for it.
			self.iReliveTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bBeautifulUid(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bBeautifulUid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bBeautifulUid(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// bBeautifulUid is the stored Byte; the separate IsBeautifulUid call above may read
			// it, but this setter does not call it.
			self.bBeautifulUid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_byReserved(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.byReserved);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_byReserved(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			// byReserved is a Byte that Lua can read and write like any other field.
			self.byReserved=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_bState(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bState);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_bState(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			Eldeto.Common.TByteState v;
			// bState is converted from slot 2 into TByteState by checkType rather than read as a
			// plain Byte, so Lua must pass a value that checkType accepts for that type.
			checkType(l,2,out v);
			self.bState=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_strNickName(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			// strNickName is a Byte array, not a string, and Lua receives it in the form pushValue
			// gives a Byte[].
			pushValue(l,self.strNickName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_strNickName(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			System.Byte[] v;
			// checkArray builds the array from slot 2, and it is assigned to strNickName as a
			// whole; this wrapper neither pads nor trims it.
			checkArray(l,2,out v);
			self.strNickName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Name(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			// Name, ThirdLogoUrl and AvatarLogoId have only getters; reg passes null for their
			// setters, so they are read-only from Lua.
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ThirdLogoUrl(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			// ThirdLogoUrl is pushed as whatever the property returns; this getter does no
			// formatting or checking.
			pushValue(l,self.ThirdLogoUrl);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_AvatarLogoId(IntPtr l) {
		try {
			Eldeto.Common.HallLogic.UserData self=(Eldeto.Common.HallLogic.UserData)checkSelf(l);
			pushValue(l,true);
			// AvatarLogoId is cast to int and pushed with pushEnum, so Lua sees the enum's integer
			// value rather than a name.
			pushEnum(l,(int)self.AvatarLogoId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// addMember fills the table opened by getTypeTable under this full type name, so every
		// registration below has to come between this call and createTypeMetatable.
		getTypeTable(l,"Eldeto.Common.HallLogic.UserData");
		// Registering a method without a name uses the wrapper's own method name, so renaming a
		// wrapper also renames what Lua calls.
		addMember(l,IsWatcher);
		addMember(l,IsReady);
		addMember(l,IsPlaying);
		addMember(l,IsCutting);
		addMember(l,IsStopEquIP);
		addMember(l,IsStopEquIP_3);
		addMember(l,IsAllowWatcher);
		addMember(l,IsAllowInvite);
		addMember(l,IsBeautifulUid);
		addMember(l,IsGM);
		addMember(l,IsGM_Hide);
		addMember(l,hasCamera);
		addMember(l,GetVIPGrade);
		addMember(l,GetRightGrade);
		addMember(l,GetKickGrade);
		addMember(l,IsMobileUser);
		addMember(l,IsVIP);
		addMember(l,IsTestUser);
		addMember(l,IsAlwaysComeIn);
		addMember(l,CanPlayGame);
		addMember(l,CanWatchGame);
		addMember(l,CanChat);
		addMember(l,IsJudger);
		addMember(l,IsVisitor);
		addMember(l,CanKickUser);
		addMember(l,IsSubscriber);
		addMember(l,IsNewVIP);
		addMember(l,IsNewVIPActive);
		addMember(l,IsWarrantor);
		// These seven action methods return only the true flag, and Lua gets no value back from
		// them.
		addMember(l,Subscribe);
		addMember(l,UnSubscribe);
		addMember(l,SetNewVIP);
		addMember(l,UnSetNewVIP);
		addMember(l,ActiveNewVIP);
		addMember(l,DeactiveNewVIP);
		addMember(l,SetWarrantor);
		// Properties pass an explicit Lua name, a getter, a setter and true for an instance
		// member; scripts use this string, not the wrapper name.
		addMember(l,"_userID",get__userID,set__userID,true);
		addMember(l,"dwRight",get_dwRight,set_dwRight,true);
		addMember(l,"userLogo",get_userLogo,set_userLogo,true);
		addMember(l,"lTotal",get_lTotal,set_lTotal,true);
		addMember(l,"lWin",get_lWin,set_lWin,true);
		addMember(l,"lLose",get_lLose,set_lLose,true);
		addMember(l,"bRunAway",get_bRunAway,set_bRunAway,true);
		addMember(l,"bCut",get_bCut,set_bCut,true);
		addMember(l,"btUserType",get_btUserType,set_btUserType,true);
		addMember(l,"wSuitPropID",get_wSuitPropID,set_wSuitPropID,true);
		addMember(l,"eMoney",get_eMoney,set_eMoney,true);
		addMember(l,"lScores",get_lScores,set_lScores,true);
		addMember(l,"tableID",get_tableID,set_tableID,true);
		addMember(l,"chairID",get_chairID,set_chairID,true);
		addMember(l,"bSex",get_bSex,set_bSex,true);
		addMember(l,"wSort",get_wSort,set_wSort,true);
		addMember(l,"dwBeginExperience",get_dwBeginExperience,set_dwBeginExperience,true);
		addMember(l,"byDegree",get_byDegree,set_byDegree,true);
		addMember(l,"wThisExperience",get_wThisExperience,set_wThisExperience,true);
		addMember(l,"wCurrExperience",get_wCurrExperience,set_wCurrExperience,true);
		addMember(l,"iCharms",get_iCharms,set_iCharms,true);
		addMember(l,"iReliveTime",get_iReliveTime,set_iReliveTime,true);
		addMember(l,"bBeautifulUid",get_bBeautifulUid,set_bBeautifulUid,true);
		addMember(l,"byReserved",get_byReserved,set_byReserved,true);
		addMember(l,"bState",get_bState,set_bState,true);
		addMember(l,"strNickName",get_strNickName,set_strNickName,true);
		// A null setter here makes assignment unavailable from Lua, matching the getter-only
		// wrappers above.
		addMember(l,"Name",get_Name,null,true);
		addMember(l,"ThirdLogoUrl",get_ThirdLogoUrl,null,true);
		addMember(l,"AvatarLogoId",get_AvatarLogoId,null,true);
		// Attaches constructor as the way Lua creates a UserData; no parent type is passed for
		// this class.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.HallLogic.UserData));
	}
}
