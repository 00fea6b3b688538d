/*
 * Exposes `LuaValueInfo` to Lua scripts. `reg` builds a type table, attaches four read/write
 * properties as getter/setter pairs, and binds a constructor through the type's metatable. Each
 * wrapper follows one stack protocol: it reads `self` from slot 1 via `checkSelf` and any argument
 * from slot 2. It then pushes `true` as a status flag, followed by any result, and returns how
 * many values it pushed. Exceptions are caught inside each wrapper and passed to `error`. `reg`
 * has to run before Lua code can use any of these members.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_LuaValueInfo : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			LuaValueInfo o;
			if(argc==1){
				o=new LuaValueInfo();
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
	static public int get_name(IntPtr l) {
		try {
			// Getters share one shape: `self` comes from slot 1, then `true` and the field value
			// are pushed, hence a return count of 2. The other three getters differ only in which
			// field they read.
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_name(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			System.String v;
			// Slot 2 holds the new value because slot 1 is `self`. `checkType` converts it to a
			// string before the field is written.
			checkType(l,2,out v);
			self.name=v;
			pushValue(l,true);
			// Setters report only the status flag, so they return 1 rather than 2.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_valueType(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.valueType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_valueType(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.valueType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_valueStr(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.valueStr);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_valueStr(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.valueStr=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_isValue(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_isValue(IntPtr l) {
		try {
			LuaValueInfo self=(LuaValueInfo)checkSelf(l);
			System.Boolean v;
			// `isValue` is the only Boolean field; the other three setters all read strings.
			checkType(l,2,out v);
			self.isValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaValueInfo");
		// Each property is registered with its getter and setter together, so Lua can both read
		// and assign it. The trailing `true` here contrasts with the `false` passed for the
		// static, getter-only `GetTargetPlatform` in the `Lunity.API` binding.
		addMember(l,"name",get_name,set_name,true);
		addMember(l,"valueType",get_valueType,set_valueType,true);
		addMember(l,"valueStr",get_valueStr,set_valueStr,true);
		addMember(l,"isValue",get_isValue,set_isValue,true);
		// Passing `constructor` here is what gives Lua a way to create `LuaValueInfo` objects.
		// This call comes after every member has been added to the type table.
		createTypeMetatable(l,constructor, typeof(LuaValueInfo));
	}
}
