// Stand-in for the Unity engine: the player loop's bookkeeping (objects, behaviours, messages, coroutines, invokes, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        private class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Rate;
            public int Frame;
        }

        private struct DestroyEntry
        {
            public Object Target;
            public float Time;
        }

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<DestroyEntry> s_DestroyQueue = new List<DestroyEntry>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        // Every GameObject in the scene (assets excluded), in creation order.
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && !go.IsAsset)
                {
                    yield return go;
                }
            }
        }

        internal static List<GameObject> SceneRoots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in SceneObjects())
            {
                if (go.m_Transform.parent == null)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        // ---- messages by name ----

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            Dictionary<string, MethodInfo> byName;
            lock (s_Methods)
            {
                if (!s_Methods.TryGetValue(type, out byName))
                {
                    byName = new Dictionary<string, MethodInfo>();
                    s_Methods[type] = byName;
                }
                string key = name + "/" + paramCount;
                MethodInfo found;
                if (byName.TryGetValue(key, out found))
                {
                    return found;
                }
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount)
                        {
                            found = m;
                            break;
                        }
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
                byName[key] = found;
                return found;
            }
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args == null ? 0 : args.Length);
            if (m == null)
            {
                return null;
            }
            return Invoke(mb, m, args);
        }

        // A message to an object that is no behaviour (ScriptableObject): no coroutines.
        internal static void CallOn(object target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args == null || args.Length == 0 ? null : args);
                IEnumerator routine = result as IEnumerator;
                // Any invoked method that returns an IEnumerator is started as a coroutine,
                // including messages such as Update, which Unity does not run as a coroutine and
                // reports as a script error.
                if (routine != null && !mb.m_Destroyed)
                {
                    StartCoroutine(mb, routine, m.Name);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static bool SendMessageTo(GameObject go, string methodName, object value)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = FindMethod(mb.GetType(), methodName, 1);
                if (m != null)
                {
                    received = true;
                    Invoke(mb, m, new object[] { value });
                    continue;
                }
                m = FindMethod(mb.GetType(), methodName, 0);
                if (m != null)
                {
                    received = true;
                    Invoke(mb, m, null);
                }
            }
            return received;
        }

        // ---- components and activation ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (Object.IsNull(go))
            {
                throw new ArgumentException("The GameObject has been destroyed but you are still trying to access it.");
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.m_Transform is RectTransform))
                {
                    go.m_Transform.ReplaceWith(new RectTransform());
                }
                return go.m_Transform;
            }
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                if (!t.IsDefined(typeof(DisallowMultipleComponent), false))
                {
                    continue;
                }
                Component existing = FindExisting(go, t);
                if (existing != null)
                {
                    Debug.LogWarning("Can't add component '" + type.Name + "' to " + go.name + " because such a component is already added to the game object!");
                    return null;
                }
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && FindExisting(go, req.m_Type0) == null)
                {
                    AddComponent(go, req.m_Type0);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (go.m_IsPlaceholder)
            {
                PlaceholderFill.Fill(c);
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                ObjectCloner.FillDefaults(mb);
                RegisterBehaviour(mb);
                if (go.IsLive)
                {
                    Awaken(mb);
                }
            }
            return c;
        }

        internal static void RegisterBehaviour(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
            s_PendingStart.Add(mb);
        }

        internal static Component FindExisting(GameObject go, Type type)
        {
            foreach (Component c in go.m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.m_Awoken || mb.m_Destroyed)
            {
                return;
            }
            mb.m_Awoken = true;
            Call(mb, "Awake");
            if (mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.IsLive)
            {
                SendEnable(mb);
            }
        }

        private static void SendEnable(MonoBehaviour mb)
        {
            if (mb.m_EnableSent)
            {
                return;
            }
            mb.m_EnableSent = true;
            Call(mb, "OnEnable");
        }

        private static void SendDisable(MonoBehaviour mb)
        {
            if (!mb.m_EnableSent)
            {
                return;
            }
            mb.m_EnableSent = false;
            Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_GameObject.IsLive)
            {
                return;
            }
            if (!mb.m_Awoken)
            {
                Awaken(mb);
            }
            else if (mb.m_Enabled)
            {
                SendEnable(mb);
            }
            else
            {
                SendDisable(mb);
            }
        }

        // Called after activeSelf, the parent or the asset state of go changed.
        internal static void LiveStateChanged(GameObject go, bool wasLive)
        {
            bool nowLive = go.IsLive;
            if (!wasLive && nowLive)
            {
                ActivateTree(go);
            }
            else if (wasLive && !nowLive)
            {
                DeactivateTree(go);
            }
        }

        private static void ActivateTree(GameObject go)
        {
            if (!go.IsLive)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed || !go.IsLive)
                {
                    continue;
                }
                if (!mb.m_Awoken)
                {
                    Awaken(mb);
                }
                else if (mb.m_Enabled)
                {
                    SendEnable(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                ActivateTree(child.gameObject);
            }
        }

        private static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                SendDisable(mb);
                StopCoroutines(mb, co => true);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    DeactivateTree(child.gameObject);
                }
            }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new DestroyEntry { Target = obj, Time = Time.time + Math.Max(0f, t) });
        }

        internal static void RunDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0)
            {
                return;
            }
            List<Object> due = new List<Object>();
            for (int i = s_DestroyQueue.Count - 1; i >= 0; i--)
            {
                if (s_DestroyQueue[i].Time <= Time.time)
                {
                    due.Add(s_DestroyQueue[i].Target);
                    s_DestroyQueue.RemoveAt(i);
                }
            }
            for (int i = due.Count - 1; i >= 0; i--)
            {
                DestroyNow(due[i]);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.IsLive)
                {
                    DeactivateTree(go);
                }
                DestroyTree(go);
                Transform parent = go.m_Transform.m_Parent;
                if (parent != null)
                {
                    parent.m_Children.Remove(go.m_Transform);
                    go.m_Transform.m_Parent = null;
                }
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && c.m_GameObject.IsLive)
                {
                    SendDisable(mb);
                }
                DestroyComponent(c);
                c.m_GameObject.m_Components.Remove(c);
                return;
            }
            // Any other object, such as a ScriptableObject, is only marked destroyed and gets no
            // OnDestroy here, while Unity calls OnDestroy on a ScriptableObject being destroyed.
            obj.m_Destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            go.m_Transform.m_Destroyed = true;
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
                if (mb.m_Awoken)
                {
                    Call(mb, "OnDestroy");
                }
                s_Behaviours.Remove(mb);
                s_PendingStart.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        // Destroys the scene's root objects not kept with DontDestroyOnLoad.
        internal static void UnloadSceneObjects()
        {
            foreach (GameObject root in SceneRoots())
            {
                if (!root.m_DontDestroyOnLoad)
                {
                    DestroyNow(root);
                }
            }
        }

        internal static void DestroyAll()
        {
            foreach (GameObject root in SceneRoots())
            {
                DestroyNow(root);
            }
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_PendingStart.RemoveAll(mb => mb.m_Destroyed);
        }

        // ---- the frame ----

        internal static void RunStarts()
        {
            for (int pass = 0; pass < 16 && s_PendingStart.Count > 0; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_PendingStart.ToArray())
                {
                    if (mb.m_Destroyed)
                    {
                        s_PendingStart.Remove(mb);
                        continue;
                    }
                    if (mb.m_Started || !mb.m_Awoken || !mb.m_Enabled || !mb.m_GameObject.IsLive)
                    {
                        continue;
                    }
                    mb.m_Started = true;
                    s_PendingStart.Remove(mb);
                    any = true;
                    Call(mb, "Start");
                }
                if (!any)
                {
                    break;
                }
            }
        }

        internal static void RunMessage(string name, params object[] args)
        {
            int count = args == null ? 0 : args.Length;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_Enabled || !mb.m_GameObject.IsLive)
                {
                    continue;
                }
                MethodInfo m = FindMethod(mb.GetType(), name, count);
                if (m != null)
                {
                    Invoke(mb, m, args);
                }
            }
        }

        // Messages sent to every awoken behaviour, enabled or not (application pause, focus, quit).
        internal static void RunApplicationMessage(string name, params object[] args)
        {
            int count = args == null ? 0 : args.Length;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Awoken)
                {
                    continue;
                }
                MethodInfo m = FindMethod(mb.GetType(), name, count);
                if (m != null)
                {
                    Invoke(mb, m, args);
                }
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Root = routine;
            c.m_MethodName = methodName;
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            c.Step();
            if (c.m_Done)
            {
                s_Coroutines.Remove(c);
            }
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            for (int i = s_Coroutines.Count - 1; i >= 0; i--)
            {
                Coroutine c = s_Coroutines[i];
                if (c.m_Owner == (object)owner && match(c))
                {
                    c.m_Done = true;
                    s_Coroutines.RemoveAt(i);
                }
            }
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner.m_Destroyed)
                {
                    c.m_Done = true;
                }
                if (c.IsReady(endOfFrame))
                {
                    c.Step();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- Invoke / InvokeRepeating ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + time, Rate = rate, Frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }

        internal static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e))
                {
                    continue;
                }
                if (e.Owner.m_Destroyed)
                {
                    s_Invokes.Remove(e);
                    continue;
                }
                if (e.Frame >= Time.frameCount || Time.time < e.Time)
                {
                    continue;
                }
                if (e.Rate < 0f)
                {
                    s_Invokes.Remove(e);
                }
                else
                {
                    e.Time += Math.Max(e.Rate, 0.0001f);
                    if (e.Time < Time.time)
                    {
                        e.Time = Time.time + Math.Max(e.Rate, 0.0001f);
                    }
                }
                MethodInfo m = FindMethod(e.Owner.GetType(), e.Method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    s_Invokes.Remove(e);
                    continue;
                }
                Invoke(e.Owner, m, null);
            }
        }
    }
}
