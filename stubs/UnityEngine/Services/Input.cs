// Stand-in for the Unity engine: UnityEngine.Input. Nothing is pressed or touched unless a test presses it through EngineLoop.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Key and mouse state changes only through presses the host queues, and touchCount is always
    /// 0, while Unity reads the device's real input.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        private int m_FingerId;
        private Vector2 m_Position;
        private TouchPhase m_Phase;

        public int fingerId
        {
            get { return m_FingerId; }
            set { m_FingerId = value; }
        }

        public Vector2 position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public TouchPhase phase
        {
            get { return m_Phase; }
            set { m_Phase = value; }
        }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Queued = new HashSet<KeyCode>();

        internal static Vector3 s_MousePosition;

        internal static void Press(KeyCode key)
        {
            s_Queued.Add(key);
        }

        // A pressed key goes down in the next frame and up in the frame after.
        internal static void BeginFrame()
        {
            s_Up.Clear();
            foreach (KeyCode key in s_Down)
            {
                s_Up.Add(key);
                s_Held.Remove(key);
            }
            s_Down.Clear();
            foreach (KeyCode key in s_Queued)
            {
                s_Down.Add(key);
                s_Held.Add(key);
            }
            s_Queued.Clear();
        }

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new UnityException("Index out of bounds.");
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_Up.Contains(key);
        }

        /// <summary>
        /// This is true only in the frame a press goes down, because the key leaves s_Held on the
        /// next frame; in Unity it stays true for as long as the button is held.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return s_Held.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_Down.Contains(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_Up.Contains(KeyCode.Mouse0 + button);
        }
    }
}
