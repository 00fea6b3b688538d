/*
 * Exposes the static BackgroundProgram.IsHouTaiBack query to Lua: one wrapper calls it, and reg
 * publishes that wrapper on a Lua type table.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_BackgroundProgram : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsHouTaiBack_s(IntPtr l) {
		try {
			var ret=BackgroundProgram.IsHouTaiBack();
			// The leading true tells the Lua side the call succeeded; the return value 2 counts it
			// together with the result.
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
		getTypeTable(l,"BackgroundProgram");
		addMember(l,IsHouTaiBack_s);
		createTypeMetatable(l,null, typeof(BackgroundProgram),typeof(UnityEngine.MonoBehaviour));
	}
}
