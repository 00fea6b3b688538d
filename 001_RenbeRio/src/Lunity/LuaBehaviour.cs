using UnityEngine;
using System;
using SLua;

namespace Lunity
{
	/// <summary>
	/// Base of the components that run a Lua script through the shared Lua instance.
	/// </summary>
	[CustomLuaClass]
	public class LuaBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Runs the script fn and hands its result to complete, when one is given.
		/// </summary>
		public object DoFile(string fn, Action<object> complete)
		{
			object ret = Lua.Inst.DoFile(fn);
			if(complete != null)
				complete(ret);
			return ret;
		}
	}
}
