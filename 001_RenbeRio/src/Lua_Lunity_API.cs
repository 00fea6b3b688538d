/*
 * Exposes the static helpers of `Lunity.API` to Lua as wrappers that `reg` adds to a type table
 * named `"Lunity.API"`. There is no `self`, so each wrapper reads its arguments from stack slot 1
 * onward. It converts them with `checkType`, `checkValueType`, `checkEnum` or `checkDelegate`,
 * calls the matching `Lunity.API` member, then pushes `true` followed by any return or out values
 * and returns the count pushed. `Raycast`, `IsPointerOverUIObject` and `SetFont` choose an
 * overload at call time and push `false` plus a message when nothing matches. Exceptions are
 * caught per wrapper and passed to `error`.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_API : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ClearChildren_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			Lunity.API.ClearChildren(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddMissComponent_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			// The component is named by the string in slot 2, and whatever `AddMissComponent`
			// returns is pushed as the second result.
			var ret=Lunity.API.AddMissComponent(a1,a2);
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
	static public int StartCoroutine_s(IntPtr l) {
		try {
			System.Collections.IEnumerator a1;
			// Slot 1 must convert to an `IEnumerator`. Nothing about the started coroutine is
			// returned to Lua beyond the status flag.
			checkType(l,1,out a1);
			Lunity.API.StartCoroutine(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int RunCoroutine_s(IntPtr l) {
		try {
			UnityEngine.YieldInstruction a1;
			checkType(l,1,out a1);
			SLua.LuaFunction a2;
			// Slot 2 is converted into an SLua `LuaFunction` reference and slot 3 into a plain
			// object. Both are passed to `RunCoroutine` along with the yield instruction from slot
			// 1.
			checkType(l,2,out a2);
			System.Object a3;
			checkType(l,3,out a3);
			Lunity.API.RunCoroutine(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int Raycast_s(IntPtr l) {
		try {
			// The overload is picked by argument count alone. One value calls `Raycast(ray, out
			// hit)`; three values add a float from slot 2 and an int from slot 3. The `RaycastHit`
			// is an out parameter, so it takes no slot and comes back as a third result. For
			// example, `Raycast(ray, 100, 5)` yields `true`, the `Raycast` result, then the hit
			// struct.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				UnityEngine.Ray a1;
				// `checkValueType` is used here because `Ray` is a struct.
				checkValueType(l,1,out a1);
				UnityEngine.RaycastHit a2;
				var ret=Lunity.API.Raycast(a1,out a2);
				pushValue(l,true);
				pushValue(l,ret);
				pushValue(l,a2);
				return 3;
			}
			else if(argc==3){
				UnityEngine.Ray a1;
				checkValueType(l,1,out a1);
				UnityEngine.RaycastHit a2;
				System.Single a3;
				checkType(l,2,out a3);
				System.Int32 a4;
				checkType(l,3,out a4);
				var ret=Lunity.API.Raycast(a1,out a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				pushValue(l,a2);
				return 3;
			}
			// Any other count, such as two, raises no error. It returns `false` and a message
			// string, so Lua callers must check the first result.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function Raycast to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsPointerOverUIObject_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// Zero values call the parameterless check. Two values pass a `Canvas` from slot 1 and
			// a `Vector2` from slot 2. Counts of 1 or 3 fall through to the false-plus-message
			// result.
			if(argc==0){
				var ret=Lunity.API.IsPointerOverUIObject();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==2){
				UnityEngine.Canvas a1;
				checkType(l,1,out a1);
				UnityEngine.Vector2 a2;
				checkType(l,2,out a2);
				var ret=Lunity.API.IsPointerOverUIObject(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function IsPointerOverUIObject to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UIFadeIn_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			DG.Tweening.TweenCallback a4;
			// Slot 4 is converted by `checkDelegate` into a DOTween `TweenCallback`, so a Lua
			// function can be passed where `UIFadeIn` expects that delegate.
			checkDelegate(l,4,out a4);
			Lunity.API.UIFadeIn(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UIFadeOut_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			DG.Tweening.TweenCallback a4;
			// Same slot layout as `UIFadeIn`: object, two floats, then the callback in slot 4.
			checkDelegate(l,4,out a4);
			Lunity.API.UIFadeOut(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UIMoveEaseOut_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			UnityEngine.Vector2 a2;
			checkType(l,2,out a2);
			UnityEngine.Vector2 a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			checkType(l,5,out a5);
			DG.Tweening.TweenCallback a6;
			checkDelegate(l,6,out a6);
			// Every slot is read by fixed index, so all six values must arrive in this order:
			// object, two `Vector2` values (slots 2–3), two floats (slots 4–5), and the callback
			// in slot 6.
			Lunity.API.UIMoveEaseOut(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int IsShowingWebView_s(IntPtr l) {
		try {
			var ret=Lunity.API.IsShowingWebView();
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
	static public int SwitchVector3_s(IntPtr l) {
		try {
			System.Single a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			// The three floats from slots 1–3 go to `SwitchVector3` in order, and its result is
			// pushed as the second value.
			var ret=Lunity.API.SwitchVector3(a1,a2,a3);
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
	static public int GetBgMusicVolume_s(IntPtr l) {
		try {
			// Reads no arguments, so any values Lua passes are ignored.
			var ret=Lunity.API.GetBgMusicVolume();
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
	static public int GetEffectVolume_s(IntPtr l) {
		try {
			var ret=Lunity.API.GetEffectVolume();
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
	static public int CloseWebView_s(IntPtr l) {
		try {
			Lunity.API.CloseWebView();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int OpenActivityWebView_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Action a2;
			checkDelegate(l,2,out a2);
			System.Action<System.Boolean,System.Int32,System.String> a3;
			checkDelegate(l,3,out a3);
			System.Action a4;
			checkDelegate(l,4,out a4);
			// Slots 2–4 became three delegates: a plain `Action`, an `Action` taking a Boolean, an
			// Int32 and a String, and another plain `Action`. Each is converted from a Lua value
			// by `checkDelegate`.
			Lunity.API.OpenActivityWebView(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int LoadFont_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.API.LoadFont(a1);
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
	static public int SetFont_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// The overload is chosen by the types of the values from slot 1 on, not by count. The
			// String form is tested first, so a call whose second argument matches String reaches
			// `SetFont(GameObject, string)` before the `EM_FontType` form is tried.
			if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(System.String))){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				Lunity.API.SetFont(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(Lunity.API.EM_FontType))){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				Lunity.API.EM_FontType a2;
				checkEnum(l,2,out a2);
				Lunity.API.SetFont(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// When neither type pattern matches, Lua gets `false` and a message instead of an
			// error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function SetFont to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ReturnHall_s(IntPtr l) {
		try {
			Lunity.API.ReturnHall();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SharePicToFriend_s(IntPtr l) {
		try {
			UnityEngine.Texture2D a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			// Both share wrappers take a `Texture2D` from slot 1 and a string from slot 2, and
			// push the call's result after the flag.
			var ret=Lunity.API.SharePicToFriend(a1,a2);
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
	static public int SharePicToTimeLine_s(IntPtr l) {
		try {
			UnityEngine.Texture2D a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=Lunity.API.SharePicToTimeLine(a1,a2);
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
	static public int GetAvatarFrame_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=Lunity.API.GetAvatarFrame(a1);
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
	static public int JudgeMoneyInGame_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			checkType(l,3,out a3);
			// The three Int32 values from slots 1–3 are passed to `JudgeMoneyInGame` in slot
			// order.
			var ret=Lunity.API.JudgeMoneyInGame(a1,a2,a3);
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
	static public int get_GetTargetPlatform(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Lunity.API.GetTargetPlatform);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.API");
		// Methods are registered by function alone, while the property further down is registered
		// under an explicit name.
		addMember(l,ClearChildren_s);
		addMember(l,AddMissComponent_s);
		addMember(l,StartCoroutine_s);
		addMember(l,RunCoroutine_s);
		addMember(l,Raycast_s);
		addMember(l,IsPointerOverUIObject_s);
		addMember(l,UIFadeIn_s);
		addMember(l,UIFadeOut_s);
		addMember(l,UIMoveEaseOut_s);
		addMember(l,IsShowingWebView_s);
		addMember(l,SwitchVector3_s);
		addMember(l,GetBgMusicVolume_s);
		addMember(l,GetEffectVolume_s);
		addMember(l,CloseWebView_s);
		addMember(l,OpenActivityWebView_s);
		addMember(l,LoadFont_s);
		addMember(l,SetFont_s);
		addMember(l,ReturnHall_s);
		addMember(l,SharePicToFriend_s);
		addMember(l,SharePicToTimeLine_s);
		addMember(l,GetAvatarFrame_s);
		addMember(l,JudgeMoneyInGame_s);
		// With a `null` setter, Lua can read this property but has nothing to call when assigning
		// it. `false` is passed where `LuaValueInfo` passed `true` for its instance properties.
		addMember(l,"GetTargetPlatform",get_GetTargetPlatform,null,false);
		// `null` stands in place of a constructor, so this metatable gives Lua no way to create a
		// `Lunity.API` object.
		createTypeMetatable(l,null, typeof(Lunity.API));
	}
}
