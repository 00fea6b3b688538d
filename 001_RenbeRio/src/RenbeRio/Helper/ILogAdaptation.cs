namespace RenbeRio.Helper
{
    /// <summary>
    /// A place log lines are recorded to (the console, a file, an html page, the screen).
    /// </summary>
    public interface ILogAdaptation
    {
        void Record(string module, string tag, LogLevel level, string log);
    }
}
