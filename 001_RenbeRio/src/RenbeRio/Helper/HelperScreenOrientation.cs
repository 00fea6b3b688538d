/*
 * Switches the screen orientation, then a TaskManager coroutine waits briefly, sets which
 * orientations autorotation may choose, puts the screen back into AutoRotation and finally runs
 * the optional callback. The portrait path allows portrait only. The landscape path allows both
 * landscape sides when autoRotate is true and none of the four when it is false.
 * Screen.orientation is always forced first, and the autorotate flags are changed only after the
 * delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RenbeRio.Helper
{
    /// <summary>
    /// 设置屏幕的横竖屏方向
    /// </summary>
    public class HelperScreenOrientation : Singleton<HelperScreenOrientation>
    {
        /// <summary>
        /// 设置竖屏
        /// </summary>
        /// <param name="callBack"></param>
        public void SetOrientionToPortrait(Action callBack = null)
        {
            // Forcing Portrait turns the screen at once; the autorotate flags are changed later in
            // DelayAutoRotation.
            Screen.orientation = ScreenOrientation.Portrait;
            Singleton<TaskManager>.Instance.CreatTask(DelayAutoRotation(true, callBack, true));
        }

        /// <summary>
        /// 设置横屏
        /// </summary>
        /// <param name="callBack"></param>
        public void SetOrientionToLandscape(Action callBack = null, bool autoRotate = true)
        {
            DebugLog.Log("SetOrientionToLandscape : " + Screen.autorotateToLandscapeLeft + "  " + Screen.autorotateToLandscapeRight + "  " + Screen.autorotateToPortrait + "  " + Screen.autorotateToPortraitUpsideDown + "  " + Screen.orientation);
            // autorotateToPortrait still being true means the last DelayAutoRotation (or startup)
            // allowed portrait, so the screen is forced to landscape here.
            if (Screen.autorotateToPortrait)
            {
                DebugLog.Log("上一个场景不是横屏的，要修改");
                Screen.orientation = autoRotate ? ScreenOrientation.Landscape : ScreenOrientation.LandscapeLeft;
            }
            else if (!HelperScene.CurrentIsGameScene())
            {
                // Portrait autorotation is already off; outside a game scene the screen is forced
                // to LandscapeLeft, while inside one the current orientation is left as it is.
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            Singleton<TaskManager>.Instance.CreatTask(DelayAutoRotation(false, callBack, autoRotate));
        }

        IEnumerator DelayAutoRotation(bool defaultPortrait, Action callBack, bool autoRotate)
        {
            // iOS waits 0.2 s and every other platform 0.01 s, giving the forced orientation time
            // to apply before autorotation is re-enabled.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                yield return new WaitForSeconds(0.01f);
            }
            // Upside-down portrait is always disabled; plain portrait is allowed only on the
            // portrait path.
            Screen.autorotateToPortrait = defaultPortrait;
            Screen.autorotateToPortraitUpsideDown = false;

            // Portrait path: landscape flags false. Landscape with autoRotate: left and right both
            // true. Landscape without autoRotate: left and right both false.
            if (autoRotate)
            {
                Screen.autorotateToLandscapeLeft = !defaultPortrait;
                Screen.autorotateToLandscapeRight = !defaultPortrait;
            }
            else
            {
                Screen.autorotateToLandscapeLeft = false;
                Screen.autorotateToLandscapeRight = false;
            }
            // 避免Allow auto orientation is disabled 的BUG
            Screen.orientation = ScreenOrientation.AutoRotation;
            // The callback runs only after the flags and AutoRotation are in place, so callers see
            // the final settings.
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
