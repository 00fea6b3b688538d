/*
 * Static show and hide for the help panel. Start records the instance and deactivates it at once,
 * so Show and Hide do nothing until Start has run. Show also closes the leave tip and settings
 * panels and binds Escape to Hide; Hide removes that binding.
 */
using UnityEngine;
using System.Collections.Generic;
using RenbeRio.Helper;
/// <summary>
/// 帮助类
/// </summary>
public class helpPan : MonoBehaviour
{
    public enum Page : byte
    {
        BasicRule = 0,
        HuTYpe = 1,
        SpecialRule = 2
    }


    /// <summary>
    /// 设置默认显示页面
    /// </summary>
    /// <param name="index"></param>
    public static void SetStartPage(helpPan.Page index)
    {
        // Takes effect only if called before Start; the stored page is never reset afterwards.
        mStartPageIndex = (byte)index;
    }

    private static int mStartPageIndex = 0;
    static HelperKeyEvent.KeyHandle keyHandle;
    void Start()
    {

        Singleton = this;
        gameObject.SetActive(false);
        // Page 0 is left as is; other pages are switched through the PageCtrl found on
        // Pagecontrol.
        if (mStartPageIndex != 0)
        {
            
            GameObject.Find("Pagecontrol").GetComponent<PageCtrl>().ChangePage(mStartPageIndex);
        }
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public static void Hide()
    {
        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(false);


            HelperKeyEvent.Remove("XLPanel_Help", KeyCode.Escape);
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public static void Show()
    {
        if (Singleton != null)
        {
            Singleton.gameObject.SetActive(true);
            LeftTipPan.HideLeftTipPan();


            HidePanelUtil.HideSettingPanel();

            // Registered under the key XLPanel_Help, the same key Hide removes.
            HelperKeyEvent.Regist(Singleton.gameObject, "XLPanel_Help", KeyCode.Escape,delegate(){ Hide(); });
        }
    }

    /// <summary>
    /// 界面唯一父物体
    /// </summary>
    static helpPan Singleton = null;

    #region 响应事件
    /// <summary>
    /// 按钮点击
    /// </summary>
    public void OnClick()
    {
        Hide();
    }
    #endregion

    #region 检测是否点击的到指定物体
    /// <summary>
    /// 检测是否点击的到指定物体
    /// </summary>
    /// <param name="screenPos"></param>
    /// <param name="cam"></param>
    /// <returns></returns>
    public GameObject PickObject(Vector2 screenPos, Camera cam)
    {
        if (cam == null)
            cam = Camera.main;

        Ray ray = cam.ScreenPointToRay(screenPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }
        else
        {
            return null;
        }
    }
    #endregion


}
