/*
 * Keeps its GameObject across scene loads, forwards each Update to one registered handler, and
 * closes the shared socket manager when destroyed.
 */
using UnityEngine;

public class DontDestoryMe : MonoBehaviour
{
    public delegate void OnUpdate();

    private OnUpdate mOnUpdate;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }


    /// <summary>
    /// Replaces any earlier handler rather than adding to it.
    /// </summary>
    public void RegistOnUpdate(OnUpdate handler)
    {
        mOnUpdate = handler;
    }

    void Update()
    {
        if (mOnUpdate != null)
        {
            mOnUpdate();
        }
    }

    void OnDestroy()
    {
        BuryingPoint.Network.SocketManager.Instance.Close();
    }
}
