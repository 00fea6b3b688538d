/*
 * Builds an on-screen log by prepending each formatted entry to one string, newest first, and
 * drawing that string as a single label. The adapter is a lazily created singleton, and each
 * Record call runs GUILogListen.CheckListen so the drawing object exists once logging starts.
 */
using UnityEngine;
using System;

namespace RenbeRio.Helper
{
    internal class LogGUIAdapt : ILogAdaptation
    {
        static private LogGUIAdapt mFlog = null;
        /// <summary>
        /// Character limit on the text kept from older entries when a new one is added.
        /// </summary>
        private int num = 5000;
        public string LogString = string.Empty;
        public LogGUIAdapt() { }
        public static LogGUIAdapt Instance
        {
            get
            {
                if (mFlog == null)
                    mFlog = new LogGUIAdapt();

                return mFlog;
            }
        }

        public void Record(string module, string tag, LogLevel level, string log)
        {
            string formatString = Format(module, tag, log);
            // Once the text passes 5000 characters, only its first 5000 are kept behind the new
            // entry. The result can be about 5000 plus one entry long, so it stays bounded without
            // being cut to exactly num.
            if(LogString.Length > num)
            {
                LogString = formatString+ LogString.Substring(0, num);
                
            }
            else
            {
                LogString = formatString + LogString;
            }
            GUILogListen.CheckListen();
        }

        string Format(string module, string tag, string log)
        {
            // Module and tag are ignored; only the time and the message are shown, each entry
            // ending in a newline.
            return "[" + DateTime.Now.ToString("HH:mm:ss:ffff") + "] " + log+"\n";
        }
    }
    public class GUILogListen : MonoBehaviour
    {
        static GameObject mSelf = null;
        Vector2 scrollPosition;
        public static void CheckListen()
        {
            if (mSelf == null)
                mSelf = new GameObject("GUILogListen", new Type[] { typeof(GUILogListen) });
        }

        void Start()
        {
            mSelf = gameObject;
        }

        void OnGUI()
        {
            // Sets the shared label style's font size every frame, which affects every other
            // GUI.Label drawn with that skin.
            GUI.skin.label.fontSize = 13;
            // A screen-sized rectangle offset by 10 pixels; text beyond the screen edge is cut
            // off, since nothing scrolls.
            GUI.Label(new Rect(10,10, Screen.width, Screen.height), LogGUIAdapt.Instance.LogString);
        }
    }
}
