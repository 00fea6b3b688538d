using RenbeRio.Helper;

namespace FileLog
{
    /// <summary>
    /// The log file, kept by LogFileAdapt.
    /// </summary>
    public static class FLog
    {
        public static void WriteBuffer(string log)
        {
            LogFileAdapt.Instance.WriteBuffer(log);
        }

        public static void End()
        {
            LogFileAdapt.Instance.End();
        }
    }
}
