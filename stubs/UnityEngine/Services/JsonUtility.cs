// Stand-in for the Unity engine: JsonUtility, JSON of an object's serialized fields (public or [SerializeField]),
// with arrays, lists and nested [Serializable] classes, as the engine's serializer sees them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// ToJson walks a value's serialized fields, base class first, and writes them as compact JSON.
    /// FromJson first parses the text into dictionaries, lists, doubles, bools and strings. It then
    /// fills a constructed instance field by field, matching on field name. Fields that the JSON
    /// lacks keep the values their constructor set. Arrays and lists are always rebuilt, but nested
    /// objects are filled in place. Both directions run the ISerializationCallbackReceiver hooks.
    /// </summary>
    public static class JsonUtility
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            WriteObject(sb, obj);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        private static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            object target = typeof(ScriptableObject).IsAssignableFrom(type) || typeof(MonoBehaviour).IsAssignableFrom(type)
                ? throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'")
                : FormatterServices.GetUninitializedObject(type);
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                ctor.Invoke(target, null);
            }
            FromJsonOverwrite(json, ref target);
            return target;
        }

        /// <summary>
        /// This is private here, while Unity makes FromJsonOverwrite public and lets it fill
        /// existing MonoBehaviour and ScriptableObject instances.
        /// </summary>
        private static void FromJsonOverwrite(string json, ref object target)
        {
            int pos = 0;
            object tree = new Parser(json).ParseValue(ref pos);
            Dictionary<string, object> map = tree as Dictionary<string, object>;
            if (map == null)
            {
                throw new ArgumentException("JSON parse error: the document root must be an object.");
            }
            target = Fill(target, map);
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(InstanceFields))
                {
                    // Fields whose type is a UnityEngine.Object are left out entirely, both when
                    // writing and when reading. Unity instead writes such references as instance
                    // IDs.
                    if (ObjectCloner.IsSerializedField(f) && !typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        // ---- writing ----

        private static void WriteObject(StringBuilder sb, object obj)
        {
            ISerializationCallbackReceiver receiver = obj as ISerializationCallbackReceiver;
            if (receiver != null)
            {
                receiver.OnBeforeSerialize();
            }
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                WriteString(sb, f.Name);
                sb.Append(':');
                WriteValue(sb, f.GetValue(obj), f.FieldType);
            }
            sb.Append('}');
        }

        private static void WriteValue(StringBuilder sb, object value, Type type)
        {
            if (type == typeof(string))
            {
                WriteString(sb, (string)value ?? string.Empty);
            }
            else if (type == typeof(bool))
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (type.IsEnum)
            {
                sb.Append(System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            }
            else if (type == typeof(float))
            {
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(double))
            {
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(char))
            {
                sb.Append(((int)(char)value).ToString(CultureInfo.InvariantCulture));
            }
            else if (type.IsPrimitive || type == typeof(decimal))
            {
                sb.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                // Nested arrays and lists, such as a List of Lists, are written element by element
                // here. Unity's serializer does not serialize a list or array whose elements are
                // themselves lists or arrays.
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                sb.Append('[');
                bool first = true;
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        if (!first)
                        {
                            sb.Append(',');
                        }
                        first = false;
                        WriteValue(sb, item, element);
                    }
                }
                sb.Append(']');
            }
            else
            {
                WriteObject(sb, value ?? Construct(type));
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20)
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }

        private static object Construct(Type type)
        {
            object made = FormatterServices.GetUninitializedObject(type);
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                ctor.Invoke(made, null);
            }
            return made;
        }

        // ---- reading ----

        private static object Fill(object target, Dictionary<string, object> map)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                object raw;
                if (!map.TryGetValue(f.Name, out raw))
                {
                    continue;
                }
                f.SetValue(target, Convert(raw, f.FieldType, f.GetValue(target)));
            }
            ISerializationCallbackReceiver receiver = target as ISerializationCallbackReceiver;
            if (receiver != null)
            {
                receiver.OnAfterDeserialize();
            }
            return target;
        }

        private static object Convert(object raw, Type type, object existing)
        {
            if (type == typeof(string))
            {
                return raw == null ? null : System.Convert.ToString(raw, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return raw is bool ? raw : (object)(raw is double && (double)raw != 0);
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, raw is double ? (long)(double)raw : 0L);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                if (!(raw is double))
                {
                    return Activator.CreateInstance(type);
                }
                return System.Convert.ChangeType((double)raw, type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = raw as List<object> ?? new List<object>();
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (object item in items)
                {
                    list.Add(Convert(item, element, null));
                }
                if (!type.IsArray)
                {
                    return list;
                }
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            Dictionary<string, object> map = raw as Dictionary<string, object>;
            object target = existing ?? Construct(type);
            return map == null ? target : Fill(target, map);
        }

        private sealed class Parser
        {
            private readonly string m_Json;

            public Parser(string json)
            {
                m_Json = json;
            }

            private void SkipSpace(ref int pos)
            {
                while (pos < m_Json.Length && char.IsWhiteSpace(m_Json[pos]))
                {
                    pos++;
                }
            }

            private Exception Error(int pos)
            {
                return new ArgumentException("JSON parse error at position " + pos + ".");
            }

            public object ParseValue(ref int pos)
            {
                SkipSpace(ref pos);
                if (pos >= m_Json.Length)
                {
                    throw Error(pos);
                }
                char c = m_Json[pos];
                if (c == '{')
                {
                    Dictionary<string, object> map = new Dictionary<string, object>();
                    pos++;
                    SkipSpace(ref pos);
                    if (pos < m_Json.Length && m_Json[pos] == '}')
                    {
                        pos++;
                        return map;
                    }
                    while (true)
                    {
                        SkipSpace(ref pos);
                        string key = ParseString(ref pos);
                        SkipSpace(ref pos);
                        if (pos >= m_Json.Length || m_Json[pos] != ':')
                        {
                            throw Error(pos);
                        }
                        pos++;
                        map[key] = ParseValue(ref pos);
                        SkipSpace(ref pos);
                        if (pos < m_Json.Length && m_Json[pos] == ',')
                        {
                            pos++;
                            continue;
                        }
                        if (pos < m_Json.Length && m_Json[pos] == '}')
                        {
                            pos++;
                            return map;
                        }
                        throw Error(pos);
                    }
                }
                if (c == '[')
                {
                    List<object> list = new List<object>();
                    pos++;
                    SkipSpace(ref pos);
                    if (pos < m_Json.Length && m_Json[pos] == ']')
                    {
                        pos++;
                        return list;
                    }
                    while (true)
                    {
                        list.Add(ParseValue(ref pos));
                        SkipSpace(ref pos);
                        if (pos < m_Json.Length && m_Json[pos] == ',')
                        {
                            pos++;
                            continue;
                        }
                        if (pos < m_Json.Length && m_Json[pos] == ']')
                        {
                            pos++;
                            return list;
                        }
                        throw Error(pos);
                    }
                }
                if (c == '"')
                {
                    return ParseString(ref pos);
                }
                if (string.CompareOrdinal(m_Json, pos, "true", 0, 4) == 0)
                {
                    pos += 4;
                    return true;
                }
                if (string.CompareOrdinal(m_Json, pos, "false", 0, 5) == 0)
                {
                    pos += 5;
                    return false;
                }
                if (string.CompareOrdinal(m_Json, pos, "null", 0, 4) == 0)
                {
                    pos += 4;
                    return null;
                }
                int start = pos;
                while (pos < m_Json.Length && "+-0123456789.eE".IndexOf(m_Json[pos]) >= 0)
                {
                    pos++;
                }
                double number;
                if (pos == start || !double.TryParse(m_Json.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    throw Error(start);
                }
                return number;
            }

            private string ParseString(ref int pos)
            {
                if (pos >= m_Json.Length || m_Json[pos] != '"')
                {
                    throw Error(pos);
                }
                pos++;
                StringBuilder sb = new StringBuilder();
                while (pos < m_Json.Length)
                {
                    char c = m_Json[pos++];
                    if (c == '"')
                    {
                        return sb.ToString();
                    }
                    if (c != '\\')
                    {
                        sb.Append(c);
                        continue;
                    }
                    if (pos >= m_Json.Length)
                    {
                        break;
                    }
                    char e = m_Json[pos++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)System.Convert.ToInt32(m_Json.Substring(pos, 4), 16));
                            pos += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
                throw Error(pos);
            }
        }
    }
}
