/*
 * Stretches a layout by the difference between ScreenAdaptUtil.ManualHeight and 768, once in
 * Awake. A UISprite on the object gets that much taller; otherwise a UIPanel's clip region grows
 * by it.
 */
using UnityEngine;

public class UIPanelAdapt : MonoBehaviour
{

    UISprite mBg;
    UIPanel mPanel;
    void Awake()
    {
        mBg = GetComponent<UISprite>();
        if (mBg != null)
        {
            BgAdapt();
            return;
        }
        mPanel = GetComponent<UIPanel>();
        if (mPanel != null)
        {
            PanelAdapt();
        }
    }

    void BgAdapt()
    {
        float hight = mBg.height + (ScreenAdaptUtil.ManualHeight - 768);
        mBg.height = (int)hight;
    }

    void PanelAdapt()
    {
        float hight = ScreenAdaptUtil.ManualHeight - 768;
        // Example: ManualHeight 868 gives a difference of 100. The panel moves up 50, its clip
        // centre moves down 50 in local space to cancel that move, and the clip height grows by
        // 100.
        transform.localPosition += new Vector3(0, hight / 2, 0);
        Vector4 baseR = mPanel.baseClipRegion;
        baseR.y -= hight / 2;
        baseR.w += hight;
        mPanel.baseClipRegion = baseR;
    }
}
