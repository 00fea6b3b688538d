// Stand-in for EasyObjectPool's Pool (the companion of LoopScrollRect): copies of one prefab kept
// inactive under a root object, each marked with a PoolObject, handed out and taken back. It lives
// here because it works on the project's PoolObject.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An object is either idle, meaning inactive, under root, in available and with isPooled true, or
/// handed out, with isPooled false and counted in inUse. Only Keep and NextAvailableObject change
/// isPooled.
/// </summary>
public class Pool
{
    private Stack<PoolObject> available = new Stack<PoolObject>();
    private GameObject root;
    private PoolInflationType inflationType;
    private string poolName;
    /// <summary>
    /// Counts objects handed out and not yet returned; DOUBLE growth adds this many.
    /// </summary>
    private int inUse = 0;
    private GameObject prefab;

    public Pool(string poolName, GameObject prefab, GameObject rootPoolObj, int initialCount, PoolInflationType type)
    {
        if (prefab == null)
        {
            Debug.LogError("[Pool] no prefab for pool " + poolName);
            return;
        }
        this.poolName = poolName;
        this.inflationType = type;
        this.root = new GameObject(poolName + "Pool");
        this.root.transform.SetParent(rootPoolObj.transform, false);
        this.prefab = prefab;
        // At least one copy is made, so an initialCount of 0 still leaves one object available.
        Fill(Mathf.Max(initialCount, 1));
    }

    private void Fill(int initialCount)
    {
        for (int index = 0; index < initialCount; index++)
        {
            GameObject go = Object.Instantiate(prefab);
            PoolObject po = go.GetComponent<PoolObject>();
            if (po == null)
            {
                po = go.AddComponent<PoolObject>();
            }
            po.poolName = poolName;
            Keep(po);
        }
    }

    private void Keep(PoolObject po)
    {
        po.gameObject.SetActive(false);
        // Instantiated copies carry a "(Clone)" suffix; resetting the name gives every pooled
        // object the pool's name.
        po.gameObject.name = poolName;
        po.isPooled = true;
        available.Push(po);
        po.transform.SetParent(root.transform, false);
    }

    public GameObject NextAvailableObject(bool autoActive)
    {
        if (available.Count == 0)
        {
            // Example: with DOUBLE, 4 objects in use and none idle, 4 more are made; INCREMENT
            // always makes 1. Max(inUse, 1) keeps growth at least 1.
            Fill(inflationType == PoolInflationType.INCREMENT ? 1 : Mathf.Max(inUse, 1));
        }
        PoolObject po = available.Pop();
        po.isPooled = false;
        inUse++;
        if (autoActive)
        {
            po.gameObject.SetActive(true);
        }
        return po.gameObject;
    }

    public void ReturnObjectToPool(PoolObject po)
    {
        // Ownership is checked by the name string, so an object from another pool is refused and
        // stays where it is.
        if (poolName != po.poolName)
        {
            Debug.LogError(string.Format("[Pool] {0} does not belong to pool {1}", po.poolName, poolName));
            return;
        }
        // Without this check the same object could sit in the stack twice and be handed to two
        // callers.
        if (po.isPooled)
        {
            Debug.LogWarning("[Pool] " + po.gameObject.name + " was returned twice");
            return;
        }
        inUse--;
        Keep(po);
    }

    public void ClearPool()
    {
        // Only idle objects are destroyed here. Destroying root below also destroys any handed-out
        // object that is still parented to it.
        while (available.Count > 0)
        {
            PoolObject po = available.Pop();
            if (po != null)
            {
                Object.Destroy(po.gameObject);
            }
        }
        if (root != null)
        {
            Object.Destroy(root);
        }
    }
}
