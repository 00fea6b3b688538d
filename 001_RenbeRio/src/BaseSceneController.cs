/*
 * Abstract base for per-scene controllers. JYScene creates one for the active scene and sets
 * SceneObj and SceneMono. It then relays Unity's Awake, Start, Update, OnDestroy and pause events
 * to the matching abstract hooks.
 */
using UnityEngine;

/// <summary>
/// 管理单Scene中的操作基类：每个场景有自己的
/// </summary>
public abstract class BaseSceneController
{
    public GameObject SceneObj;
    public MonoBehaviour SceneMono;

    protected BaseSceneController()
    {
    }

    public virtual string GetTAG()
    {
        return GetType().Name;
    }
    public string CurSceneName { get { return HelperScene.GetCurrentSceneName(); } }

    /// <summary>
    /// 进入该场景
    /// </summary>
    public abstract void OnEnter();

    public abstract void OnStart();
    /// <summary>
    /// 退出该场景
    /// </summary>
    public abstract void OnExit();

    public abstract void OnUpdate(float deltaTime);

    public abstract void OnDestroy();

    public abstract void OnApplicationPause(bool pause);

}
