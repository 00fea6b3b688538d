/*
 * Popup queue entry that opens the activity panel when the manager reaches it, after recording a
 * popup tracking event.
 */
using RenbeRio;
using RenbeRio.Modules;

public class ActivityPopView : PopUpView
{
    public ActivityPopView(bool needPop) : base(needPop)
    {
        PopType = EM_PopSortType.Activity;
        DebugLog.Log("Add ActivityPopView:needPop = {0}", needPop);
    }

    public override bool ShowView()
    {
        // A skipped entry removes itself and asks the manager to show the next one, so the queue
        // keeps moving.
        if (!NeedPop)
        {
            PopUpViewManager.Instance.Remove(EM_PopSortType.Activity);
            PopUpViewManager.Instance.ShowNext();
            return false;
        }
        CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.POPUP, BuryingID.EM_ViewId.ACTIVITY, BuryingID.EM_EventId.POPUP_activity);
        UIViewManager.Instance.ShowUI<ActivityView>("Panel_Activity");
        return true;
    }
}
