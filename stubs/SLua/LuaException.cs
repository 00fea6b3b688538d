// Stand-in for SLua's LuaException: a Lua error or a failed argument check, raised in .NET.
using System;

namespace SLua
{
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}
}
