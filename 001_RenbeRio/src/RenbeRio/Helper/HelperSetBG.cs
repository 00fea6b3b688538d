/*
 * Switches which parts of the shared UIBG view from UIViewManager are visible: CommonBG, LandBG,
 * the BG image, Splash and SplashLogo, plus the BG sprite and the blur flag. Each public method
 * fetches the UIBG again. All public methods except HideUIBG catch and log any exception, so a
 * missing part stops that method midway without reaching the caller. The two private SetSplash
 * overloads hold the opposite layouts: LandBG with an optional sprite, or CommonBG.
 */
using RenbeRio;
using RenbeRio.Helper;
using System;
using UnityEngine;

namespace RenbeRio.Helper
{
    public class HelperSetBG : Singleton<HelperSetBG>
    {
        private bool mFirstTime = true;

        private string mRandomBGSpriteName;

        private string mRandomBGSpriteAtlasName;

        public void SetRandomBG(bool splashLogoShow, bool splashShow)
        {
            try
            {
                // The parameter is overwritten, so SplashLogo is always hidden on this path
                // whatever the caller passes.
                splashLogoShow = false;
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                SetSplash(bg, splashLogoShow, splashShow);
                LoopTranslate[] loops = bg.CommonBG.GetComponentsInChildren<LoopTranslate>();
                // Loop animations under CommonBG run only in the scene named "Hall" and are paused
                // in every other scene.
                bool pauseLoop = HelperScene.GetCurrentSceneName() != "Hall";
                foreach (var item in loops)
                {
                    item.Pause = pauseLoop;
                }
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetRandomBG Failed", e);
            }
        }

        public void SetSplashBG()
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                // A missing UIBG ends the method quietly; other failures are caught and logged
                // below.
                if (bg == null)
                    return;
                UtilGameObject.SetActiveself(bg.CommonBG, false);
                UtilGameObject.SetActiveself(bg.LandBG, false);
                if (bg.BG)
                {
                    UtilGameObject.SetActiveself(bg.BG.gameObject, true);
                }
                UtilGameObject.SetActiveself(bg.Splash, true);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetSplashBG Failed", e);
            }
        }

        public void SetGameLoadingBG(int gameId)
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                // gameId 12 gives sprite name "GameLoading_12"; if it fails to load, SetSplash
                // keeps the current BG sprite.
                string spName = string.Concat("GameLoading_", gameId);
                Sprite sp = Singleton<ResourceManager>.Instance.LoadSprite(spName);
                // Shows LandBG with blur off and hides CommonBG, Splash and SplashLogo.
                SetSplash(bg, false, false, sp, false);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetGameLoadingBG Failed", e);
            }
        }

        public void SetLaunchBG()
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                if (bg == null)
                    return;
                // Produces the same visibility as SetSplashBG.
                UtilGameObject.SetActiveself(bg.CommonBG, false);
                UtilGameObject.SetActiveself(bg.LandBG, false);
                if (bg.BG)
                {
                    UtilGameObject.SetActiveself(bg.BG.gameObject, true);
                }
                UtilGameObject.SetActiveself(bg.Splash, true);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetLaunchBG Failed", e);
            }
        }

        public void HideUIBG()
        {
            // No try or null check here, so failures reach the caller.
            UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
            UtilGameObject.SetActiveself(bg.gameObject, false);
            DebugLog.Log("SetBG| HideUIBG SUCCESS");
        }

        public void SetCommonBG()
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                if (bg == null)
                    return;
                // Leaves CommonBG as the only visible background part; SplashLogo is not touched.
                UtilGameObject.SetActiveself(bg.CommonBG, true);
                UtilGameObject.SetActiveself(bg.LandBG, false);
                if (bg.BG)
                {
                    UtilGameObject.SetActiveself(bg.BG.gameObject, false);
                }
                UtilGameObject.SetActiveself(bg.Splash, false);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetSplashBG Failed", e);
            }
        }

        public void SetRoomBG()
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                Sprite sp = Singleton<ResourceManager>.Instance.LoadSprite("BG_Room");
                // The sprite is applied only when it loads and BG exists; UGUIBGAdapter is added
                // only if BG lacks one.
                if (sp != null && bg.BG != null)
                {
                    bg.BG.sprite = sp;
                    UtilGameObject.GetOrAdd<UGUIBGAdapter>(bg.BG);
                    UtilGameObject.SetActiveself(bg.BG.gameObject, true);
                }
                // Splash and SplashLogo are hidden even when the sprite failed to load.
                UtilGameObject.SetActiveself(bg.Splash, false);
                UtilGameObject.SetActiveself(bg.SplashLogo, false);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetRoomBG Failed", e);
            }
        }

        public void SetTableBG()
        {
            try
            {
                UIBG bg = Singleton<UIViewManager>.Instance.GetUIBG();
                // Keeps BG's current sprite and only makes sure it has UGUIBGAdapter and is
                // active.
                UtilGameObject.GetOrAdd<UGUIBGAdapter>(bg.BG);
                UtilGameObject.SetActiveself(bg.BG.gameObject, true);
            }
            catch (Exception e)
            {
                DebugLog.LogException("SetBG| SetTableBG Failed", e);
            }
        }

        /// <summary>
        /// Landscape layout: LandBG on, CommonBG off, with splash, logo and blur set by the caller.
        /// </summary>
        private void SetSplash(UIBG bg, bool splashLogoShow, bool splashShow, Sprite sp, bool blur)
        {
            if (sp != null && bg.BG != null)
            {
                bg.BG.sprite = sp;
            }
            UtilGameObject.SetActiveself(bg.gameObject, true);
            UtilGameObject.SetActiveself(bg.LandBG, true);
            UtilGameObject.SetActiveself(bg.CommonBG, false);
            UtilGameObject.SetActiveself(bg.Splash, splashShow);
            UtilGameObject.SetActiveself(bg.SplashLogo, splashLogoShow);
            bg.Blur = blur;
        }

        /// <summary>
        /// Common layout: CommonBG on, LandBG off, blur always off.
        /// </summary>
        private void SetSplash(UIBG bg, bool splashLogoShow, bool splashShow)
        {
            UtilGameObject.SetActiveself(bg.gameObject, true);
            UtilGameObject.SetActiveself(bg.LandBG.gameObject, false);
            UtilGameObject.SetActiveself(bg.CommonBG, true);

            UtilGameObject.SetActiveself(bg.Splash, splashShow);
            UtilGameObject.SetActiveself(bg.SplashLogo, splashLogoShow);
            bg.Blur = false;
        }
    }
}
