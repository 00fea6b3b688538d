// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;

        // What the coroutine waits for.
        internal int m_ResumeFrame;
        internal bool m_WaitEndOfFrame;
        internal int m_StartFrame;
        internal float m_WaitUntilTime = -1f;
        internal Coroutine m_WaitCoroutine;
        internal AsyncOperation m_WaitAsync;

        internal Coroutine()
        {
        }

        internal bool IsReady(bool endOfFramePhase)
        {
            if (m_Done || m_WaitEndOfFrame != endOfFramePhase)
            {
                return false;
            }
            if (m_WaitCoroutine != null)
            {
                return m_WaitCoroutine.m_Done;
            }
            if (m_WaitAsync != null)
            {
                return m_WaitAsync.isDone;
            }
            if (m_WaitUntilTime >= 0f)
            {
                return Time.frameCount > m_StartFrame && Time.time >= m_WaitUntilTime;
            }
            return Time.frameCount >= m_ResumeFrame;
        }

        // Runs the coroutine until its next yield.
        internal void Step()
        {
            m_WaitEndOfFrame = false;
            m_WaitUntilTime = -1f;
            m_WaitCoroutine = null;
            m_WaitAsync = null;
            while (true)
            {
                if (m_Done || m_Stack.Count == 0)
                {
                    m_Done = true;
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_StartFrame = Time.frameCount;
                m_ResumeFrame = Time.frameCount + 1;
                if (current is WaitForEndOfFrame)
                {
                    m_WaitEndOfFrame = true;
                    m_ResumeFrame = EngineLoop.s_InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
                }
                else if (current is WaitForSeconds)
                {
                    m_WaitUntilTime = Time.time + ((WaitForSeconds)current).m_Seconds;
                }
                else if (current is Coroutine)
                {
                    m_WaitCoroutine = (Coroutine)current;
                }
                else if (current is AsyncOperation)
                {
                    m_WaitAsync = (AsyncOperation)current;
                }
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }
}
