/*
 * Exposes the static methods of RenbeRio.Helper.UtilAtlas to Lua scripts. Each wrapper reads its
 * arguments from the Lua stack by position with checkType, calls the UtilAtlas method of the same
 * name, then pushes true followed by any result and returns how many values it pushed. Any
 * exception thrown while reading arguments or inside the call is passed to error instead of
 * escaping into the native Lua caller. reg must run before Lua can reach any of them: it opens the
 * type table, adds each wrapper and closes the table with a metatable for the type.
 */
using System;
using SLua;
using System.Collections.Generic;
/// <summary>
/// Preserve keeps the class and its members in stripped player builds, since they are reached only
/// through reg and not by direct calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_RenbeRio_Helper_UtilAtlas : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetSpriteName_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			System.Boolean a4;
			checkType(l,4,out a4);
			System.String a5;
			checkType(l,5,out a5);
			var ret=RenbeRio.Helper.UtilAtlas.SetSpriteName(a1,a2,a3,a4,a5);
			// The leading true is a status flag, so a Lua caller sees two values: true, then the
			// returned value; the count 2 returned below must match what was pushed.
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			// Both a bad argument and a failure inside UtilAtlas end here.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetSpriteName_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			var ret=RenbeRio.Helper.UtilAtlas.GetSpriteName(a1);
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
	static public int GetSprite_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			var ret=RenbeRio.Helper.UtilAtlas.GetSprite(a1,a2,a3);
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
	static public int SetAlpha_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			RenbeRio.Helper.UtilAtlas.SetAlpha(a1,a2);
			// SetAlpha returns nothing, so only the status flag is pushed and the count is 1.
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int AddAlpha_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			RenbeRio.Helper.UtilAtlas.AddAlpha(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int MinusAlpha_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			RenbeRio.Helper.UtilAtlas.MinusAlpha(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUserAvatarSpriteName_s(IntPtr l) {
		try {
			// The argument count picks the overload: a call with no arguments uses the
			// parameterless version, while a call with one number, say 3, passes 3 as the Int32 to
			// the other.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==0){
				var ret=RenbeRio.Helper.UtilAtlas.GetUserAvatarSpriteName();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==1){
				System.Int32 a1;
				checkType(l,1,out a1);
				var ret=RenbeRio.Helper.UtilAtlas.GetUserAvatarSpriteName(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other count, such as two arguments, gets false and a message as two return
			// values rather than an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function GetUserAvatarSpriteName to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUserAvatarById_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=RenbeRio.Helper.UtilAtlas.GetUserAvatarById(a1);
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
	static public int GetUserAvatarBySuffixForTable_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=RenbeRio.Helper.UtilAtlas.GetUserAvatarBySuffixForTable(a1);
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
	static public int GetUserAvatarBySpriteName_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=RenbeRio.Helper.UtilAtlas.GetUserAvatarBySpriteName(a1);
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
	static public int GetImageTitle_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=RenbeRio.Helper.UtilAtlas.GetImageTitle(a1,a2);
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
	static public int GetRoomAtlasName_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=RenbeRio.Helper.UtilAtlas.GetRoomAtlasName(a1);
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
	static public int SetThirdLoginAvatarSprite_s(IntPtr l) {
		try {
			UnityEngine.UI.Image a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=RenbeRio.Helper.UtilAtlas.SetThirdLoginAvatarSprite(a1,a2);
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
	static public int GetSpriteFromABAtlas_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=RenbeRio.Helper.UtilAtlas.GetSpriteFromABAtlas(a1,a2);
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
		// Registered under the full dotted name, so Lua scripts reach these functions through that
		// name.
		getTypeTable(l,"RenbeRio.Helper.UtilAtlas");
		// Each addMember adds one wrapper; a wrapper left out of this list cannot be called from
		// Lua even though it is defined above.
		addMember(l,SetSpriteName_s);
		addMember(l,GetSpriteName_s);
		addMember(l,GetSprite_s);
		addMember(l,SetAlpha_s);
		addMember(l,AddAlpha_s);
		addMember(l,MinusAlpha_s);
		addMember(l,GetUserAvatarSpriteName_s);
		addMember(l,GetUserAvatarById_s);
		addMember(l,GetUserAvatarBySuffixForTable_s);
		addMember(l,GetUserAvatarBySpriteName_s);
		addMember(l,GetImageTitle_s);
		addMember(l,GetRoomAtlasName_s);
		addMember(l,SetThirdLoginAvatarSprite_s);
		addMember(l,GetSpriteFromABAtlas_s);
		// Passing null for the constructor leaves Lua with static functions only and no way to
		// create a UtilAtlas instance.
		createTypeMetatable(l,null, typeof(RenbeRio.Helper.UtilAtlas));
	}
}
