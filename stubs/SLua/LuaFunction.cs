// Stand-in for SLua's LuaFunction: a Lua function that C# calls; a Lua error comes back as a LuaException.
using System;
using KeraLua;

namespace SLua
{
	public class LuaFunction : LuaVar
	{
		internal LuaFunction(LuaState state, int valueref) : base(state, valueref)
		{
		}

		public object call()
		{
			return callArgs(new object[0]);
		}

		public object call(object a1)
		{
			return callArgs(new object[] { a1 });
		}

		internal object callArgs(object[] args)
		{
			Lua L = state.L;
			int top = L.GetTop();
			L.GetGlobal("debug");
			L.GetField(-1, "traceback");
			L.Remove(-2);
			int errfunc = L.GetTop();
			push(L);
			foreach (object a in args)
			{
				state.pushVar(L, a);
			}
			LuaStatus st = L.PCall(args.Length, -1, errfunc);
			if (st != LuaStatus.OK)
			{
				string msg = L.ToString(-1, false);
				L.SetTop(top);
				throw new LuaException(msg);
			}
			object ret = state.collectResults(L, errfunc + 1);
			L.SetTop(top);
			return ret;
		}
	}
}
