// Stand-in for the MonoPInvokeCallbackAttribute that SLua declares: marks a static method handed to native code.
using System;

namespace SLua
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public Type type;

		public MonoPInvokeCallbackAttribute(Type t)
		{
			type = t;
		}
	}
}
