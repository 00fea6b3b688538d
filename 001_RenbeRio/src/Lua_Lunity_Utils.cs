/*
 * Exposes Lunity.Utils' static PackFiles and UnpackFiles to Lua. Both read their arguments from
 * stack slot 1 onward. On success both return only true, so Lua gets no other result from either
 * call.
 */
using System;
using SLua;
using System.Collections.Generic;
[UnityEngine.Scripting.Preserve]
public class Lua_Lunity_Utils : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int PackFiles_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			Lunity.Utils.PackFiles(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int UnpackFiles_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.Boolean a3;
			// Unpacking takes two strings and a boolean, while packing takes three strings. Both
			// pass their arguments on in the order Lua supplied them.
			checkType(l,3,out a3);
			Lunity.Utils.UnpackFiles(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"Lunity.Utils");
		addMember(l,PackFiles_s);
		addMember(l,UnpackFiles_s);
		createTypeMetatable(l,null, typeof(Lunity.Utils));
	}
}
