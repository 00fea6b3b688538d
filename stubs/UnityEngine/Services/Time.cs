// Stand-in for the Unity engine: UnityEngine.Time, advanced by EngineLoop.Tick.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_TimeScale = 1f;

        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static int frameCount { get; private set; }

        // Scales deltaTime and the advance of time; 0 stops them.
        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt < 0f ? 0f : dt;
            deltaTime = (dt < 0f ? 0f : dt) * s_TimeScale;
            time += deltaTime;
        }
    }
}
