/*
 * Exposes a TextVerticalGradientTwoColor component to Lua scripts under SLua, covering its
 * ModifyMesh method and read-write colorTop and colorBottom fields. Each wrapper takes the
 * component from Lua stack slot 1 with checkSelf and reads any argument from slot 2. It then makes
 * the call and pushes true ahead of any result. An exception is passed to error instead, and reg
 * builds the type table that makes the wrappers reachable.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_TextVerticalGradientTwoColor : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int ModifyMesh(IntPtr l) {
		try {
			TextVerticalGradientTwoColor self=(TextVerticalGradientTwoColor)checkSelf(l);
			UnityEngine.UI.VertexHelper a1;
			checkType(l,2,out a1);
			self.ModifyMesh(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_colorTop(IntPtr l) {
		try {
			TextVerticalGradientTwoColor self=(TextVerticalGradientTwoColor)checkSelf(l);
			// Getters push two values, the flag and then the field, and return 2 so that Lua takes
			// both from the top of the stack.
			pushValue(l,true);
			pushValue(l,self.colorTop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_colorTop(IntPtr l) {
		try {
			TextVerticalGradientTwoColor self=(TextVerticalGradientTwoColor)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.colorTop=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_colorBottom(IntPtr l) {
		try {
			TextVerticalGradientTwoColor self=(TextVerticalGradientTwoColor)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.colorBottom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_colorBottom(IntPtr l) {
		try {
			TextVerticalGradientTwoColor self=(TextVerticalGradientTwoColor)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.colorBottom=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Members added after getTypeTable go into the table it opens.
		getTypeTable(l,"TextVerticalGradientTwoColor");
		addMember(l,ModifyMesh);
		addMember(l,"colorTop",get_colorTop,set_colorTop,true);
		addMember(l,"colorBottom",get_colorBottom,set_colorBottom,true);
		// BaseMeshEffect is named as the parent type, so members not registered here are looked up
		// through that type's binding.
		createTypeMetatable(l,null, typeof(TextVerticalGradientTwoColor),typeof(UnityEngine.UI.BaseMeshEffect));
	}
}
