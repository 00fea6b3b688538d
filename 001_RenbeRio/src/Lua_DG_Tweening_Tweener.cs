/*
 * Binds the non-generic DOTween Tweener to Lua with ChangeStartValue, ChangeEndValue and
 * ChangeValues, registered under Tween as base type. The wrappers mirror those of
 * TweenerCore_float but cast self to Tweener. Each pushes a true flag and the returned tween, or
 * hands an exception to error.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_Tweener : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ChangeStartValue(IntPtr l) {
		try {
			DG.Tweening.Tweener self=(DG.Tweening.Tweener)checkSelf(l);
			System.Object a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			// The value in slot 2 is taken as an untyped object, so its real type is not checked
			// here before Tweener.ChangeStartValue receives it. The duration comes from slot 3 as
			// a float.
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
			// Stack size, with self counted, picks the overload: 4 means (object, float, bool) and
			// 3 means (object, bool). Types are not compared.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==4){
				DG.Tweening.Tweener self=(DG.Tweening.Tweener)checkSelf(l);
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
				DG.Tweening.Tweener self=(DG.Tweening.Tweener)checkSelf(l);
				System.Object a1;
				checkType(l,2,out a1);
				System.Boolean a2;
				checkType(l,3,out a2);
				var ret=self.ChangeEndValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other size, such as self plus a single value (argc 2), gets false and the
			// message as ordinary results.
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
			DG.Tweening.Tweener self=(DG.Tweening.Tweener)checkSelf(l);
			System.Object a1;
			checkType(l,2,out a1);
			System.Object a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			// Needs self plus three arguments: untyped start and end values and a float duration,
			// from slots 2 to 4.
			var ret=self.ChangeValues(a1,a2,a3);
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
		// The three methods are added between getTypeTable and createTypeMetatable, with null for
		// the constructor.
		getTypeTable(l,"DG.Tweening.Tweener");
		addMember(l,ChangeStartValue);
		addMember(l,ChangeEndValue);
		addMember(l,ChangeValues);
		createTypeMetatable(l,null, typeof(DG.Tweening.Tweener),typeof(DG.Tweening.Tween));
	}
}
