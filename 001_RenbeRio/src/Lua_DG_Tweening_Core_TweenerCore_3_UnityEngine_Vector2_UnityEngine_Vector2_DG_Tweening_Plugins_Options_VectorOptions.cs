/*
 * Exposes a DOTween TweenerCore over Vector2 values with VectorOptions to Lua scripts through
 * SLua. Each static function takes the tween from stack slot 1 with checkSelf and reads the
 * remaining arguments from later slots. It calls the matching tween member and pushes a true
 * status flag before any result; an exception is passed to error instead. Where a method has
 * overloads, the argument count picks the overload. reg publishes every function under the Lua
 * type name "TweenerCore_Vector2", with Tweener as the base type.
 */
using System;
using System.Collections.Generic;
using SLua;
using DG.Tweening;
using Object = UnityEngine.Object;
/// <summary>
/// Unity's Preserve attribute keeps the class and its members from being stripped at build time.
/// These functions are reached only through the delegates handed to SLua in reg.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Vector2_UnityEngine_Vector2_DG_Tweening_Plugins_Options_VectorOptions : LuaObject {
	public Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Vector2_UnityEngine_Vector2_DG_Tweening_Plugins_Options_VectorOptions() {
	}
	/// <summary>
	/// The function is called from native Lua code, so it carries MonoPInvokeCallback, which AOT
	/// platforms need for native callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeStartValue(IntPtr l) {
		// The stack holds self in slot 1, the new start value as an untyped object in slot 2 and a
		// float in slot 3.
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			System.Object a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			var ret=self.ChangeStartValue(a1,a2);
			// Every binding pushes true first and then its result, so the returned count of 2
			// includes the status flag.
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Any exception from the stack checks or from the tween call is handed to error, so it
			// does not cross back into native Lua code.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeEndValue(IntPtr l) {
		try {
			// The argument count includes self, so 3 means value plus boolean, and 4 means value,
			// float and boolean.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==3){
				DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
				System.Object a1;
				checkType(l,2,out a1);
				System.Boolean a2;
				checkType(l,3,out a2);
				var ret=self.ChangeEndValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==4){
				DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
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
			// When no overload matches, for example with 2 or 5 arguments, the function returns
			// false and a message as two values instead of raising an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ChangeEndValue to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeValues(IntPtr l) {
		try {
			// Slots 2 and 3 hold the new start and end values as objects, and slot 4 holds a
			// float.
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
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
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetOptions(IntPtr l) {
		try {
			// An argument count of 2 is self plus a boolean. A count of 3 adds an AxisConstraint
			// before the boolean.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==2){
				DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
				System.Boolean a1;
				checkType(l,2,out a1);
				var ret=self.SetOptions(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==3){
				DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
				DG.Tweening.AxisConstraint a1;
				// Lua passes the enum as its integer value, which is cast straight to
				// AxisConstraint. luaL_checkinteger raises a Lua error if slot 2 is not a number.
				a1 = (DG.Tweening.AxisConstraint)LuaDLL.luaL_checkinteger(l, 2);
				System.Boolean a2;
				checkType(l,3,out a2);
				var ret=self.SetOptions(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function SetOptions to call");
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
			// Getters push the status flag and then the field value, so Lua gets two results.
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			// Setters push only the status flag and return 1, so assignment from Lua gives no
			// value back.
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			UnityEngine.Vector2 v;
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			UnityEngine.Vector2 v;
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			pushValue(l,true);
			// VectorOptions is pushed as a struct value, so changing the copy in Lua does not
			// change the tween until set_plugOptions is called.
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			DG.Tweening.Plugins.Options.VectorOptions v;
			// checkValueType is used because VectorOptions is a struct. The assignment replaces
			// the whole options value at once.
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
	static public int set_getter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			DG.Tweening.Core.DOGetter<UnityEngine.Vector2> v;
			// checkDelegate reports how Lua applied the delegate. 0 replaces the getter, 1 adds v
			// to the existing invocation list and 2 removes it. Any other result leaves the getter
			// unchanged.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.getter=v;
			else if(op==1) self.getter=(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>)Delegate.Combine(self.getter, v);
			else if(op==2) self.getter=(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>)Delegate.Remove(self.getter, v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_setter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>)checkSelf(l);
			DG.Tweening.Core.DOSetter<UnityEngine.Vector2> v;
			// The operation codes work as in set_getter: 0 assigns, 1 combines and 2 removes. If
			// setter is still null, combining just yields v.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.setter=v;
			else if(op==1) self.setter=(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>)Delegate.Combine(self.setter, v);
			else if(op==2) self.setter=(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>)Delegate.Remove(self.setter, v);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The type table is created under this name, and the addMember calls that follow fill it
		// in.
		getTypeTable(l,"TweenerCore_Vector2");
		// Methods are registered by their delegate alone, so each appears in Lua under its C#
		// method name.
		addMember(l,ChangeStartValue);
		addMember(l,ChangeEndValue);
		addMember(l,ChangeValues);
		addMember(l,SetOptions);
		// Each property pairs a getter and a setter for the same tween field.
		addMember(l,"startValue",get_startValue,set_startValue,true);
		addMember(l,"endValue",get_endValue,set_endValue,true);
		addMember(l,"changeValue",get_changeValue,set_changeValue,true);
		addMember(l,"plugOptions",get_plugOptions,set_plugOptions,true);
		// getter and setter have no get function, so Lua can assign or combine them but cannot
		// read them back.
		addMember(l,"getter",null,set_getter,true);
		addMember(l,"setter",null,set_setter,true);
		// The metatable is built for the closed generic TweenerCore type, with Tweener named as
		// its base type.
		createTypeMetatable(l,null, typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>),typeof(DG.Tweening.Tweener));
	}
}
