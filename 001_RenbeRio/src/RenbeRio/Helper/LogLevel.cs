/*
 * Levels of a log line; LogHtmlAdapt colours ERROR, WARING and DEBUG.
 */
namespace RenbeRio.Helper
{
    public enum LogLevel
    {
        DEBUG,
        INFO,
        WARING,
        ERROR,
    }
}
