/*
 * Drives the About screen by matching each button click to the clicked GameObject's name. Every
 * click is first logged through CommonManager.ButtonBuryingClickAccount under the SET module and
 * ABOUT view. The close button calls Show(). The four document buttons push this view onto
 * UIViewManager and then open AgreementView in Panel_WebViewFullScreen with a page type.
 * Deactivation hands the view to UIViewManager.ShowPop.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RenbeRio.Modules
{
    class AboutView : ModuleView
    {
        bool mRebuild;
        public AboutView(String name) : base(name)
        {

        }

        public override void OnCreate()
        {
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                if (!mRebuild)
                {
                }
            }
            else
            {
                // Every deactivation passes this view to ShowPop; activation does no work here.
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Dispatch goes by the GameObject name, so renaming a button in the scene disconnects
            // it. Unknown names are ignored.
            switch (obj.name)
            {
                case "Button_Close":
					{
						CommonManager.ButtonBuryingClickAccount
							(BuryingID.EM_ModuleId.SET
							, BuryingID.EM_ViewId.ABOUT
							, BuryingID.EM_ButtonId.ABOUT_click_close, string.Empty);
						Show();
					}
                    break;
				case "Button_showAgree":
					{
						CommonManager.ButtonBuryingClickAccount
							(BuryingID.EM_ModuleId.SET
							, BuryingID.EM_ViewId.ABOUT
							, BuryingID.EM_ButtonId.ABOUT_click_protect, string.Empty);
						
						// Push runs before ShowUI, so this view is recorded on UIViewManager
						// before AgreementView opens. Every document case below keeps the same
						// order.
						Singleton<UIViewManager>.Instance.Push(this);
						Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.Parent;
					}
					break;
				case "Button_userServ":
					{
						CommonManager.ButtonBuryingClickAccount
							(BuryingID.EM_ModuleId.SET
							, BuryingID.EM_ViewId.ABOUT
							, BuryingID.EM_ButtonId.ABOUT_click_service, string.Empty);
						
						Singleton<UIViewManager>.Instance.Push(this);
						Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.Service;
					}
					break;
				case "Button_ban":
					{
						CommonManager.ButtonBuryingClickAccount
							(BuryingID.EM_ModuleId.SET
							, BuryingID.EM_ViewId.ABOUT
							, BuryingID.EM_ButtonId.ABOUT_click_version, string.Empty);
						
						Singleton<UIViewManager>.Instance.Push(this);
						Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.CopyRight;
					}
					break;
				case "Button_ElectronicTag":
					{
						CommonManager.ButtonBuryingClickAccount
							(BuryingID.EM_ModuleId.SET
							, BuryingID.EM_ViewId.ABOUT
							, BuryingID.EM_ButtonId.ABOUT_click_rfid, string.Empty);
						
						Singleton<UIViewManager>.Instance.Push(this);
						Singleton<UIViewManager>.Instance.ShowUI<AgreementView>("Panel_WebViewFullScreen").ShowView = AgreementView.ViewType.ElectronicTag;
					}
					break;
            }
        }
    }
}
