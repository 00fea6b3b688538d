/*
 * Binds Eldeto.Common.WP_WPServer_Hint_Msg_Ex to SLua. Lua can create an instance, call
 * GetBuryingPointResult, read the static _SIZE, read and write five raw fields, and read a set of
 * properties. reg adds every member to the type table, and createTypeMetatable attaches the
 * argument-free constructor with BasePacker as the base type. Each wrapper pushes true before its
 * results and sends exceptions through error, so none escape the callback. Only flag, strid,
 * styleid, param1 and param2 have setters; every other instance member is read-only from Lua.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_WP_WPServer_Hint_Msg_Ex : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			// argc includes the class table the constructor was called on, so only a bare call
			// with no arguments creates an object.
			int argc = LuaDLL.lua_gettop(l);
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex o;
			if(argc==1){
				o=new Eldeto.Common.WP_WPServer_Hint_Msg_Ex();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Reached for any argument count other than 1; no overload with parameters is bound.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetBuryingPointResult(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			var ret=self.GetBuryingPointResult();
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
	static public int get__SIZE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Eldeto.Common.WP_WPServer_Hint_Msg_Ex._SIZE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_flag(IntPtr l) {
		try {
			// Instance getters fetch self from slot 1 and push the flag value after true,
			// returning 2.
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.flag);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_flag(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			System.UInt16 v;
			// flag is read and stored as a UInt16; the other four writable fields are Bytes.
			checkType(l,2,out v);
			self.flag=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_strid(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.strid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_strid(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			// The lowercase strid is the raw Byte field and accepts writes. StrId is a separate
			// key, because Lua keys are case-sensitive, and it is a read-only property that is
			// pushed as an enum.
			System.Byte v;
			checkType(l,2,out v);
			self.strid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_styleid(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.styleid);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_styleid(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			// styleid follows the same split as strid: this raw Byte is writable, while StyleId is
			// a separate read-only key.
			System.Byte v;
			checkType(l,2,out v);
			self.styleid=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_param1(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.param1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_param1(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			// param1 and param2 are stored as plain Bytes, exactly as Lua supplies them after
			// checkType.
			System.Byte v;
			checkType(l,2,out v);
			self.param1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_param2(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.param2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_param2(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.param2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_isCutReason(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// isCutReason has a getter only, so the value Lua reads here cannot be set from Lua.
			pushValue(l,self.isCutReason);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HintString(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// HintString and HintStringAfterSplit are computed on the C# side; Lua can only read
			// them.
			pushValue(l,self.HintString);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_HintStringAfterSplit(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.HintStringAfterSplit);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_StrId(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// pushEnum sends the enum cast to int, so Lua receives a number rather than an enum
			// name and must compare against the numeric value.
			pushEnum(l,(int)self.StrId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_StyleId(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// Handled like StrId: the enum is cast to int before it is pushed.
			pushEnum(l,(int)self.StyleId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WasKickedFromRoom(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// The flag-style properties from here down are pushed through the pushValue overload
			// that matches their C# type, and each is read-only.
			pushValue(l,self.WasKickedFromRoom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WasReloginHintMsg(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.WasReloginHintMsg);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WasKickedOutByGM(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.WasKickedOutByGM);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsViewCustom(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsViewCustom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsJudgeMoneyHint(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsJudgeMoneyHint);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_LockRoomServerId(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// LockRoomServerId is pushed as-is; this wrapper does not convert or check it.
			pushValue(l,self.LockRoomServerId);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_DeltaMoney(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			// DeltaMoney is read-only from Lua like the other derived members.
			pushValue(l,self.DeltaMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsLoginReplace(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsLoginReplace);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsLockInRoom(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsLockInRoom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsPreventAddicHint(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.IsPreventAddicHint);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_WillGameServeCut(IntPtr l) {
		try {
			Eldeto.Common.WP_WPServer_Hint_Msg_Ex self=(Eldeto.Common.WP_WPServer_Hint_Msg_Ex)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.WillGameServeCut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table; it must come before any addMember call and before
		// createTypeMetatable closes the table.
		getTypeTable(l,"Eldeto.Common.WP_WPServer_Hint_Msg_Ex");
		// A bare function is registered under its C# method name. Because the name has no _s
		// suffix, it becomes an instance method.
		addMember(l,GetBuryingPointResult);
		// The false flag makes _SIZE static, read on the type and not on an instance.
		addMember(l,"_SIZE",get__SIZE,null,false);
		addMember(l,"flag",get_flag,set_flag,true);
		addMember(l,"strid",get_strid,set_strid,true);
		addMember(l,"styleid",get_styleid,set_styleid,true);
		addMember(l,"param1",get_param1,set_param1,true);
		addMember(l,"param2",get_param2,set_param2,true);
		// From isCutReason onward every member is bound with a null setter, so only reads are
		// possible.
		addMember(l,"isCutReason",get_isCutReason,null,true);
		addMember(l,"HintString",get_HintString,null,true);
		addMember(l,"HintStringAfterSplit",get_HintStringAfterSplit,null,true);
		addMember(l,"StrId",get_StrId,null,true);
		addMember(l,"StyleId",get_StyleId,null,true);
		addMember(l,"WasKickedFromRoom",get_WasKickedFromRoom,null,true);
		addMember(l,"WasReloginHintMsg",get_WasReloginHintMsg,null,true);
		addMember(l,"WasKickedOutByGM",get_WasKickedOutByGM,null,true);
		addMember(l,"IsViewCustom",get_IsViewCustom,null,true);
		addMember(l,"IsJudgeMoneyHint",get_IsJudgeMoneyHint,null,true);
		addMember(l,"LockRoomServerId",get_LockRoomServerId,null,true);
		addMember(l,"DeltaMoney",get_DeltaMoney,null,true);
		addMember(l,"IsLoginReplace",get_IsLoginReplace,null,true);
		addMember(l,"IsLockInRoom",get_IsLockInRoom,null,true);
		addMember(l,"IsPreventAddicHint",get_IsPreventAddicHint,null,true);
		addMember(l,"WillGameServeCut",get_WillGameServeCut,null,true);
		// Links the constructor to calls on the type and names BasePacker as the base type, so its
		// bound members are also reachable from these instances.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.WP_WPServer_Hint_Msg_Ex),typeof(Eldeto.Common.BasePacker));
	}
}
