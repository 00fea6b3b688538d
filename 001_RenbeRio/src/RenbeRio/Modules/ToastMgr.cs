/*
 * Static entry point for toasts. Show checks and formats a message, then enqueues it as a
 * Hashtable for ToastCheck to pick up on its next Update. Clear drops pending messages and
 * destroys the toasts already shown. Both first make sure a ToastCheck exists.
 */
using System.Collections;
using System.Collections.Generic;
using RenbeRio.Helper;
using UnityEngine;

namespace RenbeRio.Modules
{
    public class ToastMgr
    {
        public static readonly ToastMgr Singleton = new ToastMgr();

        /// <summary>
        /// 显示提示
        /// </summary>
        public static void Show(string msg, float tarRatio = 0.2f, float tarYpos = 20, float showTime = 2, params object[] msgArgs)
        {
            // Null or empty messages are dropped before any ToastCheck is created.
            if (string.IsNullOrEmpty(msg)) { return; }

            CreateToastCheck();

            // A ratio outside 0 to 1 is reset to 0.2f. That value equals ToastCheck's
            // DEFAULT_RATIO, so such toasts join the stack.
            if (tarRatio > 1 || tarRatio < 0) { tarRatio = 0.2f; }

            msg = ExtentionText.Get(msg, msgArgs);
            DebugLog.Log("ToastMgr.Show => {0}", msg);

            // The caller's tarYpos is discarded; every queued message carries 0.
            tarYpos = 0;
            // The keys match the ones ToastCheck reads with float casts, so the float parameters
            // must stay float.
            Singleton.MsgQueue.Enqueue(HashExtention.Hash(Toast.KEY_MSG, msg, Toast.KEY_RATIO, tarRatio, Toast.KEY_YPOS,
                tarYpos, Toast.KEY_SHOWTIME, showTime));
        }

        /// <summary>
        /// 创建Toast管理器
        /// </summary>
        private static void CreateToastCheck()
        {

            if (ToastCheck.Singleton == null)
            {
                GameObject toastCheckObj = new GameObject("ToastCheck");
                // AddComponent runs Awake right away, which sets ToastCheck.Singleton before Clear
                // uses it on the next line.
                toastCheckObj.AddComponent<ToastCheck>();
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public static void Clear()
        {
            Singleton.MsgQueue.Clear();
            CreateToastCheck();
            ToastCheck.Singleton.DestoryToast();
        }


        /// <summary>
        /// This is read and dequeued only by ToastCheck, one entry per frame.
        /// </summary>
        public Queue<Hashtable> MsgQueue = new Queue<Hashtable>();
    }
}
