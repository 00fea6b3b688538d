/*
 * Makes HelperWebImage reachable from Lua. The bindings are a static Set taking a GameObject and a
 * string, an instance Replace taking a string, a two-boolean completion callback and a read-only
 * TargetImage. Wrappers follow the same convention of pushing a success flag before any value, and
 * they turn exceptions into Lua errors.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_RenbeRio_Helper_HelperWebImage : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Set_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=RenbeRio.Helper.HelperWebImage.Set(a1,a2);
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
	static public int Replace(IntPtr l) {
		try {
			// Replace takes its single string from slot 2 because slot 1 holds the helper
			// instance.
			RenbeRio.Helper.HelperWebImage self=(RenbeRio.Helper.HelperWebImage)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.Replace(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_OnDoneCall(IntPtr l) {
		try {
			RenbeRio.Helper.HelperWebImage self=(RenbeRio.Helper.HelperWebImage)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.OnDoneCall);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_OnDoneCall(IntPtr l) {
		try {
			RenbeRio.Helper.HelperWebImage self=(RenbeRio.Helper.HelperWebImage)checkSelf(l);
			System.Action<System.Boolean,System.Boolean> v;
			// 0 assigns, 1 adds and 2 removes the Action<bool,bool>, so several Lua handlers can
			// share OnDoneCall when op 1 is used.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.OnDoneCall=v;
			else if(op==1) self.OnDoneCall+=v;
			else if(op==2) self.OnDoneCall-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_TargetImage(IntPtr l) {
		try {
			RenbeRio.Helper.HelperWebImage self=(RenbeRio.Helper.HelperWebImage)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TargetImage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"RenbeRio.Helper.HelperWebImage");
		addMember(l,Set_s);
		addMember(l,Replace);
		addMember(l,"OnDoneCall",get_OnDoneCall,set_OnDoneCall,true);
		// Passing null as the setter makes TargetImage readable but not writable from Lua.
		addMember(l,"TargetImage",get_TargetImage,null,true);
		createTypeMetatable(l,null, typeof(RenbeRio.Helper.HelperWebImage),typeof(UnityEngine.MonoBehaviour));
	}
}
