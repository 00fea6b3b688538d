/*
 * Drives a level-limit popup. OnCreate caches the message text and the right-button label. SetData
 * fills both and stores a confirm callback and an optional close callback. OnClick records a click
 * event, hides the view and runs the callback for the pressed button. Each callback is cleared
 * after it runs, so it fires at most once per SetData call.
 */
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;

public class JYLevelLimit:BaseView
{
    private Text mText;
    private Text mBtnDes;
    private Action mOkAction;
    private Action mCloseAction;
    public JYLevelLimit(string name):base(name){}
    public override void OnCreate()
    {
        base.OnCreate();
        mText = this.FindChild<Text>("UI/Content/Text");
        mBtnDes = this.FindChild<Text>("UI/Content/Button_Right/Text");
    }
    public override void OnClick(GameObject obj, BaseEventData eventData)
    {
        string btnName = obj.name;
        switch (btnName)
        {
            case "Button_Right":
                CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.LEVELLIMIT, BuryingID.EM_ButtonId.LEVELLIMIT_click_right, string.Empty);
                Show(false);
                // The action is nulled after it runs, so a later click before the next SetData
                // only hides the view.
                if(mOkAction != null)
                {
                    mOkAction.Invoke();
                    mOkAction = null;
                }
                break;
            case "Button_Close":
				CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HALL, BuryingID.EM_ViewId.LEVELLIMIT, BuryingID.EM_ButtonId.LEVELLIMIT_click_close, string.Empty);
				Show(false);
                if (mCloseAction != null)
                {
                    mCloseAction.Invoke();
                    mCloseAction = null;
                }
                break;
        }
    }
    /// <summary>
    /// OnCreate must run first, because mText and mBtnDes are assigned only there. When btnDes is
    /// omitted, the default label is used.
    /// </summary>
    public void SetData(string content,Action okAction,Action closeAction = null,string btnDes = "查看特权")
    {
        mText.text = content;
        mBtnDes.text = btnDes;
        mCloseAction = closeAction;
        mOkAction = okAction;
    }
}
