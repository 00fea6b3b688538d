/*
 * Quits the application, optionally after a delay, running a caller-supplied action just before
 * quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RenbeRio.Modules;

namespace RenbeRio.Helper
{
    [RequireComponent(typeof(DontDestoryMe))]
    class ApplicationQuitView : MonoBaseView
    {
        public static ApplicationQuitView Singleton = null;
        private Action QuitAction;

        void Awake()
        {
            // Each Awake replaces Singleton with the newest instance.
            Singleton = this;
        }

        /// <summary>
        /// Runs LoginController's APPLICATION_QUIT task, then stores the callback for Quit; a
        /// second call before a delayed quit replaces the pending callback.
        /// </summary>
        public void ApplicationQuit(float delayTime = 0f, Action callBack = null)
        {
            LoginController.Singleton.DoTask(TaskType.APPLICATION_QUIT);
            QuitAction = callBack;
            Quit(delayTime);
        }
        void Quit(float delayTime)
        {
            // A zero or negative delay quits at once; otherwise HelperTimer waits, then runs the
            // stored action and quits.
            if (delayTime <= 0f)
            {
                if (QuitAction != null)
                {
                    QuitAction.Invoke();
                }
                DebugLog.LogErr("Application Quit: Close myself ");
                Application.Quit();
                return;
            }
            HelperTimer.Wait(delayTime, new TimerHandle(() =>
                {
                    if (QuitAction != null)
                    {
                        QuitAction.Invoke();
                    }
                    Application.Quit();
                }));
        }
        void OnDestroy()
        {
        }
        void OnApplicationQuit()
        {
        }
    }
}
