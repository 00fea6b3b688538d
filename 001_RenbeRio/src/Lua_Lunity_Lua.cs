/*
 * Binds Lunity.Lua for use from Lua: a constructor, the static DestoryInstance, Require and Inst,
 * and the instance members Dispose, DoFile, GetFunction, isReady, luaState and a string-keyed
 * indexer. Instance calls take the object from slot 1 and arguments from slot 2, while static ones
 * start reading at slot 1. Each pushes a leading true, then any result, and returns the count
 * pushed; exceptions become Lua errors.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_Lua : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			Lunity.Lua o;
			// As in the other constructors, only a stack of exactly one value creates an object;
			// otherwise "New object failed." is reported.
			if(argc==1){
				o=new Lunity.Lua();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DestoryInstance_s(IntPtr l) {
		try {
			// This is static, so it reads nothing from the stack and pushes only the success flag.
			Lunity.Lua.DestoryInstance();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Dispose(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			self.Dispose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Require_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// Static, so the module name comes from slot 1 rather than slot 2.
			var ret=Lunity.Lua.Require(a1);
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
	static public int DoFile(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The result of DoFile is pushed unchanged after the flag.
			var ret=self.DoFile(a1);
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
	static public int GetFunction(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The name in slot 2 is looked up and whatever GetFunction returns is pushed.
			var ret=self.GetFunction(a1);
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
	static public int get_isReady(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isReady);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_isReady(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			System.Boolean v;
			// checkType throws if slot 2 is not readable as a bool, so isReady is left unchanged
			// on bad input.
			checkType(l,2,out v);
			self.isReady=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_luaState(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.luaState);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_luaState(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			SLua.LuaState v;
			// Slot 2 must convert to SLua.LuaState before it is stored in the field.
			checkType(l,2,out v);
			self.luaState=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Inst(IntPtr l) {
		try {
			pushValue(l,true);
			// Inst is read without any object in slot 1, so it is available through the type
			// itself.
			pushValue(l,Lunity.Lua.Inst);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int getItem(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			// This backs string-keyed indexing: the key in slot 2 goes to the C# indexer and its
			// value is pushed after the flag.
			var ret = self[v];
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
	static public int setItem(IntPtr l) {
		try {
			Lunity.Lua self=(Lunity.Lua)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			System.Object c;
			// Slot 3 is accepted as System.Object, so any Lua value can be stored under the key
			// from slot 2.
			checkType(l,3,out c);
			self[v]=c;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.Lua");
		addMember(l,DestoryInstance_s);
		addMember(l,Dispose);
		addMember(l,Require_s);
		addMember(l,DoFile);
		addMember(l,GetFunction);
		addMember(l,getItem);
		addMember(l,setItem);
		// isReady and luaState are registered with a setter and true as per-instance properties;
		// Inst below has a null setter and false, making it a read-only static.
		addMember(l,"isReady",get_isReady,set_isReady,true);
		addMember(l,"luaState",get_luaState,set_luaState,true);
		addMember(l,"Inst",get_Inst,null,false);
		// The constructor is passed so Lua can create Lunity.Lua objects; no parent type is given.
		createTypeMetatable(l,constructor, typeof(Lunity.Lua));
	}
}
