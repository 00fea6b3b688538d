/*
 * Loads and caches Unity assets, trying AssetBundle files under Application.persistentDataPath
 * before falling back to Resources. Each bundle lookup builds a key from a prefix, the path and
 * the name, lowercases it and turns "/" into "__". It then loads the platform manifest bundle,
 * each dependency listed for that key and finally the main bundle, and keeps all of them in
 * BundleAssets so later calls reuse them. Assets taken out of bundles are cached by kind (sprite,
 * sound, prefab). Resources hits go into ResourceAssets, wrapped with a counter that rises on each
 * cache hit. Coroutine variants repeat these steps, and the Clear and UnLoad methods empty the
 * caches and release objects.
 */
using UnityEngine;
using static Lunity.API;
using RenbeRio;
using System.IO;
using RenbeRio.Helper;
using System;
using System.Text;
using Eldeto.Common;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

/// <summary>
/// Singleton wrapper; OnCreate and OnDispose are empty, so all state lives in the five dictionaries
/// below and persists until one of the Clear or UnLoad methods empties them.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{

    #region 变量
    //资源都从这些位置上取:
    //1.ResourceAssets从硬盘上的资源 
    //2.SoundBundles  音频AssetBundle包
    //3.SpriteBundles 图片AssetBundle包
    //4.PrefabBundles 预设AssetBundle包
    //5.BundleAssets  从压缩包上加载资源
    private Dictionary<string, ObjectRef<UnityEngine.Object>> ResourceAssets = new Dictionary<string, ObjectRef<UnityEngine.Object>>();
    /// <summary>
    /// Keyed by the bare clip name given to LoadAudio, with no bundle or folder prefix. Two clips
    /// with the same name in different bundles therefore share one entry, and the first one cached
    /// wins.
    /// </summary>
    private Dictionary<string, AudioClip> SoundBundleAssets = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Keys are "AtlasImages/abName/name" for atlas sprites and "RawImages/name" for single-image
    /// bundles, so the two sources never collide.
    /// </summary>
    private Dictionary<string, Sprite> SpriteBundleAssets = new Dictionary<string, Sprite>();
    /// <summary>
    /// Keys are "Prefabs/abName/name". The same string doubles as the Resources fallback path in
    /// LoadPrefabFromPrefabAtlas.
    /// </summary>
    private Dictionary<string, GameObject> PrefabBundleAssets = new Dictionary<string, GameObject>();
    /// <summary>
    /// Holds the manifest bundle under "platform/platform", dependencies under their manifest name
    /// with HelperFile.AssetSuffix removed, and main bundles under the lowercased "__" key. An
    /// AssetBundle file can only be loaded once at a time in Unity, so this cache is what stops a
    /// second LoadFromFile on the same file.
    /// </summary>
    private Dictionary<string, ObjectRef<AssetBundle>> BundleAssets = new Dictionary<string, ObjectRef<AssetBundle>>();
    #endregion
    public ResourceManager()
    {

    }

    protected override void OnCreate()
    {

    }    

    protected override void OnDispose()
    {

    }
    #region 删除缓存

    /// <summary>
    /// Afterwards, every bundle, including the manifest, is reloaded from disk on the next request.
    /// </summary>
    public void ClearBundleAssetsCache()
    {
        foreach (var data in this.BundleAssets)
        {
            // Unload(true) also destroys every asset already loaded from these bundles, so the
            // sprite, sound and prefab caches that point at them are emptied with it.
            data.Value.obj.Unload(true);
        }
        this.BundleAssets.Clear();
        this.SoundBundleAssets.Clear();
        this.SpriteBundleAssets.Clear();
        this.PrefabBundleAssets.Clear();
    }

    /// <summary>
    /// Only forgets the cached references; nothing is unloaded, so the objects stay in memory until
    /// something like Resources.UnloadUnusedAssets runs.
    /// </summary>
    public void ClearResourceAssetsCache()
    {
        this.ResourceAssets.Clear();
    }

    /// <summary>
    /// Returns the bundle itself, never an asset inside it. The cache check uses only the "hall@"
    /// key form, so a bundle stored under the "hall." form is found through LoadFromAssetBundle
    /// with isABAtlas true, which returns the cached bundle.
    /// </summary>
    public AssetBundle GetAssetBundle(string name, string path)
    {
        ObjectRef<AssetBundle> tempAB = null;
        string fullName = StringUtils.Contact("hall@", path, name);
        fullName = fullName.Replace("/", "__").ToLower();
        if(this.BundleAssets.TryGetValue(fullName, out tempAB))
        {
            return tempAB.obj;
        }
        // The "as" cast yields null when no bundle file exists under either prefix.
        return this.LoadFromAssetBundle(name, path, true) as AssetBundle;
    }
    #endregion
    public int GetResourceAssetsCount()
    {
        return ResourceAssets.Count;
    }

    #region 加载预设
    /// <summary>
    /// Shortcut for a prefab under the Resources folder "Prefabs/" with no bundle name, which goes
    /// through Load and not the atlas path.
    /// </summary>
    public GameObject LoadPrefab(string name)
    {
        return this.LoadPrefab(name, "Prefabs/", string.Empty);
    }
    #endregion
    #region 是否能加载预设资源
    /// <summary>
    /// Returns false as soon as the prefab can be found and true otherwise, and it caches what it
    /// loads along the way. With an abName, a successfully loaded bundle is enough to return false;
    /// the prefab itself is not looked up inside that bundle.
    /// </summary>
    public bool PrefabIsNull(string name, string path, string abName = "")
    {
        if (string.IsNullOrEmpty(name))
        {
            return true;
        }
        // Same key format as LoadPrefabFromPrefabAtlas, so a prefab already cached there is seen
        // here. The path parameter is not part of this key.
        string fullName = "Prefabs/" + abName + "/" + name;
        if (!string.IsNullOrEmpty(abName))
        {
            GameObject tempGo = null;
            this.PrefabBundleAssets.TryGetValue(fullName, out tempGo);
            if (tempGo != null)
            {
                return false;
            }
            var tempobj = this.LoadFromAssetBundle(abName, "Prefabs/", true);
            if(tempobj != null)
            {
                return false;
            }
        }
        // From here fullName uses the caller's path, e.g. path "UI/" and name "Panel" give
        // "UI/Panel", unlike the "Prefabs/" key above.
        fullName = path + name;
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            return false;
        }
        UnityEngine.Object oobj = Resources.Load(fullName);
        if (oobj != null)
        {
            // Cached with refCount 0 so a following LoadPrefab or Load call finds it without
            // another Resources.Load.
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(oobj));
            return false;
        }
        return true;
    }
    #endregion

    #region 从合图中加载预设
    /// <summary>
    /// Lookup order is the prefab cache, then the named bundle (loaded as a whole via isABAtlas),
    /// then ResourceAssets, then Resources at "Prefabs/abName/prefabName". The font is applied only
    /// on a first load, never on a cache hit, because the cached object has already been changed.
    /// </summary>
    public GameObject LoadPrefabFromPrefabAtlas(string prefabName, string abName)
    {
        string fullName = "Prefabs/" + abName + "/" + prefabName;
        GameObject assetGO = null;
        this.PrefabBundleAssets.TryGetValue(fullName, out assetGO);
        if (assetGO != null)
        {
            return assetGO;
        }
        var tempobj = this.LoadFromAssetBundle(abName, "Prefabs/", true);
        if(tempobj != null)
        {
            // The asset is looked up by prefabName alone; the bundle name only selects which
            // bundle is opened.
            assetGO = (tempobj as AssetBundle).LoadAsset<GameObject>(prefabName);
            if(assetGO != null)
            {
                this.PrefabBundleAssets.Add(fullName, assetGO);
                UtilGameObject.SetFont(assetGO, EM_FontType.MINISIMPLE_LIGHT);
                return assetGO;
            }
        }
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            // Counts one more user of the shared prefab; the same object is returned, not a copy.
            tempOObj.refCount++;
            return tempOObj.obj as GameObject;
        }

        GameObject Obj = Resources.Load<GameObject>(fullName);
        if (Obj != null)
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(Obj));
            UtilGameObject.SetFont(Obj, EM_FontType.MINISIMPLE_LIGHT);
            return Obj;
        }
        return null;
    }
#endregion
    #region 从AtlasImages合图中加载图片
    /// <summary>
    /// Same four-step order as LoadPrefabFromPrefabAtlas but for sprites under "AtlasImages/". The
    /// debug log runs on every call, cache hits included.
    /// </summary>
    public Sprite LoadSpriteFromAtlas(string name, string abName)
    {
        Sprite icon;
        string fullName = "AtlasImages/" + abName + "/" + name;
        DebugLog.Log("LoadSpriteFromAtlas:{0}", fullName);
        this.SpriteBundleAssets.TryGetValue(fullName, out icon);
        if (icon != null)
        {
            return icon;
        }
        var tempobj = this.LoadFromAssetBundle(abName, "AtlasImages/", true);
        if(tempobj != null)
        {
            DebugLog.Log("Success load from assetbundle:{0}", abName);
            // LoadAsset<Sprite> returns null when the name is missing from the bundle or the asset
            // has another type, and the code then falls through to Resources.
            icon = (tempobj as AssetBundle).LoadAsset<Sprite>(name);
            if(icon != null)
            {
                this.SpriteBundleAssets.Add(fullName, icon);
                DebugLog.Log("Success load from sprite assetbundle:{0}", name);
                return icon;
            }
        }
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            tempOObj.refCount++;
            return tempOObj.obj as Sprite;
        }

        Sprite sprite = Resources.Load<Sprite>(fullName);
        if (sprite != null)
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(sprite));
            return sprite;
        }
        return null;
    }
#endregion

    #region 加载图片
    /// <summary>
    /// Treats each raw image as a bundle of its own: the bundle key ends in the image name, and
    /// LoadFromAssetBundle with isSprite pulls the sprite named after the last "__" segment of that
    /// key.
    /// </summary>
    public Sprite LoadSprite(string name)
    {
        Sprite icon;
        string fullName = "RawImages/" + name;
        this.SpriteBundleAssets.TryGetValue(fullName, out icon);
        if (icon != null)
        {
            return icon;
        }
        icon = this.LoadFromAssetBundle(name, "RawImages/", false, true) as Sprite;
        if (icon != null)
        {
            // Indexer assignment here, so an existing key is overwritten, where the atlas path
            // uses Add.
            this.SpriteBundleAssets[fullName] = icon;
            return icon;
        }
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            tempOObj.refCount++;
            return tempOObj.obj as Sprite;
        }
        Sprite sprite = Resources.Load<Sprite>(fullName);
        if (sprite != null)
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(sprite));
            return sprite;
        }
        return null;
    }
    #endregion
    #region 加载字体文件
    /// <summary>
    /// Not cached here; every call goes straight to Resources.Load at "Fonts/" + name.
    /// </summary>
    public Font LoadFont(string name)
    {
        return Resources.Load<Font>("Fonts/" + name);
    }
    #endregion
    #region 加载音频
    /// <summary>
    /// Empty or null names return null at once, which also keeps the name[0] check below from
    /// indexing an empty string. Without an abName the "allsound" bundle under "Sounds/" is tried
    /// first.
    /// </summary>
    public AudioClip LoadAudio(string name, string abName = "")
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (this.SoundBundleAssets.ContainsKey(name))
        {
            return this.SoundBundleAssets[name];
        }
        if (string.IsNullOrEmpty(abName))
        {
            abName = "allsound";
        }
        var tempobj = this.LoadFromAssetBundle(abName, "Sounds/", true);
        if(tempobj != null)
        {
            // The logged text is fixed and does not change with abName.
            DebugLog.Log("Success load from assetbundle:{0}", "Sounds/hall@sounds__allsound");
            AudioClip bundleClip = (tempobj as AssetBundle).LoadAsset<AudioClip>(name);
            if (bundleClip != null)
            {
                this.SoundBundleAssets.Add(name, bundleClip);
                DebugLog.Log("Success load from audio assetbundle:{0}", name);
                return bundleClip;
            }
        }

        // A leading slash is removed only for the Resources path, e.g. "/ui/click" becomes
        // "Sounds/ui/click". The bundle lookup above already used the name as given.
        if(name[0] == '/')
        {
            name = name.Remove(0, 1);
        }
        string fullName = "Sounds/" + name;
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            tempOObj.refCount++;
            return tempOObj.obj as AudioClip;
        }

        AudioClip clip = Resources.Load<AudioClip>(fullName);
        if (clip != null)
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(clip));
            return clip;
        }
        return null;
    }
    #endregion
    #region 加载预设
    /// <summary>
    /// A non-empty abName sends the request to the atlas loader, and the path argument is then
    /// ignored. Otherwise Load tries a bundle named after the prefab and then Resources at path +
    /// name.
    /// </summary>
    public GameObject LoadPrefab(string name, string path, string abName = "")
    {
        if (!string.IsNullOrEmpty(abName))
        {
            return this.LoadPrefabFromPrefabAtlas(name, abName);
        }
        var tempobj = this.Load(name, path) as GameObject;
        return tempobj;
    }

    #endregion

    #region 加载文件
    /// <summary>
    /// Returns null both when nothing is found and when the object found is not a TextAsset.
    /// </summary>
    public TextAsset LoadText(string name, string path)
    {
        return this.Load(name, path) as TextAsset;
    }
    #endregion

    #region 加载图片
    /// <summary>
    /// Same as LoadText but cast to Texture. A sprite or other non-texture asset at that path comes
    /// back as null.
    /// </summary>
    public Texture LoadTexture(string name, string path)
    {
        return this.Load(name, path) as Texture;
    }
    #endregion

    #region 加载Object

    /// <summary>
    /// Bundle results are returned without going into ResourceAssets; they stay reachable through
    /// the cached bundle. Only Resources hits are counted in ResourceAssets, and prefabs get the
    /// font on first load from either source.
    /// </summary>
    public UnityEngine.Object Load(string name, string path, bool isSprite = false)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }

        // isABAtlas is false, so LoadFromAssetBundle returns the asset inside the bundle named
        // after this object and not the bundle itself.
        UnityEngine.Object assetBundleObj = LoadFromAssetBundle(name, path, false, isSprite);
        if(assetBundleObj != null)
        {
            return assetBundleObj;
        }

        // Trimmed after the bundle attempt, so "/Btn" with path "Prefabs/" is looked up in
        // Resources as "Prefabs/Btn".
        if(name[0] == '/')
        {
            name = name.Remove(0,1);
        }
        string fullName = path + name;
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            tempOObj.refCount++;
            return tempOObj.obj;
        }

        UnityEngine.Object obj = Resources.Load(fullName);
        if (obj != null)
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(obj));
            if(obj is GameObject)
            {
                UtilGameObject.SetFont(obj as GameObject, EM_FontType.MINISIMPLE_LIGHT);
            }

            return obj;
        }
        return null;
    }

    /// <summary>
    /// Takes a complete Resources path and skips the bundle lookup, the slash trimming and the font
    /// step.
    /// </summary>
    public UnityEngine.Object Load(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }

        if (this.ResourceAssets.ContainsKey(path))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[path];
            tempOObj.refCount++;
            return tempOObj.obj;
        }

        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            this.ResourceAssets.Add(path, new ObjectRef<UnityEngine.Object>(obj));
            return obj;
        }
        return null;
    }
    #endregion
    #region 加载AssetBundle大包
    /// <summary>
    /// Resolves a bundle from its file name and loads it along with its dependencies. The "hall@"
    /// file name is tried first and the "hall." one second, and null is returned if neither exists.
    /// With isABAtlas the bundle itself is returned. Otherwise the asset named after the last key
    /// segment is returned, as a Sprite when isSprite is set.
    /// </summary>
    public UnityEngine.Object LoadFromAssetBundle(string name, string path,bool isABAtlas = false, bool isSprite = false)
    {
        //这里文件名忽略大小写
        string relativePath = StringUtils.Contact("hall@", path, name);
        // File names on disk are lowercase with "__" in place of "/", e.g. "hall@Prefabs/Btn"
        // becomes "hall@prefabs__btn".
        relativePath = relativePath.Replace("/", "__").ToLower();
        string platform = HelperFile.GetRuntimePlatform();
        string filePath = StringUtils.Contact(platform, "/", relativePath);
        DebugLog.Log("LoadFromAssetBundle:{0}",filePath);
        if(!File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
        {
            relativePath = StringUtils.Contact("hall." , path, name);
            relativePath = relativePath.Replace("/", "__").ToLower();
            filePath = StringUtils.Contact(platform, "/", relativePath);
            if(!File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
                return null;
        }

        //这里是取到Unity打包引擎需要的压缩包
        string manifestPath = StringUtils.Contact(platform, "/", platform);
        //如果还没有加载这个包
        if (!this.BundleAssets.ContainsKey(manifestPath))
        {
            AssetBundle manifestBundle = this.LoadAssetBundle(manifestPath);
            if(manifestBundle == null)
            {
                DebugLog.LogErr("Can not load the ManifestBundle:{0}", manifestPath);
                return null;
            }
            this.BundleAssets.Add(manifestPath, new ObjectRef<AssetBundle>(manifestBundle));
        }
        //这个包是Unity打包引擎的依赖关系文件
        AssetBundleManifest manifest = BundleAssets[manifestPath].obj.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        if(manifest == null)
        {
            DebugLog.LogErr("Can not load the Manifest: {0}", manifestPath);
            return null;
        }
        //获取这个文件的所有依赖文件
        string[] dependences = manifest.GetAllDependencies(relativePath);
        //需要预先加载它的依赖文件
        if(dependences.Length > 0)
        {
            for (int i = 0; i < dependences.Length; i++)
            {
                //预处理依赖文件名
                string noSuffixDependenceName = dependences[i].Replace(HelperFile.AssetSuffix, string.Empty) ;
                if (!this.BundleAssets.ContainsKey(noSuffixDependenceName))
                {
                    //依赖文件名
                    string dependenceABName = platform + "/" +  dependences[i];
                    AssetBundle dependenceAB = this.LoadAssetBundle(dependenceABName);
                    if (dependenceAB == null)
                    {
                        // A failed dependency is only logged, and loading of the main bundle
                        // continues; assets that need it may then come up with missing references.
                        DebugLog.LogErr("Load depend asset failed:{0}", dependenceABName);
                    }
                    else
                    {
                        this.BundleAssets.Add(noSuffixDependenceName, new ObjectRef<AssetBundle>(dependenceAB));
                    }
                }
            }
        }

        //加载主包
        if (!this.BundleAssets.ContainsKey(relativePath))
        {
            AssetBundle mainBundle = this.LoadAssetBundle(filePath);
            if(mainBundle == null)
            {
                DebugLog.LogErr("Can not load the MainBundle:{0}", manifestPath + "/" + relativePath);
                return null;
            }
            this.BundleAssets.Add(relativePath, new ObjectRef<AssetBundle>(mainBundle));
        }
        //如果不是ABAtlas那么就是获取这个包里的资源
        if (!isABAtlas)
        {
            if (isSprite)
            {
                // The asset name is the last "__" segment of the key, e.g. "hall@rawimages__icon"
                // gives "icon".
                return BundleAssets[relativePath].obj.LoadAsset<Sprite>(relativePath.Split(new string[] { "__" }, StringSplitOptions.None).LastOrDefault());
            }
            else
            {
                var oobject = BundleAssets[relativePath].obj.LoadAsset(relativePath.Split(new string[] { "__" }, StringSplitOptions.None).LastOrDefault());
                if(oobject is GameObject)
                {
                    // Bundle prefabs get the same font treatment as Resources prefabs on every
                    // load from the bundle, since these results are not cached.
                    UtilGameObject.SetFont(oobject as GameObject, EM_FontType.MINISIMPLE_LIGHT);
                }
                return oobject;
            }
        }
        else//否则就是直接取得了存储的图集结果
        {
            return BundleAssets[relativePath].obj;
        }
    }

    /// <summary>
    /// 从persistentDataPath中按相对路径加载AssetBundle
    /// </summary>
    /// <param name="relativePath"></param>
    /// <returns></returns>
    private AssetBundle LoadAssetBundle(string relativePath)
    {
        try
        {
            string fullPath = HelperFile.Format(Path.Combine(Application.persistentDataPath, relativePath));
            if(!File.Exists(fullPath))
            {
                return null;
            }
            // Synchronous: the calling frame blocks until the file is read.
            return AssetBundle.LoadFromFile(fullPath);
        }
        catch (Exception e)
        {
            DebugLog.LogErr("Fail to load assetbundle from file:" + e);
            return null;
        }
    }

    #endregion
    #region 异步加载

    //回调函数需要通过传递获得的地址去text和其他地方
    public void LoadAsync(string name, string path, Action<UnityEngine.Object> callBack, string abName = "")
    {
        string relativePath = StringUtils.Contact("hall@", path, name);
        relativePath = relativePath.Replace("/", "__").ToLower();
        string filePath = StringUtils.Contact(HelperFile.GetRuntimePlatform(), "/", relativePath);

        if (System.IO.File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
        {
            // The coroutine checks the file again itself, so the work here only decides which
            // coroutine to start.
            Singleton<TaskManager>.Instance.CreatTask(this.LoadFromAssetBundleAsync(name, path, callBack));
        }
        else
        {
            relativePath = StringUtils.Contact("hall." , path, name);
            relativePath = relativePath.Replace("/", "__").ToLower();
            filePath = StringUtils.Contact(HelperFile.GetRuntimePlatform(), "/", relativePath);

            if (System.IO.File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
            {
                Singleton<TaskManager>.Instance.CreatTask(this.LoadFromAssetBundleAsync(name, path, callBack));
            }
            else//需要从本地加载资源
            {
                Singleton<TaskManager>.Instance.CreatTask(this.LoadFromResourceAsync(name, path, callBack));
            }
        }
    }

    /// <summary>
    /// Coroutine form of LoadFromAssetBundle, always returning the asset named after the last key
    /// segment. On the early exits below (no file, no manifest, main bundle failure) callBack is
    /// never called, so callers must not rely on being called back.
    /// </summary>
    private IEnumerator LoadFromAssetBundleAsync(string name, string path, Action<UnityEngine.Object> callBack)
    {
        //这里文件名忽略大小写
        string fullName = StringUtils.Contact("hall@", path, name);
        fullName = fullName.Replace("/", "__").ToLower();

        string platform = HelperFile.GetRuntimePlatform();
        string filePath = StringUtils.Contact(platform, "/",fullName);
        if(!File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
        {
            fullName = StringUtils.Contact("hall." , path, name);
            fullName = fullName.Replace("/", "__").ToLower();
            filePath = StringUtils.Contact(platform, "/", fullName);

            if(!File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
                yield break;
        }

        //这里是取到Unity打包引擎需要的压缩包
        string manifestPath = StringUtils.Contact(platform, "/", platform);
        //如果还没有加载这个包
        if (!this.BundleAssets.ContainsKey(manifestPath))
        {

            AssetBundleCreateRequest manifestBundle = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, manifestPath)));
            yield return manifestBundle;
            if (manifestBundle.assetBundle == null)
            {
                DebugLog.LogErr("Can not load the ManifestBundle:{0}", manifestPath);
                yield break;
            }
            // Checked again after the yield because another coroutine may have added the same
            // bundle while this one waited, and Dictionary.Add throws on a duplicate key.
            if (!this.BundleAssets.ContainsKey(manifestPath))
            {
                this.BundleAssets.Add(manifestPath, new ObjectRef<AssetBundle>( manifestBundle.assetBundle));
            }
        }
        //这个包是Unity打包引擎的依赖关系文件
        AssetBundleManifest manifest = BundleAssets[manifestPath].obj.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        if(manifest == null)
        {
            DebugLog.LogErr("Can not load the Manifest: {0}", manifestPath);
            yield break;
        }
        //获取这个文件的所有依赖文件
        string[] dependences = manifest.GetAllDependencies(fullName);
        //需要预先加载它的依赖文件
        if(dependences.Length > 0)
        {
            for (int i = 0; i < dependences.Length; i++)
            {
                //预处理依赖文件名
                string noSuffixDependenceName = dependences[i].Replace(HelperFile.AssetSuffix, string.Empty) ;
                if (!this.BundleAssets.ContainsKey(noSuffixDependenceName))
                {
                    //依赖文件名
                    string dependenceABName = StringUtils.Contact(platform, "/", dependences[i]);

                    AssetBundleCreateRequest dependenceAB = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, dependenceABName)));
                    yield return dependenceAB;
                    if (dependenceAB.assetBundle == null)
                    {
                        DebugLog.LogErr("Load depend asset failed:{0}", dependenceABName);
                    }
                    else
                    {
                        if (!this.BundleAssets.ContainsKey(noSuffixDependenceName))
                        {
                            this.BundleAssets.Add(noSuffixDependenceName, new ObjectRef<AssetBundle>(dependenceAB.assetBundle));
                        }
                    }
                }
            }
        }

        //加载主包
        if (!this.BundleAssets.ContainsKey(fullName))
        {

            AssetBundleCreateRequest mainBundle = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, filePath)));
            yield return mainBundle;
            if (mainBundle.assetBundle == null)
            {
                DebugLog.LogErr("Can not load the MainBundle:{0}", manifestPath + "/" + fullName);
                yield break;
            }
            if (!this.BundleAssets.ContainsKey(fullName))
            {
                this.BundleAssets.Add(fullName, new ObjectRef<AssetBundle>( mainBundle.assetBundle));
            }
        }

        if (callBack != null)
        {
            // No isSprite handling here: LoadAsset returns the first asset with that name whatever
            // its type.
            callBack(BundleAssets[fullName].obj.LoadAsset(fullName.Split(new string[] { "__" }, StringSplitOptions.None).LastOrDefault()));
        }
    }
    /// <summary>
    /// Falls back to the async Resources API. callBack runs even when nothing is found, and then it
    /// receives null.
    /// </summary>
    private IEnumerator LoadFromResourceAsync(string name, string path, Action<UnityEngine.Object> callBack)
    {
        string fullName = path + name;
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            ObjectRef<UnityEngine.Object> tempOObj = this.ResourceAssets[fullName];
            tempOObj.refCount++;
            if (callBack != null)
            {
                callBack(tempOObj.obj);
            }
            yield break;
        }

        ResourceRequest req = Resources.LoadAsync(fullName);
        yield return req;

        // Checked again after the wait for the same reason as the bundle coroutine: a concurrent
        // load of the same path may have cached it first.
        if (req .asset != null&& !this.ResourceAssets.ContainsKey(fullName))
        {
            this.ResourceAssets.Add(fullName, new ObjectRef<UnityEngine.Object>(req.asset));
        }
        if (callBack != null)
        {
            callBack(req.asset);
        }
    }
    #endregion
    #region 卸载资源
    /// <summary>
    /// Joins path and name exactly as Load does before trimming, so a name passed with a leading
    /// slash will not match the cached key.
    /// </summary>
    public void UnLoad(string name, string path)
    {
        string fullName = path + name;
        this.UnLoad(fullName);
    }

    /// <summary>
    /// Only acts on ResourceAssets entries and does nothing for unknown keys or for bundle assets.
    /// The entry is removed whatever its refCount, so other holders of the same object lose it too.
    /// </summary>
    public void UnLoad(string fullName)
    {
        if (this.ResourceAssets.ContainsKey(fullName))
        {
            UnityEngine.Object obj = this.ResourceAssets[fullName].obj;
            Type type = obj.GetType();
            this.ResourceAssets.Remove(fullName);
            // Exact type match: Resources.UnloadAsset cannot unload a GameObject, so prefabs are
            // destroyed instead. The true flag is needed because a prefab is an asset, and
            // DestroyImmediate refuses to destroy assets without it.
            if (type.Equals(typeof(GameObject)))
            {
                UnityEngine.Object.DestroyImmediate(obj, true);
            }
            else
            {
                Resources.UnloadAsset(obj);
            }

            // Releases whatever the removal left unreferenced; this scans all loaded assets and
            // can stall a frame.
            Resources.UnloadUnusedAssets();
            return;
        }
    }

    public void UnLoadAll()
    {
        // Dropping the cached references first lets UnloadUnusedAssets free objects that nothing
        // else in the scene still uses.
        this.ResourceAssets.Clear();
        Resources.UnloadUnusedAssets();
    }
    #endregion
    #region 加载配置文件

    /// <summary>
    /// Resolves "Config/" + name through Load, so a bundle named after the config is preferred over
    /// the Resources copy.
    /// </summary>
    public TextAsset LoadConfig(string name)
    {
        return this.LoadText(name, "Config/");
    }
    #endregion
    #region 加载配置文件
    /// <summary>
    /// A copy in persistentDataPath wins over the Resources copy. An empty persistent file reads as
    /// an empty string and also falls back to Resources.
    /// </summary>
    public string LoadConfigText(string name)
    {
        string str = this.LoadConfigTextFromPersistent(name);
        if (string.IsNullOrEmpty(str))
        {
            str = this.LoadConfigTextFromResource(name);
        }
        return str;
    }

    /// <summary>
    /// The name is used as a path relative to persistentDataPath, extension included.
    /// </summary>
    public string LoadConfigTextFromPersistent(string name)
    {
        string path = HelperFile.Format(Path.Combine(Application.persistentDataPath, name));
        if (File.Exists(path))
        {
            //这里使用拼接器，不用每次都开辟新的内存单元
            StringBuilder sb = new StringBuilder();
            // Reading line by line and appending each with AppendLine normalises line endings to
            // Environment.NewLine and adds a trailing newline, e.g. "a\nb" comes back as "a",
            // newline, "b", newline.
            string[] arr = File.ReadAllLines(path);
            if (arr.Length > 0)
            {
                arr.ToList().ForEach(a =>
                {
                    sb.AppendLine(a);
                });
            }
            return sb.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Resources paths have no extension, so it is cut at the last dot: "shop.json" becomes "shop",
    /// "a.b.txt" becomes "a.b". A name starting with its only dot, such as ".cfg", gives num 0 and
    /// is kept whole.
    /// </summary>
    public string LoadConfigTextFromResource(string name)
    {
        string withoutExtension = string.Empty;
        int num = name.LastIndexOf('.');
        withoutExtension = (num > 0) ? name.Substring(0, num) : name;
        TextAsset asset = this.LoadText(withoutExtension, "Config/");
        if (asset == null)
        {
            return string.Empty;
        }
        return asset.text;
    }
    #endregion

    #region 预留的打开后加载资源

    /// <summary>
    /// Only the "hall@" file name is checked here, not the "hall." form. When that file is absent
    /// callBack(false) runs at once, in the same call.
    /// </summary>
    public void PreLoadResources(string name, string path, Action<bool> callBack)
    {
        //这里文件名忽略大小写
        string relativePath = StringUtils.Contact("hall@", path, name);
        relativePath = relativePath.Replace("/", "__").ToLower();
        string filePath = StringUtils.Contact(HelperFile.GetRuntimePlatform(), "/", relativePath);

        if (System.IO.File.Exists(Path.Combine(Application.persistentDataPath, filePath)))
        {
            // The coroutine receives the already built key and file path, so it skips the file
            // checks the other loaders do.
            Singleton<TaskManager>.Instance.CreatTask(this.LoadFromAssetBundleAsync2(relativePath, filePath, callBack));
        }
        else
        {
            if (callBack != null)
            {
                callBack(false);
            }
        }
    }

    /// <summary>
    /// Loads the manifest, dependencies and main bundle like LoadFromAssetBundleAsync, then loads
    /// every asset in the bundle. Each failure calls callBack(false) before stopping, and success
    /// ends with callBack(true). The loaded assets are not kept here; later LoadAsset calls on the
    /// cached bundle are what use them.
    /// </summary>
    private IEnumerator LoadFromAssetBundleAsync2(string fullName, string filePath, Action<bool> callBack)
    {
        
        //这里是取到Unity打包引擎需要的压缩包
        //为了提高加载速度，如果需要加载全部资源的话，直接加在主assetbundle
        string platform = HelperFile.GetRuntimePlatform();
        string manifestPath = StringUtils.Contact(platform, "/", platform);
        //如果还没有加载这个包
        if (!this.BundleAssets.ContainsKey(manifestPath))
        {

            AssetBundleCreateRequest manifestBundle = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, manifestPath)));
            yield return manifestBundle;
            if (manifestBundle.assetBundle == null)
            {
                DebugLog.LogErr("Can not load the ManifestBundle:{0}", manifestPath);
                if (callBack != null)
                {
                    callBack(false);
                }
                yield break;
            }
            if (!this.BundleAssets.ContainsKey(manifestPath))
            {
                this.BundleAssets.Add(manifestPath, new ObjectRef<AssetBundle>(manifestBundle.assetBundle));
            }
        }
        //这个包是Unity打包引擎的依赖关系文件
        AssetBundleManifest manifest = BundleAssets[manifestPath].obj.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        if(manifest == null)
        {
            DebugLog.LogErr("Can not load the Manifest: {0}", manifestPath);
            if (callBack != null)
            {
                callBack(false);
            }
            yield break;
        }
        //获取这个文件的所有依赖文件
        string[] dependences = manifest.GetAllDependencies(fullName);
        //需要预先加载它的依赖文件
        if(dependences.Length > 0)
        {
            for (int i = 0; i < dependences.Length; i++)
            {
                //预处理依赖文件名
                string noSuffixDependenceName = dependences[i].Replace(HelperFile.AssetSuffix, string.Empty) ;
                if (!this.BundleAssets.ContainsKey(noSuffixDependenceName))
                {
                    //依赖文件名
                    string dependenceABName = StringUtils.Contact(platform, "/", dependences[i]);

                    AssetBundleCreateRequest dependenceAB = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, dependenceABName)));
                    yield return dependenceAB;
                    if (dependenceAB.assetBundle == null)
                    {
                        DebugLog.LogErr("Load depend asset failed:{0}", dependenceABName);
                    }
                    else
                    {
                        if (!this.BundleAssets.ContainsKey(noSuffixDependenceName))
                        {
                            this.BundleAssets.Add(noSuffixDependenceName, new ObjectRef<AssetBundle>(dependenceAB.assetBundle));
                        }
                    }
                }
            }
        }

        //加载主包
        if (!this.BundleAssets.ContainsKey(fullName))
        {

            AssetBundleCreateRequest mainBundle = AssetBundle.LoadFromFileAsync(HelperFile.Format(Path.Combine(Application.persistentDataPath, filePath)));
            yield return mainBundle;
            if (mainBundle.assetBundle == null)
            {
                DebugLog.LogErr("Can not load the MainBundle:{0}", manifestPath + "/" + fullName);
                if (callBack != null)
                {
                    callBack(false);
                }
                yield break;
            }
            if (!this.BundleAssets.ContainsKey(fullName))
            {
                this.BundleAssets.Add(fullName, new ObjectRef<AssetBundle>(mainBundle.assetBundle));
            }
        }

        // Loads the whole bundle's contents in one request, so a later single-asset load from it
        // does not need to read the file again.
        AssetBundleRequest subAB = BundleAssets[fullName].obj.LoadAllAssetsAsync();
        if (subAB == null)
        {
            if (callBack != null)
            {
                callBack(false);
            }
            yield break;
        }
        // Polls the request once per frame until it finishes, which has the same effect as
        // yielding the request itself.
        while (!subAB.isDone)
        {
            yield return null;
        }

        if (callBack != null)
        {
            callBack(true);
        }
    }
    #endregion

    #region 类
    /// <summary>
    /// Pairs a cached object with a usage counter. The counter starts at 0 on first load and is
    /// raised by each later cache hit in the loaders above.
    /// </summary>
    class ObjectRef<T> where T : class
    {
        public int refCount = 0;
        public T obj;

        public ObjectRef(T t)
        {
            this.obj = t;
            this.refCount = 0;
        }
    }
    #endregion

}
