/*
 * A static logging bridge marked for SLua export that forwards each message to Debugger, while
 * IsMobileGame always reports true.
 */
using UnityEngine;
using Eldeto.Common;
using SLua;
namespace Lunity
{
	[CustomLuaClass]
    public static class LuaDebug 
	{
		public static bool IsMobileGame 
        {
            get 
            {
                return true;
            }
        }

		public static void Log(string log)
		{
			Debugger.Log(log);
		}
		
		public static void LogWarning(string log)
		{
			Debugger.LogTimeWar(log);
		}
		
		public static void LogError(string log)
		{
			Debugger.LogTimeErr(log);
		}
	}
}
