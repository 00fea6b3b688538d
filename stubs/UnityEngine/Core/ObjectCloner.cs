// Stand-in for the Unity engine: what Instantiate does (copy a GameObject tree with its components and serialized fields),
// and the serializer's defaults for a new component (strings "", empty arrays and lists, [Serializable] fields made).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Assembly s_EngineAssembly = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceGo = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceGo == null && sourceComponent == null)
            {
                // In this stub, objects that are neither GameObjects nor components get a
                // memberwise copy, so reference fields such as lists and arrays stay shared with
                // the original; Unity's Instantiate gives the copy its own deep copy of the
                // serialized data.
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            if (sourceGo == null)
            {
                sourceGo = sourceComponent.gameObject;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(sourceGo, map, true);
            root.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            Transform t = root.m_Transform;
            if (!Object.IsNull(parent))
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (worldSpace && !position.HasValue)
                {
                    Transform src = sourceGo.m_Transform;
                    t.position = src.position;
                    t.rotation = src.rotation;
                }
            }
            else if (!position.HasValue)
            {
                Transform src = sourceGo.m_Transform;
                t.m_LocalPosition = src.position;
                t.m_LocalRotation = src.rotation;
            }
            if (position.HasValue)
            {
                t.position = position.Value;
            }
            if (rotation.HasValue)
            {
                t.rotation = rotation.Value;
            }
            root.m_IsAsset = false;
            Lifecycle.LiveStateChanged(root, false);
            if (sourceComponent != null)
            {
                return map[sourceComponent];
            }
            return root;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, bool isRoot)
        {
            GameObject copy = new GameObject(source.name, source.m_Transform is RectTransform);
            if (isRoot)
            {
                copy.m_IsAsset = true;
            }
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.m_IsPlaceholder = source.m_IsPlaceholder;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.hideFlags = source.hideFlags;
            map[source] = copy;
            copy.m_Transform.CopyPlacementFrom(source.m_Transform);
            map[source.m_Transform] = copy.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.m_GameObject = copy;
                copy.m_Components.Add(made);
                Behaviour b = made as Behaviour;
                if (b != null)
                {
                    b.m_Enabled = ((Behaviour)c).m_Enabled;
                }
                map[c] = made;
                MonoBehaviour mb = made as MonoBehaviour;
                if (mb != null)
                {
                    Lifecycle.RegisterBehaviour(mb);
                }
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map, false);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        // ---- field copies ----

        private static bool IsEngineType(Type t)
        {
            return t.Assembly == s_EngineAssembly;
        }

        private static bool IsBaseOfAllComponents(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(object);
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && !IsBaseOfAllComponents(t); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(InstanceFields))
                {
                    if (!(engine ? IsCopiedEngineField(f) : IsSerializedField(f)))
                    {
                        continue;
                    }
                    f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, 0));
                }
            }
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        private static bool IsCopiedEngineField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral)
            {
                return false;
            }
            // UnityEvent fields of engine components, such as a button's click event, are skipped
            // here, so a clone keeps whatever its constructor gave it; Unity copies the persistent
            // listeners held in the serialized data.
            return IsSerializableType(f.FieldType) && !typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            // decimal counts as serializable in this stub, so Instantiate copies public decimal
            // fields; Unity's serializer does not support decimal, and in a Unity clone such a
            // field keeps its initializer value.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t == typeof(object) || t.IsPointer)
            {
                return false;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (t.IsValueType && IsEngineType(t))
            {
                return true;
            }
            if (t.IsGenericType || t.IsAbstract)
            {
                return false;
            }
            return t.IsSerializable || (IsEngineType(t) && typeof(Events.UnityEventBase).IsAssignableFrom(t));
        }

        private static object CopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is decimal)
            {
                return value;
            }
            if (depth > 10)
            {
                return null;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), t.GetElementType(), map, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                Type element = t.GetGenericArguments()[0];
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, element, map, depth + 1));
                }
                return list;
            }
            if (t.IsValueType)
            {
                return value;
            }
            // A UnityEvent in a script field comes back here as a new empty event, which drops the
            // persistent listeners that Unity's Instantiate would copy.
            if (value is Events.UnityEventBase)
            {
                return Activator.CreateInstance(t, true);
            }
            object made = FormatterServices.GetUninitializedObject(t);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                ctor.Invoke(made, null);
            }
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
            {
                foreach (FieldInfo f in bt.GetFields(InstanceFields))
                {
                    // Fields of a nested [Serializable] object are copied here even when private
                    // or readonly, with no check for public or [SerializeField]; Unity serializes
                    // only public or [SerializeField] fields, so in a Unity clone the other fields
                    // keep the values the constructor set.
                    if (f.IsStatic || f.IsLiteral || f.IsNotSerialized || !IsSerializableType(f.FieldType))
                    {
                        continue;
                    }
                    f.SetValue(made, CopyValue(f.GetValue(value), f.FieldType, map, depth + 1));
                }
            }
            return made;
        }

        // ---- serializer defaults for a new script instance ----

        internal static void FillDefaults(object target)
        {
            FillDefaults(target, 0);
        }

        private static void FillDefaults(object target, int depth)
        {
            if (depth > 7)
            {
                return;
            }
            for (Type t = target.GetType(); t != null && !IsBaseOfAllComponents(t) && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(InstanceFields))
                {
                    if (!IsSerializedField(f) || f.GetValue(target) != null)
                    {
                        continue;
                    }
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string))
                    {
                        value = string.Empty;
                    }
                    else if (ft.IsArray)
                    {
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        value = Activator.CreateInstance(ft);
                    }
                    else if (!ft.IsValueType && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        try
                        {
                            value = Activator.CreateInstance(ft, true);
                            FillDefaults(value, depth + 1);
                        }
                        catch (Exception)
                        {
                            value = null;
                        }
                    }
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
        }
    }
}
