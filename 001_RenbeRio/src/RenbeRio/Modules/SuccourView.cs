/*
 * Shows a popup with a content text and a gold amount. InitData fills both texts, with the amount
 * prefixed by "x", and remembers the amount. The confirm button logs the click, hides this view
 * and opens the gold reward view with that amount.
 */
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    internal class SuccourView : BaseView
    {
        private Text mContent;
        private Text mGoldNum;
        private int mNum;

        public SuccourView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            // OnCreate must run before InitData, which writes to these two Text fields.
            mContent = FindChild<Text>("UI/Content/Text");
            mGoldNum = FindChild<Text>("UI/Content/PropItem/GoldNum");
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Confirm":

                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.SUCCOUR,
  BuryingID.EM_ViewId.SUCCOUR, BuryingID.EM_ButtonId.SUCCOUR_click_get, string.Empty);
                    Show(false, false);
                    // mNum is zero if InitData was never called.
                    DialogMgr.ShowGetGoldRewardView(mNum, HelperConfig.Get("succour_get"));
                    break;

            }
        }

        public void InitData(string content, int gold)
        {
            mContent.text = content;
            mGoldNum.text = "x" + gold;
            mNum = gold;
        }
    }
}
