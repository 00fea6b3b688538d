/*
 * Thin static wrappers over UnityEngine.Debug for info, warning and error output. The fmt
 * overloads run string.Format first, and the byte-array overloads print the data as hex. LogToFile
 * only forwards to Log(string).
 */
using UnityEngine;

public class DebugManager
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }
    public static void Log(object msg)
    {
        Debug.Log(msg);
    }

    public static void LogErr(object msg)
    {
        Debug.LogError(msg);
    }
    public static void LogErr(string msg)
    {
        Debug.LogError(msg);
    }

    public static void LogWarning(object msg)
    {
        Debug.LogWarning(msg);
    }
    public static void LogWarning(string msg)
    {
        Debug.LogWarning(msg);
    }

    /// <summary>
    /// A call with only a string binds to Log(string), not to this overload, so braces in a plain
    /// message are not treated as format items.
    /// </summary>
    public static void Log(string fmt, params object[] args)
    {
        Debug.Log(string.Format(fmt, args));
    }

    public static void LogError(string fmt, params object[] args)
    {
        Debug.LogError(string.Format(fmt, args));
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
    public static void LogError(object msg)
    {
        Debug.LogError(msg);
    }

    public static void LogWarning(string fmt, params object[] args)
    {
        Debug.LogWarning(string.Format(fmt, args));
    }

    /// <summary>
    /// Each byte becomes two uppercase hex digits followed by a colon, so {0x0A, 0xFF} yields
    /// "0A:FF:" and an empty array yields an empty string.
    /// </summary>
    static private string getString(byte[] data)
    {
        string temp = string.Empty;

        foreach (byte by in data)
        {
            temp += string.Format("{0:X2}:", by);
        }
        return temp;
    }

    public static void Log(byte[] data)
    {
        Debug.Log(getString(data));
    }

    public static void LogErr(byte[] data)
    {
        Debug.LogError(getString(data));
    }

    public static void LogToFile(string msg)
    {
        Log(msg);
    }
}
