// Stand-in for SLua's LuaTable: a Lua table held by C# (what a script returns from doFile, for one).
namespace SLua
{
	public class LuaTable : LuaVar
	{
		internal LuaTable(LuaState state, int valueref) : base(state, valueref)
		{
		}
	}
}
