using UnityEngine;


/// <summary>
/// 游戏对象池化实现
/// </summary>
[DisallowMultipleComponent]
[AddComponentMenu("")]
public class PoolObject : MonoBehaviour
{
    /// <summary>
    /// 预制件缓存池名
    /// </summary>
    public string poolName;
    /// <summary>
    /// 预制件是否已经缓存
    /// </summary>
    public bool isPooled = false;

}
