// Stand-in for the Unity engine: Resources, reading text assets from a Resources folder on disk (EngineLoop.ResourcesPath).
// A prefab that is not there comes back as a blank placeholder GameObject; anything else that is missing is null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] s_TextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".lua" };
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        internal static void Reset()
        {
            s_Loaded.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (systemTypeInstance == null)
            {
                systemTypeInstance = typeof(Object);
            }
            path = path.Replace('\\', '/').TrimStart('/');
            Object cached;
            if (s_Loaded.TryGetValue(path, out cached) && !Object.IsNull(cached) && systemTypeInstance.IsInstanceOfType(cached))
            {
                return cached;
            }
            Object asset = null;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = FindTextFile(path);
                if (file != null)
                {
                    asset = new TextAsset(File.ReadAllBytes(file));
                }
            }
            if (asset == null && IsPrefabRequest(path, systemTypeInstance))
            {
                // A missing prefab gives this blank placeholder, unlike Unity, where
                // Resources.Load returns null.
                asset = MakePlaceholder(path);
            }
            if (asset == null)
            {
                return null;
            }
            asset.name = Path.GetFileName(path);
            s_Loaded[path] = asset;
            return asset;
        }

        private static string FindTextFile(string path)
        {
            string basePath = Path.Combine(EngineLoop.ResourcesPath, path.Replace('/', Path.DirectorySeparatorChar));
            foreach (string ext in s_TextExtensions)
            {
                if (File.Exists(basePath + ext))
                {
                    return basePath + ext;
                }
            }
            return File.Exists(basePath) ? basePath : null;
        }

        private static bool IsPrefabRequest(string path, Type type)
        {
            if (type == typeof(GameObject))
            {
                return true;
            }
            if (type != typeof(Object))
            {
                return false;
            }
            string lower = path.ToLowerInvariant();
            return lower.Contains("prefab") || lower.Contains("prefeb");
        }

        private static GameObject MakePlaceholder(string path)
        {
            GameObject go = new GameObject(Path.GetFileName(path), true);
            go.m_IsAsset = true;
            go.m_IsPlaceholder = true;
            return go;
        }

        public static ResourceRequest LoadAsync(string path)
        {
            // The load runs at once, so the request is already done when it is returned, unlike
            // Unity, where it finishes on a later frame.
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path, typeof(Object));
            request.Finish();
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is freed here; the operation is simply returned already finished.
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (Object.IsNull(assetToUnload) || assetToUnload is GameObject || assetToUnload is Component)
            {
                // A GameObject or Component is ignored silently here, where Unity logs an error.
                return;
            }
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_Loaded))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    s_Loaded.Remove(pair.Key);
                }
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset
        {
            get { return m_Asset; }
        }
    }
}
