/*
 * Keeps a GameObject alive that flushes the HTML log buffer every five seconds, flushes it once
 * more when destroyed, and ends the HTML log on application quit. CheckListen creates the object
 * on first use.
 */
using UnityEngine;
using System;
namespace RenbeRio.Helper
{
    public class HtmlLogListen : MonoBehaviour
    {
        static GameObject mSelf = null;
        public static void CheckListen()
        {
            if (mSelf == null)
                mSelf = new GameObject("HtmlLogListen", new Type[] { typeof(HtmlLogListen) });
        }

        void Start()
        {
            mSelf = gameObject;
            WaitWriteLog();
        }

        void WaitWriteLog()
        {
            HelperTimer.Wait(5f,new TimerHandle( () => 
            {
                LogHtmlAdapt.Instance.WriteBuffer(string.Empty);
                // Re-arming inside the callback keeps the five-second flush repeating for as long
                // as the object lives.
                WaitWriteLog();
            }),"null");
        }

        void OnDestroy()
        {
            LogHtmlAdapt.Instance.WriteBuffer(string.Empty);
        }

        void OnApplicationQuit()
        {
            LogHtmlAdapt.Instance.End();    
        }
    }
}
