/*
 * Lets Lua scripts add, remove and fire Lunity.Messenger events and clear its listeners. Every
 * function here is static, so its arguments start at stack slot 1. On success each one pushes only
 * true and returns 1. reg gathers all four under the Lunity.Messenger type table.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_Messenger : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddListener_s(IntPtr l) {
		try {
			// A Lua listener takes the event's argument as an object, so it hears the broadcasts of
			// every argument type.
			System.String a1;
			checkType(l,1,out a1);
			System.Action<System.Object> a2;
			checkDelegate(l,2,out a2);
			Lunity.Messenger.AddListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RemoveListener_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Action<System.Object> a2;
			checkDelegate(l,2,out a2);
			Lunity.Messenger.RemoveListener(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Broadcast_s(IntPtr l) {
		try {
			// The overload is chosen by how many values Lua passed. Broadcast("e") has 1 and calls
			// the name-only form, Broadcast("e", x) has 2, and Broadcast("e", x, y) has 3.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				Lunity.Messenger.Broadcast(a1);
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				Lunity.Messenger.Broadcast(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(argc==3){
				System.String a1;
				checkType(l,1,out a1);
				System.Object a2;
				checkType(l,2,out a2);
				System.Object a3;
				checkType(l,3,out a3);
				Lunity.Messenger.Broadcast(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// A call with zero arguments, or with more than three, ends here. It returns two
			// values, false and a message, rather than throwing.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Broadcast to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Cleanup_s(IntPtr l) {
		try {
			// Cleanup takes no arguments, so any values Lua passes are never read.
			Lunity.Messenger.Cleanup();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.Messenger");
		addMember(l,AddListener_s);
		addMember(l,RemoveListener_s);
		addMember(l,Broadcast_s);
		addMember(l,Cleanup_s);
		createTypeMetatable(l,null, typeof(Lunity.Messenger));
	}
}
