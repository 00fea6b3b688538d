/*
 * Exposes Lunity.PathManager's static path helpers and its GameAssetBundlePrefix value to Lua.
 * Every function is static, so its string arguments are read from stack slot 1 onward. On success
 * each one pushes true followed by the computed path and returns 2. Any exception is passed to
 * error instead. reg adds the functions, plus a read-only GameAssetBundlePrefix property, to the
 * Lunity.PathManager type table.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_PathManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetAssetBundleDir_s(IntPtr l) {
		try {
			// This takes no arguments: the directory comes straight from PathManager, and nothing
			// from Lua is involved.
			var ret=Lunity.PathManager.GetAssetBundleDir();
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
	static public int GetAssetBundlePackPathForGame_s(IntPtr l) {
		try {
			System.String a1;
			// Slot 1 holds the single string argument. Each ForGame function below has this same
			// one-string shape, except GetBuiltinLuaSubDirForGame.
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetAssetBundlePackPathForGame(a1);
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
	static public int GetAssetBundleDirForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetAssetBundleDirForGame(a1);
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
	static public int GetAssetBundleNameForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetAssetBundleNameForGame(a1);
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
	static public int GetAssetBundlePathForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetAssetBundlePathForGame(a1);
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
	static public int GetBuiltinLuaDirForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetBuiltinLuaDirForGame(a1);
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
	static public int GetBuiltinLuaCommonDirForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetBuiltinLuaCommonDirForGame(a1);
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
	static public int GetBuiltinLuaSubDirForGame_s(IntPtr l) {
		try {
			// This is the one function that reads two strings, from slots 1 and 2, and passes them
			// to GetBuiltinLuaSubDirForGame in that order.
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			var ret=Lunity.PathManager.GetBuiltinLuaSubDirForGame(a1,a2);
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
	static public int GetCompiledLuaDirForGame_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=Lunity.PathManager.GetCompiledLuaDirForGame(a1);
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
	static public int get_GameAssetBundlePrefix(IntPtr l) {
		try {
			// The value is static, so no object is checked. It is pushed after the success flag in
			// the same way as the function results.
			pushValue(l,true);
			pushValue(l,Lunity.PathManager.GameAssetBundlePrefix);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.PathManager");
		addMember(l,GetAssetBundleDir_s);
		addMember(l,GetAssetBundlePackPathForGame_s);
		addMember(l,GetAssetBundleDirForGame_s);
		addMember(l,GetAssetBundleNameForGame_s);
		addMember(l,GetAssetBundlePathForGame_s);
		addMember(l,GetBuiltinLuaDirForGame_s);
		addMember(l,GetBuiltinLuaCommonDirForGame_s);
		addMember(l,GetBuiltinLuaSubDirForGame_s);
		addMember(l,GetCompiledLuaDirForGame_s);
		// The null setter and the false flag register GameAssetBundlePrefix as a static, read-only
		// property. An assignment from Lua has no setter to reach.
		addMember(l,"GameAssetBundlePrefix",get_GameAssetBundlePrefix,null,false);
		// Only PathManager's own type is given here, with no base type after it, unlike the
		// MonoBehaviour bindings in this set.
		createTypeMetatable(l,null, typeof(Lunity.PathManager));
	}
}
