// Stand-in for SLua's LuaSvr: makes the main LuaState and, in init, runs every [LuaBinder]
// class's GetBindList() routines (in order of their number) before calling complete.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SLua
{
	public class LuaSvr
	{
		public LuaSvr()
		{
			if (LuaState.main == null)
			{
				new LuaState();
			}
		}

		public static LuaState mainState
		{
			get { return LuaState.main; }
		}

		/// <summary>
		/// flag is ignored by this stub; SLua reads it to choose extra libraries to open.
		/// </summary>
		public void init(Action<int> tick, Action complete, LuaSvrFlag flag = LuaSvrFlag.LSF_BASIC)
		{
			if (LuaState.main == null)
			{
				new LuaState();
			}
			IntPtr l = LuaState.main.L.Handle;

			List<KeyValuePair<int, MethodInfo>> binders = new List<KeyValuePair<int, MethodInfo>>();
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t == null)
					{
						continue;
					}
					object[] attrs = t.GetCustomAttributes(typeof(LuaBinderAttribute), false);
					if (attrs.Length == 0)
					{
						continue;
					}
					MethodInfo mi = t.GetMethod("GetBindList", BindingFlags.Public | BindingFlags.Static);
					if (mi != null)
					{
						binders.Add(new KeyValuePair<int, MethodInfo>(((LuaBinderAttribute)attrs[0]).order, mi));
					}
				}
			}
			binders.Sort((a, b) => a.Key.CompareTo(b.Key));

			List<Action<IntPtr>> list = new List<Action<IntPtr>>();
			foreach (KeyValuePair<int, MethodInfo> b in binders)
			{
				list.AddRange((Action<IntPtr>[])b.Value.Invoke(null, null));
			}
			for (int i = 0; i < list.Count; i++)
			{
				list[i](l);
				if (tick != null)
				{
					tick(i * 100 / list.Count);
				}
			}
			if (complete != null)
			{
				complete();
			}
		}
	}
}
