// Stand-in for the Unity engine: UnityEngine.MonoBehaviour, a scripted behaviour with coroutines and calls by name.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnableSent;

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Lifecycle.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Lifecycle.FindMethod(GetType(), methodName, 0);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            return Lifecycle.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Lifecycle.StopCoroutines(this, c => c == routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Lifecycle.StopCoroutines(this, c => c.m_Root == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Lifecycle.StopCoroutines(this, c => c.m_MethodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Lifecycle.StopCoroutines(this, c => true);
        }

        // ---- calls by name ----

        public void Invoke(string methodName, float time)
        {
            Lifecycle.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // This stub passes any repeatRate on unchecked, including zero or a negative one;
            // Unity throws an exception for a repeat rate that is not above a small positive
            // minimum.
            Lifecycle.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Lifecycle.CancelInvoke(this, null);
        }
    }
}
