// Stand-in for SLua's LuaSvrFlag: which libraries LuaSvr.init opens.
namespace SLua
{
	public enum LuaSvrFlag
	{
		LSF_BASIC = 0,
	}
}
