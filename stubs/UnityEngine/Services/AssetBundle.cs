// Stand-in for the Unity engine: AssetBundle. The stand-in cannot read bundle files: loading one says so and gives null.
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

        public Object LoadAsset(string name)
        {
            return null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return null;
        }

        public AssetBundleRequest LoadAllAssetsAsync()
        {
            AssetBundleRequest request = new AssetBundleRequest();
            request.Finish();
            return request;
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
        public Object[] allAssets
        {
            get { return new Object[0]; }
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName)
        {
            return new string[0];
        }
    }
}
