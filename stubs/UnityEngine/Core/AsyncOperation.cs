// Stand-in for the Unity engine: AsyncOperation, the progress of a load a coroutine can wait on.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private float m_Progress;
        private bool m_IsDone;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_Progress; }
        }

        public bool allowSceneActivation { get; set; } = true;

        // Ready to activate: what a scene load reports while activation is held.
        internal void Ready()
        {
            m_Progress = 0.9f;
        }

        internal void Finish()
        {
            m_Progress = 1f;
            m_IsDone = true;
        }
    }
}
