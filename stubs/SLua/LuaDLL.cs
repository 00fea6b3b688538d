// Stand-in for SLua's LuaDLL: the raw Lua C API calls the bindings make, passed on to KeraLua.
// luaL_checkinteger checks in managed code and throws a LuaException, so a binding's
// catch(Exception) turns a bad argument into a Lua error instead of a native longjmp.
using System;
using KeraLua;

namespace SLua
{
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr luaState)
		{
			return Lua.FromIntPtr(luaState).GetTop();
		}

		public static void lua_pushstring(IntPtr luaState, string str)
		{
			Lua.FromIntPtr(luaState).PushString(str);
		}

		public static int luaL_checkinteger(IntPtr luaState, int stackPos)
		{
			Lua L = Lua.FromIntPtr(luaState);
			if (!L.IsNumber(stackPos))
			{
				throw new LuaException(string.Format("bad argument #{0} (number expected, got {1})", stackPos, L.TypeName(L.Type(stackPos))));
			}
			long? v = L.ToIntegerX(stackPos);
			if (!v.HasValue)
			{
				throw new LuaException(string.Format("bad argument #{0} (number has no integer representation)", stackPos));
			}
			return (int)v.Value;
		}
	}
}
