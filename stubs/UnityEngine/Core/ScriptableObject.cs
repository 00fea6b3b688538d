// Stand-in for the Unity engine: UnityEngine.ScriptableObject, a data asset made by CreateInstance.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            ObjectCloner.FillDefaults(so);
            so.name = string.Empty;
            Lifecycle.CallOn(so, "Awake");
            Lifecycle.CallOn(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }
}
