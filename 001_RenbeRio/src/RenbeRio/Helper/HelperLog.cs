/*
 * Provides a tag-based logging front whose methods I, W, D and E all pass to one private Log
 * method, plus a static per-module color table. It also holds a MonoBehaviour that drives the log
 * file adapter. FileLogListen.CheckListen creates one listener object; once started, it calls
 * LogFileAdapt.Instance.WriteBuffer with an empty string every 5 seconds through HelperTimer. It
 * calls WriteBuffer again when destroyed and End when the application quits.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Environment = UnityEngine.Application;
using RenbeRio.Properties;


namespace RenbeRio.Helper
{
    /// <summary>
    /// Unity日志类
    /// </summary>
    public class HelperLog
    {
        /// <summary>
        /// Keyed by module name. The table is static, so it is shared by all callers, and SetColor
        /// overwrites any existing entry.
        /// </summary>
        public static Dictionary<string, string> ColorMap = new Dictionary<string, string>();

        /// <summary>
        /// 输出INFO信息
        /// </summary>
        /// <param name="tag">标记</param>
        /// <param name="log"></param>
        public static void I(string tag, string log, string module = null)
        {
            Log(module, tag, LogLevel.INFO, log);
        }
        /// <summary>
        /// 输出Waring信息
        /// </summary>
        /// <param name="tag">标记</param>
        /// <param name="log"></param>
        public static void W(string tag, string log, string module = null)
        {
            Log(module, tag, LogLevel.WARING, log);
        }
        /// <summary>
        /// 输出Debug信息
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="log"></param>
        public static void D(string tag, string log, string module = null)
        {
            Log(module, tag, LogLevel.DEBUG, log);
        }
        /// <summary>
        /// 输出Error信息
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="log"></param>
        public static void E(string tag, string log, string module = null)
        {
            Log(module, tag, LogLevel.ERROR, log);
        }

        public static void SetColor(string module, string color)
        {
            ColorMap[module] = color;
        }

        /// <summary>
        /// Callers that pass no module are grouped under "Default".
        /// </summary>
        private static void Log(string module, string tag, LogLevel level, string log)
        {
            if (module == null)
            {
                module = "Default";
            }
        }
    }

    public class FileLogListen : MonoBehaviour
    {
        /// <summary>
        /// Creates the listener only while none is recorded, so repeated calls add no second
        /// object; Start then records the component's own GameObject.
        /// </summary>
        public static void CheckListen()
        {
            if (mSelf == null)
                mSelf = new GameObject("FileLogListen", typeof(FileLogListen));
        }

        private static GameObject mSelf;
        // Use this for initialization
        void Start()
        {
            mSelf = gameObject;
            WaitWriteLog();
        }

        /// <summary>
        /// Each timer callback writes once and then schedules the next wait, which forms a
        /// repeating 5-second cycle.
        /// </summary>
        void WaitWriteLog()
        {
            HelperTimer.Wait(5.0f, () =>
                {
                    LogFileAdapt.Instance.WriteBuffer(string.Empty);
                    WaitWriteLog();
                }, "null");
        }
        void OnDestroy()
        {
            LogFileAdapt.Instance.WriteBuffer(string.Empty);
        }
        /// <summary>
        /// OnApplicationQuit calls End, while OnDestroy only calls WriteBuffer again.
        /// </summary>
        void OnApplicationQuit()
        {
            LogFileAdapt.Instance.End();
        }
    }
}
