// Stand-in for SLua's LuaCSFunction: a C# function callable from Lua (same shape as KeraLua.LuaFunction).
using System;
using System.Runtime.InteropServices;

namespace SLua
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int LuaCSFunction(IntPtr luaState);
}
