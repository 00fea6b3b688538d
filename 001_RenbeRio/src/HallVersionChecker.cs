/*
 * Shows the startup panel when its object wakes. On destruction it tears down every UI view and
 * unloads unused assets.
 */
using UnityEngine;

using RenbeRio;
using RenbeRio.Modules;

/// <summary>
/// Adds DontDestoryMe with this component, so the object survives scene loads.
/// </summary>
[RequireComponent(typeof(DontDestoryMe))]
public class HallVersionChecker : MonoBehaviour
{
    void Awake()
    {
        Debug.LogError("HallVersionChecker Awake");
        //显示更新地图框
        RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<StartupView>(UIViewName.Panel_Init.ToString(),false);

    }


    void OnDestroy()
    {
        RenbeRio.Singleton<UIViewManager>.Instance.DestroyAll(false);
        
        Resources.UnloadUnusedAssets();
        DebugLog.LogErr("HallVersionChecker   [[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[[    OnDestroy");

    }
}
