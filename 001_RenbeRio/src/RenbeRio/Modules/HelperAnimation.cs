/*
 * Pauses and resumes an object's Animator by setting its playback speed, through a shared helper
 * that runs an action on that Animator.
 */
using RenbeRio.Helper;
using UnityEngine;

namespace RenbeRio.Modules
{
    /// <summary>
    /// 动画控制器
    /// </summary>
    public class HelperAnimation
    {
        public static bool DoWithAnimator(GameObject gameObject, ActionWith<Animator> action)
        {
            return HelperUI.DoWith(gameObject, action);
        }

        public static void Play(GameObject gameObject)
        {
            DoWithAnimator(gameObject,
                (animator) =>
                {
                    // Speed 1 plays at normal rate; speed 0 freezes the animation where it is.
                    animator.speed = 1;
                });
        }

        public static void Stop(GameObject gameObject)
        {
            DoWithAnimator(gameObject,
                (animator) =>
                {
                    animator.speed = 0;
                });
        }
    }
}
