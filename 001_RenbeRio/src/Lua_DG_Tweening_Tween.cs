/*
 * Lets Lua read and assign the onStart and onComplete callbacks of any DOTween Tween. Getters push
 * a true flag and the current delegate. Setters take a Lua function from slot 2 and, depending on
 * the code checkDelegate returns, replace the callback, add to it, or remove from it.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_Tween : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onStart(IntPtr l) {
		try {
			DG.Tweening.Tween self=(DG.Tweening.Tween)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onStart);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onStart(IntPtr l) {
		try {
			DG.Tweening.Tween self=(DG.Tweening.Tween)checkSelf(l);
			DG.Tweening.TweenCallback v;
			// Code 0 replaces the whole callback and drops any handlers already attached. Code 1
			// appends with += and code 2 removes with -=. Any other code changes nothing, yet
			// success is still reported.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onStart=v;
			else if(op==1) self.onStart+=v;
			else if(op==2) self.onStart-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_onComplete(IntPtr l) {
		try {
			DG.Tweening.Tween self=(DG.Tweening.Tween)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.onComplete);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_onComplete(IntPtr l) {
		try {
			DG.Tweening.Tween self=(DG.Tweening.Tween)checkSelf(l);
			DG.Tweening.TweenCallback v;
			// Same dispatch on checkDelegate's code as set_onStart, applied to onComplete.
			int op=checkDelegate(l,2,out v);
			if(op==0) self.onComplete=v;
			else if(op==1) self.onComplete+=v;
			else if(op==2) self.onComplete-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Only these two callbacks are registered. No constructor or base type is given, while
		// Sequence and Tweener name Tween as their base.
		getTypeTable(l,"DG.Tweening.Tween");
		addMember(l,"onStart",get_onStart,set_onStart,true);
		addMember(l,"onComplete",get_onComplete,set_onComplete,true);
		createTypeMetatable(l,null, typeof(DG.Tweening.Tween));
	}
}
