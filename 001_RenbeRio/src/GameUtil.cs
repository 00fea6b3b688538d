/*
 * Groups scene-wide calls. Init sets up room users, clearData resets the static state of the game
 * utils, and Update runs the per-frame hide checks for the hu panel and for the tap-driven panels.
 * getYOffset returns the visible height for a UI object.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using DG.Tweening;
using System.Timers;
using RenbeRio.Helper;

public class GameUtil
{
	public static void Init() {
		UserHeaderUtil.iniRoomUser();
	}

    public static void clearData()
    {
        UserHeaderUtil.ini();
        ButtonPanelUtil.ini();
        ChaHuUtil.ini();
        ChaTingUtil.ini();
        HuUtil.ini();
        PrepareUtil.ini();
        PigUtil.ini();
		HidePanelUtil.ini();
    }
	
	public static void BgClick()
	{
		HuUtil.checkHideHuPanel();
	}
	
	public static void Update()
	{
		// checkHideHuPanel runs before updateHidePanel; it is the same check that BgClick triggers
		// on a background click.
		HuUtil.checkHideHuPanel();
		HidePanelUtil.updateHidePanel();
	}

    /// <summary>
    /// Without panel clipping, the height is the screen height times manualHeight/Screen.height,
    /// for example 1536*0.25*2 = 768 when manualHeight is 768. With clipping, it is the clip
    /// range's w.
    /// </summary>
    public static float getYOffset(GameObject obj1) {

        UIRoot root = NGUITools.FindInParents<UIRoot>(obj1);
        Camera cam = NGUITools.FindCameraForLayer(obj1.layer);
        UIPanel panel = obj1.GetComponent<UIPanel>();
        UIWidget wgT = null;
        Rect rect = new Rect();

        if (panel != null)
        {
            if (panel.clipping == UIDrawCall.Clipping.None)
            {
                // Panel has no clipping -- used the camera's dimensions instead
                float scale = root != null ? (root.manualHeight / (float)Screen.height) * 0.5f : 0.5f;
                rect.xMin = -Screen.width * scale;
                rect.yMin = -Screen.height * scale;
                rect.xMax = -rect.xMin;
                rect.yMax = -rect.yMin;
            }
            else
            {
                // Panel has a clipping rectangle -- used its dimensions instead
                Vector4 pcr = panel.clipRange;
                rect.x = pcr.x - pcr.z * 0.5f;
                rect.y = pcr.y - pcr.w * 0.5f;
                rect.width = pcr.z;
                rect.height = pcr.w;
            }
        }
        else if (wgT != null)
        {
            Transform t = wgT.cachedTransform;
            Vector3 scale = t.localScale;
            Vector3 pos = t.localPosition;
            Vector3 size = wgT.relativeSize;
            Vector3 pivotOffset = wgT.pivotOffset;
            pivotOffset.y -= 1.0f;
            pivotOffset.x *= wgT.relativeSize.x * scale.x;
            pivotOffset.y *= wgT.relativeSize.y * scale.y;
            rect.x = pos.x + pivotOffset.x;
            rect.y = pos.y + pivotOffset.y;
            rect.width = size.x * scale.x;
            rect.height = size.y * scale.y;
        }
        else if (cam != null) rect = cam.pixelRect;
        return rect.height;
    }

}
