// Stand-in for SLua's CustomLuaClassAttribute: marks a class exported to Lua.
using System;

namespace SLua
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
	public class CustomLuaClassAttribute : Attribute
	{
		public CustomLuaClassAttribute()
		{
		}
	}
}
