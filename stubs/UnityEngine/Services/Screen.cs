// Stand-in for the Unity engine: UnityEngine.Screen, the window the host declares (EngineLoop.ScreenWidth/Height).
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
        Landscape = 3,
        AutoRotation = 5
    }

    public static class Screen
    {
        public static int width
        {
            get { return EngineLoop.ScreenWidth; }
        }

        public static int height
        {
            get { return EngineLoop.ScreenHeight; }
        }

        /// <summary>
        /// Only stored; setting it rotates nothing, unlike Unity.
        /// </summary>
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static bool autorotateToPortrait { get; set; }

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static bool autorotateToLandscapeLeft { get; set; } = true;

        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static int sleepTimeout { get; set; } = -2;
    }
}
