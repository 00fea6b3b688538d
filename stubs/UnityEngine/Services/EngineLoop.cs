// Stand-in for the Unity engine: the host's handle on the stand-in. Unity's player loop runs frames by itself;
// here the host calls Tick once a frame and sets what the player would read from its build and device.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static string s_DataPath;
        private static string s_PersistentDataPath;
        private static string s_StreamingAssetsPath;
        private static string s_TemporaryCachePath;
        private static string s_ResourcesPath;

        internal static bool s_InEndOfFrame;

        // ---- settings ----

        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.WindowsPlayer;

        public static NetworkReachability InternetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string Version { get; set; } = "1.0";

        public static string Identifier { get; set; } = string.Empty;

        public static int ScreenWidth { get; set; } = 1280;

        public static int ScreenHeight { get; set; } = 720;

        public static string DeviceModel { get; set; } = "PC";

        public static string DeviceUniqueIdentifier { get; set; }

        // The folder Application.dataPath names (default: <current dir>/Data).
        public static string DataPath
        {
            get { return Folder(ref s_DataPath, Path.Combine(Directory.GetCurrentDirectory(), "Data")); }
            set { s_DataPath = value; }
        }

        // The folder Application.persistentDataPath names; PlayerPrefs are kept in it.
        public static string PersistentDataPath
        {
            get { return Folder(ref s_PersistentDataPath, Path.Combine(Path.Combine(Path.GetTempPath(), "UnityStandIn"), "persistent")); }
            set
            {
                s_PersistentDataPath = value;
                PlayerPrefs.Reload();
            }
        }

        public static string StreamingAssetsPath
        {
            get { return Folder(ref s_StreamingAssetsPath, Path.Combine(DataPath, "StreamingAssets")); }
            set { s_StreamingAssetsPath = value; }
        }

        public static string TemporaryCachePath
        {
            get { return Folder(ref s_TemporaryCachePath, Path.Combine(Path.Combine(Path.GetTempPath(), "UnityStandIn"), "cache")); }
            set { s_TemporaryCachePath = value; }
        }

        // The folder Resources.Load reads from ("Config/InfoConfig" -> <ResourcesPath>/Config/InfoConfig.txt).
        public static string ResourcesPath
        {
            get { return s_ResourcesPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Resources"); }
            set { s_ResourcesPath = value; }
        }

        private static string Folder(ref string field, string fallback)
        {
            if (field == null)
            {
                field = fallback;
            }
            if (!Directory.Exists(field))
            {
                Directory.CreateDirectory(field);
            }
            return field;
        }

        // Raised while a scene loads, after the old scene's objects are gone and the scene is active,
        // before SceneManager.sceneLoaded: the host makes the scene's objects here.
        public static event Action<string> BuildScene;

        internal static void RaiseBuildScene(string sceneName)
        {
            Action<string> handler = BuildScene;
            if (handler != null)
            {
                handler(sceneName);
            }
        }

        // Set by Application.Quit; the host stops ticking.
        public static bool QuitRequested { get; private set; }

        // URLs handed to Application.OpenURL.
        public static readonly List<string> OpenedUrls = new List<string>();

        internal static void RequestQuit()
        {
            if (QuitRequested)
            {
                return;
            }
            QuitRequested = true;
            Lifecycle.RunApplicationMessage("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // Sends OnApplicationPause(paused) to every behaviour, as a device does when the app goes to the background.
        public static void Pause(bool paused)
        {
            Lifecycle.RunApplicationMessage("OnApplicationPause", paused);
        }

        // ---- the frame ----

        // Runs one frame: pending scene loads, Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnGUI,
        // end-of-frame coroutines, then the destroys that are due.
        public static void Tick(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            Input.BeginFrame();
            SceneManagement.SceneManager.ProcessPendingLoads();
            Lifecycle.RunStarts();
            Lifecycle.RunMessage("FixedUpdate");
            Lifecycle.RunMessage("Update");
            Lifecycle.RunInvokes();
            Lifecycle.RunCoroutines(false);
            Lifecycle.RunMessage("LateUpdate");
            Canvas.UpdateCanvases();
            Lifecycle.RunMessage("OnGUI");
            s_InEndOfFrame = true;
            try
            {
                Lifecycle.RunCoroutines(true);
            }
            finally
            {
                s_InEndOfFrame = false;
            }
            Lifecycle.RunDestroyQueue();
        }

        // Ticks frames of the given length until the condition holds or the time (in seconds of real time) runs out.
        public static bool TickUntil(Func<bool> condition, float deltaTime, float timeoutSeconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end || QuitRequested)
                {
                    return condition();
                }
                Tick(deltaTime);
                System.Threading.Thread.Sleep((int)(deltaTime * 1000f));
            }
            return true;
        }

        // Ends the run: every object in the scene goes (DontDestroyOnLoad ones too, with OnDisable and OnDestroy),
        // pending scene loads, coroutines, invokes and destroys are dropped and the quit request is cleared,
        // so a host or a test can start the program again in the same process.
        public static void Reset()
        {
            Lifecycle.DestroyAll();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
            QuitRequested = false;
            OpenedUrls.Clear();
        }

        // ---- input for tests ----

        // Makes the key count as pressed in the next frame (GetKeyDown, GetKey) and released in the frame after (GetKeyUp).
        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        public static void PressMouseButton(int button, Vector3 position)
        {
            Input.s_MousePosition = position;
            Input.Press(KeyCode.Mouse0 + button);
        }
    }
}
