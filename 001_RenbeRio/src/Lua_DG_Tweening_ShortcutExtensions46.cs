/*
 * Exposes two DOTween UI shortcut extensions, DOAnchorPos and DOFade, to Lua as static functions
 * whose first argument is the target component. Each wrapper reads its arguments from slot 1
 * upward, calls the extension method, and returns a true flag followed by the created tween.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_DG_Tweening_ShortcutExtensions46 : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int DOAnchorPos_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			// All four arguments are required and read from fixed slots: a RectTransform, a
			// Vector2 target, a float, then a bool at slot 4.
			checkType(l,1,out a1);
			UnityEngine.Vector2 a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Boolean a4;
			checkType(l,4,out a4);
			var ret=DG.Tweening.ShortcutExtensions46.DOAnchorPos(a1,a2,a3,a4);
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
	static public int DOFade_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// The overload is chosen by testing against Text first and CanvasGroup second. Both
			// forms take two floats after the target.
			if(matchType(l,argc,1,typeof(UnityEngine.UI.Text),typeof(System.Single),typeof(System.Single))){
				UnityEngine.UI.Text a1;
				checkType(l,1,out a1);
				System.Single a2;
				checkType(l,2,out a2);
				System.Single a3;
				checkType(l,3,out a3);
				var ret=DG.Tweening.ShortcutExtensions46.DOFade(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(UnityEngine.CanvasGroup),typeof(System.Single),typeof(System.Single))){
				UnityEngine.CanvasGroup a1;
				checkType(l,1,out a1);
				System.Single a2;
				checkType(l,2,out a2);
				System.Single a3;
				checkType(l,3,out a3);
				var ret=DG.Tweening.ShortcutExtensions46.DOFade(a1,a2,a3);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// A target that is neither a Text nor a CanvasGroup ends here. Lua gets false and a
			// message string instead of a tween.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function DOFade to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"DG.Tweening.ShortcutExtensions46");
		addMember(l,DOAnchorPos_s);
		addMember(l,DOFade_s);
		createTypeMetatable(l,null, typeof(DG.Tweening.ShortcutExtensions46));
	}
}
