/*
 * Shows a network notice whose text can carry a countdown. When the countdown ends, the view hides
 * itself and runs the stored timeout action once. The countdown is registered with HelperCountdown
 * under this view's TAG, so OnClose, OnActive(false) and KillTimer all stop it through that same
 * flag. SetInfo needs OnCreate to have run first, because it writes to the cached Text.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper.EventSystems;


class NetTipView : BaseView
{
    Text mContent;

    RectTransform mBgRectTransform;

    Action mOnClickCloseCallBack = null;
    Action mTimeOutCallBack = null;


    public NetTipView(string name) : base(name)
    {

    }

    public override void OnCreate()
    {
        // Caches the Text that SetInfo writes into; if SetInfo runs before OnCreate, this field is
        // still null.
        mContent = this.FindChild<Text>("Content/Text");
    }

 

    public override void OnClose()
    {
        Debug.Log("OnClose false HelperCountdown.KillByFlag " + TAG);
        DebugLog.Log("OnClose false HelperCountdown.KillByFlag " + TAG);
        HelperCountdown.KillByFlag(TAG);
    }

    public override void OnActive(bool v)
    {
        if (v)
        {
        }
        else
        {
            // Hiding the view sets HelperClick's NGUICanClick back to true before the countdown
            // under TAG is killed.
            Singleton<HelperClick>.Instance.NGUICanClick = true;
            DebugLog.LogErr("OnClose false HelperCountdown.KillByFlag " + TAG);
            Debug.LogError("OnActive false HelperCountdown.KillByFlag " + TAG);

            //该界面关闭 ，则强制倒计时结束
            HelperCountdown.KillByFlag(TAG);
        }
    }

    protected override void RegistEscapeKey()
    {
        RegisterEscapeKey(false);
    }

    public void KillTimer()
    {
        
        HelperCountdown.KillByFlag(TAG);
        
    }


    /// <summary>
    /// 设置界面内容
    /// </summary>
    /// <param name="content">文本内容</param>
    /// <param name="clickCloseCB">倒计时为0 user 点击 NetTipView 以 外的地方 所要做的操作</param>
    /// <param name="timeOutCB">界面自动关闭 等到倒计时结束 倒计时为0</param>
    /// <param name="waitingTime">倒计时结束</param>
    public void SetInfo(string content, Action clickCloseCB = null, Action timeOutCB = null, uint waitingTime = 15)
    {
        // With a waitingTime of zero no countdown is started. The text is set once, so the view
        // never hides itself and the timeout action is never run.
        if (waitingTime > 0)
        {
            HelperCountdown.Begin(waitingTime, TAG, () =>
            {
               
            }, sec =>
            {
                // On each tick, the content and the countdown's current value are passed to
                // SetText, so the text is refreshed every tick.
                mContent.SetText(content, sec);
            }, () =>
            {
                // The field is read only when the countdown finishes, so the action assigned at
                // the end of SetInfo is the one that runs. It is cleared afterwards so it cannot
                // run a second time.
                Show(false, false);

                if (mTimeOutCallBack != null)
                {
                    Debug.Log("HelperCountdown mTimeOutCallBack ");
                    mTimeOutCallBack();
                    mTimeOutCallBack = null;
                }
            });
        }
        else
        {
            mContent.SetText(content);
        }

        mOnClickCloseCallBack = clickCloseCB;
        // This is assigned after Begin, which still works because the end lambda reads
        // mTimeOutCallBack when it fires, not when it is created.
        mTimeOutCallBack = timeOutCB;
    }

    public override void OnClick(GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
    {
        switch (obj.name)
        {
            case "BG_Mask":

                break;
        }
    }


  
}
