/*
 * Wraps Newtonsoft.Json serialization and deserialization so that a failure is sent to
 * Debugger.LogTimeException and becomes a fallback value (an empty string, null or default(T))
 * instead of an exception. The list and dictionary helpers route through the generic ToObject, so
 * they share its failure behavior.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    public class JsonUtils
    {
        public static string ToJson(object obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("JsonConvert.SerializeObject Fail({0}):\n{1}",obj.ToString(), e);
            }
            // Reached only after an exception. Serializing a null obj succeeds and returns "null",
            // so the empty string marks failure alone.
            return "";
        }

        /// <summary>
        /// Overload resolution prefers this generic overload over ToJson(object) for any argument;
        /// the behavior is the same.
        /// </summary>
        public static string ToJson<T>(T obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("JsonConvert.SerializeObject Fail({0}):\n{1}", obj.ToString(), e);
            }
            return "";
        }

        public static T ToObject<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("JsonConvert.DeserializeObject Fail({0}):\n{1}", json, e);
            }
            // default(T) is null for reference types and zero-like for value types, so a failed
            // parse into int reads as 0.
            return default(T);
        }

        public static object ToObject(Type objectType, string json)
        {
            // A null type is rejected before deserializing and logged without an exception object.
            if (objectType == null)
            {
                Debugger.LogTimeException("objectType is invalid.");
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject(json, objectType);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("JsonConvert.DeserializeObject Fail({0}):\n{1},{2}", objectType, e, json);
            }
            return null;
        }

        public static List<T> ToObejctList<T>(string json)
        {
            return ToObject<List<T>>(json);
        }

        public static Dictionary<K,T> ToObejctDic<K, T>(string json)
        {
            return ToObject<Dictionary<K, T>>(json);
        }

        /// <summary>
        /// The anonymous object only supplies the type T for inference; its values are not copied
        /// into the result.
        /// </summary>
        public static T ToAnonymousType<T>(string json, T anonmousObj)
        {
            try
            {
                return JsonConvert.DeserializeAnonymousType(json, anonmousObj);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("JsonConvert.DeserializeAnonymousType Fail({0}):\n{1},{2}", anonmousObj, e, json);
            }
            return default(T);
        }
    }
}
