/*
 * Binds Lunity.LuaBehaviour's DoFile for Lua scripts, and reg registers it on a type table that
 * has MonoBehaviour as its base.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_LuaBehaviour : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DoFile(IntPtr l) {
		try {
			Lunity.LuaBehaviour self=(Lunity.LuaBehaviour)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Action<System.Object> a2;
			checkDelegate(l,3,out a2);
			var ret=self.DoFile(a1,a2);
			// On success the call returns two values, true and then DoFile's result. If an
			// exception is thrown, it goes to error instead, and error's return value becomes the
			// count.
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
		getTypeTable(l,"Lunity.LuaBehaviour");
		addMember(l,DoFile);
		createTypeMetatable(l,null, typeof(Lunity.LuaBehaviour),typeof(UnityEngine.MonoBehaviour));
	}
}
