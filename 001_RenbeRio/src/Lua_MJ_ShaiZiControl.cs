/*
 * Exposes MJ_ShaiZiControl to Lua through SLua. Each static wrapper reads the component from stack
 * slot 1 with checkSelf and reads any further arguments from slot 2 onward. It then calls the
 * matching C# member and pushes true ahead of any result, so the Lua side can tell success from
 * failure. Any exception is caught and returned to Lua through error(l,e) instead of escaping into
 * native code. The reg method binds every wrapper into the type table for a Lua state and chains
 * the metatable to MonoBehaviour.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_MJ_ShaiZiControl : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int HideAni(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			self.HideAni();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int SetShaiZiNum(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			self.SetShaiZiNum(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Sprites(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Sprites);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Sprites(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			UnityEngine.Sprite[] v;
			// checkArray converts the Lua value at slot 2 into a Sprite array, which then replaces
			// the whole Sprites field rather than merging into it.
			checkArray(l,2,out v);
			self.Sprites=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_speed(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			pushValue(l,true);
			// speed is pushed as the float it holds; the wrapper applies no scaling.
			pushValue(l,self.speed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_speed(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.speed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Root(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Root);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Root(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.Root=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Shaizi1(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Shaizi1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Shaizi1(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.Shaizi1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Shaizi2(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Shaizi2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Shaizi2(IntPtr l) {
		try {
			MJ_ShaiZiControl self=(MJ_ShaiZiControl)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.Shaizi2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"MJ_ShaiZiControl");
		addMember(l,HideAni);
		addMember(l,SetShaiZiNum);
		addMember(l,"Sprites",get_Sprites,set_Sprites,true);
		addMember(l,"speed",get_speed,set_speed,true);
		addMember(l,"Root",get_Root,set_Root,true);
		addMember(l,"Shaizi1",get_Shaizi1,set_Shaizi1,true);
		addMember(l,"Shaizi2",get_Shaizi2,set_Shaizi2,true);
		createTypeMetatable(l,null, typeof(MJ_ShaiZiControl),typeof(UnityEngine.MonoBehaviour));
	}
}
