/*
 * Wraps a list or a dictionary in a Unity-serializable object; the dictionary form copies its
 * entries into parallel key and value lists before serialization and rebuilds the dictionary from
 * them afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class UtilSerialization<T>
{
    [SerializeField]
    List<T> target;
    public UtilSerialization(List<T> target) { this.target = target; }
    public List<T> ToList() { return target; }
}
[Serializable]
public class UtilSerialization<TKey, TValue> : ISerializationCallbackReceiver
{
    [SerializeField]
    List<TKey> keys;
    [SerializeField]
    List<TValue> values;

    Dictionary<TKey, TValue> target;
    public UtilSerialization(Dictionary<TKey, TValue> target) { this.target = target; }
    public Dictionary<TKey, TValue> ToDictionary() { return target; }

    public void OnBeforeSerialize()
    {
        keys = new List<TKey>(target.Keys);
        values = new List<TValue>(target.Values);
    }
    public void OnAfterDeserialize()
    {
        // Extra entries in the longer list are dropped, and a repeated key makes Add throw.
        int count = Math.Min(keys.Count, values.Count);
        target = new Dictionary<TKey, TValue>(count);
        for (int i = 0; i < count; ++i)
        {
            target.Add(keys[i], values[i]);
        }
    }
}
