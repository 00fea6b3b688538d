// Stand-in for the Unity engine: UnityEngine.Application, the player's platform, folders, log callbacks and quit.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback s_RegisteredCallback;
        [ThreadStatic]
        private static bool s_InLog;

        public static event LogCallback logMessageReceived;

        // Old API: one handler, replaced by the next registration.
        public static void RegisterLogCallback(LogCallback handler)
        {
            s_RegisteredCallback = handler;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (s_InLog)
            {
                return;
            }
            s_InLog = true;
            try
            {
                LogCallback registered = s_RegisteredCallback;
                if (registered != null)
                {
                    registered(condition, stackTrace, type);
                }
                LogCallback received = logMessageReceived;
                if (received != null)
                {
                    received(condition, stackTrace, type);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception in a log callback: " + e);
            }
            finally
            {
                s_InLog = false;
            }
        }

        public static RuntimePlatform platform
        {
            get { return EngineLoop.Platform; }
        }

        public static bool isEditor
        {
            get { return EngineLoop.Platform == RuntimePlatform.WindowsEditor || EngineLoop.Platform == RuntimePlatform.OSXEditor; }
        }

        public static bool isWebPlayer
        {
            get { return false; }
        }

        /// <summary>
        /// This is always true, where Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying
        {
            get { return true; }
        }

        public static NetworkReachability internetReachability
        {
            get { return EngineLoop.InternetReachability; }
        }

        public static string dataPath
        {
            get { return EngineLoop.DataPath; }
        }

        public static string persistentDataPath
        {
            get { return EngineLoop.PersistentDataPath; }
        }

        public static string streamingAssetsPath
        {
            get { return EngineLoop.StreamingAssetsPath; }
        }

        public static string temporaryCachePath
        {
            get { return EngineLoop.TemporaryCachePath; }
        }

        public static string version
        {
            get { return EngineLoop.Version; }
        }

        public static string identifier
        {
            get { return EngineLoop.Identifier; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string loadedLevelName
        {
            get { return SceneManagement.SceneManager.GetActiveScene().name; }
        }

        public static void Quit()
        {
            EngineLoop.RequestQuit();
        }

        /// <summary>
        /// Nothing is opened. The address is logged and added to EngineLoop.OpenedUrls instead.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
            EngineLoop.OpenedUrls.Add(url);
        }

        // There is no page to call into outside a browser player.
        public static void ExternalCall(string functionName, params object[] args)
        {
        }
    }
}
