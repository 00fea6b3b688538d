/*
 * Exposes the static ObscuredPrefs key-value store to Lua so scripts can save, load, check and
 * delete values of int, uint, long, float, string and bool. No instance is involved: every wrapper
 * reads the key from slot 1 and any value or default from slot 2. GetInt and GetString choose an
 * overload by argument count, while the other getters bind only the form that takes a default.
 * Success pushes true before any result, and exceptions go to error(l,e). reg publishes everything
 * under the full namespace-qualified type name.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_CodeStage_AntiCheat_ObscuredTypes_ObscuredPrefs : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetInt_s(IntPtr l) {
		try {
			System.String a1;
			// The key string is in slot 1 because these are static calls with no self.
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetInt_s(IntPtr l) {
		try {
			// lua_gettop gives the number of arguments Lua passed, and that count selects the
			// GetInt overload.
			int argc = LuaDLL.lua_gettop(l);
			// One argument is the key alone, as in GetInt("score"), and calls the overload without
			// a default.
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				System.Int32 a2;
				checkType(l,2,out a2);
				var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// Any other count pushes false and a message and returns 2, reporting the mismatch
			// without an exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function GetInt to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetUInt_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.UInt32 a2;
			// checkType converts slot 2 to UInt32 before the call, and a conversion failure is
			// reported through the catch.
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetUInt(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetUInt_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetUInt(a1);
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
	static public int SetLong_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Int64 a2;
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetLong_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Int64 a2;
			// GetLong always reads slot 2, so Lua must supply a default; a key-only call never
			// reaches ObscuredPrefs.GetLong.
			checkType(l,2,out a2);
			var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong(a1,a2);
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
	static public int SetFloat_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetFloat_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			// GetFloat takes a float default from slot 2, read the same way as in GetLong.
			var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(a1,a2);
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
	static public int SetString_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetString_s(IntPtr l) {
		try {
			// GetString uses the same count dispatch as GetInt: one argument means key only, two
			// mean key and default string.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				System.String a1;
				checkType(l,1,out a1);
				var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,1,out a1);
				System.String a2;
				checkType(l,2,out a2);
				var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			pushValue(l,false);
			// A call with zero or three or more arguments falls through to this message rather
			// than throwing.
			LuaDLL.lua_pushstring(l,"No matched override function GetString to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetBool_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int GetBool_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			// GetBool, like GetLong and GetFloat, is bound only in the two-argument form with a
			// default.
			var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool(a1,a2);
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
	static public int HasKey_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey(a1);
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
	static public int DeleteKey_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// DeleteKey returns nothing, so only the success flag is pushed.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Lua reaches these functions under the full dotted name given here.
		getTypeTable(l,"CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs");
		addMember(l,SetInt_s);
		addMember(l,GetInt_s);
		addMember(l,SetUInt_s);
		addMember(l,GetUInt_s);
		addMember(l,SetLong_s);
		addMember(l,GetLong_s);
		addMember(l,SetFloat_s);
		addMember(l,GetFloat_s);
		addMember(l,SetString_s);
		addMember(l,GetString_s);
		addMember(l,SetBool_s);
		addMember(l,GetBool_s);
		addMember(l,HasKey_s);
		addMember(l,DeleteKey_s);
		// No parent type is passed, unlike the MonoBehaviour-based bindings.
		createTypeMetatable(l,null, typeof(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs));
	}
}
