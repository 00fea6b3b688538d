/*
 * Keeps named GameObject pools in a singleton component that is created on first use. The first
 * time a pool name is initialized, its template prefab is loaded through ResourceManager. Callers
 * request instances by pool name and can have a pool created on demand. Instances go back through
 * the PoolObject component, whose poolName selects the pool to return to. ClearPools empties every
 * pool and forgets all names, so later requests must initialize pools again.
 */
using System.Collections.Generic;
using UnityEngine;
using RenbeRio;

/// <summary>
/// 对象池系统，用于 GameObject 资源
/// </summary>
[DisallowMultipleComponent]
[AddComponentMenu("")]
public class ResourcePools : MonoBehaviour
{
    /// <summary>
    /// Keyed by pool name, and returned objects are routed back by the poolName stored on their
    /// PoolObject.
    /// </summary>
    private Dictionary<string, Pool> poolDict = new Dictionary<string, Pool>();

    #region Singleton

    private static ResourcePools mInstance = null;

    /// <summary>
    /// get a singleton reference, it will be instantiated automatically.
    /// </summary>
    public static ResourcePools Instance
    {
        get
        {
            // The host GameObject is created on first access; in play mode it survives scene
            // loads, while in edit mode it only logs a warning.
            if (mInstance == null)
            {
                var go = new GameObject("ResourcePools", typeof(ResourcePools));
                mInstance = go.GetComponent<ResourcePools>();
                if (Application.isPlaying)
                    DontDestroyOnLoad(mInstance.gameObject);
                else
                {
                    DebugLog.UnityLogWar("[ResourcePools] You'd better ignore ResourcePools in Editor mode");
                }
            }
            return mInstance;
        }
    }

    #endregion

    #region GameObject Resource

    public void InitPool(string poolName,string path, int size, PoolInflationType type = PoolInflationType.DOUBLE, string abName="")
    {
        // An existing name is kept as is, so a repeated call with a different path, size or bundle
        // is ignored.
        if (poolDict.ContainsKey(poolName)) return;
        GameObject templet = Singleton<ResourceManager>.Instance.LoadPrefab(poolName,path,abName);
        if (templet == null)
        {
            DebugLog.UnityLogErr("[ResourcePools] Invalide prefab name for pooling :" + poolName);
            return;
        }

        poolDict[poolName] = new Pool(poolName, templet, gameObject, size, type);
    }

    public GameObject GetObjectFromPool(string poolName,string path, bool autoActive = true, int autoCreate = 0, bool isAudio = false, string abName="")
    {
        GameObject pooledObject = null;

        // autoCreate also sets the initial size, e.g. 3 makes a pool of 3 that grows by INCREMENT;
        // with 0, an unknown name returns null.
        if(!poolDict.ContainsKey(poolName) && autoCreate>0)
        { 
            InitPool(poolName,path,autoCreate, PoolInflationType.INCREMENT, abName);
        }

        if (poolDict.ContainsKey(poolName))
        {
            Pool pool = poolDict[poolName];
            pooledObject = pool.NextAvailableObject(autoActive);
        }
        return pooledObject;
    }

    public void ReturnObjectToPool(GameObject go)
    {
        PoolObject po = go.GetComponent<PoolObject>();
        // Objects lacking PoolObject, or whose pool name is no longer registered, such as after
        // ClearPools, are left as they are.
        if (po == null)
        {
            return;
        }
        Pool pool = null;
        if (poolDict.TryGetValue(po.poolName, out pool))
        {
            pool.ReturnObjectToPool(po);
        }
    }

    public void ReturnTransformToPool(Transform t)
    {
        if (t == null)
            return;
        t.gameObject.SetActive(false);
        // Detaches from the parent after deactivating; passing false keeps the local position,
        // rotation and scale values as they were.
        t.SetParent(null, false);
        ReturnObjectToPool(t.gameObject);
    }

    public void ClearPools()
    {
        foreach (var item in poolDict)
        {
            item.Value.ClearPool();
        }
        poolDict.Clear();
    }
    #endregion
}
