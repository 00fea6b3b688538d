/*
 * A name-change view whose lifecycle hooks are all empty. Clicks are matched by GameObject name:
 * Button_Close calls Show() and Button_Confirm does nothing, so no request or notification is
 * handled here.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    class ChangeNameView : BaseView
    {
        public ChangeNameView(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
        }

        public override void OnClose()
        {
        }

        public override void OnActive(bool v)
        {
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    Show();
                    break;

                case "Button_Confirm":
                    break;
            }
        }
    }
}
