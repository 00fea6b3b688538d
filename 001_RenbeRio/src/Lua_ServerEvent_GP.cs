/*
 * Binds the static methods of ServerEvent_GP to Lua in the same way. Each wrapper calls one method
 * with no receiver and reports success as a lone true. reg attaches the eight wrappers to the
 * ServerEvent_GP type table and then creates its metatable. RoomType is the only wrapper that
 * converts an argument.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_ServerEvent_GP : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Recharge_s(IntPtr l) {
		try {
			// Lua receives no value from this call. It gets only true, and any exception is handed
			// to error by the catch block.
			ServerEvent_GP.Recharge();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Ticket_s(IntPtr l) {
		try {
			ServerEvent_GP.Ticket();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int TelephoneChargeRanking_s(IntPtr l) {
		try {
			ServerEvent_GP.TelephoneChargeRanking();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RoomType_s(IntPtr l) {
		try {
			System.Int32 a1;
			// Without a self object the first Lua argument is at stack index 1, and it is read as
			// an int there.
			checkType(l,1,out a1);
			ServerEvent_GP.RoomType(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LeftRoom_s(IntPtr l) {
		try {
			ServerEvent_GP.LeftRoom();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int MatchInfo_s(IntPtr l) {
		try {
			ServerEvent_GP.MatchInfo();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RoomInfo_s(IntPtr l) {
		try {
			ServerEvent_GP.RoomInfo();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int FrameVersion_s(IntPtr l) {
		try {
			ServerEvent_GP.FrameVersion();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"ServerEvent_GP");
		addMember(l,Recharge_s);
		addMember(l,Ticket_s);
		addMember(l,TelephoneChargeRanking_s);
		addMember(l,RoomType_s);
		addMember(l,LeftRoom_s);
		addMember(l,MatchInfo_s);
		addMember(l,RoomInfo_s);
		addMember(l,FrameVersion_s);
		// The null constructor leaves Lua unable to create instances. The metatable is built with
		// MonoBehaviour as its base type.
		createTypeMetatable(l,null, typeof(ServerEvent_GP),typeof(UnityEngine.MonoBehaviour));
	}
}
