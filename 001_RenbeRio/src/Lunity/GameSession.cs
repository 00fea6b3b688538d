/*
 * Keeps a persistent singleton that loads a Lua game and tracks its lifetime. LoadGame first loads
 * the game's asset bundle through BundleLoader, then loads the game scene asynchronously. Load
 * progress is reported to one handler as a single 0–1 value: the bundle covers 0–0.7 and the scene
 * covers 0.7–1. When the scene finishes loading, the session picks up the GameController from
 * LuaActivity. After AddUnloadGameSceneCompletion, the next scene unload cleans up Messenger and
 * Lua and schedules the bundle release 20 seconds later. Assets are cached by name in assetsDict
 * until ClearAssets runs.
 */
using System.Collections;
using System.Collections.Generic;
using RenbeRio;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Lunity
{
    [SLua.CustomLuaClass]
    public class GameSession : MonoBehaviour
    {
        public delegate void LoadGameProgressHandler(float progress);

        static GameSession _instance;
        private static readonly object _locker = new object();

        public bool autoreleaseAssets = false;
        /// <summary>
        /// HelperTimer id of the pending release. Zero means nothing is scheduled.
        /// </summary>
        uint autoreleaseCoroutineTimer = 0;

        Dictionary<string, UnityEngine.Object> _assetsDict;
        LoadGameProgressHandler loadGameProgressHandler;

        public string gameName { get; private set; }
        public string gameSceneName { get; private set; }
        public Scene gameScene { get; private set; }
        public string gameLuaMain { get; private set; }
        public bool bundleLoaded { get; private set; }
        /// <summary>
        /// Created lazily, so Initialize can clear it on a freshly added component.
        /// </summary>
        public Dictionary<string, UnityEngine.Object> assetsDict
        {
            get
            {
                if (_assetsDict == null)
                {
                    _assetsDict = new Dictionary<string, UnityEngine.Object>();
                }
                return _assetsDict;
            }
        }
        public GameController gameController { get; private set; }

        /// <summary>
        /// The first access creates a GameObject with this component. Awake runs during
        /// AddComponent and marks the object DontDestroyOnLoad, and Initialize then resets it.
        /// </summary>
        public static GameSession Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_locker)
                    {
                        _instance = new GameObject("Lunity.GameSession").AddComponent<GameSession>();
                        _instance.Initialize();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Requires an existing instance. The next Instance access builds a new one.
        /// </summary>
        public static void DestroyInstance()
        {
            lock (_locker)
            {
                Destroy(_instance.gameObject);
                _instance = null;
            }
        }

        /// <summary>
        /// Resets the game identity and empties the cache without unloading any bundle.
        /// bundleLoaded is also reset to false.
        /// </summary>
        public void Initialize()
        {
            gameName = null;
            gameSceneName = null;
            gameLuaMain = null;
            ClearAssets(false);
        }

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// On a duplicate name the first asset stays, unless the newcomer is a Sprite. For example,
        /// Texture2D "icon" followed by Sprite "icon" stores the sprite, while the reverse order
        /// keeps the sprite.
        /// </summary>
        public void AddAsset(UnityEngine.Object asset)
        {
            if (assetsDict.ContainsKey(asset.name))
            {
                if (asset.GetType().Name == "Sprite")
                {
                    assetsDict[asset.name] = asset;
                }
            }
            else
            {
                assetsDict.Add(asset.name, asset);
            }
        }

        public void ClearAssets(bool unloadBundle = false)
        {
            assetsDict.Clear();
            if (unloadBundle)
            {
                BundleLoader.UnloadAssetBundle();
            }
            bundleLoaded = false;
        }

        /// <summary>
        /// An unknown name returns null.
        /// </summary>
        public UnityEngine.Object GetAsset(string name)
        {
            UnityEngine.Object asset = null;
            assetsDict.TryGetValue(name, out asset);
            return asset;
        }

        public void LoadGame(string name, string luaMain = "lua_main", string sceneName = "Lunity/LuaGameScene", LoadGameProgressHandler onProgress = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                Debug.Log("GameSession: gameName cannot be empty.");
                return;
            }
            // Without a new handler, any handler left from an unfinished load is reused.
            if (onProgress != null)
            {
                loadGameProgressHandler = onProgress;
            }

            // Cancels the pending bundle release so it cannot unload assets during this load. It
            // also tears down the previous Lua state.
            DisableAutoreleaseAssets();
            Lua.DestoryInstance();

            if (bundleLoaded && name == gameName)//如果已经登录过，并且已经加载过游戏资源
            {
                // This path keeps the earlier luaMain and sceneName, so the new arguments are
                // ignored.
                LoadGameScene();
            }
            else
            {
                gameName = name;
                gameLuaMain = luaMain;
                gameSceneName = sceneName;

                // Unloads the previous game's bundle before loading the new one.
                ClearAssets(true);
                assetsDict.Clear();

                //加载游戏资源
                BundleLoader.LoadBundle((done, progress, e) =>
                {
                    // On error, loading stops after logging. Neither the scene load nor a final
                    // progress call happens.
                    if (e != null)
                    {
                        Debug.LogError(e);
                        return;
                    }

                    if (done)
                    {
                        bundleLoaded = true;
                        LoadGameScene();
                    }
                    else
                    {
                        // Bundle progress fills the first 70%. For example, 0.5 is reported as
                        // 0.35.
                        if (loadGameProgressHandler != null)
                            loadGameProgressHandler(progress * 0.7f);
                    }
                });
            }

        }

        //加载游戏场景
        void LoadGameScene()
        {
            // Subscribes before starting the load so the sceneLoaded callback cannot be missed.
            SceneManager.sceneLoaded += OnLoadGameSceneComplete;
            StartCoroutine(LoadGameSceneCoroutine());

        }

        IEnumerator LoadGameSceneCoroutine()
        {
            var loadGameSceneOperation = SceneManager.LoadSceneAsync(gameSceneName);

            while (true)
            {
                // Async scene progress pauses at 0.9 before activation, so dividing by 0.9 maps it
                // to 0–1. For example, 0.45 becomes 0.5, and 0.9 becomes 1, which ends the loop.
                float p = loadGameSceneOperation.progress / 0.9f;
                if (p < 0.9999f)
                {
                    OnLoadGameSceneProgress(p);
                    yield return null;
                }
                else
                {
                    OnLoadGameSceneProgress(1);
                    break;
                }
            }
        }

        void OnLoadGameSceneProgress(float progress)
        {
            DebugLog.Log("loadScene progress:" + progress);
            if (loadGameProgressHandler != null)
            {
                // Scene progress fills the last 30%. For example, 0.5 is reported as 0.85.
                loadGameProgressHandler(0.7f + progress * 0.3f);
            }
        }

        void OnLoadGameSceneComplete(Scene scene, LoadSceneMode mode)
        {
            DebugLog.Log("OnLoadGameSceneComplete :{0}", scene.name);
            // Unsubscribing here limits the handler to one loaded scene per LoadGameScene call.
            SceneManager.sceneLoaded -= OnLoadGameSceneComplete;
            loadGameProgressHandler = null;

            LuaActivity activity = LuaActivity.GetActivity(); 
            gameController = LuaActivity.GetGameController();
            gameScene = SceneManager.GetActiveScene();
        }

        //添加场景销毁完成事件
        public void AddUnloadGameSceneCompletion()
        {
            DebugLog.Log("AddUnloadGameSceneCompletion :{0}", new System.Diagnostics.StackTrace());
            // Removing before adding means repeated calls leave a single subscription.
            SceneManager.sceneUnloaded -= OnUnloadGameSceneComplete;
            SceneManager.sceneUnloaded += OnUnloadGameSceneComplete;
        }

        /// <summary>
        /// Fires for the first scene unloaded after registration. If any step throws, the exception
        /// is logged and the handler stays subscribed for the next unload.
        /// </summary>
        void OnUnloadGameSceneComplete(Scene scene)
        {
            DebugLog.Log("OnUnloadGameSceneComplete :{0}", scene.name);
            try
            {
                Messenger.Cleanup();
                DebugLog.Log("OnLoadGameSceneComplete ----001");
                gameController = null;

                Lua.DestoryInstance();

                DebugLog.Log("OnLoadGameSceneComplete ----002");
                EnableAutoreleaseAssets();

                DebugLog.Log("OnLoadGameSceneComplete ----003");
                SceneManager.sceneUnloaded -= OnUnloadGameSceneComplete;
            }
            catch (System.Exception e)
            {
                DebugLog.LogException("OnUnloadGameSceneComplete exp", e);
            }

            DebugLog.Log("OnUnloadGameSceneComplete Finish:{0}", scene.name);
        }

        void EnableAutoreleaseAssets()
        {
            DisableAutoreleaseAssets();
            HelperTimer.Kill(autoreleaseCoroutineTimer);
            // Releases the bundle 20 seconds after the scene unload. The timer id is stored so a
            // LoadGame within that window can cancel it.
            autoreleaseCoroutineTimer = HelperTimer.Wait(20, new TimerHandle(ReleaseAssets), "null");
        }

        IEnumerator AutoreleaseAssetsCoroutine()
        {
            DebugLog.Log("AutoreleaseAssetsCoroutine start");
            yield return new WaitForSeconds(20f);
            DebugLog.Log("AutoreleaseAssetsCoroutine after 20s");
            ReleaseAssets();
        }

        void DisableAutoreleaseAssets()
        {
            HelperTimer.Kill(autoreleaseCoroutineTimer);
            autoreleaseCoroutineTimer = 0;
        }

        void ReleaseAssets()
        {
            DebugLog.Log("ReleaseAssets Start");
            // Unloading the bundle also clears bundleLoaded, so the next LoadGame for the same
            // game reloads the bundle.
            ClearAssets(true);
            DisableAutoreleaseAssets();
        }
    }
}
