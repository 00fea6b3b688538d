/*
 * Gives each derived type one lazily built instance, made under a lock checked twice, and runs its
 * OnCreate once.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 单例基类，首次访问 Instance 时创建并调用 OnCreate
    /// </summary>
    public class BaseSingleton<T> where T : BaseSingleton<T>, new()
    {
        private static T mInstance;
        private static readonly object mLock = new object();

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mLock)
                    {
                        if (mInstance == null)
                        {
                            T instance = new T();
                            // Assigned before OnCreate so that an OnCreate reaching Instance on
                            // the same thread gets this object and does not build another; the
                            // lock is reentrant.
                            mInstance = instance;
                            instance.OnCreate();
                        }
                    }
                }
                return mInstance;
            }
        }

        protected virtual void OnCreate()
        {
        }
    }
}
