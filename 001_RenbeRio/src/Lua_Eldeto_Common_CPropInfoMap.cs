/*
 * Lets Lua call two lookups on CPropInfoMap through SLua. Each wrapper reads the instance from
 * stack slot 1 and a UInt16 from slot 2, calls the C# method of the same name, and returns true
 * followed by the result. reg passes a null constructor, so Lua cannot create instances itself.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Eldeto_Common_CPropInfoMap : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetPropNum(IntPtr l) {
		try {
			Eldeto.Common.CPropInfoMap self=(Eldeto.Common.CPropInfoMap)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			var ret=self.GetPropNum(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Any exception from the lookup is turned into a Lua error here instead of escaping
			// the native callback.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GUIGetPropNum(IntPtr l) {
		try {
			Eldeto.Common.CPropInfoMap self=(Eldeto.Common.CPropInfoMap)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			var ret=self.GUIGetPropNum(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Eldeto.Common.CPropInfoMap");
		addMember(l,GetPropNum);
		addMember(l,GUIGetPropNum);
		createTypeMetatable(l,null, typeof(Eldeto.Common.CPropInfoMap));
	}
}
