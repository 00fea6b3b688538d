/*
 * Keeps one combined delegate per event name in a static table. AddListener merges a handler into
 * that delegate, and RemoveListener takes it out and drops the entry once none remain. Broadcast
 * invokes the stored delegate only when its type fits the call's argument types. Add rejects a
 * handler whose delegate type differs from the one already stored, so each name keeps one
 * signature until Cleanup empties the table.
 */
using System;
using System.Collections.Generic;

namespace Lunity
{
    /// <summary>
    /// Events by name between the hall and the Lua games: a listener hears every Broadcast of its
    /// event name with its argument types until it is removed or Cleanup runs.
    /// </summary>
    public static class Messenger
    {
        /// <summary>
        /// Names with no listeners have no entry, because Remove deletes the key when the last
        /// handler goes.
        /// </summary>
        private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

        public static void AddListener(string eventType, Action handler)
        {
            Add(eventType, handler);
        }

        public static void AddListener<T>(string eventType, Action<T> handler)
        {
            Add(eventType, handler);
        }

        public static void AddListener<T, U>(string eventType, Action<T, U> handler)
        {
            Add(eventType, handler);
        }

        public static void RemoveListener(string eventType, Action handler)
        {
            Remove(eventType, handler);
        }

        public static void RemoveListener<T>(string eventType, Action<T> handler)
        {
            Remove(eventType, handler);
        }

        public static void RemoveListener<T, U>(string eventType, Action<T, U> handler)
        {
            Remove(eventType, handler);
        }

        public static void Broadcast(string eventType)
        {
            // If the listeners were stored as another type, for example Action<int>, the as-cast
            // gives null and the broadcast does nothing.
            Action callback = Get(eventType) as Action;
            if (callback != null)
            {
                callback();
            }
        }

        public static void Broadcast<T>(string eventType, T arg1)
        {
            Delegate d = Get(eventType);
            Action<T> callback = d as Action<T>;
            if (callback != null)
            {
                callback(arg1);
            }
            else if (d is Action<object>)
            {
                // a Lua listener (Action<object>) hears a value-type argument too
                ((Action<object>)d)(arg1);
            }
        }

        public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
        {
            // Two-argument events have no object fallback, so only an exact Action<T, U> listener
            // is called.
            Action<T, U> callback = Get(eventType) as Action<T, U>;
            if (callback != null)
            {
                callback(arg1, arg2);
            }
        }

        /// <summary>
        /// Removes every listener.
        /// </summary>
        public static void Cleanup()
        {
            eventTable.Clear();
        }

        static void Add(string eventType, Delegate handler)
        {
            Delegate d;
            // For a new name TryGetValue leaves d null, and Delegate.Combine(null, handler) then
            // returns handler alone.
            eventTable.TryGetValue(eventType, out d);
            // Example: after AddListener<int>("x", h1), a call to AddListener("x", h2) throws,
            // because Action is not Action<int>.
            if (d != null && d.GetType() != handler.GetType())
            {
                throw new ArgumentException(string.Format("Listener for \"{0}\" has type {1}, not {2}", eventType, d.GetType(), handler.GetType()));
            }
            // Combine appends handlers, so listeners run in the order they were added, and a
            // handler added twice runs twice.
            eventTable[eventType] = Delegate.Combine(d, handler);
        }

        static void Remove(string eventType, Delegate handler)
        {
            Delegate d;
            if (!eventTable.TryGetValue(eventType, out d))
            {
                return;
            }
            // Delegate.Remove takes out the last occurrence of handler; a handler that was never
            // added leaves d as it was.
            d = Delegate.Remove(d, handler);
            // A null result means no listener is left, so the key is dropped rather than stored
            // with no value.
            if (d == null)
            {
                eventTable.Remove(eventType);
            }
            else
            {
                eventTable[eventType] = d;
            }
        }

        static Delegate Get(string eventType)
        {
            Delegate d;
            eventTable.TryGetValue(eventType, out d);
            return d;
        }
    }
}
