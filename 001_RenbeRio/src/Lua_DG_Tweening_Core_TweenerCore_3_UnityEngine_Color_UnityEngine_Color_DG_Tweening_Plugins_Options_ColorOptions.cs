/*
 * Exposes a DOTween color tweener, TweenerCore<Color, Color, ColorOptions>, to Lua scripts through
 * SLua. Each static wrapper takes the Lua state, recovers the C# tweener from stack slot 1, reads
 * the remaining arguments from slots 2 onward, calls the matching tweener member and pushes the
 * results back to Lua. Success is signalled by pushing true before any result, and exceptions are
 * turned into a Lua error through error. reg builds the type table: it names the table, attaches
 * every wrapper and then creates the metatable.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Color_UnityEngine_Color_DG_Tweening_Plugins_Options_ColorOptions : LuaObject {
	public Lua_DG_Tweening_Core_TweenerCore_3_UnityEngine_Color_UnityEngine_Color_DG_Tweening_Plugins_Options_ColorOptions() {
	}

		/// <summary>
		/// Lua-callable wrapper that returns the number of values left on the Lua stack, here the
		/// true flag plus the tweener that ChangeStartValue returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		[UnityEngine.Scripting.Preserve]
		static public int ChangeStartValue(IntPtr l) {
		try {
			// Slot 1 holds the tweener itself, as in a colon call such as
			// tween:ChangeStartValue(c, 2); a failing cast or argument check throws and lands in
			// the catch below.
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			System.Object a1;
			// The new start value is read as a plain object, so no Color check happens at this
			// point.
			checkType<System.Object>(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			var ret=self.ChangeStartValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			// Any exception, including a bad argument type, is reported through error and does not
			// escape into native Lua code.
			return error(l,e);
		}
	}

	/// <summary>
	/// Picks one of two ChangeEndValue overloads by argument count, and that count includes the
	/// self slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeEndValue(IntPtr l) {
		try {
			// For tween:ChangeEndValue(c, true) the stack holds 3 values and the first branch
			// runs; for tween:ChangeEndValue(c, 1.5, true) it holds 4 and the second runs.
			int argc = LuaDLL.lua_gettop(l);
			if (argc == 3) {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
				System.Object a1;
				checkType<System.Object>(l,2,out a1);
				System.Boolean a2;
				checkType(l,3,out a2);
				var ret=self.ChangeEndValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if (argc == 4) {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
				System.Object a1;
				checkType<System.Object>(l,2,out a1);
				System.Single a2;
				checkType(l,3,out a2);
				System.Boolean a3;
				checkType(l,4,out a3);
				var ret=self.ChangeEndValue(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other count, such as tween:ChangeEndValue(c) with 2 values, calls nothing and
			// returns false with a message rather than raising an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function ChangeEndValue to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Reads new start and end values as objects plus a float, then returns the tweener from
	/// ChangeValues after the true flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeValues(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			System.Object a1;
			checkType<System.Object>(l,2,out a1);
			System.Object a2;
			checkType<System.Object>(l,3,out a2);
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

	/// <summary>
	/// Calls the static SetOptions extension with the tweener as its first argument and the boolean
	/// from slot 2, then pushes the returned tweener.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetOptions(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			System.Boolean a1;
			checkType(l,2,out a1);
			var ret=DG.Tweening.TweenSettingsExtensions.SetOptions(self,a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Property getter for startValue; the getters for endValue, changeValue and plugOptions below
	/// follow the same pattern of true followed by the current field value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_startValue(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Property setter that reads a Color from slot 2, stores it and returns only the true flag, so
	/// Lua receives no value back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_startValue(IntPtr l) {
		DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=null;
		UnityEngine.Color v;
		try {
			self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.endValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Same shape as set_startValue, but writes endValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_endValue(IntPtr l) {
		DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=null;
		UnityEngine.Color v;
		try {
			self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.changeValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Writes changeValue directly; nothing here recomputes it from startValue and endValue.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_changeValue(IntPtr l) {
		DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=null;
		UnityEngine.Color v;
		try {
			self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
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
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.plugOptions);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Reads ColorOptions with checkValueType rather than checkType, then assigns the whole options
	/// value to plugOptions.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_plugOptions(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			DG.Tweening.Plugins.Options.ColorOptions v;
			checkValueType(l,2,out v);
			self.plugOptions=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Assigns, combines or removes a Lua function on the getter delegate according to the
	/// operation code returned by checkDelegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_getter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			DG.Tweening.Core.DOGetter<UnityEngine.Color> v;int op=checkDelegate<DG.Tweening.Core.DOGetter<UnityEngine.Color>>(l,2,out v);
			// Code 0 replaces the delegate, 1 adds to it and 2 removes from it; any other code
			// leaves getter unchanged but still reports true.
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

	/// <summary>
	/// Same replace, add or remove handling as set_getter, applied to the setter delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_setter(IntPtr l) {
		try {
			DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions> self=(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>)checkSelf(l);
			DG.Tweening.Core.DOSetter<UnityEngine.Color> v;int op=checkDelegate<DG.Tweening.Core.DOSetter<UnityEngine.Color>>(l,2,out v);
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

	/// <summary>
	/// Registers the wrappers under the Lua type name TweenerCore_Color; methods are added by
	/// delegate, and properties are added by name with a read and write function pair.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"TweenerCore_Color");
		addMember(l,ChangeStartValue);
		addMember(l,ChangeEndValue);
		addMember(l,ChangeValues);
		addMember(l,SetOptions);
		addMember(l,"startValue",get_startValue,set_startValue,true);
		addMember(l,"endValue",get_endValue,set_endValue,true);
		addMember(l,"changeValue",get_changeValue,set_changeValue,true);
		addMember(l,"plugOptions",get_plugOptions,set_plugOptions,true);
		// getter and setter get a null read function, so Lua can assign them but not read them
		// back.
		addMember(l,"getter",null,set_getter,true);
		addMember(l,"setter",null,set_setter,true);
		// Tweener is passed as the base type when the metatable is created, linking this binding
		// to that type's binding.
		createTypeMetatable(l,null, typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Color, UnityEngine.Color, DG.Tweening.Plugins.Options.ColorOptions>),typeof(DG.Tweening.Tweener));
	}
}
