/*
 * Lets Lua read two values from a SettingDialog_gd instance. Each callback takes the object from
 * stack index 1 with checkSelf, calls the getter, and returns two results: true and the value.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_SettingDialog_gd : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetMusicValum(IntPtr l) {
		try {
			SettingDialog_gd self=(SettingDialog_gd)checkSelf(l);
			var ret=self.GetMusicValum();
			// The success flag comes first, so a Lua caller gets the value as the second return.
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
	static public int GetSoundValum(IntPtr l) {
		try {
			SettingDialog_gd self=(SettingDialog_gd)checkSelf(l);
			var ret=self.GetSoundValum();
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
		getTypeTable(l,"SettingDialog_gd");
		addMember(l,GetMusicValum);
		addMember(l,GetSoundValum);
		createTypeMetatable(l,null, typeof(SettingDialog_gd),typeof(UnityEngine.MonoBehaviour));
	}
}
