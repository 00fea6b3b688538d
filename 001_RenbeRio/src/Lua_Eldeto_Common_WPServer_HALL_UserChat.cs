/*
 * Exposes the WPServer_HALL_UserChat packet type to Lua scripts through SLua. reg builds a Lua
 * type table named sc_UserChat, binds a getter/setter pair for each field plus a read-only _SIZE,
 * and sets constructor as the type's creation function with BasePacker as its parent type. Each
 * callback reads its arguments from the Lua stack, pushes true followed by any result, and returns
 * how many values it pushed. Exceptions are caught and turned into Lua errors through error.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_Eldeto_Common_WPServer_HALL_UserChat : LuaObject {
	static LuaCSFunction dbb = null;
	static LuaCSFunction dbc = null;
	static LuaCSFunction dbd = null;
	static LuaCSFunction dbe = null;
	static LuaCSFunction dbf = null;
	static LuaCSFunction dbg = null;
	static LuaCSFunction dbh = null;
	static LuaCSFunction dbi = null;
	static LuaCSFunction dbj = null;
	static LuaCSFunction dbk = null;
	static LuaCSFunction dbl = null;
	static LuaCSFunction dbm = null;
	static LuaCSFunction dbn = null;
	static LuaCSFunction dbo = null;
	public Lua_Eldeto_Common_WPServer_HALL_UserChat() {}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			Eldeto.Common.WPServer_HALL_UserChat a;
			// Six stack slots means slot 1 plus five arguments in slots 2 to 6, which are read in
			// the constructor's parameter order: user, text, then the three colour bytes.
			if(count==6){
				uint srcUser;
				checkType(l, 2, out srcUser);
				string chatString;
				checkType(l, 3, out chatString);
				byte r;
				checkType(l, 4, out r);
				byte g;
				checkType(l, 5, out g);
				byte b;
				checkType(l, 6, out b);
				a = new Eldeto.Common.WPServer_HALL_UserChat(srcUser,chatString,r,g,b);
				// True goes ahead of the object as the success flag that every callback here
				// pushes first, so the call returns 2 values.
				pushValue(l,true);
				pushValue(l,a);
				return 2;
			}
			else if(count==1){
				a = new Eldeto.Common.WPServer_HALL_UserChat();
				pushValue(l,true);
				pushValue(l,a);
				return 2;
			}
			// Any other count, for example 3 slots, creates nothing and raises this Lua error
			// instead.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get__SIZE(IntPtr l) {
		try {
			pushValue(l,true);
			// The constant is pushed without reading slot 1, so it works even when no instance is
			// supplied.
			pushValue(l,263);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get__srcUser(IntPtr l) {
		try {
			// checkSelf reads slot 1, and the cast throws if that value is not this packet type;
			// the catch turns the exception into a Lua error.
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			pushValue(l,a._srcUser);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set__srcUser(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			uint v;
			checkType(l,2,out v);
			a._srcUser=v;
			pushValue(l,true);
			// Setters push only the success flag, so they return 1 where getters return 2.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_r(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			pushValue(l,a.r);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_r(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			byte v;
			checkType(l,2,out v);
			a.r=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_g(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			pushValue(l,a.g);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_g(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			byte v;
			checkType(l,2,out v);
			a.g=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_b(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			pushValue(l,a.b);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_b(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			byte v;
			checkType(l,2,out v);
			a.b=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_strData(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			// The cast to Array selects pushValue's array overload, so the byte[] reaches Lua as
			// an array value.
			pushValue(l,(Array)a.strData);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_strData(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			byte[] v;
			// checkArray converts the Lua value in slot 2 into a byte[], and the setter then
			// replaces the field's reference with that array.
			checkArray(l,2,out v);
			a.strData=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_ChatString(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			pushValue(l,true);
			pushValue(l,a.ChatString);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_ChatString(IntPtr l) {
		try {
			Eldeto.Common.WPServer_HALL_UserChat a=(Eldeto.Common.WPServer_HALL_UserChat)checkSelf(l);
			string v;
			checkType(l,2,out v);
			a.ChatString=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"sc_UserChat");
		// _SIZE gets a null setter, so Lua can read it but cannot assign it, and it is flagged
		// false where every other member is flagged true.
		addMember(l,"_SIZE",get__SIZE,null,false);
		addMember(l,"_srcUser",get__srcUser,set__srcUser,true);
		addMember(l,"r",get_r,set_r,true);
		addMember(l,"g",get_g,set_g,true);
		addMember(l,"b",get_b,set_b,true);
		addMember(l,"strData",get_strData,set_strData,true);
		addMember(l,"ChatString",get_ChatString,set_ChatString,true);
		// This runs last, after all members are added to the table that getTypeTable opened, and
		// passes BasePacker so the Lua type is linked to that parent type.
		createTypeMetatable(l,constructor, typeof(Eldeto.Common.WPServer_HALL_UserChat),typeof(Eldeto.Common.BasePacker));
	}
}
