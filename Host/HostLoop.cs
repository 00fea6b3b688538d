using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BuryingPoint.Network;
using Eldeto.Common;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// The engine's part of a run: settings before any game code, the "Launch" scene with the Launcher,
    /// the skeleton of each lobby scene the game loads, and the frames.
    /// </summary>
    public sealed class HostLoop
    {
        private readonly HostSettings mSettings;
        private readonly TextWriter mOutput;
        private readonly HashSet<string> mShownViews = new HashSet<string>();
        private volatile bool mStopRequested;
        private AnalyticsListener mAnalytics;

        public HostLoop(HostSettings settings, TextWriter output)
        {
            mSettings = settings;
            mOutput = output;
            // The engine's settings come before any game code runs (Mono may build a game class's
            // statics, the saved prefs read with them, when it compiles a method that uses them).
            EngineLoop.Platform = RuntimePlatform.WindowsPlayer;
            EngineLoop.InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            EngineLoop.DataPath = mSettings.DataPath;
            EngineLoop.StreamingAssetsPath = Path.Combine(mSettings.DataPath, "StreamingAssets");
            EngineLoop.TemporaryCachePath = Path.Combine(mSettings.DataPath, "Temp");
            EngineLoop.PersistentDataPath = mSettings.PersistentDataPath;
            EngineLoop.ResourcesPath = mSettings.ResourcesPath;
        }

        public string CurrentScene
        {
            get { return SceneManager.GetActiveScene().name; }
        }

        /// <summary>
        /// The Hall scene is active and its Panel_Hall view is showing.
        /// </summary>
        public bool HallIsUp
        {
            get { return CurrentScene == "Hall" && PanelIsShowing("Panel_Hall"); }
        }

        /// <summary>
        /// A view is showing when its panel object is active under the canvas' panel root.
        /// </summary>
        public static bool PanelIsShowing(string panelName)
        {
            return GameObject.Find(LobbyScene.PanelRootPath + "/" + panelName) != null;
        }

        /// <summary>
        /// The game list the hall builds its game slots from, in the hall's order, as "name (game id)".
        /// </summary>
        public static List<string> HallGames()
        {
            List<GameNode> nodes = SCMGameList.Singleton.GetServers();
            nodes.Sort((a, b) => a.byOrderID.CompareTo(b.byOrderID));
            return nodes.ConvertAll(node => string.Format("{0} ({1})", node.GameCName, node.gameID));
        }

        /// <summary>
        /// Applies the game's settings, then asks for the "Launch" scene; the first frame builds it.
        /// </summary>
        public void Start()
        {
            VersionSetting versionSetting = ScriptableObject.CreateInstance<VersionSetting>();
            versionSetting.UrlPrefix = mSettings.UrlPrefix;
            VersionManager.mVersionSetter = versionSetting;
            // The phone's folder for a downloaded app package (/sdcard/...) is one under the persistent folder here.
            RenbeRio.Helper.HelperFile.Path_apk = Path.Combine(mSettings.PersistentDataPath, "apk") + "/";

            GameConfig.Instance.MainSvrIp = mSettings.ServerIp;
            GameConfig.Instance.MainSvrPort = mSettings.ServerPort;
            GameConfig.Instance.ProxySvrIp = mSettings.ProxyIp;
            GameConfig.Instance.ProxySvrPort = mSettings.ProxyPort;
            GameConfig.Instance.RegisterSvrIp = mSettings.ServerIp;
            GameConfig.Instance.RegisterSvrPort = mSettings.ServerPort;

            if (mSettings.SavedAccount != null)
            {
                LoginModel.Singleton.AddAccountInfo(EM_LoginAccountType.Name, DateTime.Now.Ticks, mSettings.SavedAccount, mSettings.SavedPassword);
                PlayerPrefs.Save();
            }

            mAnalytics = new AnalyticsListener();
            SocketManager.Instance.Connect("127.0.0.1", mAnalytics.Port);

            EngineLoop.BuildScene -= BuildScene;
            EngineLoop.BuildScene += BuildScene;
            SceneManager.LoadScene("Launch");
        }

        /// <summary>
        /// Runs frames until the condition holds, Stop is called, the game quits or the time is up.
        /// </summary>
        public bool RunUntil(Func<bool> condition, double timeoutSeconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!mStopRequested && !EngineLoop.QuitRequested && DateTime.UtcNow < end)
            {
                float frameSeconds = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 50);
                EngineLoop.Tick(frameSeconds);
                ReportViews();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep((int)(frameSeconds * 1000f));
            }
            return condition();
        }

        public void Stop()
        {
            mStopRequested = true;
        }

        /// <summary>
        /// What the player does when it closes: OnApplicationQuit, then every object goes (OnDisable, OnDestroy).
        /// </summary>
        public void Shutdown()
        {
            Application.Quit();
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            {
                if (go != null && go.transform.parent == null)
                {
                    Object.DestroyImmediate(go);
                }
            }
            if (mAnalytics != null)
            {
                mOutput.WriteLine("[host] analytics: {0} bytes", mAnalytics.Received);
                mAnalytics.Dispose();
            }
        }

        // Prints each view as it comes up under the panel root.
        private void ReportViews()
        {
            HashSet<string> showing = new HashSet<string>();
            GameObject root = GameObject.Find(LobbyScene.PanelRootPath);
            if (root != null)
            {
                foreach (Transform child in root.transform)
                {
                    if (child.gameObject.activeSelf && showing.Add(child.name) && !mShownViews.Contains(child.name))
                    {
                        mOutput.WriteLine("[host] view: " + child.name);
                    }
                }
            }
            mShownViews.Clear();
            mShownViews.UnionWith(showing);
        }

        private void BuildScene(string sceneName)
        {
            mOutput.WriteLine("[host] scene: " + sceneName);
            BlankArt.Fill();
            if (sceneName == "Launch")
            {
                new GameObject("Launcher").AddComponent<Launcher>();
            }
            else if (LobbyScene.IsLobbyScene(sceneName))
            {
                LobbyScene.Build();
            }
            else if (SubGameScene.IsSubGameScene(sceneName))
            {
                SubGameScene.Build();
            }
        }
    }
}
