/*
 * Collects log lines in memory per file name and writes them out later: Log appends a timestamped
 * line to that file's StringBuilder, and FLog.WriteBuffer appends each non-empty buffer to its
 * .log file and clears it. Both sides share s_Lock and s_Buffers, so logging from several threads
 * does not interleave with a flush. Nothing reaches disk until WriteBuffer or End is called.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// 文件日志：各日志文件先记在缓冲里，WriteBuffer/End 时写到 persistentDataPath/Log/文件名.log。
/// </summary>
public class FileLog
{
    public enum Level
    {
        D,
        I,
        W,
        E,
    }

    private static readonly object s_Lock = new object();
    private static readonly Dictionary<string, StringBuilder> s_Buffers = new Dictionary<string, StringBuilder>();

    /// <summary>
    /// 调用处：类名.方法名
    /// </summary>
    public static string FromInfo
    {
        get
        {
            // Frame 1 is whoever read FromInfo, so the result names the calling method, for
            // example "Player.Login".
            MethodBase method = new StackFrame(1).GetMethod();
            if (method == null)
            {
                return string.Empty;
            }
            return (method.DeclaringType == null ? string.Empty : method.DeclaringType.Name + ".") + method.Name;
        }
    }

    public static void Log(string fileName, Level level, string tag, string log, string from)
    {
        lock (s_Lock)
        {
            StringBuilder buffer;
            if (!s_Buffers.TryGetValue(fileName, out buffer))
            {
                buffer = new StringBuilder();
                s_Buffers[fileName] = buffer;
            }
            // Produces lines like "12:03:04.567 [W] Net: timeout (Conn.Send)", with the level's
            // letter as its name.
            buffer.AppendFormat("{0:HH:mm:ss.fff} [{1}] {2}: {3} ({4})", System.DateTime.Now, level, tag, log, from).AppendLine();
        }
    }

    public static class FLog
    {
        /// <summary>
        /// 写出各文件缓冲里的日志；log 不为空时先记到 "FileLog" 文件。
        /// </summary>
        public static void WriteBuffer(string log)
        {
            if (!string.IsNullOrEmpty(log))
            {
                FileLog.Log("FileLog", Level.I, "FLog", log, string.Empty);
            }
            lock (s_Lock)
            {
                string dir = Path.Combine(Application.persistentDataPath, "Log");
                foreach (KeyValuePair<string, StringBuilder> entry in s_Buffers)
                {
                    if (entry.Value.Length == 0)
                    {
                        continue;
                    }
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, entry.Key + ".log"), entry.Value.ToString());
                    // Clearing after the append keeps each line from being written twice on the
                    // next flush.
                    entry.Value.Length = 0;
                }
            }
        }

        public static void End()
        {
            WriteBuffer(string.Empty);
        }
    }
}
