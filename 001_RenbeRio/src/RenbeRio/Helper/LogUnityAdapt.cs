/*
 * Sends log entries to the Unity console through a lazily created singleton. Each entry gets a
 * header with module, tag and time, and is wrapped in a rich-text color tag when
 * HelperLog.ColorMap has a color for the module or, failing that, for the tag. The level picks
 * which DebugLog call receives it.
 */
using UnityEngine;
using System;

namespace RenbeRio.Helper
{
    internal class LogUnityAdapt : ILogAdaptation
    {
        static private LogUnityAdapt mFlog = null;

        public LogUnityAdapt() { }
        public static LogUnityAdapt Instance
        {
            get
            {
                if (mFlog == null)
                    mFlog = new LogUnityAdapt();

                return mFlog;
            }
        }

        public void Record(string module, string tag, LogLevel level, string log)
        {
            string formatString = Format(module, tag, log);
            // INFO and DEBUG share the plain log call; any level not listed here writes nothing.
            switch(level)
            {
                case LogLevel.INFO:
                case LogLevel.DEBUG: DebugLog.UnityLog(formatString); break;
                case LogLevel.WARING: DebugLog.UnityLogWar(formatString); break;
                case LogLevel.ERROR: DebugLog.UnityLogErr(formatString); break;
            }
        }

        string Format(string module,string tag, string log)
        {
            log = "[M:" + module + " T:" + tag + " -----" + DateTime.Now.ToString("HH:mm:ss:ffff") +"]\n"+ log;
            // The module's color takes precedence over the tag's; with neither mapped, the text
            // stays uncolored.
            if (HelperLog.ColorMap.ContainsKey(module))
            {
                log = "<color=" + HelperLog.ColorMap[module] + ">" + log + "</color>";
            }
            else if (HelperLog.ColorMap.ContainsKey(tag))
            {
                log = "<color=" + HelperLog.ColorMap[tag] + ">" + log + "</color>";
            }
            return log;
        }
    }

}
