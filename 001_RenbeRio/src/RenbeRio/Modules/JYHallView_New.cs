/*
 * Hall view that, on OnCreate, makes the shared HallController singleton its controller and caches
 * the UIHallViewRef_New component from mPrefab for later access to the hall's UI parts.
 */
#region Using Directives

using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

using Ghost.Utils;

using Eldeto.Common;
using Eldeto.Zeus;

using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Utility;

using Message;
#endregion

namespace RenbeRio.Modules
{
    public class JYHallView_New : BaseView
    {
        UIHallViewRef_New mRef;
        float mGamesHeight = 0;

        public JYHallView_New(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
            Controller = HallController.Singleton;
            // mRef is read from mPrefab, so the prefab has to be assigned before OnCreate runs.
            mRef = mPrefab.GetComponent<UIHallViewRef_New>();
        }
    }
}
