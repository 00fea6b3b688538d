// Stand-in for the Unity engine: what a missing prefab's serialized data would have given a component added to a
// blank placeholder GameObject. Each serialized reference field (public or [SerializeField]) of a GameObject,
// Transform or component type that is still null gets a blank placeholder child of that name (with that component),
// one of a ScriptableObject type a blank instance of it (an input field's placeholder is a Text child, and a mesh
// effect's child holds a Text for it to change); arrays, lists, assets (sprites, materials, fonts…) and value
// fields keep their defaults. The child's own component
// is filled in turn when it is added; a type already being filled further up is added without a fill.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlaceholderFill
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // A toggle's group is a shared object outside the toggle, not a part of it: a new toggle has none
        // (a view's reference to a group of its own is a part).
        private static readonly Type[] s_NotParts = { typeof(UI.ToggleGroup) };
        [ThreadStatic]
        private static List<Type> s_Filling;

        internal static void Fill(Component c)
        {
            Type type = c.GetType();
            if (s_Filling == null)
            {
                s_Filling = new List<Type>();
            }
            if (s_Filling.Contains(type))
            {
                return;
            }
            s_Filling.Add(type);
            try
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(InstanceFields))
                    {
                        if (IsPart(f) && ReferenceEquals(f.GetValue(c), null))
                        {
                            f.SetValue(c, MakePart(c, f));
                        }
                    }
                }
            }
            finally
            {
                s_Filling.Remove(type);
            }
        }

        private static bool IsPart(FieldInfo f)
        {
            Type ft = PartType(f);
            if (!ObjectCloner.IsSerializedField(f) || (Array.IndexOf(s_NotParts, ft) >= 0 && typeof(UI.Toggle).IsAssignableFrom(f.DeclaringType)))
            {
                return false;
            }
            // A field of an abstract or base type (Graphic, MonoBehaviour…) names no component to make.
            return ft == typeof(GameObject) || (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract
                && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour));
        }

        private static Object MakePart(Component owner, FieldInfo f)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
            {
                return ScriptableObject.CreateInstance(f.FieldType);
            }
            string name = f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name;
            Transform parent = owner.m_GameObject.m_Transform;
            GameObject child = new GameObject(name, parent is RectTransform || f.FieldType == typeof(RectTransform));
            child.m_IsPlaceholder = true;
            child.m_Transform.SetParent(parent, false);
            if (f.FieldType == typeof(GameObject))
            {
                return child;
            }
            // A mesh effect changes the graphic of its own object: its part is made on a text.
            if (typeof(UI.BaseMeshEffect).IsAssignableFrom(f.FieldType))
            {
                Lifecycle.AddComponent(child, typeof(UI.Text));
            }
            return Lifecycle.AddComponent(child, PartType(f));
        }

        // An input field's placeholder (a Graphic) is the text a new input field holds.
        private static Type PartType(FieldInfo f)
        {
            if (f.DeclaringType == typeof(UI.InputField) && f.FieldType == typeof(UI.Graphic))
            {
                return typeof(UI.Text);
            }
            return f.FieldType;
        }
    }
}
