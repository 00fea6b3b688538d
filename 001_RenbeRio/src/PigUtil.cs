/*
 * Keeps a static flag for whether the local player is a pig and spawns the Pig prefab under the UI
 * camera when that flag changes. The spawned PigAnimation is told whether the pig comes in or goes
 * out. ini only resets the flag.
 */
using UnityEngine;

/// <summary>
/// 查花猪：记下本家是否是花猪，并播放猪来、猪走的动画（PigAnimation）。
/// </summary>
public class PigUtil
{
    private static bool s_IsPig = false;

    public static void ini()
    {
        s_IsPig = false;
    }

    public static bool IsPig()
    {
        return s_IsPig;
    }

    /// <summary>
    /// 成为花猪时，没有猪就放一只进来；不再是花猪时，放一只走的猪。
    /// </summary>
    public static void checkPigAni(bool isPig)
    {
        bool wasPig = s_IsPig;
        s_IsPig = isPig;
        if (isPig)
        {
            // A non-null PigObj means a pig is already shown, so repeated true calls add no second
            // one.
            if (PigAnimation.PigObj == null)
            {
                ShowPig(true);
            }
        }
        else if (wasPig)
        {
            ShowPig(false);
        }
    }

    private static void ShowPig(bool isPig)
    {
        GameObject temp = Resources.Load("Prefabs/Game/Pig", typeof(GameObject)) as GameObject;
        GameObject obj = (GameObject)GameObject.Instantiate(temp);
        obj.transform.parent = UICamera.mainCamera.transform;
        obj.transform.localScale = temp.transform.localScale;
        PigAnimation ani = obj.GetComponent<PigAnimation>();
        if (ani != null)
        {
            ani.InitData(isPig);
        }
    }
}
