/*
 * Exposes a float-to-float DOTween TweenerCore to Lua scripts under the short name
 * TweenerCore_float. Each static wrapper takes the Lua state, casts the value at stack slot 1 to
 * TweenerCore<float,float,FloatOptions>, reads any further arguments from slot 2 onward, calls the
 * matching member, and pushes a true success flag followed by any result. An exception is handed
 * to error instead. reg must run before Lua can reach any of this: it opens the type table,
 * attaches three methods and six read-write properties, then builds the metatable with Tweener as
 * the base type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_Core_TweenerCore_3_float_float_DG_Tweening_Plugins_Options_FloatOptions : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeStartValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			System.Object a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			var ret=self.ChangeStartValue(a1,a2);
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
	static public int ChangeEndValue(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==4){
				DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
				System.Object a1;
				checkType(l,2,out a1);
				System.Single a2;
				checkType(l,3,out a2);
				System.Boolean a3;
				checkType(l,4,out a3);
				var ret=self.ChangeEndValue(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==3){
				DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
				System.Object a1;
				checkType(l,2,out a1);
				System.Boolean a2;
				checkType(l,3,out a2);
				var ret=self.ChangeEndValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Reached only when argc is neither 3 nor 4, for example self alone (argc 1) or self
			// plus four arguments (argc 5). The failure comes back as ordinary results, false and
			// a message string, rather than as a raised error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ChangeEndValue to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeValues(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			System.Object a1;
			checkType(l,2,out a1);
			System.Object a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			var ret=self.ChangeValues(a1,a2,a3);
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
	static public int get_startValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_startValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.startValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_endValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.endValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_endValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.endValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_changeValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.changeValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_changeValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.changeValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_plugOptions(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.plugOptions);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_plugOptions(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			DG.Tweening.Plugins.Options.FloatOptions v;
			checkValueType(l,2,out v);
			self.plugOptions=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_getter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.getter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_getter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			DG.Tweening.Core.DOGetter<System.Single> v;
			int op=checkDelegate(l,2,out v);
			if(op==0) self.getter=v;
			else if(op==1) self.getter+=v;
			else if(op==2) self.getter-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_setter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.setter);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_setter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions> self=(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>)checkSelf(l);
			DG.Tweening.Core.DOSetter<System.Single> v;
			int op=checkDelegate(l,2,out v);
			if(op==0) self.setter=v;
			else if(op==1) self.setter+=v;
			else if(op==2) self.setter-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"TweenerCore_float");
		addMember(l,ChangeStartValue);
		addMember(l,ChangeEndValue);
		addMember(l,ChangeValues);
		addMember(l,"startValue",get_startValue,set_startValue,true);
		addMember(l,"endValue",get_endValue,set_endValue,true);
		addMember(l,"changeValue",get_changeValue,set_changeValue,true);
		addMember(l,"plugOptions",get_plugOptions,set_plugOptions,true);
		addMember(l,"getter",get_getter,set_getter,true);
		addMember(l,"setter",get_setter,set_setter,true);
		// null is passed as the constructor, and Tweener is named as the base type next to the
		// closed generic type that checkSelf casts to.
		createTypeMetatable(l,null, typeof(DG.Tweening.Core.TweenerCore<System.Single,System.Single,DG.Tweening.Plugins.Options.FloatOptions>),typeof(DG.Tweening.Tweener));
	}
}
