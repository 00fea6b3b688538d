/*
 * Passes the game scripts' log calls straight on to Debugger, with the format string and arguments
 * unchanged. Log uses Debugger.Log, and the warning, error and exception calls use Debugger's
 * LogTime methods. The Unity-named calls go to Debugger's Unity methods, so any formatting happens
 * inside Debugger.
 */
using System;
using Eldeto.Common;

namespace RenbeRio
{
    /// <summary>
    /// The game scripts' log calls, passed on to the common layer's Debugger.
    /// </summary>
    public static class DebugLog
    {
        public static void Log(string fmt, params object[] args)
        {
            Debugger.Log(fmt, args);
        }

        public static void LogWar(string fmt, params object[] args)
        {
            Debugger.LogTimeWar(fmt, args);
        }

        public static void LogErr(string fmt, params object[] args)
        {
            Debugger.LogTimeErr(fmt, args);
        }

        /// <summary>
        /// A call such as LogException("x", ex) binds to the Exception overload below, because
        /// Exception to Exception is a better match than Exception to object.
        /// </summary>
        public static void LogException(string fmt, params object[] args)
        {
            Debugger.LogTimeException(fmt, args);
        }

        public static void LogException(string fmt, Exception exp, params object[] args)
        {
            Debugger.LogTimeException(fmt, exp, args);
        }

        public static void UnityLog(string fmt, params object[] args)
        {
            Debugger.UnityLog(fmt, args);
        }

        public static void UnityLogWar(string fmt, params object[] args)
        {
            Debugger.UnityLogWar(fmt, args);
        }

        public static void UnityLogErr(string fmt, params object[] args)
        {
            Debugger.UnityLogError(fmt, args);
        }

        public static void UnityLogException(Exception exp)
        {
            Debugger.UnityLogException(string.Empty, exp);
        }
    }
}
