// Stand-in for the Unity engine: AssetBundle. The stand-in cannot read bundle files: loading one says so and gives null.
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private AssetBundle()
        {
        }

        public static AssetBundle LoadFromFile(string path)
        {
            Debug.LogWarning("AssetBundle.LoadFromFile: the engine stand-in loads no asset bundles (" + path + ")");
            return null;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.m_Bundle = LoadFromFile(path);
            request.Finish();
            return request;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            Debug.LogWarning("AssetBundle.LoadFromMemory: the engine stand-in loads no asset bundles");
            return null;
        }

        public Object LoadAsset(string name)
        {
            return null;
        }

        public Object LoadAsset(string name, Type type)
        {
            return null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return null;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.Finish();
            return request;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.Finish();
            return request;
        }

        public Object[] LoadAllAssets()
        {
            return new Object[0];
        }

        public string[] GetAllAssetNames()
        {
            return new string[0];
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;

        public AssetBundle assetBundle
        {
            get { return m_Bundle; }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object[] m_Assets = new Object[0];

        public Object asset
        {
            get { return m_Assets.Length > 0 ? m_Assets[0] : null; }
        }

        public Object[] allAssets
        {
            get { return m_Assets; }
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles()
        {
            return new string[0];
        }

        public string[] GetAllDependencies(string assetBundleName)
        {
            return new string[0];
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            return new string[0];
        }
    }
}
