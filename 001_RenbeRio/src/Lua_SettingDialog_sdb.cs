/*
 * Gives Lua two getters on a SettingDialog_sdb object. The object is taken from stack index 1 by
 * checkSelf, and each callback pushes true followed by the value the getter returns.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_SettingDialog_sdb : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetMusicValum(IntPtr l) {
		try {
			SettingDialog_sdb self=(SettingDialog_sdb)checkSelf(l);
			var ret=self.GetMusicValum();
			// Two values are returned. A Lua caller must skip the leading true to reach the value.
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
			SettingDialog_sdb self=(SettingDialog_sdb)checkSelf(l);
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
		getTypeTable(l,"SettingDialog_sdb");
		addMember(l,GetMusicValum);
		addMember(l,GetSoundValum);
		// With a null constructor, Lua can use existing SettingDialog_sdb objects but cannot
		// create new ones.
		createTypeMetatable(l,null, typeof(SettingDialog_sdb),typeof(UnityEngine.MonoBehaviour));
	}
}
