// Stand-in for the Unity engine: UnityEngine.SceneManagement. Scenes are names; loading one clears the old scene's objects
// and lets the host build the new one (EngineLoop.BuildScene), at the start of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        private readonly string m_Name;
        private readonly int m_Handle;

        internal Scene(string name, int handle)
        {
            m_Name = name;
            m_Handle = handle;
        }

        public string name
        {
            get { return m_Name; }
        }

        public int handle
        {
            get { return m_Handle; }
        }

        public int buildIndex
        {
            get { return -1; }
        }

        public bool isLoaded
        {
            get { return m_Name != null; }
        }

        public string path
        {
            get { return m_Name == null ? null : "Assets/Scenes/" + m_Name + ".unity"; }
        }

        public bool IsValid()
        {
            return m_Name != null;
        }

        public GameObject[] GetRootGameObjects()
        {
            return Lifecycle.SceneRoots().ToArray();
        }

        public static bool operator ==(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle == rhs.m_Handle;
        }

        public static bool operator !=(Scene lhs, Scene rhs)
        {
            return lhs.m_Handle != rhs.m_Handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && ((Scene)other).m_Handle == m_Handle;
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }

    public static class SceneManager
    {
        private class PendingLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }

        private static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        private static Scene s_Active = new Scene(string.Empty, 0);
        private static int s_NextHandle = 1;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount
        {
            get { return 1; }
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid())
            {
                return false;
            }
            Scene old = s_Active;
            s_Active = scene;
            UnityAction<Scene, Scene> changed = activeSceneChanged;
            if (changed != null)
            {
                changed(old, scene);
            }
            return true;
        }

        public static Scene GetSceneByName(string name)
        {
            return s_Active.name == name ? s_Active : new Scene();
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_Pending.Add(new PendingLoad { Name = sceneName, Mode = mode });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        // The load is ready at once (progress 0.9) and happens in the first frame that allows activation.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Progress = 0.9f;
            s_Pending.Add(new PendingLoad { Name = sceneName, Mode = mode, Operation = op });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_Active = new Scene(string.Empty, 0);
        }

        // Loads asked for before this frame; a load asked for while a scene is built waits for the next frame.
        internal static void ProcessPendingLoads()
        {
            int count = s_Pending.Count;
            for (int i = 0; i < count && s_Pending.Count > 0; i++)
            {
                PendingLoad load = s_Pending[0];
                if (load.Operation != null && !load.Operation.allowSceneActivation)
                {
                    return;
                }
                s_Pending.RemoveAt(0);
                Load(load.Name, load.Mode);
                if (load.Operation != null)
                {
                    load.Operation.Finish();
                }
            }
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            Scene old = s_Active;
            Scene scene = new Scene(sceneName, s_NextHandle++);
            if (mode == LoadSceneMode.Single)
            {
                Lifecycle.UnloadSceneObjects();
                UnityAction<Scene> unloaded = sceneUnloaded;
                if (unloaded != null && old.IsValid())
                {
                    unloaded(old);
                }
                s_Active = scene;
                Time.LevelLoaded();
                UnityAction<Scene, Scene> changed = activeSceneChanged;
                if (changed != null)
                {
                    changed(old, scene);
                }
            }
            EngineLoop.RaiseBuildScene(sceneName);
            UnityAction<Scene, LoadSceneMode> loaded = sceneLoaded;
            if (loaded != null)
            {
                loaded(scene, mode);
            }
        }
    }
}
