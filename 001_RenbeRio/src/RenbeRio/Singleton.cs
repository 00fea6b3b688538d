/*
 * Lazily creates one instance per type T with double-checked locking, runs its OnCreate hook, and
 * lets Dispose clear it so that the next access creates a fresh instance.
 */
namespace RenbeRio
{
    using RenbeRio.Helper;
    using System;
    using System.Runtime.CompilerServices;
    
    public abstract class Singleton<T> : IDisposable where T : Singleton<T>, new()
    {
        /// <summary>
        /// volatile, so a thread that skips the lock sees a fully published reference.
        /// </summary>
        protected static volatile T sInstance;
        private static readonly object locker = new object();
        
        protected Singleton()
        {
        }
        
        public static T Instance
        {
            get
            {
                if (Singleton<T>.sInstance == null)
                {
                    lock (Singleton<T>.locker)
                    {
                        if (Singleton<T>.sInstance == null)
                        {
                            // If construction throws, the error is logged, Instance returns null,
                            // and the next access tries again. If OnCreate throws, the instance is
                            // already stored and stays in use even though OnCreate did not finish.
                            try
                            {
                                Singleton<T>.sInstance = Activator.CreateInstance<T>();
                                Singleton<T>.sInstance.OnCreate();
                            }
                            catch (Exception message)
                            {
                                HelperLog.E("Singleton", message.ToString(), null);
                            }
                        }
                    }
                }
                return Singleton<T>.sInstance;
            }
        }
        
        protected virtual void OnCreate()
        {
        }
        
        /// <summary>
        /// Works on the stored static instance, not necessarily on this object; OnDispose runs
        /// before the reference is cleared.
        /// </summary>
        public void Dispose()
        {
            if (Singleton<T>.sInstance != null)
            {
                Singleton<T>.sInstance.OnDispose();
                Singleton<T>.sInstance = (T)((object)null);
            }
        }
        
        protected virtual void OnDispose()
        {
        }
    }
}
