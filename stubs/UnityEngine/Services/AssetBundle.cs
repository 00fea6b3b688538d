// Stand-in for the Unity engine: AssetBundle. The stand-in reads no Unity bundle files; a bundle in its own layout, a zip
// archive of files, loads each file as a TextAsset named after the file without its extension. Other files say so and give null.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly List<Object> m_Assets = new List<Object>();

        private AssetBundle()
        {
        }

        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                AssetBundle bundle = new AssetBundle();
                using (ZipArchive archive = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        if (entry.Name.Length == 0)
                        {
                            continue;
                        }
                        MemoryStream bytes = new MemoryStream();
                        using (Stream stream = entry.Open())
                        {
                            stream.CopyTo(bytes);
                        }
                        TextAsset asset = new TextAsset(bytes.ToArray());
                        asset.name = Path.GetFileNameWithoutExtension(entry.Name);
                        bundle.m_Assets.Add(asset);
                    }
                }
                return bundle;
            }
            catch (IOException)
            {
            }
            catch (InvalidDataException)
            {
            }
            Debug.LogWarning("AssetBundle.LoadFromFile: the engine stand-in loads no asset bundle from " + path);
            return null;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.m_Bundle = LoadFromFile(path);
            request.Finish();
            return request;
        }

        /// <summary>
        /// This always gives null, even for a name among the bundle's loaded assets, where Unity
        /// finds the asset by name.
        /// </summary>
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
            request.m_Assets = m_Assets.ToArray();
            request.Finish();
            return request;
        }

        /// <summary>
        /// The argument is ignored, and loaded TextAssets are not destroyed even when it is true.
        /// </summary>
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

        public Object[] allAssets
        {
            get { return m_Assets; }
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
