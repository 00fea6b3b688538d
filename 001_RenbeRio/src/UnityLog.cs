/*
 * Copies Unity log messages into LogFileAdapt files when marker files exist in the writable Log
 * folder. Record hooks Application.logMessageReceived at most once per run, and only on Android,
 * iOS, the Windows player and the Windows editor. Log maps each Unity log type to a LogLevel and
 * writes the message, adding the stack trace when tracing is on.
 */
using UnityEngine;
using System.IO;
using RenbeRio.Helper;

public class UnityLog : MonoBehaviour
{
    /// <summary>
    /// This stops Record from adding the handler twice, even when no marker file was found.
    /// </summary>
    private static bool IsRegister = false;

    /// <summary>
    /// This is true only when the unity_all marker exists. Stack traces are then appended to each
    /// record.
    /// </summary>
    private static bool IsTrace = false;


    public static void Record()
    {
        if (IsRegister)
            return;

        IsRegister = true;

        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            // The unity_all marker is checked first and wins over unity. With neither file
            // present, no handler is added.
            if (File.Exists(HelperFile.GetWritePath("Log/unity_all")))
            {
                IsTrace = true;
                Application.logMessageReceived += Log;
            }
            else if (File.Exists(HelperFile.GetWritePath("Log/unity")))
            {
                Application.logMessageReceived += Log;
            }
        }
    }

    static void WebLog(string msg, string stackTrace, LogType type)
    {
        Application.ExternalCall("UnityLog", msg);
    }

    static void Log(string condition, string stackTrace, LogType type)
    {
        // Error and Exception map to ERROR and Warning maps to WARING. Every other type, such as
        // Log or Assert, stays INFO.
        LogLevel level = LogLevel.INFO;
        switch (type)
        {
            case LogType.Error:
                level = LogLevel.ERROR;
                break;
            case LogType.Exception:
                level = LogLevel.ERROR;
                break;
            case LogType.Warning:
                level = LogLevel.WARING;
                break;
        }
        // With tracing on, the stack trace follows the message on a new CRLF line.
        if (IsTrace)
        {
            LogFileAdapt.Instance.Record("UnityEngine", "Unity", level, condition + "\r\n" + stackTrace);
        }
        else
        {
            LogFileAdapt.Instance.Record("UnityEngine", "Unity", level, condition);
        }
    }
}
