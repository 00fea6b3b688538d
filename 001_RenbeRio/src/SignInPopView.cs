/*
 * Popup queue entry for the daily sign-in panel. When shown, it logs a tracking event, opens the
 * panel and records the time it was shown.
 */
using RenbeRio;
using RenbeRio.Modules;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// 签到界面弹出管理器
/// </summary>
public class SignInPopView : PopUpView
{
    public SignInPopView(bool needPop) : base(needPop)
    {
        PopType = EM_PopSortType.Sign;
        DebugLog.Log("Add SignInPopView:needPop = {0}", needPop);
    }

    public override bool ShowView()
    {
        if (!NeedPop)
        {
            PopUpViewManager.Instance.Remove(EM_PopSortType.Sign);
            PopUpViewManager.Instance.ShowNext();
            return false;
        }
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.SIGN, BuryingID.EM_EventId.POPUP_sign);
        UIViewManager.Instance.ShowUI<JYSignView>("Panel_Sign");
        // Saves the current local time in ticks under the key from Key_IsSignToday, using obscured
        // player prefs.
        ObscuredPrefs.SetLong(CommonManager.Key_IsSignToday(), DateTime.Now.Ticks);
        return true;
    }
}
