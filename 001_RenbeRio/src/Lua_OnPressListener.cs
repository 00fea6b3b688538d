/*
 * Binds OnPressListener for Lua. The bindings are a static Get that takes a GameObject, three
 * pointer handlers that forward a PointerEventData, and a boolean OnListen field. There are also
 * four VoidDelegate fields whose setters can assign, add or remove a handler. Every wrapper except
 * Get_s reads the listener from slot 1 via checkSelf, and Get_s reads its GameObject from slot 1
 * instead. Results push true first and then any value, and exceptions come back to Lua as errors.
 * reg registers everything on the type table with MonoBehaviour as the parent type.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_OnPressListener : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Get_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			var ret=OnPressListener.Get(a1);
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
	static public int OnPointerDown(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnPointerDown(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerUp(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnPointerUp(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OnPointerClick(IntPtr l) {
		// Same shape as the down and up wrappers: self at slot 1 and event data at slot 2, with
		// only the success flag returned.
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			checkType(l,2,out a1);
			self.OnPointerClick(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_OnListen(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.OnListen);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_OnListen(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.OnListen=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onClick(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			pushValue(l,true);
			// Pushes the whole delegate, so it includes any handlers attached from C# as well as
			// those attached from Lua.
			pushValue(l,self.onClick);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onClick(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			OnPressListener.VoidDelegate v;
			// checkDelegate reports how Lua wrote the field: 0 replaces the delegate, 1 appends
			// with += and 2 removes with -=. Any other value leaves onClick untouched but still
			// reports success.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onClick=v;
			else if(op==1) self.onClick+=v;
			else if(op==2) self.onClick-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onDown(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onDown);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onDown(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			OnPressListener.VoidDelegate v;
			// Same three-way dispatch as onClick. For example, op 1 keeps the existing onDown
			// handlers and adds v after them.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onDown=v;
			else if(op==1) self.onDown+=v;
			else if(op==2) self.onDown-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onUp(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onUp);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onUp(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			OnPressListener.VoidDelegate v;
			int op=checkDelegate(l,2,out v);
			// With op 2, removing a handler that was never added leaves onUp as it was, following
			// C# delegate subtraction.
			if(op==0) self.onUp=v;
			else if(op==1) self.onUp+=v;
			else if(op==2) self.onUp-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onCancle(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onCancle);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onCancle(IntPtr l) {
		try {
			OnPressListener self=(OnPressListener)checkSelf(l);
			OnPressListener.VoidDelegate v;
			// Same op dispatch. The field is spelled onCancle, and reg registers that exact name,
			// so Lua must use it as spelled.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onCancle=v;
			else if(op==1) self.onCancle+=v;
			else if(op==2) self.onCancle-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"OnPressListener");
		addMember(l,Get_s);
		addMember(l,OnPointerDown);
		addMember(l,OnPointerUp);
		addMember(l,OnPointerClick);
		addMember(l,"OnListen",get_OnListen,set_OnListen,true);
		addMember(l,"onClick",get_onClick,set_onClick,true);
		addMember(l,"onDown",get_onDown,set_onDown,true);
		addMember(l,"onUp",get_onUp,set_onUp,true);
		addMember(l,"onCancle",get_onCancle,set_onCancle,true);
		createTypeMetatable(l,null, typeof(OnPressListener),typeof(UnityEngine.MonoBehaviour));
	}
}
