/*
 * Limits how long an object stays in the UI, measured from the first time it is checked. The first
 * check stores the current DateTime ticks in ObscuredPrefs under "ShowTimeCtrl_" plus the name and
 * keeps everything. Each later check destroys the whole GameObject once the elapsed seconds exceed
 * showSeconds. Otherwise it removes only this component, leaving the object shown. For example,
 * with 86400 seconds, a check two days later gives 172800 and removes the object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Eldeto.Game.MaJiang.Base;
using System;
using RenbeRio;
using Eldeto.Common;

namespace Eldeto.Game.UI
{
    public class ShowTimeCtrl : MonoBehaviour
    {

        public int ShowSeconds = 0;

        public string CtrlName = string.Empty;

        // Use this for initialization
        void Start()
        {
            DoCheck();
        }

        public void DoCheck(string ctrlName, int showSeconds)
        {
            var keyName = "ShowTimeCtrl_" + ctrlName;
            var str = ObscuredPrefs.GetString(keyName, string.Empty);

            if (string.IsNullOrEmpty(str))
            {
                str = DateTime.Now.Ticks.ToString();
                ObscuredPrefs.SetString(keyName, str);
            }
            else
            {
                var ticks = long.Parse(str);
                var dt = new DateTime(ticks);
                var ts = DateTime.Now - dt;

                if (ts.TotalSeconds > showSeconds)
                {
                    Destroy(this.gameObject);
                }
                else
                {
                    Destroy(this);
                }
            }
        }

        public void DoCheck()
        {
            DoCheck(CtrlName, ShowSeconds);
        }
    }
}
