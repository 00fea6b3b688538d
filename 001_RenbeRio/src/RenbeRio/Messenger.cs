/*
 * Static event hub keyed by NetMsgType: each key holds one multicast delegate, and every listener
 * under a key must have the same delegate type, which the checks before adding and removing
 * enforce by throwing ListenerException. Removing the last listener drops the key, so broadcasting
 * a type with no listeners does nothing, while broadcasting with a different arity than the stored
 * delegate throws BroadcastException. The single-argument Broadcast alone calls listeners one by
 * one, skipping inactive controllers and logging exceptions instead of throwing. A "Messenger"
 * GameObject carrying a NetMsgDispatcher is created with the class's static state.
 */
using System;
using System.Collections.Generic;

using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;

namespace RenbeRio
{
    internal static class Messenger
    {
        static string TAG = "Messenger";
        /// <summary>
        /// Created by the static initializer, before the first access to a Messenger static field;
        /// the dispatcher line below depends on this one coming first.
        /// </summary>
        static GameObject mGameObject = new GameObject("Messenger");
        static NetMsgDispatcher mNetMsgDispatcher = mGameObject.AddComponent<NetMsgDispatcher>();

        /// <summary>
        /// Public, so code outside these methods can change entries without the signature checks.
        /// </summary>
        public static Dictionary<NetMsgType, Delegate> eventTable = new Dictionary<NetMsgType, Delegate>();
        /// <summary>
        /// Read only by Cleanup, which keeps these keys and removes all others; adding the same
        /// type twice just stores it twice.
        /// </summary>
        public static List<NetMsgType> permanentMessages = new List<NetMsgType>();

        public static void RegStaticUiMsgHandler(UiMsgHandler hdl)
        {
            NetMsgDispatcher.RegStaticUiMsgHandler(hdl);
        }

        public static void MarkAsPermanent(NetMsgType eventType)
        {
            permanentMessages.Add(eventType);
        }

        static void Cleanup()
        {
            // Keys are collected first and removed afterwards because removing while enumerating a
            // Dictionary throws. Example: table keys A, B, C with B permanent: A and C are
            // removed.
            List<NetMsgType> messagesToRemove = new List<NetMsgType>();
            foreach (KeyValuePair<NetMsgType, Delegate> pair in eventTable)
            {
                bool wasFound = false;
                foreach (NetMsgType message in permanentMessages)
                {
                    if (pair.Key == message)
                    {
                        wasFound = true;
                        break;
                    }
                }
                if (!wasFound)
                    messagesToRemove.Add(pair.Key);
            }

            DebugLog.LogErr("XXX*********************************************");
            foreach (NetMsgType message in messagesToRemove)
            {
                eventTable.Remove(message);
            }
        }

        public static void PrintEventTable()
        {
            // Writes one debug line per key with its delegate, for checking what is registered.
            HelperLog.D(TAG, "\t\t\t=== MESSENGER PrintEventTable ===", null);
            foreach (KeyValuePair<NetMsgType, Delegate> pair in eventTable)
            {
                HelperLog.D(TAG, "\t\t\t" + pair.Key + "\t\t" + pair.Value, null);
            }
            HelperLog.D(TAG, "\n", null);
        }

        public static void OnListenerAdding(NetMsgType eventType, Delegate listenerBeingAdded)
        {
            // A new key starts with null so the + in AddListener has an entry to combine with.
            if (!eventTable.ContainsKey(eventType))
            {
                eventTable.Add(eventType, null);
            }

            Delegate d = eventTable[eventType];
            // Exact type match is required: Callback<int> and Callback<long> under one key throw,
            // even though both take one argument.
            if (d != null && d.GetType() != listenerBeingAdded.GetType())
            {
                throw new ListenerException(string.Format("Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, d.GetType().Name, listenerBeingAdded.GetType().Name));
            }
        }

        public static void OnListenerRemoving(NetMsgType eventType, Delegate listenerBeingRemoved)
        {
            if (eventTable.ContainsKey(eventType))
            {
                // Removing needs the key present, a non-null delegate and the same delegate type;
                // each missing condition throws ListenerException.
                Delegate d = eventTable[eventType];
                if (d == null)
                {
                    throw new ListenerException(string.Format("Attempting to remove listener with for event type \"{0}\" but current listener is null.", eventType));
                }
                if (d.GetType() != listenerBeingRemoved.GetType())
                {
                    throw new ListenerException(string.Format("Attempting to remove listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being removed has type {2}", eventType, d.GetType().Name, listenerBeingRemoved.GetType().Name));
                }
            }
            else
            {
                throw new ListenerException(string.Format("Attempting to remove listener for type \"{0}\" but Messenger doesn't know about this event type.", eventType));
            }
        }

        public static void OnListenerRemoved(NetMsgType eventType)
        {
            // Called after the subtraction: when the last handler is gone the key is dropped,
            // which also lets a different signature register under it later.
            if (eventTable[eventType] == null)
            {
                eventTable.Remove(eventType);
            }
        }

        public static void OnBroadcasting(NetMsgType eventType)
        {
        }

        public static BroadcastException CreateBroadcastSignatureException(NetMsgType eventType)
        {
            return new BroadcastException(string.Format("Broadcasting message \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
        }

        #region AddListener
        public static void AddListener(NetMsgType eventType, Callback handler)
        {
            OnListenerAdding(eventType, handler);
            // The cast of a null entry gives null, and null + handler is the handler, so the first
            // listener simply becomes the entry.
            eventTable[eventType] = (Callback)eventTable[eventType] + handler;
        }

        public static void AddListener(NetMsgType eventType, CallbackGame handler)
        {
            OnListenerAdding(eventType, handler);
            eventTable[eventType] = (CallbackGame)eventTable[eventType] + handler;
        }

        public static void AddListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            OnListenerAdding(eventType, handler);
            eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
        }

        public static void AddListener<T, U>(NetMsgType eventType, Callback<T, U> handler)
        {
            OnListenerAdding(eventType, handler);
            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
        }

        public static void AddListener<T, U, V>(NetMsgType eventType, Callback<T, U, V> handler)
        {
            OnListenerAdding(eventType, handler);
            eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
        }
        #endregion AddListener

        #region RemoveListener
        public static void RemoveListener(NetMsgType eventType, Callback handler)
        {
            OnListenerRemoving(eventType, handler);
            // Subtracting a handler that was never added leaves the entry unchanged; the key is
            // dropped only when nothing remains.
            eventTable[eventType] = (Callback)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T>(NetMsgType eventType, Callback<T> handler)
        {
            OnListenerRemoving(eventType, handler);
            eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T, U>(NetMsgType eventType, Callback<T, U> handler)
        {
            OnListenerRemoving(eventType, handler);
            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }

        public static void RemoveListener<T, U, V>(NetMsgType eventType, Callback<T, U, V> handler)
        {
            OnListenerRemoving(eventType, handler);
            eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }
        #endregion RemoveListener

        #region Broadcast
        public static void Broadcast(NetMsgType eventType)
        {
            OnBroadcasting(eventType);

            Delegate d;
            if (eventTable.TryGetValue(eventType, out d))
            {
                // A stored delegate of another type makes the as-cast null, which is reported as a
                // signature mismatch.
                Callback callback = d as Callback;
                if (callback != null)
                {
                    callback();
                }
                else
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
            }
        }

        public static void Broadcast<T>(NetMsgType eventType, T arg1)
        {
            OnBroadcasting(eventType);

            Delegate d;
            if (eventTable.TryGetValue(eventType, out d))
            {
                Callback<T> callback = d as Callback<T>;
                if (callback != null)
                {
                    try
                    {
                        // Invokes each listener alone so that those whose target is an IController
                        // with Active false can be skipped; listeners on other targets or on
                        // static methods always run.
                        foreach (Callback<T> cb in callback.GetInvocationList())
                        {
                            // 跳过未激活的 controller
                            if (cb.Target != null && cb.Target is IController && !(cb.Target as IController).Active)
                            {
                                DebugLog.LogErr("<><><> cb.Target({0}).Active = false", cb.Target);
                                continue;
                            }
                            cb(arg1);
                        }
                    }
                    catch (Exception e)
                    {
                        // The catch is outside the loop, so an exception from one listener stops
                        // the rest of this broadcast; it is logged, not rethrown.
                        DebugLog.LogErr("<><><> {0}", e);
                    }
                }
                else
                {
                    // Thrown outside the try, so a signature mismatch does reach the caller.
                    throw CreateBroadcastSignatureException(eventType);
                }
            }
        }

        public static void Broadcast<T, U>(NetMsgType eventType, T arg1, U arg2)
        {
            OnBroadcasting(eventType);

            Delegate d;
            if (eventTable.TryGetValue(eventType, out d))
            {
                Callback<T, U> callback = d as Callback<T, U>;
                if (callback != null)
                {
                    // Calls the whole multicast at once, with no Active check; an exception from
                    // any listener propagates to the caller.
                    callback(arg1, arg2);
                }
                else
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
            }
        }

        public static void Broadcast<T, U, V>(NetMsgType eventType, T arg1, U arg2, V arg3)
        {
            OnBroadcasting(eventType);

            Delegate d;
            if (eventTable.TryGetValue(eventType, out d))
            {
                Callback<T, U, V> callback = d as Callback<T, U, V>;
                if (callback != null)
                {
                    callback(arg1, arg2, arg3);
                }
                else
                {
                    throw CreateBroadcastSignatureException(eventType);
                }
            }
        }
        #endregion Broadcast

        public class BroadcastException : Exception
        {
            public BroadcastException(string msg)
                : base(msg)
            {
            }
        }

        public class ListenerException : Exception
        {
            public ListenerException(string msg)
                : base(msg)
            {
            }
        }
    }
}
