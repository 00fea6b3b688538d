// Stand-in for the Unity engine: UnityEngine.SceneManagement. Scenes are names; loading one clears the old scene's objects
// and lets the host build the new one (EngineLoop.BuildScene), at the start of the next frame.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        private readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name
        {
            get { return m_Name; }
        }
    }

    public static class SceneManager
    {
        private class PendingLoad
        {
            public string Name;
            public AsyncOperation Operation;
        }

        private static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        private static Scene s_Active = new Scene(string.Empty);

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static void LoadScene(string sceneName)
        {
            s_Pending.Add(new PendingLoad { Name = sceneName });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        // The load is ready at once (progress 0.9) and happens in the first frame that allows activation.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.Ready();
            s_Pending.Add(new PendingLoad { Name = sceneName, Operation = op });
            return op;
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_Active = new Scene(string.Empty);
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
                Load(load.Name);
                if (load.Operation != null)
                {
                    load.Operation.Finish();
                }
            }
        }

        private static void Load(string sceneName)
        {
            Scene old = s_Active;
            Lifecycle.UnloadSceneObjects();
            UnityAction<Scene> unloaded = sceneUnloaded;
            if (unloaded != null && !string.IsNullOrEmpty(old.name))
            {
                unloaded(old);
            }
            s_Active = new Scene(sceneName);
            EngineLoop.RaiseBuildScene(sceneName);
            UnityAction<Scene, LoadSceneMode> loaded = sceneLoaded;
            if (loaded != null)
            {
                loaded(s_Active, LoadSceneMode.Single);
            }
        }
    }
}
