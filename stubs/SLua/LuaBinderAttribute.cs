// Stand-in for SLua's LuaBinderAttribute: marks a class whose static GetBindList() returns the
// registration routines LuaSvr runs, ordered by the given number.
using System;

namespace SLua
{
	[AttributeUsage(AttributeTargets.Class)]
	public class LuaBinderAttribute : Attribute
	{
		public int order;

		public LuaBinderAttribute(int order)
		{
			this.order = order;
		}
	}
}
