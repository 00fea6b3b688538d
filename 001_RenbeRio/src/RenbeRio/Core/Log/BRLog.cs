/*
 * Implements the analytics library's ILogger by prefixing each message with "[BR] " and passing it
 * to the DebugLog method of the same level. Info goes to Log, Warning to LogWar, Error to LogErr,
 * and Exception goes to LogException along with the exception.
 */
using System;
using BuryingPoint;

namespace RenbeRio.Core.Log
{
    /// <summary>
    /// The analytics client's logger, written through the game's DebugLog.
    /// </summary>
    public class BRLog : ILogger
    {
        public void Info(string content, params object[] args)
        {
            DebugLog.Log("[BR] " + content, args);
        }

        public void Warning(string content, params object[] args)
        {
            DebugLog.LogWar("[BR] " + content, args);
        }

        public void Error(string content, params object[] args)
        {
            DebugLog.LogErr("[BR] " + content, args);
        }

        public void Exception(string content, Exception exp, params object[] args)
        {
            DebugLog.LogException("[BR] " + content, exp, args);
        }
    }
}
