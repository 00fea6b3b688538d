/*
 * Keeps one eagerly created instance per type T in a static field; Reset swaps in a new one, and
 * Save and Load are empty hooks.
 */
namespace RenbeRio
{
    using System;
    
    public abstract class TSingleton<T> where T : new()
    {
        protected static T _singleton = Activator.CreateInstance<T>();
        
        protected TSingleton()
        {
        }
        
        public static T Singleton
        {
            get
            {
                return TSingleton<T>._singleton;
            }
        }
        
        /// <summary>
        /// Callers that hold the previous instance keep it; only later reads of Singleton see the
        /// new object.
        /// </summary>
        public T Reset()
        {
            TSingleton<T>._singleton = default(T);
            TSingleton<T>._singleton = Activator.CreateInstance<T>();
            return TSingleton<T>._singleton;
        }
        
        public virtual void Save()
        {
        }
        
        public virtual void Load()
        {
        }
    }
}
