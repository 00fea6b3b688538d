/*
 * Lets Lua scripts drive RoomModule's room and table requests through SLua. Each static wrapper
 * works the same way. It takes the receiving RoomModule from stack slot 1 with checkSelf, then
 * reads the remaining arguments from slot 2 onward into the exact C# parameter types. It forwards
 * the call and hands back a true status flag followed by the method's return value. Any exception
 * raised while reading arguments or running the call is caught and passed to error. reg must run
 * before Lua can reach any of this, and it also exposes the static Singleton and the instance
 * BaseMoney as properties.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_RoomModule : LuaObject {
	/// <summary>
	/// The callback attribute lets this static method be handed to the native Lua library as a
	/// function pointer in ahead-of-time builds such as IL2CPP. Preserve stops Unity's code
	/// stripping from removing it, since it is only reached through reg.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendRoomLeft(IntPtr l) {
		try {
			// With colon syntax, room:SendRoomLeft(x), the object sits in slot 1, so the first
			// real argument is read from slot 2.
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendRoomLeft(a1);
			// The leading true is the status value the SLua call path checks before it takes the
			// result; return 2 counts both pushed values.
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Without this catch a C# exception would unwind through the native Lua call; error
			// turns it into a Lua-side failure instead.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SendComeinRoom(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			var ret=self.SendComeinRoom(a1,a2);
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
	static public int SendComeinRoomPsw(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			System.Byte[] a3;
			// The Psw variants differ from SendComeinRoom only by this extra slot 4 argument, read
			// into a byte array by checkArray.
			checkArray(l,4,out a3);
			var ret=self.SendComeinRoomPsw(a1,a2,a3);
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
	static public int SendWatcherComeinRoom(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			var ret=self.SendWatcherComeinRoom(a1,a2);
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
	static public int SendWatcherComeinRoomPsw(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			System.Byte[] a3;
			checkArray(l,4,out a3);
			var ret=self.SendWatcherComeinRoomPsw(a1,a2,a3);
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
	static public int SendLuckyCoinAutoBuy(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendLuckyCoinAutoBuy(a1);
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
	static public int SendLuckyCoinOrderReq(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Int16 a1;
			// The argument is read as a signed Int16, where the room-entry calls read a UInt16;
			// checkType takes whichever type the C# parameter declares.
			checkType(l,2,out a1);
			var ret=self.SendLuckyCoinOrderReq(a1);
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
	static public int SendIAmReady(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendIAmReady(a1);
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
	static public int SetEnterTableConfig(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Byte a2;
			checkType(l,3,out a2);
			System.Byte[] a3;
			checkArray(l,4,out a3);
			var ret=self.SetEnterTableConfig(a1,a2,a3);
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
	static public int SendReqCutGameServ(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendReqCutGameServ(a1);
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
	static public int SendFindSeatReq(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendFindSeatReq(a1);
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
	static public int SendKickUser(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.UInt32 a1;
			checkType(l,2,out a1);
			var ret=self.SendKickUser(a1);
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
	static public int SendAllowWatcher(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Byte a1;
			checkType(l,2,out a1);
			var ret=self.SendAllowWatcher(a1);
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
	static public int get_Singleton(IntPtr l) {
		try {
			pushValue(l,true);
			// This getter is static, so it calls no checkSelf and needs no instance on the stack.
			pushValue(l,Eldeto.Common.RoomModule.Singleton);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_BaseMoney(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.BaseMoney);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_BaseMoney(IntPtr l) {
		try {
			Eldeto.Common.RoomModule self=(Eldeto.Common.RoomModule)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.BaseMoney=v;
			pushValue(l,true);
			// A setter has no result to return, so only the status flag is pushed and the count is
			// 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Members added by delegate alone take their Lua key from the method name, so renaming a
		// wrapper changes the name scripts must call.
		getTypeTable(l,"Eldeto.Common.RoomModule");
		addMember(l,SendRoomLeft);
		addMember(l,SendComeinRoom);
		addMember(l,SendComeinRoomPsw);
		addMember(l,SendWatcherComeinRoom);
		addMember(l,SendWatcherComeinRoomPsw);
		addMember(l,SendLuckyCoinAutoBuy);
		addMember(l,SendLuckyCoinOrderReq);
		addMember(l,SendIAmReady);
		addMember(l,SetEnterTableConfig);
		addMember(l,SendReqCutGameServ);
		addMember(l,SendFindSeatReq);
		addMember(l,SendKickUser);
		addMember(l,SendAllowWatcher);
		// The final flag is false for Singleton, which places it on the type rather than on
		// instances, and its null setter leaves it read-only from Lua. BaseMoney gets true plus
		// both accessors.
		addMember(l,"Singleton",get_Singleton,null,false);
		addMember(l,"BaseMoney",get_BaseMoney,set_BaseMoney,true);
		// A null constructor means Lua cannot create a RoomModule. Naming BaseModule as the parent
		// lets lookups that miss here continue into that type's registered members.
		createTypeMetatable(l,null, typeof(Eldeto.Common.RoomModule),typeof(Eldeto.Common.BaseModule));
	}
}
