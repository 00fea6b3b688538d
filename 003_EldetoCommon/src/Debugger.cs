/*
 * Logging surface in which every method has an empty body. Calls such as those in JsonUtils and
 * UyghurString therefore produce no output, but their arguments are still evaluated, including any
 * string.Format built for them.
 */
using System;

namespace Eldeto.Common
{
    public class Debugger
    {
        public static volatile bool LogInfo = false;
        public static bool _alwaysCallUiMsgHandler = false;
        public static void Log(byte[] data, int offset = 0, int len = 0){}
        public static void LogDetailTime(string fmt, params object[] args){}
        public static void Log(){}
        public static void Log(object obj){}
        public static void Log(string str){}
        /// <summary>
        /// Overload resolution happens at compile time, so a lone string binds to Log(string) and a
        /// format with arguments binds here; either way nothing is written.
        /// </summary>
        public static void Log(string fmt, params object[] args){}
        public static void LogDetail(string fmt, params object[] args){}
        public static void LogTime(string msg){}
        public static void LogTime(string fmt, params object[] args){}
        public static void LogTimeErr(string fmt, params object[] args){}
        public static void LogTimeWar(string fmt, params object[] args){}
        public static void LogTimeException(string fmt, params object[] args){}
        public static void LogTimeException(string fmt, Exception exp, params object[] args){}
        public static void LogBuff(byte[] data, int offset = 0, int len = -1){}
        public static void UnityLog(string fmt, params object[] args){}
        public static void UnityLogWar(string fmt, params object[] args){}
        public static void UnityLogError(string fmt, params object[] args){}
        public static void UnityLogException(string fmt, params object[] args){}
        public static void UnityLogException(string fmt, Exception exp, params object[] args){}
    }

    /// <summary>
    /// Adds no members; it gives the same static methods and fields a second name.
    /// </summary>
    public class JYDebugger : Debugger 
    {
    }
}
