/*
 * GameObject extension helpers: get-or-add components, change active state only when it differs,
 * give fonts to Text components that lack one, and keep a per-object registry of named events. The
 * registry is the static sGameObjectEventMap, keyed by GameObject and then by event name, holding
 * lists of callbacks that take an object array. AddEventCallback also attaches a
 * GameObjectEventHolder, whose OnDestroy drops the object's whole entry, so a destroyed object's
 * callbacks leave the map. RunEventCallback invokes one event's list in registration order, while
 * the remove methods only edit lists.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeRio;
using System;
using UnityEngine.UI;
using static Lunity.API;
using SLua;

namespace RenbeRio.Helper
{
    public static class UtilGameObject
    {
        /// <summary>
        /// Reuses an existing component of type T on the object and adds one only if none exists.
        /// This overload accepts MonoBehaviour types, while GetOrAddComponent below accepts any
        /// Component.
        /// </summary>
        public static T GetOrAdd<T>(this GameObject obj) where T : MonoBehaviour
        {
            T comp = obj.GetComponent<T>();
            if(comp == null)
            {
                comp = obj.AddComponent<T>();
            }
            return comp;
        }

        public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
        {
            T comp = obj.GetComponent<T>();
            if(comp == null)
            {
                comp = obj.AddComponent<T>();
            }
            return comp;
        }

        public static T GetOrAdd<T>(this MonoBehaviour behaviour) where T : MonoBehaviour
        {
            // A null behaviour returns null instead of throwing; the GameObject overloads have no
            // such check.
            if(behaviour == null)
            {
                return null;
            }
            T comp = behaviour.GetComponent<T>();
            if(comp == null)
            {
                comp = behaviour.gameObject.AddComponent<T>();
            }
            return comp;
        }

        public static void SetActiveself(this GameObject target, bool active)
        {
            if(target == null)
            {
                return;
            }

            // SetActive is called only when activeSelf differs from the requested state, and a
            // null target is ignored.
            if(target.activeSelf != active)
            {
                target.SetActive(active);
            }
        }

        public static void SetFont(this GameObject obj, string fontName)
        {
            if(obj == null)
            {
                string errStr = string.Format("SetFont({0}) error: gameobject is null\n {1}", fontName, new System.Diagnostics.StackTrace());
                DebugLog.LogErr(errStr);
                return;
            }

            // The true argument includes inactive children, and the search also covers obj itself.
            // Only Text components with no font assigned are given one, so existing fonts are
            // kept.
            Text[] texts = obj.GetComponentsInChildren<Text>(true);
            foreach(var item in texts)
            {
                if(item.font == null)
                {
                    item.SetFont(fontName);
                }
            }
            Text text = obj.GetComponent<Text>();
            if(text != null && text.font == null)
            {
                text.SetFont(fontName);
            }
        }

        public static void SetFont(this GameObject obj, EM_FontType type)
        {
            // Any enum value not listed below falls back to "ZZGF".
            string fontName = "ZZGF";
            switch(type)
            {
                case (EM_FontType.ZZGF):
                    fontName = "ZZGF";
                    break;
                case (EM_FontType.MINISIMPLE_LIGHT):
                    fontName = "MiniSimpleRegularYuan";
                    break;
                case (EM_FontType.MINISIMPLE_BOLD):
                    fontName = "MiniSimple";
                    break;
            }
            SetFont(obj, fontName);
        }

        /// <summary>
        /// Shared across all GameObjects; an object's entry lives until _ClearEventCallback removes
        /// it.
        /// </summary>
        static Dictionary<GameObject, Dictionary<string, List<Action<object[]>>>> sGameObjectEventMap = new Dictionary<GameObject, Dictionary<string, List<Action<object[]>>>>();
        public static void AddEventCallback(this GameObject obj, string eventName, Action<object[]> cb)
        {
            // Attaching the holder here ties cleanup to the object's destruction; the returned
            // component is not needed.
            obj.GetOrAdd<GameObjectEventHolder>();
            Dictionary<string, List<Action<object[]>>> holder = null;
            if(!sGameObjectEventMap.TryGetValue(obj, out holder))
            {
                holder = new Dictionary<string, List<Action<object[]>>>();
                sGameObjectEventMap.Add(obj, holder);
            }
            List<Action<object[]>> procs = null;
            if(!holder.TryGetValue(eventName, out procs))
            {
                procs = new List<Action<object[]>>();
                holder.Add(eventName, procs);
            }
            // The same delegate is stored once per event, so adding it twice still runs it once.
            if(!procs.Contains(cb))
            {
                procs.Add(cb);
            }
        }

        public static void RemoveEventCallback(this GameObject obj, string eventName, Action<object[]> cb)
        {
            Dictionary<string, List<Action<object[]>>> holder = null;
            if(!sGameObjectEventMap.TryGetValue(obj, out holder))
            {
                return;
            }
            List<Action<object[]>> procs = null;
            if(!holder.TryGetValue(eventName, out procs))
            {
                return;
            }
            // Removing leaves the event key in place even when its list becomes empty.
            if(procs.Contains(cb))
            {
                procs.Remove(cb);
            }
        }

        public static void RemoveEventCallbackAll(this GameObject obj, string eventName)
        {
            Dictionary<string, List<Action<object[]>>> holder = null;
            if(!sGameObjectEventMap.TryGetValue(obj, out holder))
            {
                return;
            }
            List<Action<object[]>> procs = null;
            if(!holder.TryGetValue(eventName, out procs))
            {
                return;
            }
            // Empties the list but keeps both the event entry and the object entry.
            procs.Clear();
        }

        /// <summary>
        /// Called from GameObjectEventHolder.OnDestroy; it drops every event registered on the
        /// object at once.
        /// </summary>
        internal static void _ClearEventCallback(this GameObject obj)
        {
            sGameObjectEventMap.Remove(obj);
        }

        public static void RunEventCallback(this GameObject obj, string eventName, params object[] args)
        {
            Dictionary<string, List<Action<object[]>>> holder = null;
            if(!sGameObjectEventMap.TryGetValue(obj, out holder))
            {
                return;
            }
            List<Action<object[]>> procs = null;
            if(!holder.TryGetValue(eventName, out procs))
            {
                return;
            }

            // Callbacks run in the order they were added, and each receives the same args array.
            for(int i = 0; i < procs.Count; i++)
            {
                procs[i](args);
            }
        }

    }

    /// <summary>
    /// Added by AddEventCallback; it exists only to clear the object's map entry when Unity
    /// destroys it.
    /// </summary>
    class GameObjectEventHolder : MonoBehaviour
    {
        void OnDestroy()
        {
            UtilGameObject._ClearEventCallback(gameObject);
        }
    }
}
