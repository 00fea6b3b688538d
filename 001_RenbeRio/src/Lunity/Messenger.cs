using System;
using System.Collections.Generic;

namespace Lunity
{
    /// <summary>
    /// String-keyed event table between the C# table views and the Lua game. A listener gets the
    /// one argument Broadcast passes; Cleanup drops every listener when the game closes.
    /// </summary>
    [SLua.CustomLuaClass]
    public static class Messenger
    {
        private static readonly Dictionary<string, Action<object>> eventTable = new Dictionary<string, Action<object>>();

        public static void AddListener(string eventType, Action<object> handler)
        {
            Action<object> handlers;
            eventTable.TryGetValue(eventType, out handlers);
            eventTable[eventType] = handlers + handler;
        }

        /// <summary>
        /// An event nobody listens to is dropped.
        /// </summary>
        public static void Broadcast(string eventType, object arg)
        {
            Action<object> handlers;
            if (eventTable.TryGetValue(eventType, out handlers) && handlers != null)
            {
                handlers(arg);
            }
        }

        public static void Cleanup()
        {
            eventTable.Clear();
        }
    }
}
