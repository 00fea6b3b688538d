/*
 * Binds the DOTween static class to Lua under its full name, exposing a constructor, Init,
 * Sequence and three overloads of To. The static wrappers take no self, so their arguments start
 * at stack slot 1. Each successful call pushes a true flag followed by the returned object.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_DOTween : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			DG.Tweening.DOTween o;
			if(argc==1){
				o=new DG.Tweening.DOTween();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Init_s(IntPtr l) {
		try {
			// Both arguments are read as nullable booleans from slots 1 and 2 and passed to
			// DOTween.Init unchanged. Its result is returned after the flag.
			System.Nullable<System.Boolean> a1;
			checkValueType(l,1,out a1);
			System.Nullable<System.Boolean> a2;
			checkValueType(l,2,out a2);
			var ret=DG.Tweening.DOTween.Init(a1,a2);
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
	static public int Sequence_s(IntPtr l) {
		try {
			var ret=DG.Tweening.DOTween.Sequence();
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
	static public int To_s(IntPtr l) {
		// Overloads are tested by matchType in a fixed order: int getter/setter, then Vector3
		// getter/setter, then a float setter with three floats. The first branch whose type list
		// matches wins, so reordering the branches can change which To a call reaches.
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(matchType(l,argc,1,typeof(DG.Tweening.Core.DOGetter<System.Int32>),typeof(DG.Tweening.Core.DOSetter<System.Int32>),typeof(System.Int32),typeof(System.Single))){
				DG.Tweening.Core.DOGetter<System.Int32> a1;
				checkDelegate(l,1,out a1);
				DG.Tweening.Core.DOSetter<System.Int32> a2;
				checkDelegate(l,2,out a2);
				System.Int32 a3;
				checkType(l,3,out a3);
				System.Single a4;
				checkType(l,4,out a4);
				var ret=DG.Tweening.DOTween.To(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>),typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>),typeof(UnityEngine.Vector3),typeof(System.Single))){
				DG.Tweening.Core.DOGetter<UnityEngine.Vector3> a1;
				checkDelegate(l,1,out a1);
				DG.Tweening.Core.DOSetter<UnityEngine.Vector3> a2;
				checkDelegate(l,2,out a2);
				UnityEngine.Vector3 a3;
				// Vector3 is read with checkValueType, while the int and float values in the other
				// branches use checkType.
				checkValueType(l,3,out a3);
				System.Single a4;
				checkType(l,4,out a4);
				var ret=DG.Tweening.DOTween.To(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(DG.Tweening.Core.DOSetter<System.Single>),typeof(System.Single),typeof(System.Single),typeof(System.Single))){
				DG.Tweening.Core.DOSetter<System.Single> a1;
				checkDelegate(l,1,out a1);
				System.Single a2;
				checkType(l,2,out a2);
				System.Single a3;
				checkType(l,3,out a3);
				System.Single a4;
				checkType(l,4,out a4);
				var ret=DG.Tweening.DOTween.To(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Reached when none of the three type lists match. False and a message are returned as
			// normal results.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function To to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Static functions are registered under their _s names, and constructor is supplied, so
		// Lua can also create a DOTween instance.
		getTypeTable(l,"DG.Tweening.DOTween");
		addMember(l,Init_s);
		addMember(l,Sequence_s);
		addMember(l,To_s);
		createTypeMetatable(l,constructor, typeof(DG.Tweening.DOTween));
	}
}
