/*
 * Logging contract with one method per severity; each takes content plus extra args, and Exception
 * also receives the exception object.
 */
using System;

namespace BuryingPoint
{
    public interface ILogger
    {
        void Info(string content, params object[] args); //INFO日志
        void Warning(string content, params object[] args); // Warning日志
        void Error(string content, params object[] args); // Error日志
        void Exception(string content, Exception exp, params object[] args); //嵌异常打印
    }
}
