// Stand-in for SLua's LuaVar: a Lua value kept in the registry so C# can hold it and push it back.
using System;
using KeraLua;

namespace SLua
{
	public class LuaVar : IDisposable
	{
		protected LuaState state;
		protected int valueref;

		internal LuaVar(LuaState state, int valueref)
		{
			this.state = state;
			this.valueref = valueref;
		}

		internal LuaState State
		{
			get { return state; }
		}

		internal void push(Lua L)
		{
			L.RawGetInteger(LuaRegistry.Index, valueref);
		}

		public void Dispose()
		{
			if (valueref != 0 && state != null && state.L != null)
			{
				state.L.Unref(LuaRegistry.Index, valueref);
			}
			valueref = 0;
		}
	}
}
